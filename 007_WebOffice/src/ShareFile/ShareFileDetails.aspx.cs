/*
 * Shows one shared file read-only. Page_Load takes the FileId from the query string, fills
 * TypeList from the service's type table, then loads the file's record. It fills the text boxes,
 * selects the file's type and adds one download link per attachment to AccessoryPanel. The type
 * list must be filled before the record is shown, because DisplayFileType searches its items to
 * pick the selected entry. The attachment column is one string split on '*' by TakeAccessoryNum
 * and TakeAccessory, and each piece is cut at its last backslash into a folder and a name. BackBtn
 * returns to ShareFileMaster.aspx.
 */
using System;
using System.Data;
using System.Configuration;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using WebOffice.ShareFileService;
using WebOffice.SysManagerService;


namespace WebOffice.ShareFile
{
    /// <summary>
    /// 功能：共享资料详细
    /// </summary>
    public class ShareFileDetail : System.Web.UI.Page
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
        protected System.Web.UI.WebControls.HyperLink HyperLink1;
        protected System.Web.UI.WebControls.HyperLink HyperLink2;
        protected System.Web.UI.WebControls.Label Label1;

        /// <summary>
        /// Page_Init is attached here, and Page_Init calls InitializeComponent, which attaches
        /// Page_Load and the BackBtn handler; without this line neither of them runs.
        /// </summary>
        public ShareFileDetail()
        {
            Page.Init += new System.EventHandler(Page_Init);
        }

        /// <summary>
        /// Runs on every request, postbacks included, so the type list and the attachment links are
        /// rebuilt each time; a BackBtn click still loads the record before the redirect happens.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
           
            int FileId;
            
            FileId = GetFileId();
            //生成类型列表菜单
            CreateTypeList();
            //显示共享资料详细
            DisplayFileDetail(FileId);
        }
        private void Page_Init(object sender, EventArgs e)
        {
            InitializeComponent();
        }

        #region Web 窗体设计器生成的代码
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

        private int GetFileId()
        {
            int FileId;
            // FileId must be present and parse as an integer; a missing or non-numeric value makes
            // the request fail here.
            FileId = int.Parse(Request.QueryString["FileId"].Trim());
            return FileId;
        }
       
       
        private void CreateTypeList()
        {
            // Clearing first keeps items from piling up, since this method runs on each request.
            TypeList.Items.Clear();
            ShareFileService.ShareFileService objShare = new ShareFileService.ShareFileService();
            objShare.Url = System.Configuration.ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
            DataSet ds = objShare.GetShareFileTypeInfo();
            foreach (DataRow row in ds.Tables["CodeLib"].Rows)
            {
                // Rows whose first column is null are skipped; every other row becomes an item
                // with Name as text and CD as value, and DisplayFileType later matches that value
                // against the file's Type.
                if (!row.IsNull(0))
                {
                    ListItem item = new ListItem(row["Name"].ToString(), row["CD"].ToString());
                    TypeList.Items.Add(item);
                } 
 
            }
        }

        private int TakeAccessoryNum(string Acc)
        {
            int Num = 0;
            int StrLen;
            int Pos;
            // Counts the pieces that end in '*'; text after the last '*' is not counted. For
            // "a\\x.doc*y.doc*" the loop finds '*' at 7 and cuts to "y.doc*", then finds it at 5
            // and cuts to "", returning 2. A '*' at index 0 stops the loop, since the test is Pos
            // > 0.
            Pos = Acc.IndexOf("*");
            while (Pos > 0)
            {
                StrLen = Acc.Length;
                Acc = Acc.Substring(Pos + 1, StrLen - Pos - 1);
                Pos = Acc.IndexOf("*");
                Num = Num + 1;
            }
            return Num;
        }


        private string TakeAccessoryPath(string Acc)
        {
            string Folder = "";
            int Pos;
            // Returns everything before the last backslash, or "" when there is no backslash or it
            // is the first character; for "a\\b\\c.doc" this gives "a\\b".
            Pos = Acc.LastIndexOf("\\");
            if (Pos > 0)
            {
                Folder = Acc.Substring(0, Pos);
            }
            return Folder;
        }

        private string[] TakeAccessory(string Acc, int Num)
        {
            // Num must equal the count TakeAccessoryNum gives for the same string, so each
            // '*'-ended piece has a slot; the pieces are stored in order, without their '*'.
            string[] ArrayTXTAccessoryPath = new string[Num];
            int StrLen, J, Pos;
            J = 0;
            Pos = Acc.IndexOf("*");
            while (Pos > 0)
            {
                ArrayTXTAccessoryPath[J] = Acc.Substring(0, Pos);
                
               
                StrLen = Acc.Length;
                Acc = Acc.Substring(Pos + 1, StrLen - Pos - 1);

                Pos = Acc.IndexOf("*");

                J = J + 1;
            }
            return ArrayTXTAccessoryPath;

        }
        


        private int DisplayFileType(string TypeStr)
        {
            int Index = 0;
            int nCount = TypeList.Items.Count;
            // Linear search by item value; when nothing matches, index 0 is returned and the first
            // item gets selected.
            for (int i = 0; i < nCount; i++)
            {
                if (TypeList.Items[i].Value == TypeStr)
                {
                    Index = i;
                    break;
                }
            }
           
            return Index;
        }

        private string TakeAccessoryName(string Acc)
        {
            string FileName = "";
            int Pos;
            
            // With no backslash LastIndexOf gives -1, so the substring starts at 0 and the whole
            // string is the name; for "a\\b\\c.doc" it is "c.doc".
            Pos = Acc.LastIndexOf("\\");
            //同时过滤目录
            FileName = Acc.Substring(Pos + 1, Acc.Length - Pos - 1);
            
            return FileName;
        }
         
                
		private void DisplayFileDetail(int FileID)
		{
			string FileName;
			ShareFileService.ShareFileService objShare = new ShareFileService.ShareFileService();
			objShare.Url = System.Configuration.ConfigurationSettings.AppSettings["ShareFileServiceUrl"].Trim();
			DataSet ds = objShare.GetShareFileDetailInfo(FileID);
			// Only the first row with a non-null first column is shown; the break at the end of
			// the block ignores any later rows.
			foreach(DataRow row in ds.Tables["sp_select_ShareFileDetail"].Rows)
			{
				
				if(!row.IsNull(0))
				{
					Nametxt.Text = row["Name"].ToString().Trim();
					string strTime = row["UpDateTime"].ToString().Trim();
					// Keeps only the text before the first space of UpDateTime, so just the date
					// part appears.
					Datetxt.Text = strTime.Substring(0,strTime.IndexOf(" ")).Trim();
					Providetxt.Text = row["Provide"].ToString().Trim();
					Contenttxt.Text = row["Content"].ToString().Trim();
					
					int x = DisplayFileType(row["Type"].ToString().Trim());
					// Relies on CreateTypeList having filled TypeList earlier in Page_Load.
					TypeList.Items[x].Selected = true;

					//处理附件
					int Num = TakeAccessoryNum(row["Accessory"].ToString().Trim());
					// The array is then replaced by the one TakeAccessory returns; both have Num
					// slots.
					string [] AccArray = new string[Num];
					AccArray=TakeAccessory(row["Accessory"].ToString().Trim(),Num);
					
					for(int i=0;i<Num;i++)
					{
						string Folder=TakeAccessoryPath(AccArray[i].Trim());
						FileName=TakeAccessoryName(AccArray[i].Trim());
						HyperLink hl=new HyperLink();
						hl.Text=Server.HtmlEncode(FileName);
						// The link hands the folder and the file name to DownLoad.aspx, while the
						// visible text is only the HTML-encoded file name.
						hl.NavigateUrl="DownLoad.aspx?FilePath="+Server.UrlEncode(Folder)+"&FileName="+Server.UrlEncode(FileName);
						AccessoryPanel.Controls.Add(hl);

						// A second HyperLink with no target carries two non-breaking spaces to
						// separate consecutive attachment links.
						HyperLink hl2 = new HyperLink();
						hl2.Text = "&nbsp;&nbsp;";
						AccessoryPanel.Controls.Add(hl2);
					}
					break;
				}
			}
		 }

           
        private void BackBtn_Click(object sender, System.EventArgs e)
        {
            // Leaves for the list page; nothing on this page is saved.
            Response.Redirect("ShareFileMaster.aspx");
        }

 	}
}
