/*
 * Streams one user's stored picture as the response body, for the image element on the details
 * page. The user id comes from the UserId query value, and the user record is fetched through the
 * user web service. The raw picture bytes are then written with a GIF content type.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using WebOffice.UserWebService;
using WebOffice.SysManagerService;
using UserControl = WebOffice.UserWebService.UserControl;
using UserInfo = WebOffice.UserWebService.UserInfo;

namespace WebOffice.CommInfo
{
	public class myPicFrm : System.Web.UI.Page
	{
		public myPicFrm()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing or non-numeric UserId throws here, outside the try block, so the request
			// fails.
			int iUserId = GetUserId();

			UserInfo objUserInfo = new UserInfo();
			UserControl UserObj = new UserControl();
			UserObj.Url = (string) System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"];
			objUserInfo = UserObj.GetUserBasicInfo(iUserId);

			try
			{
				byte[] photo = objUserInfo.Picture;
				// The content type is always image/gif, whatever format the stored bytes are in.
				Response.ContentType = "image/gif";
				Response.BinaryWrite(photo);		
			}
			catch
			{		
			}
	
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// 获取选中的用户ID
		/// </summary>
		private int GetUserId() 
		{
			int iUserId = Int32.Parse(Request.QueryString["UserId"].Trim());

			return iUserId; 
		}
	}
}
