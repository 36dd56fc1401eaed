/*
 * Shows one saved draft for editing and lets the user save it again or send it. Page_Init creates
 * the mail web service client, then Page_Load checks the session and fills the form from the draft
 * on first load only. Attachment names travel as one string in which each name ends with a
 * full-width '；'. Attachment files sit under a per-user folder below the configured accessory
 * path. Upload, delete and send work on those files. Receiver and copy-to lists are kept in
 * session while editing and removed after a successful save or send.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace WebOffice.OwnArea.Mail
{
	public class EditDraft : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TB_ReceiverId;
		protected System.Web.UI.WebControls.TextBox TB_CopyToId;
		protected System.Web.UI.WebControls.TextBox TB_CopyTo;
		protected System.Web.UI.WebControls.TextBox TB_DraftId;
		protected System.Web.UI.WebControls.ImageButton IB_Save;
		protected System.Web.UI.WebControls.TextBox TB_Content;
		protected System.Web.UI.WebControls.CheckBox CB_Save;
		protected System.Web.UI.WebControls.DropDownList DDL_Priority;
		protected System.Web.UI.WebControls.DropDownList DDL_Accessory;
		protected System.Web.UI.WebControls.TextBox TB_Subject;
		protected System.Web.UI.WebControls.TextBox TB_Receive;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.ImageButton IB_Return;
		protected System.Web.UI.WebControls.ImageButton IB_Send;
		protected System.Web.UI.WebControls.Label L_Info;
		protected System.Web.UI.WebControls.ImageButton IB_Upload;
		protected System.Web.UI.WebControls.ImageButton IB_Delete;

		
		/// <summary>
		/// Web service client, created in Page_Init before Page_Load runs.
		/// </summary>
		private WebOffice.EMail.EMailService EMailServer;
		private int UserId;
		/// <summary>
		/// Root attachment folder from configuration; each user's files sit in Path + UserId +
		/// "\\".
		/// </summary>
		private string Path;
	
		public EditDraft()
		{
			// Hooking Init in the constructor makes Page_Init run before Load, so the service
			// client and event handlers exist before any handler uses them.
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing or blank PostOfficeOk session value sends the user to the start page.
			if(Session["PostOfficeOk"]==null || Session["PostOfficeOk"].ToString().Trim()=="")
			{
				Response.Redirect("LoadFirst.htm");
			}

			string sUId="";
			if(Session["UserId"] == null || Session["UserId"].ToString() == "")
			{
				Response.Redirect("MailMain.aspx",true);
			}
			else
			{
				sUId=Session["UserId"].ToString().Trim();
			}
			
			Path=System.Configuration.ConfigurationSettings.AppSettings["AccessoryMainPath"].ToString()+System.Configuration.ConfigurationSettings.AppSettings["MailAccessoryPath"].ToString();
			UserId=int.Parse(sUId);
			// Only the first request loads the draft, so values edited on a postback are not
			// overwritten from the server.
			if(!IsPostBack)
			{
				FillData();
			}

		}

		/// <summary>
		/// Reads the draft id from the query string and copies the first row of the service result
		/// into the form. The id is also kept in TB_DraftId so Save can use it on postback.
		/// </summary>
		private void FillData()
		{
			string id=Request.QueryString.Get("id").Trim();
			TB_DraftId.Text=id;
			DataSet ds=EMailServer.GetDraftMailDetailInfo(UserId,int.Parse(id));
			DataTable dt=ds.Tables[0];
			string tmp=dt.Rows[0]["SentToId"].ToString().Trim();
			TB_ReceiverId.Text=tmp;
			tmp=dt.Rows[0]["SentTo"].ToString().Trim();
			if(tmp!=null && tmp!="")
			{
				TB_Receive.Text=tmp;
			}
			
			tmp=dt.Rows[0]["CopyToId"].ToString().Trim();
			TB_CopyToId.Text=tmp;
			tmp=dt.Rows[0]["CopyTo"].ToString().Trim();
			if(tmp!=null && tmp!="")
			{
				TB_CopyTo.Text=tmp;
			}

			tmp=dt.Rows[0]["Subject"].ToString().Trim();
			TB_Subject.Text=tmp;

			tmp=TransferBack(dt.Rows[0]["Content"].ToString().Trim());
			TB_Content.Text=tmp;

			// FilePath holds names that each end with '；'. For example "a.doc；b.txt；" loses its
			// last character and splits into "a.doc" and "b.txt".
			tmp=dt.Rows[0]["FilePath"].ToString().Trim();
			if(tmp!="")
			{
				tmp=tmp.Substring(0,tmp.Length-1);
				string [] accs=tmp.Split('；');
				for(int i=0;i<accs.Length;i++)
				{
					DDL_Accessory.Items.Add(accs[i]);
				}
			}
            
			// "0" and "1" select the same index, and any other value selects index 2. Save and
			// Send pass SelectedIndex back as the priority.
			tmp=dt.Rows[0]["Priority"].ToString().Trim();
			if(tmp=="0")
			{
				DDL_Priority.SelectedIndex=0;
			}
			else if(tmp=="1")
			{
				DDL_Priority.SelectedIndex=1;
			}
			else
			{
				DDL_Priority.SelectedIndex=2;
			}

			
			// The current receiver and copy-to lists are stored in session; ClearSession removes
			// them after a successful save or send.
			Session["MailCopyTo"]=TB_CopyTo.Text;
			Session["MailCopyToId"]=TB_CopyToId.Text;
			Session["MailReceivers"]=TB_Receive.Text;
			Session["MailReceiverIds"]=TB_ReceiverId.Text;
		}

		/// <summary>
		/// Turns stored "&amp;nbsp;" entities back into spaces for the text box. Save and Send
		/// HTML-encode the content again.
		/// </summary>
		private string TransferBack(string source)
		{
			source=source.Replace("&nbsp;"," ");
			return source;
		}

		private void Page_Init(object sender, System.EventArgs e)
		{
			InitializeComponent();

			//init web service
			EMailServer=new WebOffice.EMail.EMailService();
			string url=System.Configuration.ConfigurationSettings.AppSettings["EMailServiceUrl"].Trim();
			EMailServer.Url=url;
		}
		#region Web Form Designer generated code
		private void InitializeComponent()
		{    
			this.IB_Delete.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Delete_Click);
			this.IB_Upload.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Upload_Click);
			this.IB_Save.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Save_Click);
			this.IB_Send.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Send_Click);
			this.IB_Return.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Return_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Saves the first posted file into the user's attachment folder and adds its name to the
		/// attachment list. An empty file name or zero length does nothing.
		/// </summary>
		private void IB_Upload_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string p=Request.Files[0].FileName;
			if(p=="" || Request.Files[0].ContentLength==0)
			{
				return;
			}

			if(!System.IO.Directory.Exists(Path+UserId.ToString()))
			{
				System.IO.Directory.CreateDirectory(Path+UserId.ToString());
			}

			// Keeps only the part after the last backslash, so a full client path such as
			// "C:\docs\a.txt" becomes "a.txt".
			p=Request.Files[0].FileName.Substring(p.LastIndexOf("\\")+1,p.Length-p.LastIndexOf("\\")-1);
			if(!IsPlainName(p))
			{
				return;
			}
			int i=0;
			// Each clash inserts the counter before the extension, and the counters build up: if
			// "a.txt" and "a0.txt" both exist, the name becomes "a0.txt" and then "a01.txt".
			while(System.IO.File.Exists(Path+UserId.ToString()+"\\"+p))
			{
				int index=p.LastIndexOf(".");
				if(index<0)
				{
					p+=i.ToString();
				}
				else
				{
					p=p.Substring(0,index)+i.ToString()+p.Substring(index,p.Length-index);
				}
				i++;
			}

            
			Request.Files[0].SaveAs(Path+UserId.ToString()+"\\"+p);
			ListItem li=new ListItem(p,p);

			DDL_Accessory.Items.Add(li);
		}	

		/// <summary>
		/// Accepts a name only if it has no directory part. Invalid path characters throw
		/// ArgumentException and count as rejected. A non-empty name made only of dots and spaces,
		/// such as "..", is also rejected.
		/// </summary>
		private bool IsPlainName(string name)
		{
			try
			{
				if(System.IO.Path.GetFileName(name)!=name)
				{
					return false;
				}
			}
			catch(ArgumentException)
			{
				return false;
			}
			string n=name.Trim();
			return n.Length==0 || n.Trim('.').Trim().Length>0;
		}

		private void ClearSession()
		{
			Session.Remove("MailReceivers");
			Session.Remove("MailReceiverIds");
			Session.Remove("MailCopyTo");
			Session.Remove("MailCopyToId");
		}

		/// <summary>
		/// Requires a receiver, joins the attachment names each ending with '；', and saves the
		/// draft. A result above zero counts as success.
		/// </summary>
		private void IB_Save_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(TB_Receive.Text=="")
			{
				L_Info.Text="必须填写收件人！";
				return;
			}
            int draftId=int.Parse(TB_DraftId.Text.Trim());
			string atts="";
			for(int i=0;i<DDL_Accessory.Items.Count;i++)
			{
				atts+=DDL_Accessory.Items[i].Text+"；";
			}

			if(EMailServer.EditDraft(draftId,TB_ReceiverId.Text,TB_Subject.Text,TB_CopyToId.Text,Server.HtmlEncode(TB_Content.Text),(short)DDL_Priority.SelectedIndex,atts)>0)
			{
				ClearSession();
				Response.Redirect("SaveSuccess.htm",true);
			}
			else
			{
				Response.Redirect("SendError.htm",true);
			}



		}

		/// <summary>
		/// Sends to the combined receiver and copy-to ids. Each attachment is copied into every
		/// receiver's folder first.
		/// </summary>
		private void IB_Send_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//如果收件人为空，显示错误信息
			if(TB_Receive.Text=="")
			{
				L_Info.Text="必须填写收件人！";
				return;
			}
			// The two id lists are joined and a trailing comma is dropped. For example "3,5," +
			// "7," becomes "3,5,7" and splits into three ids.
			string receiversAll=TB_ReceiverId.Text+TB_CopyToId.Text;
			if(receiversAll.LastIndexOf(",")==receiversAll.Length-1)
			{
                receiversAll=receiversAll.Substring(0,receiversAll.Length-1);
			}
			string [] receivers=receiversAll.Split(',');
			string atts="";
			for(int i=0;i<DDL_Accessory.Items.Count;i++)
			{
				atts+=DDL_Accessory.Items[i].Text+"；";			
			}
			
			//如果附件不为空，则要把附件复制到相关用户的目录下
			if(atts!="")
			{
				atts=atts.Substring(0,atts.Length-1);
				string [] accs=atts.Split('；');

				// Receiver ids and attachment names both become path segments below, so any name
				// that fails IsPlainName stops the send.
				for(int j=0;j<receivers.Length;j++)
				{
					if(!IsPlainName(receivers[j]))
					{
						Response.Redirect("SendError.htm",true);
						return;
					}
				}
				for(int i=0;i<accs.Length;i++)
				{
					if(!IsPlainName(accs[i]))
					{
						Response.Redirect("SendError.htm",true);
						return;
					}
				}
			
				// Sized to one entry per receiver; each entry is replaced below by that receiver's
				// own list of copied file names.
				string [] newAccs=receiversAll.Split(',');

				for(int j=0;j<receivers.Length;j++)
				{
					string atmp="";
					string curPath=Path+receivers[j]+"\\";
					if(!System.IO.Directory.Exists(Path+receivers[j].Trim()))
					{
						System.IO.Directory.CreateDirectory(Path+receivers[j].Trim());
					}
				
					for(int i=0;i<accs.Length;i++)
					{
						int k=0;
						string fname=accs[i];
						// Uses the same counter-renaming as upload so that a receiver's existing
						// file is never overwritten.
						while(System.IO.File.Exists(curPath+fname))
						{
							int index=fname.LastIndexOf(".");
							if(index<0)
							{
								fname+=k.ToString();
							}
							else
							{
								fname=fname.Substring(0,index)+k.ToString()+fname.Substring(index,fname.Length-index);
							}
							k++;
						}
						System.IO.File.Copy(Path+UserId.ToString()+"\\"+accs[i],curPath+fname);
						atmp+=fname+"；";
					}

                    newAccs[j]=atmp;
				 }


				// The '；' removed before splitting is added back so the list passed in ends with
				// the separator.
				if(EMailServer.SendMail(UserId,TB_ReceiverId.Text,TB_Subject.Text,TB_CopyToId.Text,Server.HtmlEncode(TB_Content.Text),(short)DDL_Priority.SelectedIndex,atts+"；",receivers,newAccs,CB_Save.Checked)>0)
				{
					ClearSession();
					Response.Redirect("SendSuccess.htm",true);
				}
				else
				{
					Response.Redirect("SendError.htm",true);
				}
			}
			else
			{
				if(EMailServer.SendMailWithoutAcc(UserId,TB_ReceiverId.Text,TB_Subject.Text,TB_CopyToId.Text,Server.HtmlEncode(TB_Content.Text),(short)DDL_Priority.SelectedIndex,receivers,CB_Save.Checked)>0)
				{
					ClearSession();
					Response.Redirect("SendSuccess.htm",true);
				}
				else
				{
					Response.Redirect("SendError.htm",true);
				}
			}

		}

		/// <summary>
		/// Removes the selected name from the list, then deletes the file from the user's folder
		/// when the name is plain. Errors are ignored, so the list still updates if the file is
		/// missing.
		/// </summary>
		private void IB_Delete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(DDL_Accessory.SelectedIndex >= 0)
			{
				string fname=DDL_Accessory.Items[DDL_Accessory.SelectedIndex].Text;
				DDL_Accessory.Items.Remove(DDL_Accessory.Items[DDL_Accessory.SelectedIndex]);

				try
				{
					if(IsPlainName(fname))
					{
						System.IO.File.Delete(Path+UserId.ToString()+"\\"+fname);
					}
				}
				catch
				{}
			}
		}

		private void IB_Return_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("DraftBox.aspx",true);
		}
		
	}
}
