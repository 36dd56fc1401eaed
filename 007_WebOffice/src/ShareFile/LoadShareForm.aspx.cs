/*
 * Login page for the file-sharing area. Like the teacher login, it runs the registration check on
 * every request and changes the title when the service answers 0. A valid login stores the user id
 * and name plus the ShareFile flag, not TeacherOk, and moves on to UpNewDoc.aspx.
 */
namespace WebOffice.ShareFile
{
	using System;
	
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using System.Text;

	/// <summary>
	///文件共享主界面/
	///  功能: 用户合法性验证
	/// </summary>
	public class LoadShareForm : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button LoginBtn;
		protected System.Web.UI.WebControls.TextBox Usertxt;
		protected System.Web.UI.WebControls.TextBox Pwdtxt;
		protected System.Web.UI.WebControls.Button CloseBtn;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;

		public LoadShareForm()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			//验证信息
			string regcode="YOUR-REGISTRATION-CODE";
			// Encoding.Default turns the registration string into bytes using the server's system
			// code page.
			byte[] reg=System.Text.Encoding.Default.GetBytes(regcode);
			
			WebOffice.SysManagerService.SysManagerService wsSysInfoWebService=new WebOffice.SysManagerService.SysManagerService();

			wsSysInfoWebService.Url=System.Configuration.ConfigurationSettings.AppSettings["SysManagerServiceUrl"].ToString();
			int iResult=wsSysInfoWebService.SelectOneInfo(reg);
			// Only a result of 0 adds the unregistered title; any other answer leaves the page
			// unchanged.
			if(iResult==0)
			{
				Response.Write("<title>请您登录 - 正式版[未注册] - 请您购买注册，合法使用</title>");
			}
		}

		private void Page_Init(object sender, EventArgs e)
		{
			InitializeComponent();
		}
        private void InitializeComponent()
        {
			this.LoginBtn.Click += new System.EventHandler(this.LoginBtn_Click);
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            this.Load += new System.EventHandler(this.Page_Load);
        }

		private void LoginBtn_Click(object sender, System.EventArgs e)
		{
			// An empty user name ends the click without a message or a service call.
			if(Usertxt.Text.Trim().Length==0)
				return;

			WebOffice.UserWebService.UserControl wsUserControl=new WebOffice.UserWebService.UserControl();
			wsUserControl.Url=System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();
			// Only a positive id from CheckUserValid counts as a valid login; 0 or below opens the
			// LoadError page in a new window.
			int iUserId=wsUserControl.CheckUserValid(Usertxt.Text.Trim(),Pwdtxt.Text.Trim());
			if(iUserId>0)
			{
				Session["UserId"]=iUserId;
				Session["UserName"]=Usertxt.Text.Trim();
				// Only ShareFile is set, so this login alone does not pass the TeacherOk check
				// that the teacher and CommInfo pages make.
				this.Session["ShareFile"]="TRUE";
				Response.Redirect("UpNewDoc.aspx");
			}
			else
			{
				Response.Write("<script language=javascript>window.open('LoadError.htm','登录失败','');</script>");
			}
		}

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			// Closes the browser window from script instead of navigating away.
			Response.Write("<script language=javascript>window.close();</script>");
		}
	}
}
