/*
 * Logs a teacher in against the user web service. Every request, postbacks included, also sends an
 * encoded registration string to the system-manager service and marks the title as unregistered
 * when the service answers 0. A successful login stores the user id, the name and the access flags
 * that the teacher pages test, then moves on to TeacherMainFrm.
 */
namespace WebOffice.OwnArea
{
	using System;
	
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	using System.Text;
	using WebOffice.UserWebService;
	using System.Configuration;
	/// <summary>
	///教师登录页面/
	///  功能: 用户合法性验证
	/// </summary>
	public class TeacherLoginFrm : System.Web.UI.Page
	{		
		protected System.Web.UI.WebControls.TextBox Pwdtxt;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Usertxt;
		protected System.Web.UI.WebControls.Button LoginBtn;
		protected System.Web.UI.WebControls.Button CloseBtn;
		protected System.Web.UI.WebControls.Label Label1;

		public TeacherLoginFrm()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			string regcode="YOUR-REGISTRATION-CODE";
			// Encoding.Default turns the registration string into bytes using the server's system
			// code page.
			byte[] reg=System.Text.Encoding.Default.GetBytes(regcode);
			//验证信息
			WebOffice.SysManagerService.SysManagerService wsSysInfoWebService=new WebOffice.SysManagerService.SysManagerService();
			wsSysInfoWebService.Url=System.Configuration.ConfigurationSettings.AppSettings["SysManagerServiceUrl"].ToString();
			int iResult=wsSysInfoWebService.SelectOneInfo(reg);
			// Only a result of 0 changes the title; any other value leaves the page unchanged.
			if(iResult==0)
			{
				Response.Write("<title>教师社区 - 正式版[未注册] - 请您购买注册，合法使用</title>");
			}
		}

		#region Web 窗体设计器生成的代码
		private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.LoginBtn.Click += new System.EventHandler(this.LoginBtn_Click);
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void LoginBtn_Click(object sender, System.EventArgs e)
		{
			// An empty user name returns without a message or a service call.
			if(Usertxt.Text.Trim().Length==0)
				return;

			WebOffice.UserWebService.UserControl wsUserControl=new WebOffice.UserWebService.UserControl();
			wsUserControl.Url=System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();
			int iUserId=wsUserControl.CheckUserValid(Usertxt.Text.Trim(),Pwdtxt.Text.Trim());
			// CheckUserValid returns the user's id, and only a positive id counts as a valid
			// login.
			if(iUserId>0)
			{
				Session["UserId"]=iUserId;
				Session["UserName"]=Usertxt.Text.Trim();
				// TeacherOK is the flag the teacher pages check before serving; PostOfficeOk is
				// set alongside it in the same step.
				this.Session["TeacherOK"]="TRUE";
				this.Session["PostOfficeOk"]="TRUE";
				Response.Redirect("TeacherMainFrm.aspx");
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
