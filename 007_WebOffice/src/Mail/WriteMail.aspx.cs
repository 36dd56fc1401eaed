/*
 * Lets a logged-in user write internal mail, with attachments stored as files on the server.
 * Page_Init, hooked in the constructor, wires the button handlers and creates the mail web-service
 * proxy before Load runs. Load checks the session and fixes the user id and attachment root. On a
 * first visit it either refills the form from session values (query rp=true) or clears those
 * values. Upload saves files into the sender's own folder and lists them in DDL_Accessory; Delete
 * removes one. Save stores a draft; Send copies each listed file into every recipient's folder
 * before calling the service.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data.SqlClient;


namespace WebOffice.Mail
{
	public class WriteMail : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TB_Receive;
		protected System.Web.UI.WebControls.TextBox TB_Subject;
		protected System.Web.UI.WebControls.TextBox TB_Content;
		protected System.Web.UI.WebControls.DropDownList DDL_Priority;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox TB_ReceiverId;
		protected System.Web.UI.WebControls.CheckBox CB_Save;
		protected System.Web.UI.WebControls.ImageButton IB_Save;
		protected System.Web.UI.WebControls.DropDownList DDL_Accessory;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.ImageButton IB_Send;
		protected System.Web.UI.WebControls.Label L_Info;
		/// <summary>
		/// Created in Page_Init; used by the save and send handlers.
		/// </summary>
		private WebOffice.EMail.EMailService EMailServer;
		/// <summary>
		/// Parsed from Session["UserId"] in Page_Load and used as the name of the sender's
		/// attachment folder.
		/// </summary>
		private int UserId;
		protected System.Web.UI.WebControls.ImageButton IB_Upload;
		protected System.Web.UI.WebControls.ImageButton IB_Delete;
		protected System.Web.UI.WebControls.TextBox TB_CopyToId;
		protected System.Web.UI.WebControls.TextBox TB_CopyTo;
		/// <summary>
		/// Two app settings joined together. Per-user folders are Path + id with no separator
		/// added, and files are Path + id + "\" + name.
		/// </summary>
		private string Path;

		public WriteMail()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Both session keys must be set; otherwise the request is redirected before any form
			// work.
			if((Session["PostOfficeOk"] == null)||(Session["PostOfficeOk"].ToString().Trim() == ""))
			{
				Response.Redirect("LoadFirst.htm");
			}

			string userid = "";
			if((Session["UserId"] == null)||(Session["UserId"].ToString() == ""))
			{
				Response.Redirect("MailMain.aspx", true);
			}
			else
			{
				userid = Session["UserId"].ToString().Trim();
			}
			UserId = Int32.Parse(userid);

			Path = System.Configuration.ConfigurationSettings.AppSettings["AccessoryMainPath"].ToString() + System.Configuration.ConfigurationSettings.AppSettings["MailAccessoryPath"].ToString();
			if(!this.IsPostBack)
			{
				string strrp = "";
				try{strrp = Request.QueryString.Get("rp");}catch{strrp = "";}
				// In reply mode the subject is prefixed and the content and receivers are restored
				// from session values left by another page.
				if(strrp == "true")
				{
					
					if(Session["MailSubject"] != null)
					{
						this.TB_Subject.Text = "回复：" + Session["MailSubject"].ToString();
					}
					if(Session["MailContent"] != null)
					{
						this.TB_Content.Text = Session["MailContent"].ToString();
					}
					if(Session["MailReceivers"] != null)
					{
						this.TB_Receive.Text = Session["MailReceivers"].ToString();
					}
					// Keeps the receiver list comma-terminated, so "a" becomes "a,".
					if(this.TB_Receive.Text != "" && !this.TB_Receive.Text.EndsWith(","))
					{
						this.TB_Receive.Text = this.TB_Receive.Text + ",";
					}
					if(Session["MailReceiverIds"] != null)
					{
						this.TB_ReceiverId.Text = Session["MailReceiverIds"].ToString();
					}
				}
				else
				{
					// A fresh compose removes all six draft session keys, so no stale reply data
					// carries over.
					ClearSession();
				}
			}
		}

		#region Web Form 设计器生成的代码
		private void Page_Init(object sender, System.EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			EMailServer = new WebOffice.EMail.EMailService();
			EMailServer.Url = System.Configuration.ConfigurationSettings.AppSettings["EMailServiceUrl"].Trim();
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.IB_Delete.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Delete_Click);
			this.IB_Upload.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Upload_Click);
			this.IB_Save.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Save_Click);
			this.IB_Send.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Send_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void IB_Upload_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Only the first posted file is handled; an empty name or zero length does nothing.
			string strFile = Request.Files[0].FileName;
			if(strFile == "" || Request.Files[0].ContentLength == 0)
				return;
			if(!Directory.Exists(Path + UserId.ToString().Trim()))
			{
				Directory.CreateDirectory(Path + UserId.ToString().Trim());
			}
			// Drops any client-side folder part, so "C:\docs\a.txt" becomes "a.txt".
			strFile = strFile.Substring(Math.Max(strFile.LastIndexOf("\\"), strFile.LastIndexOf("/"))+1);
			int i = 0;
			// Renames until the name is unused. If "a.txt" exists it tries "a0.txt"; if that also
			// exists, "a01.txt", because each digit is added to the name already changed.
			while(File.Exists(Path + UserId.ToString() + "\\" + strFile))
			{
				int nIndex = strFile.LastIndexOf(".");
				if(nIndex < 0)
				{
					strFile = strFile + i.ToString();
				}
				else
				{
					strFile = strFile.Substring(0, nIndex) + i.ToString() + strFile.Substring(nIndex, strFile.Length - nIndex) ;
				}
				i ++;
			}
			Request.Files[0].SaveAs(Path + UserId.ToString() + "\\" + strFile);
			ListItem li = new ListItem(strFile, strFile);
			// The dropdown items are the attachment list that save and send read on later
			// postbacks.
			DDL_Accessory.Items.Add(li);
		}

		private void ClearSession()
		{
			Session.Remove("MailReceivers");
			Session.Remove("MailReceiverIds");
			Session.Remove("MailSubject");
			Session.Remove("MailContent");
			Session.Remove("MailCopyTo");
			Session.Remove("MailCopyToId");
		}

		private void IB_Save_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(TB_Receive.Text == "")
			{
				L_Info.Text = "必须填写收件人！";
				return;
			}
			string Attachment = "";
			for(int i=0; i < DDL_Accessory.Items.Count; i++)
			{
				// Names are joined with a full-width semicolon, including a trailing one:
				// "a.txt；b.doc；".
				Attachment = Attachment + DDL_Accessory.Items[i].Text + "；";
			}
			// Content is HTML-encoded before it is stored. Priority is sent as the selected index,
			// not the item value.
			int ret = EMailServer.SaveDraft(UserId, TB_ReceiverId.Text, this.TB_Subject.Text, this.TB_CopyToId.Text, Server.HtmlEncode(this.TB_Content.Text), (short)this.DDL_Priority.SelectedIndex, Attachment);
			if(ret > 0)
			{
				ClearSession();
				Response.Redirect("SaveSuccess.htm", true);
			}
			else
			{
				Response.Redirect("SendError.htm", true);
			}
		}

		private void IB_Send_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(TB_Receive.Text == "")
			{
				L_Info.Text = "必须填写收件人！";
				return;
			}
			String strTo;
			// Receiver ids and copy-to ids are joined directly, e.g. "3,5," + "7," gives "3,5,7,".
			// Only one trailing comma is trimmed next, giving "3,5,7".
			strTo = this.TB_ReceiverId.Text + this.TB_CopyToId.Text;
			if( strTo == "" )
			{
				L_Info.Text = "必须填写收件人！";
				return;
			}
			if( strTo.LastIndexOf(",") == ( strTo.Length - 1 ) )
			{
				strTo = strTo.Substring(0, strTo.Length - 1);
			}

			string[] ReceiveArray = strTo.Split(',');
			
			string Attachment = "";
			for(int i=0; i < DDL_Accessory.Items.Count; i++)
			{
				Attachment = Attachment + DDL_Accessory.Items[i].Text + "；";
			}

			if(Attachment != "")
			{
				// Drops the trailing separator so Split yields no empty last name.
				Attachment = Attachment.Substring(0, Attachment.Length - 1);
				string[] AttachmentArray = Attachment.Split('；');
				// Used only for its length, which matches ReceiveArray; each slot is replaced
				// below with that recipient's stored file names.
				string[] MyAttachmentArray = strTo.Split(',');
				string FilePath="";

				bool bValidIds = true;
				// Every id must parse as an integer before any folder is created or file copied;
				// one bad id sends the user to the error page.
				for(int i = 0; i < ReceiveArray.Length; i++)
				{
					try
					{
						Int32.Parse(ReceiveArray[i].Trim());
					}
					catch
					{
						bValidIds = false;
					}
				}
				if(!bValidIds)
				{
					Response.Redirect("SendError.htm", true);
				}

				for(int i = 0; i < ReceiveArray.Length; i++)
				{
					FilePath = "";
					// Each recipient gets a folder named by their id under the same root as the
					// sender.
					string strPath = Path + ReceiveArray[i].Trim() + "\\";
					if(!Directory.Exists(Path + ReceiveArray[i].Trim()))
					{
						Directory.CreateDirectory(Path + ReceiveArray[i].Trim());
					}
					
					for(int j=0; j<AttachmentArray.Length; j++)
					{
						int index = 0;
						string strFileName = AttachmentArray[j];
						// Uses the same renaming rule as upload, checked against the recipient's
						// folder, so names can differ per recipient.
						while(File.Exists(strPath + strFileName))
						{
							int nIndex = strFileName.LastIndexOf(".");
							if(nIndex < 0)
							{
								strFileName = strFileName + index.ToString();
							}
							else
							{
								strFileName = strFileName.Substring(0, nIndex) + index.ToString() + strFileName.Substring(nIndex, strFileName.Length - nIndex) ;
							}
							index ++;
						}
						// The source is the sender's file under its listed name; only the target
						// name may have been changed.
						File.Copy(Path + UserId.ToString() + "\\" + AttachmentArray[j], strPath + strFileName);
						FilePath = FilePath + strFileName + "；";
					}
					// For example, "a.txt；a0.txt；" when the recipient already had an "a.txt".
					MyAttachmentArray[i] = FilePath;
				}
				// The trailing separator removed earlier is added back for the service call.
				int ret = EMailServer.SendMail(UserId, TB_ReceiverId.Text, this.TB_Subject.Text, this.TB_CopyToId.Text, Server.HtmlEncode(this.TB_Content.Text), (short)this.DDL_Priority.SelectedIndex, Attachment + "；", ReceiveArray, MyAttachmentArray, this.CB_Save.Checked);
				if(ret > 0)
				{
					ClearSession();
					Response.Redirect("SendSuccess.htm", true);
				}
				else
				{
					Response.Redirect("SendError.htm", true);
				}
			}
			else
			{
				// With no attachments nothing is copied and only the receiver ids are passed.
				int ret = EMailServer.SendMailWithoutAcc(UserId, TB_ReceiverId.Text, this.TB_Subject.Text, this.TB_CopyToId.Text, Server.HtmlEncode(this.TB_Content.Text), (short)this.DDL_Priority.SelectedIndex, ReceiveArray, this.CB_Save.Checked);
				if(ret > 0)
				{
					ClearSession();
					Response.Redirect("SendSuccess.htm", true);
				}
				else
				{
					Response.Redirect("SendError.htm", true);
				}
			}
		}

		private void IB_Delete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// The item is removed from the list before the file is deleted, and a failed delete is
			// ignored, so the list and folder can disagree.
			if(DDL_Accessory.SelectedIndex >= 0)
			{
				string strFile = DDL_Accessory.Items[DDL_Accessory.SelectedIndex].Text;
				DDL_Accessory.Items.Remove(DDL_Accessory.Items[DDL_Accessory.SelectedIndex]);
				try
				{
					File.Delete(Path + UserId.ToString() + "\\" + strFile);
				}
				catch
				{
				}
			}
		}
	}
}
