/*
 * Lists the user's received mail eight per page, with paging, move-to-trash, permanent delete and
 * clear-box actions. Page_Load checks the session, builds the attachment folder path, reads the
 * counts and works out the page count on every request. It rebuilds the mail table only on the
 * first load or from the paging handlers. Each row carries a checkbox "cb{i}" and a hidden field
 * "hi{i}" holding the mail id. The delete handlers read those fields back from the posted form by
 * name, because the dynamic controls are not recreated on postback.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


namespace WebOffice.OwnArea.Mail
{
	public class ReceiveBox : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TB_CurrentPage;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.ImageButton IB_Next;
		protected System.Web.UI.WebControls.ImageButton IB_Prev;
		protected System.Web.UI.WebControls.Label L_PageInfo1;
		protected System.Web.UI.WebControls.ImageButton IB_Delete;
		protected System.Web.UI.WebControls.Table TableReceive;
		protected System.Web.UI.WebControls.ImageButton IB_DeleteReally;
		protected System.Web.UI.WebControls.ImageButton IB_Clear;

		private WebOffice.EMail.EMailService EMail;
		private int UserId;
		/// <summary>
		/// Ceiling of total mail over PageSize, recomputed on each request.
		/// </summary>
		private int PageCount;
		private int PageSize;
		protected System.Web.UI.WebControls.Label L_Info;
		/// <summary>
		/// This user's attachment folder, ending with a backslash so file names can be appended
		/// directly.
		/// </summary>
		private string Path;

		public ReceiveBox()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["PostOfficeOk"]==null || Session["PostOfficeOk"].ToString().Trim()=="")
			{
				Response.Redirect("LoadFirst.htm");
			}

			string sUId="";
			if(Session["UserId"] == null || Session["UserId"].ToString() == "")
			{
				Response.Redirect("LoadFirst.htm");
			}
			else
			{
				sUId=Session["UserId"].ToString().Trim();
			}
			UserId=int.Parse(sUId);
			//取得附件的物理存储目录
			Path=System.Configuration.ConfigurationSettings.AppSettings["AccessoryMainPath"].ToString()+System.Configuration.ConfigurationSettings.AppSettings["MailAccessoryPath"].ToString()+UserId.ToString()+"\\";
			
			//每页显示的邮件数
			PageSize=8;

			//取得邮件总数
			int totalcount=EMail.GetReceivedCount(UserId);
			int newcount=EMail.GetReceivedNewCount(UserId);
			L_Info.Text="总邮件数:"+totalcount.ToString()+",新邮件数:"+newcount.ToString();

			//计算得页数
			PageCount=totalcount/PageSize;
			if(totalcount%PageSize!=0)
			{
				PageCount++;
			}
			
			if(!IsPostBack)
			{
				FillData();
			}
			//点击清空收件箱
			IB_Clear.Attributes["onclick"]="javascript:return confirmdelete();";
		}

		/// <summary>
		/// Uses TB_CurrentPage, whose text survives postbacks, to set the paging buttons and label.
		/// It then fetches that page's rows, starting at (page-1)*PageSize, and adds them to the
		/// table.
		/// </summary>
		private void FillData()
		{
			//计算当前页码
			int currentpage=int.Parse(TB_CurrentPage.Text);

			//能否点击按钮
			if(currentpage==1)
			{
				IB_Prev.Enabled=false;
			}
			else
			{
				IB_Prev.Enabled=true;
			}
			if(currentpage>=PageCount)
			{
				IB_Next.Enabled=false;
			}
			else
			{
				IB_Next.Enabled=true;
			}
			if(PageCount==0)
			{
				L_PageInfo1.Text="页："+"0/0";
			}
			else
			{
				L_PageInfo1.Text="页："+currentpage.ToString()+"/"+PageCount.ToString();			
			}

			//取得邮件列表
			DataSet ds=EMail.GetReceivedMailPartInfo(UserId,(currentpage-1)*PageSize,PageSize);
			DataTable dt=ds.Tables[0];

			for(int i=0;i<dt.Rows.Count;i++)
			{
				TableRow tr=new TableRow();
				tr.Height=24;
				tr.HorizontalAlign=HorizontalAlign.Center;
				tr.BackColor=Color.FromArgb(213,222,239);

				TableCell tc=new TableCell();
				tc.Width=28;
				tc.Text=IsNew(dt.Rows[i]["NewOrOld"].ToString());
				tr.Cells.Add(tc);

				tc=new TableCell();
				tc.Text=Show(dt.Rows[i]["Priority"].ToString());
				tr.Cells.Add(tc);
				
				tc=new TableCell();
				CheckBox cb=new CheckBox();
				// IDs depend only on the row index, so the delete handlers can look for cb0..cb7
				// and hi0..hi7 in Request.Form.
				cb.ID="cb"+i.ToString();

				tc.Controls.Add(cb);

				HtmlInputHidden hi=new HtmlInputHidden();
				hi.ID="hi"+i.ToString();
				hi.Value=dt.Rows[i]["Receivedid"].ToString();
				tc.Controls.Add(hi);

				tr.Cells.Add(tc);

				tc=new TableCell();
				tc.HorizontalAlign=HorizontalAlign.Left;
				tc.Text=Link(dt.Rows[i]["Subject"].ToString(),dt.Rows[i]["Receivedid"].ToString());
				tr.Cells.Add(tc);

				tc=new TableCell();
				tc.Text=Server.HtmlEncode(TrimSentTo(dt.Rows[i]["Name"].ToString()));
				tr.Cells.Add(tc);

				tc=new TableCell();
				tc.Text=dt.Rows[i]["Sendtime"].ToString();
				tr.Cells.Add(tc);

				tc=new TableCell();
				tc.Controls.Add(new LiteralControl(HasAccessory(dt.Rows[i]["Exist"].ToString())));
				tr.Cells.Add(tc);

				TableReceive.Controls.Add(tr);
			}

			// Pads the table with empty seven-cell rows so it always shows PageSize rows. For
			// example, 3 mails give 5 blank rows.
			for(int i=0;i<PageSize-dt.Rows.Count;i++)
			{
				TableRow tr=new TableRow();
				tr.Height=24;
				tr.BackColor=Color.FromArgb(213,222,239);


				TableCell tc=new TableCell();
				tr.Cells.Add(tc);

				tc=new TableCell();
				tr.Cells.Add(tc);

				tc=new TableCell();
				tr.Cells.Add(tc);

				tc=new TableCell();
				tr.Cells.Add(tc);

				tc=new TableCell();
				tr.Cells.Add(tc);

				tc=new TableCell();
				tr.Cells.Add(tc);

				tc=new TableCell();
				tr.Cells.Add(tc);


				TableReceive.Controls.Add(tr);
			}
		}

		private string Show(string urg)
		{
			if(urg=="2")
			{
				return "<font color=red>!</font>";
			}
			else if(urg=="1")
			{
				return "<font color=green>#</font>";
			}
			else
			{
				return "&nbsp;";
			}
		}

		/// <summary>
		/// Subjects under 23 characters are shown whole. Longer ones show their first 21 characters
		/// plus "...". The text is HTML-encoded, but the id is inserted as is.
		/// </summary>
		private string Link(string sub,string id)
		{
			if(sub==null || sub=="")
				return "<a href='ShowMail.aspx?box=1&id="+id+"'><无主题></a>";
			else if(sub.Trim().Length<23)
			{
				return "<a href='ShowMail.aspx?box=1&id="+id+"'>"+Server.HtmlEncode(sub.Trim())+"</a>";				
			}
			else
			{
				return "<a href='ShowMail.aspx?box=1&id="+id+"'>"+Server.HtmlEncode(sub.Trim().Substring(0,21))+"...</a>";	
			}
		}

	    /// <summary>
	    /// Drops the last character of a non-empty name list, such as a trailing separator.
	    /// </summary>
	    private string TrimSentTo(string names)
		{

			if(names!="")
			{
				return names.Substring(0,names.Length-1);
			}
			else
			{
				return "";
			}
		}

		private string HasAccessory(string acc)
		{
			if(acc=="0")
			{
				return "";
			}
			else
			{
				return "<img src='../../images/attach.gif'>";
			}
		}

		private string IsNew(string NewOrOld)
		{
			if(NewOrOld=="1")
			{
				return "";

			}
			else
			{
                return "<img src='../../images/new.gif' border=0>";
			}
		}

		/// <summary>
		/// Fetches all of the user's received mail (count first, then every row) and reports
		/// whether the id matches one of them. This limits the delete actions to the user's own
		/// mail.
		/// </summary>
		private bool IsOwnMail(string id)
		{
			DataTable dt=EMail.GetReceivedMailPartInfo(UserId,0,EMail.GetReceivedCount(UserId)).Tables[0];
			for(int i=0;i<dt.Rows.Count;i++)
			{
				if(dt.Rows[i]["Receivedid"].ToString()==id)
				{
					return true;
				}
			}
			return false;
		}

		private void Page_Init(object sender, System.EventArgs e)
		{
			InitializeComponent();
			//init web service
			EMail=new WebOffice.EMail.EMailService();
			string url=System.Configuration.ConfigurationSettings.AppSettings["EMailServiceUrl"].Trim();
			EMail.Url=url;
		}
		
		#region Web Form Designer generated code
		private void InitializeComponent()
		{    
			this.IB_Delete.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Delete_Click);
			this.IB_DeleteReally.Click += new System.Web.UI.ImageClickEventHandler(this.IB_DeleteReally_Click);
			this.IB_Clear.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Clear_Click);
			this.IB_Prev.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Prev_Click);
			this.IB_Next.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Next_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void IB_Prev_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int p=int.Parse(TB_CurrentPage.Text);
            p--;
			// Clamps at page 1 so Prev can never go below the first page.
			p=p<1? 1:p;
			TB_CurrentPage.Text=p.ToString();
			FillData();
		}

		private void IB_Next_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int p=int.Parse(TB_CurrentPage.Text);
			p++;
			p=p>PageCount? PageCount : p;
			TB_CurrentPage.Text=p.ToString();
			FillData();
		}

		/// <summary>
		/// Collects checked ids that belong to the user, each with type "1". It deletes them from
		/// box 1, and after a successful delete it removes their attachment files.
		/// </summary>
		private void IB_DeleteReally_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string ids="";
			string types="";

			for(int i=0;i<PageSize;i++)
			{
				try
				{
					// A checked box posts "on". Any error while checking a row is ignored, and
					// that row is skipped.
					if(Request.Form["cb"+i.ToString()]=="on" && IsOwnMail(Request.Form["hi"+i.ToString()]))
					{						
						ids+=Request.Form["hi"+i.ToString()]+",";
						types+="1,";
					}
				}
				catch
				{}
			}
			
			//如果没有选中邮件，则重新显示列表
			if(ids=="")
			{
				FillData();
				return;
			}

            // The attachment names are read before the delete, while the records still exist. Each
            // name ends with '；'.
            string s=EMail.GetMailAccessories(ids,types);
		    //删除邮件
			if(EMail.DeleteMail(1,ids))
			{
				//删除附件
				int index=s.IndexOf("；");
				// Cuts off one '；'-terminated name per pass and deletes it from the user's folder,
				// ignoring failures.
				while(index>0)
				{
					string filename=s.Substring(0,index);
					if(filename!="")
					{
						try
						{
							System.IO.File.Delete(Path+filename);
						}
						catch
						{}
					}
					s=s.Substring(index+1,s.Length-index-1);	
					index=s.IndexOf("；");
				}
				Response.Redirect("ReceiveBox.aspx",true);
			}
			else
			{
				Response.Redirect("MailDeleteFail.htm",true);
			}
		}

		/// <summary>
		/// Collects the checked ids that belong to the user and passes them to TransferMail for box
		/// 1. A result above zero reloads the list.
		/// </summary>
		private void IB_Delete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//取得要删除的邮件
			string ids="";
			for(int i=0;i<PageSize;i++)
			{
				try
				{
					if(Request.Form["cb"+i.ToString()]=="on" && IsOwnMail(Request.Form["hi"+i.ToString()]))
					{
						ids+=Request.Form["hi"+i.ToString()]+",";						
					}
				}
				catch
				{}
			}
			//如果没有选中邮件，则重新显示列表
			if(ids=="")
			{
				FillData();
				return;
			}

			if(EMail.TransferMail(1,ids)>0)
			{
				Response.Redirect("ReceiveBox.aspx",true);
			}
			else
			{
				Response.Redirect("MailDeleteFail.htm",true);
			}
		}

		/// <summary>
		/// Clears box 1 for this user. The button's confirm prompt runs on the client before this
		/// handler is reached.
		/// </summary>
		private void IB_Clear_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//清除收件箱
			if(EMail.ClearBox(1,UserId))
			{
				Response.Redirect("ReceiveBox.aspx",true);
			}
			else
			{
				Response.Redirect("MailDeleteFail.htm",true);
			}

		}
	}
}
