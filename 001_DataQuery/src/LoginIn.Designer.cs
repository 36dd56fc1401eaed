using System.Drawing;
using System.Windows.Forms;

namespace DataQuery
{
	public partial class LoginIn
	{
		private void InitializeComponent()
		{
			this.pictureBox1 = new PictureBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.ManagerList = new ComboBox();
			this.Keytxt = new TextBox();
			this.SureBtn = new Button();
			this.CloseBtn = new Button();
			this.SuspendLayout();
			this.pictureBox1.BackColor = Color.SteelBlue;
			this.pictureBox1.Location = new Point(0, 0);
			this.pictureBox1.Size = new Size(340, 50);
			this.label3.BackColor = Color.SteelBlue;
			this.label3.ForeColor = Color.White;
			this.label3.Location = new Point(12, 16);
			this.label3.Size = new Size(300, 20);
			this.label3.Text = "请选择管理员并输入密码";
			this.label1.Location = new Point(20, 68);
			this.label1.Size = new Size(60, 20);
			this.label1.Text = "管理员";
			this.ManagerList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.ManagerList.Location = new Point(90, 64);
			this.ManagerList.Size = new Size(220, 21);
			this.ManagerList.TabIndex = 0;
			this.label2.Location = new Point(20, 100);
			this.label2.Size = new Size(60, 20);
			this.label2.Text = "密  码";
			this.Keytxt.Location = new Point(90, 96);
			this.Keytxt.PasswordChar = '*';
			this.Keytxt.Size = new Size(220, 21);
			this.Keytxt.TabIndex = 1;
			this.Keytxt.KeyDown += new KeyEventHandler(this.Keytxt_KeyDown);
			this.SureBtn.Location = new Point(150, 134);
			this.SureBtn.Size = new Size(75, 25);
			this.SureBtn.TabIndex = 2;
			this.SureBtn.Text = "登录(&L)";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.CloseBtn.Location = new Point(235, 134);
			this.CloseBtn.Size = new Size(75, 25);
			this.CloseBtn.TabIndex = 3;
			this.CloseBtn.Text = "取消(&C)";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.ClientSize = new Size(330, 172);
			this.Controls.AddRange(new Control[] { this.label3, this.pictureBox1, this.label1, this.ManagerList, this.label2, this.Keytxt, this.SureBtn, this.CloseBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginIn";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "管理员登录";
			this.Load += new System.EventHandler(this.LoginIn_Load);
			this.ResumeLayout(false);
		}
	}
}
