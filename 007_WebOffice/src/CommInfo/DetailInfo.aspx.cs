/*
 * Shows one person's details, chosen by the UserId query value. On the first request only, the job
 * and department drop-downs are filled, and then DisplayUserInfo loads the person and selects the
 * matching list items; the lists must already be filled when DisplayUserInfo searches them. On
 * postbacks the controls keep their values through posted data and view state, so nothing is
 * reloaded. The back button sends the browser to the address book for the department id that was
 * stored in DeptIdtxt on the first load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Configuration;
using WebOffice.UserWebService;
using WebOffice.SysManagerService;
using UserControl = WebOffice.UserWebService.UserControl;
using UserInfo = WebOffice.UserWebService.UserInfo;

namespace WebOffice.CommInfo
{
	public class DetailInfo : System.Web.UI.Page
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
		
		
	
		protected System.Web.UI.WebControls.Button BackBtn;
		protected System.Web.UI.WebControls.Image myPic;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox ManageAreatxt;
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

		/// <summary>
		/// Selected by position rather than by value, so the markup's first item must be the male
		/// entry and the second the other.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList SexList;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

		protected System.Web.UI.WebControls.DropDownList JobList;
		/// <summary>
		/// Keeps the person's department id across postbacks, so BackBtn_Click can read it even
		/// though DisplayUserInfo does not run again.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox DeptIdtxt;
		protected System.Web.UI.WebControls.DropDownList DeptList;

		public DetailInfo()
		{
			// Subscribing in the constructor makes Page_Init run InitializeComponent, which wires
			// the Load and button handlers.
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
	

            string SN = "YOUR-REGISTRATION-KEY";
            // Encoding.Default makes these bytes depend on the server's ANSI code page.
            byte[] key = Encoding.Default.GetBytes(SN);

            SysManagerService.SysManagerService SysService = new SysManagerService.SysManagerService();
            SysService.Url = (string) ConfigurationSettings.AppSettings["SysManagerServiceUrl"];

            int Flag = SysService.SelectOneInfo(key);

            // A result of 0 only writes the unregistered title; the page is still built either
            // way.
            if (Flag == 0)
            {
                Response.Write("<title>详细信息 - 正式版[未注册] - 请您购买注册，合法使用</title>");
            }

            // Filling only on the first request stops list items from being added again on each
            // postback and keeps the user's current selections.
            if (!IsPostBack)
			{
				// Both lists are filled before DisplayUserInfo, whose selection loops search their
				// items.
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		/// <summary>
		/// 获取选中的用户ID
		/// </summary>
		private int GetUserId() 
		{
			// Nothing catches errors here: a missing UserId throws NullReferenceException, and a
			// non-numeric one throws FormatException, so the request fails.
			int iUserId = Int32.Parse(Request.QueryString["UserId"].Trim());

			return iUserId; 
		}
		/// <summary>
		/// 绑定职务下拉列表
		/// </summary>
		private void DisplayJobList()
		{
			UserControl UserObj = new UserControl();
			UserObj.Url = (string) System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"];

			DataSet ds = UserObj.GetAllJobInfo(0,-1);

			foreach(DataRow myrow in ds.Tables["sp_select_JobInfo"].Rows)
			{
				if(!myrow.IsNull(0))
				{
					// The text is the job name and the value is the JobId, which DisplayUserInfo
					// compares against the user's JobID.
					ListItem Item = new ListItem(myrow["JobName"].ToString().Trim(),myrow["JobId"].ToString().Trim());
					this.JobList.Items.Add(Item);

				}	
			}
		}
		/// <summary>
		/// 绑定部门下拉列表
		/// </summary>
		private void DisplayDeptList()
		{
			UserControl UserObj = new UserControl();
			UserObj.Url = (string) System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"];

			DataSet ds = UserObj.GetAllDeptInfo(0,-1);

			foreach(DataRow myrow in ds.Tables["sp_select_DeptInfo"].Rows)
			{
				if(!myrow.IsNull(0))
				{
					// The value is the DeptId, which DisplayUserInfo compares against the user's
					// DeptID to choose the selected item.
					ListItem Item = new ListItem(myrow["DeptName"].ToString().Trim(),myrow["DeptId"].ToString().Trim());
					this.DeptList.Items.Add(Item);
				}	
			}
		}


		/// <summary>
		/// 表格数据绑定
		/// </summary>
		private void DisplayUserInfo()
		{
			int iUserId = GetUserId();

			UserInfo objUserInfo = new UserInfo();
			UserControl UserObj = new UserControl();
			UserObj.Url = (string) System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"];
			objUserInfo = UserObj.GetUserBasicInfo(iUserId);
			// The picture is not embedded; the browser requests it from myPicFrm.aspx, which
			// streams the bytes for the same user id.
			this.myPic.ImageUrl = "myPicFrm.aspx?UserId=" + iUserId.ToString();

			this.Nametxt.Text = objUserInfo.Name.Trim();
			this.DeptIdtxt.Text = objUserInfo.DeptID.ToString().Trim();

			// Any value other than exactly "男", including an empty one, selects the second item.
			if (objUserInfo.Sex == "男")
			{
				this.SexList.SelectedIndex = 0;
			}
			else
			{
				this.SexList.SelectedIndex = 1;
			}

			// A linear search on trimmed strings; if no item matches, the list keeps its default
			// selection.
			for (int i = 0; i < this.DeptList.Items.Count; i++)
			{
				if (DeptList.Items[i].Value.Trim() == objUserInfo.DeptID.ToString().Trim())
				{
					this.DeptList.SelectedIndex = i;
					break;
				}
			}

			for (int i = 0; i < this.JobList.Items.Count; i++)
			{
				if (JobList.Items[i].Value.Trim() == objUserInfo.JobID.ToString().Trim())
				{
					this.JobList.SelectedIndex = i;
					break;
				}
			}

			// These fields are trimmed, while the fields assigned below are shown as stored.
			this.OPtxt.Text = objUserInfo.OfficePhone.Trim();		
			this.HPtxt.Text = objUserInfo.HomePhone.Trim();
			this.Mobiletxt.Text = objUserInfo.Mobile.Trim();	
			this.Bptxt.Text = objUserInfo.BP.Trim();				
			this.HAtxt.Text = objUserInfo.HomeAddress.Trim();		
			this.OAtxt.Text = objUserInfo.OfficeAddress.Trim();	
			this.Emailtxt.Text = objUserInfo.Email.Trim();		
			this.Nicktxt.Text = objUserInfo.Nick.Trim();

			this.ManageAreatxt.Text = objUserInfo.ManageArea;
			this.Ranktxt.Text = objUserInfo.Rank;
			this.Nationtxt.Text = objUserInfo.Nation;
			this.NativePlacetxt.Text = objUserInfo.NativePlace;
			this.BirthDaytxt.Text = objUserInfo.BirthDay;
			this.BeginWorkTimetxt.Text = objUserInfo.BeginWorkTime;
			this.InPartytxt.Text = objUserInfo.InPary;
			this.EduLeveltxt.Text = objUserInfo.Edulevel;
			this.NowWorkTimetxt.Text = objUserInfo.NowWorkTime;
		}
	
		private void BackBtn_Click(object sender, System.EventArgs e)
		{
			// An empty DeptIdtxt gives an empty DeptId, which the address book treats as 0 and so
			// shows its first department.
			Response.Redirect("CommInfoMaster.aspx?DeptId=" + DeptIdtxt.Text.Trim());
		}
	}
}
