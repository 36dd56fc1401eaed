using System.Drawing;
using System.Windows.Forms;

namespace DataQuery
{
	public partial class SystemInfo
	{
		private void InitializeComponent()
		{
			this.tabControl1 = new TabControl();
			this.tabPage2 = new TabPage();
			this.pictureBox2 = new PictureBox();
			this.label7 = new Label();
			this.groupBox6 = new GroupBox();
			this.label8 = new Label();
			this.WebServicetxt = new TextBox();
			this.TestBtn = new Button();
			this.groupBox7 = new GroupBox();
			this.SureBtn = new Button();
			this.CloseBtn = new Button();
			this.DefaultBtn = new Button();
			this.SuspendLayout();
			this.tabControl1.Location = new Point(8, 8);
			this.tabControl1.Size = new Size(420, 200);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabPage2.Text = "服务器设置";
			this.tabPage2.Controls.AddRange(new Control[] { this.pictureBox2, this.label7, this.groupBox6, this.groupBox7 });
			this.pictureBox2.BackColor = Color.SteelBlue;
			this.pictureBox2.Location = new Point(10, 10);
			this.pictureBox2.Size = new Size(40, 40);
			this.label7.Location = new Point(60, 14);
			this.label7.Size = new Size(340, 36);
			this.label7.Text = "设置总服务器(UnionService)的地址,本系统通过它查询数据.";
			this.groupBox6.Location = new Point(10, 56);
			this.groupBox6.Size = new Size(390, 80);
			this.groupBox6.Text = "总服务器";
			this.groupBox6.Controls.AddRange(new Control[] { this.label8, this.WebServicetxt, this.TestBtn });
			this.label8.Location = new Point(10, 24);
			this.label8.Size = new Size(360, 16);
			this.label8.Text = "服务地址(如 http://127.0.0.1/UnionService)";
			this.WebServicetxt.Location = new Point(10, 44);
			this.WebServicetxt.Size = new Size(280, 21);
			this.WebServicetxt.TextChanged += new System.EventHandler(this.LockPwdtxt_TextChanged);
			this.TestBtn.Location = new Point(300, 42);
			this.TestBtn.Size = new Size(80, 25);
			this.TestBtn.Text = "测试连接(&T)";
			this.TestBtn.Click += new System.EventHandler(this.TestBtn_Click);
			this.groupBox7.Location = new Point(10, 140);
			this.groupBox7.Size = new Size(390, 4);
			this.SureBtn.Location = new Point(174, 216);
			this.SureBtn.Size = new Size(80, 25);
			this.SureBtn.Text = "保存(&S)";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.CloseBtn.Location = new Point(260, 216);
			this.CloseBtn.Size = new Size(80, 25);
			this.CloseBtn.Text = "关闭(&C)";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.DefaultBtn.Location = new Point(346, 216);
			this.DefaultBtn.Size = new Size(80, 25);
			this.DefaultBtn.Text = "默认设置(&D)";
			this.DefaultBtn.Click += new System.EventHandler(this.DefaultBtn_Click);
			this.ClientSize = new Size(436, 250);
			this.Controls.AddRange(new Control[] { this.tabControl1, this.SureBtn, this.CloseBtn, this.DefaultBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SystemInfo";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "系统设置";
			this.Load += new System.EventHandler(this.SystemInfo_Load);
			this.ResumeLayout(false);
		}
	}
}
