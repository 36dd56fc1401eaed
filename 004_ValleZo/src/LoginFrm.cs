/*
 * Logs a manager in through web services. On load, SysManagerService lists the rooms under
 * PurviewId into RoomList, and ShareService lists the managers of the selected room into
 * ManagerList. Each list's ids are kept in its Tag as a '*'-joined string in item order.
 * FinishLogin resolves both ids, checks the password with CheckPwd, and closes only on success,
 * leaving PurviewId and the Cur* fields for the caller.
 */
namespace ValleZo
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Management;
	using System.Data;

	/// <summary>
	/// Summary description for LoginFrm.
	/// </summary>
	public partial class LoginFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
		private System.Windows.Forms.ComboBox ManagerList;
		private System.Windows.Forms.TextBox Keytxt;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox RoomList;
        
		/// <summary>
		/// Passed unchanged as the last argument of every service call.
		/// </summary>
		private byte[] PWD;
		private string WebServiceUrl;
		/// <summary>
		/// Starts at 7 and is the parent id CreateRoomList queries on load; FinishLogin replaces it
		/// with the chosen room's id.
		/// </summary>
		public int PurviewId = 7;
		public int CurManagerId = 0;
		public string CurManagerName;
		public string CurRoomName;
		public string CurManagerKey;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// ServiceUrl is a base address; each call appends its own .asmx page to it.
		/// </summary>
		public LoginFrm(string ServiceUrl,byte[] pwd)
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
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//绑定管理员
		private void GetManager(int RoomId)
		{
			// Items and Tag are rebuilt together so their positions stay aligned.
			this.ManagerList.Items.Clear();
			string tag = "";
			ValleZo.ShareService.ShareService MyService = new ValleZo.ShareService.ShareService();
			MyService.Url = WebServiceUrl + "/ShareService.asmx";
			DataSet myds = MyService.GetManagersByPurviewId(RoomId,PWD);
			foreach(DataRow dr in myds.Tables["sp_select_ManagerByPurviewId"].Rows)
			{
				// Rows with a null first column are skipped for both item and tag. For example,
				// UserIds 12 and 5 give Tag "12*5*" and two items.
				if(!dr.IsNull(0))
				{
					tag = tag + dr["UserId"].ToString().Trim() + "*";
					this.ManagerList.Items.Add(dr["LoginName"].ToString().Trim());
				}
			}
			this.ManagerList.Tag = tag;
			if(this.ManagerList.Items.Count >0)
				this.ManagerList.SelectedIndex = 0;
		}

		/// <summary>
		/// Counts only non-empty pieces, so "12*5*" with SelectedIndex 1 yields 5. If nothing is
		/// selected (index -1), it returns 0.
		/// </summary>
		private int GetManagerIdFromTag()
		{
			int ManagerId = 0;
			string tag = this.ManagerList.Tag.ToString();
			string[] dataarray = tag.Split('*');
			int k = -1;
			foreach(string s in dataarray)
			{
				if(s.Length > 0)
				{
					k++;
					if(k == this.ManagerList.SelectedIndex)
					{
						ManagerId = int.Parse(s.Trim());
						break;
					}
				}
			}
			return ManagerId;
		}

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			// Ends the message loop of the whole thread, not just this form.
			Application.ExitThread();
		}

		private void FinishLogin()
		{
			if(this.ManagerList.Text.Trim().Length == 0)
			{
				MessageBox.Show("请选择管理员,再登录系统.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}
			PurviewId = GetRoomIdFromTag();
			CurManagerName = this.ManagerList.Text.Trim();
			CurManagerKey = this.Keytxt.Text.Trim();
			CurRoomName = this.RoomList.Text.Trim();
			CurManagerId = GetManagerIdFromTag();
			// A name typed into ManagerList that is not in the list leaves SelectedIndex at -1 and
			// so gives id 0.
			if(CurManagerId ==0)
			{
				MessageBox.Show("此管理员不存在,不能登录系统.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				return;
			}
			// Hidden during the service call; shown again on a wrong password or a failed call,
			// closed on success.
			this.Hide();
			//验证管理员口令是否正确
			ValleZo.ShareService.ShareService MyService = new ValleZo.ShareService.ShareService();
			MyService.Url = WebServiceUrl + "/ShareService.asmx";
			// The password is sent as bytes in the system's default ANSI encoding.
			byte[] TempBytes = System.Text.Encoding.Default.GetBytes(CurManagerKey);
			DataSet myds;
			try
			{
				myds = MyService.CheckPwd(CurManagerId,TempBytes,PWD);
			}
			catch
			{
				this.Show();
				// The form is shown again first, and then the original exception goes on to the
				// caller.
				throw;
			}
			// An empty result table means the password did not match.
			if(myds.Tables["sp_select_CheckValidate"].Rows.Count ==0)
			{
				MessageBox.Show("密码错误,不能登录系统.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Stop);
				this.Show();
				return;
			}
			this.Close(); 
		}

		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			this.FinishLogin();
		}

		private void CreateRoomList()
		{
			string tag = "";
			ValleZo.SysManagerService.SysManagerService MyService = new ValleZo.SysManagerService.SysManagerService();
			MyService.Url = WebServiceUrl + "/SysManagerService.asmx";
			DataSet myds = MyService.SelectSubPurview(PurviewId,PWD);
			foreach(DataRow dr in myds.Tables["sp_select_SubPurview"].Rows)
			{
				if(!dr.IsNull(0))
				{
					tag = tag + dr["PurviewId"].ToString().Trim() + "*";
					this.RoomList.Items.Add(dr["Purviewname"].ToString().Trim());
				}
			}
			this.RoomList.Tag = tag;
		}

		/// <summary>
		/// Same Tag scheme as GetManagerIdFromTag, applied to RoomList.
		/// </summary>
		private int GetRoomIdFromTag()
		{
			int RoomId = 0;
			string tag = this.RoomList.Tag.ToString();
			string[] dataarray = tag.Split('*');
			int k = -1;
			foreach(string s in dataarray)
			{
				if(s.Length > 0)
				{
					k++;
					if(k == this.RoomList.SelectedIndex)
					{
						RoomId = int.Parse(s.Trim());
						break;
					}
				}
			}
			return RoomId;
		}


		private void LoginFrm_Load(object sender, System.EventArgs e)
		{
			CurManagerId = 0;
			this.CreateRoomList();
			// A room must be selected before managers can be fetched; with no rooms, ManagerList
			// stays empty.
			if(this.RoomList.Items.Count >0)
			{
				this.RoomList.SelectedIndex = 0;
				int RoomId = GetRoomIdFromTag();
				GetManager(RoomId);
			}
			this.Keytxt.Focus();
		}

		private void RoomList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int RoomId = GetRoomIdFromTag();
			GetManager(RoomId);
		}

		private void Keytxt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Key value 13 is Enter, so pressing it in the password box logs in like SureBtn.
			if (e.KeyValue == 13)
			{
				FinishLogin();
			}
		}

	}
}
