/*
 * An ASP.NET page for viewing, editing and deleting one contact record, picked by the PersonId
 * query string value, through an OwnWorkService proxy whose URL comes from the OwnWorkServiceUrl
 * app setting. Page_Load first requires a teacher login in session, then confirms the record is in
 * the current user's contact list before anything else runs. The first request fills the form from
 * the service. Both save buttons rebuild a PersonInfo from the form through ModifyManInfo, and
 * delete calls the service directly. Every outcome ends in a redirect.
 */
namespace WebOffice.OwnArea
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;

	public class OwnCommInfoDetail : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Nametxt;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.TextBox Jobtxt;
		protected System.Web.UI.WebControls.TextBox CompanyNametxt;
		protected System.Web.UI.WebControls.TextBox CompanyAddrtxt;
		protected System.Web.UI.WebControls.TextBox HomePagetxt;
		protected System.Web.UI.WebControls.TextBox HomeAddrtxt;
		protected System.Web.UI.WebControls.TextBox OPtxt;
		protected System.Web.UI.WebControls.TextBox HPtxt;
		protected System.Web.UI.WebControls.TextBox Mobiletxt;
		protected System.Web.UI.WebControls.TextBox Bptxt;
		protected System.Web.UI.WebControls.TextBox Emailtxt;
		protected System.Web.UI.WebControls.Button SaveBtn;
		protected System.Web.UI.WebControls.Label ResultLabel;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Button BackBtn;
		protected System.Web.UI.WebControls.Button SaveBackBtn;
		protected System.Web.UI.WebControls.Button DeleteBtn;
		protected System.Web.UI.WebControls.DropDownList SexList;

		public OwnCommInfoDetail()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing or blank TeacherOk session value counts as not logged in; the
			// single-argument Redirect ends the response here.
			if(Session["TeacherOk"] == null || Session["TeacherOk"].ToString().Trim() == "")
			{
				Response.Redirect("~/OwnArea/TeacherLoginFrm.aspx");
			}
			Response.Write ("<title>教师社区</title>"); 
			//只能查看、修改和删除本人的联系人
			WebOffice.OwnWorkService.OwnWorkService ownSer=new WebOffice.OwnWorkService.OwnWorkService();
			ownSer.Url =ConfigurationSettings.AppSettings["OwnWorkServiceUrl"].Trim();
			// This runs on every request, postbacks included, so the save and delete handlers are
			// also limited to the user's own contacts. The filter is built from the parsed
			// integer, e.g. PersonId 42 gives "PersonId=42"; no match sends the user back to the
			// list.
			if(ownSer.GetOwnCommByUserId(int.Parse(Session["UserId"].ToString().Trim())).Tables[0].Select("PersonId="+GetPersonId()).Length==0)
			{
				Response.Redirect("OwnCommInfo.aspx",true);
			}

			// Filling only on the first request keeps the user's edits on postback, since Load
			// runs before the button Click handlers that read the text boxes.
			if (!IsPostBack)
			{
				int PersonId=GetPersonId();

				DisplayUserInfo(PersonId);
			}
		}

		#region Web 窗体设计器生成的代码
		private void Page_Init(object sender, EventArgs e)
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
			this.SaveBackBtn.Click += new System.EventHandler(this.SaveBackBtn_Click);
			this.DeleteBtn.Click += new System.EventHandler(this.DeleteBtn_Click);
			this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		//从查询字符串取得记录的PersonId
		private int GetPersonId()
		{
			// Throws if PersonId is missing or not numeric, so every caller depends on a valid
			// query string.
			int PersonId=int.Parse(Request.QueryString["PersonId"].Trim());

			return PersonId;
		}

		//显示个人信息
		private void DisplayUserInfo(int PersonId)
		{

			//取得WebService的URL
			WebOffice.OwnWorkService.OwnWorkService ownSer=new WebOffice.OwnWorkService.OwnWorkService();
			ownSer.Url =ConfigurationSettings.AppSettings["OwnWorkServiceUrl"].Trim();
			DataSet ds=new DataSet();
			ds=ownSer.GetSpecialPersonCommInfo(PersonId);
			// Only the sp_select_PersonName table is read; if it has several rows, the last row
			// with a non-null first column fills the form.
			foreach(DataRow dr in ds.Tables["sp_select_PersonName"].Rows)
			{
				// Only the first column is checked for null; other columns turn DBNull into an
				// empty string through ToString.
				if(!dr.IsNull(0))
				{
					Nametxt.Text=dr["Name"].ToString().Trim();
					// Only the exact value "男" selects the first item; any other value, including
					// empty, selects the second.
					if(dr["Sex"].ToString().Trim()=="男")
					{
						SexList.SelectedIndex = 0; 
					}
					else
					{
						SexList.SelectedIndex = 1;
					}
					Jobtxt.Text=dr["Job"].ToString().Trim();
					CompanyNametxt.Text=dr["CompanyName"].ToString().Trim();
					CompanyAddrtxt.Text=dr["CompanyAddress"].ToString().Trim();
					HomePagetxt.Text=dr["CompanyHomePage"].ToString().Trim();
					HomeAddrtxt.Text=dr["HomeAddress"].ToString().Trim();
					OPtxt.Text=dr["OfficePhone"].ToString().Trim();
					HPtxt.Text=dr["HomePhone"].ToString().Trim();
					Mobiletxt.Text=dr["Mobile"].ToString().Trim();
					Bptxt.Text=dr["Bp"].ToString().Trim();
					Emailtxt.Text=dr["Email"].ToString().Trim();

				}
			}
		
			


		}

		private void SaveBtn_Click(object sender, System.EventArgs e)
		{
			// Stops the save when a validator on the page, such as RequiredFieldValidator1, fails.
			if(!Page.IsValid)
				return;

			bool bok=ModifyManInfo();
			if(bok)
			{
				Response.Redirect("ModifySuccess.htm",true);
			}
			else
			{
				Response.Redirect("WriteError2.htm",true);
			}
		}

		//修改个人信息
		private bool ModifyManInfo()
		{
			int PersonId=GetPersonId();

			//取得WebService的URL
			WebOffice.OwnWorkService.PersonInfo person=new WebOffice.OwnWorkService.PersonInfo();
			WebOffice.OwnWorkService.OwnWorkService ownSer=new WebOffice.OwnWorkService.OwnWorkService();
			ownSer.Url =ConfigurationSettings.AppSettings["OwnWorkServiceUrl"].Trim();
			person.PersonID=PersonId;
			person.Name=Nametxt.Text.Trim();
			// The saved sex value is the selected item's display text, not its index.
			person.sex=SexList.Items[SexList.SelectedIndex].Text.Trim();
			person.job=Jobtxt.Text.Trim();
			person.CompanyName = CompanyNametxt.Text.Trim();
			person.CompanyAddress=CompanyAddrtxt.Text.Trim();
			person.CompanyHomePage=HomePagetxt.Text.Trim();
			person.HomeAddress=HomeAddrtxt.Text.Trim();
			person.OfficePhone=OPtxt.Text.Trim();
			person.HomePhone=HPtxt.Text.Trim();
			person.Mobile=Mobiletxt.Text.Trim();
			person.Bp=Bptxt.Text.Trim();
			person.EMail=Emailtxt.Text.Trim();
			
			int i=ownSer.UpdatePersonCommInfo(person);

			// Only a result of exactly one counts as success; zero or any other count reports
			// failure.
			if(i==1)
			{
				return true;
			}
			else
			{
				return false;
			}

		}

		private void BackBtn_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("OwnCommInfo.aspx");
		}

		private void SaveBackBtn_Click(object sender, System.EventArgs e)
		{
			// Same save path as SaveBtn_Click; only the redirect target on success differs.
			if(!Page.IsValid)
				return;

			bool bok=ModifyManInfo();
			if(bok)
			{
				
				Response.Redirect("OwnCommInfo.aspx", true);
			}
			else
			{
				Response.Redirect("WriteError2.htm",true);
			}
		}

		private void DeleteBtn_Click(object sender, System.EventArgs e)
		{
			// Deletes without checking Page.IsValid, so empty required fields do not block it.
			int PersonId=GetPersonId();

			//取得WebService的URL
			WebOffice.OwnWorkService.OwnWorkService ownSer=new WebOffice.OwnWorkService.OwnWorkService();
			ownSer.Url =ConfigurationSettings.AppSettings["OwnWorkServiceUrl"].Trim();
			
			bool bok=ownSer.DeletePersonCommInfo(PersonId);

			if(bok)
			{
				Response.Redirect("DeleteSuccess.htm",true);
			}
			else
			{
				Response.Redirect("WriteError2.htm",true);
			}
		}
	}
}
