/*
 * Login dialog that checks the typed password through the SysManagerService web service. The
 * manager list holds a single entry, and confirming requires a non-empty choice. Pressing Enter in
 * the password box and clicking the OK button run the same check. On success, IsAbort is false,
 * the entered password bytes are kept in AdminPwd, and the form closes. The close button instead
 * sets IsAbort and exits the message loop.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Text;


namespace DataQuery
{
	/// <summary>
	/// Summary description for Login.
	/// </summary>
	public partial class LoginIn : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox ManagerList;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
		private System.Windows.Forms.Label label3;
		private string WebServiceUrl;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox Keytxt;
		public bool IsAbort = false;

		private byte[] PWD;

		public byte[] AdminPwd;
		public LoginIn(string ServiceUrl,byte[] pwd)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			WebServiceUrl = ServiceUrl;
			PWD = pwd;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			IsAbort = true;			
			Application.ExitThread();
		}
		private void SureBtnClickNow()
		{
			if (ManagerList.Text.Trim().Length == 0)
			{
				MessageBox.Show("请选择管理员,再登录系统.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			DataQuery.SysManagerService.SysManagerService SS = new DataQuery.SysManagerService.SysManagerService(); 
			SS.Url = WebServiceUrl+"/SysManagerService.asmx"; 

			// Encoding.Default uses the system's default code page, so the same text can give
			// different bytes on machines with different code pages.
			byte[] s_pwd = Encoding.Default.GetBytes(Keytxt.Text.Trim());
			int Result = SS.CheckAdminPwd(s_pwd,PWD);
			// A result of 0 means rejection; any other value is accepted.
			if (Result == 0)
			{
				MessageBox.Show("密码错误,不能登录系统.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			IsAbort = false;
			AdminPwd = Encoding.Default.GetBytes(Keytxt.Text.Trim());
			Close();
		}

		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			SureBtnClickNow();		
		}

		private void LoginIn_Load(object sender, System.EventArgs e)
		{
			this.ManagerList.Items.Clear();
			this.ManagerList.Items.Add("Administrator");

			if (this.ManagerList.Items.Count >0)
			{
				this.ManagerList.SelectedIndex= 0;
			}
		}

		private void Keytxt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Key value 13 is Enter.
			if (e.KeyValue == 13)
			{
				SureBtnClickNow();
			}
		}

	}
}
