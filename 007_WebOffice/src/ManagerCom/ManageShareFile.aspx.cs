/*
 * Lists shared-file records for a manager, filtered by search criteria kept in Session and shown
 * 15 per page, and deletes the records the manager ticks together with their attachment files on
 * disk. Each request first checks the Session login and asks the employee web service for manager
 * power, then rebuilds the table header. Only a first (non-postback) load fills the type list,
 * restores the search fields from Session and queries the shared-file service. Every button
 * handler writes new criteria or a page number into Session and redirects back to this page, so
 * the following GET renders the result. Deletion reads back the paired checkbox and hidden-field
 * ids that the rendering step generated.
 */
namespace WebOffice.ManagerCom
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.IO;
	using System.Configuration;


	public class ManageShareFile : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button NextPageBtn;
		protected System.Web.UI.WebControls.Button PrePageBtn;	
		protected System.Web.UI.WebControls.Table DocTable;
		protected System.Web.UI.WebControls.Label ResultLabel;
		protected System.Web.UI.WebControls.Button ChooseBtn;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.TextBox EndDaytxt;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox EndMonthtxt;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox EndYeartxt;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.TextBox BeginDaytxt;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox BeginMonthtxt;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox BeginYeartxt;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Sourcetxt;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DropDownList TypeList;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Nametxt;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label20;
		protected System.Web.UI.WebControls.DropDownList StateList;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.Button DeleteBtn;
		protected System.Web.UI.WebControls.DropDownList PageList;
		protected System.Web.UI.WebControls.Label Numstxt;
		
		/// <summary>
		/// Page size. It sets the row slice in AddDataToTable, the padding in AddBlankRow and the
		/// upper bound of the checkbox scan in DeleteBtn_Click, so changing it affects all three
		/// together.
		/// </summary>
		private int DisplayRecordCount = 15;	//每页显示的记录数
		
		public ManageShareFile()
		{
			// Hooks Page_Init from the constructor so InitializeComponent wires the event handlers
			// before Load fires.
			Page.Init += new System.EventHandler(Page_Init);
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if (Session["ManagerTrue"] == null || Session["ManagerTrue"].ToString().Trim() == "")
			{
				Response.Redirect("ManagerLogin.aspx",true);
			}
			
			// Even with ManagerTrue set, the user must also pass the web-service power check on
			// every request, postbacks included.
			bool CanPower=CheckPower();
			if(CanPower==false)
			{
				Response.Redirect("ManagerError.htm",true);
				return;
			}
			
			// Rows added from code are not restored by ASP.NET on postback, so the header is
			// rebuilt each time. On a postback only the header exists until a handler redirects.
			DocTable.Rows.Clear();
			
			CreateDocTableColumn();
			
			// Data rows are built only on a fresh GET, which is what every handler's redirect
			// produces.
			if(!IsPostBack)
			{
				DisplayTypeList();
				SetCurSearchInfo();
				AddDataToTable();
				// The button posts back only when the client-side DeleteYesNo returns true;
				// returning false cancels the click.
				DeleteBtn.Attributes["OnClick"] = "return DeleteYesNo();";
			}
		}
		
		/// <summary>
		/// A missing or non-numeric UserId in Session throws inside the try and redirects to login.
		/// Otherwise the method returns true only when CheckManagerPower(9, UserId) is greater than
		/// zero.
		/// </summary>
		private bool CheckPower()	//check this user  is or not manager
		{
			int UserId=0;
			try
			{
				UserId=int.Parse(Session["UserId"].ToString().Trim());
			}
			catch
			{
				Response.Redirect("ManagerLogin.aspx",true);
				return false;
			}
			
			WebOffice.EmployCommService.EmployCommService emp=new WebOffice.EmployCommService.EmployCommService();
			// The service address comes from the EmployCommServiceUrl app setting; a missing key
			// makes Trim throw.
			emp.Url=System.Configuration.ConfigurationSettings.AppSettings["EmployCommServiceUrl"].Trim();
			int a=emp.CheckManagerPower(9,UserId);
			if(a>0)
			{
				return true;
			}
			else
			{
				return false;
			}
			
		}
		
		/// <summary>
		/// Each field is read from Session. A missing key throws on ToString and falls back to a
		/// default, so a first visit searches from 1900-1-1 to 3000-12-30 with empty name and
		/// source.
		/// </summary>
		private void SetCurSearchInfo()
		{
			try
			{
				// SearchPageNo holds a 1-based page number, but it is applied here as an index.
				// AddDataToTable later clears PageList and selects CurPageNo-1, so that later
				// selection is the one displayed.
				PageList.SelectedIndex=int.Parse(Session["SearchPageNo"].ToString().Trim());
			}
			catch
			{
				Session["SearchPageNo"]="1";
				if(PageList.Items.Count>0)
				{
					PageList.SelectedIndex=0;
				}
			}
			
			try
			{
				Nametxt.Text=Session["SearchName"].ToString().Trim();	
			}
			catch
			{
				// The single space is trimmed away in GetDocDataSet, so it acts as an empty
				// filter.
				Nametxt.Text=" ";
			}
			
			try
			{
				Sourcetxt.Text=Session["SearchSource"].ToString().Trim();	
			}
			catch
			{
				Sourcetxt.Text=" ";
			}			
			
			try
			{
				BeginYeartxt.Text=Session["SearchBeginYear"].ToString().Trim();	
			}
			catch
			{
				// The default years 1900 and 3000 match the bounds that ChooseBtn_Click accepts.
				BeginYeartxt.Text="1900";
			}	
				
			try
			{
				BeginMonthtxt.Text=Session["SearchBeginMonth"].ToString().Trim();	
			}
			catch
			{
				BeginMonthtxt.Text="1";
			}
			
			try
			{
				BeginDaytxt.Text=Session["SearchBeginDay"].ToString().Trim();	
			}
			catch
			{
				BeginDaytxt.Text="1";
			}	
			
			try
			{
				EndYeartxt.Text=Session["SearchEndYear"].ToString().Trim();	
			}
			catch
			{
				EndYeartxt.Text="3000";
			}	
			
			try
			{
				EndMonthtxt.Text=Session["SearchEndMonth"].ToString().Trim();	
			}
			catch
			{
				EndMonthtxt.Text="12";
			}	
			
			try
			{
				EndDaytxt.Text=Session["SearchEndDay"].ToString().Trim();	
			}
			catch
			{
				EndDaytxt.Text="30";
			}	
			
			try
			{
				// State and type are saved as list indexes, not values, so they stay valid only
				// while the lists keep the same order.
				StateList.SelectedIndex=int.Parse(Session["SearchState"].ToString().Trim());
			}
			catch
			{
				if(StateList.Items.Count>0)
				{
					StateList.SelectedIndex=0;
				}
			}
			
			try
			{
				// This relies on DisplayTypeList having filled TypeList earlier in Page_Load; an
				// index out of range throws and falls back to the first item.
				TypeList.SelectedIndex=int.Parse(Session["SearchType"].ToString().Trim());	
			}
			catch
			{
				if(TypeList.Items.Count>0)
				{
					TypeList.SelectedIndex=0;
				}
			}
			
		}
		
		
		/// <summary>
		/// Always returns 0, so every edit link built in AddDataToTable carries UserId=0.
		/// </summary>
		private int GetUserId()
		{
			int UserId=0;
			return UserId;
		}
		
		private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
		}
		
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.DeleteBtn.Click += new System.EventHandler(this.DeleteBtn_Click);
			this.PrePageBtn.Click += new System.EventHandler(this.PrePageBtn_Click);
			this.NextPageBtn.Click += new System.EventHandler(this.NextPageBtn_Click);
			this.PageList.SelectedIndexChanged += new System.EventHandler(this.PageList_SelectedIndexChanged);
			this.ChooseBtn.Click += new System.EventHandler(this.ChooseBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		/// <summary>
		/// Builds the seven-column header. The widths 6+40+12+16+6+14+6 add up to 100 percent and
		/// must match the cells in AddDataToTable and AddBlankRow so the columns line up.
		/// </summary>
		private void CreateDocTableColumn()	
		{
			TableRow TempRow=new TableRow();
			TempRow.Font.Size=9;
			TempRow.ForeColor=Color.Black;
			TempRow.BackColor=Color.FromName("green");
			TempRow.HorizontalAlign=HorizontalAlign.Center;
			TempRow.Height=20;
			// This later assignment replaces the Black set above, so the header text is white.
			TempRow.ForeColor=Color.FromName("White");
			
			TableCell CategoryCell1=new TableCell();
			CategoryCell1.Text="发布";
			CategoryCell1.Width=Unit.Percentage(6);
			TempRow.Cells.Add(CategoryCell1);
			
			
			TableCell CategoryCell2=new TableCell();
			CategoryCell2.Text="名称";
			CategoryCell2.Width=Unit.Percentage(40);
			TempRow.Cells.Add(CategoryCell2);
			
			TableCell CategoryCell3=new TableCell();
			CategoryCell3.Text="类别";
			CategoryCell3.Width=Unit.Percentage(12);
			TempRow.Cells.Add(CategoryCell3);	
			
			TableCell CategoryCell4=new TableCell();
			CategoryCell4.Text="来源";
			CategoryCell4.Width=Unit.Percentage(16);
			TempRow.Cells.Add(CategoryCell4);
			
			TableCell CategoryCell5 =new TableCell();
			CategoryCell5.Text="附件";
			CategoryCell5.Width=Unit.Percentage(6);
			TempRow.Cells.Add(CategoryCell5);
				
			TableCell CategoryCell6=new TableCell();
			CategoryCell6.Text="更新日期";
			CategoryCell6.Width=Unit.Percentage(14);
			TempRow.Cells.Add(CategoryCell6);	
			
			TableCell CategoryCell7=new TableCell();
			CategoryCell7.Text="选择";
			CategoryCell7.Width=Unit.Percentage(6);
			TempRow.Cells.Add(CategoryCell7);
			
			DocTable.Rows.Add(TempRow);
		}

		/// <summary>
		/// Adds the all-types entry (value -1) once, then one entry per CodeLib row whose first
		/// column is not null. Any entry whose text is already in the list is skipped, so repeated
		/// calls do not duplicate items.
		/// </summary>
		private void DisplayTypeList()
		{
					
			bool AddAble=true;
			for(int i=0;i<TypeList.Items.Count;i++)
			{
				if(TypeList.Items[i].Text.Trim() == "全部类型")
				{
					AddAble=false;
					break;
				}
			}
			if(AddAble)
			{
				// The value -1 is what GetDocDataSet passes as Type when this entry is selected.
				ListItem ALLListItem= new ListItem("全部类型","-1");
				TypeList.Items.Add(ALLListItem);
			}
			
			WebOffice.ShareFileService.ShareFileService Doc=new WebOffice.ShareFileService.ShareFileService();
			Doc.Url = ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();

			// The CodeLib table supplies each type's display name (Name) and its code (CD), which
			// becomes the list value.
			DataSet DocSet=Doc.GetShareFileTypeInfo();
			foreach(DataRow DocRow in DocSet.Tables["CodeLib"].Rows)
			{
				if(!DocRow.IsNull(0))
				{
					ListItem MyListItem= new ListItem(DocRow["Name"].ToString(),DocRow["CD"].ToString());
					AddAble=true;
					for(int i=0;i<TypeList.Items.Count;i++)	//判断列表中是否之前包含了这一项
					{
						if(TypeList.Items[i].Text.Trim() == MyListItem.Text.Trim())
						{
							AddAble=false;
							break;
						}
					}
					if(AddAble)	//不包含时增加这一项
					{
						TypeList.Items.Add(MyListItem);	
					}
				}
			}
		}

		/// <summary>
		/// Gathers the criteria from the controls and calls ChooseShareFile. On an unparsable date
		/// it sets ResultLabel and returns an empty DataSet with no tables.
		/// </summary>
		private DataSet GetDocDataSet()	//取出符合查询条件的数据集
		{
			WebOffice.ShareFileService.ShareFileService Doc=new WebOffice.ShareFileService.ShareFileService();
			Doc.Url = ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			
			string Name=Nametxt.Text.Trim();
			string Source=Sourcetxt.Text.Trim();
			// TypeList and StateList must have a selection, and their values must parse as
			// integers; otherwise this throws.
			int Type=int.Parse(TypeList.Items[TypeList.SelectedIndex].Value.Trim());
			DateTime BeginDate;
			DateTime EndDate;
			DataSet DocSet=new DataSet("Table");
			try
			{
				// Each date is assembled as year-month-day text. The begin date gets 00:00:01 and
				// the end date 23:59:59, so the end day is included in the range.
				BeginDate=Convert.ToDateTime(BeginYeartxt.Text.Trim()+"-"+BeginMonthtxt.Text.Trim()+"-"+BeginDaytxt.Text.Trim()+" 00:00:01");
				EndDate=Convert.ToDateTime(EndYeartxt.Text.Trim()+"-"+EndMonthtxt.Text.Trim()+"-"+EndDaytxt.Text.Trim()+" 23:59:59");
			}
			catch
			{
				ResultLabel.Text="错误:您输入的时间无效";
				return DocSet;
			}
			int IsPublic=int.Parse(StateList.Items[StateList.SelectedIndex].Value.Trim());
			
			DocSet=Doc.ChooseShareFile(Name,Type,Source,BeginDate,EndDate,IsPublic);
			return DocSet;
		}
		
		/// <summary>
		/// Counts every non-null result row in AllCount but renders only rows whose running number
		/// falls in ((page-1)*15, page*15]; page 2 shows rows 16 to 30. NowCount numbers the
		/// rendered rows from 1, and those numbers become the cbN/hiN control ids.
		/// </summary>
		private void AddDataToTable()	//把查询到的数据加入表格
		{
			int CurPageNo=1;
			try
			{
				// A missing or non-numeric SearchPageNo leaves CurPageNo at 1.
				CurPageNo=int.Parse(Session["SearchPageNo"].ToString().Trim());
			}
			catch
			{}
			
			
			DataSet DocSet=GetDocDataSet();
			int AllCount=0;
			int NowCount=0;
			
			foreach(DataRow DocRow in DocSet.Tables["sp_select_ChooseShareFile"].Rows)
			{
				if(!DocRow.IsNull(0))
				{
					AllCount++;
					if(AllCount>(CurPageNo-1)*DisplayRecordCount && AllCount<=CurPageNo*DisplayRecordCount)
					{	
						NowCount++;
						TableRow TempRow=new TableRow();
					
						TempRow.Font.Size=9;
						TempRow.ForeColor=Color.Black;
						TempRow.BackColor=Color.FromName("#e6f0dd");
						TempRow.HorizontalAlign=HorizontalAlign.Center;
						TempRow.Height=20;
						
						string st=DocRow["State"].ToString().Trim();
						// Only a State text equal to 已 shows a check mark; any other value leaves
						// the cell blank.
						if(st=="已")
						{
							st="√";
						}
						else
						{
							st="";
						}
						
						TableCell StateCell=new TableCell();
						StateCell.Text=st;
						StateCell.Width=Unit.Percentage(6);
						TempRow.Cells.Add(StateCell);
						
						
						TableCell NameCell=new TableCell();
						// FileId is URL-encoded and Name HTML-encoded before they go into the link
						// markup, because Text is written out as raw HTML.
						NameCell.Text="<A href=ModifyShareFile.aspx?UserId="+GetUserId().ToString()+"&Control=1&FileId="+HttpUtility.UrlEncode(DocRow["FileId"].ToString().Trim())+">"+HttpUtility.HtmlEncode(DocRow["Name"].ToString().Trim())+"</A>";
						NameCell.Width=Unit.Percentage(40);
						TempRow.Cells.Add(NameCell);
						NameCell.HorizontalAlign=HorizontalAlign.Left;
						
						TableCell TypeCell=new TableCell();
						TypeCell.Text=HttpUtility.HtmlEncode(DocRow["Type"].ToString().Trim());
						TypeCell.Width=Unit.Percentage(12);
						TempRow.Cells.Add(TypeCell);	
						
						TableCell ProvideCell=new TableCell();
						ProvideCell.Text=HttpUtility.HtmlEncode(DocRow["Provide"].ToString().Trim());
						ProvideCell.Width=Unit.Percentage(16);
						TempRow.Cells.Add(ProvideCell);
						ProvideCell.HorizontalAlign=HorizontalAlign.Left;

						string Acc=DocRow["Accessory"].ToString().Trim();
						// Only an Accessory text equal to 有 shows the ！ mark.
						if(Acc=="有")
						{
							Acc="！";
						}
						else
						{
							Acc="";
						}

						TableCell AccCell=new TableCell();
						AccCell.Text=Acc;
						AccCell.Width=Unit.Percentage(6);
						TempRow.Cells.Add(AccCell);

						
						string DateTimeStr=DocRow["UpdateTime"].ToString().Trim();
						TableCell DateCell=new TableCell();
						// Keeps the text before the first space, which is the date part of the
						// UpdateTime string. The string must contain a space, or Substring gets a
						// length of -1.
						DateCell.Text=DateTimeStr.Substring(0,DateTimeStr.IndexOf(" ")).Trim();
						DateCell.Width=Unit.Percentage(14);
						TempRow.Cells.Add(DateCell);	
	
						TableCell ChooseCell=new TableCell();
						CheckBox MyCheck=new CheckBox();
						// The ids cb1..cbN and hi1..hiN are the names DeleteBtn_Click reads back
						// from Request.Form.
						MyCheck.ID="cb"+NowCount.ToString();
						ChooseCell.Controls.Add(MyCheck);
						ChooseCell.Width=Unit.Percentage(6);
						
						HtmlInputHidden Mybutton = new HtmlInputHidden();
						Mybutton.ID = "hi"+NowCount.ToString();
						// The hidden field carries the row's FileId, so a ticked checkbox can be
						// matched to its record.
						Mybutton.Value = DocRow["FileId"].ToString().Trim();
						
						ChooseCell.Controls.Add(Mybutton);
						
						ChooseCell.HorizontalAlign=HorizontalAlign.Center;
						
						TempRow.Cells.Add(ChooseCell);
						
						DocTable.Rows.Add(TempRow);
					}
				}
			}
			
			// With 40 records on page 3: BegNum=31, NowCount=10, EndNum=40. With no records the
			// label reads 1-0.
			int BegNum=(CurPageNo-1)*DisplayRecordCount+1;
			int EndNum=(CurPageNo-1)*DisplayRecordCount+NowCount;
			Numstxt.Text="找到"+AllCount.ToString().Trim()+"条记录,当前第"+BegNum.ToString().Trim()+"-"+EndNum.ToString().Trim()+"条";
			
			// Pads the page to 15 rows so the table height stays the same.
			AddBlankRow(NowCount);
			
			// Rounds up the page count: 40 records give 40/15+1=3 pages and stay 3 because
			// 40%15=10. 30 records give 3, reduced to 2. 0 records give 1, reduced to 0.
			int Pages=AllCount/DisplayRecordCount+1;
			if(AllCount % DisplayRecordCount <=0)
			{
				Pages--;
			}
			
			PageList.Items.Clear();
			for(int i=1;i<=Pages;i++)
			{
				ListItem MyListItem= new ListItem("第"+i.ToString().Trim()+"页",i.ToString().Trim());
				PageList.Items.Add(MyListItem);
			}
			// A page number beyond the rebuilt list, for example after deletions, falls back to
			// the first page.
			if(PageList.Items.Count>=CurPageNo)
			{
				PageList.SelectedIndex=CurPageNo-1;
			}
			else if(PageList.Items.Count>0)
			{
				PageList.SelectedIndex=0;
			}
			
			// On a single page both conditions hold, and the second block wins: Next stays enabled
			// and Prev disabled. Middle pages keep the Enabled values from the markup.
			if(CurPageNo>=PageList.Items.Count)
			{
				NextPageBtn.Enabled=false;
				PrePageBtn.Enabled=true;
			}
			if(CurPageNo<=1)
			{
				NextPageBtn.Enabled=true;
				PrePageBtn.Enabled=false;
			}
			
		}
		
		/// <summary>
		/// Adds DisplayRecordCount-NowCount filler rows, for example 5 when 10 records are shown,
		/// and none on a full page.
		/// </summary>
		private void AddBlankRow(int NowCount)	//增加空白行
		{
			for(int i=0;i<DisplayRecordCount-NowCount;i++)
			{
				TableRow TempRow=new TableRow();
				
				TempRow.Font.Size=9;
				TempRow.ForeColor=Color.Black;
				TempRow.BackColor=Color.FromName("#e6f0dd");
				TempRow.HorizontalAlign=HorizontalAlign.Center;
				TempRow.Height=20;
				
				TableCell StateCell=new TableCell();
				// The non-breaking space stops empty cells from collapsing, so filler rows keep
				// their height.
				StateCell.Text="&nbsp";
				StateCell.Width=Unit.Percentage(6);
				TempRow.Cells.Add(StateCell);
				
				
				TableCell NameCell=new TableCell();
				NameCell.Text="&nbsp";
				NameCell.Width=Unit.Percentage(40);
				TempRow.Cells.Add(NameCell);
				
				TableCell TypeCell=new TableCell();
				TypeCell.Text="&nbsp";
				TypeCell.Width=Unit.Percentage(12);
				TempRow.Cells.Add(TypeCell);	
				
				TableCell ProvideCell=new TableCell();
				ProvideCell.Text="&nbsp";
				ProvideCell.Width=Unit.Percentage(16);
				TempRow.Cells.Add(ProvideCell);
					
				TableCell AccCell=new TableCell();
				AccCell.Text="&nbsp";
				AccCell.Width=Unit.Percentage(6);
				TempRow.Cells.Add(AccCell);
				
				TableCell DateCell=new TableCell();
				DateCell.Text="&nbsp";
				DateCell.Width=Unit.Percentage(14);
				TempRow.Cells.Add(DateCell);	
	
				TableCell ChooseCell=new TableCell();
				ChooseCell.Text="&nbsp";
				ChooseCell.Width=Unit.Percentage(6);
				TempRow.Cells.Add(ChooseCell);
	
				DocTable.Rows.Add(TempRow);
			}
		}
		
		
		/// <summary>
		/// Validates that the begin year is at least 1900, the end year at most 3000 and both dates
		/// parse. An error shows ResultLabel and returns without redirecting. Otherwise the handler
		/// saves the criteria, resets to page 1 and redirects.
		/// </summary>
		private void ChooseBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A non-numeric year throws FormatException, which is caught below and reported
				// with the same message.
				if(int.Parse(BeginYeartxt.Text.Trim())<1900 || int.Parse(EndYeartxt.Text.Trim())>3000)
				{
					ResultLabel.Text="错误:您输入的时间无效";
					ResultLabel.Visible=true;
					return;
				}
			}
			catch
			{
				ResultLabel.Text="错误:您输入的时间无效";
				ResultLabel.Visible=true;
				return;
			}
			
			try
			{
				DateTime BeginDate;
				DateTime EndDate;
				// These dates are parsed only to validate the input; GetDocDataSet builds its own
				// dates again after the redirect.
				BeginDate=Convert.ToDateTime(BeginYeartxt.Text.Trim()+"-"+BeginMonthtxt.Text.Trim()+"-"+BeginDaytxt.Text.Trim()+" 00:00:01");
				EndDate=Convert.ToDateTime(EndYeartxt.Text.Trim()+"-"+EndMonthtxt.Text.Trim()+"-"+EndDaytxt.Text.Trim()+" 23:59:59");
			}
			catch
			{
				ResultLabel.Text="错误:您输入的时间无效";
				ResultLabel.Visible=true;
				return;
			}
							
			Session["SearchPageNo"]="1";
			Session["SearchName"]=Nametxt.Text;
			Session["SearchSource"]=Sourcetxt.Text;
			Session["SearchBeginYear"]=BeginYeartxt.Text;
			Session["SearchBeginMonth"]=BeginMonthtxt.Text;
			Session["SearchBeginDay"]=BeginDaytxt.Text;
			Session["SearchEndYear"]=EndYeartxt.Text;
			Session["SearchEndMonth"]=EndMonthtxt.Text;
			Session["SearchEndDay"]=EndDaytxt.Text;
			try
			{
				// Saves the index, which is -1 when nothing is selected, matching the form
				// SetCurSearchInfo reads back.
				Session["SearchState"]=StateList.SelectedIndex.ToString().Trim();
			}
			catch
			{
				Session["SearchState"]="-1";
			}
			try
			{
				Session["SearchType"]=TypeList.SelectedIndex.ToString();
			}
			catch
			{
				Session["SearchType"]="-1";	
			}
			
			// The redirect makes a fresh GET, so Page_Load's first-load path reruns with the saved
			// criteria.
			Response.Redirect("ManageShareFile.aspx");
		}

		/// <summary>
		/// Steps back one page: from page 3, PageNo is 2 and index 1 is selected. From page 2 or 1,
		/// index 0 is selected. The chosen value is stored, and AddDataToTable recomputes the
		/// button states after the redirect.
		/// </summary>
		private void PrePageBtn_Click(object sender, System.EventArgs e)
		{
			int PageNo=int.Parse(PageList.SelectedItem.Value.Trim())-1;
			if(PageNo<=1)
			{
				NextPageBtn.Enabled=true;
				PrePageBtn.Enabled=false;
				PageList.SelectedIndex=0;
			}
			else
			{
				PageList.SelectedIndex=PageNo-1;
			}
			PageNo=int.Parse(PageList.SelectedItem.Value.Trim());
			Session["SearchPageNo"]=PageList.SelectedItem.Value.Trim();
			Response.Redirect("ManageShareFile.aspx");
		}

		/// <summary>
		/// With no selected page the handler just redirects. From page 1 of 3, PageNo is 2 and
		/// index 1 is selected. From page 2 of 3, PageNo is 3, which reaches the count, so the last
		/// index 2 is selected.
		/// </summary>
		private void NextPageBtn_Click(object sender, System.EventArgs e)
		{
			if(PageList.SelectedItem==null)
			{
				Response.Redirect("ManageShareFile.aspx");
				return;
			}
			int PageNo=int.Parse(PageList.SelectedItem.Value.Trim())+1;
			if(PageNo>=PageList.Items.Count)
			{
				NextPageBtn.Enabled=false;
				PrePageBtn.Enabled=true;
				PageList.SelectedIndex=PageList.Items.Count-1;
			}
			else
			{
				PageList.SelectedIndex=PageNo-1;
			}
			PageNo=int.Parse(PageList.SelectedItem.Value.Trim());
			Session["SearchPageNo"]=PageList.SelectedItem.Value.Trim();
			Response.Redirect("ManageShareFile.aspx");
		}

		/// <summary>
		/// Stores the page picked in the list and redirects; the button states set here are
		/// recomputed by AddDataToTable after the redirect.
		/// </summary>
		private void PageList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int PageNo=int.Parse(PageList.SelectedItem.Value.Trim());
			if(PageNo<=1)
			{
				NextPageBtn.Enabled=true;
				PrePageBtn.Enabled=false;
			}
			if(PageNo>=PageList.Items.Count)
			{
				NextPageBtn.Enabled=false;
				PrePageBtn.Enabled=true;
			}
			
			Session["SearchPageNo"]=PageList.SelectedItem.Value.Trim();
			Response.Redirect("ManageShareFile.aspx");
		}

		/// <summary>
		/// Collects the FileIds of ticked rows into a comma list. If rows with ids 7 and 12 are
		/// ticked, ChooseId is "7,12,". Splitting gives three parts, so NumId has length 3 and
		/// holds 7, 12 and 0. With nothing ticked, NumId is a single 0. Every entry is passed to
		/// DelAccessory and DeleteShareFileInfo.
		/// </summary>
		private void DeleteBtn_Click(object sender, System.EventArgs e)
		{
			string ChooseId="";
			for(int i=1;i<=DisplayRecordCount;i++)
			{
				// A checked box posts the value "on"; absent keys give null, which does not match.
				try{if (Request.Form["cb"+i.ToString()]=="on") ChooseId=ChooseId+Request.Form["hi"+i.ToString()]+",";} catch{break;}
			}

			string[] Temp;
			int [] NumId;
			
			Temp=ChooseId.Trim().Split(',');
			NumId=new int[Temp.Length];
			int ID=-1;
			foreach(string s in Temp)
			{
				if(s.Trim().Length > 0)
				{
					ID++;
					NumId[ID]=int.Parse(s.Trim());
				}
			}
			
			// Runs before DeleteShareFileInfo, so each record's attachment paths are still read
			// from its detail. Failures are swallowed per record so the rest still get processed.
			for(int i=0;i<NumId.Length;i++)	//这一段包含删除附件的代码
			{
				try
				{
					DelAccessory(NumId[i]);	//这是删除附件的
				}
				catch
				{}
			}
			
			WebOffice.ShareFileService.ShareFileService Doc=new WebOffice.ShareFileService.ShareFileService();
			Doc.Url =ConfigurationSettings.AppSettings["ShareFileServiceUrl"].ToString();
			Doc.DeleteShareFileInfo(NumId);
			
			try
			{
				// After deletion the view moves back one page: from page 3 it goes to 2, and from
				// page 2 or 1 to page 1. The value is stored as an int here, which the readers
				// handle through ToString.
				int PageNo=int.Parse(PageList.SelectedItem.Value.Trim())-1;
				if(PageNo<=1)
				{
					Session["SearchPageNo"]=1;
				}
				else
				{
					Session["SearchPageNo"]=PageNo;
				}
			}
			catch{}

			Response.Redirect("ManageShareFile.aspx");
		}

		/// <summary>
		/// Reads the record's Accessory column as a '*'-separated list of file paths and deletes
		/// each one that exists on disk. The first array of 5 is replaced before use.
		/// </summary>
		private void DelAccessory(int FileID)
		{
			string[] Accessory=new string[5];
			WebOffice.ShareFileService.ShareFileService Doc=new WebOffice.ShareFileService.ShareFileService();
			Doc.Url =ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			DataSet DocSet=Doc.GetShareFileDetailInfo(FileID);
			foreach(DataRow DocRow in DocSet.Tables["sp_select_ShareFileDetail"].Rows)
			{
				if(!DocRow.IsNull(0))
				{
					int AccNum=TakeAccessoryNum(DocRow["Accessory"].ToString().Trim());
					Accessory=new string[AccNum];
					Accessory=TakeAccessory(DocRow["Accessory"].ToString().Trim(),AccNum);
					for(int j=0;j<AccNum;j++)
					{
						if(File.Exists(Accessory[j].Trim()))
						{
							File.Delete(Accessory[j].Trim());
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Splits off each segment that ends with '*'. For a*b*c it returns a and b, and c is not
		/// taken because no '*' follows it. An empty segment puts '*' at index 0 and stops the
		/// loop. Num must come from TakeAccessoryNum on the same string so the array fits.
		/// </summary>
		private string[] TakeAccessory(string Acc,int Num)
		{
			string[] Temp=new string[Num];
			int Begin=0;
			int MyNum=0;
			int MyIndex=Acc.IndexOf("*");
			while(MyIndex>0)
			{
				Temp[MyNum]=Acc.Substring(0,MyIndex);

				Begin=Acc.Length;
				Acc=Acc.Substring(MyIndex+1,Begin-MyIndex-1);
				MyIndex=Acc.IndexOf("*");
				MyNum++;
			}
			return Temp;
		}
		
		/// <summary>
		/// Runs the same loop as TakeAccessory but only counts, so its result equals the number of
		/// segments that method returns: 2 for a*b*c.
		/// </summary>
		private int TakeAccessoryNum(string Acc)
		{
			int Begin=0;
			int Count=0;
			int MyIndex=Acc.IndexOf("*");
			while(MyIndex>0)
			{
				Begin=Acc.Length;
				Acc=Acc.Substring(MyIndex+1,Begin-MyIndex-1);
				MyIndex=Acc.IndexOf("*");
				Count++;
			}
			return Count;
		}
	}
}
