/*
 * Shows one entry in full: it takes the id from the query string, loads the entry from the
 * work-state service, and fills the caption, editor, time and content labels, writing a matching
 * page title as it goes.
 */
namespace WebOffice.News
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;
	/// <summary>
	///		NewsDetail 的摘要说明。
	/// </summary>
	public class NewsDetail : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label CaptionLabel;
		protected System.Web.UI.WebControls.Label Contenttxt;
		protected System.Web.UI.WebControls.Label EditorLabel;
		protected System.Web.UI.WebControls.Label TimeLabel;

		private void Page_Load(object sender, System.EventArgs e)
		{
			this.DisplayWorkInfoDetail();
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 未调试
		/// <summary>
		/// Tries WorkId, then BoardId, then NoticeId. The first one that parses sets the id and
		/// writes its title. If none parses, the last int.Parse throws out of the page.
		/// </summary>
		private int GetWorkId()
		{
			int WorkId = 0;
			try
			{
				WorkId = int.Parse(Request.QueryString["WorkId"].Trim());
				this.Response.Write("<title>工作动态详细信息</title>");
			}
			catch
			{
				try
				{
					WorkId = int.Parse(Request.QueryString["BoardId"].Trim());
					this.Response.Write("<title>留言板详细信息</title>");
				}
				catch
				{
					WorkId = int.Parse(Request.QueryString["NoticeId"].Trim());
					this.Response.Write("<title>布告栏详细信息</title>");
				}
			}
			return WorkId;	
		}

		private void DisplayWorkInfoDetail()
		{
			int WorkId = this.GetWorkId();
			WebOffice.WorkStateService.WorkStateService Service = new WebOffice.WorkStateService.WorkStateService();
			Service.Url = System.Configuration.ConfigurationSettings.AppSettings["WorkServiceUrl"].ToString();
			DataSet Myds = new DataSet();
			Myds = Service.SelectWorkInfoDetail(WorkId);
			// If several non-null rows come back, the last one fills the labels.
			foreach(DataRow row in Myds.Tables["sp_select_WorkInfoDetail"].Rows)
			{
				if (!row.IsNull(0))
				{
					this.CaptionLabel.Text = HttpUtility.HtmlEncode(row["Caption"].ToString().Trim());
					EditorLabel.Text = HttpUtility.HtmlEncode("("+row["EditOffice"].ToString().Trim()+"  "+row["Editer"].ToString().Trim()+")");
					TimeLabel.Text = HttpUtility.HtmlEncode("("+row["PutOutTime"].ToString().Trim()+")");
					string Content = row["Content"].ToString().TrimEnd();
					// Content is encoded first, so only the inserted <br> tags become markup, with
					// each newline turned into a line break.
					this.Contenttxt.Text = HttpUtility.HtmlEncode(Content).Replace("\n","<br>");
				}
			}	
			
		}
		#endregion
	}
}
