/*
 * Code-behind for the search service page. Its only work is asking the system service whether the
 * product is registered; when the answer is 0, it writes an unregistered title into the response.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Text;
using WebOffice.SysManagerService;

namespace WebOffice.DocSearch
{
	public class DocMain : System.Web.UI.Page
	{
		private void Page_Load(object sender, System.EventArgs e)
		{
			string SN = "YOUR-REGISTRATION-KEY";
			// Encoding.Default makes the key bytes depend on the server's ANSI code page.
			byte[] key = Encoding.Default.GetBytes(SN);

			SysManagerService.SysManagerService SysService = new SysManagerService.SysManagerService();
			SysService.Url = (string) ConfigurationSettings.AppSettings["SysManagerServiceUrl"];

			int Flag = SysService.SelectOneInfo(key);

			// Any non-zero result leaves the page without the extra title.
			if (Flag == 0)
			{
				Response.Write("<title>检索服务 - 正式版[未注册] - 请您购买注册，合法使用</title>");
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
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
	}
}
