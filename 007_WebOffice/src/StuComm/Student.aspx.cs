/*
 * Guards the student page: Page_Load redirects to StuLoginFrm.aspx unless the StudentOk session
 * value is present and non-blank. The constructor hooks Init, so InitializeComponent attaches
 * Page_Load before Load fires.
 */
using System;
using System.Web;
using System.Web.Services.Protocols;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace WebOffice.StuComm
{
	/// <summary>
	/// Student 的摘要说明。
	/// </summary>
	public class Student : System.Web.UI.Page
	{

		public Student()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		    if (Session["StudentOk"] == null || Session["StudentOk"].ToString().Trim()=="")
			{
				// This Redirect overload ends the response, so no later page code runs for an
				// unauthenticated visitor.
				Response.Redirect("StuLoginFrm.aspx");
			}
		}

		#region Web 窗体设计器生成的代码
		private void Page_Init(object sender, System.EventArgs e)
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
	}
}
