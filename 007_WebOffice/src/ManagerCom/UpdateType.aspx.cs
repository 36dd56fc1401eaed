/*
 * Manages the list of share-file types for a logged-in manager. Each request first requires the
 * ManagerTrue session flag and a positive answer from the employee-common service for purview 9,
 * and redirects away otherwise. On the first request the drop-down is filled from the share-file
 * service's CodeLib table. Add and Delete then call the employee-common service and report the
 * outcome in ResultLabel. Adding appends the new item locally with the returned value, while
 * deleting reloads the whole list from the service.
 */
namespace WebOffice.ManagerCom
{
	using System;
	using System.Data;
			using System.Web;
			using System.Web.UI.WebControls;
			using System.Web.UI.HtmlControls;

	/// <summary>
	///		UpdateType 的摘要说明。
	/// </summary>
	public class UpdateType : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Button AddBtn;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Button DelBtn;
		protected System.Web.UI.WebControls.DropDownList TypeList;
		protected System.Web.UI.WebControls.TextBox Nametxt;
		protected System.Web.UI.WebControls.Label ResultLabel;

		/// <summary>
		/// Page.Init is hooked here so that InitializeComponent wires the button and Load handlers
		/// before Load fires.
		/// </summary>
		public UpdateType()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}
	
		/// <summary>
		/// Load runs before the button click handlers, so every postback checks login and
		/// permission again before any add or delete.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			//判断是否登陆			
			if(Session["ManagerTrue"]==null || Session["ManagerTrue"].ToString().Trim()=="")
			{
				// Passing true ends the response here, so a visitor without the flag never reaches
				// the permission check.
				Response.Redirect("ManagerLogin.aspx",true);
			}

			//检测权限
			bool EditAccess;
			EditAccess=CheckPower();
							
			//没有相应的权限
			if(!EditAccess)
			{
				Response.Redirect("ManagerError.htm",true);
				return;
			}

			// The list is built only on the first request and relies on the drop-down keeping its
			// items across postbacks, so the selection still exists when Delete runs.
			if(!IsPostBack)
			{
				DisplayTypeList();				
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
			this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
			this.DelBtn.Click += new System.EventHandler(this.DelBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	
		//检测编辑文件类型的权限
		private bool CheckPower()
		{
			int UserId;			
			try
			{
				// A missing UserId makes ToString throw and non-numeric text makes Parse throw;
				// both go to the catch and send the user to the login page.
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
			Access=SrvEmployComm.CheckManagerPower(9,UserId);
			// Any result of zero or below counts as no permission.
			if(Access<=0)
			{
				return false;   //没有相应的权限
			}

			return true;
		}
		
		//获取用户标识
		private int GetUserId()
		{
			// This stays 0 only on the path that redirects to login.
			int UserId=0;
			if(Session["UserId"]==null ||Session["UserId"].ToString().Trim()=="")
			{
				Response.Redirect("ManagerLogin.aspx",true);
			}
			else 
			{
				UserId=int.Parse(Session["UserId"].ToString().Trim());			
			}
			return UserId;
		}
		
		//显示类型
		private void DisplayTypeList()
		{
			TypeList.Items.Clear();
			bool HaveIt=true;
			WebOffice.ShareFileService.ShareFileService SrvShareFile=new WebOffice.ShareFileService.ShareFileService();
			SrvShareFile.Url=System.Configuration.ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			DataSet TypeSet=SrvShareFile.GetShareFileTypeInfo();
			// Rows whose first column is null are skipped.
			foreach(DataRow TypeRow in TypeSet.Tables["CodeLib"].Rows)
			{
				if(!TypeRow.IsNull(0))
				{
					ListItem typeItem=new ListItem(TypeRow["Name"].ToString(),TypeRow["CD"].ToString());
					HaveIt=true;
					// A linear scan rejects a row whose trimmed CD already is an item value, so
					// repeated codes appear once and the first row wins; for example, rows with CD
					// "3" and "3" give a single item.
					for(int j=0;j<TypeList.Items.Count;j++)
					{
						if(TypeList.Items[j].Value.Trim()==TypeRow["CD"].ToString().Trim())
						{
							HaveIt=false;
							break;
						}	
					}
					if(HaveIt)
					{						
						TypeList.Items.Add(typeItem);
					}	
				}
			}
			// Selecting the first item gives Delete a target; an empty result leaves SelectedIndex
			// at -1.
			if(TypeList.Items.Count>0)
			{
				TypeList.SelectedIndex=0;
			}
		}
		
		//删除按钮事件
		private void DelBtn_Click(object sender, System.EventArgs e)
		{
			ResultLabel.Text="";

			WebOffice.EmployCommService.EmployCommService SrvUpLoad=new WebOffice.EmployCommService.EmployCommService();
			SrvUpLoad.Url=System.Configuration.ConfigurationSettings.AppSettings["EmployCommServiceUrl"].Trim();
			// With an empty list, SelectedIndex is -1 and nothing can be deleted.
			if(TypeList.SelectedIndex<0)
			{
				ResultLabel.Text="出错啦:删除失败";
				return;
			}
			// The value is either a CD from the service or the number returned by an earlier
			// insert, and it is parsed as the type id.
			int TypeId=int.Parse(TypeList.Items[TypeList.SelectedIndex].Value.Trim());
			int Result=SrvUpLoad.DeleteShareFileType(TypeId);
	
			// A positive result means the delete succeeded; the list is then rebuilt from the
			// service rather than edited locally.
			if(Result>0)
			{
				//成功
				DisplayTypeList();
				ResultLabel.Text="恭喜恭喜:删除成功";
			}
			else
			{
				//失败
				ResultLabel.Text="出错啦:删除失败";
			}           
		}
	
		//增加按钮事件
		private void AddBtn_Click(object sender, System.EventArgs e)
		{
			ResultLabel.Text="";

			bool HaveIt=true;
			// The duplicate check compares trimmed display text, case-sensitively, only against
			// the items now in the drop-down and not against the service.
			for(int i=0;i<TypeList.Items.Count;i++)
			{
				if(TypeList.Items[i].Text.Trim()==Nametxt.Text.Trim())
				{
					HaveIt=false;
					break;
				}
			}
			if(!HaveIt)
			{
				ResultLabel.Text="出错啦:此类型名称已经存在,不能重复添加";
				return;
			}

			
			WebOffice.EmployCommService.EmployCommService SrvUpLoad=new WebOffice.EmployCommService.EmployCommService();
			SrvUpLoad.Url=System.Configuration.ConfigurationSettings.AppSettings["EmployCommServiceUrl"].Trim();
			// The trimmed name is sent, and the same trimmed text becomes the new item's display
			// text.
			int Result=SrvUpLoad.InsertShareFileType(Nametxt.Text.Trim());
			if(Result>0)
			{
				//成功
				ListItem typeItem=new ListItem(Nametxt.Text.Trim(),Result.ToString().Trim());
				TypeList.Items.Add(typeItem);
				Nametxt.Text="";
				ResultLabel.Text="恭喜恭喜:添加成功";
			}
			else
			{
				//失败
				ResultLabel.Text="出错啦:添加失败";
			}           
		}
}
}
