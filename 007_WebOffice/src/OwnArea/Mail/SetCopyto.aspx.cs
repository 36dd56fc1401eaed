/*
 * Lets the user choose copy recipients from per-department user lists and stores the choice in the
 * session as two comma-terminated strings, names and ids, whose entries line up by position. On
 * first load, FillData lists the departments, shows the first department's users, and restores an
 * earlier choice from MailCopyTo and MailCopyToId. The add and remove handlers keep
 * LB_UsersSelected and the two text boxes in step. IB_OK runs the client setvalue script and then
 * saves both texts to the session on the server.
 */
namespace WebOffice.OwnArea.Mail {
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	/// <summary>
	///		SetCopyto 的摘要说明。
	/// </summary>
	public class SetCopyto : System.Web.UI.Page {
		protected Button B_RemoveAll;
		protected Button B_Remove;
		protected Button B_AddAll;
		protected Button B_Add;
		protected ListBox LB_UsersSelected;
		protected ListBox LB_UsersAll;
		protected TextBox TextBox_Name;
		protected TextBox TextBox_Id;
		protected DropDownList DDL_Dept;
		protected ImageButton IB_OK;

		/// <summary>
		/// User service client, created in Page_Init before Load runs.
		/// </summary>
		private WebOffice.UserWebService.UserControl UserServer;

		protected Label Label1;

		public SetCopyto()
		{
			Page.Init += new System.EventHandler(Page_Init);
		}

	/// <summary>
	/// Each missing session key sends the user to LoadFirst.htm, and the redirect ends the
	/// response.
	/// </summary>
	private void Page_Load(object sender, System.EventArgs e)
	{
		// 在此处放置用户代码以初始化页面
		if( Session["PostOfficeOk"] == null || Session["PostOfficeOk"].ToString().Trim() == "" )
		{
			Response.Redirect( "LoadFirst.htm" );
		}
		if( Session["UserId"] == null || Session["UserId"].ToString() == "" )
		{
			Response.Redirect( "LoadFirst.htm" );
		}
		else
		{
			Session["UserId"].ToString().Trim();
		}

		// List items persist in view state, so the lists are built only on the first request.
		if( !IsPostBack )
			FillData();
		IB_OK.Attributes["onclick"] = "javascript:setvalue();";
	}

	/// <summary>
	/// Department values are parsed as integers to request users, so a non-numeric DeptId would
	/// throw here.
	/// </summary>
	private void FillData()
	{
		DataSet ds = UserServer.GetDepartment();
		DataTable dt = ds.Tables[0];
		for( int i=0; i<dt.Rows.Count; i++ )
		{
			ListItem li = new ListItem( dt.Rows[i]["DeptName"].ToString().Trim(), dt.Rows[i]["DeptId"].ToString().Trim() );
			DDL_Dept.Items.Add( li );
		}
		
		if( DDL_Dept.Items.Count > 0 )
		{
			DDL_Dept.SelectedIndex = 0;
			ds = UserServer.GetUsers( Int32.Parse( DDL_Dept.Items[0].Value ) );
			dt = ds.Tables[0];
			for( int i=0; i<dt.Rows.Count; i++ )
			{
				ListItem li = new ListItem( dt.Rows[i]["Name"].ToString().Trim(), dt.Rows[i]["UserId"].ToString().Trim() );
				LB_UsersAll.Items.Add( li );
			}
		}

		// IB_OK_Click writes both keys together, so the id key is read whenever the name key
		// exists.
		if( Session["MailCopyTo"] == null )
		{
			return;
		}
		string s0 = Session["MailCopyTo"].ToString().Trim();
		string s0Id = Session["MailCopyToId"].ToString().Trim();
		if( s0Id == "" )
		{
			return;
		}
		// The stored strings end with a comma, so both splits end in an empty element: "Li,Wang,"
		// and "3,7," give two items, and the loop stops at the empty id.
		string[] parts = s0.Split(',' );
		string[] partsId = s0Id.Split(',' );
		for( int i=0; i<parts.Length; i++ )
		{
			if( partsId[i].Trim() == "" )
			{
				break;
			}
			ListItem li = new ListItem( parts[i], partsId[i] );
			LB_UsersSelected.Items.Add(li);
		}
		// Restores the texts as stored so that later adds and removes edit the same strings.
		TextBox_Name.Text = s0;
		TextBox_Id.Text = s0Id;

	}

	private void Page_Init(object sender, EventArgs e)
	{
		//
		// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。	
		// 不要使用代码编辑器修改它。
		//
		InitializeComponent();
		UserServer = new WebOffice.UserWebService.UserControl();
		UserServer.Url = System.Configuration.ConfigurationSettings.AppSettings["UserWebServiceUrl"].Trim();
	}

	#region Web 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.DDL_Dept.SelectedIndexChanged += new System.EventHandler(this.DDL_Dept_SelectedIndexChanged);
			this.IB_OK.Click += new System.Web.UI.ImageClickEventHandler(this.IB_OK_Click);
			this.B_Add.Click += new System.EventHandler(this.B_Add_Click);
			this.B_AddAll.Click += new System.EventHandler(this.B_AddAll_Click);
			this.B_Remove.Click += new System.EventHandler(this.B_Remove_Click);
			this.B_RemoveAll.Click += new System.EventHandler(this.B_RemoveAll_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		/// <summary>
		/// Replaces only the available list with the chosen department's users; chosen recipients
		/// stay.
		/// </summary>
		private void DDL_Dept_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LB_UsersAll.Items.Clear();
			DataSet ds = UserServer.GetUsers( Int32.Parse( DDL_Dept.Items[DDL_Dept.SelectedIndex].Value ) );
			DataTable dt = ds.Tables[0];
			for( int i=0; i<dt.Rows.Count; i++ )
			{
				ListItem li = new ListItem( dt.Rows[i]["Name"].ToString().Trim(), dt.Rows[i]["UserId"].ToString().Trim() );
				LB_UsersAll.Items.Add( li );
			}
		}

		/// <summary>
		/// Starts at the first selected index and adds each selected user whose id is not yet
		/// chosen, appending "name," and "id," to the texts.
		/// </summary>
		private void B_Add_Click(object sender, System.EventArgs e)
		{
			if( LB_UsersAll.SelectedIndex < 0 )
			{
				return;
			}
			for( int i=LB_UsersAll.SelectedIndex; i<LB_UsersAll.Items.Count; i++ )
			{
				if( LB_UsersAll.Items[i].Selected )
				{
					bool flag = false;
					for( int j=0; j<LB_UsersSelected.Items.Count; j++ )
					{
						if( LB_UsersSelected.Items[j].Value == LB_UsersAll.Items[i].Value )
						{
							flag = true;
							break;
						}
					}
					if( !flag )
					{
						LB_UsersSelected.Items.Add( LB_UsersAll.Items[i] );
						TextBox_Name.Text += LB_UsersAll.Items[i].Text + ",";
						TextBox_Id.Text += LB_UsersAll.Items[i].Value + ",";
					}
				}
			}
		}

		/// <summary>
		/// Adds every user of the current department, skipping ids that are already chosen.
		/// </summary>
		private void B_AddAll_Click(object sender, System.EventArgs e)
		{
			for( int i=0; i<LB_UsersAll.Items.Count; i++ )
			{
				bool flag = false;
				for( int j=0; j<LB_UsersSelected.Items.Count; j++ )
				{
					if( LB_UsersSelected.Items[j].Value == LB_UsersAll.Items[i].Value )
					{
						flag = true;
						break;
					}
				}
				if( !flag )
				{
					LB_UsersSelected.Items.Add( LB_UsersAll.Items[i] );
					TextBox_Name.Text += LB_UsersAll.Items[i].Text + ",";
					TextBox_Id.Text += LB_UsersAll.Items[i].Value + ",";
				}
			}
		}

		/// <summary>
		/// The comma put in front shifts positions by one, so the found index is where the entry
		/// starts in the real text. Removing Wang from "Li,Wang," finds it at 3, keeping "Li," plus
		/// text from 3+4+1 = 8.
		/// </summary>
		private void B_Remove_Click(object sender, System.EventArgs e)
		{
			if( LB_UsersSelected.SelectedIndex < 0 )
			{
				return;
			}
			for( int i=LB_UsersSelected.SelectedIndex; i<LB_UsersSelected.Items.Count; i++ )
			{
				if( LB_UsersSelected.Items[i].Selected )
				{
					// This removes the whole entry plus the comma after it; the commas around the
					// entry keep id "1" from matching inside "11,1,".
					int index = ( "," + TextBox_Name.Text ).IndexOf( "," + LB_UsersSelected.Items[i].Text + "," );
					if( index > -1 )
					{
						TextBox_Name.Text = TextBox_Name.Text.Substring( 0, index ) + TextBox_Name.Text.Substring( index + LB_UsersSelected.Items[i].Text.Length + 1 );
					}
					index = ( "," + TextBox_Id.Text ).IndexOf( "," + LB_UsersSelected.Items[i].Value + "," );
					if( index > -1 )
					{
						TextBox_Id.Text = TextBox_Id.Text.Substring( 0, index ) + TextBox_Id.Text.Substring( index + LB_UsersSelected.Items[i].Value.Length + 1 );
					}
					LB_UsersSelected.Items.RemoveAt( i );
					// After RemoveAt, the next item slides into index i, so stepping back keeps it
					// from being skipped.
					i--;
				}
			}
		}

		private void B_RemoveAll_Click(object sender, System.EventArgs e)
		{
			LB_UsersSelected.Items.Clear();
			TextBox_Name.Text = "";
			TextBox_Id.Text = "";
		}

		/// <summary>
		/// Saves both texts as they are, trailing commas included, for FillData to restore later.
		/// </summary>
		private void IB_OK_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Session["MailCopyTo"] = TextBox_Name.Text;
			Session["MailCopyToId"] = TextBox_Id.Text;
		}
	}
}
