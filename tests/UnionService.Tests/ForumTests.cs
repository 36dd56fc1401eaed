// CommonInfoService jobs (forum and survey) over SOAP against the hosted /UnionService.
// Forums 1 综合讨论 (master 老张) and 2 技术交流 (master 小李) and the users are seeded in schema.sql.
using System;
using System.Data;
using Xunit;

public class ForumTests
{
	readonly CommonInfo ci = new CommonInfo();

	static BBSClass Post(int type, int revert, string subject, int author)
	{
		return new BBSClass { TypeId = type, RevertId = revert, Subject = subject, PublishTime = DateTime.Now, AuthorId = author,
			Email = "zhangsan@example.com", Content = "内容", Icon = "1.gif" };
	}

	// Posts a thread to forum 2 and returns its row from the thread list.
	DataRow NewThread(int author, string subject)
	{
		Assert.True(ci.InsertBBS(Post(2, 0, subject, author)));
		return ci.GetBBSInfo(author, 2).Tables[0].Rows[0];
	}

	[Theory]
	[InlineData("EMailService", "SendMailWithoutAcc")]
	[InlineData("CommonInfoService", "InsertSurvey")]
	public void Wsdl_Loads(string service, string method)
	{
		Assert.Contains(method, new System.Net.WebClient().DownloadString(Ns.Base + service + ".asmx?wsdl"));
	}

	[Fact]
	public void ForumTypes_AndMaster()
	{
		DataTable types = ci.GetForumType().Tables["forumtype"];
		Assert.Equal("技术交流", types.Select("typeid=2")[0]["type"]);
		DataRow master = ci.GetFormMaster(2).Tables["master"].Rows[0];
		Assert.Equal("技术交流", master["type"]);
		Assert.Equal("小李", master["nick"]);
	}

	[Fact]
	public void ThreadAndReply_AreListedAndCounted()
	{
		int threads = ci.CountBBS(2), posts = ci.CountType(2);
		string subject = "话题" + Guid.NewGuid().ToString("N").Substring(0, 8);
		DataRow thread = NewThread(3, subject);
		Assert.Equal(subject, thread["SUBJECT"]);
		Assert.Equal("sp_select_BBS", thread.Table.TableName);
		Assert.True(ci.InsertBBS(Post(2, (int)thread["BBSID"], "回复", 4)));
		Assert.Equal(threads + 1, ci.CountBBS(2));
		Assert.Equal(posts + 2, ci.CountType(2));
		DataTable list = ci.GetBBSInfo(3, 2).Tables[0];	// the thread, then its reply
		Assert.Equal(new object[] { subject, 0, "回复", 1 }, new[] { list.Rows[0]["SUBJECT"], list.Rows[0]["BBSLEVEL"], list.Rows[1]["SUBJECT"], list.Rows[1]["BBSLEVEL"] });

		DataTable all = ci.GetBBSAll(5, 2).Tables[0];
		Assert.Equal(subject, all.Rows[0]["subject"]);
		Assert.Equal("小王", all.Rows[0]["nick"]);
		Assert.Empty(ci.GetBBSInfo(4, 2).Tables[0].Select("SUBJECT='" + subject + "'"));	// a reply is no thread of its author
	}

	[Fact]
	public void GetOneBBS_ShowsPostWithNick()
	{
		DataRow thread = NewThread(2, "读帖");
		DataRow post = ci.GetOneBBS((int)thread["BBSID"]).Tables["bbs"].Rows[0];
		Assert.Equal("读帖", post["subject"]);
		Assert.Equal("内容", post["content"]);
		Assert.Equal("小李", post["nick"]);
		Assert.Equal("zhangsan@example.com", post["email"]);
	}

	[Fact]
	public void HitsAndReplies_Increase()
	{
		int id = (int)NewThread(2, "点击")["BBSID"];
		Assert.Equal(1, ci.UpdatePoints(id));
		Assert.Equal(1, ci.UpdatePoints(id));
		Assert.Equal(1, ci.UpdateReply(id));
		DataRow post = ci.GetOneBBS(id).Tables[0].Rows[0];
		Assert.Equal(2, (int)post["points"]);
		Assert.Equal(1, (int)post["reply"]);
	}

	[Fact]
	public void Survey_CreateVoteAndResults()
	{
		string subject = "调查" + Guid.NewGuid().ToString("N").Substring(0, 8);
		Survey survey = new Survey { Subject = subject, memo = "说明", type = 1, DateFrom = DateTime.Today, DateTo = DateTime.Today.AddDays(7), CountOption = 2 };
		Assert.True(ci.InsertSurvey(survey, Post(1, 0, subject, 2), new[] { "是", "否" }));
		int surveyId = (int)ci.GetBBSAll(1, 1).Tables[0].Rows[0]["surveyid"];

		DataRow head = ci.GetSurveryContent(surveyId).Tables[0].Rows[0];
		Assert.Equal(subject, head["subject"].ToString().Trim());
		Assert.Equal(DateTime.Today.AddDays(7), head["dateto"]);
		DataTable options = ci.GetSurveryResult(surveyId).Tables[0];
		Assert.Equal("否", options.Rows[1]["SurveyOption"]);

		Assert.True(ci.UpdateSurveyInfo((int)options.Rows[1]["id"]));
		Assert.True(ci.UpdateSurveyInfo((int)options.Rows[1]["id"]));
		Assert.True(ci.UpdateSurveyInfo((int)options.Rows[0]["id"]));
		DataTable result = ci.ResultSurvey(surveyId).Tables[0];
		Assert.Equal(2.0, Convert.ToDouble(result.Rows[1]["points"]));
		Assert.Equal(66.67, Convert.ToDouble(result.Rows[1]["percent"]), 2);
	}
}
