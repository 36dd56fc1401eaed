/*
 * Adds one entry to the signed-in teacher's personal address book through the OwnWorkService web
 * service. Load requires the TeacherOk session flag and resets the form only on the first request,
 * so values survive postbacks. Both save buttons check page validity, then call AppendManInfo.
 * That method reads the user id from session, copies the trimmed form fields into a PersonInfo and
 * returns the service result. Any value above zero counts as success. One button then shows a
 * success page; the other returns to the contact list. The append button just clears the form for
 * another entry.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebOffice.OwnWorkService; 

namespace WebOffice.OwnArea
{
	/// <summary>
	/// AppendOwnCommInfo 的摘要说明。
	/// </summary>
	public class AppendOwnCommInfo : System.Web.UI.Page
	{
		#region "Variables"

		protected System.Web.UI.WebControls.Button BackBtn;
		protected System.Web.UI.WebControls.Button SaveBackBtn;
		protected System.Web.UI.WebControls.Button SaveBtn;
		protected System.Web.UI.WebControls.TextBox Emailtxt;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox Bptxt;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox Mobiletxt;
		protected System.Web.UI.WebControls.Label Label15;
		protected System.Web.UI.WebControls.TextBox HPtxt;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox OPtxt;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox HomeAddrtxt;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox HomePagetxt;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox CompanyAddrtxt;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox CompanyNametxt;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox Jobtxt;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DropDownList SexList;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox Nametxt;
		protected System.Web.UI.WebControls.Button AppendBtn;
		protected System.Web.UI.WebControls.Label Label1;
		#endregion

		#region "Events Handle"
		public AppendOwnCommInfo()
		{
			// Hooks Page_Init here so InitializeComponent wires the button and Load handlers
			// before Load fires.
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if((Session["TeacherOk"] == null)||(Session["TeacherOk"].ToString().Trim() == ""))
			{
				Response.Redirect("~/OwnArea/TeacherLoginFrm.aspx");
			}

			// Written straight into the response ahead of the page's rendered markup.
			Response.Write("<title>教师社区</title>");
			if(!this.IsPostBack)
			{
				// Only on the first request; on postbacks Refresh would overwrite what the user
				// typed.
				this.Refresh();
			}
		}

		#region Web Form 设计器生成的代码
		private void Page_Init(object sender, System.EventArgs e)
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
			this.AppendBtn.Click += new System.EventHandler(this.AppendBtn_Click);
			this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
			this.SaveBackBtn.Click += new System.EventHandler(this.SaveBackBtn_Click);
			this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		/// <summary>
		/// 返回USERID
		/// </summary>
		/// <returns></returns>
		private int GetUserId()
		{
			int nUserId = 0;
			if((Session["UserId"] == null)||(Session["UserId"].ToString().Trim() == ""))
			{
				// Redirect ends the request here, so callers only receive a parsed id.
				Response.Redirect("LoadFirst.htm");
			}
			else
			{
				nUserId = Int32.Parse(Session["UserId"].ToString().Trim());
			}
			return nUserId;
		}

		/// <summary>
		/// 返回上一个界面
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BackBtn_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("OwnCommInfo.aspx");
		}


		/// <summary>
		/// 保存添加的个人通讯录
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SaveBtn_Click(object sender, System.EventArgs e)
		{
			// Stops on failed page validators; postback validation has run by the time click
			// handlers fire.
			if(!this.Page.IsValid) 
			{
				return;
			}

			int ret = AppendManInfo();
			// A result above zero is treated as success; anything else goes to the shared error
			// page.
			if(ret>0)
			{
				Response.Redirect("AddSuccess.htm",true);
			}
			else
			{
				Response.Redirect("WriteError1.htm",true);
			}
		}

		/// <summary>
		/// 添加人员信息
		/// </summary>
		/// <returns></returns>
		private int AppendManInfo()
		{
			int nUserId = GetUserId();

			PersonInfo personInfo = new PersonInfo();
			// A new proxy is built per call, with its endpoint taken from the OwnWorkServiceUrl
			// app setting.
			OwnWorkService.OwnWorkService Work=new OwnWorkService.OwnWorkService();
			Work.Url = System.Configuration.ConfigurationSettings.AppSettings["OwnWorkServiceUrl"].Trim();
			
			personInfo.UserID = nUserId;
			personInfo.Name = Nametxt.Text.Trim();
			// Stores the displayed text of the selected sex item, not its value.
			personInfo.sex = this.SexList.Items[this.SexList.SelectedIndex].Text.Trim();
			personInfo.job = Jobtxt.Text.Trim();
			personInfo.CompanyName = CompanyNametxt.Text.Trim();
			personInfo.CompanyAddress = CompanyAddrtxt.Text.Trim();
			personInfo.CompanyHomePage = HomePagetxt.Text.Trim();
			personInfo.HomeAddress = HomeAddrtxt.Text.Trim();
			personInfo.OfficePhone = OPtxt.Text.Trim();
			personInfo.HomePhone = HPtxt.Text.Trim();
			personInfo.Mobile = Mobiletxt.Text.Trim();
			personInfo.Bp = Bptxt.Text.Trim();
			personInfo.EMail = Emailtxt.Text.Trim();
			
			int ret = Work.AppendPersonCommInfo(personInfo);
			return ret;
		}

		/// <summary>
		/// Saves like SaveBtn_Click, but on success returns to the contact list instead of the
		/// success page.
		/// </summary>
		private void SaveBackBtn_Click(object sender, System.EventArgs e)
		{
			if(!this.Page.IsValid) 
			{
				return;
			}
			
			int ret = AppendManInfo();
			if(ret>0)
			{
				Response.Redirect("OwnCommInfo.aspx");
			}
			else
			{
				Response.Redirect("WriteError1.htm",true);
			}
		}

		/// <summary>
		/// 刷新
		/// </summary>
		private void Refresh()
		{
			// Sets a placeholder name and selects the first sex item; every other field is
			// emptied.
			Nametxt.Text = "新添姓名";
			SexList.SelectedIndex = 0;
			Jobtxt.Text = "";
			CompanyNametxt.Text = "";
			CompanyAddrtxt.Text = "";
			HomePagetxt.Text = "";
			HomeAddrtxt.Text = "";
			OPtxt.Text = "";
			HPtxt.Text = "";
			Mobiletxt.Text = "";
			Bptxt.Text = "";
			Emailtxt.Text = "";
		}

		#endregion

		private void AppendBtn_Click(object sender, System.EventArgs e)
		{
			// Resets the form without saving anything already entered.
			this.Refresh();
			return;
		}

	}
}
