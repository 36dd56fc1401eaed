/*
 * Edits one shared file identified by the FileId query value, for a manager who has the
 * ManagerTrue session flag and purview 9. Every request copies the list page's search conditions
 * from session into text boxes, and SetSessionInfo writes them back before returning to
 * ManageShareFile.aspx. The first request fills the type drop-down and the file's fields, and adds
 * a download link for each attachment parsed from a '*'-separated Accessory string. Save sends
 * name, type, provider and content while reusing state and attachments freshly read from the
 * service. The publish buttons choose the new state from their own caption text.
 */
namespace WebOffice.ShareFile
{
	using System;
	using System.Data;
			using System.Web;
			using System.Web.UI.WebControls;
			using System.Web.UI.HtmlControls;

	/// <summary>
	///		ModifyShareFile 的摘要说明。
	/// </summary>
	public class ModifyShareFile : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox Nametxt;
		protected System.Web.UI.WebControls.DropDownList TypeList;
		protected System.Web.UI.WebControls.TextBox Datetxt;
		protected System.Web.UI.WebControls.TextBox Contenttxt;
		protected System.Web.UI.WebControls.Panel AccessoryPanel;
		protected System.Web.UI.WebControls.Button BackBtn;
		protected System.Web.UI.WebControls.TextBox Providetxt;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label StateLabel;
		protected System.Web.UI.WebControls.TextBox Statetxt;
		protected System.Web.UI.WebControls.Button SaveBackBtn;
		protected System.Web.UI.WebControls.Button SaveBtn;
		protected System.Web.UI.WebControls.Button PublishBtn;
		protected System.Web.UI.WebControls.Button PublishBackBtn;
		protected System.Web.UI.WebControls.TextBox SearchNametxt;
		protected System.Web.UI.WebControls.TextBox SearchTypetxt;
		protected System.Web.UI.WebControls.TextBox SearchStatetxt;
		protected System.Web.UI.WebControls.TextBox SearchSourcetxt;
		protected System.Web.UI.WebControls.TextBox SearchBeginYeartxt;
		protected System.Web.UI.WebControls.TextBox SearchBeginMonthtxt;
		protected System.Web.UI.WebControls.TextBox SearchBeginDaytxt;
		protected System.Web.UI.WebControls.TextBox SearchEndYeartxt;
		protected System.Web.UI.WebControls.TextBox SearchEndMonthtxt;
		protected System.Web.UI.WebControls.TextBox SearchEndDaytxt;
		protected System.Web.UI.WebControls.TextBox SearchPageNotxt;
		protected System.Web.UI.WebControls.Label Label1;

		public ModifyShareFile()
		{
			// Page.Init is hooked here so InitializeComponent wires the five button handlers and
			// Load before Load runs.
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
			bool EditAccess;
			EditAccess=CheckPower();
							
			//没有相应的权限
			if(!EditAccess)
			{
				Response.Redirect("ManagerError.htm",true);
				return;
			}

			//取得页面的查询条件
			GetSessionInfo();
			//获取文件标识
			int FileId;
			// A missing or non-numeric FileId throws here, before the postback check, so the page
			// cannot load without it.
			FileId=GetFileId();

			//显示类型
			// Loaded on the first request only, so a postback keeps the edited fields for Save.
			if(IsPostBack) return;
			CreateTypeList();
					
			//显示文件详细信息
			DisplayFileDetail(FileId);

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
			this.PublishBtn.Click += new System.EventHandler(this.PublishBtn_Click);
			this.PublishBackBtn.Click += new System.EventHandler(this.PublishBackBtn_Click);
			this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
			this.SaveBtn.Click += new System.EventHandler(this.SaveBtn_Click);
			this.SaveBackBtn.Click += new System.EventHandler(this.SaveBackBtn_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		//检测编辑共享文件的权限
		private bool CheckPower()
		{
			int UserId;			
			try
			{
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
			// Any result of zero or below counts as no permission.
			Access=SrvEmployComm.CheckManagerPower(9,UserId);
			if(Access<=0)
			{
				return false;   //没有相应的权限
			}

			return true;
		}
	
		//获取session中保存的查询条件
		private void GetSessionInfo()
		{
			try
			{
				// ToString on a missing key throws, so each key falls back to its own default:
				// page 1, a single space for name and source, a range from 1900-1-1 to 3000-12-30,
				// and "0" for state and type.
				SearchPageNotxt.Text=Session["SearchPageNo"].ToString().Trim();
			}
			catch
			{
				SearchPageNotxt.Text="1";
			}

			try
			{
				SearchNametxt.Text=Session["SearchName"].ToString().Trim();
			}
			catch
			{
				SearchNametxt.Text=" ";
			}

			try
			{
				SearchSourcetxt.Text=Session["SearchSource"].ToString().Trim();
			}
			catch
			{
				SearchSourcetxt.Text=" ";
			}

			try
			{
				SearchBeginYeartxt.Text=Session["SearchBeginYear"].ToString().Trim();
			}
			catch
			{
				SearchBeginYeartxt.Text="1900";
			}

			try
			{
				SearchBeginMonthtxt.Text=Session["SearchBeginMonth"].ToString().Trim();
			}
			catch
			{
				SearchBeginMonthtxt.Text="1";
			}

			try
			{
				SearchBeginDaytxt.Text=Session["SearchBeginDay"].ToString().Trim();
			}
			catch
			{
				SearchBeginDaytxt.Text="1";
			}
		
			try
			{
				SearchEndYeartxt.Text=Session["SearchEndYear"].ToString().Trim();
			}
			catch
			{
				SearchEndYeartxt.Text="3000";
			}

			try
			{
				SearchEndMonthtxt.Text=Session["SearchEndMonth"].ToString().Trim();
			}
			catch
			{
				SearchEndMonthtxt.Text="12";
			}

			try
			{
				SearchEndDaytxt.Text=Session["SearchEndDay"].ToString().Trim();
			}
			catch
			{
				SearchEndDaytxt.Text="30";
			}
		
			try
			{
				SearchStatetxt.Text=Session["SearchState"].ToString().Trim();
			}
			catch
			{
				SearchStatetxt.Text="0";
			}
	
			try
			{
				SearchTypetxt.Text=Session["SearchType"].ToString().Trim();
			}
			catch
			{
				SearchTypetxt.Text="0";
			}
	
		}

		//设置session中保存的查询条件
		private void SetSessionInfo()
		{			
			// The box text is stored as it stands, without trimming.
			Session["SearchPageNo"]=SearchPageNotxt.Text;
			Session["SearchName"]=SearchNametxt.Text;
			Session["SearchSource"]=SearchSourcetxt.Text;
			Session["SearchBeginYear"]=SearchBeginYeartxt.Text;
			Session["SearchBeginMonth"]=SearchBeginMonthtxt.Text;
			Session["SearchBeginDay"]=SearchBeginDaytxt.Text;
			Session["SearchEndYear"]=SearchEndYeartxt.Text;
			Session["SearchEndMonth"]=SearchEndMonthtxt.Text;
			Session["SearchEndDay"]=SearchEndDaytxt.Text;
			Session["SearchState"]=SearchStatetxt.Text;
			Session["SearchType"]=SearchTypetxt.Text;
					
		}

		//从查询串中获取要编辑的文件标识
		private int GetFileId()
		{
			int FileId=int.Parse(Request.QueryString["FileId"].Trim());			
			return FileId;
		}
		
		//创建类型下拉菜单
		private void CreateTypeList()
		{
			// Unlike the loader on the type page, this one does not filter repeated CD values.
			TypeList.Items.Clear();
			WebOffice.ShareFileService.ShareFileService SrvShareFile=new WebOffice.ShareFileService.ShareFileService();
			SrvShareFile.Url=System.Configuration.ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			DataSet TypeSet=SrvShareFile.GetShareFileTypeInfo();
			foreach(DataRow TypeRow in TypeSet.Tables["CodeLib"].Rows)
			{
				if(!TypeRow.IsNull(0))
				{
					ListItem typeItem=new ListItem(TypeRow["Name"].ToString(),TypeRow["CD"].ToString());
					TypeList.Items.Add(typeItem);
				}
			}
		}
	
		//计算文件的附件数量
		private int TakeAccessoryNum(string Acc)
		{
			int AccLineLength=0;
			int AccLineNum=0;			
			// The loop counts a separator only while the next '*' lies after index 0; "a*b*" gives
			// 2, a trailing part without '*' is not counted, and "a**b" stops at the empty part
			// and gives 1.
			int nIndex=Acc.IndexOf("*");
			
			while(nIndex>0)
			{
				AccLineLength=Acc.Length;
				Acc=Acc.Substring(nIndex+1,AccLineLength-nIndex-1);
				nIndex=Acc.IndexOf("*");
				AccLineNum++;
			}

			return AccLineNum;
		}

		//获取附件存贮的路径
		private string TakeAccessoryPath(string Acc)
		{
			string AccPath="";
			int nIndex;
			// The path is the text before the last backslash; with no backslash, or one only at
			// index 0, it is empty.
			nIndex=Acc.LastIndexOf("\\");
			if(nIndex>0)
			{
				AccPath=Acc.Substring(0,nIndex);
			}
			return AccPath;
		}
	
		//获取附件
		private string[] TakeAccessory(string Acc,int Num)
		{
			// The loop matches TakeAccessoryNum exactly, so it fills all Num slots with the text
			// before each '*'; for example, "d\x.doc*d\y.txt*" gives "d\x.doc" and "d\y.txt".
			string[] Arr=new string[Num];
			int AccLineLength=0;
			int j=0;
			int nIndex=Acc.IndexOf("*");
			
			while(nIndex>0)
			{				
				Arr[j]=Acc.Substring(0,nIndex);
				AccLineLength=Acc.Length;
				Acc=Acc.Substring(nIndex+1,AccLineLength-nIndex-1);
				nIndex=Acc.IndexOf("*");
				j++;
			}

			return Arr;
		}

		//显示列表菜单
		private int DisplayFileType(string TypeStr)
		{
			int j=0;
			// The match is exact on the item value; with no match the method returns 0, so the
			// first type is selected.
			for(int i=0;i<TypeList.Items.Count;i++)
			{
				if(TypeList.Items[i].Value==TypeStr)
				{
					j=i;
					break;
				}
			}
			return j;
		}
	
		//获得附件名称
		private string TakeAccessoryName(string Acc)
		{
			string Name="";
			int nIndex;
			nIndex=Acc.LastIndexOf("\\");
			// The name is the text after the last backslash; with no backslash LastIndexOf gives
			// -1 and the whole string is returned.
			Name=Acc.Substring(nIndex+1,Acc.Length-nIndex-1);				    			
			return Name;
		}
	
		//显示文件的详细信息
		private void DisplayFileDetail(int FileID)
		{
			string AccessoryTrueName;
			string[] Arr=new String[5];			
			WebOffice.ShareFileService.ShareFileService SrvShareFile=new WebOffice.ShareFileService.ShareFileService();
			SrvShareFile.Url=System.Configuration.ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			DataSet FileSet=SrvShareFile.GetShareFileDetailInfo(FileID);
			foreach(DataRow FileRow in FileSet.Tables["sp_select_ShareFileDetail"].Rows)
			{
				if(!FileRow.IsNull(0))
				{
					Nametxt.Text=FileRow["Name"].ToString().Trim();  			
					string UpDateTimeStr=FileRow["UpDateTime"].ToString().Trim();
					// The stored time text is cut at its first space, so a "date time" value shows
					// only the date part.
					Datetxt.Text=UpDateTimeStr.Substring(0,UpDateTimeStr.IndexOf(" ")).Trim();
	
					Providetxt.Text=FileRow["Provide"].ToString().Trim();

					Contenttxt.Text=FileRow["Content"].ToString().Trim();
			
					int FileState=int.Parse(FileRow["State"].ToString().Trim());						
					// A state of 0 shows as unpublished and any other value as published; the
					// captions set here are what the publish handlers later test.
					if(FileState==0)
					{
						Statetxt.Text="未发布";					
						PublishBtn.Text="发布";
						PublishBackBtn.Text="发布并返回";
					}
					else
					{
						Statetxt.Text="已发布";					
						PublishBtn.Text="取消发布";
						PublishBackBtn.Text="取消发布并返回";
					}
	
					int TypeNo=DisplayFileType(FileRow["Type"].ToString().Trim());
					// CreateTypeList clears the items first, so this is the only selected item.
					TypeList.Items[TypeNo].Selected=true;

					int Num=TakeAccessoryNum(FileRow["Accessory"].ToString().Trim());			
					Arr=new String[Num];
					Arr=TakeAccessory(FileRow["Accessory"].ToString().Trim(),Num);
					// Each attachment gets a link followed by a spacer link so the names do not
					// run together.
					for(int i=0;i<Num;i++)
					{
						string AccPath=TakeAccessoryPath(Arr[i].Trim());
						AccessoryTrueName=TakeAccessoryName(Arr[i].Trim());
										
						HyperLink AccessoryHyper1=new HyperLink();
						AccessoryHyper1.Text=AccessoryTrueName;
						// The link hands the folder and the file name to ShareFile/DownLoad.aspx.
						AccessoryHyper1.NavigateUrl="../ShareFile/DownLoad.aspx?FilePath="+Server.UrlEncode(AccPath)+"&FileName="+Server.UrlEncode(AccessoryTrueName);
						AccessoryPanel.Controls.Add(AccessoryHyper1);

						HyperLink AccessoryHyper2=new HyperLink();
						AccessoryHyper2.Text="&nbsp;&nbsp;";
						AccessoryPanel.Controls.Add(AccessoryHyper2);
					}
				}				
			}
		}

		//获取当前页数
		private int GetCurPage()
		{
			int CurPage=1;
			try
			{
				CurPage=int.Parse(SearchPageNotxt.Text.Trim());			
			}
			catch
			{
			}
			return CurPage;
		}

		//返回按钮事件
		private void BackBtn_Click(object sender, System.EventArgs e)
		{
			// The search conditions go back into session so the list page can restore its search.
			SetSessionInfo();
			Response.Redirect("ManageShareFile.aspx");
		}

		//保存按钮事件
		private void SaveBtn_Click(object sender, System.EventArgs e)
		{
			if(SaveFile())
			{
				// The type list and fields are rebuilt from the service so the page shows the
				// stored values, and the attachment links are added again because this postback
				// skipped DisplayFileDetail.
				CreateTypeList();
				DisplayFileDetail(GetFileId());
				Response.Write("<script language=javascript>window.open('SaveSuccess.htm','成功','')</script>");
			}
			else
				Response.Write("<script language=javascript>window.open('SaveError.htm','错误','')</script>");
		}

		//保存并返回按钮事件
		private void SaveBackBtn_Click(object sender, System.EventArgs e)
		{
			if(SaveFile())
			{
				SetSessionInfo();
				Response.Redirect("ManageShareFile.aspx");
			}
			else
				Response.Write("<script language=javascript>window.open('SaveError.htm','错误','')</script>");
		}

		//保存编辑的名称、类型、来源和内容；状态和附件不变
		private bool SaveFile()
		{
			WebOffice.ShareFileService.ShareFileService SrvShareFile=new WebOffice.ShareFileService.ShareFileService();
			SrvShareFile.Url=System.Configuration.ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			// The stored row is read first so that State and Accessory are sent back unchanged;
			// Rows[0] requires that the file exists.
			DataRow FileRow=SrvShareFile.GetShareFileDetailInfo(GetFileId()).Tables["sp_select_ShareFileDetail"].Rows[0];
			WebOffice.ShareFileService.ShareFileInfo Info=new WebOffice.ShareFileService.ShareFileInfo();
			Info.FileID=GetFileId();
			Info.Name=Nametxt.Text.Trim();
			// The type comes from the drop-down's selected value, which is a CD from the type
			// list.
			Info.Type=int.Parse(TypeList.SelectedItem.Value);
			Info.Provide=Providetxt.Text.Trim();
			Info.Content=Contenttxt.Text.Trim();
			Info.State=int.Parse(FileRow["State"].ToString().Trim());
			Info.Accessory=FileRow["Accessory"].ToString().Trim();
			// A blank name returns false without calling the service because && stops before the
			// call.
			return Info.Name!="" && SrvShareFile.ModifyShareFileInfo(Info);
		}

		//发布　事件
		private void PublishBtn_Click(object sender, System.EventArgs e)
		{
			int FileId=GetFileId();
			int PublishState=0;
			// The caption was set by DisplayFileDetail: "发布" publishes with state 1, and any other
			// caption unpublishes with state 0.
			if(PublishBtn.Text.Trim()=="发布")
			{
				PublishState=1;
			}
			else
			{
				PublishState=0;
			}

			WebOffice.ShareFileService.ShareFileService SrvShareFile=new WebOffice.ShareFileService.ShareFileService();
			SrvShareFile.Url=System.Configuration.ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			int Result=SrvShareFile.PublishShareFile(FileId,PublishState);		
			if(Result>0)
			{
				//成功
				SetSessionInfo();
				// The caption is tested again before it changes, so the message and new captions
				// match the state that was just sent.
				if(PublishBtn.Text.Trim()=="发布")
				{
					Statetxt.Text="已发布";					
					PublishBtn.Text="取消发布";
					PublishBackBtn.Text="取消发布并返回";
					Response.Write("<script language=javascript>window.open('PublishSuccess.htm','成功','')</script>");	
				}
				else
				{
					Statetxt.Text="未发布";					
					PublishBtn.Text="发布";
					PublishBackBtn.Text="发布并返回";
					Response.Write("<script language=javascript>window.open('UnPublishSuccess.htm','成功','')</script>");	
				}
				// The postback did not reload the file, so it is shown again with its attachments.
				CreateTypeList(); DisplayFileDetail(FileId);
			}
			else
			{
				//失败
				Response.Write("<script language=javascript>window.open('SaveError.htm','错误','')</script>");	
			}		
		}

		//发布并返回 事件
		private void PublishBackBtn_Click(object sender, System.EventArgs e)
		{
			int FileId=GetFileId();
			int PublishState=0;
			// The same choice is made from the return button's caption, which DisplayFileDetail
			// keeps in step with PublishBtn.
			if(PublishBackBtn.Text.Trim()=="发布并返回")
			{
				PublishState=1;
			}
			else
			{
				PublishState=0;
			}

			WebOffice.ShareFileService.ShareFileService SrvShareFile=new WebOffice.ShareFileService.ShareFileService();
			SrvShareFile.Url=System.Configuration.ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			int Result=SrvShareFile.PublishShareFile(FileId,PublishState);		
		
			if(Result>0)
			{
				//成功
				SetSessionInfo();
				// Both branches go back to the list; the success message is shown only by the
				// non-returning publish button.
				if(PublishBackBtn.Text.Trim()=="发布并返回")
				{
					Response.Redirect("ManageShareFile.aspx");
				}
				else
				{
					Response.Redirect("ManageShareFile.aspx");
				}
			}
			else
			{
				//失败
				Response.Write("<script language=javascript>window.open('SaveError.htm','错误','')</script>");	
			}			
		}
		
}
}
