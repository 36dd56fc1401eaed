/*
 * Serves the page for adding a new shared document: each load checks registration through
 * SysManagerService, sends users without a ShareFile session to the share login form, and fills
 * TypeList from ShareFileService. Attachments are uploaded one at a time into a per-user folder
 * under the configured accessory path and kept as items of AccList, whose values are full server
 * paths and which persists across postbacks; deleting removes both the item and the file. Saving
 * joins those paths with '*' into a ShareFileInfo, sends it through AppendShareFileInfo with state
 * 0 and redirects to a success or error page, so attachments have to be added before Save is
 * pressed.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using WebOffice.ShareFileService;  //添加的文档管理类库的命名空间为:WebOffice.ShareFileService
using System.IO;
using System.Configuration;

namespace WebOffice.ShareFile
{
	/// <summary>
	/// UpNewDoc 的摘要说明。
	/// </summary>
	public class UpNewDoc : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button SaveBut;
		protected System.Web.UI.WebControls.Button BackBtn;
		protected System.Web.UI.WebControls.Button DelAccBut;
		protected System.Web.UI.WebControls.Button PasteAccBut;
		/// <summary>
		/// Holds one item per attachment: the text is the stored file name and the value the full
		/// server path; AppendData and ModifyData read the values back.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList AccList;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Label DateLabel;
		protected System.Web.UI.WebControls.DropDownList TypeList;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label ResultLabel;
		protected System.Web.UI.WebControls.TextBox Nametxt;
		protected System.Web.UI.WebControls.TextBox Datetxt;
		protected System.Web.UI.WebControls.TextBox Statetxt;
		protected System.Web.UI.WebControls.TextBox Providetxt;
		protected System.Web.UI.WebControls.TextBox Contenttxt;
		protected System.Web.UI.WebControls.Label StateLabel;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		
	
		/// <summary>
		/// Hooking Init in the constructor makes InitializeComponent attach the button and Load
		/// handlers before the Load event fires.
		/// </summary>
		public UpNewDoc()
		{
			Page.Init += new EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The bytes of this string are passed as the key argument to SelectOneInfo; a result
			// of 0 only changes the window title to the unregistered notice and does not stop the
			// page.
			string spwd="YOUR-SERVICE-KEY";
			byte[] sSP=System.Text.Encoding.Default.GetBytes(spwd);
			SysManagerService.SysManagerService obj1=new SysManagerService.SysManagerService();
			obj1.Url=System.Configuration.ConfigurationSettings.AppSettings["SysManagerServiceUrl"].ToString();
			int issinfo=obj1.SelectOneInfo(sSP);
			if(issinfo==0)
			{
				Response.Write("<title>上传新资料 - 正式版[未注册] - 请您购买注册，合法使用</title>");
			}	
			// Response.Redirect with one argument ends the request, so nothing below runs for a
			// visitor without a ShareFile session.
			if ((Session["ShareFile"]==null)||(Session["ShareFile"].ToString()==""))	
			{
				Response.Redirect("LoadShareForm.aspx");  //文档管理尚未登录
			}
			// Runs on postbacks too; DisplayTypeList skips names already in the list, so the items
			// kept in view state are not added twice.
			DisplayTypeList();
			if(!IsPostBack)	
			{
				Nametxt.Text="请输入资料名称";
				Response.Write("<title>共享资料</title>");
			}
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
            this.PasteAccBut.Click += new System.EventHandler(this.PasteAccBut_Click);
            this.DelAccBut.Click += new System.EventHandler(this.DelAccBut_Click);
            this.SaveBut.Click += new System.EventHandler(this.SaveBut_Click);
            this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
            this.Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Returns the session UserId as an integer; when it is missing or empty the redirect to
		/// LoadFirst.htm ends the request, so the 0 default is not returned to a caller.
		/// </summary>
		private int GetUserId()
		{
			int MId=0;
			if((Session["UserId"]==null)||(Session["UserId"].ToString()==""))	
			{
				Response.Redirect("LoadFirst.htm");
			}
			else
			{
				MId=Int32.Parse(Session["UserId"].ToString().Trim());
			}
			return MId;
		}
		/// <summary>
		/// Reads the FileId query-string value; ModifyData uses it as the id of the record to
		/// update.
		/// </summary>
		private int GetFileId()
		{
			int cId=0;
			cId=Int32.Parse(Request.QueryString["FileId"].Trim());
			return cId;
		}
		private void ReadRecord()
		{
			string[] procFile1=new string[5];
			int iFile =GetFileId();
			//调用webservices来访问存储过程,读取某一个文档公告明细表的信息
			ShareFileService.ShareFileService obj=new ShareFileService.ShareFileService();
			obj.Url=ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			DataSet Dset;
			Dset=obj.GetShareFileDetailInfo(iFile);
			foreach (DataRow row in Dset.Tables["sp_select_ShareFileDetail"].Rows)
			{
				if (!row.IsNull(0))		
				{
					Nametxt.Text=row["Name"].ToString().Trim();
                    string upDateTime = row["UpDateTime"].ToString().Trim();
					Datetxt.Text=upDateTime.Substring(0,upDateTime.IndexOf(" ")).Trim();
					Providetxt.Text=row["Provide"].ToString().Trim();
					Contenttxt.Text=row["Content"].ToString().Trim();
					string state=row["State"].ToString().Trim();
					if (state=="1")
					    Statetxt.Text="已发布";
					else
						Statetxt.Text="未发布"; 
					int iFileType=DisplayFileType(row["Type"].ToString().Trim());
					TypeList.Items[iFileType].Selected=true;
					int iAccNum=TakeAccessoryNum(row["Accessory"].ToString().Trim());
					procFile1=new string[iAccNum];
				
					procFile1=TakeAccessory(row["Accessory"].ToString().Trim(),iAccNum);
					for (int i=0;i<iAccNum;i++)
					{
						string AccessoryPath=TakeAccessoryPath(procFile1[i].Trim());
						string AccessoryName=TakeAccessoryName(procFile1[i].Trim());
						ListItem dlst;
						dlst=new ListItem(AccessoryName,AccessoryPath+"\\"+AccessoryName);
						AccList.Items.Add(dlst);
					}
				}
			}
		}
		/// <summary>
		/// Splits a '*'-terminated accessory string into at most Num entries: each pass takes the
		/// text before the next '*' and drops it along with the separator, stopping when no '*' is
		/// left or the string starts with one. For "p\a.doc*p\b.doc*" and Num 2 it returns
		/// {"p\a.doc","p\b.doc"}.
		/// </summary>
		private string [] TakeAccessory(string Acc,int Num) //显示己有的附件
		{
			string[] procFile1=new string[Num];
			int j=0;
			int k=0;
			int addr=Acc.IndexOf("*");
			while (addr>0)
			{
				procFile1[k]=Acc.Substring(0,addr);
				j=Acc.Length;
				Acc=Acc.Substring(addr+1,j-addr-1);
				addr=Acc.IndexOf("*");
				k++;
			}
			return procFile1;
		}
		/// <summary>
		/// Counts entries the same way TakeAccessory splits them, so its result sizes that array;
		/// "x*y*" gives 2, while text after the last '*' is not counted.
		/// </summary>
		private int TakeAccessoryNum(string Acc)
		{
			int j=0;
			int k=0;
			int addr=Acc.IndexOf("*");
			while (addr>0)
			{
				j=Acc.Length;
				Acc=Acc.Substring(addr+1,j-addr-1);
				addr=Acc.IndexOf("*");
				k++;
			}
			return k;
		}
		/// <summary>
		/// Returns the index of the TypeList item whose value equals TypeStr, or 0 when none
		/// matches, so the first type is selected by default.
		/// </summary>
		private int DisplayFileType(string TypeStr)
		{
			int xIndex=0; 
			int iNum=TypeList.Items.Count;
			for (int i=0; i<iNum; i++)
			{
				if (TypeList.Items[i].Value==TypeStr)
				{
					xIndex=i;
					break;
				}
			}
			return xIndex;
		}

		/// <summary>
		/// Adds each CodeLib row whose first column is not null as an item with the Name column as
		/// text and the CD column as value, skipping rows whose trimmed name is already listed.
		/// </summary>
		private void DisplayTypeList()
		{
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
					    if (TypeList.Items[i].Text.Trim()==dlst.Text.Trim()) 
					    {
					    	blOK=false;
						    break;
					    }
					}
					if ((blOK))
						TypeList.Items.Add(dlst);
				}
			}
		}

		private void BackBtn_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ShareFileMaster.aspx");
		}

		private void SaveBut_Click(object sender, System.EventArgs e)
		{
			// AppendData returns false for an empty name or a failed service call, and both lead
			// to WriteError.htm.
			ResultLabel.Text="";
			bool retBool=AppendData();
			if (retBool)
			{
				Response.Redirect("AddSuccess.htm");
			}
			else 
			{
				Response.Redirect("WriteError.htm");
			}
		}
		private bool AppendData()
		{
			// Each non-empty attachment path is followed by '*', so two attachments give
			// "p\a.doc*p\b.doc*" and none gives an empty string.
			string AccStr="";
			for (int i=0;i<AccList.Items.Count;i++)
			{
				if (AccList.Items[i].Value.Trim()!="")
				     AccStr+=AccList.Items[i].Value.Trim()+"*";
			}			
			ShareFileService.ShareFileInfo ShareInfo= new ShareFileService.ShareFileInfo(); 
			ShareInfo.Name=Nametxt.Text.Trim(); 
			if (ShareInfo.Name.Trim()=="")
				return false;
			ShareInfo.Type=System.Convert.ToInt32(TypeList.Items[TypeList.SelectedIndex].Value.Trim()); 
			ShareInfo.Provide=Providetxt.Text.Trim(); 
            ShareInfo.Content = Contenttxt.Text.Trim(); 
			// AppendData stores every new document with state 0; ModifyData instead derives the
			// state from Statetxt.
			ShareInfo.State=0; 
			ShareInfo.Accessory=AccStr; 
			ShareFileService.ShareFileService obj=new ShareFileService.ShareFileService();
			obj.Url=ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
            bool db = obj.AppendShareFileInfo(ShareInfo);
			return db; 
		}

		private void UpAccessory()
		{   //取得上传附件的目录
			// The two configured path settings are joined without a separator, and each user gets
			// a subfolder named by the UserId, created on the first upload.
			string theAccPath=ConfigurationSettings.AppSettings["AccessoryMainPath"].Trim()+ConfigurationSettings.AppSettings["ShareFileAccessoryPath"].Trim();
			if (!System.IO.Directory.Exists(theAccPath+"\\"+GetUserId().ToString()))
			{
				System.IO.Directory.CreateDirectory(theAccPath+"\\"+GetUserId().ToString());
			}
			theAccPath=theAccPath+"\\"+GetUserId().ToString();
			
			string uploadAccFileN; //附件的路径和文件名
			// Only the first posted file is handled; an empty file name means nothing was chosen.
			uploadAccFileN=Request.Files[0].FileName.Trim(); 
			if (uploadAccFileN.Length==0) 
			{
				ResultLabel.Text="出错啦:附件不能为空";
				return; 
			}
			string theFileName,theAccFileName;
			ListItem tempAccLst;
			try
			{
				// GetFileName drops any client-side directory part before the name is checked
				// against the user's folder.
				theFileName=Path.GetFileName(uploadAccFileN);
				theAccFileName=CheckAccFileName(theAccPath,theFileName);
				//对上载文件名是否重复进行检查，若是,重新设置名称,改变附件路径
				tempAccLst=new ListItem(theAccFileName,theAccPath+"\\"+theAccFileName);
				AccList.Items.Add(tempAccLst); //添加到附件表中     
			
				Request.Files[0].SaveAs(theAccPath+"\\"+theAccFileName); //上载附件到路径目录中
			}
			catch
			{
				// The catch covers name checking, listing and saving, and reports a failure in any
				// of them in ResultLabel.
				ResultLabel.Text="出错啦:上载附件错误";
			}
		}
		/// <summary>
		/// Returns the text after the last backslash, or the whole string when there is none;
		/// "p\sub\a.doc" gives "a.doc".
		/// </summary>
		private string TakeAccessoryName(string Acc)  //提附件档名
		{
			string AccessoryName="";
			int k=Acc.LastIndexOf("\\");
			AccessoryName=Acc.Substring(k+1,Acc.Length-k-1);
			return AccessoryName;
		}
		private string TakeAccessoryPath(string Acc)  //取附件路径
		{
			string AccessoryPath="";
			int k=Acc.LastIndexOf("\\");
			AccessoryPath=Acc.Substring(0,k);
			return AccessoryPath;
		}

		/// <summary>
		/// Returns the name up to its last dot, so "a.b.doc" gives "a.b".
		/// </summary>
		private string GetFileNameNoExp(string FileName)  //取得不带扩展名的文件名fb2
		{
			int adr=FileName.LastIndexOf(".");
			string ResultFileName="";
			ResultFileName=FileName.Substring(0,adr);
			return ResultFileName; 
		}

		/// <summary>
		/// Returns the text after the last dot, so "a.b.doc" gives "doc".
		/// </summary>
		private string GetFileExpNoName(string FileName)  //取得不含文件名的扩展名fb3
		{
			int adr=FileName.LastIndexOf(".");
			string ResultFileExp=FileName.Substring(adr+1,FileName.Length-adr-1);
			return ResultFileExp; 
		}
		
		/// <summary>
		/// Keeps the name when no file of that name exists in AccServerPath; otherwise appends 0,
		/// 1, 2 and so on to the base name until the name is free. With report.doc and report0.doc
		/// present, it returns report1.doc.
		/// </summary>
		private string CheckAccFileName(string AccServerPath,string AccName) 
		{
			string FileNameBefore=GetFileNameNoExp(AccName);
			string ExpBefore=GetFileExpNoName(AccName);
			string AFName=FileNameBefore;
			bool BFormat=File.Exists(AccServerPath+"\\"+AccName);
			int iName=0;
			while (BFormat)
			{
				AFName=FileNameBefore+iName.ToString(); 
				iName++;
				BFormat=File.Exists(AccServerPath+"\\"+AFName+"."+ExpBefore);
			}
			AFName=AFName+"."+ExpBefore;
			return AFName;
		}

		private void PasteAccBut_Click(object sender, System.EventArgs e)
		{
			UpAccessory();
		}

		private void DelAccBut_Click(object sender, System.EventArgs e)
		{
			DelAcc();
		}
		private string TakeFileName(string Acc)  //取得附件目录的文件名
		{
			string TAccFileName="";
			TAccFileName=Path.GetFileName(Acc);
			return TAccFileName;
		}

		private void DelAcc()
		{
			string AccFileName;
			string Acc;
			string filePath=ConfigurationSettings.AppSettings["AccessoryMainPath"].Trim()+ConfigurationSettings.AppSettings["ShareFileAccessoryPath"].Trim();		
			filePath=filePath+"\\"+GetUserId().ToString();		
			if (AccList.Items.Count>0)
			{
				// The file is deleted from the current user's folder by its bare name, not by the
				// stored full path, before the selected item is removed from the list.
				Acc=AccList.Items[AccList.SelectedIndex].Value.Trim();
				AccFileName=TakeFileName(Acc);
				System.IO.File.Delete(filePath+"\\"+AccFileName);			
				AccList.Items.Remove(AccList.Items[AccList.SelectedIndex]);
				// The stored record's attachment list is rewritten through ModifyData only while
				// Statetxt is visible; otherwise the change stays in AccList until saved.
				if (Statetxt.Visible) 
				   ModifyData();
			}
		}

		/// <summary>
		/// Rebuilds the same '*'-joined attachment string as AppendData and sends it with the
		/// FileId from the query string through ModifyShareFileInfo; an empty name returns false
		/// without calling the service.
		/// </summary>
		private bool ModifyData()
		{
			string AccStr="";
			for (int i=0;i<AccList.Items.Count;i++)
			{
				if (AccList.Items[i].Value.Trim()!="")
					AccStr+=AccList.Items[i].Value.Trim()+"*";
			}					 
			ShareFileService.ShareFileInfo ShareInfo= new ShareFileService.ShareFileInfo(); 
			ShareInfo.FileID=GetFileId();
			ShareInfo.Name=Nametxt.Text.Trim(); 
			if (ShareInfo.Name.Trim()=="")
				return false;
			ShareInfo.Type=System.Convert.ToInt32(TypeList.Items[TypeList.SelectedIndex].Value.Trim()); 
			ShareInfo.Provide=Providetxt.Text.Trim(); 
			ShareInfo.Content=Contenttxt.Text.Trim(); 
			// The state follows the text shown in Statetxt: only the published text gives 1,
			// anything else gives 0.
			if (Statetxt.Text.Trim()=="已发布")
				ShareInfo.State=1; 
			else 
				ShareInfo.State=0; 
			ShareInfo.Accessory=AccStr; 
			//调用webservices来访问存储过程,修改文档管理公告的信息
			ShareFileService.ShareFileService SrvShareFile=new ShareFileService.ShareFileService();
			SrvShareFile.Url=ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			bool result=SrvShareFile.ModifyShareFileInfo(ShareInfo);
			return result; 
		}

		private void SaveBtn_Click(object sender, System.EventArgs e)
		{
			bool retBool=ModifyData();
			if (retBool)
			{
				Response.Redirect("ManageShareFileMaster.aspx");
			}
			else 
			{
                ResultLabel.Text = "出错啦:修改错误,请检查你的数据";
			}
		}
	}
}
