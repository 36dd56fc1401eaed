using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

namespace WebOffice.Tests
{
	/// <summary>Jobs of the site's personal areas and shared files: teachers' area, mail, students' area, shared files, material search.</summary>
	public class PersonalAreasAndSharedFilesTests
	{
		static string Unique(string s) { return s + Guid.NewGuid().ToString("N").Substring(0, 8); }

		static Site Login(string page, string user, string pwd)
		{
			var site = new Site();
			site.Get(page);
			site.Post(page, "Usertxt", user, "Pwdtxt", pwd, "LoginBtn", "登录");
			return site;
		}

		static Site Teacher(string user)
		{
			Site site = Login("OwnArea/TeacherLoginFrm.aspx", user, "123456");
			Assert.Equal("TeacherMainFrm.aspx", Loc(site));
			return site;
		}

		/// <summary>An image button's click, as the browser posts it.</summary>
		static string[] Click(string button, params string[] fields)
		{
			var all = new string[fields.Length + 4];
			fields.CopyTo(all, 0);
			all[fields.Length] = button + ".x";
			all[fields.Length + 1] = all[fields.Length + 3] = "1";
			all[fields.Length + 2] = button + ".y";
			return all;
		}

		/// <summary>Posts the last page's form as multipart/form-data with one file (the site's upload buttons).</summary>
		static string Upload(Site site, string path, string fileField, string fileName, string content, params string[] fields)
		{
			string b = "----b" + Guid.NewGuid().ToString("N"), body = "";
			foreach (Match m in Regex.Matches(site.Body, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
				body += "--" + b + "\r\nContent-Disposition: form-data; name=\"" + m.Groups[1].Value + "\"\r\n\r\n" + HttpUtility.HtmlDecode(m.Groups[2].Value) + "\r\n";
			for (int i = 0; i < fields.Length; i += 2)
				body += "--" + b + "\r\nContent-Disposition: form-data; name=\"" + fields[i] + "\"\r\n\r\n" + fields[i + 1] + "\r\n";
			body += "--" + b + "\r\nContent-Disposition: form-data; name=\"" + fileField + "\"; filename=\"" + fileName + "\"\r\nContent-Type: text/plain\r\n\r\n" + content + "\r\n--" + b + "--\r\n";
			var req = (HttpWebRequest)WebRequest.Create(Site.Root + path);
			req.CookieContainer = (CookieContainer)typeof(Site).GetField("cookies", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(site);
			req.AllowAutoRedirect = false;
			req.Method = "POST";
			req.ContentType = "multipart/form-data; boundary=" + b;
			byte[] data = Encoding.UTF8.GetBytes(body);
			using (var s = req.GetRequestStream()) s.Write(data, 0, data.Length);
			using (var res = (HttpWebResponse)req.GetResponse())
			using (var r = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
			{
				site.Status = (int)res.StatusCode;
				site.Location = res.Headers["Location"];
				return site.Body = r.ReadToEnd();
			}
		}

		/// <summary>Follows a download link (DownLoad.aspx, then the copy in the temp folder); null when the file is gone.</summary>
		static string Download(Site site, string link)
		{
			site.Get(HttpUtility.HtmlDecode(link));
			Assert.Equal(302, site.Status);
			var c = new WebClient { Encoding = Encoding.UTF8 };
			try { return c.DownloadString(new Uri(new Uri(Site.Root), site.Location)); }
			catch (WebException) { return null; }
		}

		static string Between(string s, string pattern) { Match m = Regex.Match(s, pattern); Assert.True(m.Success, pattern); return m.Groups[1].Value; }

		/// <summary>The page a redirect goes to, without its folder.</summary>
		static string Loc(Site s) { return s.Location == null ? null : s.Location.Substring(s.Location.LastIndexOf('/') + 1); }

		/// <summary>The named text boxes of the last page with their values, as the browser posts them back, then the given fields.</summary>
		static string[] Keep(Site s, string[] names, params string[] fields)
		{
			var all = new System.Collections.Generic.List<string>();
			foreach (string n in names)
			{
				Match m = Regex.Match(s.Body, "<input[^>]*name=\"" + n + "\"[^>]*>|<textarea[^>]*name=\"" + n + "\"[^>]*>([^<]*)</textarea>");
				Assert.True(m.Success, n);
				Match v = Regex.Match(m.Value, "^<input[^>]*value=\"([^\"]*)\"");
				all.Add(n);
				all.Add(HttpUtility.HtmlDecode(v.Success ? v.Groups[1].Value : m.Groups[1].Value.TrimStart('\r', '\n')));
			}
			all.AddRange(fields);
			return all.ToArray();
		}

		// ---- teachers ----

		[Fact]
		public void TeacherLogsInSeesTheMenuAndAWrongPasswordIsRefused()
		{
			Site bad = Login("OwnArea/TeacherLoginFrm.aspx", "zhangwei", "wrong");
			Assert.Equal(200, bad.Status);
			Assert.Contains("LoadError.htm", bad.Body);
			bad.Get("OwnArea/TeacherMainFrm.aspx");
			Assert.Equal(302, bad.Status);

			Site t = Teacher("zhangwei");
			string main = t.Get("OwnArea/TeacherMainFrm.aspx");
			Assert.Equal(200, t.Status);
			Assert.Contains("zhangwei", main);
			Assert.Contains("href=\"DatePlan/DatePlan.aspx?Type=0\"", main);
			Assert.Contains("href=\"Mail/MailMain.aspx\"", main);
		}

		[Fact]
		public void PersonalAddressBookAddsEditsPagesAndDeletes()
		{
			Site t = Teacher("lina");
			string name = Unique("联系人");
			DeleteContacts(t, "联系人");   // left by an earlier run that failed
			t.Get("OwnArea/AppendOwnCommInfo.aspx");
			t.Post("OwnArea/AppendOwnCommInfo.aspx", "Nametxt", "", "SexList", "女", "SaveBtn", "保存");
			Assert.Equal(200, t.Status);   // the name is required
			Assert.Contains("姓名不能为空", t.Body);
			for (int i = 0; i < 10; i++)
			{
				t.Get("OwnArea/AppendOwnCommInfo.aspx");
				t.Post("OwnArea/AppendOwnCommInfo.aspx", "Nametxt", name + i, "SexList", "女", "Jobtxt", "教师", "Mobiletxt", "1390000000" + i, "SaveBtn", "保存");
				Assert.Equal("AddSuccess.htm", Loc(t));
			}
			string list = t.Get("OwnArea/OwnCommInfo.aspx");
			Assert.Equal(10, Regex.Matches(list, "OwnCommInfoDetail.aspx\\?PersonId=").Count);   // 10 a page
			string id = Between(list, "PersonId=(\\d+)>" + name + "0<");
			string last = Keep(t, new[] { "CurPageCount" })[1];
			t.Post("OwnArea/OwnCommInfo.aspx", "GoPageNotxt", last, "GoPageBtn", "转到");
			Assert.Contains("OwnCommInfoDetail.aspx?PersonId=", t.Body);   // the last page is never an empty extra one

			Site other = Teacher("zhangwei");   // another teacher can neither open nor delete the contact
			other.Get("OwnArea/OwnCommInfoDetail.aspx?PersonId=" + id);
			Assert.Equal("OwnCommInfo.aspx", Loc(other));
			other.Post("OwnArea/OwnCommInfoDetail.aspx?PersonId=" + id, "DeleteBtn", "删除");
			Assert.Equal("OwnCommInfo.aspx", Loc(other));
			t.Get("OwnArea/OwnCommInfoDetail.aspx?PersonId=" + id);
			Assert.Contains("13900000000", t.Body);
			t.Post("OwnArea/OwnCommInfoDetail.aspx?PersonId=" + id, "Nametxt", name + "改", "SexList", "男", "Mobiletxt", "137", "SaveBtn", "保存");
			Assert.Equal("ModifySuccess.htm", Loc(t));
			Assert.Contains(name + "改", t.Get("OwnArea/OwnCommInfoDetail.aspx?PersonId=" + id));
			t.Post("OwnArea/OwnCommInfoDetail.aspx?PersonId=" + id, "Nametxt", name + "改", "SaveBackBtn", "保存并返回");
			Assert.Equal("OwnCommInfo.aspx", Loc(t));

			DeleteContacts(t, name);
			Assert.DoesNotContain(name, t.Get("OwnArea/OwnCommInfo.aspx"));
		}

		static void DeleteContacts(Site t, string name)
		{
			for (Match m; (m = Regex.Match(t.Get("OwnArea/OwnCommInfo.aspx"), "PersonId=(\\d+)>" + name)).Success; )
			{
				t.Get("OwnArea/OwnCommInfoDetail.aspx?PersonId=" + m.Groups[1].Value);
				t.Post("OwnArea/OwnCommInfoDetail.aspx?PersonId=" + m.Groups[1].Value, "DeleteBtn", "删除");
				Assert.Equal("DeleteSuccess.htm", Loc(t));
			}
		}

		[Fact]
		public void DatePlansAreAddedListedMarkedDoneAndBackAndDeleted()
		{
			Site t = Teacher("wangqiang");
			string title = Unique("日程");
			t.Get("OwnArea/DatePlan/DatePlan.aspx?Type=0");
			t.Post("OwnArea/DatePlan/DatePlan.aspx?Type=0", "__EVENTTARGET", "lkbtnNewPlan1");
			Assert.Equal("DatePlanDetail.aspx", Loc(t));
			t.Get("OwnArea/DatePlan/DatePlanDetail.aspx");
			t.Post("OwnArea/DatePlan/DatePlanDetail.aspx", "txtbxTitle", title, "txtbxDateFrom", "2026-12-1 8:00", "txtbxDateTo", "2026-12-2 8:00",
				"txtbxContent", "开会\r\n讨论", "btnSave", "保存");
			Assert.Equal("AddSuccess.htm", Loc(t));
			string id = Between(t.Get("OwnArea/DatePlan/DatePlan.aspx?Type=0"), "PlanId=(\\d+)'>" + title);

			string detail = "OwnArea/DatePlan/DatePlanDetail.aspx?PlanId=" + id;
			Assert.Contains("开会\r\n讨论", t.Get(detail));
			Site other = Teacher("lina");   // another teacher's plan is not opened
			other.Get(detail);
			Assert.Equal("DatePlan.aspx", Loc(other));
			t.Post(detail, "txtbxTitle", title, "txtbxDateFrom", "2026-12-1 8:00", "txtbxDateTo", "2026-12-3 8:00", "txtbxContent", "改", "btnMark", "标记为已办");
			Assert.Equal("ModifySuccess.htm", Loc(t));
			Assert.DoesNotContain(title, t.Get("OwnArea/DatePlan/DatePlan.aspx?Type=0"));
			Assert.Contains(title, t.Get("OwnArea/DatePlan/DatePlan.aspx?Type=1"));
			t.Get(detail);
			t.Post(detail, "txtbxTitle", title, "txtbxDateFrom", "2026-12-1 8:00", "txtbxDateTo", "2026-12-3 8:00", "txtbxContent", "改", "btnMark", "标记为未办");
			Assert.Contains(title, t.Get("OwnArea/DatePlan/DatePlan.aspx?Type=0"));
			t.Get(detail);
			t.Post(detail, "txtbxTitle", title, "txtbxDateFrom", "不是日期", "txtbxDateTo", "2026-12-3", "btnSave", "保存");
			Assert.Equal("WriteError.htm", Loc(t));
			t.Get(detail);
			t.Post(detail, "btnBack", "返回");
			Assert.Equal("DatePlan.aspx?Type=0", Loc(t));
			t.Get(detail);
			t.Post(detail, "btnDelete", "删除");
			Assert.Equal("DeleteSuccess.htm", Loc(t));
			Assert.DoesNotContain(title, t.Get("OwnArea/DatePlan/DatePlan.aspx?Type=0"));
		}

		// ---- mail ----

		/// <summary>Sends a mail from the compose page, after uploading the given attachment (if any).</summary>
		static void Send(Site from, string toIds, string copyIds, string subject, string attachment)
		{
			from.Get("OwnArea/Mail/WriteMail.aspx");
			if (attachment != null)
			{
				Upload(from, "OwnArea/Mail/WriteMail.aspx", "File1", attachment, "内容" + subject, Click("IB_Upload"));
				Assert.Contains(attachment + "</option>", from.Body);
			}
			from.Post("OwnArea/Mail/WriteMail.aspx", Click("IB_Send", "TB_Receive", "收件人,", "TB_ReceiverId", toIds, "TB_CopyTo", "", "TB_CopyToId", copyIds,
				"TB_Subject", subject, "DDL_Priority", "2", "CB_Save", "on", "TB_Content", "你好 " + subject));
			Assert.Equal("SendSuccess.htm", Loc(from));
		}

		[Fact]
		public void MailIsSentWithAttachmentReadRepliedTrashedRestoredAndDeleted()
		{
			Site a = Teacher("zhangwei"), b = Teacher("lina");
			string subject = Unique("邮件"), file = Unique("f") + ".txt";
			string before = b.Get("OwnArea/Mail/MailMain.aspx");
			int total = int.Parse(Between(before, "id=\"L_ReceiveTotal\">(\\d+)<"));
			Send(a, "2,", "3,", subject, file);
			Assert.Equal(total + 1, int.Parse(Between(b.Get("OwnArea/Mail/MailMain.aspx"), "id=\"L_ReceiveTotal\">(\\d+)<")));

			string id = Between(b.Get("OwnArea/Mail/ReceiveBox.aspx"), "ShowMail.aspx\\?box=1&id=(\\d+)'>" + subject);
			string show = b.Get("OwnArea/Mail/ShowMail.aspx?box=1&id=" + id);
			Assert.Contains("你好 " + subject, show);
			Assert.Contains("紧急", show);
			Assert.Equal("内容" + subject, Download(b, Between(show, "href='\\.\\./\\.\\./([^']*)'>" + file)));
			Assert.Contains("value=\"张伟,\"", b.Get("OwnArea/Mail/SetReceivers.aspx"));   // the sender, named with the id the mail leaves

			// The copy's receiver can neither open the receiver's mail nor, by changing the posted id, move it to the trash.
			Site c = Teacher("wangqiang");
			Assert.Contains("参数错误", c.Get("OwnArea/Mail/ShowMail.aspx?box=1&id=" + id));
			string cid = Between(c.Get("OwnArea/Mail/ReceiveBox.aspx"), "ShowMail.aspx\\?box=1&id=(\\d+)'>" + subject);
			c.Get("OwnArea/Mail/ShowMail.aspx?box=1&id=" + cid);
			c.Post("OwnArea/Mail/ShowMail.aspx?box=1&id=" + cid, Click("IB_Delete", Keep(c, new[] { "TB_Box", "TB_Content" }, "TB_Id", id)));
			Assert.Contains(subject, b.Get("OwnArea/Mail/ReceiveBox.aspx"));

			string marked = Unique("<i>标");   // a subject is shown as text (the site's forms refuse markup; the service takes it)
			new WebOffice.EMail.EMailService { Url = new Uri(new Uri(Site.Root), "/UnionService/EMailService.asmx").ToString() }.SendMailWithoutAcc(1, "2,", marked, "", "x", 0, new[] { "2" }, false);
			string mid = Between(b.Get("OwnArea/Mail/ReceiveBox.aspx"), "ShowMail.aspx\\?box=1&id=(\\d+)'>" + Regex.Escape(HttpUtility.HtmlEncode(marked)));
			Assert.DoesNotContain(marked, b.Get("OwnArea/Mail/ShowMail.aspx?box=1&id=" + mid));

			b.Get("OwnArea/Mail/ShowMail.aspx?box=1&id=" + id);
			b.Post("OwnArea/Mail/ShowMail.aspx?box=1&id=" + id, Click("IB_Revert", Keep(b, new[] { "TB_Id", "TB_Box", "TB_Content" })));
			Assert.Equal("WriteMail.aspx?rp=true", Loc(b));
			string reply = b.Get("OwnArea/Mail/WriteMail.aspx?rp=true");
			Assert.Contains("回复：" + subject, reply);
			Assert.Contains("value=\"1,\"", reply);   // the sender's id is the receiver

			b.Get("OwnArea/Mail/ShowMail.aspx?box=1&id=" + id);
			b.Post("OwnArea/Mail/ShowMail.aspx?box=1&id=" + id, Click("IB_Delete", Keep(b, new[] { "TB_Id", "TB_Box", "TB_Content" })));
			Assert.Equal("ReceiveBox.aspx", Loc(b));
			Assert.DoesNotContain(subject, b.Get("OwnArea/Mail/ReceiveBox.aspx"));
			Assert.Contains(subject, b.Get("OwnArea/Mail/DeleteBox.aspx"));
			b.Post("OwnArea/Mail/DeleteBox.aspx", Click("IB_Resume", "cb0", "on", "hiid0", id, "hibox0", "1"));
			Assert.Equal(Site.Root + "OwnArea/Mail/DeleteBox.aspx", b.Location);	// back to the trash, on the host the browser came by
			Assert.Contains(subject, b.Get("OwnArea/Mail/ReceiveBox.aspx"));

			// The sender deletes the sent copy for good: its attachment file goes too.
			string sent = Between(a.Get("OwnArea/Mail/SendBox.aspx"), "ShowMail.aspx\\?box=3&id=(\\d+)'>" + subject);
			string link = Between(a.Get("OwnArea/Mail/ShowMail.aspx?box=3&id=" + sent), "href='\\.\\./\\.\\./([^']*)'>" + file);
			Assert.NotNull(Download(a, link));
			a.Get("OwnArea/Mail/SendBox.aspx");
			a.Post("OwnArea/Mail/SendBox.aspx", Click("IB_DeleteReally", "cb0", "on", "hi0", sent));
			Assert.Equal("SendBox.aspx", Loc(a));
			Assert.DoesNotContain(subject, a.Get("OwnArea/Mail/SendBox.aspx"));
			Assert.Null(Download(a, link));
		}

		[Fact]
		public void DraftIsSavedEditedAndSentAndTheTrashIsEmptied()
		{
			Site a = Teacher("wangqiang"), b = Teacher("zhangwei");
			string subject = Unique("草稿");
			a.Get("OwnArea/Mail/WriteMail.aspx");
			a.Post("OwnArea/Mail/WriteMail.aspx", Click("IB_Save", "TB_Receive", "", "TB_Subject", subject));
			Assert.Contains("必须填写收件人", a.Body);
			a.Post("OwnArea/Mail/WriteMail.aspx", Click("IB_Send", "TB_Receive", "张伟,", "TB_ReceiverId", "", "TB_CopyTo", "", "TB_CopyToId", "", "TB_Subject", subject));
			Assert.Contains("必须填写收件人", a.Body);
			a.Post("OwnArea/Mail/WriteMail.aspx", Click("IB_Save", "TB_Receive", "张伟,", "TB_ReceiverId", "1,", "TB_Subject", subject, "DDL_Priority", "1", "TB_Content", "草稿内容"));
			Assert.Equal("SaveSuccess.htm", Loc(a));
			string id = Between(a.Get("OwnArea/Mail/DraftBox.aspx"), "EditDraft.aspx\\?id=(\\d+)'>" + subject);

			string edit = a.Get("OwnArea/Mail/EditDraft.aspx?id=" + id);
			Assert.Contains("草稿内容", edit);
			Assert.Contains("selected=\"selected\" value=\"1\"", edit);
			a.Post("OwnArea/Mail/EditDraft.aspx?id=" + id, Click("IB_Send", "TB_Receive", "张伟,", "TB_ReceiverId", "1,", "TB_CopyTo", "", "TB_CopyToId", "",
				"TB_DraftId", id, "TB_Subject", subject + "改", "DDL_Priority", "0", "TB_Content", "改过的草稿"));
			Assert.Equal("SendSuccess.htm", Loc(a));
			string rid = Between(b.Get("OwnArea/Mail/ReceiveBox.aspx"), "ShowMail.aspx\\?box=1&id=(\\d+)'>" + subject + "改");
			Assert.Contains("改过的草稿", b.Get("OwnArea/Mail/ShowMail.aspx?box=1&id=" + rid));

			b.Get("OwnArea/Mail/ReceiveBox.aspx");
			b.Post("OwnArea/Mail/ReceiveBox.aspx", Click("IB_Delete", "cb0", "on", "hi0", rid));
			Assert.Contains(subject, b.Get("OwnArea/Mail/DeleteBox.aspx"));
			Assert.Contains("confirmdelete()", b.Body);
			b.Post("OwnArea/Mail/DeleteBox.aspx", Click("IB_Clear"));
			Assert.Equal("DeleteBox.aspx", Loc(b));
			Assert.Equal("0", Between(b.Get("OwnArea/Mail/MailMain.aspx"), "id=\"L_DeleteTotal\">(\\d+)<"));
		}

		[Fact]
		public void ReceiversArePickedByDepartmentAndRemovedOneByOne()
		{
			Site t = Teacher("zhangwei");
			string page = t.Get("OwnArea/Mail/SetReceivers.aspx");
			Assert.Contains("function setvalue()", page);
			Assert.Contains(">办公室</option>", page);
			t.Post("OwnArea/Mail/SetReceivers.aspx", Keep(t, new[] { "TextBox_Name", "TextBox_Id" }, "__EVENTTARGET", "DDL_Dept", "DDL_Dept", "3"));
			Assert.Contains(">李娜</option>", t.Body);
			t.Post("OwnArea/Mail/SetReceivers.aspx", Keep(t, new[] { "TextBox_Name", "TextBox_Id" }, "DDL_Dept", "3", "LB_UsersAll", "2", "B_Add", "添加 >"));
			t.Post("OwnArea/Mail/SetReceivers.aspx", Keep(t, new[] { "TextBox_Name", "TextBox_Id" }, "__EVENTTARGET", "DDL_Dept", "DDL_Dept", "1"));
			t.Post("OwnArea/Mail/SetReceivers.aspx", Keep(t, new[] { "TextBox_Name", "TextBox_Id" }, "DDL_Dept", "1", "B_AddAll", "全部 >>"));
			Assert.Contains("value=\"2,1,\"", t.Body);
			t.Post("OwnArea/Mail/SetReceivers.aspx", Keep(t, new[] { "TextBox_Name", "TextBox_Id" }, "DDL_Dept", "1", "LB_UsersSelected", "2", "B_Remove", "< 移除"));
			Assert.Contains("value=\"1,\"", t.Body);
			Assert.Contains("value=\"张伟,\"", t.Body);
			t.Post("OwnArea/Mail/SetReceivers.aspx", Click("IB_OK", Keep(t, new[] { "TextBox_Name", "TextBox_Id" }, "DDL_Dept", "1")));
			Assert.Contains("value=\"1,\"", t.Get("OwnArea/Mail/SetReceivers.aspx"));   // kept in the session
		}

		// ---- students ----

		static Site Student(string card, string pwd)
		{
			Site s = Login("StuComm/StuLoginFrm.aspx", card, pwd);
			return s;
		}

		[Fact]
		public void StudentLogsInWithTheCardAndSeesTheBalance()
		{
			Site bad = Student("S2004002", "9999");
			Assert.Contains("LoadError.htm", bad.Body);
			Site s = Student("s2004002", "2222");
			Assert.Equal("Student.aspx", Loc(s));
			Assert.Contains("href=\"BalanceFrm.aspx\"", s.Get("StuComm/Student.aspx"));
			string balance = s.Get("StuComm/BalanceFrm.aspx");
			Assert.Contains("S2004002", balance);
			Assert.Matches("您的余额是: [0-9.]+ 元", balance);
		}

		[Fact]
		public void StudentSavesTheRecordWithinTheResumeAndNameChecks()
		{
			Site s = Student("S2004002", "2222");
			string phone = Unique("");
			s.Get("StuComm/StudentInfoFrm.aspx");
			string[] record = { "Nametxt", "Agetxt", "Addresstxt", "Mobiletxt", "Bptxt", "Emailtxt", "HomePagetxt" };
			s.Post("StuComm/StudentInfoFrm.aspx", Keep(s, record, "SexList", "男", "Resumetxt", new string('长', 301), "SaveBtn", "保存"));
			Assert.Equal("ResumeError.htm", Loc(s));
			s.Get("StuComm/StudentInfoFrm.aspx");
			s.Post("StuComm/StudentInfoFrm.aspx", Keep(s, record, "Nametxt", " ", "SexList", "男", "Resumetxt", "短", "SaveBtn", "保存"));
			Assert.Equal("ResumeError.htm", Loc(s));
			s.Get("StuComm/StudentInfoFrm.aspx");
			s.Post("StuComm/StudentInfoFrm.aspx", Keep(s, record, "SexList", "男", "Phonetxt", phone, "Resumetxt", new string('简', 300), "SaveBtn", "保存"));
			Assert.Contains("ModifySuccess.htm", s.Body);
			Assert.Contains(phone, s.Get("StuComm/StudentInfoFrm.aspx"));
		}

		[Fact]
		public void StudentReportsTheCardLostAndCancelsItWithTheCardPassword()
		{
			Site s = Student("S2004001", "1111");
			s.Get("StuComm/LossFrm.aspx");
			s.Post("StuComm/LossFrm.aspx", "Pwdtxt", "0000", "SureBtn", "挂失");
			Assert.Contains("LoadError.htm", s.Body);
			s.Post("StuComm/LossFrm.aspx", "Pwdtxt", "1111", "SureBtn", "挂失");
			Assert.Contains("已挂失", s.Get("StuComm/StudentInfoFrm.aspx"));
			s.Get("StuComm/AbortLossFrm.aspx");
			s.Post("StuComm/AbortLossFrm.aspx", "Pwdtxt", "0000", "SureBtn", "解挂");
			Assert.Contains("LoadError.htm", s.Body);
			s.Post("StuComm/AbortLossFrm.aspx", "Pwdtxt", "1111", "SureBtn", "解挂");
			Assert.Contains("未挂失", s.Get("StuComm/StudentInfoFrm.aspx"));
		}

		[Fact]
		public void StudentChangesTheCardPasswordOnlyWhenTheConfirmationMatches()
		{
			Site s = Student("S2004002", "2222");
			s.Get("StuComm/ModifyPwd.aspx");
			s.Post("StuComm/ModifyPwd.aspx", "OldPwdtxt", "0000", "NewPwdtxt", "5555", "SurePwdtxt", "5555", "SureBtn", "确定");
			Assert.Contains("PwdError.htm", s.Body);
			s.Post("StuComm/ModifyPwd.aspx", "OldPwdtxt", "2222", "NewPwdtxt", "5555", "SurePwdtxt", "5556", "SureBtn", "确定");
			Assert.Contains("NewPwdError.htm", s.Body);
			s.Post("StuComm/ModifyPwd.aspx", "OldPwdtxt", "2222", "NewPwdtxt", "5555", "SurePwdtxt", "5555", "SureBtn", "确定");
			Assert.Contains("ModifySuccess.htm", s.Body);
			Assert.Contains("LoadError.htm", Student("S2004002", "2222").Body);
			s = Student("S2004002", "5555");
			Assert.Equal("Student.aspx", Loc(s));
			s.Get("StuComm/ModifyPwd.aspx");
			s.Post("StuComm/ModifyPwd.aspx", "OldPwdtxt", "5555", "NewPwdtxt", "2222", "SurePwdtxt", "2222", "SureBtn", "确定");
			Assert.Contains("ModifySuccess.htm", s.Body);
		}

		// ---- shared files and material search ----

		[Fact]
		public void SharedFileIsUploadedPublishedByTheManagerFoundAndDownloaded()
		{
			Site u = Login("ShareFile/LoadShareForm.aspx", "lina", "123456");
			Assert.Equal("UpNewDoc.aspx", Loc(u));
			string type = AddType(u, Unique("类型"));
			string name = Unique("文档"), file = Unique("a") + ".txt";
			u.Get("ShareFile/UpNewDoc.aspx");
			Upload(u, "ShareFile/UpNewDoc.aspx", "File1", "tmp.txt", "x", "PasteAccBut", "上传附件");
			string tmp = Between(u.Body, "<option [^>]*value=\"([^\"]*tmp[^\"]*)\">");
			u.Post("ShareFile/UpNewDoc.aspx", "AccList", tmp, "DelAccBut", "删除附件");
			Assert.Equal(200, u.Status);
			Assert.DoesNotContain("tmp", Regex.Match(u.Body, "<select name=\"AccList\".*?</select>", RegexOptions.Singleline).Value);
			Upload(u, "ShareFile/UpNewDoc.aspx", "File1", file, "共享内容", "PasteAccBut", "上传附件");
			u.Post("ShareFile/UpNewDoc.aspx", "Nametxt", name, "TypeList", type,
				"Providetxt", "电教中心", "Contenttxt", "说明", "SaveBut", "保存");
			Assert.Equal("AddSuccess.htm", Loc(u));

			var svc = new WebOffice.ShareFileService.ShareFileService();
			var rows = svc.ChooseShareFile(name, -1, "", new DateTime(2000, 1, 1), new DateTime(2099, 1, 1), 0).Tables["sp_select_ChooseShareFile"].Rows;
			string id = rows[0]["FileId"].ToString();

			Site m = Login("ManagerCom/ManagerLogin.aspx", "zhangwei", "123456");
			string modify = "ManagerCom/ModifyShareFile.aspx?Control=1&FileId=" + id;
			Assert.Contains(file, m.Get(modify));
			m.Post(modify, "Nametxt", name + "改", "TypeList", Between(m.Body, "<option selected=\"selected\" value=\"(\\d+)\""), "Providetxt", "电教中心", "Contenttxt", "新说明", "SaveBtn", "保存");
			Assert.Contains("SaveSuccess.htm", m.Body);
			var info = svc.GetShareFileDetailInfo(int.Parse(id)).Tables[0].Rows[0];
			Assert.Equal(name + "改", info["Name"].ToString());
			Assert.Contains(file, info["Accessory"].ToString());
			m.Post(modify, "PublishBtn", "发布");
			Assert.Contains("PublishSuccess.htm", m.Body);
			Assert.Contains(file, m.Body);

			var p = new Site();
			p.Get("ShareFile/ShareFileMaster.aspx");
			p.Post("ShareFile/ShareFileMaster.aspx", "Nametxt", name + "改", "TypeList", "-1", "Sourcetxt", "", "BeginYeartxt", "2000", "BeginMonthtxt", "1", "BeginDaytxt", "1",
				"EndYeartxt", "2099", "EndMonthtxt", "12", "EndDaytxt", "31", "GoPageNotxt", "1", "ChooseBtn", "查询");
			Assert.Contains("找到1条记录", p.Body);
			string detail = p.Get("ShareFile/" + Between(p.Body, "href=(ShareFileDetail.aspx\\?Control=0&FileId=" + id + ")>"));
			Assert.Contains("新说明", detail);
			Assert.Equal("共享内容", Download(p, "ShareFile/" + Between(detail, "href=\"(DownLoad.aspx[^\"]*)\">" + file)));

			m.Get(modify);
			m.Post(modify, "PublishBackBtn", "取消发布并返回");
			Assert.Equal("ManageShareFile.aspx", Loc(m));
			Assert.Equal("0", svc.GetShareFileDetailInfo(int.Parse(id)).Tables[0].Rows[0]["State"].ToString());
			svc.DeleteShareFileInfo(new[] { int.Parse(id) });
		}

		/// <summary>Adds a share-file type on the types page; its code.</summary>
		static string AddType(Site s, string type)
		{
			s.Get("ShareFile/type.aspx");
			s.Post("ShareFile/type.aspx", "Nametxt", type, "AddBtn", "添加");
			Assert.Contains("添加成功", s.Body);
			return Between(s.Body, "value=\"(\\d+)\">" + type + "<");
		}

		[Fact]
		public void ShareFileTypesAreAddedAndDeleted()
		{
			var s = new Site();
			string type = Unique("类型");
			s.Get("ShareFile/type.aspx");
			s.Post("ShareFile/type.aspx", "Nametxt", type, "AddBtn", "添加");
			Assert.EndsWith("/WebOffice/ShareFile/LoadShareForm.aspx", s.Location);
			s = Login("ShareFile/LoadShareForm.aspx", "lina", "123456");
			string cd = AddType(s, type);
			s.Post("ShareFile/type.aspx", "Nametxt", type, "AddBtn", "添加");
			Assert.Contains("已经存在", s.Body);
			s.Post("ShareFile/type.aspx", "TypeList", cd, "DelBtn", "删除");
			Assert.Contains("删除成功", s.Body);
			Assert.DoesNotContain(">" + type + "<", s.Body);
		}

		[Fact]
		public void MaterialSearchShowsRoomsAndFindsByNumberAndName()
		{
			var s = new Site();
			string page = s.Get("SpeechDoc/DocSearch.aspx?Type=3");
			Assert.Contains("DocSearch.aspx?Type=3&SubType=15", page);
			Assert.Contains("EN001", page);
			s.Post("SpeechDoc/DocSearch.aspx?Type=3&SubType=15", "Numtxt", "EN002", "Nametxt", "", "Button1", "检索");
			page = s.Get("SpeechDoc/DocSearch.aspx?Type=3&SubType=15");
			Assert.Contains("EN002", page);
			Assert.DoesNotContain("EN001", page);
			s.Post("SpeechDoc/DocSearch.aspx?Type=3&SubType=15", "Numtxt", "", "Nametxt", "第一册", "Button1", "检索");
			page = s.Get("SpeechDoc/DocSearch.aspx?Type=3&SubType=15");
			Assert.Contains("EN001", page);
			Assert.DoesNotContain("EN002", page);
		}

		// ---- guards ----

		[Fact]
		public void PagesSendAVisitorWithoutSessionToTheirLogin()
		{
			var s = new Site();
			foreach (string p in new[] { "Student.aspx", "BalanceFrm.aspx", "StudentInfoFrm.aspx", "LossFrm.aspx", "AbortLossFrm.aspx", "ModifyPwd.aspx" })
			{
				s.Get("StuComm/" + p);
				Assert.EndsWith("/WebOffice/StuComm/StuLoginFrm.aspx", s.Location);
			}
			foreach (string p in new[] { "TeacherMainFrm.aspx", "OwnCommInfo.aspx", "AppendOwnCommInfo.aspx", "DatePlan/DatePlan.aspx", "DatePlan/DatePlanDetail.aspx" })
			{
				s.Get("OwnArea/" + p);
				Assert.EndsWith("/WebOffice/OwnArea/TeacherLoginFrm.aspx", s.Location);
			}
			foreach (string p in new[] { "MailMain", "ReceiveBox", "SendBox", "DraftBox", "DeleteBox", "WriteMail", "EditDraft", "ShowMail", "SetReceivers", "SetCopyto" })
			{
				s.Get("OwnArea/Mail/" + p + ".aspx");
				Assert.EndsWith("/WebOffice/OwnArea/Mail/LoadFirst.htm", s.Location);
			}
			s.Get("ShareFile/UpNewDoc.aspx");
			Assert.EndsWith("/WebOffice/ShareFile/LoadShareForm.aspx", s.Location);
			s.Get("ManagerCom/ModifyShareFile.aspx?FileId=1");
			Assert.EndsWith("/WebOffice/ManagerCom/ManagerLogin.aspx", s.Location);
		}
	}
}
