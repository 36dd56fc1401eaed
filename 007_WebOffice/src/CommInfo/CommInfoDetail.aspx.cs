/*
 * Lets a logged-in teacher view and edit their own profile. On the first request, Page_Load fills
 * the job and department drop-downs from the user web service and then loads the user's record.
 * That record picks list entries by matching ids, so both lists must be filled before
 * DisplayUserInfo runs. The user id comes from Session["UserId"]. SaveBtn_Click checks the name,
 * has ModifyUserInfo copy every field into a new UserInfo object and send it, and reports the
 * outcome by opening a success or error window. The photo is shown through PicFrm and replaced on
 * the UpLoadPic page.
 */
namespace WebOffice.CommInfo
{
	using System;
	
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Configuration;
	
	/// <summary>
	///用户基本信息修改类..
	/// </summary>
	public class CommInfoDetail : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label ResultLabel;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Bptxt;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Mobiletxt;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.TextBox HPtxt;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox OPtxt;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Nametxt;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.TextBox HAtxt;
		protected System.Web.UI.WebControls.TextBox OAtxt;
		protected System.Web.UI.WebControls.TextBox Emailtxt;
		protected System.Web.UI.WebControls.TextBox Nicktxt;
		protected System.Web.UI.WebControls.DropDownList JobList;
		protected System.Web.UI.WebControls.Button SaveBtn;
		protected System.Web.UI.WebControls.Image myPic;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Ranktxt;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Nationtxt;
		protected System.Web.UI.WebControls.Label Label16;
		protected System.Web.UI.WebControls.TextBox NativePlacetxt;
		protected System.Web.UI.WebControls.Label Label17;
		protected System.Web.UI.WebControls.TextBox BirthDaytxt;
		protected System.Web.UI.WebControls.Label Label20;
		protected System.Web.UI.WebControls.TextBox BeginWorkTimetxt;
		protected System.Web.UI.WebControls.Label Label18;
		protected System.Web.UI.WebControls.TextBox NowWorkTimetxt;
		protected System.Web.UI.WebControls.Label Label19;
		protected System.Web.UI.WebControls.TextBox InPartytxt;
		protected System.Web.UI.WebControls.Label Label21;
		protected System.Web.UI.WebControls.TextBox EduLeveltxt;
		protected System.Web.UI.WebControls.DropDownList SexList;
		protected System.Web.UI.WebControls.Button UpLoadPicBtn;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox ManageAreatxt;
		protected System.Web.UI.WebControls.DropDownList DeptList;

		/// <summary>
		/// Hooks Page_Init in the constructor so that InitializeComponent attaches the button and
		/// Load handlers before the page's Load event fires.
		/// </summary>
		public CommInfoDetail()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing or blank TeacherOk session value means no login; the redirect ends the
			// request, so nothing below runs.
			if(((Session["TeacherOk"]==null) || (Session["TeacherOk"].ToString().Trim()=="")))
			{
				Response.Redirect("~/OwnArea/TeacherLoginFrm.aspx");										
				return ;
			}
			// Lists and fields are filled only on the first request. On a postback they keep their
			// posted values from view state, and reloading would add duplicate list items and
			// overwrite the user's edits.
			if(!IsPostBack)
			{
				DisplayJobList();
				DisplayDeptList();
				DisplayUserInfo();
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.UpLoadPicBtn.Click += new System.EventHandler(this.UpLoadPicBtn_Click);
			this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		/// <summary>
		/// 得到用户ID
		/// </summary>
		/// <returns>用户ID</returns>
		private int GetUserId()
		{
			// Response.Redirect with true ends the request, so a caller never goes on with this
			// default of 0 when the session holds no id.
			int iUserId=0;
			if((Session["UserId"]==null) || (Session["UserId"].ToString().Trim()=="") )
			{
				Response.Redirect("CommInfoMaster.aspx",true);
			}
			else
			{
				// int.Parse throws on a non-numeric session value, and nothing here catches it.
				iUserId=int.Parse(Session["UserId"].ToString().Trim());
			}
			return iUserId;
		}

		/// <summary>
		/// 加载职称
		/// </summary>
		private void DisplayJobList()
		{
			// Each display method builds its own service proxy and points it at the
			// UserWebServiceUrl setting from the configuration file.
			WebOffice.UserWebService.UserControl wsJobInfo=new WebOffice.UserWebService.UserControl();
			wsJobInfo.Url=System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();
			DataSet lstDataSet=wsJobInfo.GetAllJobInfo(0,-1);
			//加载(职称)
			ListItem newItem;
			// Rows are read from the DataSet table named sp_select_JobInfo; if no table has that
			// name, Tables returns null and this line throws.
			foreach(DataRow MyRow in lstDataSet.Tables["sp_select_JobInfo"].Rows)
			{
				// Rows with a null first column are skipped. Every other row becomes an item that
				// shows JobName and carries JobId as its value, which DisplayUserInfo matches and
				// ModifyUserInfo parses back.
				if(!MyRow.IsNull(0))
				{
					newItem=new ListItem(MyRow["JobName"].ToString().Trim(),MyRow["JobId"].ToString().Trim());
					this.JobList.Items.Add(newItem);
				}
			}		
		}


		/// <summary>
		/// 加载部门选择列表
		/// </summary>
		private void DisplayDeptList()
		{
			WebOffice.UserWebService.UserControl wsDeptInfo=new WebOffice.UserWebService.UserControl();
			wsDeptInfo.Url=System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();
			DataSet lstDataSet=wsDeptInfo.GetAllDeptInfo(0,-1);
			//加载
			ListItem newItem;
			// Same pattern as the job list, with DeptName as the text and DeptId as the value,
			// read from the sp_select_DeptInfo table.
			foreach(DataRow MyRow in lstDataSet.Tables["sp_select_DeptInfo"].Rows)
			{
				if(!MyRow.IsNull(0))
				{
					//获得<过滤进入>部门
					newItem=new ListItem(MyRow["DeptName"].ToString().Trim(),MyRow["DeptId"].ToString().Trim());
					this.DeptList.Items.Add(newItem);
				}
			}		
		}
		/// <summary>
		/// 显示用户基本信息
		/// </summary>
		private void DisplayUserInfo()
		{
			//基本信息
			int iUserID=this.GetUserId();
			WebOffice.UserWebService.UserInfo wsUserInfo=new WebOffice.UserWebService.UserInfo();
			WebOffice.UserWebService.UserControl SrvUser=new WebOffice.UserWebService.UserControl();
			SrvUser.Url=System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();
			// The whole record is fetched in one call, and the rest of the method copies it into
			// the controls.
			wsUserInfo=SrvUser.GetUserBasicInfo(iUserID);
			Nametxt.Text=wsUserInfo.Name.Trim();
			// Any Sex value other than 男 selects index 1, so the markup must list the matching
			// option first and the other one second.
			if(wsUserInfo.Sex=="男")
				this.SexList.SelectedIndex=0;
			else
				this.SexList.SelectedIndex=1;
			//查找该部门
			for(int i=0;i<this.DeptList.Items.Count;i++)
			{
				// Values are compared as trimmed strings; for example, DeptID 7 selects the item
				// whose value is "7". With no match the list keeps its default selection, and the
				// next save writes that selection back.
				if(this.DeptList.Items[i].Value.Trim()==wsUserInfo.DeptID.ToString().Trim())
				{
					this.DeptList.SelectedIndex=i;
					break;
				}
			}
			//查找该职称
			for(int i=0;i<this.JobList.Items.Count;i++)
			{
				// Same lookup for the job title, matching JobID against the item values loaded by
				// DisplayJobList.
				if(this.JobList.Items[i].Value.Trim()==wsUserInfo.JobID.ToString().Trim())
				{
					this.JobList.SelectedIndex=i;
					break;
				}
			}
			// The contact fields are trimmed on display, while the extra fields below are copied
			// as they arrive.
			OPtxt.Text=wsUserInfo.OfficePhone.Trim();
			HPtxt.Text=wsUserInfo.HomePhone.Trim();
			Mobiletxt.Text=wsUserInfo.Mobile.Trim();
			Bptxt.Text=wsUserInfo.BP.Trim();
			HAtxt.Text=wsUserInfo.HomeAddress.Trim();
			OAtxt.Text=wsUserInfo.OfficeAddress.Trim();
			Emailtxt.Text=wsUserInfo.Email.Trim();
			Nicktxt.Text=wsUserInfo.Nick.Trim();

			//更多信息
			this.ManageAreatxt.Text=wsUserInfo.ManageArea;
			this.Ranktxt.Text=wsUserInfo.Rank;
			this.Nationtxt.Text=wsUserInfo.Nation;
			this.NativePlacetxt.Text=wsUserInfo.NativePlace;
			this.BirthDaytxt.Text=wsUserInfo.BirthDay;
			this.BeginWorkTimetxt.Text=wsUserInfo.BeginWorkTime;
			this.InPartytxt.Text=wsUserInfo.InPary;
			this.EduLeveltxt.Text=wsUserInfo.Edulevel;
			this.NowWorkTimetxt.Text=wsUserInfo.NowWorkTime;

			//图片信息
			myPic.ImageUrl="picfrm.aspx?UserId="+GetUserId().ToString();

		}

		/// <summary>
		/// 更新数据库
		/// </summary>
		private bool ModifyUserInfo()
		{
			//基本资料
			WebOffice.UserWebService.UserInfo wsUserInfo=new WebOffice.UserWebService.UserInfo();
			// Builds a new record instead of changing the fetched one, so any field not set here
			// keeps whatever a new UserInfo holds when it is sent.
			wsUserInfo.UserID=GetUserId();
			wsUserInfo.Name=Nametxt.Text;
			// Sex is saved as the selected item's text, not its value; that is the same string
			// DisplayUserInfo compares with 男.
			wsUserInfo.Sex=SexList.Items[SexList.SelectedIndex].Text.Trim();
			// JobID is parsed as a 16-bit integer and DeptID as a 32-bit one, so a job value
			// outside the Int16 range makes Convert.ToInt16 throw.
			wsUserInfo.JobID=Convert.ToInt16(JobList.Items[JobList.SelectedIndex].Value.Trim());
			wsUserInfo.OfficePhone=OPtxt.Text.Trim();
			wsUserInfo.HomePhone=HPtxt.Text.Trim();
			wsUserInfo.Mobile=Mobiletxt.Text.Trim();
			wsUserInfo.BP=Bptxt.Text.Trim();
			wsUserInfo.DeptID=Convert.ToInt32(DeptList.Items[DeptList.SelectedIndex].Value.Trim());
			wsUserInfo.HomeAddress=HAtxt.Text.Trim();
			wsUserInfo.OfficeAddress=OAtxt.Text.Trim();
			wsUserInfo.Email=Emailtxt.Text.Trim();
			wsUserInfo.Nick=Nicktxt.Text.Trim();
			//更多信息
			wsUserInfo.ManageArea=this.ManageAreatxt.Text.Trim();
			wsUserInfo.Rank=this.Ranktxt.Text.Trim();
			wsUserInfo.Nation=this.Nationtxt.Text.Trim();
			wsUserInfo.NativePlace=this.NativePlacetxt.Text.Trim();
			wsUserInfo.BirthDay=this.BirthDaytxt.Text.Trim();
			wsUserInfo.BeginWorkTime=this.BeginWorkTimetxt.Text.Trim();
			wsUserInfo.InPary=this.InPartytxt.Text.Trim();
			wsUserInfo.Edulevel=this.EduLeveltxt.Text.Trim();
			wsUserInfo.NowWorkTime=this.NowWorkTimetxt.Text.Trim();
			//ReturnValue
			WebOffice.UserWebService.UserControl wsUserStruInfo=new WebOffice.UserWebService.UserControl();
			wsUserStruInfo.Url=System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();
			// The service's boolean is passed straight back, and SaveBtn_Click treats true as
			// success.
			bool boolResult=wsUserStruInfo.ModifyUserInfo(wsUserInfo);
			return boolResult;
		}

		private void SaveBtn_Click(object sender, System.EventArgs e)
		{
			// A blank name stops the save before any service call and shows the message in
			// ResultLabel.
			if(this.Nametxt.Text.Trim().Length==0)
			{//姓名不为空
				this.ResultLabel.Text="出错啦:姓名不能为空。";
				return;
			}

			bool boolResult=this.ModifyUserInfo();
			if(boolResult)
			{//修改成功
				// Refreshes the session's UserName so later pages use the edited name.
				this.Session["UserName"]=Nametxt.Text.Trim();
				// Response.Write puts the script ahead of the page markup, so the pop-up opens
				// while the form is still shown.
				Response.Write("<script language=javascript>window.open('ModifySuccess.htm','成功','');</script>");
				return;
			}
			else
			{//修改失败
				Response.Write("<script language=javascript>window.open('WriteError.htm','错误','');</script>");
				return;
			}
		}

		private void UpLoadPicBtn_Click(object sender, System.EventArgs e)
		{
			// The photo is changed on a separate page, which returns here after a successful
			// upload.
			Response.Redirect("UpLoadPic.aspx");
		}
	}
}
