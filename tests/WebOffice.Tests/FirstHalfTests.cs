using Xunit;

namespace WebOffice.Tests
{
	/// <summary>Jobs of the site's first half (issue 10) that work with the services hosted so far.</summary>
	public class FirstHalfTests
	{
		[Fact]
		public void DocumentSearchLandingPageShowsItsMenu()
		{
			var site = new Site();
			string page = site.Get("DocSearch/DocMain.aspx");
			Assert.Equal(200, site.Status);
			Assert.Contains("[未注册]", page);   // the registration look-up always refuses
			Assert.Contains("SpeechDoc/DocSearch.aspx?Type=3", page);
			Assert.Contains("ShareFile/ShareFileMaster.aspx", page);
		}

		[Fact]
		public void ManagerPagesSendAVisitorWithoutSessionToTheLogin()
		{
			var site = new Site();
			foreach (string page in new[] { "ManagerFrm.aspx", "WorkStateFrm.aspx?WorkStateType=1&PageNum=1",
				"WorkStateDetail.aspx?WorkStateType=1&WorkId=0", "ManageShareFile.aspx", "UpdateType.aspx" })
			{
				site.Get("ManagerCom/" + page);
				Assert.Equal(302, site.Status);
				Assert.EndsWith("/WebOffice/ManagerCom/ManagerLogin.aspx", site.Location);
			}
			Assert.Contains("name=\"Pwdtxt\"", site.Get("ManagerCom/ManagerLogin.aspx"));
		}

		[Fact]
		public void TeacherPagesSendAVisitorWithoutSessionToTheTeacherLogin()
		{
			var site = new Site();
			foreach (string page in new[] { "CommInfoDetail.aspx", "ModifyKey.aspx", "UpLoadPic.aspx", "PicFrm.aspx?UserId=1" })
			{
				site.Get("CommInfo/" + page);
				Assert.Equal(302, site.Status);
				Assert.EndsWith("/WebOffice/OwnArea/TeacherLoginFrm.aspx", site.Location);
			}
		}
	}
}
