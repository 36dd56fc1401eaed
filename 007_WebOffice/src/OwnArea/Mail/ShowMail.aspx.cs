/*
 * Shows one mail from the signed-in user's received box (box "1") or sent box (box "3"), fetched
 * through a web service client that Page_Init creates. Page_Load checks the session keys, builds
 * the user's attachment folder, and on first load FillData reads id and box from the query string,
 * rejects mail that is not the user's, and fills the labels, content and attachment links. Reply
 * puts sender, subject and content into the session for WriteMail.aspx. Delete runs FillData again
 * to recheck ownership, then either deletes the mail and its files or calls TransferMail.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace WebOffice.OwnArea.Mail
{
	/// <summary>
	/// ShowMail 的摘要说明。
	/// </summary>
	public class ShowMail : System.Web.UI.Page
	{
		/// <summary>
		/// TB_Id and TB_Box keep the mail id and box code across postbacks, so the delete handler
		/// can use them.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TB_Id;
		protected System.Web.UI.WebControls.TextBox TB_Box;
		protected System.Web.UI.WebControls.Label L_Subject;
		protected System.Web.UI.WebControls.Label L_Sender;
		protected System.Web.UI.WebControls.Label L_Receiver;
		protected System.Web.UI.WebControls.Label L_CopyTo;
		protected System.Web.UI.WebControls.Label L_SentTime;
		protected System.Web.UI.WebControls.Label L_Priority;
		protected System.Web.UI.WebControls.Panel P_Accessory;
		protected System.Web.UI.WebControls.TextBox TB_Content;
		protected System.Web.UI.WebControls.ImageButton IB_Delete;
		protected System.Web.UI.WebControls.ImageButton IB_Revert;
		/// <summary>
		/// Created in Page_Init on every request, so FillData and both click handlers can rely on
		/// it.
		/// </summary>
		private WebOffice.EMail.EMailService EMailServer;
		private int UserId;
		/// <summary>
		/// The user's attachment folder, built from two app settings plus the user id, for example
		/// main + mail + "42\". The trailing backslash lets a file name be appended directly.
		/// </summary>
		private string Path;

		public ShowMail()
		{
			// Hooking Page_Init here creates the service client and wires the handlers before Load
			// and the click events run.
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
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
			// The redirect above ends the response, so this parse only runs with a non-empty
			// session user id.
			UserId = Int32.Parse(userid);

			Path = System.Configuration.ConfigurationSettings.AppSettings["AccessoryMainPath"].ToString() + System.Configuration.ConfigurationSettings.AppSettings["MailAccessoryPath"].ToString() + UserId.ToString() + "\\";
			// On a postback the labels and text box come back from view state, so FillData runs
			// only on the first request.
			if(!this.IsPostBack)
			{
				FillData();
			}
		}

		private void FillData()
		{
			string id = Request.QueryString.Get("id").ToString().Trim();
			string box = Request.QueryString.Get("box").ToString().Trim();
			TB_Box.Text = box;
			TB_Id.Text = id;

			DataSet ds = new DataSet();
			// Only box codes "1" and "3" are accepted. Any other value writes an error and ends
			// the response before ds.Tables[0] is read.
			if(box == "1")
			{
				ds = EMailServer.GetReceivedMailDetailInfo(int.Parse(id));
			}
			else if(box == "3")
			{
				ds = EMailServer.GetSendMailDetailInfo(int.Parse(id));
			}
			else
			{
				Response.Write("参数错误，请重试！");
				Response.End();
			}
			
			// The owner column depends on the box: Receiverid for received mail, Senderid for sent
			// mail. It is compared as a string with the session user id. When no row comes back,
			// nothing is shown and no error is written.
			DataTable dt = ds.Tables[0];
			//只能查看本人收到或发出的邮件
			if(dt.Rows.Count > 0 && dt.Rows[0][box == "1" ? "Receiverid" : "Senderid"].ToString().Trim() != UserId.ToString())
			{
				Response.Write("参数错误，请重试！");
				Response.End();
			}
			if(dt.Rows.Count > 0)
			{
				if(TB_Box.Text == "1")
				{
					string MailTo = dt.Rows[0]["SendTo"].ToString().Trim();
					// Substring drops the last character, the trailing separator, so "Ann,Bob,"
					// becomes "Ann,Bob".
					if ((MailTo != null)&&(MailTo != ""))
						L_Receiver.Text = MailTo.Substring(0, MailTo.Length - 1);
					
					MailTo = dt.Rows[0]["CopyTo"].ToString().Trim();
					if ((MailTo != null)&&(MailTo != ""))
						L_CopyTo.Text = MailTo.Substring(0, MailTo.Length - 1);

					string SenderName =	dt.Rows[0]["Name"].ToString().Trim();
					if((SenderName != null)&&(SenderName != ""))
						L_Sender.Text = Server.HtmlEncode(SenderName);

					// Kept in view state because IB_Revert_Click runs on a postback, when FillData
					// does not run.
					this.ViewState["SenderId"] = dt.Rows[0]["Senderid"];

					L_SentTime.Text = dt.Rows[0]["Sendtime"].ToString();
					string bPriority = dt.Rows[0]["Priority"].ToString();
					// "0" maps to normal and "2" to urgent. Any other value, including an empty
					// one, shows the third label.
					if(bPriority == "0")
					{
						L_Priority.Text = "普通";
					}
					else if(bPriority == "2")
					{
						L_Priority.Text = "紧急";
					}
					else
					{
						L_Priority.Text = "缓慢";
					}
					
					string Subject = dt.Rows[0]["Subject"].ToString().Trim();
					if((Subject != "")&&(Subject != null))
					{
						L_Subject.Text = Server.HtmlEncode(Subject);
					}

					string Content = dt.Rows[0]["Content"].ToString().Trim();
					if((Content != "")&&(Content != null))
					{
						TB_Content.Text = Content;
					}

					string Filepath = dt.Rows[0]["FilePath"].ToString().Trim();
					// The file list is split on the full-width semicolon. Each name becomes a link
					// to DownLoad.aspx, with the folder and the name URL-encoded. An empty list
					// still gives one element and so one empty link.
					string[] FileArray = Filepath.Split('；');
					for(int i=0;i<FileArray.Length;i++)
					{
						string a="<p><a href='../../ShareFile/DownLoad.aspx?FilePath=" + Server.UrlEncode(Path) + "&FileName=" + Server.UrlEncode(FileArray.GetValue(i).ToString()) + "'>" + FileArray.GetValue(i).ToString() + "</a></p>";
						P_Accessory.Controls.Add(new LiteralControl(a));
					}

					string Senderid =dt.Rows[0]["Senderid"].ToString().Trim();
					// Presets the reply recipient as a comma-terminated name and id pair, the same
					// form that IB_Revert_Click writes.
					Session["MailReceivers"] = SenderName + ",";
					Session["MailReceiverIds"] = Senderid + ",";
				}
				else if(TB_Box.Text == "3")
				{
					string strTo = dt.Rows[0]["SendTo"].ToString().Trim();
					L_Receiver.Text = strTo.Substring(0,strTo.Length-1);

					string strCopyTo = dt.Rows[0]["CopyTo"].ToString().Trim();
					if(strCopyTo != null && strCopyTo != "")
						L_CopyTo.Text = strCopyTo.Substring(0,strCopyTo.Length-1);

					string strSender =	dt.Rows[0]["Name"].ToString().Trim();
					if(strSender != null && strSender != "")
						L_Sender.Text = Server.HtmlEncode(strSender);

					this.ViewState["SenderId"] = dt.Rows[0]["Senderid"];

					L_SentTime.Text = dt.Rows[0]["Sendtime"].ToString();
					string Priority = dt.Rows[0]["Priority"].ToString();
					if(Priority == "0")
					{
						L_Priority.Text = "普通";
					}
					else if(Priority == "2")
					{
						L_Priority.Text = "紧急";
					}
					else
					{
						L_Priority.Text = "缓慢";
					}
					
					string strSubject = dt.Rows[0]["Subject"].ToString().Trim();
					if(strSubject != null && strSubject != "")
					{
						L_Subject.Text = Server.HtmlEncode(strSubject);
					}

					string strContent = dt.Rows[0]["Content"].ToString().Trim();
					// Only sent-mail content has &nbsp; turned back into spaces before it is
					// shown.
					strContent = TransferBack(strContent);
					if(strContent != null && strContent != "")
					{
						TB_Content.Text = strContent;
					}
					
					string strFilepath = dt.Rows[0]["Filepath"].ToString().Trim();
					string[] arrFile = strFilepath.Split('；');
					
					for(int i=0; i<arrFile.Length; i++)
					{
						string a="<p><a href='../../ShareFile/DownLoad.aspx?FilePath=" + Server.UrlEncode(Path) + "&FileName=" + Server.UrlEncode(arrFile.GetValue(i).ToString()) + "'>" + arrFile.GetValue(i).ToString() + "</a></p>";
						P_Accessory.Controls.Add(new LiteralControl(a));
					}

					// Replying is offered only for received mail.
					IB_Revert.Visible = false;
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
			// The service endpoint comes from the EMailServiceUrl app setting.
			EMailServer.Url = System.Configuration.ConfigurationSettings.AppSettings["EMailServiceUrl"].Trim();
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.IB_Revert.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Revert_Click);
			this.IB_Delete.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Delete_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void IB_Revert_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Read from the posted form, so the reply gets whatever text the text box held when
			// the button was clicked.
			string MailContent = Request.Form.Get("TB_Content").ToString();
			Session["MailContent"] = MailContent;
			// HtmlDecode undoes the HtmlEncode that FillData applied to the sender and subject
			// labels.
			Session["MailReceivers"] = Server.HtmlDecode(L_Sender.Text) + ",";
			Session["MailReceiverIds"] = this.ViewState["SenderId"].ToString() + ",";
			Session["MailSubject"] = Server.HtmlDecode(L_Subject.Text);

			Response.Redirect("WriteMail.aspx?rp=true", true);
		}

		private string TransferBack(string source)
		{
			source = source.Replace("&nbsp;", " ");
			return source;
		}

		private void IB_Delete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//邮件编号和邮箱按地址栏重新取出,并核对是本人的邮件
			FillData();
			string strdel = "";
			// Get returns null when "del" is absent. Null does not equal "true", so that case
			// falls through to TransferMail.
			try{strdel = Request.QueryString.Get("del");}catch{strdel = "";}
			if(strdel == "true")
			{
				//delete from database and files
				string strFiles = EMailServer.GetMailAccessories(this.TB_Id.Text, this.TB_Box.Text);
				// The accessory list is read before the delete, and files are removed only when
				// the delete reports rows affected.
				int ret = EMailServer.DeleteFromGarbage(this.TB_Id.Text, this.TB_Box.Text);
				if(ret > 0)
				{
					// Only names followed by a full-width semicolon are deleted. "a.doc；b.txt；"
					// removes both files, "a.doc；b.txt" removes only a.doc, and a list that starts
					// with the separator removes none.
					int nIndex = strFiles.IndexOf("；");
					while(nIndex > 0)
					{
						string strFile = strFiles.Substring(0, nIndex);
						if(strFile != "")
						{
							try
							{
								// A failed file delete is ignored, so the remaining files are
								// still tried.
								System.IO.File.Delete(Path + strFile);
							}
							catch
							{
							}
						}
						strFiles = strFiles.Substring(nIndex + 1, strFiles.Length - nIndex - 1);
						nIndex = strFiles.IndexOf("；");
					}
					
					Response.Redirect("DeleteBox.aspx", true);
				}
				else
				{
					Response.Redirect("MailDeleteFail.htm", true);
				}
			}
			else
			{
				// The box code picks the list page to return to. A box other than "1" or "3"
				// cannot reach this point, because FillData ends the response first.
				int ret = EMailServer.TransferMail(int.Parse(this.TB_Box.Text), this.TB_Id.Text);
				if(ret > 0)
				{
					if(this.TB_Box.Text == "1")
						Response.Redirect("ReceiveBox.aspx", true);
					else if(this.TB_Box.Text == "3")
						Response.Redirect("SendBox.aspx", true);
				}
				else
				{
					Response.Redirect("MailDeleteFail.htm", true);
				}
			}
		}
	}
}
