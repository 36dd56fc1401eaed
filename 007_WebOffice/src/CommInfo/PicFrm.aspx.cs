/*
 * Sends one user's stored photo as the response body. The user id comes from the UserId query
 * parameter rather than the session, which lets CommInfoDetail point its image at this page; a
 * login flag is still required.
 */
namespace WebOffice.CommInfo
{
	using System;
	
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///通讯录照片输出/
	/// 传入参数：UserId
	/// </summary>
	public class PicFrm : System.Web.UI.Page
	{		
		public PicFrm()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			//验证用户是否登陆
			if(((Session["TeacherOk"]==null) || (Session["TeacherOk"].ToString().Trim()=="")))
			{
				Response.Redirect("~/OwnArea/TeacherLoginFrm.aspx");										
				return ;
			}

			int iUserId=this.GetUserId();
			WebOffice.UserWebService.UserInfo wsUserInfo=new WebOffice.UserWebService.UserInfo();
			WebOffice.UserWebService.UserControl SrvUser=new WebOffice.UserWebService.UserControl();
			SrvUser.Url=System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();
			wsUserInfo=SrvUser.GetUserBasicInfo(iUserId);
			//显示图片信息
			try
			{
				// The bytes go out with an image/gif content type whatever their real format. A
				// null picture makes the write throw inside the try, and the page then returns no
				// image data.
				byte[] MyByte=wsUserInfo.Picture;
				Response.ContentType="image/gif";
				Response.BinaryWrite(MyByte);
			}
			catch{}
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// 得到用户ID
		/// </summary>
		/// <returns>用户ID</returns>
		private int GetUserId()
		{
			// A missing UserId parameter makes Trim throw, and a non-numeric one makes int.Parse
			// throw; neither is caught.
			int iUserId=int.Parse(Request.QueryString["UserId"].Trim());
			return iUserId;
		}
	}
}
