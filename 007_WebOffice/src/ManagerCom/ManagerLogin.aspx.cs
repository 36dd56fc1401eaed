/*
 * Signs in a manager. The login button sends the trimmed user name and password to a user web
 * service, whose address comes from the UserWebServiceUrl app setting. A positive returned id
 * fills the session and redirects to ManagerFrm.aspx, and any other result opens LoadError.htm in
 * a new window. The close button writes a script that closes the window.
 */
namespace WebOffice.ManagerCom
{
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// ManagerLogin 的摘要说明。
    /// </summary>
    public class ManagerLogin : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button CloseBtn;
        protected System.Web.UI.WebControls.Button LoginBtn;
        protected System.Web.UI.WebControls.TextBox Pwdtxt;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.TextBox Usertxt;
        protected System.Web.UI.WebControls.Label Label1;

        public ManagerLogin()
        {
            Page.Init += new System.EventHandler(Page_Init);
        }

		private void Page_Load(object sender, System.EventArgs e)
		{
		}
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
            this.LoginBtn.Click += new System.EventHandler(this.LoginBtn_Click);
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}

        private void LoginBtn_Click(object sender, System.EventArgs e)
        {
            // An empty or whitespace-only user name returns without calling the service or showing
            // any message.
            if(Usertxt.Text.Trim().Length == 0)
            {
                return;
            }
            WebOffice.UserWebService.UserControl TempUserControl = new WebOffice.UserWebService.UserControl();
			TempUserControl.Url = ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();

            int UserId = TempUserControl.CheckUserValid(Usertxt.Text.Trim(),Pwdtxt.Text.Trim());
            // Only a positive id counts as valid; zero or a negative value falls through to the
            // error window.
            if(UserId > 0)
            {
                Session["UserId"] = UserId.ToString().Trim();
                Session["UserName"] = Usertxt.Text.Trim();
                // ManagerFrm admits a request only while this flag is non-empty.
                Session["ManagerTrue"] = "TRUE";
                Response.Redirect("ManagerFrm.aspx",true);
            }
            else
            {
                Response.Write("<script language=javascript>window.open('LoadError.htm','登录失败','');</script>");
            }
        }

        private void CloseBtn_Click(object sender, System.EventArgs e)
        {
            Response.Write("<script language=javascript>window.close();</script>");
        }
    }
}
