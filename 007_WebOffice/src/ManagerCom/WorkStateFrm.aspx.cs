/*
 * Manager page that lists work-state entries of one type, taken from the WorkStateType query
 * value, fifteen to a page, and deletes the entries whose boxes are ticked. Page_Load first checks
 * the session login and a per-type permission through the employee web service. It rebuilds the
 * header row on every request, but fills the data rows and page list only on the first load.
 * Paging and deletion both end in a redirect back to this page with WorkStateType and PageNum, so
 * each page change reloads the list from the work-state service.
 */
namespace WebOffice.ManagerCom
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		WorkStateFrm 的摘要说明。
	/// </summary>
	public class WorkStateFrm : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Table WorkTable;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.DropDownList PageList;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Image WorkStateImage;
		protected System.Web.UI.WebControls.Label NumsLabel;

		/// <summary>
		/// Rows per page. The paging arithmetic, the blank-row padding and the checkbox loop in
		/// Button3_Click all read it, so they stay in step when it changes.
		/// </summary>
		private int DisplayRecordCount = 15;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// An absent or blank ManagerTrue session value sends the user to the login page, and
			// Redirect with true ends the request there.
			if (Session["ManagerTrue"]==null || 
				Session["ManagerTrue"].ToString().Trim()=="")
				Response.Redirect("ManagerLogin.aspx",true);
			// Flag stays false for any type other than 0, 1 or 2, so an unknown WorkStateType goes
			// to the error page. A missing or non-numeric value becomes 0 in GetWorkStateType and
			// is handled as type 0.
			bool Flag = false;
			int WorkStateType = GetWorkStateType();
			switch(WorkStateType)
			{
				case 0:
					this.WorkStateImage.ImageUrl="~/images/title-lyb.gif";
					Flag = this.CheckPower(10);
					break;
				case 1:
					this.WorkStateImage.ImageUrl="~/images/title-gzdt.gif";
					Flag = this.CheckPower(11);
					break;
				case 2:
					this.WorkStateImage.ImageUrl="~/images/title-bgl.gif";
					Flag = this.CheckPower(12);
					break;
			}
			if (!Flag)
				Response.Redirect("ManagerError.htm",true);
			// The header row is added on every request, postbacks included, because rows added to
			// a Table in code are not kept across postbacks.
			this.AddColumnTitle();
			if (!IsPostBack)
			{
				int Type = GetWorkStateType();
				this.DisplayWorkState(Type);
				// The delete button posts back only when the client-side confirmdelete() returns
				// true.
				this.Button3.Attributes["OnClick"]="return confirmdelete()";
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.PageList.SelectedIndexChanged += new System.EventHandler(this.PageList_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 未调试
		/// <summary>
		/// A missing or non-numeric UserId in session redirects to the login page. Otherwise it
		/// asks the employee service at the EmployCommServiceUrl app setting, and any result above
		/// zero counts as permission granted.
		/// </summary>
		private bool CheckPower(int PurviewId)
		{
			int UserId = 0;
			try
			{
				UserId = int.Parse(Session["UserId"].ToString().Trim());
			}
			catch
			{
				Response.Redirect("ManagerLogin.aspx",true);
				return false;
			}
			WebOffice.EmployCommService.EmployCommService Employ = new WebOffice.EmployCommService.EmployCommService();
			Employ.Url = System.Configuration.ConfigurationSettings.AppSettings["EmployCommServiceUrl"].Trim();
			int Result = 0;
			Result = Employ.CheckManagerPower(PurviewId,UserId);
			if (Result<=0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// A missing or non-numeric WorkStateType is swallowed and yields 0.
		/// </summary>
		private int GetWorkStateType()
		{
			int Type = 0;
			try
			{
				Type = int.Parse(Request.QueryString["WorkStateType"].Trim());
			}
			catch
			{
			}
			return Type;
		}

		/// <summary>
		/// Builds the five column titles in the same order as the cells of the data rows and the
		/// blank rows.
		/// </summary>
		private void AddColumnTitle()
		{
			TableRow row=new TableRow();
			row.Font.Size=9;
			row.ForeColor=Color.Black;
			row.BackColor=Color.FromName("green");
			row.HorizontalAlign=HorizontalAlign.Center;
			row.Height=20;
			row.ForeColor=Color.FromName("White");
			//标题
			TableCell Caption=new TableCell();
			Caption.Text="标题";
			Caption.Width=Unit.Percentage(50);
			row.Cells.Add(Caption);
			//编辑者
			TableCell Editer=new TableCell();
			Editer.Text="编辑者";
			Editer.Width=Unit.Percentage(10);
			row.Cells.Add(Editer);
			//发布单位
			TableCell EditOffice=new TableCell();
			EditOffice.Text="单位";
			EditOffice.Width=Unit.Percentage(10);
			row.Cells.Add(EditOffice);
			//发布时间
			TableCell PutOutTime=new TableCell();
			PutOutTime.Text="时间";
			PutOutTime.Width=Unit.Percentage(20);
			row.Cells.Add(PutOutTime);
			//选择
			TableCell Check=new TableCell();
			Check.Text="选择";
			Check.Width=Unit.Percentage(10);
			row.Cells.Add(Check);
			
			this.WorkTable.Rows.Add(row);
		}

		/// <summary>
		/// Pads the table so each page shows DisplayRecordCount rows. With 4 data rows it adds 11
		/// blank rows, and with 15 or more it adds none.
		/// </summary>
		private void AddBlankRow(int NowCount)
		{
			//生成新行，并加空行
			for (int i=0;i<this.DisplayRecordCount-NowCount;i++)
			{
				TableRow row=new TableRow();
				row.Font.Size=9;
				row.ForeColor=Color.Black;
				row.BackColor=Color.FromName("#e6f0dd");
				row.HorizontalAlign=HorizontalAlign.Left;
				row.Height=20;
				//标题
				TableCell Caption=new TableCell();
				Caption.Text="&nbsp;";
				Caption.Width=Unit.Percentage(50);
				row.Cells.Add(Caption);
				//编辑者
				TableCell Editer=new TableCell();
				Editer.Text="&nbsp;";
				Editer.Width=Unit.Percentage(10);
				row.Cells.Add(Editer);
				//发布单位
				TableCell EditOffice=new TableCell();
				EditOffice.Text="&nbsp;";
				EditOffice.Width=Unit.Percentage(10);
				row.Cells.Add(EditOffice);
				//发布时间
				TableCell PutOutTime=new TableCell();
				PutOutTime.Text="&nbsp;";
				PutOutTime.Width=Unit.Percentage(20);
				row.Cells.Add(PutOutTime);
				//选择
				TableCell Check=new TableCell();
				Check.Text="&nbsp;";
				Check.Width=Unit.Percentage(10);
				row.Cells.Add(Check);
			
				this.WorkTable.Rows.Add(row);
			}
		}

		/// <summary>
		/// Defaults to page 1 when PageNum is missing or non-numeric. Other values pass through
		/// unchanged, including 0 and negative numbers.
		/// </summary>
		private int GetPageNum()
		{
			int Num = 1;
			try
			{
				Num = int.Parse(Request.QueryString["PageNum"].Trim());	
			}
			catch
			{
			}
			return Num;
		}

		/// <summary>
		/// Fetches the whole list of this type from the work-state service and pages it locally.
		/// </summary>
		private void DisplayWorkState(int Type)
		{
			this.PageList.Items.Clear();
			WebOffice.WorkStateService.WorkStateService Service = new WebOffice.WorkStateService.WorkStateService();
			Service.Url = System.Configuration.ConfigurationSettings.AppSettings["WorkServiceUrl"].ToString();

			DataSet Myds = new DataSet();
			Myds = Service.SelectWorkStateForList(Type);

			int RecordNum = 0;
			int DisRowNum = 0;
			int PageNum = this.GetPageNum();
			Session["CurPageNum"] = PageNum.ToString().Trim();
			// Rows with a null first column are skipped and not counted. RecordNum is the 1-based
			// position among the counted rows, so with PageNum 2 only positions 16 through 30 are
			// drawn.
			foreach(DataRow row in Myds.Tables["sp_select_WorkStateForList"].Rows)
			{
				if (!row.IsNull(0))
				{
					RecordNum++;
					if (RecordNum>(PageNum-1)*this.DisplayRecordCount && RecordNum<=PageNum*this.DisplayRecordCount)
					{
						DisRowNum++;
						TableRow TempRow=new TableRow();
						TempRow.Font.Size=9;
						TempRow.ForeColor=Color.Black;
						TempRow.BackColor=Color.FromName("#e6f0dd");
						TempRow.HorizontalAlign=HorizontalAlign.Left;
						TempRow.Height=15;

						// Text fields are HTML-encoded before they go into the cell markup.
						string Caption = HttpUtility.HtmlEncode(row["Caption"].ToString().Trim());
						TableCell CaptionCell=new TableCell();
						CaptionCell.Text="<A class=\"captiontype\" href=WorkStateDetail.aspx?WorkStateType="+this.GetWorkStateType().ToString().Trim()+"&WorkId="+row["WorkId"].ToString().Trim()+">"+Caption+"</A>";
						CaptionCell.Width=Unit.Percentage(50);
						TempRow.Cells.Add(CaptionCell);
						CaptionCell.HorizontalAlign=HorizontalAlign.Left;

						TableCell EditerCell=new TableCell();
						EditerCell.Text=HttpUtility.HtmlEncode(row["Editer"].ToString().Trim());
						EditerCell.Width=Unit.Percentage(10);
						TempRow.Cells.Add(EditerCell);
						EditerCell.HorizontalAlign=HorizontalAlign.Left;

						TableCell EditorOfficeCell=new TableCell();
						EditorOfficeCell.Text=HttpUtility.HtmlEncode(row["EditOffice"].ToString().Trim());
						EditorOfficeCell.Width=Unit.Percentage(10);
						TempRow.Cells.Add(EditorOfficeCell);
						EditorOfficeCell.HorizontalAlign=HorizontalAlign.Left;

						TableCell PutOutTimeCell=new TableCell();
						PutOutTimeCell.Text=HttpUtility.HtmlEncode(row["PutOutTime"].ToString().Trim());
						PutOutTimeCell.Width=Unit.Percentage(20);
						TempRow.Cells.Add(PutOutTimeCell);
						PutOutTimeCell.HorizontalAlign=HorizontalAlign.Left;

						TableCell CheckBoxCell=new TableCell();
						CheckBox cbOutput = new CheckBox();
						// Checkbox cbN and hidden field hiN share the display index N, from 1 to
						// 15. The hidden field holds the row's WorkId, which is how Button3_Click
						// maps ticked boxes back to entries.
						cbOutput.ID="cb"+DisRowNum.ToString();
						CheckBoxCell.Controls.Add(cbOutput);

						HtmlInputHidden hi = new HtmlInputHidden();
						hi.ID="hi"+DisRowNum.ToString();
						hi.Value = row["WorkId"].ToString().Trim();
						CheckBoxCell.Controls.Add(hi);

						CheckBoxCell.HorizontalAlign=HorizontalAlign.Center;
						TempRow.Cells.Add(CheckBoxCell);
					
						this.WorkTable.Rows.Add(TempRow);
					}
				}
			}

			// For page 2 with 7 rows shown, this gives 16-22. When the page has no rows, endnum is
			// one less than beginnum.
			int beginnum = (PageNum-1)*this.DisplayRecordCount + 1;
			int endnum = (PageNum-1)*this.DisplayRecordCount + DisRowNum;
			this.NumsLabel.Text = "找到"+RecordNum.ToString().Trim()+
				"条记录,当前第"+beginnum.ToString().Trim()+"-"+endnum.ToString().Trim()+"条";

			//生成Page列表
			int PageSize = (RecordNum)/this.DisplayRecordCount;
			// The page count rounds up: 31 records give 31/15 = 2, plus one for the remainder, so
			// 3 pages. Zero records give an empty list.
			if (RecordNum%this.DisplayRecordCount>0)
				PageSize++;
			for (int i=1;i<=PageSize;i++)
			{
				ListItem oItem = new ListItem("第"+i.ToString().Trim()+"页", i.ToString().Trim());
				this.PageList.Items.Add(oItem);
			}
			// The selection is set only when the requested page exists in the list.
			if (this.PageList.Items.Count>PageNum-1)
				this.PageList.SelectedIndex = PageNum-1;
			//生成新行，并加空行
			this.AddBlankRow(DisRowNum);
			
		}

		/// <summary>
		/// Data rows are not rebuilt on postback, so the handler reads ticked boxes straight from
		/// the posted form fields cb1..cb15 and hi1..hi15.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e)
		{
			string All = "";
			for (int i=1;i<=this.DisplayRecordCount;i++)
			{
				try
				{
					if (Request.Form["cb"+i]=="on")
						All = All + Request.Form["hi"+i] + ",";
				}
				catch
				{
					break;
				}
			}
			All = All.Trim();
			// The trailing comma leaves an empty last element, so the array has one slot more than
			// there are ids. For example, "12,15," fills WorkIds as {12, 15, 0}.
			string[] WorkIdArray = All.Split(',');
			int[] WorkIds = new int[WorkIdArray.Length];
			int k = -1;
			foreach (string m in WorkIdArray)
			{
				if (m.Trim().Length!=0)
				{
					k++;
					WorkIds[k] = int.Parse(m.Trim());
				}
			}
			
			WebOffice.WorkStateService.WorkStateService Service = new WebOffice.WorkStateService.WorkStateService();
			Service.Url = System.Configuration.ConfigurationSettings.AppSettings["WorkServiceUrl"].ToString();
			// Each posted id is checked against a fresh list of the current type. Any id not found
			// in it is set to 0 before the array goes to DeleteWorkState.
			DataSet Myds = Service.SelectWorkStateForList(GetWorkStateType());
			for (int j=0;j<WorkIds.Length;j++)
			{
				bool Found = false;
				foreach(DataRow row in Myds.Tables["sp_select_WorkStateForList"].Rows)
				{
					if (!row.IsNull(0) && row["WorkId"].ToString().Trim()==WorkIds[j].ToString())
						Found = true;
				}
				if (!Found)
					WorkIds[j] = 0;
			}
			Service.DeleteWorkState(WorkIds);
			// Reloads the same type and page so the list is rebuilt after the deletion.
			Response.Redirect("WorkStateFrm.aspx?WorkStateType="+GetWorkStateType().ToString().Trim()+"&PageNum="+this.GetPageNum().ToString().Trim(),true);			
		}

		private void PageList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Item values are the page numbers 1..PageSize set in DisplayWorkState.
			int PageNum =  int.Parse(this.PageList.SelectedItem.Value);
			Response.Redirect("WorkStateFrm.aspx?WorkStateType="+GetWorkStateType().ToString().Trim()+"&PageNum="+PageNum.ToString().Trim());
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			if (this.PageList.SelectedItem==null)
				return;
			// Previous page. A result of 1 or less is clamped to 1.
			int PageNum = int.Parse(this.PageList.SelectedItem.Value);
			PageNum--;
			if (PageNum<=1)
			{
				PageNum = 1;
				this.Button1.Enabled = false;
				this.Button2.Enabled = true;
			}
			Response.Redirect("WorkStateFrm.aspx?WorkStateType="+GetWorkStateType().ToString().Trim()+"&PageNum="+PageNum.ToString().Trim());
		}

		private void Button2_Click(object sender, System.EventArgs e)
		{
			if (this.PageList.SelectedItem==null)
				return;
			// Next page. When the result reaches the item count, the last item's value is used
			// instead: with 3 pages, page 2 selected gives 3, and page 3 selected also gives 3.
			int PageNum = int.Parse(this.PageList.SelectedItem.Value);
			PageNum++;
			if (PageNum>=this.PageList.Items.Count)
			{
				int Pos = this.PageList.Items.Count - 1;
				PageNum = int.Parse(this.PageList.Items[Pos].Value);
				this.Button1.Enabled = true;
				this.Button2.Enabled = false;
			}
			Response.Redirect("WorkStateFrm.aspx?WorkStateType="+GetWorkStateType().ToString().Trim()+"&PageNum="+PageNum.ToString().Trim());
		}
		#endregion
	}
}
