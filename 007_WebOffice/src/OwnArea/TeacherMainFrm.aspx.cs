/*
 * Main teacher page. It sends anyone without the TeacherOk session flag back to the login page in
 * the same folder. It then runs the same registration check as the login page and marks the title
 * as unregistered when the service answers 0.
 */
namespace WebOffice.OwnArea
{
	using System;
	
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	using System.Configuration;
	
	/// <summary>
	///教师登录主页面
	/// </summary>
	public class TeacherMainFrm : System.Web.UI.Page
	{
		public TeacherMainFrm()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(((Session["TeacherOk"]==null) || (Session["TeacherOk"].ToString().Trim()=="")))
			{
				// The relative path works because TeacherLoginFrm lives in the same OwnArea folder
				// as this page.
				Response.Redirect("TeacherLoginFrm.aspx");										
				return ;
			}
			//验证信息
			string regcode="YOUR-REGISTRATION-CODE";
			byte[] reg=System.Text.Encoding.Default.GetBytes(regcode);
			
			WebOffice.SysManagerService.SysManagerService wsSysInfoWebService=new WebOffice.SysManagerService.SysManagerService();
			wsSysInfoWebService.Url=System.Configuration.ConfigurationSettings.AppSettings["SysManagerServiceUrl"].ToString();
			int iResult=wsSysInfoWebService.SelectOneInfo(reg);
			if(iResult==0)
			{
				Response.Write("<title>教师社区 - 正式版[未注册] - 请您购买注册，合法使用</title>");
			}
		}

		/// <summary>
		/// No designer region here; InitializeComponent only hooks Page_Load.
		/// </summary>
		private void Page_Init(object sender, EventArgs e)
		{
			InitializeComponent();
		}
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
	}
}
