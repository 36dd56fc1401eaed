/*
 * Shows the current user's sent mail as an eight-row-per-page table built on the server, and lets
 * the user pass selected mails to TransferMail, delete selected mails along with their attachment
 * files, or clear the whole box. Page_Init creates the mail service client before Page_Load uses
 * it. Page_Load checks the session, then works out the user id, attachment folder and page count
 * on every request, but it fills the table only on the first load. Each row carries a checkbox
 * "cb"+i and a hidden id "hi"+i, which the click handlers read back from the posted form. The
 * handlers keep only ids that the service still lists as this user's sent mail. On success they
 * redirect back to this page; on failure they go to MailDeleteFail.htm.
 */
namespace WebOffice.OwnArea.Mail {
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		SendBox 的摘要说明。
	/// </summary>
	public class SendBox : System.Web.UI.Page {
		/// <summary>
		/// Holds the 1-based current page between postbacks; FillData and the Prev/Next handlers
		/// read it with Int32.Parse.
		/// </summary>
		protected TextBox TB_CurrentPage;
		protected Label L_PageInfo1;
		protected Label L_Info;
		protected ImageButton IB_Delete;
		protected ImageButton IB_Prev;
		protected ImageButton IB_Next;
		protected Table TableSend;
		protected ImageButton IB_Clear;
		protected ImageButton IB_DeleteReally;	

		/// <summary>
		/// Mail service client created in Page_Init; every count, listing, transfer and delete goes
		/// through it.
		/// </summary>
		private WebOffice.EMail.EMailService EMail;
		/// <summary>
		/// UserId, PageCount, PageSize and Path are plain fields, so Page_Load sets them again on
		/// each request before any handler uses them.
		/// </summary>
		int UserId;
		int PageCount;
		int PageSize;
		string Path;
		
		/// <summary>
		/// Hooks Page_Init here so that the service client and event wiring exist before Load runs.
		/// </summary>
		public SendBox()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

	/// <summary>
	/// Response.Redirect with one argument ends the response, so a missing session key stops the
	/// request before the parse below.
	/// </summary>
	private void Page_Load(object sender, System.EventArgs e)
	{
		// 在此处放置用户代码以初始化页面
		if( Session["PostOfficeOk"] == null || Session["PostOfficeOk"].ToString().Trim() == "" )
		{
			Response.Redirect( "LoadFirst.htm" );
		}
		
		string UID ="";
		if( Session["UserId"] == null || Session["UserId"].ToString() == "" )
		{
			Response.Redirect( "LoadFirst.htm" );
		}
		else
		{
			UID = Session["UserId"].ToString().Trim();
		}
		UserId = Int32.Parse(UID);
		// Attachment folder for this user, made from two configured paths, the user id and a
		// trailing backslash; DeleteReally appends stored file names to it.
		Path = System.Configuration.ConfigurationSettings.AppSettings["AccessoryMainPath"].ToString() + System.Configuration.ConfigurationSettings.AppSettings["MailAccessoryPath"].ToString() + UserId.ToString() + "\\";

		PageSize = 8; 
		int count = EMail.GetSentCount( UserId );
		L_Info.Text = "发件箱共有邮件数:" + count.ToString();
		// Rounds up: 17 mails give 17/8 = 2 plus 1 for the remainder, so 3 pages; 0 mails give 0
		// pages.
		PageCount = count / PageSize;
		if( (count % PageSize) != 0 )
		{
			PageCount ++;
		}

		// Rows are added in code and are not rebuilt on postback, so every handler that stays on
		// the page calls FillData itself.
		if( !IsPostBack )
			FillData();

		// Because the client handler returns its result, the Clear postback happens only when that
		// function returns true.
		IB_Clear.Attributes["onclick"] = "javascript:return confirmdelete();";
	}

	/// <summary>
	/// Renders one page: for page 2 it asks the service for 8 rows starting at offset (2-1)*8 = 8,
	/// then pads with blank rows.
	/// </summary>
	private void FillData()
	{
		int Cur = Int32.Parse( TB_CurrentPage.Text );
		if( Cur == 1 )
		{
			IB_Prev.Enabled = false;
		}
		else
		{
			IB_Prev.Enabled = true;
		}
		// With zero pages Cur (1) is already >= PageCount, so Next is disabled as well.
		if( Cur >= PageCount )
		{
			IB_Next.Enabled = false;
		}
		else
		{
			IB_Next.Enabled = true;
		}
		if( PageCount == 0 )
		{
			L_PageInfo1.Text = "页：0/0";
		}
		else
		{
			L_PageInfo1.Text = "页：" + Cur.ToString() + "/" + PageCount.ToString();
		}
		DataSet ds = EMail.GetSendMailPartInfo( UserId, (Cur-1) * PageSize, PageSize );
		DataTable dt = ds.Tables[0];
		for( int i=0; i<dt.Rows.Count; i++ )
		{
			TableRow row = new TableRow();
			row.Height = 24;
			row.HorizontalAlign = HorizontalAlign.Center;
			row.BackColor = Color.FromArgb( 213, 222, 239 );

			TableCell cell = new TableCell();
			cell.Text = Show( dt.Rows[i]["Priority"].ToString() );
			row.Cells.Add( cell );

			cell = new TableCell();
			CheckBox cb = new CheckBox();
			// These ids must match the "cb"+i and "hi"+i names that the delete handlers look up in
			// Request.Form.
			cb.ID = "cb" + i.ToString();
			cell.Controls.Add( cb );

			HtmlInputHidden hi = new HtmlInputHidden();
			hi.ID = "hi" + i.ToString();
			// Ties the checkbox in the same cell to its mail id for the delete handlers.
			hi.Value = dt.Rows[i]["Sendedid"].ToString();
			cell.Controls.Add( hi );

			row.Cells.Add( cell );

			cell = new TableCell();
			cell.HorizontalAlign = HorizontalAlign.Left;
			cell.Text = Link( dt.Rows[i]["Subject"].ToString(), dt.Rows[i]["Sendedid"].ToString() );
			row.Cells.Add( cell );

			cell = new TableCell();
			cell.Text = TrimSentTo( dt.Rows[i]["SendTo"].ToString() );
			row.Cells.Add( cell );

			cell = new TableCell();
			cell.Text = dt.Rows[i]["Sendtime"].ToString();
			row.Cells.Add( cell );

			cell = new TableCell();
			cell.Controls.Add( new LiteralControl( HasAccessory( dt.Rows[i]["Exist"].ToString() ) ) );
			row.Cells.Add( cell );

			TableSend.Controls.Add( row );
		}
		// Keeps the table at PageSize rows: 3 mails on a page give 5 empty six-cell rows.
		for( int i=0; i<(PageSize-dt.Rows.Count); i++ )
		{
			TableRow row = new TableRow();
			row.Height = 24;
			row.BackColor = Color.FromArgb( 213, 222, 239 );

			TableCell cell = new TableCell();
			row.Cells.Add( cell );

			cell = new TableCell();
			row.Cells.Add( cell );

			cell = new TableCell();
			row.Cells.Add( cell );

			cell = new TableCell();
			row.Cells.Add( cell );

			cell = new TableCell();
			row.Cells.Add( cell );

			cell = new TableCell();
			row.Cells.Add( cell );

			TableSend.Controls.Add( row );
		}
	}

	/// <summary>
	/// Maps Priority "2" to a red "!", "1" to a green "#", and any other value to a non-breaking
	/// space.
	/// </summary>
	private string Show( string urg )
	{
		if( urg == "2" )                           
		{
			return "<font color=red>!</font>";
		}
		else if( urg == "1" )                           
		{
			return "<font color=green>#</font>";
		}
		else
		{
			return "&nbsp;";
		}
	}

	/// <summary>
	/// Links to ShowMail.aspx with box=3. A trimmed subject of 23 or more characters is cut to its
	/// first 21 plus "...", so a 22-character subject shows whole. Null or empty subjects get fixed
	/// link text.
	/// </summary>
	private string Link( string sub, string id )
	{
		if( sub == null || sub == "" )
		{
			return "<a href='ShowMail.aspx?box=3&id=" + id +"'><无主题></a>";
		}
		if( sub.Trim().Length < 23 )
			return "<a href='ShowMail.aspx?box=3&id=" + id +"'>" + Server.HtmlEncode( sub.Trim() ) + "</a>";
		else
			return "<a href='ShowMail.aspx?box=3&id=" + id +"'>" + Server.HtmlEncode( sub.Trim().Substring(0, 21) ) + "...</a>";
	}

	/// <summary>
	/// Drops the last character, then cuts to 7 characters plus "..": "abcdefghij," becomes
	/// "abcdefghij", then "abcdefg..".
	/// </summary>
	private string TrimSentTo( string names )
	{
		if( names != "" )
		{
			names = names.Substring( 0, names.Length - 1 );
			if( names.Length > 7 )
			{
				names = names.Substring( 0, 7 ) + "..";
			}
		}
		else
		{
			return "";
		}
		return names;
	}

	/// <summary>
	/// Shows the attachment icon for any flag other than "0".
	/// </summary>
	private string HasAccessory( string acc )
	{
		if( acc == "0" )
			return "";
		else
		return "<img src='../../images/attach.gif'>";
	}

	/// <summary>
	/// Event wiring comes first, then the client is created with its URL from the EMailServiceUrl
	/// setting.
	/// </summary>
	private void Page_Init(object sender, EventArgs e)
	{
		//
		// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。	
		// 不要使用代码编辑器修改它。
		//
		InitializeComponent();
		this.EMail = new WebOffice.EMail.EMailService();
		this.EMail.Url = System.Configuration.ConfigurationSettings.AppSettings["EMailServiceUrl"].Trim();
	}
	#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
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

		/// <summary>
		/// Fetches every sent row in one call (offset 0, length count); returns null when the count
		/// is zero or less.
		/// </summary>
		private DataTable GetSentMails()
		{
			int count = EMail.GetSentCount( UserId );
			if( count <= 0 )
			{
				return null;
			}
			return EMail.GetSendMailPartInfo( UserId, 0, count ).Tables[0];
		}

		/// <summary>
		/// Linear search comparing Sendedid as text; a null table or id counts as not found.
		/// </summary>
		private bool IsSentMail( DataTable sent, string id )
		{
			if( sent == null || id == null )
			{
				return false;
			}
			for( int i=0; i<sent.Rows.Count; i++ )
			{
				if( sent.Rows[i]["Sendedid"].ToString() == id )
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// An unchecked box posts nothing and a checked one posts "on", so only ticked slots are
		/// taken. Ids are joined as "12,15," with a trailing comma.
		/// </summary>
		private void IB_Delete_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string ids="";
			DataTable sent = GetSentMails();
			for(int i=0; i<PageSize; i++ )
			{
				try
				{
					string id = Request.Form["hi"+i.ToString()];
					if( Request.Form["cb"+i.ToString()] == "on" && IsSentMail( sent, id ) )
					{
						ids = ids + id + ",";
					}
				}
				catch{}
			}
			// Nothing valid was chosen; the table is rebuilt because dynamic rows are lost on
			// postback.
			if( ids == "" )
			{
				FillData();
				return;
			}
			// A result above zero counts as success.
			if( EMail.TransferMail( 3, ids ) > 0 )
			{
				Response.Redirect( "SendBox.aspx", true );
			}
			else
			{
				Response.Redirect( "MailDeleteFail.htm", true );
			}						
		}

		/// <summary>
		/// Steps back one page, never below 1.
		/// </summary>
		private void IB_Prev_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int Cur = Int32.Parse( TB_CurrentPage.Text );
			Cur--;
			if( Cur < 1 )
			{	
				Cur = 1;
			}
			TB_CurrentPage.Text = Cur.ToString();
			FillData();
		}

		/// <summary>
		/// Steps forward one page, capped at PageCount.
		/// </summary>
		private void IB_Next_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int Cur = Int32.Parse( TB_CurrentPage.Text );
			Cur++;
			if( Cur > PageCount )
			{
				Cur = PageCount;
			}
			TB_CurrentPage.Text = Cur.ToString();
			FillData();

		}

		private void IB_DeleteReally_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string ids="";
			string boxes="";
			DataTable sent = GetSentMails();
			for(int i=0; i<PageSize; i++ )
			{
				try
				{
					string id = Request.Form["hi"+i.ToString()];
					if( Request.Form["cb"+i.ToString()] == "on" && IsSentMail( sent, id ) )
					{
						ids = ids + id + ",";
						// Adds one "3," per id so that both lists passed to GetMailAccessories
						// stay the same length.
						boxes += "3,";
					}
				}
				catch{}
			}
			if( ids == "" )
			{
				FillData();
				return;
			}

			// The attachment names are fetched before DeleteMail, so they are already in hand when
			// the files are removed afterwards.
			string Acc = EMail.GetMailAccessories(ids, boxes);

			if( EMail.DeleteMail( 3, ids ) )
			{
				//删除附件
				int index = Acc.IndexOf("；" );
				while( index > 0 )
				{
					string s = Acc.Substring( 0, index );
					if( s != "" )
					{
						try
						{
							System.IO.File.Delete( Path + s );
						}
						catch{}
					}
					Acc = Acc.Substring( index + 1, Acc.Length - index -1 );
					index = Acc.IndexOf("；" );
				}				
				Response.Redirect( "SendBox.aspx", true );
			}
			else
			{
				Response.Redirect( "MailDeleteFail.htm", true );
			}
		}

		/// <summary>
		/// Clears box 3 for this user through the service, with no row selection involved.
		/// </summary>
		private void IB_Clear_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if( EMail.ClearBox( 3, UserId ) )
			{
				Response.Redirect( "SendBox.aspx", true );
			}
			else
			{
				Response.Redirect( "MailDeleteFail.htm", true );
			}
		}

	}
}
