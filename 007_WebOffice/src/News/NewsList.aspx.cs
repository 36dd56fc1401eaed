/*
 * Public list page for the entry type in the Type query value, showing thirty entries per page
 * with numbered page links above and below the list. For type 0 it also shows a form that posts a
 * new entry, which the work-state service checks against a login name and password. The list is
 * rebuilt from the service on every request, postbacks included. Type and CurrentPage must both be
 * numeric query values, or parsing throws.
 */
namespace WebOffice.News
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Text;
	using System.Configuration;

	/// <summary>
	///		NewsList 的摘要说明。
	/// </summary>
	public class NewsList : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Table NewsTable;
		protected System.Web.UI.WebControls.Label TimeLabel;
		protected System.Web.UI.WebControls.Label NumInfoLabel;
		protected System.Web.UI.WebControls.Label LinkLabel2;
		protected System.Web.UI.WebControls.Label LinkLabel1;
		protected System.Web.UI.WebControls.Button RecordBtn;
		protected System.Web.UI.WebControls.TextBox Captiontxt;
		protected System.Web.UI.WebControls.Button CloseBtn;
		protected System.Web.UI.WebControls.TextBox LoginIdtxt;
		protected System.Web.UI.WebControls.TextBox Pwdtxt;
		protected System.Web.UI.WebControls.Label CaptionLabel;
		protected System.Web.UI.WebControls.Label ContentLabel;
		protected System.Web.UI.WebControls.Label LoginIdLabel;
		protected System.Web.UI.WebControls.Label PwdLabel;
		protected System.Web.UI.WebControls.TextBox Contenttxt;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label ResultLabel;
		protected System.Web.UI.WebControls.Label Label3;

		/// <summary>
		/// Entries per page, and also the row count AddBlankRow pads up to.
		/// </summary>
		private int DisplayRecordCount = 30;
	
		private void Page_Load(object sender, System.EventArgs e)
		{	
			int NewsType = this.GetNewsType();
			//显示内容
			int CurPage = this.GetCurPage();
			// Types 1 and 2 hide Panel1, the posting form. Any other value keeps the panel's
			// visibility from the markup and writes no title, but still lists entries.
			switch(NewsType)
			{
				case 0://留言板
					this.Response.Write("<title>留言板</title>");
					this.Panel1.Visible = true;
					this.ResultLabel.Visible=false;
					break;
				case 1://工作动态
					this.Response.Write("<title>工作动态</title>");
					this.Panel1.Visible = false;
					break;
				case 2://布告栏
					this.Response.Write("<title>布告栏</title>");
					this.Panel1.Visible = false;
					break;
			}
				// This runs on postbacks too, before the button handlers, so a message set by
				// RecordBtn_Click appears with the list already drawn.
				this.DisplayWorkState(NewsType,CurPage);			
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
			this.RecordBtn.Click += new System.EventHandler(this.RecordBtn_Click);
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#region 未调试
		/// <summary>
		/// Has no default: a missing or non-numeric Type throws.
		/// </summary>
		private int GetNewsType()
		{
			int Type = int.Parse(Request.QueryString["Type"].Trim());
			return Type;
		}

		/// <summary>
		/// Fills the rest of the page with one-cell rows that show only the marker. For example, 12
		/// entries leave 18 padding rows.
		/// </summary>
		private void AddBlankRow(int NowCount)
		{
			//生成新行，并加空行
			for (int i=0;i<this.DisplayRecordCount-NowCount;i++)
			{
				TableRow row=new TableRow();
				row.Font.Size=9;
				row.ForeColor=Color.Black;
				row.BackColor=Color.FromName("#fff7e7");
				row.HorizontalAlign=HorizontalAlign.Left;
				row.Height=20;
				//标题
				TableCell Caption=new TableCell();
				Caption.Text="&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<font color=blue>※</font>";
				Caption.Width=Unit.Percentage(50);
				row.Cells.Add(Caption);
			
				this.NewsTable.Rows.Add(row);
			}
		}

		private void DisplayWorkState(int Type,int CurPage)
		{
			WebOffice.WorkStateService.WorkStateService Service = new WebOffice.WorkStateService.WorkStateService();
			Service.Url = System.Configuration.ConfigurationSettings.AppSettings["WorkServiceUrl"].ToString();
			DataSet Myds = new DataSet();
			Myds = Service.SelectWorkStateForList(Type);

			int RecordNum = 0;
			int DisRowNum = 0;
			foreach(DataRow row in Myds.Tables["sp_select_WorkStateForList"].Rows)
			{
				if (!row.IsNull(0))
				{
					RecordNum++;
					// With CurrentPage 3, counted rows 61 through 90 are drawn. Rows with a null
					// first column are not counted.
					if (RecordNum>=(CurPage-1)*this.DisplayRecordCount+1 && RecordNum<=CurPage*this.DisplayRecordCount)
					{
						DisRowNum++;
						TableRow TempRow=new TableRow();
						TempRow.Font.Size=9;
						TempRow.ForeColor=Color.Black;
						TempRow.BackColor=Color.FromName("#fff7e7");
						TempRow.HorizontalAlign=HorizontalAlign.Left;
						TempRow.Height=15;

						// The time is appended inside the encoded caption, so it becomes part of
						// the link text. Each link opens NewsDetail.aspx in a new window, passing
						// only WorkId.
						string Caption = HttpUtility.HtmlEncode(row["Caption"].ToString().Trim() + "(" + row["PutOutTime"].ToString() + ")");
						TableCell CaptionCell=new TableCell();
						CaptionCell.Text="&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<font color=blue>※</font><A target=\"_blank\" class=\"captiontype\" href=NewsDetail.aspx?WorkId="+row["WorkId"].ToString().Trim()+">"+Caption+"</A>";
						CaptionCell.Width=Unit.Percentage(40);
						TempRow.Cells.Add(CaptionCell);
						CaptionCell.HorizontalAlign=HorizontalAlign.Left;
					
						this.NewsTable.Rows.Add(TempRow);
					}
				}
			}

			int beginnum = (CurPage-1)*this.DisplayRecordCount + 1;
			int endnum = (CurPage-1)*this.DisplayRecordCount + DisRowNum;
			this.TimeLabel.Text = "【进入时间:"+System.DateTime.Now.ToString()+"】";
			this.NumInfoLabel.Text = "【第"+beginnum.ToString().Trim()+"-"+endnum.ToString().Trim()+"条,共"+Myds.Tables[0].Rows.Count.ToString()+"条】";

			//生成几页
			int PageSize = (RecordNum)/this.DisplayRecordCount;
			// The page count rounds up: 61 entries give 61/30 = 2, plus one, so 3 pages.
			if (RecordNum%this.DisplayRecordCount>0)
				PageSize++;
			// Page links are separated by &nbsp;, with none after the last one. The same string
			// fills both link labels.
			string PageInfo = "【";
			for (int i=1;i<=PageSize;i++)
			{
				if (i<PageSize)
					PageInfo = PageInfo + "<a href=NewsList.aspx?Type="+this.GetNewsType().ToString()+"&CurrentPage="+i+">"+i+"</a>&nbsp;";
				else
					PageInfo = PageInfo + "<a href=NewsList.aspx?Type="+this.GetNewsType().ToString()+"&CurrentPage="+i+">"+i+"</a>";
			}
			PageInfo+="】";
			this.LinkLabel1.Text = PageInfo;
			this.LinkLabel2.Text = PageInfo;
		}

		private int GetCurPage()
		{
			// Like GetNewsType, this has no default: a missing CurrentPage throws.
			int Cur = int.Parse(Request.QueryString["CurrentPage"].Trim());
			return Cur;
		}

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			// Writes a script that closes the browser window. The script is emitted ahead of the
			// page output.
			this.Response.Write("<script language=javascript>window.close();</script>");
		}

		/// <summary>
		/// Caption and login name must be non-empty, while content may be empty. The password is
		/// not checked here: it is turned into bytes with Encoding.Default and sent with the entry,
		/// and a service result of 0 is reported as a wrong login name or password.
		/// </summary>
		private void RecordBtn_Click(object sender, System.EventArgs e)
		{
			if (this.Captiontxt.Text.Trim().Length==0)
			{
				this.ResultLabel.Text = "***标题不能为空***";
				this.ResultLabel.Visible=true;
				return;
			}
			else
			{
				this.ResultLabel.Text = "";
				this.ResultLabel.Visible=false;
			}
			if (this.LoginIdtxt.Text.Trim().Length==0)
			{
				this.ResultLabel.Text = "***必须添入留言人的真实登录信息才能留言***";
				this.ResultLabel.Visible=true;
				return;
			}
			//写入数据库
			WebOffice.WorkStateService.WorkState State = new WebOffice.WorkStateService.WorkState();
			State.Caption = Captiontxt.Text.Trim();
			State.Content = Contenttxt.Text.TrimEnd();
			State.Editer = LoginIdtxt.Text.Trim();
			State.EditOffice = "";//不填
			// Entries posted here are always type 0, the type this form is shown for.
			State.Type = 0;
			byte[] bText=System.Text.Encoding.Default.GetBytes(this.Pwdtxt.Text.Trim());

			WebOffice.WorkStateService.WorkStateService Service = new WebOffice.WorkStateService.WorkStateService();
			Service.Url = System.Configuration.ConfigurationSettings.AppSettings["WorkServiceUrl"].ToString();
			int Result = Service.InsertIntoWorkState(State,bText);
			if (Result==0)
			{
				this.ResultLabel.Text = "***登录名或密码错误,请确认后重新提交***";
				this.ResultLabel.Visible=true;
				return;
			}
			// On success it reloads the first page of type 0, so the list is rebuilt after the
			// insert.
			Response.Redirect("NewsList.aspx?Type=0&CurrentPage=1");
		
		}
		#endregion
	}
}
