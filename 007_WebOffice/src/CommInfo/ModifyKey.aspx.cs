/*
 * Changes the logged-in user's password. SureBtn_Click first checks that the new password and its
 * confirmation match. It then encodes the old and new passwords as bytes and sends them with the
 * session's user id to the user web service. The outcome is shown by opening a success or error
 * page in a new window.
 */
namespace WebOffice.CommInfo
{
	using System;
	
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Text;
	using System.Configuration;

	/// <summary>
	///用户口令修改...
	/// </summary>
	public class ModifyKey : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Button SureBtn;
		protected System.Web.UI.WebControls.TextBox OldKeytxt;
		protected System.Web.UI.WebControls.TextBox NewKeytxt;
		protected System.Web.UI.WebControls.TextBox SureKeytxt;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;

		public ModifyKey()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(((Session["TeacherOk"]==null) || (Session["TeacherOk"].ToString().Trim()=="")))
			{
				Response.Redirect("~/OwnArea/TeacherLoginFrm.aspx");										
				return ;
			}
			// Written before the page markup, so the browser gets a title element ahead of the
			// form.
			Response.Write("<title>教师社区</title>");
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
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		/// <summary>
		/// 得到用户ID
		/// </summary>
		/// <returns>用户ID</returns>
		private int GetUserId()
		{
			int iUserId=0;
			// Redirect with true ends the request, so the 0 never reaches SureBtn_Click.
			if((Session["UserId"]==null) || (Session["UserId"].ToString().Trim()=="") )
			{
				Response.Redirect("CommInfoMaster.aspx",true);
			}
			else
			{
				iUserId=int.Parse(Session["UserId"].ToString().Trim());
			}
			return iUserId;
		}

		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			// Both fields are trimmed before the comparison, so leading and trailing spaces do not
			// count, and a mismatch stops before any service call.
			if(NewKeytxt.Text.Trim()!=SureKeytxt.Text.Trim())
			{
				Response.Write("<script language=javascript>window.open('NewPwdError.htm','错误','');</script>");
				return;
			}

			int iUserId=this.GetUserId();
			WebOffice.UserWebService.UserControl wsModifyKey=new WebOffice.UserWebService.UserControl();
			wsModifyKey.Url=System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();
			// Encoding.Default turns the trimmed text into bytes using the server's system code
			// page.
			byte[] Old=Encoding.Default.GetBytes(OldKeytxt.Text.Trim());
			byte[] New=Encoding.Default.GetBytes(NewKeytxt.Text.Trim());
			//ReturnValue
			int iResult=wsModifyKey.ModifyUserLoginInfo(iUserId,Old,New);
			// The service signals success by returning the same user id it was given; any other
			// value, including 0, counts as failure.
			if(iResult==iUserId)
			{
				Response.Write("<script language=javascript>window.open('ModifySuccess.htm','成功','');</script>");
				return;
			}
			else
			{
				Response.Write("<script language=javascript>window.open('WriteError.htm','错误','');</script>");	
				return;	
			}
		}
	}
}
