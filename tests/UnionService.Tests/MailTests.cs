// EMailService jobs over SOAP against the hosted /UnionService (users 2 李娜, 3 王强, 4 赵敏 are seeded in schema.sql).
using System;
using System.Data;
using Xunit;

public class MailTests
{
	readonly EMail mail = new EMail();
	static readonly Random rnd = new Random();

	static string Unique() { return "主题" + Guid.NewGuid().ToString("N").Substring(0, 8); }
	// A mailbox owner no other test uses, so its counts start at 0.
	static int NewUser() { lock (rnd) return rnd.Next(100000, 999999); }
	static DataRow First(DataSet ds) { return ds.Tables[0].Rows[0]; }

	[Fact]
	public void SendWithoutAttachments_ReceiversSeeCountsListAndDetail()
	{
		int before = mail.GetReceivedCount(3), newBefore = mail.GetReceivedNewCount(4);
		string subject = Unique();
		Assert.Equal(3, mail.SendMailWithoutAcc(2, "3,4,", subject, "", "正文", 2, new[] { "3", "4" }, true));
		Assert.Equal(before + 1, mail.GetReceivedCount(3));
		Assert.Equal(newBefore + 1, mail.GetReceivedNewCount(4));

		DataSet list = mail.GetReceivedMailPartInfo(4, 0, 10);
		Assert.Equal("Received", list.Tables[0].TableName);
		DataRow row = First(list);
		Assert.Equal(subject, row["Subject"]);
		Assert.Equal("李娜,", row["Name"]);
		Assert.Equal("0", row["NewOrOld"].ToString());
		Assert.Equal("2", row["Priority"].ToString());
		Assert.Equal("0", row["Exist"].ToString());
		Assert.Equal(DateTime.Today, ((DateTime)row["Sendtime"]).Date);

		DataRow detail = First(mail.GetReceivedMailDetailInfo((int)row["Receivedid"]));
		Assert.Equal("王强,赵敏,", detail["SendTo"]);
		Assert.Equal("李娜", detail["Name"]);
		Assert.Equal("正文", detail["Content"]);
		Assert.Equal(newBefore, mail.GetReceivedNewCount(4));	// reading it marks it read
	}

	[Fact]
	public void SendWithAttachments_EachReceiverGetsItsFiles()
	{
		int a = NewUser(), b = a + 1;
		Assert.Equal(2, mail.SendMail(2, a + "," + b + ",", Unique(), "", "x", 0, "a.doc", new[] { a.ToString(), b.ToString() }, new[] { "1_a.doc；", "2_a.doc；" }, false));
		DataRow ra = First(mail.GetReceivedMailPartInfo(a, 0, 10)), rb = First(mail.GetReceivedMailPartInfo(b, 0, 10));
		Assert.Equal("1", ra["Exist"].ToString());
		Assert.Equal("2_a.doc；", First(mail.GetReceivedMailDetailInfo((int)rb["Receivedid"]))["FilePath"]);
		Assert.Equal("1_a.doc；2_a.doc；", mail.GetMailAccessories(ra["Receivedid"] + "," + rb["Receivedid"] + ",", "1,1,"));
	}

	[Fact]
	public void SenderSeesSentCopy()
	{
		int sender = NewUser();
		string subject = Unique();
		mail.SendMail(sender, "3,4,", subject, "2,", "x", 1, "b.txt", new[] { "3", "4" }, new[] { "b.txt；", "b.txt；" }, true);
		Assert.Equal(1, mail.GetSentCount(sender));
		DataRow row = First(mail.GetSendMailPartInfo(sender, 0, 10));
		Assert.Equal(subject, row["Subject"]);
		Assert.Equal("王强,赵敏,", row["SendTo"]);
		DataRow detail = First(mail.GetSendMailDetailInfo((int)row["Sendedid"]));
		Assert.Equal("李娜,", detail["CopyTo"]);
		Assert.Equal("b.txt", detail["Filepath"]);
	}

	[Fact]
	public void Draft_SaveEditListRead()
	{
		int sender = NewUser();
		Assert.Equal(1, mail.SaveDraft(sender, "3,", "草稿", "", "旧", 0, ""));
		int id = (int)First(mail.GetDraftMailPartInfo(sender, 0, 10))["DraftId"];
		Assert.Equal(1, mail.EditDraft(id, "4,3,", "草稿二", "2,", "新", 2, "c.doc；"));
		Assert.Equal(1, mail.GetDraftCount(sender));
		DataRow row = First(mail.GetDraftMailPartInfo(sender, 0, 10));
		Assert.Equal("草稿二", row["Subject"]);
		Assert.Equal("赵敏,王强,", row["SentTo"]);
		DataRow detail = First(mail.GetDraftMailDetailInfo(sender, id));
		Assert.Equal("4,3,", detail["SentToId"]);
		Assert.Equal("李娜,", detail["CopyTo"]);
		Assert.Equal("新", detail["Content"]);
		Assert.Equal(0, mail.GetDraftMailDetailInfo(sender + 1, id).Tables[0].Rows.Count);
	}

	// Sends two mails to a fresh user and returns their ids "x,y," (newest first).
	string TwoMails(int user)
	{
		mail.SendMailWithoutAcc(2, user + ",", Unique(), "", "x", 0, new[] { user.ToString() }, false);
		mail.SendMailWithoutAcc(2, user + ",", Unique(), "", "x", 0, new[] { user.ToString() }, false);
		DataTable t = mail.GetReceivedMailPartInfo(user, 0, 0).Tables[0];
		return t.Rows[0]["Receivedid"] + "," + t.Rows[1]["Receivedid"] + ",";
	}

	[Fact]
	public void Trash_TransferListAndRevert()
	{
		int user = NewUser();
		string ids = TwoMails(user);
		Assert.Equal(1, mail.TransferMail(1, ids));
		Assert.Equal(0, mail.GetReceivedCount(user));
		Assert.Equal(2, mail.GetDeletedCount(user));
		Assert.Equal(2, mail.GetDeletedNewCount(user));
		DataTable trash = mail.GetDeletedMailPartInfo(user, 1, 1).Tables[0];	// second page of one row
		Assert.Equal("Deleted", trash.TableName);
		Assert.Single(trash.Rows);
		Assert.Equal("1", trash.Rows[0]["Box"].ToString());
		Assert.Equal("李娜,", trash.Rows[0]["SentTo"]);
		Assert.True(mail.RevertMail("1,1,", ids));
		Assert.Equal(2, mail.GetReceivedCount(user));
		Assert.Equal(0, mail.GetDeletedCount(user));
	}

	[Fact]
	public void ClearBox_MovesTheBoxToTrash_AndBox4PurgesIt()
	{
		int user = NewUser();
		TwoMails(user);
		mail.SaveDraft(user, "3,", "草稿", "", "x", 0, "");
		Assert.True(mail.ClearBox(1, user));
		Assert.True(mail.ClearBox(2, user));
		Assert.Equal(0, mail.GetReceivedCount(user) + mail.GetDraftCount(user));
		Assert.Equal(3, mail.GetDeletedCount(user));
		Assert.True(mail.ClearBox(4, user));
		Assert.Equal(0, mail.GetDeletedCount(user));
	}

	[Fact]
	public void DeleteMail_AndDeleteFromGarbage_RemoveRows()
	{
		int user = NewUser();
		string ids = TwoMails(user);
		string first = ids.Substring(0, ids.IndexOf(',') + 1);
		Assert.True(mail.DeleteMail(1, first));
		Assert.Equal(1, mail.GetReceivedCount(user));
		mail.ClearBox(1, user);
		DataRow row = First(mail.GetDeletedMailPartInfo(user, 0, 10));
		Assert.Equal(1, mail.DeleteFromGarbage(row["MailId"] + ",", row["Box"] + ","));
		Assert.Equal(0, mail.GetDeletedCount(user) + mail.GetReceivedCount(user));
	}
}
