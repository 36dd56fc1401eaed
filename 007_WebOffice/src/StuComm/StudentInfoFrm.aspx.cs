/*
 * Student page for viewing and editing one's own record. Page_Load sends visitors without the
 * session flag back to login, and only on first load fills the form through the IdCardService
 * proxy, keyed by the session user name. Department and job ids are resolved to names by separate
 * calls, and saving is disabled when DelMark is non-zero. SaveBtn_Click validates the name and
 * resume, copies the form into a StudentInfo and submits it with the same fixed code bytes.
 */
namespace WebOffice.StuComm {
  	using System;
  	using System.Data;
  	using System.Web;
  	using System.Text;
  	using System.Web.UI.WebControls;
  	using System.Web.UI.HtmlControls;
	using System.Configuration;

	/// <summary>
	/// 学生端信息查看与修改环境
	/// </summary>

	public class StudentInfoFrm : System.Web.UI.Page {

		#region 私有静态变量，用于校验

		/// <summary>
		/// Shared by all four service calls below and encoded with Encoding.Default before each
		/// use.
		/// </summary>
		private const string PWD="8EEEA2B4-7AE3-48bf-BCDB-ADB7F057FE24";

		#endregion

		#region 控件定义

		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Nametxt;
		protected System.Web.UI.WebControls.Label SexLabel;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Agetxt;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Depttxt;
		protected System.Web.UI.WebControls.TextBox Jobtxt;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox Balancetxt;
		protected System.Web.UI.WebControls.TextBox Addresstxt;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox Phonetxt;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox Mobiletxt;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Bptxt;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Emailtxt;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox HomePagetxt;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox Resumetxt;
		protected System.Web.UI.WebControls.Button SaveBtn;
		protected System.Web.UI.WebControls.DropDownList SexList;
		protected System.Web.UI.WebControls.Label StateLabel;

		#endregion

		// 构造
		public StudentInfoFrm() {
			Page.Init += new System.EventHandler(Page_Init);
		}

		// 页面加载
		private void Page_Load(object sender, System.EventArgs e) {

			// 检测是否有合法Session
			if (Session["StudentOk"]==null||Session["StudentOk"].ToString().Trim()=="") {
				// Redirect ends the response by default, so the display below is not reached for
				// such visitors.
				Response.Redirect("StuLoginFrm.aspx");
			}

			// 显示数据
			if (!IsPostBack) {
				// Filling the form only on first load keeps posted values; refilling on a save
				// postback would overwrite the user's edits before SaveBtn_Click reads them.
				DisplayStuInfo();
			}

		}

		// 中间代码
		private void Page_Init(object sender, System.EventArgs e) {
			InitializeComponent();
		}

		// 关联事件
		private void InitializeComponent() {    
			this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		// ------------------------

		#region 本页面引用的函数

		// 显示学生的基本信息
		private void DisplayStuInfo() {

			// 获取学生的学号
			string studentnum=Session["UserName"].ToString().Trim().ToUpper();

			// 检索该学生的信息

			// 初始化调用服务
			WebOffice.IdCardService.IdCardService idcard=new WebOffice.IdCardService.IdCardService();
			idcard.Url=ConfigurationSettings.AppSettings["IdCardServiceUrl"].ToString();

			// 转换校验码
			byte[] PwdBuf=Encoding.Default.GetBytes(PWD);

			// 执行检索操作
			DataSet ds=idcard.SelectStudent(1,studentnum,0,PwdBuf);

			// 读取学生的基本信息
			foreach (DataRow row in ds.Tables["sp_select_Student"].Rows) {
				// Every row with a non-null first column overwrites the controls, so if several
				// rows match, the last one wins; rows with a null first column are skipped.
				if (!row.IsNull(0)) {
					Nametxt.Text=row["StuName"].ToString().Trim();
					string sex=row["Sex"].ToString().Trim();
					if (sex=="男") {
						// Only an exact match of the trimmed value selects the first item;
						// anything else, including an empty value, selects the second.
						SexList.SelectedIndex=0;
					} else {
						SexList.SelectedIndex=1;
					}
					Agetxt.Text=row["Age"].ToString().Trim();
					// Int32.Parse throws if DeptId is null, because a null value converts to an
					// empty string.
					int deptid=Int32.Parse(row["DeptId"].ToString().Trim());
					DataSet ds1=idcard.SelectDeptInfo(1,deptid,PwdBuf);
					foreach (DataRow row1 in ds1.Tables["sp_select_DeptInfo"].Rows) {
						if (!row1.IsNull(0)) {
							Depttxt.Text=row1["DeptName"].ToString().Trim();
							// Stops at the first department row with a non-null first column; if
							// there is none, Depttxt keeps its previous text.
							break;
						}
					}
					int jobid=Int32.Parse(row["JobId"].ToString().Trim());
					DataSet ds2=idcard.SelectJobInfo(1,jobid,PwdBuf);
					foreach (DataRow row2 in ds2.Tables["sp_select_JobInfo"].Rows) {
						if (!row2.IsNull(0)) {
							Jobtxt.Text=row2["JobName"].ToString().Trim();
							break;
						}
					}
					Addresstxt.Text=row["Address"].ToString().Trim();
					Phonetxt.Text=row["Phone"].ToString().Trim();
					Mobiletxt.Text=row["Mobile"].ToString().Trim();
					Bptxt.Text=row["Bp"].ToString().Trim();
					HomePagetxt.Text=row["HomePage"].ToString().Trim();
					Emailtxt.Text=row["Email"].ToString().Trim();
					Balancetxt.Text=row["Balance"].ToString().Trim();
					Resumetxt.Text=row["Resume"].ToString().Trim();
					int delmark=Int32.Parse(row["DelMark"].ToString().Trim());
					// A mark of zero enables saving; any other mark, for example 1, disables the
					// button so that no update can be posted.
					if (delmark==0) {
						SaveBtn.Enabled=true;
						StateLabel.Text="当前状态: 未挂失";
					} else {
						SaveBtn.Enabled=false;
						StateLabel.Text="当前状态: 已挂失 (只有在未挂失的情况下才能修改信息)";
					}
				}
			}

		}

		// 修改学生的基本信息
		private void SaveBtn_Click(object sender, System.EventArgs e) {

			// 检询简历长度，是否超过规定的300文字
			// 检测姓名是否为空
			if (Resumetxt.Text.TrimEnd((char[])null).Length>300 || Nametxt.Text.Trim().Length==0) {
				// Passing true ends the response, so no update is sent for invalid input.
				Response.Redirect("ResumeError.htm",true);
				return;
			}

			// 更新学生上载的信息
			WebOffice.IdCardService.StudentInfo info=new WebOffice.IdCardService.StudentInfo();
			info.StuNum=Session["UserName"].ToString().Trim().ToUpper();
			info.StuName=Nametxt.Text.Trim();
			info.Sex=SexList.Items[SexList.SelectedIndex].Text.Trim();
			info.Address=Addresstxt.Text.Trim();
			info.Age=Agetxt.Text.Trim();
			info.Bp=Bptxt.Text.Trim();
			info.Phone=Phonetxt.Text.Trim();
			info.Mobile=Mobiletxt.Text.Trim();
			info.Email=Emailtxt.Text.Trim();

			// 简历内容充许为空，记录TEXT值
			info.Resume=Resumetxt.Text.TrimEnd((char[])null);
			info.HomePage=HomePagetxt.Text.Trim();

			// 初始化调用服务
			WebOffice.IdCardService.IdCardService idcard=new WebOffice.IdCardService.IdCardService();
			idcard.Url=ConfigurationSettings.AppSettings["IdCardServiceUrl"].ToString();

			// 转换校验码
			byte[] PwdBuf=Encoding.Default.GetBytes(PWD);
			int result=idcard.UpdateStudentSelf(info,PwdBuf);

			// 修改成功后，显示示意页面
			if (result>0) {
				Response.Write("<script language=javascript>window.open('ModifySuccess.htm','成功','');</script>");
			}

		}

		#endregion

	}
}
