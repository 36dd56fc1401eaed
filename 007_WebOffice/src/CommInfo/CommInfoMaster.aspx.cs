/*
 * Builds the public address-book page, with department links across the top, company contact rows,
 * and a staff table for one department. Page_Load first asks the system service whether the
 * product is registered, then calls AddDeptInfo, which picks the department from the DeptId query
 * value or falls back to the first one. That department id is then passed to UserListDataBind, so
 * AddDeptInfo must run first. Each data helper creates its own web-service proxy, with the address
 * read from the UserWebServiceUrl app setting. Both tables are cleared and rebuilt on every
 * request, postbacks included.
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

namespace WebOffice.CommInfo
{
	public class CommInfoMaster : System.Web.UI.Page
	{
	
	
		/// <summary>
		/// Filled only by CompanyListDataBind, with one row per company record that has a non-null
		/// first column.
		/// </summary>
		protected System.Web.UI.WebControls.Table CompanyTable;

		/// <summary>
		/// Holds, in order, a header row, one row per user and then blank padding rows, so the row
		/// count minus one is the number of people.
		/// </summary>
		protected System.Web.UI.WebControls.Table UserTable;
		/// <summary>
		/// Receives the raw HTML of the department links built by AddDeptInfo; a Label renders its
		/// Text unencoded, which is why names and hrefs are encoded before they are put into that
		/// HTML.
		/// </summary>
		protected System.Web.UI.WebControls.Label LinkLabel;
		protected System.Web.UI.WebControls.Label NumLabel;

		public CommInfoMaster()
		{
			// Subscribing in the constructor makes Page_Init run InitializeComponent, which is
			// what attaches Page_Load.
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{

			string SN = "YOUR-REGISTRATION-KEY";
			// Encoding.Default is the server's ANSI code page, so the key bytes sent to the
			// service depend on the machine's locale settings.
			byte[] key = Encoding.Default.GetBytes(SN);

			SysManagerService.SysManagerService SysService = new SysManagerService.SysManagerService();
			SysService.Url = (string) ConfigurationSettings.AppSettings["SysManagerServiceUrl"];

			int Flag = SysService.SelectOneInfo(key);

			// A result of 0 only adds the unregistered title; the rest of the page is still built
			// either way.
			if (Flag == 0)
			{
				Response.Write("<title>公共通讯录 - 正式版[未注册] - 请您购买注册，合法使用</title>");
			}
			
			// Must run before UserListDataBind because it turns a missing DeptId into the id of
			// the first department.
			int iDeptId = AddDeptInfo();

			CompanyListDataBind();

			UserListDataBind(iDeptId); 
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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		

		/// <summary>
		/// 获取选中的部门ID
		/// </summary>
		private int GetDeptId() 
		{
			// 0 means no department was requested, and AddDeptInfo treats it that way.
			int iDeptId = 0;
			try
			{
				// A missing key makes Trim throw NullReferenceException, and text such as "abc" or
				// a value beyond Int32 makes Parse throw; every one of these lands in the catch
				// below.
				iDeptId = Int32.Parse(Request.QueryString["DeptId"].Trim());
			}
			catch
			{
				iDeptId = 0;
			}

			return iDeptId;

		}

		/// <summary>
		/// 绑定单位信息列表
		/// </summary>
		private void CompanyListDataBind()
		{
			// Clearing first means the table holds only the rows built by this call.
			CompanyTable.Rows.Clear();

			UserControl UserObj = new UserControl();
			UserObj.Url = (string) System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"];

			DataSet ds = UserObj.GetComanpyInfo();

			this.CompanyTable.Style.Add("BORDER-STYLE", "none");

			// The table is looked up by name; if the returned DataSet has no table with that name,
			// the indexer yields null and the loop throws.
			foreach(DataRow myrow in ds.Tables["sp_select_CompanyInfo"].Rows)
			{
				if(!myrow.IsNull(0))
				{
					//创建行
					TableRow myrow0=new TableRow();
					myrow0.Height=20;
					myrow0.ForeColor = Color.Black;
					//创建列 地址
					TableCell mycell00=new TableCell();
					// The three cell widths of 60, 20 and 20 percent add up to the full row.
					mycell00.Width = Unit.Percentage(60);
					mycell00.Text="单位地址：" + HttpUtility.HtmlEncode(myrow["Address"].ToString().Trim());
					mycell00.HorizontalAlign=HorizontalAlign.Left;
					//将创建的列放入行中
					myrow0.Cells.Add(mycell00);
					//创建列 电话
					TableCell mycell01=new TableCell();
					mycell01.Width = Unit.Percentage(20);
					mycell01.HorizontalAlign=HorizontalAlign.Right;
					mycell01.Text="电话：" + HttpUtility.HtmlEncode(myrow["Phone"].ToString().Trim());
					//将创建的列放入行中
					myrow0.Cells.Add(mycell01);
					//创建列 传真
					TableCell mycell02=new TableCell();
					mycell02.Width = Unit.Percentage(20);
					mycell02.HorizontalAlign=HorizontalAlign.Center;
					mycell02.Text="传真：" + HttpUtility.HtmlEncode(myrow["Fax"].ToString().Trim());
					//将创建的列放入行中
					myrow0.Cells.Add(mycell02);

					//将创建的行放入表格中
					CompanyTable.Rows.Add(myrow0);
				}

			}

		}
		/// <summary>
		/// 添加部门信息
		/// </summary>
		private int AddDeptInfo()
		{
			UserControl UserObj = new UserControl();
			UserObj.Url = (string) System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"];

			// If the first table is empty, the method returns 0 without setting LinkLabel, and the
			// user table is then loaded for department 0.
			DataSet ds = UserObj.GetAllDeptInfo(0,-1);
			if (ds.Tables[0].Rows.Count < 1)
			{
				return 0;
			}

			string strLink = "";

			// Counts only rows with a non-null first column; it decides which row is the first
			// department and where line breaks go.
			int i = 0;
			int iDeptId = GetDeptId();
			
			foreach(DataRow myrow in ds.Tables["sp_select_DeptInfo"].Rows)
			{
				if(!myrow.IsNull(0))
				{
					i++;

					string strKey = myrow["DeptId"].ToString().Trim();
					string strDeptName = HttpUtility.HtmlEncode(myrow["DeptName"].ToString().Trim());
					// The key is URL-encoded for the query string, and then the whole URL is
					// HTML-encoded so it can sit inside the href attribute.
					string strHref = HttpUtility.HtmlEncode("CommInfoMaster.aspx?DeptId=" + HttpUtility.UrlEncode(strKey));

					// && binds tighter than ||, so a row is highlighted if its key matches the
					// requested id, or if no id was requested and it is the first counted row. For
					// example, with no DeptId and departments 5, 7 and 9, department 5 is
					// highlighted. If the requested id matches no department, nothing is
					// highlighted.
					if (strKey == iDeptId.ToString().Trim() || iDeptId == 0 && i == 1)
					{
						// Sets the returned id to the highlighted department, so with the fallback
						// the staff table shows the first department's people.
						iDeptId = Int32.Parse(strKey);
						// A <BR> follows every tenth link, so 25 departments give lines of 10, 10
						// and 5.
						if (i % 10 == 0)
						{
							strLink += "<A class=\"toplink\" href=\"" + strHref + "\"><Font Color=Red>【" + strDeptName + "】</Font></A><BR>";
						}
						else
						{
							strLink += "<A class=\"toplink\" href=\"" + strHref + "\"><Font Color=Red>【" + strDeptName + "】</Font></A>&nbsp;&nbsp;";
						}
					}
					else
					{
						if (i % 10 == 0)
						{
							strLink += "<A class=\"toplink\" href=\"" + strHref + "\">" + strDeptName + "</A><BR>";
						}
						else
						{
							strLink += "<A class=\"toplink\" href=\"" + strHref + "\">" + strDeptName + "</A>&nbsp;&nbsp;";
						}
					}
				}	
			}

			this.LinkLabel.Text = strLink;

			// Returns the requested id, the first department's id when none was requested, or an
			// unmatched requested id unchanged.
			return iDeptId;
		}
		/// <summary>
		/// 添加空行
		/// </summary>
		private void AddBlankRow(int RowCount)
		{
			// RowCount includes the header, and the table is padded to 11 rows in all. For
			// example, a header plus 3 users is 4 rows, so 7 blank rows are added; at 11 or more
			// rows, none are added.
			if (RowCount < 12)
			{
				for(int i=0;i<11-RowCount;i++)
				{
					TableRow myrow0=new TableRow();
					myrow0.Height=20;
					myrow0.HorizontalAlign=HorizontalAlign.Center;
					// Uses the same background color as the data rows, so the padding looks like
					// empty entries.
					myrow0.BackColor = Color.FromName("#e6f0dd");
					//列
					TableCell mycell00=new TableCell();
					mycell00.Text="&nbsp;";
					mycell00.Width = Unit.Percentage(10);
					myrow0.Cells.Add(mycell00);
					//列
					TableCell mycell01=new TableCell();
					mycell01.Text="&nbsp;";
					mycell01.Width = Unit.Percentage(10);
					myrow0.Cells.Add(mycell01);
					//列
					TableCell mycell02=new TableCell();
					mycell02.Text="&nbsp;";
					mycell02.Width = Unit.Percentage(15);
					myrow0.Cells.Add(mycell02);
					//列
					TableCell mycell03=new TableCell();
					mycell03.Text="&nbsp;";
					mycell03.Width = Unit.Percentage(10);
					myrow0.Cells.Add(mycell03);
					//列
					TableCell mycell04=new TableCell();
					mycell04.Text="&nbsp;";
					mycell04.Width = Unit.Percentage(10);
					myrow0.Cells.Add(mycell04);
					//添加表格项
					TableCell mycell05=new TableCell();
					mycell05.Text="&nbsp;";
					mycell05.Width = Unit.Percentage(45);
					myrow0.Cells.Add(mycell05);

					UserTable.Rows.Add(myrow0);
				}
			}

		}
		/// <summary>
		/// 添加列名
		/// </summary>
		private void AddColumnName()
		{
			// Added first by UserListDataBind, which is why the head count there subtracts one.
			TableRow myrow0=new TableRow();
			myrow0.ForeColor = Color.Black;
			myrow0.BackColor = Color.FromName("#72b852");
			myrow0.HorizontalAlign=HorizontalAlign.Center;
			myrow0.Height=20;
			//列
			TableCell mycell00=new TableCell();
			mycell00.Text="姓名";
			mycell00.Width = Unit.Percentage(15);
			myrow0.Cells.Add(mycell00);
			//列
			TableCell mycell01=new TableCell();
			mycell01.Text="性别";
			mycell01.Width = Unit.Percentage(10);
			myrow0.Cells.Add(mycell01);
			//列
			TableCell mycell02=new TableCell();
			mycell02.Text="职务";
			mycell02.Width = Unit.Percentage(15);
			myrow0.Cells.Add(mycell02);
			//列
			TableCell mycell03=new TableCell();
			mycell03.Text="办公电话";
			mycell03.Width = Unit.Percentage(10);
			myrow0.Cells.Add(mycell03);
			//列
			TableCell mycell04=new TableCell();
			mycell04.Text="手机";
			mycell04.Width = Unit.Percentage(15);
			myrow0.Cells.Add(mycell04);
			//添加表格项
			TableCell mycell05=new TableCell();
			mycell05.Text="E-Mail";
			mycell05.Width = Unit.Percentage(35);
			myrow0.Cells.Add(mycell05);

			UserTable.Rows.Add(myrow0);
		
		}
		/// <summary>
		/// 公共用户信息列表
		/// </summary>
		private void UserListDataBind(int DeptId)
		{
			int iRowCount = 0;

			// Clears before adding the header so that the header is always row 0.
			UserTable.Rows.Clear();

			AddColumnName();

			UserControl UserObj = new UserControl();
			UserObj.Url = (string) System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"];

			// Receives the id chosen by AddDeptInfo, which can be 0 when there are no departments.
			DataSet ds = UserObj.GetUserInfoByDept(DeptId);

			int i = 0;
			
			foreach(DataRow myrow in ds.Tables["sp_select_UserByDeptId"].Rows)
			{
				if(!myrow.IsNull(0))
				{
					i++;

					//创建行
					TableRow myrow0=new TableRow();
					myrow0.Height=20;
					myrow0.HorizontalAlign=HorizontalAlign.Center;
					myrow0.BackColor = Color.FromName("#e6f0dd");
					//创建列
					TableCell mycell00=new TableCell();
					// The user id is URL-encoded into the DetailInfo query and then HTML-encoded
					// for the attribute; the name is encoded separately as link text.
					mycell00.Text="<a href=\"" + HttpUtility.HtmlEncode("DetailInfo.aspx?UserId=" + HttpUtility.UrlEncode(myrow["UserId"].ToString().Trim())) + "\">" 
						+ HttpUtility.HtmlEncode(myrow["Name"].ToString().Trim()) + "</a>";
					mycell00.Width = Unit.Percentage(15);
					//将创建的列添加到行中
					myrow0.Cells.Add(mycell00);
					//创建列
					TableCell mycell01=new TableCell();
					mycell01.Width = Unit.Percentage(10);
					mycell01.Text=HttpUtility.HtmlEncode(myrow["Sex"].ToString().Trim());
					//将创建的列添加到行中
					myrow0.Cells.Add(mycell01);
					//创建列
					TableCell mycell02=new TableCell();
					mycell02.Width = Unit.Percentage(15);
					mycell02.Text=HttpUtility.HtmlEncode(myrow["JobName"].ToString().Trim());
					//将创建的列添加到行中
					myrow0.Cells.Add(mycell02);
					TableCell mycell03=new TableCell();
					mycell03.Width = Unit.Percentage(10);
					mycell03.Text=HttpUtility.HtmlEncode(myrow["OfficePhone"].ToString().Trim());
					myrow0.Cells.Add(mycell03);
					//创建列
					TableCell mycell04=new TableCell();
					mycell04.Width = Unit.Percentage(15);
					mycell04.Text=HttpUtility.HtmlEncode(myrow["Mobile"].ToString().Trim());
					//将创建的列添加到行中
					myrow0.Cells.Add(mycell04);
					//创建列
					TableCell mycell05=new TableCell();
					mycell05.Width = Unit.Percentage(35);
					// Encoded once and used both in the mailto href and as the visible text.
					string strEmail = HttpUtility.HtmlEncode(myrow["Email"].ToString().Trim());
					mycell05.Text="<A href=\"mailto:"+strEmail+"\">"+strEmail+"</A>";
					//将创建的列添加到行中
					myrow0.Cells.Add(mycell05);

					//将创建的行添加到表格中
					UserTable.Rows.Add(myrow0);
				}
				
			}
			iRowCount = UserTable.Rows.Count;
			// Subtracts the header row. For example, 4 rows gives "3" people.
			NumLabel.Text = "本部门总共：" + (iRowCount-1).ToString() + " 人";
			// Padding is added after counting, so blank rows never affect the number shown.
			AddBlankRow(iRowCount);
		}

	}
}
