/*
 * Shows the signed-in teacher's contact list as a paged table of ten rows per page. Page_Load
 * checks the session and builds the header row. It then fetches every contact for the session's
 * user id from the web service, renders the first page, pads it with blank rows and works out the
 * page count. The Previous, Next and Go buttons read the target page from GoPageNotxt.
 * TablePageControl then clears the table, fetches the data again and renders only that page's
 * rows. Page_Load runs before click handlers on a postback, so the first page is built and then
 * replaced by the chosen one.
 */
namespace WebOffice.OwnArea
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;

	public class OwnCommInfo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Panel PageNo;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox CurPageNo;
		protected System.Web.UI.WebControls.Button PrePageBtn;
		protected System.Web.UI.WebControls.TextBox GoPageNotxt;
		protected System.Web.UI.WebControls.Button NextPageBtn;
		protected System.Web.UI.WebControls.Button GoPageBtn;
		protected System.Web.UI.WebControls.TextBox CurPageCount;
		protected System.Web.UI.WebControls.Table OwnCommInfoTable;
		/// <summary>
		/// One-based page number for this request only; handlers rebuild it from GoPageNotxt, since
		/// fields do not survive between requests.
		/// </summary>
		private int CurPage;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		/// <summary>
		/// Filled by TableControl during Page_Load, which runs before the click handlers, so
		/// NextPageBtn_Click can use it as its upper bound.
		/// </summary>
		private int PageCount;
		/// <summary>
		/// Rows per page; every paging calculation divides or multiplies by it, so it must be set
		/// before any table building.
		/// </summary>
		private int DisplayNumOnePage;

		public OwnCommInfo()
		{
			// InitializeComponent, called from Page_Init, is what wires Load and the button
			// clicks; without this subscription no handler in the class would run.
			Page.Init += new System.EventHandler(Page_Init);
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing or blank TeacherOk session value sends the user to the login page;
			// Response.Redirect with one argument ends the request there.
			if(Session["TeacherOk"] == null || Session["TeacherOk"].ToString().Trim() == "")
			{
				Response.Redirect("~/OwnArea/TeacherLoginFrm.aspx");
			}
			Response.Write ("<title>教师社区</title>"); 
		
			// Set before the two calls below, because AddCommInfoToTable and TableControl depend
			// on it.
			DisplayNumOnePage=10;

			// The table is rebuilt on every request, postbacks included, because dynamically added
			// Table rows are not restored from view state.
			CreateOwnCommInfoTable();
			AddCommInfoToTable();
			if (!IsPostBack)
			{	
				RangeValidator1.MinimumValue="1";
				// PageCount was just computed inside AddCommInfoToTable; the bounds are set only
				// on first load and then carried in view state.
				RangeValidator1.MaximumValue=PageCount.ToString();

				string errorMessage="错误提示:页码只能是从1到"+PageCount.ToString()+"的正整数";
				RangeValidator1.Text=errorMessage;
				RangeValidator1.ErrorMessage=errorMessage;


				// Both boxes start at page 1, giving the paging buttons a base page to step from.
				GoPageNotxt.Text="1";
				CurPageNo.Text="1";
				CurPage=1;
			}
		}

		#region Web 窗体设计器生成的代码
		private void Page_Init(object sender, EventArgs e)
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.PrePageBtn.Click += new System.EventHandler(this.PrePageBtn_Click);
			this.NextPageBtn.Click += new System.EventHandler(this.NextPageBtn_Click);
			this.GoPageBtn.Click += new System.EventHandler(this.GoPageBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		//取得用户ID
		private int GetUserId()
		{
			// When UserId is missing the redirect ends the request; otherwise int.Parse throws on
			// non-numeric session text.
			int UserId=0;
			if(Session["UserId"]==null || Session["UserId"].ToString().Trim()=="")
			{
				Response.Redirect("LoadFirst.htm");
			}
			else
			{
				UserId=int.Parse(Session["UserId"].ToString().Trim());
			}

			return UserId;
		}

		//建立界面表格
		private void CreateOwnCommInfoTable()
		{
		
			// Header widths 15+10+15+16+16+28 add up to 100 percent, and data and blank rows reuse
			// the same widths so the columns line up.
			TableRow tr=new TableRow();
			tr.Font.Size=9;
			tr.ForeColor=Color.Black;
			tr.BackColor=Color.FromName("#72b852");
			tr.HorizontalAlign=HorizontalAlign.Center;
			tr.Height=20;
			
			TableCell td1=new TableCell();
			td1.Text="姓名";
			td1.Width=System.Web.UI.WebControls.Unit.Percentage(15);
			tr.Cells.Add(td1);
			
			
			TableCell td2=new TableCell();
			td2.Text="性别";
			td2.Width=System.Web.UI.WebControls.Unit.Percentage(10);
			tr.Cells.Add(td2);

			TableCell td3=new TableCell();
			td3.Text="职务";
			td3.Width=System.Web.UI.WebControls.Unit.Percentage(15);
			tr.Cells.Add(td3);

			TableCell td4=new TableCell();
			td4.Text="呼机";
			td4.Width=System.Web.UI.WebControls.Unit.Percentage(16);
			tr.Cells.Add(td4);


			TableCell td5=new TableCell();
			td5.Text="手机";
			td5.Width=System.Web.UI.WebControls.Unit.Percentage(16);
			tr.Cells.Add(td5);

			TableCell td6=new TableCell();
			td6.Text="E-Mail";
			td6.Width=System.Web.UI.WebControls.Unit.Percentage(28);
			tr.Cells.Add(td6);
			
			OwnCommInfoTable.Rows.Add(tr);
		}

		//将表格数据增加到表格中
		private void AddCommInfoToTable()
		{
			int UserId=GetUserId();

			//取得WebService的URL
			WebOffice.OwnWorkService.OwnWorkService ownSer=new WebOffice.OwnWorkService.OwnWorkService();
			// If the OwnWorkServiceUrl app setting is missing, Trim throws a
			// NullReferenceException before any service call.
			ownSer.Url =ConfigurationSettings.AppSettings["OwnWorkServiceUrl"].Trim();
			DataSet ds=new DataSet();
			ds=ownSer.GetOwnCommByUserId(UserId);
		    
			int rowcount=0;
			int displaycount=0;
			// Rows whose first column is null are skipped entirely and are not counted toward the
			// total.
			foreach(DataRow dr in ds.Tables["sp_select_OwnCommInfoByUserId"].Rows)
			{
				if(!dr.IsNull(0))
				{
					rowcount=rowcount+1;
					// Only the first page is rendered here, but rowcount keeps counting every row
					// so TableControl receives the full total.
					if(rowcount<=DisplayNumOnePage)
					{
						displaycount=displaycount+1;
						TableRow tr=new TableRow();
						tr.Font.Size=9;
						tr.ForeColor=Color.Black;
						tr.BackColor=Color.FromName("#e6f0dd");
						tr.HorizontalAlign=HorizontalAlign.Center;
						tr.Height=20;

						TableCell td1=new TableCell();
						// The name links to the detail page keyed by PersonId; the visible name is
						// HTML-encoded.
						td1.Text="<A href=OwnCommInfoDetail.aspx?PersonId="+dr["PersonId"].ToString().Trim()+">"+
							HttpUtility.HtmlEncode(dr["Name"].ToString().Trim())
							+"</A>";
						td1.Width=System.Web.UI.WebControls.Unit.Percentage(15);
						tr.Cells.Add(td1);
			
			
						TableCell td2=new TableCell();
						td2.Text=dr["Sex"].ToString().Trim();
						td2.Width=System.Web.UI.WebControls.Unit.Percentage(10);
						tr.Cells.Add(td2);

						TableCell td3=new TableCell();
						td3.Text=dr["Job"].ToString().Trim();
						td3.Width=System.Web.UI.WebControls.Unit.Percentage(15);
						tr.Cells.Add(td3);

						TableCell td4=new TableCell();
						td4.Text=dr["BP"].ToString().Trim();
						td4.Width=System.Web.UI.WebControls.Unit.Percentage(16);
						tr.Cells.Add(td4);


						TableCell td5=new TableCell();
						td5.Text=dr["Mobile"].ToString().Trim();
						td5.Width=System.Web.UI.WebControls.Unit.Percentage(16);
						tr.Cells.Add(td5);

						TableCell td6=new TableCell();
						// The same encoded address serves as both the mailto target and the link
						// text.
						td6.Text="<A href=\"mailto:"+HttpUtility.HtmlEncode(dr["EMail"].ToString().Trim())+"\">"+
							      HttpUtility.HtmlEncode(dr["EMail"].ToString().Trim())
							       +"</A>";
						td6.Width=System.Web.UI.WebControls.Unit.Percentage(28);
						tr.Cells.Add(td6);
			
						OwnCommInfoTable.Rows.Add(tr);
					}
					
				}
			}
			
			//增加空行
			AddBlankRow(displaycount);
			

			// Gets the count of all non-null rows, not just the ten displayed, so the page count
			// covers the whole list.
			TableControl(rowcount);
			


		}
		//表格翻页控制
		private void TableControl(int RecordCount)
		{
			// Ceiling division with a floor of one page. For example, 23 records gives (23+9)/10 =
			// 3 pages, and 0 records gives 1 page, keeping the validator range at 1..1.
			PageCount=Math.Max(1,(RecordCount+DisplayNumOnePage-1)/DisplayNumOnePage);
				
			// On a postback this echoes the posted page number; the click handlers then overwrite
			// both boxes with the final page.
			CurPageNo.Text=GoPageNotxt.Text;

			CurPageCount.Text=PageCount.ToString();
			

		}
		//增加空行
		private void AddBlankRow(int DisplayCount)
		{
			// Pads the table to exactly DisplayNumOnePage body rows so its height stays fixed; for
			// example, 3 shown rows add 7 blank rows.
			if(DisplayCount<DisplayNumOnePage)
			{
				for(int i=0;i<DisplayNumOnePage-DisplayCount;i++)
				{
					TableRow tr=new TableRow();
					tr.Font.Size=9;
					tr.ForeColor=Color.Black;
					tr.BackColor=Color.FromName("#e6f0dd");
					tr.HorizontalAlign=HorizontalAlign.Center;
					tr.Height=20;

					TableCell td1=new TableCell();
					// A non-breaking space keeps empty cells from collapsing, so blank rows keep
					// their height.
					td1.Text="&nbsp;";
					td1.Width=System.Web.UI.WebControls.Unit.Percentage(15);
					tr.Cells.Add(td1);
			
			
					TableCell td2=new TableCell();
					td2.Text="&nbsp;";
					td2.Width=System.Web.UI.WebControls.Unit.Percentage(10);
					tr.Cells.Add(td2);

					TableCell td3=new TableCell();
					td3.Text="&nbsp;";
					td3.Width=System.Web.UI.WebControls.Unit.Percentage(15);
					tr.Cells.Add(td3);

					TableCell td4=new TableCell();
					td4.Text="&nbsp;";
					td4.Width=System.Web.UI.WebControls.Unit.Percentage(16);
					tr.Cells.Add(td4);


					TableCell td5=new TableCell();
					td5.Text="&nbsp;";
					td5.Width=System.Web.UI.WebControls.Unit.Percentage(16);
					tr.Cells.Add(td5);

					TableCell td6=new TableCell();
					td6.Text="&nbsp;";
					td6.Width=System.Web.UI.WebControls.Unit.Percentage(28);
					tr.Cells.Add(td6);
			
					OwnCommInfoTable.Rows.Add(tr);
				}
			}

		}
		//表格换页
		private void TablePageControl()
		{
			// Clearing also removes the header built in Page_Load, so the header row is added back
			// first.
			OwnCommInfoTable.Rows.Clear();
			CreateOwnCommInfoTable();
			int UserId=GetUserId();

			//取得WebService的URL
			WebOffice.OwnWorkService.OwnWorkService ownSer=new WebOffice.OwnWorkService.OwnWorkService();
			ownSer.Url =ConfigurationSettings.AppSettings["OwnWorkServiceUrl"].Trim();
			DataSet ds=new DataSet();
			// Each page change fetches the full contact list again and filters it locally.
			ds=ownSer.GetOwnCommByUserId(UserId);
		    
			int rowcount=0;
			int displaycount=0;
			foreach(DataRow dr in ds.Tables["sp_select_OwnCommInfoByUserId"].Rows)
			{
				if(!dr.IsNull(0))
				{
					rowcount=rowcount+1;
					// Keeps rows (CurPage-1)*10+1 through CurPage*10; for example, page 3 shows
					// rows 21 to 30.
					if(rowcount>=(CurPage-1)*DisplayNumOnePage+1 && rowcount <=CurPage*DisplayNumOnePage )
					{
						displaycount=displaycount+1;
						TableRow tr=new TableRow();
						tr.Font.Size=9;
						tr.ForeColor=Color.Black;
						tr.BackColor=Color.FromName("#e6f0dd");
						tr.HorizontalAlign=HorizontalAlign.Center;
						tr.Height=20;

						TableCell td1=new TableCell();
						td1.Text="<A href=OwnCommInfoDetail.aspx?PersonId="+dr["PersonId"].ToString().Trim()+">"+
							HttpUtility.HtmlEncode(dr["Name"].ToString().Trim())
							+"</A>";
						td1.Width=System.Web.UI.WebControls.Unit.Percentage(15);
						tr.Cells.Add(td1);
			
			
						TableCell td2=new TableCell();
						td2.Text=dr["Sex"].ToString().Trim();
						td2.Width=System.Web.UI.WebControls.Unit.Percentage(10);
						tr.Cells.Add(td2);

						TableCell td3=new TableCell();
						td3.Text=dr["Job"].ToString().Trim();
						td3.Width=System.Web.UI.WebControls.Unit.Percentage(15);
						tr.Cells.Add(td3);

						TableCell td4=new TableCell();
						td4.Text=dr["BP"].ToString().Trim();
						td4.Width=System.Web.UI.WebControls.Unit.Percentage(16);
						tr.Cells.Add(td4);


						TableCell td5=new TableCell();
						td5.Text=dr["Mobile"].ToString().Trim();
						td5.Width=System.Web.UI.WebControls.Unit.Percentage(16);
						tr.Cells.Add(td5);

						TableCell td6=new TableCell();
						td6.Text="<A href=\"mailto:"+HttpUtility.HtmlEncode(dr["EMail"].ToString().Trim())+"\">"+
							HttpUtility.HtmlEncode(dr["EMail"].ToString().Trim())
							+"</A>";
						td6.Width=System.Web.UI.WebControls.Unit.Percentage(28);
						tr.Cells.Add(td6);
			
						OwnCommInfoTable.Rows.Add(tr);
					}
					
				}
			}
			
			//增加空行
			AddBlankRow(displaycount);
		}
		//处理前翻一页
		private void PrePageBtn_Click(object sender, System.EventArgs e)
		{
			if(GoPageNotxt.Text.Trim().Length==0)
				return;
			// An empty box is ignored; otherwise the page moves one back from the typed value,
			// clamped at 1. Non-numeric text makes int.Parse throw.
			CurPage=int.Parse(GoPageNotxt.Text.Trim())-1;

			if(CurPage<1)
				CurPage=1;

			GoPageNotxt.Text=CurPage.ToString();
			CurPageNo.Text=CurPage.ToString();

			TablePageControl();

		}
		//处理后翻一页
		private void NextPageBtn_Click(object sender, System.EventArgs e)
		{
			if(GoPageNotxt.Text.Trim().Length==0)
				return;
			CurPage=int.Parse(GoPageNotxt.Text.Trim())+1;

			// PageCount already holds this request's total because Page_Load ran first; for
			// example, pressing Next on page 3 of 3 computes 4 and clamps it to 3.
			if(CurPage>PageCount)
				CurPage=PageCount;

			GoPageNotxt.Text=CurPage.ToString();
			CurPageNo.Text=CurPage.ToString();

			TablePageControl();
			
		}

		private void GoPageBtn_Click(object sender, System.EventArgs e)
		{
			// Only this button checks the RangeValidator; Previous and Next clamp their values
			// instead.
			if(Page.IsValid)
			{
				if(GoPageNotxt.Text.Trim().Length==0)
					return;
				// No clamping here; the range validator checked above bounds the typed value.
				CurPage=int.Parse(GoPageNotxt.Text.Trim());
				GoPageNotxt.Text=CurPage.ToString();
				CurPageNo.Text=CurPage.ToString();

				TablePageControl();
			}
		}
	}
}
