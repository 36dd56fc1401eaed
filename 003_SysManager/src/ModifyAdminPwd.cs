using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SysManager
{
	/// <summary>
	/// 修改系统管理员密码. 关闭后 NewKeytxt 中是当前有效的管理员密码 (修改失败或取消时为原密码),
	/// 调用者从中取回 AdminPwd.
	/// </summary>
	public class ModifyAdminPwd : System.Windows.Forms.Form
	{
		private Label label1;
		private Label label2;
		public TextBox NewKeytxt;
		private TextBox Confirmtxt;
		private Button SureBtn;
		private Button CloseBtn;
		private string WebServiceUrl;
		private byte[] PWD;
		private byte[] AdminPwd;
		private bool Changed = false;

		public ModifyAdminPwd(string ServiceUrl, byte[] pwd, byte[] adminPwd)
		{
			InitializeComponent();
			WebServiceUrl = ServiceUrl;
			PWD = pwd;
			AdminPwd = adminPwd;
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.NewKeytxt = new TextBox();
			this.Confirmtxt = new TextBox();
			this.SureBtn = new Button();
			this.CloseBtn = new Button();
			this.label1.SetBounds(20, 24, 80, 20);
			this.label1.Text = "新密码:";
			this.NewKeytxt.SetBounds(104, 20, 180, 21);
			this.NewKeytxt.PasswordChar = '*';
			this.label2.SetBounds(20, 56, 80, 20);
			this.label2.Text = "确认新密码:";
			this.Confirmtxt.SetBounds(104, 52, 180, 21);
			this.Confirmtxt.PasswordChar = '*';
			this.SureBtn.SetBounds(128, 92, 75, 23);
			this.SureBtn.Text = "确定";
			this.SureBtn.Click += new EventHandler(this.SureBtn_Click);
			this.CloseBtn.SetBounds(209, 92, 75, 23);
			this.CloseBtn.Text = "取消";
			this.CloseBtn.Click += new EventHandler(this.CloseBtn_Click);
			this.AcceptButton = this.SureBtn;
			this.CancelButton = this.CloseBtn;
			this.Controls.AddRange(new Control[] { this.label1, this.NewKeytxt, this.label2, this.Confirmtxt, this.SureBtn, this.CloseBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(304, 128);
			this.Text = "修改管理员密码";
			this.Closed += new EventHandler(this.ModifyAdminPwd_Closed);
		}

		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			if (NewKeytxt.Text.Trim() != Confirmtxt.Text.Trim())
			{
				MessageBox.Show("两次输入的新密码不一致.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			SysManager.SysManagerService.SysManagerService DataService = new SysManager.SysManagerService.SysManagerService();
			DataService.Url = WebServiceUrl + "/SysManagerService.asmx";
			if (DataService.UpdateAdminPwd(AdminPwd, Encoding.Default.GetBytes(NewKeytxt.Text.Trim()), PWD) > 0)
			{
				Changed = true;
				MessageBox.Show("密码修改成功.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.Close();
			}
			else
				MessageBox.Show("密码修改失败.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ModifyAdminPwd_Closed(object sender, System.EventArgs e)
		{
			// 未修改成功时, 把原密码交回调用者.
			if (!Changed)
				NewKeytxt.Text = AdminPwd == null ? "" : Encoding.Default.GetString(AdminPwd);
		}
	}
}
