/*
 * Renders a fixed-size list of work-state entries into BoardTable. On Init the control hooks its
 * Load handler. On Load it fetches type 1 entries from a web service whose URL comes from app
 * settings, and adds one linked row per entry whose first column is not null, up to
 * DisplayRecordCount. It then pads with placeholder rows so exactly that many entry rows appear,
 * and appends a "more" link row.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebOffice.WorkStateService;

namespace WebOffice
{
	public abstract class WorkStateControl : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Table BoardTable;
		/// <summary>
		/// Upper limit on linked entry rows, and also the row count that AddBlankRow pads up to.
		/// </summary>
		private int DisplayRecordCount = 5;

		public WorkStateControl()
		{
			// Wiring Init in the constructor lets InitializeComponent attach Page_Load before the
			// Load event fires.
			Init+=new EventHandler(Page_Init);
		}

		#region 自动生成代码

		private void Page_Load(object sender, System.EventArgs e)
		{
			//生成工作动态表格
			DisplayWorkState(1);

		}

		private void Page_Init(object sender, EventArgs e)
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void AddBlankRow(int NowCount)
		{
			// Adds DisplayRecordCount minus NowCount rows; with 3 entries shown, 2 placeholders
			// follow, and at 5 or more the loop adds none.
			for(int i = 0;i<DisplayRecordCount-NowCount;i++)
			{
				//增量前后文字颜色设置为黑色
				TableRow tempRow = new TableRow();
				tempRow.Font.Size = 9;
				tempRow.ForeColor = System.Drawing.Color.Black;
				tempRow.BackColor = System.Drawing.Color.FromName("#fff7e7");
				tempRow.HorizontalAlign = HorizontalAlign.Left;
				tempRow.Height = 20;
				TableCell titleCell = new TableCell();
				
				titleCell.Text = "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<font color=blue>※</font>";
				titleCell.Width = System.Web.UI.WebControls.Unit.Percentage(50);

				tempRow.Cells.Add(titleCell);
				BoardTable.Rows.Add(tempRow);
			}
		}
		private string CurStr(string str)
		{
			// A 40-character caption becomes its first 30 characters plus "...", so results are at
			// most 33 characters.
			if(str.Length > 30)
			{
				str = str.Substring(0,30)+"...";
			}

			return str;
		}
		//根据类型生成表格
		private void DisplayWorkState(int Type)
		{

			WorkStateService.WorkStateService work = new WorkStateService.WorkStateService();
			work.Url=ConfigurationSettings.AppSettings["WorkServiceUrl"].ToString();
			DataSet ds = work.SelectWorkStateForList(Type);
			int CurrentIndex = 0;
			int TrueRows = 0;
			// The service DataSet must contain a table with this exact name.
			foreach(DataRow TempRows in ds.Tables["sp_select_WorkStateForList"].Rows) 
			{
				// Rows with a null first column are neither shown nor counted toward the limit.
				if(!TempRows.IsNull(0))
				{
				CurrentIndex ++;
				// Once five rows are shown, later rows are still iterated but not rendered.
				if(CurrentIndex<=DisplayRecordCount)
				{
					TrueRows ++;
					//增量前后文字颜色设置为黑色
					TableRow tempRow = new TableRow();
					tempRow.Font.Size = 9;
					tempRow.ForeColor = System.Drawing.Color.Black;
					tempRow.BackColor = System.Drawing.Color.FromName("#fff7e7");
					tempRow.HorizontalAlign = HorizontalAlign.Left;
					tempRow.Height = 15;
					// Truncation runs before HtmlEncode, so the 30-character limit applies to the
					// raw caption and an entity such as &amp; is never split.
					string tempStr = HttpUtility.HtmlEncode(CurStr(TempRows["Caption"].ToString().Trim()));
					TableCell titleCell = new TableCell();
					
					// WorkId is URL-encoded so it forms a single query value in the detail link.
					titleCell.Text = "&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<font color=blue>※</font><A target=\"_blank\" class=\"captiontype\" href=\"News/NewsDetail.aspx?WorkId="+HttpUtility.UrlEncode(TempRows["WorkId"].ToString().Trim())+"\">"+tempStr+"</A>";
					titleCell.Width = System.Web.UI.WebControls.Unit.Percentage(40);

					tempRow.Cells.Add(titleCell);
					titleCell.HorizontalAlign =  HorizontalAlign.Left;
					BoardTable.Rows.Add(tempRow);
				}
				}
			}
			//添加空白信息
			AddBlankRow(TrueRows);
			{
				//增量前后文字颜色设置为黑色
				TableRow tempRow = new TableRow();
				tempRow.Font.Size = 9;
				tempRow.ForeColor = System.Drawing.Color.Black;
				tempRow.BackColor = System.Drawing.Color.FromName("#fff7e7");
				tempRow.HorizontalAlign = HorizontalAlign.Right;
				tempRow.Height = 20;
				{
					TableCell titleCell = new TableCell();
					// The footer link always targets Type=1, whatever Type was passed in.
					titleCell.Text = "<A target=\"_blank\" class=\"captiontype\" href=News/NewsList.aspx?Type=1&CurrentPage=1>更多>>></A>&nbsp;&nbsp;&nbsp;&nbsp;" ;
					titleCell.Width = System.Web.UI.WebControls.Unit.Percentage(50);
					tempRow.Cells.Add(titleCell);
					BoardTable.Rows.Add(tempRow);
				}
			}
		}
	}
}
