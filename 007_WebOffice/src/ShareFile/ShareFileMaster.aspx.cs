/*
 * Searches shared files and shows the results twenty rows at a time in DocTable. On every request
 * Page_Load fills the type list, draws the header row and, through AddDataToTable, fills the first
 * page from the current search boxes. The button handlers run after that and, through
 * TablePageControl, clear the table and redraw the page held in CurPage. The service returns the
 * full result set each time and paging is done here by counting rows. Between postbacks the page
 * number survives only in the GoPageNotxt and CurPageNo text boxes, because the int fields start
 * over with each request.
 */
using System;
using System.Data;
using System.Drawing;
using System.Configuration;
using System.Drawing.Imaging;
using System.Text;
using System.Resources;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using WebOffice.ShareFileService;
using WebOffice.SysManagerService;


namespace WebOffice.ShareFile
{
	/// <summary>
	/// 功能：共享文件页面部分
	/// </summary>
	public class ShareFileMaster : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox BeginYeartxt;
		protected System.Web.UI.WebControls.TextBox EndYeartxt;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.RangeValidator Rangevalidator2;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator3;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator4;
		protected System.Web.UI.WebControls.TextBox BeginMonthtxt;
		protected System.Web.UI.WebControls.TextBox EndMonthtxt;
		protected System.Web.UI.WebControls.TextBox Nametxt;
		protected System.Web.UI.WebControls.DropDownList TypeList;
		protected System.Web.UI.WebControls.TextBox Sourcetxt;
		protected System.Web.UI.WebControls.Button ChooseBtn;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator5;
		protected System.Web.UI.WebControls.TextBox BeginDaytxt;
		protected System.Web.UI.WebControls.TextBox EndDaytxt;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator6;
		protected System.Web.UI.WebControls.Label ResultLabel;
		protected System.Web.UI.WebControls.Table DocTable;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox CurPageCount;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.TextBox CurPageNo;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.Button GoPageBtn;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.TextBox GoPageNotxt;
		protected System.Web.UI.WebControls.Label Label19;
		protected System.Web.UI.WebControls.Button NextPageBtn;
		protected System.Web.UI.WebControls.Button PrePageBtn;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator7;
		/// <summary>
		/// Number of pages for the latest result set, rounded up; AddDataToTable or
		/// TablePageControl sets it, and the paging handlers and the RangeValidator7 setup read it.
		/// </summary>
		private int PageTotalCount;
		/// <summary>
		/// The 1-based page that TablePageControl draws; it keeps no value between requests, and
		/// each paging handler reassigns it from GoPageNotxt.
		/// </summary>
		private int CurPage;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label NumsLabel;
		/// <summary>
		/// Rows per page, and also the row count AddBlankRow pads up to; Page_Load sets it to 20
		/// before any table code runs.
		/// </summary>
		private int DisplayRecordCount;

		/// <summary>
		/// Page_Init attached here calls InitializeComponent, which is the only place Page_Load and
		/// the four button handlers are attached.
		/// </summary>
		public ShareFileMaster()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			String strNum = "00000000-0000-0000-0000-000000000000";
			Byte[] arrayReNum = System.Text.Encoding.Default.GetBytes(strNum);

			SysManagerService.SysManagerService objSysManager = new SysManagerService.SysManagerService();
			objSysManager.Url = System.Configuration.ConfigurationSettings.AppSettings["SysManagerServiceUrl"].ToString();
		
			// A zero result from SelectOneInfo writes an extra title element into the response
			// ahead of the page.
			int nResult = objSysManager.SelectOneInfo(arrayReNum);
			if (nResult == 0)
			{ 
				Response.Write("<title>共享资料 - 正式版[未注册] - 请您购买注册，合法使用</title>");
			}
			

			// Must be set before AddDataToTable, whose paging math divides by it; a zero here
			// would make that division fail.
			DisplayRecordCount=20;
			// The order matters: GetDocDataSet reads TypeList's selected value, so the list is
			// filled before the first page is drawn.
			DisplayTypeList();
			CreateDocTableColumn();
			AddDataToTable();
			
			// On the first request only, the validator range and the starting page are set from
			// the PageTotalCount that AddDataToTable has just computed; the starting page is 1, or
			// 0 when there are no results.
			if (!Page.IsPostBack) 
			{	
				RangeValidator7.MinimumValue="0";
				RangeValidator7.MaximumValue=PageTotalCount.ToString();
				string message = "错误提示:页码只能是从0到"+PageTotalCount.ToString()+"的正整数";
				RangeValidator7.Text=message;
				RangeValidator7.ErrorMessage=message;
				if(PageTotalCount < 1)
				{
					GoPageNotxt.Text = "0";
					CurPageNo.Text="0";
					CurPage=0;
				}
				else
				{
					GoPageNotxt.Text = "1";
					CurPageNo.Text="1";
					CurPage=1;
				}

			}


		}

		private void Page_Init(object sender, EventArgs e)
		{
			InitializeComponent();
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.PrePageBtn.Click += new System.EventHandler(this.PrePageBtn_Click);
			this.NextPageBtn.Click += new System.EventHandler(this.NextPageBtn_Click);
			this.GoPageBtn.Click += new System.EventHandler(this.GoPageBtn_Click);
			this.ChooseBtn.Click += new System.EventHandler(this.ChooseBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
        
		/// <summary>
		/// 生成列表标题
		/// </summary>
		private void CreateDocTableColumn()
		{
			// The five column widths (40, 18, 22, 6 and 14 percent) add up to 100 and are repeated
			// for every data row and blank row, so changing a column means changing it in each
			// place.
			TableRow tr = new TableRow();
			
			tr.Font.Size=9;
			tr.ForeColor=Color.Black;
			tr.BackColor=System.Drawing.Color.FromArgb(106,155,234);
			tr.HorizontalAlign=HorizontalAlign.Center;
			tr.Height=20;


			TableCell td1 = new TableCell();
			td1.Text="名称";
			td1.Width=Unit.Percentage(40);
			

			TableCell td2 = new TableCell();
			td2.Text="类别";
			td2.Width=Unit.Percentage(18);

			TableCell td3 = new TableCell();
			td3.Text="来源";
			td3.Width=Unit.Percentage(22);

			TableCell td4 = new TableCell();
			td4.Text="附件";
			td4.Width=Unit.Percentage(6);


			TableCell td5 = new TableCell();
			td5.Text="发布日期";
			td5.Width=Unit.Percentage(14);


			tr.Cells.Add(td1);
			tr.Cells.Add(td2);
			tr.Cells.Add(td3);
			tr.Cells.Add(td4);
			tr.Cells.Add(td5);
			DocTable.Rows.Add(tr);

		}


		/// <summary>
		/// 从数据库中查询共享资料类别
		/// </summary>
		private void DisplayTypeList()
		{
			//插入"全部类型"
			bool again = true;

			// On postbacks TypeList comes back with its earlier items, so the "全部类型" entry is
			// added only when it is missing; its value -1 is what GetDocDataSet passes as the type
			// filter when that entry is chosen.
			for(int i=0;i<TypeList.Items.Count;i++)
			{
				string TextStr = TypeList.Items[i].Text.Trim();
				if(TextStr == "全部类型")
				{
					again = false;
					break;
				}
			}
			if(again)
			{
				ListItem item = new ListItem("全部类型","-1");
				TypeList.Items.Add(item);
			}
			//显示类型列表 
			ShareFileService.ShareFileService objShare = new ShareFileService.ShareFileService();
			objShare.Url = System.Configuration.ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			DataSet ds = objShare.GetShareFileTypeInfo();
		
			foreach(DataRow row in ds.Tables["CodeLib"].Rows)
			{
			
				if(!row.IsNull(0))
				{
					ListItem item = new ListItem(row["Name"].ToString(),row["CD"].ToString());
					again = true;
					
					//重复的类型名称不显示
					for(int i=0;i<TypeList.Items.Count;i++)
					{
						// Items are compared by trimmed text, so a type whose name is already
						// listed is skipped even when its CD differs; this also stops the list
						// from growing on each postback.
						string TextStr = TypeList.Items[i].Text.Trim();
						if(TextStr == item.Text.Trim())
						{
							again = false;
							break;
						}
					}
					if(again)
					{
						TypeList.Items.Add(item);
					}
				} 
				
			}//foreach
		}

		/// <summary>
		/// 得到查询结果
		/// </summary>
		private DataSet GetDocDataSet()
		{
            ShareFileService.ShareFileService objShare = new ShareFileService.ShareFileService();
            objShare.Url = System.Configuration.ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			string Name = Nametxt.Text.Trim();
			string Provide = Sourcetxt.Text.Trim();
			// The selected value, including -1, is parsed as an int for the service call.
			int Type = int.Parse(TypeList.Items[TypeList.SelectedIndex].Value.Trim());

			System.DateTime BeginTime;
			System.DateTime EndTime;
			try
			{
				// The year, month and day boxes are joined with dashes and parsed; any bad part
				// sets ResultLabel and rethrows, and both callers catch that and show an empty
				// result.
				BeginTime = Convert.ToDateTime(BeginYeartxt.Text.Trim()+"-" + BeginMonthtxt.Text.Trim()+"-"+BeginDaytxt.Text.Trim()+"");
				EndTime = Convert.ToDateTime(EndYeartxt.Text.Trim()+"-" + EndMonthtxt.Text.Trim()+"-"+EndDaytxt.Text.Trim()+"");
			}
			catch
			{
				ResultLabel.Text="错误:您输入的时间无效";
				throw;
			}

			// This local hides the CurPage field, so the service is always called with 1; the page
			// window is cut out afterwards by counting rows.
			int CurPage = 1;
			DataSet ds = new DataSet("Table");
            try
            {
                ds = objShare.ChooseShareFile(Name, Type, Provide, BeginTime, EndTime, CurPage);
                
            }
            catch
			{
                throw;
			}
            			
			return ds;
		}

		/// <summary>
		/// 将查询结果放进表格
		/// </summary>
		private void AddDataToTable()
		{	
			DataSet ds;
			try
			{
				ds = GetDocDataSet();
			}
			catch
			{
				// Any failure in GetDocDataSet, not only a bad date, ends here with the page
				// fields set to 0 and the date error text shown.
				GoPageNotxt.Text = "0";
				CurPageNo.Text="0";
				CurPageCount.Text="0";
				ResultLabel.Text="错误:您输入的时间无效";
				return;
			}

			
			int DisplayCount = 0;
			int TotalCount = 0;
			// Every non-null row adds to TotalCount, but only the first DisplayRecordCount rows go
			// into the table; the window is fixed at rows 1 to 20 because this is the page that
			// Page_Load draws.
			foreach(DataRow row in ds.Tables["sp_select_ChooseShareFile"].Rows)
			{
				if (!row.IsNull(0))
				{
					TotalCount++;
					if ( TotalCount > 0 && TotalCount <= DisplayRecordCount)
					{
						DisplayCount++;
						TableRow tr = new TableRow();
						tr.Font.Size=9;
						tr.ForeColor=Color.Black;
						tr.BackColor=System.Drawing.Color.FromArgb(213,222,239);
						tr.HorizontalAlign=HorizontalAlign.Center;
						tr.Height=20;
       
						TableCell td1 = new TableCell();
						td1.Text="<A href=ShareFileDetail.aspx?Control=0&FileId="+Server.UrlEncode(row["FileId"].ToString().Trim())+">"+Server.HtmlEncode(row["Name"].ToString().Trim())+"</A>";

						td1.Width=Unit.Percentage(40);
						tr.Cells.Add(td1);
						td1.HorizontalAlign=HorizontalAlign.Left;



						TableCell td2 = new TableCell();
						td2.Text=Server.HtmlEncode(row["Type"].ToString().Trim());

						td2.Width=Unit.Percentage(18);
						tr.Cells.Add(td2);


						TableCell td3 = new TableCell();
						td3.Text=Server.HtmlEncode(row["Provide"].ToString().Trim());

						td3.Width=Unit.Percentage(22);
						tr.Cells.Add(td3);
						td3.HorizontalAlign=HorizontalAlign.Left;

						string strAcc="";
						strAcc=row["Accessory"].ToString().Trim();
						if(strAcc=="有")
						{
							strAcc="！";
						}
						else
							strAcc="";

						TableCell td4 = new TableCell();
						td4.Text=strAcc;
					
						td4.Width=Unit.Percentage(6);
						tr.Cells.Add(td4);

						string strTime=row["UpdateTime"].ToString().Trim();
						TableCell td5 = new TableCell();
						td5.Text=strTime.Substring(0,strTime.IndexOf(" ")).Trim();
					

						td5.Width=Unit.Percentage(14);
						tr.Cells.Add(td5);

						DocTable.Rows.Add(tr);
					}
				}
			}

			int FromIndex = 1;
			int ToIndex = DisplayCount;
			NumsLabel.Text = "找到" + TotalCount.ToString().Trim() +"条记录,当前第" + FromIndex.ToString().Trim()+"-"+ ToIndex.ToString().Trim()+"条";

			//补充空白行
			AddBlankRow(DisplayCount);

			// Rounds up. 45 rows give 45/20 = 2 with remainder 5, so 3 pages; 40 rows give exactly
			// 2, and 0 rows give 0.
			PageTotalCount = TotalCount/DisplayRecordCount;
			if ((TotalCount % DisplayRecordCount) != 0)
			{
				PageTotalCount++;
			}

			CurPageNo.Text = GoPageNotxt.Text;
			CurPageCount.Text = PageTotalCount.ToString();

		}

        private void AddBlankRow(int NowCount)
        {
            
            // Pads with empty rows up to DisplayRecordCount so the table height stays the same; 5
            // data rows get 15 blank rows, and 20 or more get none.
            for(int i=0;i<DisplayRecordCount-NowCount;i++)
            {

                TableRow tr = new TableRow();
                tr.Font.Size = 9;
                tr.ForeColor = Color.Black;
                tr.BackColor = System.Drawing.Color.FromArgb(213, 222, 239);
                tr.HorizontalAlign = HorizontalAlign.Center;
                tr.Height = 20;

                TableCell td1 = new TableCell();
                td1.Text = "&nbsp";
                td1.Width = Unit.Percentage(40);
                tr.Cells.Add(td1);


                TableCell td2 = new TableCell();
                td2.Text = "&nbsp";
                td2.Width = Unit.Percentage(18);
                tr.Cells.Add(td2);

                TableCell td3 = new TableCell();
                td3.Text = "&nbsp";
                td3.Width = Unit.Percentage(22);
                tr.Cells.Add(td3);

                TableCell td4 = new TableCell();
                td4.Text = "&nbsp";
                td4.Width = Unit.Percentage(6);
                tr.Cells.Add(td4);

                TableCell td5 = new TableCell();
                td5.Text = "&nbsp";
                td5.Width = Unit.Percentage(14);
                tr.Cells.Add(td5);

                DocTable.Rows.Add(tr);
            }
        }

       
		private void ChooseBtn_Click(object sender, System.EventArgs e)
		{
            // Starts a new search at page 1; the PageTotalCount read below is the one
            // TablePageControl has just computed for the new criteria.
            ResultLabel.Text = "";
			GoPageNotxt.Text = "1";
			CurPageNo.Text="1";
			CurPage=1;
			TablePageControl();
			

			RangeValidator7.MinimumValue="0";
			RangeValidator7.MaximumValue=PageTotalCount.ToString();
			//没有查询到记录时
			if(PageTotalCount == 0)
			{
				// With no results the validator's maximum becomes 1 instead of 0.
				RangeValidator7.MaximumValue = "1";
			}
			string message = "错误提示:页码只能是从0到"+PageTotalCount.ToString()+"的正整数";
			RangeValidator7.Text=message;
			RangeValidator7.ErrorMessage=message;
		}


		private void TablePageControl()
		{
			// Removes the rows Page_Load already added for page 1, header included, so the header
			// is drawn again first.
			DocTable.Rows.Clear();
			CreateDocTableColumn();

			DataSet ds;
			int TotalCount = 0;
			int DisplayCount = 0;
			try
			{
				ds = GetDocDataSet();
			}
			catch
			{
				GoPageNotxt.Text = "0";
				CurPageNo.Text="0";
				CurPageCount.Text="0";
				ResultLabel.Text="错误:您输入的时间无效";
				// On failure the header is followed by a full page of blank rows, because
				// DisplayCount is still 0.
				AddBlankRow(DisplayCount);
				return;
			}

			
			foreach(DataRow row in ds.Tables["sp_select_ChooseShareFile"].Rows)
			{
				if (!row.IsNull(0))
				{
					TotalCount++;
					// Shows rows numbered (CurPage-1)*20+1 through CurPage*20. For CurPage 3 that
					// is rows 41 to 60, so with 45 results rows 41 to 45 appear and AddBlankRow
					// adds 15 empty rows.
					if ( TotalCount >= ((CurPage-1)*DisplayRecordCount+1) && TotalCount<= CurPage*DisplayRecordCount)
					{
						DisplayCount++;
						TableRow tr = new TableRow();
						tr.Font.Size=9;
						tr.ForeColor=Color.Black;
						tr.BackColor=System.Drawing.Color.FromArgb(213,222,239);
						tr.HorizontalAlign=HorizontalAlign.Center;
						tr.Height=20;
       
						TableCell td1 = new TableCell();
						td1.Text="<A href=ShareFileDetail.aspx?Control=0&FileId="+Server.UrlEncode(row["FileId"].ToString().Trim())+">"+Server.HtmlEncode(row["Name"].ToString().Trim())+"</A>";

						td1.Width=Unit.Percentage(40);
						tr.Cells.Add(td1);
						td1.HorizontalAlign=HorizontalAlign.Left;



						TableCell td2 = new TableCell();
						td2.Text=Server.HtmlEncode(row["Type"].ToString().Trim());

						td2.Width=Unit.Percentage(18);
						tr.Cells.Add(td2);


						TableCell td3 = new TableCell();
						td3.Text=Server.HtmlEncode(row["Provide"].ToString().Trim());

						td3.Width=Unit.Percentage(22);
						tr.Cells.Add(td3);
						td3.HorizontalAlign=HorizontalAlign.Left;

						string strAcc="";
						strAcc=row["Accessory"].ToString().Trim();
						if(strAcc=="有")
						{
							strAcc="！";
						}
						else
							strAcc="";

						TableCell td4 = new TableCell();
						td4.Text=strAcc;
					
						td4.Width=Unit.Percentage(6);
						tr.Cells.Add(td4);

						string strTime=row["UpdateTime"].ToString().Trim();
						TableCell td5 = new TableCell();
						td5.Text=strTime.Substring(0,strTime.IndexOf(" ")).Trim();
					

						td5.Width=Unit.Percentage(14);
						tr.Cells.Add(td5);

						DocTable.Rows.Add(tr);
					}
				}
			}

			// These are the 1-based record numbers shown in NumsLabel; for the case above the
			// label gives 41-45 out of 45.
			int FromIndex = (CurPage-1)*DisplayRecordCount+1;
			int ToIndex = (CurPage-1)*DisplayRecordCount+DisplayCount;
			NumsLabel.Text = "找到" + TotalCount.ToString().Trim() +"条记录,当前第" + FromIndex.ToString().Trim()+"-"+ ToIndex.ToString().Trim()+"条";

			//补充空白行
			AddBlankRow(DisplayCount);

			PageTotalCount = TotalCount/DisplayRecordCount;
			if ((TotalCount % DisplayRecordCount) != 0)
			{
				PageTotalCount++;
			}

			CurPageNo.Text = GoPageNotxt.Text;
			CurPageCount.Text = PageTotalCount.ToString();
		}

		private void PrePageBtn_Click(object sender, System.EventArgs e)
		{
			//无效的页面输入
			if(GoPageNotxt.Text.Trim().Length==0)
			{
				return;
			}
			// Reads the page from GoPageNotxt, which carries it across postbacks. Below 1 the
			// handler returns without redrawing, so the first page that Page_Load drew stays on
			// screen.
			CurPage = int.Parse(GoPageNotxt.Text.Trim()) - 1;
			//超出最小页码范围
			if(CurPage < 1)
			{
				CurPage =1;
				return;
			}

			GoPageNotxt.Text = CurPage.ToString();
			CurPageNo.Text=CurPage.ToString();

			TablePageControl();
			
		}

		private void NextPageBtn_Click(object sender, System.EventArgs e)
		{
			//无效的页面输入
			if(GoPageNotxt.Text.Trim().Length==0)
			{
				return;
			}

			// Clamped to PageTotalCount from this request's Page_Load. On the last page the same
			// page is redrawn, and with no results CurPage becomes 0.
			CurPage = int.Parse(GoPageNotxt.Text.Trim()) + 1;
			//超出最大页码范围
			if(CurPage > PageTotalCount)
			{
				CurPage = PageTotalCount;
			}

			GoPageNotxt.Text = CurPage.ToString();
			CurPageNo.Text=CurPage.ToString();

			TablePageControl();
		}

		private void GoPageBtn_Click(object sender, System.EventArgs e)
		{
			// Acts only when every validator on the page passes; GoPageNotxt is then parsed and
			// that page is redrawn, with no clamp applied here.
			if(this.Page.IsValid)
			{
				
				//无效的页面输入
				if(GoPageNotxt.Text.Trim().Length==0)
				{
					return;
				}

				CurPage = int.Parse(GoPageNotxt.Text.Trim());

				GoPageNotxt.Text = CurPage.ToString();
				CurPageNo.Text=CurPage.ToString();

				TablePageControl();
			}
		
		}

	}
}
