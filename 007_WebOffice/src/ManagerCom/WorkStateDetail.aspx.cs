/*
 * Shows and edits one work-state entry chosen by the WorkStateType and WorkId query values.
 * Page_Load requires the ManagerTrue session flag, picks a title image and a purview id (10, 11 or
 * 12) from the type, and asks the employee-common service whether the user holds that purview. On
 * the first request an id above 0 loads the entry's fields from the work-state service, and the
 * title image and button visibility are set for edit or add mode. The save handlers check three
 * required fields, insert when WorkId is 0 and update otherwise. They then either show a success
 * page or return to the list with the remembered page number.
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
	///		WorkStateDetail 的摘要说明。
	/// </summary>
	public class WorkStateDetail : System.Web.UI.Page
	{
				
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Captiontxt;
		protected System.Web.UI.WebControls.TextBox EditOfficetxt;
		protected System.Web.UI.WebControls.TextBox Contenttxt;
		protected System.Web.UI.WebControls.Button SaveBtn;
		protected System.Web.UI.WebControls.Button CloseBtn;
		protected System.Web.UI.WebControls.Button SaveBackBtn;
		protected System.Web.UI.WebControls.TextBox Editertxt;
		protected System.Web.UI.WebControls.Image WorkStateImage;
		protected System.Web.UI.WebControls.Label Label1;

		public WorkStateDetail()
		{
			// Page.Init is hooked here so InitializeComponent wires the handlers before Load.
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			//判断是否登陆			
			if(Session["ManagerTrue"]==null || Session["ManagerTrue"].ToString().Trim()=="")
			{
				Response.Redirect("ManagerLogin.aspx",true);
			}

			//检测权限
			bool EditAccess=false;
			// A missing or non-numeric type reads as 0.
			int WorkStateType=GetWorkStateType();
			// Any type other than 0, 1 or 2 leaves EditAccess false and sends the user to the
			// error page.
			switch(WorkStateType)
			{
				case 0:    //领导留言
					WorkStateImage.ImageUrl="~/images/title-lyb.gif";
					EditAccess=CheckPower(10);
					break;
				case 1:    //工作动态
					WorkStateImage.ImageUrl="~/images/title-gzdt.gif";
					EditAccess=CheckPower(11);
					break;
				case 2:    //办公留言
					WorkStateImage.ImageUrl="~/images/title-bgl.gif";
					EditAccess=CheckPower(12);
					break;
			}
			if(!EditAccess)
			{
				Response.Redirect("ManagerError.htm",true);
				return;
			}			

			if(!IsPostBack)
			{
				//获取信息标识和信息类型
				int WorkStateId=GetWorkId();
				WorkStateType=GetWorkStateType();				
				// An id above 0 means an existing entry is edited; a missing or unparsable id
				// reads as 0 and means a new entry.
				if(WorkStateId>0)
				{
					DisplayWorkState(WorkStateId);
					switch(WorkStateType)
					{
						case 0:    //领导留言
							// For type 0 both save buttons are hidden in edit and add mode alike,
							// so only Close remains.
							SaveBtn.Visible=false;
							SaveBackBtn.Visible=false;
							WorkStateImage.ImageUrl="~/images/Add-lyb.gif";
							break;
						case 1:    //工作动态
							WorkStateImage.ImageUrl="~/images/Add-gzdt.gif";
							break;
						case 2:    //办公留言
							WorkStateImage.ImageUrl="~/images/Add-bgl.gif";
							break;							
					}
				}
				else
				{										
					// In add mode, types 1 and 2 get title images that differ from the ones used
					// in edit mode.
					switch(WorkStateType)
					{
						case 0:    //领导留言
							SaveBtn.Visible=false;
							SaveBackBtn.Visible=false;
							WorkStateImage.ImageUrl="~/images/Add-lyb.gif";
							break;
						case 1:    //工作动态
							WorkStateImage.ImageUrl="~/images/Add-xzgzdt.gif";
							break;
						case 2:    //办公留言
							WorkStateImage.ImageUrl="~/images/Add-xzbglxx.gif";
							break;							
					}
				}
			}
		}

		#region Web 窗体设计器生成的代码
		private void Page_Init(object sender, EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
			this.SaveBackBtn.Click += new System.EventHandler(this.SaveBackBtn_Click);
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		//检测编辑权限
		private bool CheckPower(int PurviewId)
		{
			int UserId;			
			try
			{
				// A missing or non-numeric UserId lands in the catch and redirects to login.
				UserId=int.Parse(Session["UserId"].ToString().Trim());
			}
			catch
			{
				Response.Redirect("ManagerLogin.aspx",true);
				return false;
			}

			WebOffice.EmployCommService.EmployCommService SrvEmployComm=new WebOffice.EmployCommService.EmployCommService();			
			SrvEmployComm.Url=System.Configuration.ConfigurationSettings.AppSettings["EmployCommServiceUrl"].Trim();
			int Access;
			Access=SrvEmployComm.CheckManagerPower(PurviewId,UserId);
			// Any result of zero or below counts as no permission for the given purview.
			if(Access<=0)
			{
				return false;   //没有相应的权限
			}

			return true;
		}		

		//获取信息类型
		private int GetWorkStateType()
		{
			int WorkStateType=0;
			try
			{
				// A missing value makes Trim throw, so the catch leaves the default 0.
				WorkStateType=int.Parse(Request.QueryString["WorkStateType"].Trim());
			}
			catch
			{
			}
			return WorkStateType;
		}
		
		//获取信息标识
		private int GetWorkId()
		{
			int Id=0;
			try
			{
				// As with the type, a missing or non-numeric WorkId yields 0, which the save
				// handlers treat as a new entry.
				Id=int.Parse(Request.QueryString["WorkId"].Trim());
			}
			catch
			{
			}
			return Id;
		}
		
		//显示信息详细
		private void DisplayWorkState(int WorkId)
		{			
			//读取文章详细信息		
			WebOffice.WorkStateService.WorkStateService SrvWork=new WebOffice.WorkStateService.WorkStateService();
			SrvWork.Url=System.Configuration.ConfigurationSettings.AppSettings["WorkServiceUrl"].ToString();
			DataSet WorkSet=SrvWork.SelectWorkInfoDetail(WorkId);
			//显示文章详细信息
			foreach(DataRow WorkRow in WorkSet.Tables["sp_select_WorkInfoDetail"].Rows)
			{
				if(!WorkRow.IsNull(0))
				{
					Captiontxt.Text=WorkRow["Caption"].ToString().Trim();
					Editertxt.Text=WorkRow["Editer"].ToString().Trim();
					EditOfficetxt.Text=WorkRow["EditOffice"].ToString().Trim();
					// Content is only right-trimmed so its leading whitespace is kept; saving
					// trims it the same way.
					Contenttxt.Text=WorkRow["Content"].ToString().TrimEnd();					
				}
			}
		}	

		//获取当前页面
		private int GetPageNum()
		{
			int CurPageNum=1;
			try
			{
				// Without a CurPageNum in session the list is reopened at page 1.
				CurPageNum=int.Parse(Session["CurPageNum"].ToString().Trim());
			}
			catch
			{
			}
			return CurPageNum;
		}		
		
		//关闭
		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			// Close returns to the list for the same type and the remembered page without saving
			// anything.
			Response.Redirect("WorkStateFrm.aspx?WorkStateType="+GetWorkStateType().ToString().Trim()+"&PageNum="+GetPageNum().ToString().Trim());
		}
	
		//修改文章信息
		private bool SaveWorkInfo(int WorkId)
		{
			//设置文章详细信息
			WebOffice.WorkStateService.WorkState Info=new WebOffice.WorkStateService.WorkState();
			// The update sends the id and the four text fields; Type is not set here, unlike the
			// insert.
			Info.WorkID=WorkId;
			Info.Caption=Captiontxt.Text.Trim();
			Info.Editer=Editertxt.Text.Trim();
			Info.EditOffice=EditOfficetxt.Text.Trim();
			Info.Content=Contenttxt.Text.TrimEnd();			
			
			WebOffice.WorkStateService.WorkStateService SrvWork=new WebOffice.WorkStateService.WorkStateService();
			SrvWork.Url=System.Configuration.ConfigurationSettings.AppSettings["WorkServiceUrl"].ToString();
			int Result=SrvWork.UpdateWorkStateInfo(Info);
			// Only a positive result from the service counts as saved.
			if(Result>0)
			{
				return true;
			}
			return false;			
		}

		//增加文章信息
		private bool InsertWorkInfo()
		{
			//设置文章详细信息
			WebOffice.WorkStateService.WorkState Info=new WebOffice.WorkStateService.WorkState();
			Info.Caption=Captiontxt.Text.Trim();
			Info.Editer=Editertxt.Text.Trim();			
			Info.EditOffice=EditOfficetxt.Text.Trim();
			Info.Content=Contenttxt.Text.TrimEnd();						
			// A new entry takes its type from the query string, so it lands under the list it was
			// opened from.
			Info.Type=GetWorkStateType();			
			
			WebOffice.WorkStateService.WorkStateService SrvWork=new WebOffice.WorkStateService.WorkStateService();
			SrvWork.Url=System.Configuration.ConfigurationSettings.AppSettings["WorkServiceUrl"].ToString();
			int Result=SrvWork.InsertWorkState2(Info);
			if(Result>0)
			{
				return true;
			}
			return false;
		}

		//保存并返回事件
		private void SaveBackBtn_Click(object sender, System.EventArgs e)
		{
			// Caption, editor and office are required while content may be empty; the error page
			// opens in a new window through script written into the response.
			if(Captiontxt.Text.Trim().Length==0 || Editertxt.Text.Trim().Length==0||EditOfficetxt.Text.Trim().Length==0 )
			{
				Response.Write("<script language=javascript>window.open('EmptyError.htm','错误','')</script>");	
				return;
			}
			int WorkId=GetWorkId();

			bool Result;
			// After an insert the list opens at page 1; after an update it returns to the
			// remembered page.
			if(WorkId==0)
			{
				Result=InsertWorkInfo();
				if(Result)
				{
					Response.Redirect("WorkStateFrm.aspx?WorkStateType="+GetWorkStateType().ToString().Trim()+"&PageNum=1",true);
				}
				else
				{
					Response.Write("<script language=javascript>window.open('SaveError.htm','错误','')</script>");	
				}
			}
			else
			{
				Result=SaveWorkInfo(WorkId);
				if(Result)
				{
					Response.Redirect("WorkStateFrm.aspx?WorkStateType="+GetWorkStateType().ToString().Trim()+"&PageNum="+GetPageNum().ToString().Trim(),true);
				}
				else
				{
					Response.Write("<script language=javascript>window.open('SaveError.htm','错误','')</script>");	
				}
			}		
		}

		//保存文章事件
		private void SaveBtn_Click(object sender, System.EventArgs e)
		{
			if(Captiontxt.Text.Trim().Length==0 || Editertxt.Text.Trim().Length==0 || EditOfficetxt.Text.Trim().Length==0 )
			{
				Response.Write("<script language=javascript>window.open('EmptyError.htm','错误','')</script>");	
				return;
			}

			// Save uses the same insert-or-update choice as Save-and-return but stays off the list
			// by going to SaveSuccess.htm.
			int WorkId=GetWorkId();

			bool Result;
			if(WorkId==0)
			{
				Result=InsertWorkInfo();
				if(Result)
				{
					Response.Redirect("SaveSuccess.htm",true);
				}
				else
				{
					Response.Write("<script language=javascript>window.open('SaveError.htm','错误','')</script>");	
				}
			}
			else
			{
				Result=SaveWorkInfo(WorkId);
				if(Result)
				{
					Response.Redirect("SaveSuccess.htm",true);
				}
				else
				{
					Response.Write("<script language=javascript>window.open('SaveError.htm','错误','')</script>");	
				}
			}
		}
}
}
