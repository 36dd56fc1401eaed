/*
 * Shows one date plan entry, or a blank form for a new one, and saves, marks or deletes it through
 * a DatePlanService web service whose URL is read from the OwnAreaDatePlanServiceUrl app setting.
 * Page_Load checks the login session and either fills default dates or loads the plan named by the
 * PlanId query value. The plan ID and state code are kept in ViewState, and the postback handlers
 * read them from there. SaveDate does the add or update and returns a code. Each handler turns its
 * outcome into a redirect to a static result page.
 */
namespace WebOffice.OwnArea.DatePlan
{
	using System;
	using System.Data;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DatePlanService;
	using System.Configuration;

	/// <summary>
	///		日程安排详细信息页面的Code-behind定义
	/// </summary>
	public class DatePlanDetail : System.Web.UI.Page
	{
		/// <summary>
		///		用户ID
		/// </summary>
		public int UserId;

		/// <summary>
		///		日程安排ID
		/// </summary>
		public int PlanId;

		/// <summary>
		///		任务状态
		/// </summary>
		public int StateMark;
		/// <summary>
		/// Controls declared by the designer and bound to the markup by their IDs;
		/// InitializeComponent attaches their click handlers.
		/// </summary>
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label lkbtnNewPlan;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox txtbxTitle;
		protected System.Web.UI.WebControls.TextBox txtbxDateFrom;
		protected System.Web.UI.WebControls.TextBox txtbxDateTo;
		protected System.Web.UI.WebControls.TextBox txtbxContent;
		protected System.Web.UI.WebControls.Button btnBack;
		protected System.Web.UI.WebControls.Button btnDelete;
		protected System.Web.UI.WebControls.Button btnMark;
		protected System.Web.UI.WebControls.Image imgTitle;
		protected System.Web.UI.WebControls.TextBox txtbxState;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label CurstateLabel;
		protected System.Web.UI.WebControls.Button btnSave;
		
		public DatePlanDetail()
		{
			// Hooking Init here makes Page_Init run InitializeComponent before Load, so the button
			// handlers and Page_Load get wired on every request.
			Page.Init += new System.EventHandler(Page_Init);
		}
		
		#region Web 窗体设计器生成的代码 
		/// <summary>
		///		这是 ASP.NET Web 窗体设计器所必需的初始化方法
		///		使用代码编辑器修改此方法。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			this.btnMark.Click += new System.EventHandler(this.btnMark_Click);
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// 页面加载
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (Session["TeacherOk"] == null||Session["TeacherOk"].ToString().Trim()=="")
			{
				Response.Redirect("~/OwnArea/TeacherLoginFrm.aspx");
			}
			string tempUserId="";
			// Response.Redirect(url) ends the response, so the int.Parse below only runs when a
			// non-empty UserId exists; a non-numeric value would still throw.
			if (this.Session["UserId"]==null||this.Session["UserId"].ToString()=="")
			{
				Response.Redirect("~/OwnArea/TeacherLoginFrm.aspx");
			}
			else
			{
				tempUserId=this.Session["UserId"].ToString().Trim();
			}
			UserId=int.Parse(tempUserId);
			if(!IsPostBack)
			{
				// A missing or blank PlanId means create mode; PlanId is then never put in
				// ViewState, which is what makes SaveDate add instead of update.
				if(Request.QueryString["PlanId"]==null||Request.QueryString["PlanId"].ToString().Trim()=="")
				{//执行新增操作
					//设置标题图片
					imgTitle.ImageUrl="../../images/newDP.gif";
					imgTitle.AlternateText="新增日程安排";

					//将日志开始时间定为今天,结束时间定为后一天
					txtbxDateFrom.Text=DateTime.Now.ToString().Trim();
					txtbxDateTo.Text=(DateTime.Now.AddDays(1)).ToString().Trim();
					
					btnMark.Text="保存并返回";
					btnMark.Visible=false;
					txtbxState.Text="待办";
					btnDelete.Visible=false;
					this.CurstateLabel.Visible=false;
					this.txtbxState.Visible=false;
				}
				else
				{//执行查看操作
					// The ID is put in ViewState because fields such as PlanId are reset on each
					// request, while the Save, Mark and Delete postbacks still need it.
					PlanId=int.Parse(Request.QueryString["PlanId"].ToString().Trim());
					this.ViewState["PlanId"]=PlanId;
					DisplayPlanContent(int.Parse(this.ViewState["PlanId"].ToString().Trim()));
					imgTitle.ImageUrl="../../images/ChangeDP.gif";
					imgTitle.AlternateText="日程详细信息";
					btnSave.Visible=true;
					this.txtbxState.Visible=true;
					// Must follow DisplayPlanContent, which stores the plan's state code in
					// ViewState["StateMark"] through GetPlanState; without it the ToString calls
					// there would throw.
					DisplayMarkMethod();
					// A non-empty AddSuccess flag is cleared and sends the browser to
					// AddSuccess.htm instead of showing the plan; either way the flag ends up
					// empty.
					if (Session["AddSuccess"]==null||Session["AddSuccess"].ToString().Trim()=="")
					{
						Session["AddSuccess"]="";
					}
					else
					{
						Session["AddSuccess"]="";
						Response.Redirect("AddSuccess.htm",true);
					}
				}
			}
			//删除确认框
			this.btnDelete.ID="btnDelete";
			// Returning false from the client script cancels the postback, so the server handler
			// only runs when the script allows it.
			btnDelete.Attributes["OnClick"]="return confirmdelete()";
			//保存前客户端校验
			this.btnSave.ID="btnSave";
			btnSave.Attributes["OnClick"] = "return ClientCheck(this.form)";
		}
		
		/// <summary>
		/// 显示可标记的标志类型
		/// </summary>
		private void DisplayMarkMethod()
		{
			btnMark.Visible=true;
			// Codes other than 0 or 1, such as 2, leave the button text and Save visibility
			// unchanged.
			if(this.ViewState["StateMark"].ToString().Trim()=="0")
			{
				btnMark.Text="标记为已办";
				btnSave.Visible=true;
			}
			else if(this.ViewState["StateMark"].ToString().Trim()=="1")
			{
				btnMark.Text="标记为未办";
				btnSave.Visible=false;
			}
			this.txtbxState.Text=GetPlanState(int.Parse(this.ViewState["StateMark"].ToString().Trim()));
		}
			
		/// <summary>
		/// 显示任务详细情况
		/// </summary>
		/// <param name="PlanId"> 任务ID </param>
		private void DisplayPlanContent(int PlanId)
		{
			DatePlanService datePlanService=new DatePlanService();
			datePlanService.Url=System.Configuration.ConfigurationSettings.AppSettings["OwnAreaDatePlanServiceUrl"];
			DataSet ds=datePlanService.DatePlanInfo(PlanId);
			DataTable dt=ds.Tables[0];
			// Expects the service to return at least one row; an empty table throws here.
			DataRow dr=dt.Rows[0];
			//只能查看本人的日程
			if(dr["UserId"].ToString().Trim()!=UserId.ToString())
			{
				Response.Redirect("DatePlan.aspx",true);
			}
			this.txtbxState.Text=GetPlanState(int.Parse(dr["state"].ToString().Trim()));
			txtbxTitle.Text=dr["subject"].ToString().Trim();
			txtbxDateFrom.Text=dr["datefrom"].ToString().Trim();
			txtbxDateTo.Text=dr["dateto"].ToString().Trim();
			// Stored content holds &nbsp; and <br> markers, which are turned back into spaces and
			// line breaks for editing.
			txtbxContent.Text=TransferBack(dr["content"].ToString().Trim());
		}

		/// <summary>
		/// 取得任务状态
		/// </summary>
		/// <param name="Temp">任务状态代码</param>
		/// <returns></returns>
		private string GetPlanState(int Temp)
		{
			// Storing the code in ViewState is a side effect the mark buttons rely on; for example
			// 1 stores 1 and returns 已办, while an unknown code such as 5 is stored but returns an
			// empty string.
			this.ViewState["StateMark"]=Temp;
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
		/// OnInit
		/// </summary>
		/// <param name="e"></param>
		private void Page_Init(object sender, System.EventArgs e)
		{
			
			InitializeComponent();
		}

		/// <summary>
		/// 返回
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("DatePlanDetail.aspx");
		}

		/// <summary>
		/// 删除任务
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			DatePlanService datePlanService=new DatePlanService();
			datePlanService.Url=System.Configuration.ConfigurationSettings.AppSettings["OwnAreaDatePlanServiceUrl"];
			// Only a result of exactly 1 counts as success; any other value goes to
			// WriteError.htm.
			int result=datePlanService.MarkPlanDeleted(int.Parse(this.ViewState["PlanId"].ToString().Trim()));
			if(result==1)
			{
				Response.Redirect("DeleteSuccess.htm");
			}
			else
			{
				Response.Redirect("WriteError.htm");
			}
		}

		/// <summary>
		/// 标记
		/// </summary>
		private void btnMark_Click(object sender, System.EventArgs e)
		{
			// Saves the edited fields first so they are kept when the state changes; codes 1 (bad
			// date) and 4 (exception) stop the marking.
			int Temp=SaveDate();
			if(Temp==1||Temp==4)
			{
				Response.Redirect("WriteError.htm",true);
			}
			int result=0;
			DatePlanService datePlanService=new DatePlanService();
			datePlanService.Url=System.Configuration.ConfigurationSettings.AppSettings["OwnAreaDatePlanServiceUrl"];
			// Toggles the state: 0 becomes 1 and 1 becomes 0. ViewState is updated even when the
			// service call fails.
			if(this.ViewState["StateMark"].ToString().Trim()=="0")
			{
				result=datePlanService.MarkPlan(int.Parse(this.ViewState["PlanId"].ToString().Trim()),1);
				this.ViewState["StateMark"]=1;
			}
			else if(this.ViewState["StateMark"].ToString().Trim()=="1")
			{
				result=datePlanService.MarkPlan(int.Parse(this.ViewState["PlanId"].ToString().Trim()),0);
				this.ViewState["StateMark"]=0;
			}
			if(result==1)
			{
				Response.Redirect("ModifySuccess.htm",true);
			}
		}

		/// <summary>
		/// 保存任务
		/// </summary>
		/// <returns>失败返回0,日期格式错误返回1,新增成功返回2,修改成功返回3,异常返回4</returns>
		private int SaveDate()
		{
			string DateFrom_Temp=txtbxDateFrom.Text.Trim();
			string DateTo_Temp=txtbxDateTo.Text.Trim();
			string PlanTitle_Temp=txtbxTitle.Text.Trim();
			string PlanContent_Temp=Transfer(txtbxContent.Text);

			try
			{
				// Parsing and then formatting turns the entered text into the current culture's
				// standard date string; for example "2020-1-5" may become "2020/1/5 0:00:00",
				// depending on the culture.
				DateFrom_Temp=DateTime.Parse(DateFrom_Temp).ToString().Trim();
				DateTo_Temp=DateTime.Parse(DateTo_Temp).ToString().Trim();
			}
			catch
			{
				return 1;
			}
						
			try
			{
				DatePlanService datePlanService=new DatePlanService();
				datePlanService.Url=System.Configuration.ConfigurationSettings.AppSettings["OwnAreaDatePlanServiceUrl"];
				//添加任务
				if(this.ViewState["PlanId"]==null||this.ViewState["PlanId"].ToString().Trim()=="")
				{
					int TempResult=datePlanService.AddPlan(UserId,DateFrom_Temp,DateTo_Temp,PlanTitle_Temp,PlanContent_Temp);
					if(TempResult==0)
					{
						return 0;
					}
					else
					{
						return 2;
					}
				}
				else
				{//修改任务
					int PlanId_Temp=int.Parse(this.ViewState["PlanId"].ToString().Trim());
					int result=datePlanService.UpdatePlan(PlanId_Temp,DateFrom_Temp,DateTo_Temp,PlanTitle_Temp,PlanContent_Temp);
					// An update result other than 1 falls through to return 0.
					if(result==1)
					{
						return 3;
					}
				}
			}
			catch
			{
				return 4;
			}
			return 0;
		}

		/// <summary>
		/// 保存
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			int Temp=SaveDate();
			// Code 0 has no case, so a failed save just re-renders the page with the entered
			// values.
			switch(Temp)
			{
				case 1:
					Response.Redirect("WriteError.htm",true);
					break;
				case 2:
					Response.Redirect("AddSuccess.htm",true);
				    break;
				case 3:
					Response.Redirect("ModifySuccess.htm",true);
					break;
				case 4:
					Response.Redirect("WriteError.htm",true);
					break;
			}
		}

		/// <summary>
		/// 返回
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			
			// A missing Type defaults to 0; values other than 0, 1 or 2 cause no redirect at all.
			if(Session["Type"]==null)
			{
				Session["Type"]=0;
			}
			if(Session["Type"].ToString().Trim()=="0")
			{
				Response.Redirect("DatePlan.aspx?Type=0");
			}
			if(Session["Type"].ToString().Trim()=="1")
			{
				Response.Redirect("DatePlan.aspx?Type=1");
			}
			if(Session["Type"].ToString().Trim()=="2")
			{
				Response.Redirect("DatePlan.aspx?Type=2");
			}
		}

		/// <summary>
		/// 将空格替换为&nbsp;
		/// </summary>
		private string Transfer(string source)
		{
			int i;
			i=source.IndexOf(" ");
			// Spaces are replaced first; "&nbsp;" has no spaces, so the loop always ends. For
			// example, "a b\r\nc" becomes "a&nbsp;b<br>c".
			while(i>=0)
			{
				source = source.Substring(0,i) + "&nbsp;" + source.Substring(i+1); 
				i=source.IndexOf(" ");
			}
			i=source.IndexOf("\r\n");
			while(i>=0)
			{
                source = source.Substring(0, i) + "<br>" + source.Substring(i + 2);
				i=source.IndexOf("\r\n");
			}
			return source;
		}
		
		/// <summary>
		/// 将&nbsp;替换为空格
		/// </summary>
		private string TransferBack(string source)
		{
			int i;
			i=source.IndexOf("&nbsp;");
			while(i>=0)
			{
				// The 6 skips the length of "&nbsp;"; the 4 below skips "<br>". For example,
				// "a&nbsp;b<br>c" becomes "a b\r\nc", which reverses Transfer.
				source = source.Substring(0,i) + " " + source.Substring(i+6); 
				i=source.IndexOf("&nbsp;");
			}
			i=source.IndexOf("<br>");
			while(i>=0)
			{
                source = source.Substring(0, i) + "\r\n" + source.Substring(i + 4);
				i=source.IndexOf("<br>");
			}
			return source;
		}
	}
}
