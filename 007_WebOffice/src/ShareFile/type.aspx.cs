/*
 * Maintains the list of shared-document types: the first request loads TypeList from
 * ShareFileService, Add inserts a new name through EmployCommService after a duplicate-name check,
 * and Delete removes the selected type by its code. After either change succeeds the list is
 * reloaded from the service, and the outcome is shown in ResultLabel; both handlers first call
 * GetUserId only for its redirect of visitors without a UserId.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebOffice.ShareFileService;  //添加的公共文档类库的命名空间为:WebOffice.ShareFileService
using WebOffice.EmployCommService;
using System.Configuration;

namespace WebOffice.ShareFile
{
	/// <summary>
	/// type 的摘要说明。
	/// </summary>
	public class type : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Button AddBtn;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Button DelBtn;
		protected System.Web.UI.WebControls.Button BackBtn;
		protected System.Web.UI.WebControls.DropDownList TypeList;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox Nametxt;
		protected System.Web.UI.WebControls.Label ResultLabel;
	
		public type()
		{
			Page.Init += new EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            if(!IsPostBack) DisplayTypeList();		
		}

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
            this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// The returned id is ignored by the callers here; a missing or empty UserId redirects to
		/// LoadShareForm.aspx and ends the request.
		/// </summary>
		private int GetUserId()
		{
			int MId=0;
			if((Session["UserId"]==null)||(Session["UserId"].ToString().Trim()==""))	
			{
				Response.Redirect("LoadShareForm.aspx");
			}
			else
			{
				MId=Int32.Parse(Session["UserId"].ToString().Trim());
			}
			return MId;
		}

		private void DisplayTypeList()
		{
            // Clearing first lets this method be rerun after an add or delete without keeping
            // stale items; duplicates are then judged by CD value rather than by name.
            TypeList.Items.Clear();
			bool blOK=true;
			
			//调用webservices来访问存储过程,读取某一个文档管理的类型列表
			ShareFileService.ShareFileService obj=new ShareFileService.ShareFileService();
			obj.Url=ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			DataSet Dset;
			Dset=obj.GetShareFileTypeInfo();
			ListItem dlst;
			foreach (DataRow row in Dset.Tables["CodeLib"].Rows)
			{
				if (!row.IsNull(0))	
				{
					dlst=new ListItem(row["Name"].ToString(),row["CD"].ToString());
					blOK=true;
					for (int i=0; i<TypeList.Items.Count; i++)
					{
					    if (TypeList.Items[i].Value.Trim()==row["CD"].ToString().Trim()) 
					    {
					    	blOK=false;
						    break;
					    }
					}
					if ((blOK))
						TypeList.Items.Add(dlst);
				}
			}
			// Selecting the first item keeps SelectedIndex pointing at a real type for the delete
			// handler whenever any type exists.
			if (TypeList.Items.Count>0)
				TypeList.SelectedIndex=0;	
		}

		private void DelBtn_Click(object sender, System.EventArgs e)
		{
			GetUserId();
			ResultLabel.Text="";
			EmployCommService.EmployCommService obj = new EmployCommService.EmployCommService();
			obj.Url=ConfigurationSettings.AppSettings["EmployCommServiceUrl"].Trim();
			// The item's value is the CD code, parsed to the integer id DeleteShareFileType takes;
			// a result above 0 counts as success.
			int iret= Int32.Parse(TypeList.Items[TypeList.SelectedIndex].Value.Trim());
			int tt=obj.DeleteShareFileType(iret);
			if (tt>0)
			{
				DisplayTypeList();
				ResultLabel.Text="恭喜恭喜:删除成功";
			}
			else 
			{
				ResultLabel.Text="出错啦:删除失败";
			}
		}

		private void AddBtn_Click(object sender, System.EventArgs e)
		{
			GetUserId();
			ResultLabel.Text="";
            bool blOK = true;
			for (int i=0; i<TypeList.Items.Count; i++)
			{
			    // Names are compared after trimming, with ordinal, case-sensitive string equality.
			    if (TypeList.Items[i].Text.Trim()==Nametxt.Text.Trim()) 
			    {
			    	blOK=false;
				    break;
			    }
			}
			if (!blOK)
			{
				ResultLabel.Text="出错啦:此类型名称已经存在,不能重复添加,添加失败";
				return;
			}
			
			EmployCommService.EmployCommService obj = new EmployCommService.EmployCommService();
			obj.Url=ConfigurationSettings.AppSettings["EmployCommServiceUrl"].Trim();
			// InsertShareFileType receives only the trimmed name; a result above 0 counts as
			// success and triggers a reload.
			int type=obj.InsertShareFileType(Nametxt.Text.Trim());
			if (type>0)
			{
				DisplayTypeList();
				ResultLabel.Text="恭喜恭喜:添加成功";
			}
			else 
			{
				ResultLabel.Text="出错啦:添加失败";
			}
		}

		private void BackBtn_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("../ManagerCom/ManageShareFile.aspx");
		}
	}
}
