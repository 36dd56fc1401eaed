/*
 * Shows the current user's name from session in a label on every load, and leaves the label
 * unchanged when the session has no UserName. The constructor hooks Init so that
 * InitializeComponent can attach the Load handler.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace WebOffice.OwnArea.Mail
{
	public abstract class MailWebUserControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.HyperLink HyperLink4;
		protected System.Web.UI.WebControls.HyperLink HyperLink5;
		protected System.Web.UI.WebControls.HyperLink HyperLink6;
		protected System.Web.UI.WebControls.HyperLink HyperLink7;
		protected System.Web.UI.WebControls.Label L_Name;
	
		public MailWebUserControl()
		{
			this.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["UserName"]!=null)
			{
				L_Name.Text=Session["UserName"].ToString();
			}
		}

		private void Page_Init(object sender, System.EventArgs e)
		{
			InitializeComponent();
		}
		
		#region Web Form Designer generated code
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
