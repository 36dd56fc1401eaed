using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	public partial class LoginFrm
	{
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LoginFrm));
			this.pictureBox1 = new PictureBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.RoomList = new ComboBox();
			this.ManagerList = new ComboBox();
			this.Keytxt = new TextBox();
			this.SureBtn = new Button();
			this.CloseBtn = new Button();
			this.pictureBox1.SetBounds(12, 12, 48, 48);
			this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
			this.label1.SetBounds(72, 20, 240, 24);
			this.label1.Text = "请选择房间和管理员, 输入密码登录.";
			this.label4.SetBounds(24, 76, 72, 20);
			this.label4.Text = "房间:";
			this.RoomList.SetBounds(100, 72, 200, 20);
			this.RoomList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.RoomList.SelectedIndexChanged += new System.EventHandler(this.RoomList_SelectedIndexChanged);
			this.label2.SetBounds(24, 106, 72, 20);
			this.label2.Text = "管理员:";
			this.ManagerList.SetBounds(100, 102, 200, 20);
			this.ManagerList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.label3.SetBounds(24, 136, 72, 20);
			this.label3.Text = "密码:";
			this.Keytxt.SetBounds(100, 132, 200, 21);
			this.Keytxt.PasswordChar = '*';
			this.Keytxt.KeyDown += new KeyEventHandler(this.Keytxt_KeyDown);
			this.SureBtn.SetBounds(144, 172, 75, 23);
			this.SureBtn.Text = "登录";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.CloseBtn.SetBounds(225, 172, 75, 23);
			this.CloseBtn.Text = "取消";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.Controls.AddRange(new Control[] { this.pictureBox1, this.label1, this.label4, this.RoomList, this.label2, this.ManagerList, this.label3, this.Keytxt, this.SureBtn, this.CloseBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(320, 208);
			this.Text = "管理员登录";
			this.Load += new System.EventHandler(this.LoginFrm_Load);
		}
		#endregion
	}
}
