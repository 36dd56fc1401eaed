/*
 * Serves a stored file by copying it into a new GUID-named folder under the FileTempUrl virtual
 * directory. The browser is then redirected to the copy, so the web server delivers it as a static
 * file. The source folder and the file name arrive URL-encoded in the request parameters.
 */
namespace WebOffice.sharefile
{
	using System;
	using System.IO;
	using System.Configuration;

	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	
	/// <summary>
	///文件下载过度方法...
	///因为如果直接在前面生成文件的话，浏览器一次性读取的时候，WORD会读取文件失败
	/// </summary>
	public class DownLoad : System.Web.UI.Page
	{
		public DownLoad()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			string subdir = ConfigurationSettings.AppSettings["FileTempUrl"];

			if(!IsPostBack) 
			{
				// 获取实际文件传来的参数
				string FilePath = Server.UrlDecode(Request.Params["FilePath"]);
				// Path.GetFileName drops any directory part, so this parameter can name only a
				// file, not a path.
				string FileName = Path.GetFileName(Server.UrlDecode(Request.Params["FileName"]));
				// 创建一个唯一的目录，这样所有的人所上载的文件名无所谓
				string urlPath = subdir + "/"+Guid.NewGuid().ToString();
				try
				{
					// 该目录在服务器中的实际路径
					string physicalPath = Server.MapPath(urlPath);
					// 为该文件名建立一个目录
					Directory.CreateDirectory(physicalPath);
					string sourceFile=Path.GetFullPath(Path.Combine(FilePath,FileName));
					// 源文件必须位于附件目录之内
					string AccessoryRoot=Path.GetFullPath(ConfigurationSettings.AppSettings["AccessoryMainPath"]);
					// The combined source path is resolved to its full form and must begin with
					// the resolved AccessoryMainPath, compared without regard to case. Otherwise
					// the thrown exception skips the copy.
					if(!sourceFile.StartsWith(AccessoryRoot, StringComparison.OrdinalIgnoreCase))
						throw new UnauthorizedAccessException();
					string destinationFile=Path.Combine(physicalPath,FileName);
					File.Copy(sourceFile,destinationFile ,true);
				}
				catch(Exception)
				{
				}
				// The catch above is empty, so the redirect happens even when the copy failed, and
				// the browser then asks for a file that may not exist.
				string link=urlPath+"/"+Server.UrlEncode(FileName);
				Response.Redirect(link);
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
