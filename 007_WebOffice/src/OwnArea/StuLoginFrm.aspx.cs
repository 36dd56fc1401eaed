/*
 * Student login page. On each load, including postbacks, it sends a fixed code as bytes to a
 * management service and writes an unregistered notice into the title when the reply is zero. The
 * login button checks the credentials through a user service and, on a positive reply, stores the
 * id, name and a flag in session, then redirects.
 */
namespace WebOffice.OwnArea {
  	using System;
  	using System.Data;
  	using System.Web;
  	using System.Text;
  	using System.Web.UI.WebControls;
  	using System.Web.UI.HtmlControls;
	using System.Configuration;

	/// <summary>
	/// 学生登录:调用UserWebService服务，验证学生的登录
	/// </summary>
	public class StuLoginFrm : System.Web.UI.Page {
		protected System.Web.UI.WebControls.TextBox Pwdtxt;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox Usertxt;
		protected System.Web.UI.WebControls.Button LoginBtn;
		protected System.Web.UI.WebControls.Button CloseBtn;
		protected System.Web.UI.WebControls.Label Label1;

		// 构造
		public StuLoginFrm() {
			Page.Init += new System.EventHandler(Page_Init);
		}

		// 页面加载 - 验证服务器端授权合法性
		private void Page_Load(object sender, System.EventArgs e) {

			// 首先确认是否具有使用授权
			String PWD="8EEEA2B4-7AE3-48bf-BCDB-ADB7F057FE24";
			// Encoding.Default uses the server's ANSI code page, so the bytes sent depend on that
			// setting.
			byte[] PwdBuf=Encoding.Default.GetBytes(PWD);

			// 调用SysManagerService是安全社区管理服务
			WebOffice.SysManagerService.SysManagerService syslink=new WebOffice.SysManagerService.SysManagerService();
			// The endpoint comes from configuration; if the key is absent, the indexer returns
			// null and ToString throws.
			syslink.Url=ConfigurationSettings.AppSettings["SysManagerServiceUrl"].ToString();

			// 执行判定
			int valid=syslink.SelectOneInfo(PwdBuf);
			if (valid==0) {
				Response.Write("<title>学生社区 - 正式版[未注册] - 请您购买注册，合法使用</title>");
				// Returning ends only this handler; the page still renders and button events still
				// run.
				return;
			}

		}

		// 中间代码
		private void Page_Init(object sender, System.EventArgs e) {
			InitializeComponent();
		}

		// 关联事件
		private void InitializeComponent() {
			this.LoginBtn.Click += new System.EventHandler(this.LoginBtn_Click);
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}

		// ------------------

		#region 响应函数

		// 确认登录
		private void LoginBtn_Click(object sender, System.EventArgs e) {

			// 检测输入合法性
			if (Usertxt.Text.Trim().Length==0) {
				// A blank user name ends the click silently, with no message and no service call.
				return;
			}

			// 初始化UserControl服务功能
			WebOffice.UserWebService.UserControl control=new WebOffice.UserWebService.UserControl();
			control.Url=ConfigurationSettings.AppSettings["UserWebServiceUrl"].ToString();
			byte[] PwdBuf=Encoding.Default.GetBytes(Pwdtxt.Text);
			// The user name is upper-cased and trimmed before checking, but the password is
			// encoded untrimmed.
			int result=control.CheckStuLogin(Usertxt.Text.ToUpper().Trim(),PwdBuf);

			// 如果x>0，则验证成功，否则验证失败
			if (result>0) {

				//记录用户ID和姓名
				Session["UserId"]=result.ToString().Trim();
				// Session keeps the trimmed name without upper-casing; StudentInfoFrm upper-cases
				// it again when it uses it.
				Session["UserName"]=Usertxt.Text.Trim();
				Session["StudentOK"]="TRUE";

				Response.Redirect("Student.aspx");

			} else {
				Response.Write("<script language=javascript>window.open('LoadError.htm','登录失败','');</script>");
			}

		}

		// 关闭登录框
		private void CloseBtn_Click(object sender, System.EventArgs e) {
			Response.Write("<script language=javascript>window.close();</script>");
		}

		#endregion

	}
}
