/*
 * Guards a manager page. Each load redirects to ManagerLogin.aspx unless the session holds a
 * non-empty ManagerTrue value, which ManagerLogin sets after a successful login. The constructor
 * hooks Init so that InitializeComponent attaches Page_Load.
 */
namespace WebOffice.ManagerCom
{
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// ManagerFrm 的摘要说明。
    /// </summary>
    public class ManagerFrm : System.Web.UI.Page
    {
        public ManagerFrm()
        {
            Page.Init += new System.EventHandler(Page_Init);
        }

		private void Page_Load(object sender, System.EventArgs e)
		{
            if(Session["ManagerTrue"] == null || Session["ManagerTrue"].ToString().Trim() == "")
            {
                // Passing true ends the request here, so no page content is sent without the flag.
                Response.Redirect("ManagerLogin.aspx",true);
            }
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
			this.Load += new System.EventHandler(this.Page_Load);
		}

    }
}
