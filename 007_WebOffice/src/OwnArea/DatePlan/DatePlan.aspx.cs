/*
 * Lists the signed-in teacher's schedule entries one page at a time, filtered by a type held in
 * Session["Type"]. Page_Load checks the session login and reads the page number and type from the
 * query string. It then fetches every matching row from a web service and builds only the visible
 * page into Table1. AddPlanContent must run first because it sets PageCount, which the page label,
 * the numbered links and the last-page button read afterwards. Navigation redirects back to this
 * page with a CurrentPage query value, so each page view is a fresh GET.
 */
namespace WebOffice.OwnArea.DatePlan
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DatePlanService;
	using System.Configuration;

	/// <summary>
	///		日程安排页面的Code-Behind
	/// </summary>
	public class DatePlan : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.Image imgTitle;
		protected System.Web.UI.WebControls.Table Table1;
		protected System.Web.UI.WebControls.LinkButton lkbtnFirst;
		protected System.Web.UI.WebControls.LinkButton lkbtnPre;
		protected System.Web.UI.WebControls.Label hplkPageNum;
		protected System.Web.UI.WebControls.LinkButton lkbtnBack;
		protected System.Web.UI.WebControls.LinkButton lkbtnLast;
		protected System.Web.UI.WebControls.LinkButton lkbtnNewPlan1;
		protected System.Web.UI.WebControls.Label lblPageInfo;
		
		/// <summary>
		///		每页显示最大条数
		/// </summary>
		public int PageSize = 9;

		/// <summary>
		///		当前页
		/// </summary>
		public int CurrentPage;
		
		/// <summary>
		///		类型
		/// </summary>
		public int Type;

		/// <summary>
		///		当前用户ID
		/// </summary>
		public int UserId;
		
		/// <summary>
		///		总页数
		/// </summary>
		public int PageCount;

		/// <summary>
		/// Subscribes Page_Init so that InitializeComponent wires the button and Load handlers
		/// before Load fires.
		/// </summary>
		public DatePlan()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

		#region Web 窗体设计器生成的代码 
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.lkbtnFirst.Click += new System.EventHandler(this.lkbtnFirst_Click);
			this.lkbtnPre.Click += new System.EventHandler(this.lkbtnPre_Click);
			this.lkbtnBack.Click += new System.EventHandler(this.lkbtnBack_Click);
			this.lkbtnLast.Click += new System.EventHandler(this.lkbtnLast_Click);
			this.lkbtnNewPlan1.Click += new System.EventHandler(this.lkbtnNewPlan_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// OnInit
		/// </summary>
		/// <param name="e"></param>
		private void Page_Init(object sender, System.EventArgs e)
		{
			InitializeComponent();		   
		}

		/// <summary>
		/// 页面加载,初始化。
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Response.Redirect(string) ends the response, so a visitor without these session keys
			// never reaches the int.Parse of the user id below.
			if (this.Session["TeacherOk"] == null||this.Session["TeacherOk"].ToString().Trim()=="")
			{
				Response.Redirect("~/OwnArea/TeacherLoginFrm.aspx");
			}
			string tempUserId="";
			if (this.Session["UserId"]==null||this.Session["UserId"].ToString()=="")
			{
				Response.Redirect("~/OwnArea/TeacherLoginFrm.aspx");
			}
			else
			{
				tempUserId=this.Session["UserId"].ToString().Trim();
			}
			UserId=int.Parse(tempUserId);
			if(!Page.IsPostBack)
			{
				CurrentPage=1;
				this.ViewState["CurrentPage"]=CurrentPage;
				if(Session["Type"]==null)
				{
					Type=0;
					Session["Type"]=Type;
				}
				
			}
			// The query string overrides the view state set just above, and a missing value resets
			// to page 1. A non-numeric value makes int.Parse throw. Only a lower bound is applied:
			// with 20 rows, page 5 slices from 36 to 20, renders no data and adds 7 blank rows.
			if(Request.QueryString["CurrentPage"]==null||Request.QueryString["CurrentPage"].ToString().Trim()=="")
			{
				CurrentPage=1;
				this.ViewState["CurrentPage"]=CurrentPage;
			}
			else
			{
				CurrentPage=int.Parse(Request.QueryString["CurrentPage"].ToString().Trim());
				if(CurrentPage<1)
				{
					CurrentPage=1;
				}			
			
				this.ViewState["CurrentPage"]=CurrentPage;
			}
			// Type changes only when it is given, so the numbered links, which carry only
			// CurrentPage, keep the filter from the session.
			if(Request.QueryString["Type"]!=null)
			{
				if(!(Request.QueryString["Type"].ToString().Trim()==""))
				{
					Type=int.Parse(Request.QueryString["Type"].ToString().Trim());
					Session["Type"]=Type;
				}
			}
			// Order matters: GetPlanBasic sets PageCount, which GetPlanPageNum and TurnToPage
			// print.
			GetPlanBasic();			
			GetPlanPageNum();
			TurnToPage();
			SetView();
		}

		/// <summary>
		/// 设置页面呈现标志(待办或已办)
		/// </summary>
		private void SetView()
		{
			if(Session["Type"]==null)
			{
				Session["Type"]=0;
			}
			// Types 0, 1 and 2 pick the pending, done and all titles; any other value leaves
			// imgTitle unchanged.
			if(Session["Type"].ToString().Trim()=="0")
			{
				imgTitle.ImageUrl="../../images/WaitforDP.gif";
				imgTitle.AlternateText="待办日程列表";
			}
			if(Session["Type"].ToString().Trim()=="1")
			{
				imgTitle.ImageUrl="../../images/completeDP.gif";
				imgTitle.AlternateText="已办日程安排";
			}
			if(Session["Type"].ToString().Trim()=="2")
			{
				imgTitle.ImageUrl="../../images/AllDP.gif";
				imgTitle.AlternateText="全部日程安排";
			}
		}
		
		/// <summary>
		/// 页码
		/// </summary>
		private void TurnToPage()
		{
			hplkPageNum.Text=PageList();
		}

		/// <summary>
		/// 取得页码
		/// </summary>
		private string PageList()
		{
			string PageList="";
			// Builds one link per page from 1 to PageCount; with no rows PageCount is 0 and the
			// string is empty.
			for(int i=1; i<(PageCount+1);i++)
			{
				PageList=PageList+"<a href=DatePlan.aspx?CurrentPage="+i+">"+i+"</a>&nbsp;";
			}
			return PageList;
		}

		/// <summary>
		/// 页码列表
		/// </summary>
		private void GetPlanPageNum()
		{
			// Page_Load always sets this view state entry before this runs.
			lblPageInfo.Text="第<font color='red' >"+this.ViewState["CurrentPage"].ToString().Trim()+
				"/"+PageCount.ToString().Trim()+"</font>页";
		}

		/// <summary>
		/// 创建日程安排列表
		/// </summary>
		private void GetPlanBasic()
		{

			// The whole result for the user and type is fetched and then paged here in memory.
			DatePlanService datePlanService=new DatePlanService();
			datePlanService.Url=System.Configuration.ConfigurationSettings.AppSettings["OwnAreaDatePlanServiceUrl"];
			DataSet ds=datePlanService.DatePlanBasic(UserId,int.Parse(Session["Type"].ToString().Trim()));
			AddPlanContent(ds);
		}

		/// <summary>
		/// 绘制日程列表
		/// </summary>
		private void AddPlanContent(DataSet ds)
		{
			AddTableTitle();
			// PageCount rounds up: 20 rows with PageSize 9 give 20/9 = 2, plus one for the
			// remainder of 2, so 3 pages.
			DataTable dt=ds.Tables[0];
			//计算出总页数
			PageCount=dt.Rows.Count/PageSize;
			//计算总页数最后剩下的页数
			if(dt.Rows.Count%PageSize!=0)
			{
				PageCount++;
			}
			// The page is the zero-based range [FirRecord, LastRecord): page 3 of 20 rows gives 18
			// to 27, clamped to 20, so rows 18 and 19.
			int FirRecord=PageSize*(int.Parse(this.ViewState["CurrentPage"].ToString().Trim())-1);
			int LastRecord=PageSize*int.Parse(this.ViewState["CurrentPage"].ToString().Trim());
			if(LastRecord>dt.Rows.Count)
			{
				LastRecord=dt.Rows.Count;
			}

			//如果是首页,屏蔽"首页"和"上一页";当是尾页的时候,屏蔽"尾页"和"下一页"
			if(CurrentPage<=1)
			{
				lkbtnFirst.Enabled=false;
				lkbtnPre.Enabled=false;
			}
			// With no rows PageCount is 0, so page 1 also disables the next and last buttons.
			if(CurrentPage>=PageCount)
			{
				lkbtnLast.Enabled=false;
				lkbtnBack.Enabled=false;
			}
			for(int i=FirRecord;i<LastRecord;i++)
			{
				DataRow dr=dt.Rows[i];
				TableRow tr=new TableRow();
				// Column 0 is skipped, so columns 1 to 4 fill the four headers. Column 1 links to
				// DatePlanDetail.aspx by the PlanId field, and it is encoded before the anchor is
				// wrapped around it so the link markup survives. Column 4 must parse as an integer
				// state code.
				for(int j=1;j<dt.Columns.Count;j++)
				{
					TableCell tc=new TableCell();
					tc.Text=HttpUtility.HtmlEncode(dr[j].ToString().Trim());
					if(j==1)
					{
						tc.Text="<a href='DatePlanDetail.aspx?PlanId="+dr["PlanId"].ToString().Trim()+"'>"+tc.Text;
						tc.Text=tc.Text+"</a>";
					}
					if(j==4)
					{
						int Temp=int.Parse(dr[j].ToString().Trim());
						tc.Text=GetPlanState(Temp);
						tc.Attributes["align"]="center";
					}
					tc.BorderWidth=0;
					tc.BorderColor=Color.Red;
					tc.BackColor=Color.FromName("#e6f0dd");
					tc.Width=Unit.Percentage(GetTcWidth(j));
					tr.Cells.Add(tc);
					tr.Height=25;
				}
				tr.BorderColor=Color.FromName("#72b852");
				tr.BorderWidth=0; 
				Table1.Rows.Add(tr);
			}
			//补足显示的页面
			if(LastRecord % PageSize!=0 || LastRecord==0)
			{
				for(int i=0;i<(PageSize-(LastRecord % PageSize));i++)
				{
					TableRow tr=new TableRow();
					tr.Height=25;
					for(int j=0;j<4;j++)
					{
						TableCell tc=new TableCell();
						tc.Text="&nbsp; ";
						tr.Cells.Add(tc);
						tc.BorderWidth=0;
						tc.BackColor=Color.FromName("#e6f0dd");
						tc.BorderColor=Color.Red;
					}
					Table1.Rows.Add(tr);
				}
			}
		}

		/// <summary>
		/// 取得日程状态
		/// </summary>
		private string GetPlanState(int Temp)
		{
			// Codes outside 0 to 2 give an empty cell.
			string Plan="";
			if(Temp==0)
			{
				Plan="待办";
			}
			if(Temp==1)
			{
				Plan="已办";
			}
			if(Temp==2)
			{
				Plan="已删除";
			}
			return Plan;
		}
		
		/// <summary>
		/// 取得列宽
		/// </summary>
		private double GetTcWidth(int j)
		{
			// Percent widths for data columns 1 to 4 add up to 100.
			double tcWidth=0.00;
			if(j==0)
			{
				tcWidth=0;
			}
			else if(j==1)
			{
				tcWidth=50;
			}
			else if(j==2)
			{
				tcWidth=20;
			}
			else if(j==3)
			{
				tcWidth=20;
			}
			else if(j==4)
			{
				tcWidth=10;
			}
			return tcWidth;
		}

		/// <summary>
		/// 绘制表头
		/// </summary>
		private void AddTableTitle()
		{
			// Header cells follow the order of data columns 1 to 4.
			TableRow tr=new TableRow();
			tr.Attributes["align"]="center";
			tr.BackColor=Color.FromName("#72b852");
			tr.Height=25;
			TableCell tc=new TableCell();
			tc.Attributes["align"]="center";
			tc.Text="标    题";
			tr.Cells.Add(tc);
			TableCell tc1=new TableCell();
			tc1.Text="开始时间";
			tr.Cells.Add(tc1);
			TableCell tc2=new TableCell();
			tc2.Text="结束时间";
			tr.Cells.Add(tc2);
			TableCell tc3=new TableCell();
			tc3.Text="状    态";
			tr.Cells.Add(tc3);
			Table1.Rows.Add(tr);			
		}

		private void lkbtnNewPlan_Click(object sender, System.EventArgs e)
		{
			// Opens the detail page without a PlanId.
			Response.Redirect("DatePlanDetail.aspx");
		}

		private void lkbtnNewPlan1_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// 跳转链接
		/// </summary>
		private void lkbtnFirst_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("DatePlan.aspx?CurrentPage=1");
		}
		/// <summary>
		/// Click handlers run after Page_Load, so PageCount and CurrentPage already hold this
		/// request's values.
		/// </summary>
		private void lkbtnLast_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("DatePlan.aspx?CurrentPage="+PageCount);
		}
		/// <summary>
		/// lkbtnBack moves forward one page.
		/// </summary>
		private void lkbtnBack_Click(object sender, System.EventArgs e)
		{
			CurrentPage=CurrentPage+1;
			Response.Redirect("DatePlan.aspx?CurrentPage="+CurrentPage);
		}
		private void lkbtnPre_Click(object sender, System.EventArgs e)
		{
			CurrentPage=CurrentPage-1;
			Response.Redirect("DatePlan.aspx?CurrentPage="+CurrentPage);
		}
	}
}
