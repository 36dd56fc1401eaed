/*
 * Shows the logged-in student's card number, name and balance, sending visitors without StudentOk
 * to the login form first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace WebOffice.StuComm
{
	/// <summary>
	/// WebForm1 的摘要说明。
	/// </summary>
	public class BalanceFrm : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label NumLabel;
		protected System.Web.UI.WebControls.Label BalanceLabel;
		protected System.Web.UI.WebControls.Label NameLabel;
	
		public BalanceFrm()
		{
			// Hooking Init in the constructor lets InitializeComponent attach Page_Load before the
			// Load event fires.
			Page.Init += new EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if((Session["StudentOk"]==null)||(Session["StudentOk"].ToString().Trim()==""))	
			{
				Response.Redirect("StuLoginFrm.aspx");
			}
			UserWebService.UserControl obj = new UserWebService.UserControl();
			obj.Url=System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();
			// The balance is looked up on every load by the session UserName, trimmed and
			// upper-cased; rows with a null first column are skipped, and the card number shown
			// comes from the session rather than the row.
			DataSet Dset=obj.StuGetSelfBalance((Session["UserName"].ToString().Trim()).ToUpper());   
			foreach (DataRow row in Dset.Tables["sp_select_StuBalance"].Rows)
			{
				if (!row.IsNull(0))	
				{
					NumLabel.Text="您的证件号: "+ Session["UserName"].ToString().Trim().ToUpper();  
					NameLabel.Text="您的姓名是: "+row["StuName"].ToString().Trim();
					BalanceLabel.Text="您的余额是: "+row["Balance"].ToString().Trim()+" 元";
				}
			}				
		}

		private void Page_Init(object sender, EventArgs e)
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
            this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
