/*
 * Lets a logged-in student change their own password through two web services. Page_Load sends
 * anyone without a non-blank StudentOk session value to the login page. On the button click, the
 * user service's CheckStuLogin verifies the old password. The new password and its confirmation
 * are then compared, and the new password goes to the ID-card service's UpdateStuPwdSelf. Each
 * outcome is reported by writing a script that opens an HTM page in a new window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Services.Protocols;
using System.Configuration;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace WebOffice.StuComm
{
	/// <summary>
	/// ModifyPwd 的摘要说明。
	/// </summary>
	public class ModifyPwd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox OldPwdtxt;
		protected System.Web.UI.WebControls.TextBox NewPwdtxt;
		protected System.Web.UI.WebControls.TextBox SurePwdtxt;
		protected System.Web.UI.WebControls.Button SureBtn;
		/// <summary>
		/// Encoded with the same code page as the new password and passed as the third argument of
		/// UpdateStuPwdSelf.
		/// </summary>
		private const string PWD = "MASTER_PASSWORD_PLACEHOLDER";

		public ModifyPwd()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		
			if (Session["StudentOk"] == null ||  Session["StudentOk"].ToString().Trim()=="")
			{
				Response.Redirect("StuLoginFrm.aspx");
			}
		}

		#region Web 窗体设计器生成的代码
		private void Page_Init(object sender, System.EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        private void SureBtn_Click(object sender, System.EventArgs e)
        {
            // Trimmed and upper-cased, so both service calls get the same form of the name; a
            // missing UserName session value throws here.
            string UserName = Session["UserName"].ToString().Trim().ToUpper();
            UserWebService.UserControl myIdCard = new UserWebService.UserControl();
            myIdCard.Url = ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();

            // Passwords travel as bytes in the server's default ANSI code page, so the services
            // must decode with that same encoding.
            byte[] pBytes = System.Text.Encoding.Default.GetBytes(OldPwdtxt.Text);
            
            
            int result = myIdCard.CheckStuLogin(UserName, pBytes);
                // Any positive result counts as a valid old password; zero or below shows
                // PwdError.htm.
                if (result > 0)
                {
                    // Compared only after the old password passes, so a mismatch never reaches the
                    // update call.
                    if (NewPwdtxt.Text.Trim() != SurePwdtxt.Text.Trim())
                    {
                        Response.Write("<script language=javascript>window.open('NewPwdError.htm','错误','');</script>");
                        return;
                    }

                    IdCardService.IdCardService myService = new IdCardService.IdCardService();
                    myService.Url = ConfigurationSettings.AppSettings["IdCardServiceUrl"].ToString();
                    byte[] pPwd = System.Text.Encoding.Default.GetBytes(NewPwdtxt.Text);
                    byte[] pMasterPwd = System.Text.Encoding.Default.GetBytes(PWD);
                    int myresult = myService.UpdateStuPwdSelf(UserName, pPwd, pMasterPwd);
                    if (myresult > 0)
                    {
                        Response.Write("<script language=javascript>window.open('ModifySuccess.htm','成功','');</script>");
                        return;
                    }
                }
                else
                {
                    Response.Write("<script language=javascript>window.open('PwdError.htm','旧密码错误','');</script>");
                }
           
          
        }
	}
}
