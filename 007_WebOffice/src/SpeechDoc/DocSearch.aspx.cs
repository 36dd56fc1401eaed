/*
 * Shows a paged table of documents for one sub purview of a main purview, read from
 * SysManagerService. The query string values Type and SubType pick the two ids, and the session
 * carries the search filters and the current page between requests. Page_Load builds the room
 * links on a first visit, then the header row, then the current page's data rows, padded with
 * blank rows up to 20. Every search, page button or page-list change writes the session and
 * redirects to the same page with the same Type and SubType, so the next GET rebuilds the table
 * from the session.
 */
namespace WebOffice.SpeechDoc
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Drawing;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Text;

    /// <summary>
    /// DocSearch 的摘要说明。
    /// </summary>
    public class DocSearch : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Table DocTable;
        protected System.Web.UI.WebControls.DropDownList PageList;
        protected System.Web.UI.WebControls.Button NextBtn;
        protected System.Web.UI.WebControls.Button PreBtn;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.TextBox Nametxt;
        protected System.Web.UI.WebControls.TextBox Numtxt;
        protected System.Web.UI.WebControls.Label RoomLabel;
        /// <summary>
        /// Byte form of a key string, passed as the last argument of the service calls in
        /// CreateRoomList and AddCommInfoToTable.
        /// </summary>
        byte[] PWD = System.Text.Encoding.Default.GetBytes("YOUR-SERVICE-KEY");
        /// <summary>
        /// Rows per page; sets the page count, the slice of rows shown and how many blank rows pad
        /// a short page.
        /// </summary>
        int DisplayRecordCount = 20;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置初始化页的用户代码
            string strPWD = "YOUR-SERVICE-KEY";
            // Local copy built the same way as the field, used only for the SelectOneInfo call.
            byte[] PWD = System.Text.Encoding.Default.GetBytes(strPWD);
            WebOffice.SysManagerService.SysManagerService TempManager = new WebOffice.SysManagerService.SysManagerService();
			TempManager.Url = ConfigurationSettings.AppSettings["SysManagerServiceUrl"].ToString();
            int iReturn = TempManager.SelectOneInfo(PWD);
            // A return of 0 writes a title marking the copy as unregistered ahead of the page
            // output; any other value leaves the title alone.
            if (iReturn == 0)
            {
                Response.Write("<title>资料检索 - 正式版[未注册] - 请您购买注册，合法使用</title>");
            }
            int FirstRoom = 0;
            // Only a first GET builds the room links and gets a room id; on a postback FirstRoom
            // stays 0 and the table is queried with 0 before the event handler redirects.
            if(!IsPostBack)
            {
                FirstRoom = CreateRoomList();
            }
            // The header must be added before the data rows, since both append to DocTable in
            // order.
            CreateTableColumn(); //生成表头

            AddCommInfoToTable(FirstRoom);
        }

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 管理器设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.PreBtn.Click += new System.EventHandler(this.PreBtn_Click);
            this.NextBtn.Click += new System.EventHandler(this.NextBtn_Click);
            this.PageList.SelectedIndexChanged += new System.EventHandler(this.PageList_SelectedIndexChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
		#endregion

        /// <summary>
        /// Reads Type as the main purview id, falling back to 3 when it is missing or not an
        /// integer; the empty catch absorbs both the null reference and the parse failure.
        /// </summary>
        private int GetMainPurviewId()
        {
            int ReturnPurviewId = 3;
            try
            {
                 ReturnPurviewId = Int32.Parse(Request.QueryString["Type"].Trim());
            }catch{}
           
            return ReturnPurviewId;
        }

        /// <summary>
        /// Same for SubType, falling back to 0, which CreateRoomList treats as a request to
        /// highlight the first room.
        /// </summary>
        private int GetSubPurviewId()
        {
            int ReturnPurviewId = 0;
            try
            {
                ReturnPurviewId = Int32.Parse(Request.QueryString["SubType"].Trim());
            }catch{}
            return ReturnPurviewId;
        }

        /// <summary>
        /// Current page from the session, 1 when absent or unparseable; the value may be stored as
        /// an int or as the page list's string, and ToString reads either.
        /// </summary>
        private int GetCurPage()
        {
            int CurPage = 1;
            try
            {
                CurPage = Int32.Parse(Session["CurPage"].ToString().Trim());
            }catch{}
            return CurPage;
        }

//生成密室选择列表
        private int CreateRoomList()
        {
            // Builds one link per room of the main purview into RoomLabel and returns the id of
            // the room to show: the one matching SubType, the first room when SubType is 0, or 0
            // when SubType names no listed room.
            int MainPurviewId = GetMainPurviewId();
            int SubPurviewId = GetSubPurviewId();
            WebOffice.SysManagerService.SysManagerService TempManager = new WebOffice.SysManagerService.SysManagerService();
			TempManager.Url = ConfigurationSettings.AppSettings["SysManagerServiceUrl"].Trim();
            DataSet TempDataSet = TempManager.SelectSubPurview(MainPurviewId,PWD);

                int ControlCount = 0;
                int FirstRoom = 0;
                // Rows whose first column is null are skipped and not counted, so ControlCount
                // numbers only the links written.
                foreach(DataRow RoomDataColumns in TempDataSet.Tables["sp_select_SubPurview"].Rows)
                {
                    if(!RoomDataColumns.IsNull(0))
                    {
                        ControlCount++;
                        int CurPurviewId = Int32.Parse(RoomDataColumns["PurviewId"].ToString().Trim());
                        // The selected room's link is wrapped in red.
                        if(SubPurviewId == CurPurviewId || (SubPurviewId == 0 && ControlCount == 1))
                        {
                            FirstRoom = CurPurviewId;
                            // Every fifth link ends with a line break, for example at counts 5 and
                            // 10, so the rooms wrap five to a line.
                            if(ControlCount % 5 == 0)
                            {
                                // Room names are HTML-encoded; the ids are integers and need no
                                // encoding.
                                RoomLabel.Text = RoomLabel.Text + "<A class=\"toplink\" href=\"DocSearch.aspx?Type=" + MainPurviewId.ToString().Trim() +"&SubType=" + CurPurviewId.ToString().Trim() +  "\"><font color=red>【" + Server.HtmlEncode(RoomDataColumns["PurviewName"].ToString().Trim()) + "】</font></A>&nbsp;&nbsp;<br>";
                            }
                            else
                            {
                                RoomLabel.Text = RoomLabel.Text + "<A class=\"toplink\" href=\"DocSearch.aspx?Type=" + MainPurviewId.ToString().Trim() +"&SubType=" + CurPurviewId.ToString().Trim() +  "\"><font color=red>【" + Server.HtmlEncode(RoomDataColumns["PurviewName"].ToString().Trim()) + "】</font></A>&nbsp;&nbsp;";
                            }
                        }
                        else if(ControlCount % 5 == 0)
                        {
                            RoomLabel.Text = RoomLabel.Text + "<A class=\"toplink\" href=\"DocSearch.aspx?Type=" + MainPurviewId.ToString().Trim() +"&SubType=" + CurPurviewId.ToString().Trim() +  "\">" + Server.HtmlEncode(RoomDataColumns["PurviewName"].ToString().Trim()) + "</A>&nbsp;&nbsp;<br>";
                        }
                        else
                        {
                            RoomLabel.Text = RoomLabel.Text + "<A class=\"toplink\" href=\"DocSearch.aspx?Type=" + MainPurviewId.ToString().Trim() +"&SubType=" + CurPurviewId.ToString().Trim() +  "\">" + Server.HtmlEncode(RoomDataColumns["PurviewName"].ToString().Trim()) + "</A>&nbsp;&nbsp;";
                        }
                    }
                }

                return FirstRoom;
        }

        /// <summary>
        /// Adds the header row with four columns of 20, 50, 15 and 15 percent, summing to 100; the
        /// data and blank rows use the same widths so the columns line up.
        /// </summary>
        private void CreateTableColumn()
        {
            TableRow PopsTableRow = new TableRow();
			PopsTableRow.Font.Size = 9;
            PopsTableRow.ForeColor = Color.Black;
            PopsTableRow.BackColor = Color.FromName("#72b852");
            PopsTableRow.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
			PopsTableRow.Height = 20;

            TableCell PopsTableCell = new TableCell();
            PopsTableCell.Text = "编号";
			PopsTableCell.Width = Unit.Percentage(20);
            PopsTableRow.Cells.Add(PopsTableCell);

            PopsTableCell = new TableCell();
            PopsTableCell.Text = "名称";
			PopsTableCell.Width = Unit.Percentage(50);
            PopsTableRow.Cells.Add(PopsTableCell);

            PopsTableCell = new TableCell();
            PopsTableCell.Text = "库存数量";
			PopsTableCell.Width = Unit.Percentage(15);
            PopsTableRow.Cells.Add(PopsTableCell);

            PopsTableCell = new TableCell();
            PopsTableCell.Text = "借出数量";
			PopsTableCell.Width = Unit.Percentage(15);
            PopsTableRow.Cells.Add(PopsTableCell);

            DocTable.Rows.Add(PopsTableRow);
        }

        /// <summary>
        /// Pads the table to DisplayRecordCount rows: with 5 rows shown it adds 20 - 5 = 15 empty
        /// rows, and with 20 or more it adds none.
        /// </summary>
        private void AddBlankRow(int DisplayCount)
        {
            if(DisplayCount < DisplayRecordCount)
            {
                for(int i= 0; i < DisplayRecordCount - DisplayCount; i++)
                {
                TableRow PopsTableRow = new TableRow();
		         PopsTableRow.Font.Size = 9;
                PopsTableRow.ForeColor = Color.Black;
		         PopsTableRow.BackColor = Color.FromName("#e6f0dd");
		         PopsTableRow.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
		         PopsTableRow.Height = 20;

                TableCell PopsTableCell = new TableCell();
                PopsTableCell.Text = "&nbsp;";
		         PopsTableCell.Width = Unit.Percentage(20);
                PopsTableRow.Cells.Add(PopsTableCell);

                PopsTableCell = new TableCell();
                PopsTableCell.Text = "&nbsp;";
		         PopsTableCell.Width = Unit.Percentage(50);
                PopsTableRow.Cells.Add(PopsTableCell);

                PopsTableCell = new TableCell();
                PopsTableCell.Text = "&nbsp;";
                PopsTableCell.Width = Unit.Percentage(15);
                PopsTableRow.Cells.Add(PopsTableCell);

                PopsTableCell = new TableCell();
                PopsTableCell.Text = "&nbsp;";
		         PopsTableCell.Width = Unit.Percentage(15);
                PopsTableRow.Cells.Add(PopsTableCell);

                DocTable.Rows.Add(PopsTableRow);
                }
            }
        }

        /// <summary>
        /// Queries the documents for the given purview id, filtered by the session's search number
        /// and name. It computes the page count, clamps the session page into range, fills the page
        /// list and adds the rows of the current page.
        /// </summary>
        private void AddCommInfoToTable(int PurviewId)
        {
            string DocNum = "";
            string DocName = "";
            try
            {
                 // A missing session value throws on ToString and is treated as an empty filter.
                 DocNum = Session["SearchDocNum"].ToString().Trim();
            }catch
            {
                DocNum = "";
            }
            try
            {
                 DocName = Session["SearchDocName"].ToString().Trim();
            }
            catch
            {
                DocName = "";
            }
            WebOffice.SysManagerService.SysManagerService TempManager = new WebOffice.SysManagerService.SysManagerService();
			TempManager.Url = ConfigurationSettings.AppSettings["SysManagerServiceUrl"].Trim();
            DataSet TempDataSet = TempManager.SelectSpeechDocInfo(PurviewId,DocNum,DocName,"",PWD);

            int iCounts = TempDataSet.Tables["sp_select_SpeechDoc"].Rows.Count;
            int CurPage = GetCurPage();
            // The page count rounds up: 45 rows give 45 / 20 = 2 with remainder 5, so 3 pages; 0
            // rows give 0 pages and an empty list.
            int iPages = iCounts / DisplayRecordCount;
            if(iCounts % DisplayRecordCount != 0)
            {
                iPages++;
            }
            // A stored page past the end, such as 5 of 3, is pulled back to 3 and written back to
            // the session; with 0 pages it is left as is.
            if(CurPage > iPages && iPages > 0)
            {
                CurPage = iPages;
                Session["CurPage"] = CurPage;
            }

            //生成页码下拉列表
            for(int i = 1; i <= iPages; i++)
            {
                ListItem NewItem = new ListItem();
                NewItem.Text = "第" + i.ToString().Trim() + "页";
                NewItem.Value = i.ToString().Trim();
                PageList.Items.Add(NewItem);
                // List items are numbered from 1 while SelectedIndex counts from 0, hence i - 1.
                if(i == CurPage)
                {
                    PageList.SelectedIndex = i - 1;
                }
            }

            // iCounts counts every row, while CurRecordNums counts only rows whose first column is
            // not null.
            int CurRecordNums = 0;
            int DisplayCount = 0;
            foreach(DataRow SpeechRow in TempDataSet.Tables["sp_select_SpeechDoc"].Rows)
            {
                if(!SpeechRow.IsNull(0))
                {
                    CurRecordNums++;
                    // Page p shows records 20*(p-1)+1 through 20*p; on page 3 that is 41 to 60, so
                    // with 45 rows, records 41 to 45 appear.
                    if(CurRecordNums > DisplayRecordCount * (CurPage - 1) && CurRecordNums <= DisplayRecordCount * CurPage)
                    {
                        DisplayCount ++;
                        TableRow PopsTableRow = new TableRow();
		                PopsTableRow.Font.Size = 9;
                        PopsTableRow.ForeColor = Color.Black;
		                PopsTableRow.BackColor = Color.FromName("#e6f0dd");
		                PopsTableRow.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
		                PopsTableRow.Height = 20;

                        TableCell PopsTableCell = new TableCell();
                        // Every cell value is HTML-encoded before it goes into the cell text.
                        PopsTableCell.Text = Server.HtmlEncode(SpeechRow["DocNum"].ToString().Trim());
		                PopsTableCell.Width = Unit.Percentage(20);
                        PopsTableRow.Cells.Add(PopsTableCell);

                        TableCell PopsTableCell1 = new TableCell();
                        PopsTableCell1.Text = Server.HtmlEncode(SpeechRow["DocName"].ToString().Trim());
		                PopsTableCell1.Width = Unit.Percentage(50);
                        PopsTableRow.Cells.Add(PopsTableCell1);
                        // Only the name column is left-aligned; the others keep the row's
                        // centring.
                        PopsTableCell1.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;

                        TableCell PopsTableCell2 = new TableCell();
                        PopsTableCell2.Text = Server.HtmlEncode(SpeechRow["Nums"].ToString().Trim());
		                PopsTableCell2.Width = Unit.Percentage(15);
                        PopsTableRow.Cells.Add(PopsTableCell2);

                        TableCell PopsTableCell3 = new TableCell();
                        PopsTableCell3.Text = Server.HtmlEncode(SpeechRow["OutNums"].ToString().Trim());
		                PopsTableCell3.Width = Unit.Percentage(15);
                        PopsTableRow.Cells.Add(PopsTableCell3);

                        DocTable.Rows.Add(PopsTableRow);
                    }
                }
            }
            //添加空行
            AddBlankRow(DisplayCount);
        }

        /// <summary>
        /// Stores the chosen page's value string and reloads with the same Type and SubType;
        /// passing true to the redirect ends the current request.
        /// </summary>
        private void PageList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Session["CurPage"] = PageList.SelectedItem.Value.Trim();
            Response.Redirect("DocSearch.aspx?Type="+GetMainPurviewId().ToString().Trim()+"&SubType="+GetSubPurviewId().ToString().Trim(),true);        
        }

        /// <summary>
        /// Advances one page, capped at the number of list items: on page 3 of 3 the value 4
        /// becomes 3.
        /// </summary>
        private void NextBtn_Click(object sender, System.EventArgs e)
        {
            int CurPage = GetCurPage() + 1;
            if(CurPage >= PageList.Items.Count)
            {
                CurPage = PageList.Items.Count;
            }
            Session["CurPage"] = CurPage;
            Response.Redirect("DocSearch.aspx?Type="+GetMainPurviewId().ToString().Trim()+"&SubType="+GetSubPurviewId().ToString().Trim(),true);        
        }

        /// <summary>
        /// Steps back one page, never below 1.
        /// </summary>
        private void PreBtn_Click(object sender, System.EventArgs e)
        {
            int CurPage = GetCurPage() - 1;
            if(CurPage <= 1)
            {
                CurPage = 1;
            }
            Session["CurPage"] = CurPage;
            Response.Redirect("DocSearch.aspx?Type="+GetMainPurviewId().ToString().Trim()+"&SubType="+GetSubPurviewId().ToString().Trim(),true);        
        }

        /// <summary>
        /// Starts a new search: it stores the trimmed number and name filters and resets to page 1,
        /// so the results open on their first page.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            Session["CurPage"] = 1;
            Session["SearchDocNum"] = Numtxt.Text.Trim();
            Session["SearchDocName"] = Nametxt.Text.Trim();
            Response.Redirect("DocSearch.aspx?Type="+GetMainPurviewId().ToString().Trim()+"&SubType="+GetSubPurviewId().ToString().Trim(),true);        
        }
    }
}
