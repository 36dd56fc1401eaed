/*
 * Lets a logged-in student report their card as lost. Each load redirects visitors without
 * StudentOk to the login form, shows the student's record from IdCardService and checks
 * registration through SysManagerService. The password box and confirm button are enabled only
 * while DelMark is 0; confirming checks the card password through UserWebService, writes status 2
 * through UpdateLossStudent and redisplays the record, which then disables both controls.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using WebOffice.UserWebService;
using WebOffice.IdCardService;  //学生挂失解挂服务
using WebOffice.SysManagerService;

namespace WebOffice.StuComm
{
	/// <summary>
	/// WebForm1 的摘要说明。
	/// </summary>
	public class LossFrm : System.Web.UI.Page
	{
		private const string PWD="YOUR-SERVICE-KEY"; //利用这段字符作为加密算法函数的密钥(密匙)
		protected System.Web.UI.WebControls.Label BalanceLabel;
		protected System.Web.UI.WebControls.Label LabelTitle;
		protected System.Web.UI.WebControls.Label NumLabel;
		protected System.Web.UI.WebControls.Label NameLabel;
		protected System.Web.UI.WebControls.Label SexLabel;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Pwdtxt;
		protected System.Web.UI.WebControls.Button SureBtn;
		protected System.Web.UI.WebControls.Label StateLabel;
	
		public LossFrm()
		{
			Page.Init += new EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if((Session["StudentOk"]==null)||(Session["StudentOk"].ToString().Trim()==""))	
			{
				Response.Redirect("StuLoginFrm.aspx");
			}
			// Runs on every load, postbacks included, so the enabled state reflects the current
			// status before the click handler runs.
			DisplayUserInfo();

			string spwd=PWD;
			byte[] sSP=System.Text.Encoding.Default.GetBytes(spwd);
			SysManagerService.SysManagerService obj1=new SysManagerService.SysManagerService();
			obj1.Url=ConfigurationSettings.AppSettings["SysManagerServiceUrl"].ToString();
			int issinfo=obj1.SelectOneInfo(sSP);
			if(issinfo==0)
			{
				Response.Write("<title>学生社区 - 正式版[未注册] - 请您购买注册，合法使用</title>");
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
            this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}

		private void DisplayUserInfo()
		{
			// Uses the session UserName trimmed and upper-cased, the same card number
			// SureBtn_Click sends.
			string GCardNum=Session["UserName"].ToString().Trim().ToUpper();
			IdCardService.IdCardService obj = new IdCardService.IdCardService();
		    obj.Url=ConfigurationSettings.AppSettings["IdCardServiceUrl"].ToString();
			byte[] sSP=System.Text.Encoding.Default.GetBytes(PWD);
	 	    DataSet Dset=obj.SelectStudent(1,GCardNum,0,sSP);  
		    foreach (DataRow row in Dset.Tables["sp_select_Student"].Rows)
			{
			    if (!row.IsNull(0))	
			    {
				    NumLabel.Text="证件号: "+row["StuNum"].ToString().Trim().ToUpper();
				    NameLabel.Text="姓名: "+row["StuName"].ToString().Trim();
				    SexLabel.Text="性别: "+row["Sex"].ToString().Trim();
				    BalanceLabel.Text="余额: "+row["Balance"].ToString().Trim()+" 元";
				    // Only DelMark 0 enables reporting; any other value, including the 2 written
				    // by SureBtn_Click, is shown as lost and locks the controls.
				    int iSta=Int32.Parse(row["DelMark"].ToString().Trim());
				    string strSta="已挂失";
				    if (iSta==0)  //未挂失状态
				    {
					    Pwdtxt.Enabled=true; //卡密码文本框可用
					    SureBtn.Enabled=true; //挂失按钮可用
					    strSta="未挂失";
				    }
				    else
				    {
					    Pwdtxt.Enabled=false; //卡密码文本框不可用
					    SureBtn.Enabled=false; //挂失按钮不可用
					    strSta="已挂失";
						
				    }
				    StateLabel.Text="当前状态: "+strSta;
			    }
			}			
		}

		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			string  CardNum=Session["UserName"].ToString().Trim().ToUpper();
			UserWebService.UserControl obj = new UserWebService.UserControl();
			obj.Url=ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();
			// The password bytes use the system default encoding, and CheckStuLogin must return
			// more than 0 before the status is changed.
			byte[] sPwd=System.Text.Encoding.Default.GetBytes(Pwdtxt.Text);
			int iRet=obj.CheckStuLogin(CardNum,sPwd);
			if (iRet>0)
			{   //调用方法更新学生的挂失状态
				IdCardService.IdCardService obj1 = new IdCardService.IdCardService();
				obj1.Url=ConfigurationSettings.AppSettings["IdCardServiceUrl"].ToString();
				byte[] sSP=System.Text.Encoding.Default.GetBytes(PWD);
				// Writes status 2, which AbortLossFrm resets to 0; the display refreshes only when
				// the update returns more than 0.
				int res=obj1.UpdateLossStudent(CardNum,2,sSP);
				if (res>0)
					DisplayUserInfo();
			}
			else
			{
				// A wrong password opens LoadError.htm in a new window and leaves the status
				// unchanged.
				Response.Write("<script language=javascript>window.open('LoadError.htm','用户名或密码错误','');</script>");
			}
		}
	}
}
