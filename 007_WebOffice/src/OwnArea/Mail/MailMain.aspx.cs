/*
 * Shows the signed-in user's mailbox summary: counts of received, new, sent, draft and deleted
 * mail, plus two totals. Page_Init creates the mail web service client from configuration.
 * Page_Load first asks a system service about registration and then checks the session. FillData
 * then queries every count on every request, including postbacks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace WebOffice.OwnArea.Mail
{
	public class MailMain : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label L_SendTotal;
		protected System.Web.UI.WebControls.Label L_DraftTotal;
		protected System.Web.UI.WebControls.Label L_ReceiveNew;
		protected System.Web.UI.WebControls.Label L_DeleteTotal;
		protected System.Web.UI.WebControls.Label L_Total;
		protected System.Web.UI.WebControls.Label L_New;
		protected System.Web.UI.WebControls.Label L_DeleteNew;
		protected System.Web.UI.WebControls.Label L_ReceiveTotal;

		private WebOffice.EMail.EMailService EMail;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.HyperLink HyperLink4;
		private int UserId;
	
		public MailMain()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			//验证是否已经注册
			string RegCode="REGISTRATION-CODE-PLACEHOLDER";
			// The bytes of a fixed string, in the system default encoding, are sent to the
			// management service. A result of 0 makes the page write an unregistered-version
			// title.
			byte[] RegCodeBytes=Encoding.Default.GetBytes(RegCode);
			WebOffice.SysManagerService.SysManagerService ser=new WebOffice.SysManagerService.SysManagerService();
			ser.Url=System.Configuration.ConfigurationSettings.AppSettings["SysManagerServiceUrl"].ToString();
			int v=ser.SelectOneInfo(RegCodeBytes);
			if(v==0)
				Response.Write("<title>办公邮局 - 正式版[未注册] - 请您购买注册，合法使用</title>");
			// A blank PostOfficeOk or UserId session value redirects to the start page before
			// UserId is parsed.
			if(Session["PostOfficeOk"]==null || Session["PostOfficeOk"].ToString().Trim()=="")
			{
				Response.Redirect("LoadFirst.htm");
			}
	

			string sUId="";
			if(Session["UserId"] == null || Session["UserId"].ToString() == "")
			{
				Response.Redirect("LoadFirst.htm");
			}
			else
			{
				sUId=Session["UserId"].ToString().Trim();
			}
			UserId=int.Parse(sUId);
			
			FillData();
		}


		/// <summary>
		/// Makes six service calls and writes each count to its label. For example 10 received, 3
		/// sent, 2 drafts and 5 deleted give a total of 20. The "new" figure adds only new received
		/// and new deleted mail.
		/// </summary>
		private void FillData()
		{
			int ReceiveTotal=EMail.GetReceivedCount(UserId);
			int ReceiveNew=EMail.GetReceivedNewCount(UserId);
			int SendTotal=EMail.GetSentCount(UserId);
			int DraftTotal=EMail.GetDraftCount(UserId);
			int DeleteTotal=EMail.GetDeletedCount(UserId);
			int DeleteNew=EMail.GetDeletedNewCount(UserId);

			L_ReceiveTotal.Text=ReceiveTotal.ToString();
			L_ReceiveNew.Text=ReceiveNew.ToString();
			L_SendTotal.Text=SendTotal.ToString();
			L_DraftTotal.Text=DraftTotal.ToString();
			L_DeleteTotal.Text=DeleteTotal.ToString();
			L_DeleteNew.Text=DeleteNew.ToString();
			L_Total.Text=(ReceiveTotal+SendTotal+DraftTotal+DeleteTotal).ToString();
			L_New.Text=(ReceiveNew+DeleteNew).ToString();
		}


		private void Page_Init(object sender, System.EventArgs e)
		{
			InitializeComponent();
			//init web service
			EMail=new WebOffice.EMail.EMailService();
			string url=System.Configuration.ConfigurationSettings.AppSettings["EMailServiceUrl"].Trim();
			EMail.Url=url;
		}
		
		#region Web Form Designer generated code
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
