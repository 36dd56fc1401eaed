/*
 * Replaces the current user's photo. SureBtn_Click calls ModifyUserPic, which saves the first
 * posted file to a configured folder under a temporary name. It reads that file back into a byte
 * array, deletes the copy and sends the bytes to the user web service. Success returns to
 * CommInfoDetail; failure makes ResultLabel visible with the reason.
 */
namespace WebOffice.CommInfo
{
	using System;
	using System.IO;
	using System.Configuration;
	
	
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	
	/// <summary>
	/// 图片更新类
	/// </summary>
	public class UpLoadPic : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button BackBtn;
		protected System.Web.UI.WebControls.Label ResultLabel;
		protected System.Web.UI.WebControls.Button SureBtn;

		public UpLoadPic()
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
			this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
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
			if((Session["UserId"]==null) || (Session["UserId"].ToString()==""))
			{
				// Redirect with true ends the request, so ModifyUserPic never uploads for user 0.
				Response.Redirect("CommInfoMaster.aspx",true);
			}
			else
			{
				iUserId=int.Parse(Session["UserId"].ToString().Trim());
			}
			return iUserId;
		}

		private void BackBtn_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("CommInfoDetail.aspx");	
		}

		/// <summary>
		/// 图片信息更新
		/// </summary>
		private bool ModifyUserPic()
		{
			int iUserId=GetUserId();
			byte[] Picture=null;
			try
			{
				// Request.Files[0] throws when the post carries no file; that lands in the outer
				// catch and shows the size or format message.
				if(Request.Files[0].FileName.Trim()=="" || Request.Files[0].ContentLength<=0)
				{
					ResultLabel.Text="请选择正确的图片！";
					return false;
				}
				string FileName=Request.Files[0].FileName.Trim();
				//读取二进制流图片
				string PicPath=ConfigurationSettings.AppSettings["AccessoryMainPath"]+ConfigurationSettings.AppSettings["PicturePath"];
				//首先判断目录是否存在
				if(!(Directory.Exists(PicPath)))
				{
					// The folder is the AccessoryMainPath setting joined directly to the
					// PicturePath setting, and it is created on first use.
					Directory.CreateDirectory(PicPath);
				}
				// A GUID in "N" format, 32 hex digits without hyphens, gives each upload its own
				// temp name, so simultaneous uploads do not overwrite each other and the client's
				// file name never reaches the disk.
				string TempName=Guid.NewGuid().ToString("N");
				Request.Files[0].SaveAs(PicPath+"\\"+TempName);
				FileStream MyFileStream=File.OpenRead(PicPath+"\\"+TempName);
				// The buffer is sized from the saved file's length and filled by a single Read
				// call.
				Picture=new byte[MyFileStream.Length];
				MyFileStream.Read(Picture,0,Picture.Length);
				MyFileStream.Close();
				try
				{
					// A failed delete is ignored so that it cannot discard a picture already read
					// into memory.
					File.Delete(PicPath+"\\"+TempName);
				}
				catch
				{
				}
			}
			catch(Exception ef)
			{
				// The message shown to the user includes the full exception text after a line
				// break.
				ResultLabel.Text="图片太大或者格式超出系统要求,不能进行更新.<br>"+ef.ToString().Trim();
				return false;
			}
			int iResult=0;
			try
			{

				//Save To DataBase
				WebOffice.UserWebService.UserControl SrvUser=new WebOffice.UserWebService.UserControl();
				SrvUser.Url=System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();
				iResult=SrvUser.UpdateUserPicture(iUserId,Picture);
			}
			catch
			{
				ResultLabel.Text="图片太大或者格式超出系统要求,不能进行更新.";
				return false;
			}
			// Only a positive result from UpdateUserPicture counts as success.
			if(iResult>0)
				return true;
			else 
				return false;
			
		}

		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			// Clears any earlier message so that only this attempt's result is shown.
			ResultLabel.Text="";
			bool boolResult=ModifyUserPic();
			if(boolResult)
			{
				Response.Redirect("CommInfoDetail.aspx");				
			}
			else
			{
				ResultLabel.Visible=true;
			}
		}
	}
}
