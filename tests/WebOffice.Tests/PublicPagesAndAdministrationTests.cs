using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace WebOffice.Tests
{
	/// <summary>Jobs of the site's public pages and administration: home page, news, directory, document search, administration.</summary>
	public class PublicPagesAndAdministrationTests
	{
		static string Unique(string s) { return s + Guid.NewGuid().ToString("N").Substring(0, 8); }
		static string Between(string s, string pattern) { Match m = Regex.Match(s, pattern); Assert.True(m.Success, pattern); return m.Groups[1].Value; }

		static Site Manager(string user)
		{
			Site m = Site.Login("ManagerCom/ManagerLogin.aspx", user, "123456");
			Assert.EndsWith("ManagerCom/ManagerFrm.aspx", m.Location);
			return m;
		}

		static Site Teacher(string user)
		{
			Site t = Site.Login("OwnArea/TeacherLoginFrm.aspx", user, "123456");
			Assert.EndsWith("OwnArea/TeacherMainFrm.aspx", t.Location);
			return t;
		}

		static void AddNews(Site m, int type, string caption)
		{
			string page = "ManagerCom/WorkStateDetail.aspx?WorkStateType=" + type + "&WorkId=0";
			m.Get(page);
			m.Post(page, "Captiontxt", caption, "Editertxt", "张伟", "EditOfficetxt", "办公室", "Contenttxt", "内容\r\n第二行", "SaveBtn", "保存");
			Assert.EndsWith("ManagerCom/SaveSuccess.htm", m.Location);
		}

		[Fact]
		public void HomePageShowsTheLatestWorkNewsAndCountsEachVisit()
		{
			string c = Unique("动态");
			AddNews(Manager("zhangwei"), 1, c);
			string home = new Site().Get("");
			Assert.Contains(">" + c + "</A>", home);
			Assert.Contains("href=News/NewsList.aspx?Type=1&CurrentPage=1", home);
			int count = int.Parse(Between(home, "id=\"CountLabel\">(\\d+)<"));
			Assert.Equal(count + 1, int.Parse(Between(new Site().Get("Default.aspx"), "id=\"CountLabel\">(\\d+)<")));
		}

		[Fact]
		public void NewsListPagesByThirtyAndShowsAnItem()
		{
			Site m = Manager("zhangwei"), v = new Site();
			string c = Unique("布告");
			for (int i = 0; i <= 30; i++) AddNews(m, 2, c + "-" + i);
			string p1 = v.Get("News/NewsList.aspx?Type=2&CurrentPage=1"), p2 = v.Get("News/NewsList.aspx?Type=2&CurrentPage=2");
			Assert.Contains(c + "-30(", p1);
			Assert.DoesNotContain(c + "-0(", p1);
			Assert.Contains("href=NewsList.aspx?Type=2&CurrentPage=2", p1);
			string item = v.Get("News/" + Between(p2, "href=(NewsDetail.aspx\\?WorkId=\\d+)>" + c + "-0\\("));
			Assert.Contains(">" + c + "-0<", item);
			Assert.Contains("内容<br>第二行", item);
		}

		[Fact]
		public void BoardTakesAMessageOnlyWithAValidLogin()
		{
			var v = new Site();
			string c = Unique("留言"), page = "News/NewsList.aspx?Type=0&CurrentPage=1";
			v.Get(page);
			v.Post(page, "Captiontxt", c, "Contenttxt", "你好", "LoginIdtxt", "lina", "Pwdtxt", "wrong", "RecordBtn", "留言");
			Assert.Contains("登录名或密码错误", v.Body);
			v.Post(page, "Captiontxt", c, "Contenttxt", "你好", "LoginIdtxt", "lina", "Pwdtxt", "123456", "RecordBtn", "留言");
			Assert.EndsWith(page, v.Location);
			Assert.Equal(1, Regex.Matches(v.Get(page), c).Count);
		}

		[Fact]
		public void DirectoryShowsADepartmentWithTheCompanyAndAPersonsFullRecord()
		{
			var v = new Site();
			string dept = v.Get("CommInfo/CommInfoMaster.aspx?DeptId=3");
			Assert.Contains("学府路1号", dept);
			Assert.Contains("<Font Color=Red>【电教中心】", dept);
			Assert.Contains("href=\"DetailInfo.aspx?UserId=4\">赵敏", dept);
			string person = v.Get("CommInfo/DetailInfo.aspx?UserId=4");
			Assert.Contains("value=\"8004\"", person);
			Assert.Contains("<option selected=\"selected\" value=\"3\">电教中心", person);
			Assert.Contains("src=\"myPicFrm.aspx?UserId=4\"", person);
			v.Post("CommInfo/DetailInfo.aspx?UserId=4", "BackBtn", "返回");
			Assert.EndsWith("CommInfoMaster.aspx?DeptId=3", v.Location);
		}

		[Fact]
		public void TeacherEditsOwnRecordButNotWithoutAName()
		{
			Site t = Teacher("wangqiang");
			string mobile = Unique("139"), page = "CommInfo/CommInfoDetail.aspx";
			t.Get(page);
			t.Post(page, "Nametxt", "", "SaveBtn", "保存");
			Assert.Contains("姓名不能为空", t.Body);
			t.Post(page, "Nametxt", "王强", "SexList", "男", "DeptList", "2", "JobList", "2", "OPtxt", "8003", "Mobiletxt", mobile,
				"Emailtxt", "wangqiang@example.com", "Nicktxt", "小王", "SaveBtn", "保存");
			Assert.Contains("ModifySuccess.htm", t.Body);
			Assert.Contains("value=\"" + mobile + "\"", new Site().Get("CommInfo/DetailInfo.aspx?UserId=3"));
		}

		[Fact]
		public void TeacherMenuOpensTheOwnRecordAndPasswordPages()
		{
			Site t = Teacher("zhangwei");
			string menu = t.Get("OwnArea/TeacherMainFrm.aspx");
			Assert.Contains("value=\"张伟\"", t.Get("OwnArea/" + Between(menu, "href=\"([^\"]*)\">个人资料<")));
			Assert.Contains("OldKeytxt", t.Get("OwnArea/" + Between(menu, "href=\"([^\"]*)\">修改密码<")));
		}

		[Fact]
		public void TeacherUploadsAPhotoThatBothRecordPagesShow()
		{
			Site t = Teacher("lina");
			string photo = Unique("GIF89a");
			t.Get("CommInfo/CommInfoDetail.aspx");
			t.Post("CommInfo/CommInfoDetail.aspx", "Nametxt", "李娜", "UpLoadPicBtn", "上传照片");
			Assert.EndsWith("CommInfo/UpLoadPic.aspx", t.Location);
			t.Get("CommInfo/UpLoadPic.aspx");
			t.Upload("CommInfo/UpLoadPic.aspx", "File1", "me.gif", photo, "SureBtn", "上传");
			Assert.EndsWith("CommInfo/CommInfoDetail.aspx", t.Location);
			Assert.Contains("src=\"picfrm.aspx?UserId=2\"", t.Get("CommInfo/CommInfoDetail.aspx"));
			Assert.Equal(photo, t.Get("CommInfo/picfrm.aspx?UserId=2"));
			Assert.Equal(photo, new Site().Get("CommInfo/myPicFrm.aspx?UserId=2"));
		}

		[Fact]
		public void TeacherChangesThePasswordOnlyWithTheOldOneAndAMatchingConfirmation()
		{
			Site t = Teacher("wangqiang");
			Func<string, string, string, string> change = (old, pwd, sure) =>
			{
				t.Get("CommInfo/ModifyKey.aspx");
				return t.Post("CommInfo/ModifyKey.aspx", "OldKeytxt", old, "NewKeytxt", pwd, "SureKeytxt", sure, "SureBtn", "确定");
			};
			Assert.Contains("NewPwdError.htm", change("123456", "abc", "abd"));
			Assert.Contains("WriteError.htm", change("wrong", "abc", "abc"));
			Assert.Contains("ModifySuccess.htm", change("123456", "abc", "abc"));
			Assert.Null(Site.Login("ManagerCom/ManagerLogin.aspx", "wangqiang", "123456").Location);
			Assert.Contains("ModifySuccess.htm", change("abc", "123456", "123456"));
			Manager("wangqiang");
		}

		[Fact]
		public void DocumentSearchLandingPageShowsItsMenu()
		{
			string page = new Site().Get("DocSearch/DocMain.aspx");
			Assert.Contains("[未注册]", page);   // the registration look-up always refuses
			Assert.Contains("SpeechDoc/DocSearch.aspx?Type=3", page);
			Assert.Contains("ShareFile/ShareFileMaster.aspx", page);
		}

		[Fact]
		public void ManagerLoginRefusesAWrongPasswordAndOpensTheMenu()
		{
			Site bad = Site.Login("ManagerCom/ManagerLogin.aspx", "zhangwei", "wrong");
			Assert.Contains("LoadError.htm", bad.Body);
			bad.Get("ManagerCom/ManagerFrm.aspx");
			Assert.EndsWith("ManagerLogin.aspx", bad.Location);
			string menu = Manager("zhangwei").Get("ManagerCom/ManagerFrm.aspx");
			foreach (string link in new[] { "WorkStateFrm.aspx?WorkStateType=0&amp;PageNum=1", "WorkStateDetail.aspx?WorkStateType=2&amp;WorkId=0", "ManageShareFile.aspx", "UpdateType.aspx" })
				Assert.Contains("href=\"" + link + "\"", menu);
		}

		[Fact]
		public void WorkNewsAreListedByPagesAddedEditedAndDeleted()
		{
			Site m = Manager("zhangwei");
			string c = Unique("新闻"), list = "ManagerCom/WorkStateFrm.aspx?WorkStateType=1&PageNum=";
			for (int i = 0; i <= 15; i++) AddNews(m, 1, c + "-" + i);
			Assert.DoesNotContain(c + "-0<", m.Get(list + "1"));
			m.Post(list + "1", "Button2", "下一页");
			Assert.EndsWith(list + "2", m.Location);
			string id = Between(m.Get(list + "2"), "WorkId=(\\d+)>" + c + "-0<");

			string detail = "ManagerCom/WorkStateDetail.aspx?WorkStateType=1&WorkId=" + id;
			Assert.Contains("第二行", m.Get(detail));
			m.Post(detail, "Captiontxt", "", "Editertxt", "张伟", "EditOfficetxt", "办公室", "SaveBtn", "保存");
			Assert.Contains("EmptyError.htm", m.Body);
			m.Post(detail, "Captiontxt", c + "改", "Editertxt", "张伟", "EditOfficetxt", "办公室", "Contenttxt", "新", "SaveBackBtn", "保存并返回");
			Assert.EndsWith(list + "2", m.Location);   // back to the page last listed
			Assert.Contains(">" + c + "改<", m.Get(list + "2"));

			m.Post(list + "2", "cb1", "on", "hi1", id, "Button3", "删除");
			Assert.DoesNotContain(c + "改", m.Get(list + "2"));
		}

		[Fact]
		public void SharedFilesAreSearchedPagedAndDeletedWithTheirAttachments()
		{
			Site u = Site.Login("ShareFile/LoadShareForm.aspx", "lina", "123456"), m = Manager("zhangwei");
			string c = Unique("资料"), file = Unique("f") + ".txt";
			for (int i = 0; i <= 15; i++)
			{
				u.Get("ShareFile/UpNewDoc.aspx");
				if (i == 0) u.Upload("ShareFile/UpNewDoc.aspx", "File1", file, "附件", "PasteAccBut", "上传附件");
				u.Post("ShareFile/UpNewDoc.aspx", "Nametxt", c + "-" + i, "TypeList", Between(u.Body, "<option value=\"(\\d+)\""), "Providetxt", "办公室", "SaveBut", "保存");
				Assert.EndsWith("ShareFile/AddSuccess.htm", u.Location);
			}
			string path = Path.Combine(Path.GetDirectoryName(typeof(PublicPagesAndAdministrationTests).Assembly.Location), "../../../site/WebOffice/Files/ShareFile/2/" + file);
			Assert.True(File.Exists(path));

			m.Get("ManagerCom/ManageShareFile.aspx");
			m.Post("ManagerCom/ManageShareFile.aspx", "Nametxt", c, "TypeList", "-1", "Sourcetxt", "", "StateList", "2", "BeginYeartxt", "2000", "BeginMonthtxt", "1",
				"BeginDaytxt", "1", "EndYeartxt", "2099", "EndMonthtxt", "12", "EndDaytxt", "31", "ChooseBtn", "查询");
			Assert.Contains("找到16条记录,当前第1-15条", m.Get("ManagerCom/ManageShareFile.aspx"));
			m.Post("ManagerCom/ManageShareFile.aspx", "NextPageBtn", "下一页");
			string p2 = m.Get("ManagerCom/ManageShareFile.aspx");
			Assert.Matches(c + "-0</A></td><td[^>]*>[^<]*</td><td[^>]*>办公室</td><td[^>]*>！", p2);
			m.Post("ManagerCom/ManageShareFile.aspx", "cb1", "on", "hi1", Between(p2, "FileId=(\\d+)>" + c + "-0<"), "PageList", "2", "DeleteBtn", "删除");
			Assert.Contains("找到15条记录", m.Get("ManagerCom/ManageShareFile.aspx"));
			Assert.False(File.Exists(path));
		}

		[Fact]
		public void ShareFileTypesAreAddedOnceAndDeleted()
		{
			Site m = Manager("zhangwei");
			string type = Unique("类型");
			m.Get("ManagerCom/UpdateType.aspx");
			Assert.Contains("添加成功", m.Post("ManagerCom/UpdateType.aspx", "Nametxt", type, "AddBtn", "添加"));
			Assert.Contains("已经存在", m.Post("ManagerCom/UpdateType.aspx", "Nametxt", type, "AddBtn", "添加"));
			Assert.Contains("删除成功", m.Post("ManagerCom/UpdateType.aspx", "TypeList", Between(m.Body, "value=\"(\\d+)\">" + type), "DelBtn", "删除"));
			Assert.DoesNotContain(type, m.Get("ManagerCom/UpdateType.aspx"));
		}

		[Fact]
		public void ManagerPagesSendAVisitorWithoutSessionToTheLoginAndAManagerWithoutPermissionToTheError()
		{
			Site none = new Site(), lina = Manager("lina");
			foreach (string page in new[] { "WorkStateFrm.aspx?WorkStateType=0&PageNum=1", "WorkStateFrm.aspx?WorkStateType=1&PageNum=1",
				"WorkStateDetail.aspx?WorkStateType=2&WorkId=0", "ManageShareFile.aspx", "UpdateType.aspx" })
			{
				none.Get("ManagerCom/" + page);
				Assert.EndsWith("/WebOffice/ManagerCom/ManagerLogin.aspx", none.Location);
				lina.Get("ManagerCom/" + page);
				Assert.EndsWith("/WebOffice/ManagerCom/ManagerError.htm", lina.Location);
			}
			none.Get("ManagerCom/ManagerFrm.aspx");
			Assert.EndsWith("/WebOffice/ManagerCom/ManagerLogin.aspx", none.Location);
		}

		[Fact]
		public void TeacherPagesSendAVisitorWithoutSessionToTheTeacherLogin()
		{
			var site = new Site();
			foreach (string page in new[] { "CommInfoDetail.aspx", "ModifyKey.aspx", "UpLoadPic.aspx", "PicFrm.aspx?UserId=1" })
			{
				site.Get("CommInfo/" + page);
				Assert.EndsWith("/WebOffice/OwnArea/TeacherLoginFrm.aspx", site.Location);
			}
		}
	}
}
