using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	public partial class SystemInfo
	{
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SystemInfo));
			this.tabControl1 = new TabControl();
			this.tabPage2 = new TabPage();
			this.pictureBox2 = new PictureBox();
			this.label7 = new Label();
			this.label8 = new Label();
			this.groupBox6 = new GroupBox();
			this.groupBox7 = new GroupBox();
			this.WebServicetxt = new TextBox();
			this.SureBtn = new Button();
			this.CloseBtn = new Button();
			this.DefaultBtn = new Button();
			this.TestBtn = new Button();
			this.tabControl1.SetBounds(8, 8, 376, 200);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabPage2.Text = "服务器设置";
			this.tabPage2.Controls.AddRange(new Control[] { this.pictureBox2, this.label7, this.groupBox6, this.groupBox7 });
			this.pictureBox2.SetBounds(12, 12, 32, 32);
			this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
			this.label7.SetBounds(56, 16, 300, 28);
			this.label7.Text = "请设置总服务器(UnionService)的地址, 设置后请测试连接.";
			this.groupBox6.SetBounds(8, 52, 352, 2);
			this.groupBox7.SetBounds(8, 64, 352, 100);
			this.groupBox7.Text = "总服务器";
			this.groupBox7.Controls.AddRange(new Control[] { this.label8, this.WebServicetxt, this.DefaultBtn, this.TestBtn });
			this.label8.SetBounds(12, 26, 60, 20);
			this.label8.Text = "地址:";
			this.WebServicetxt.SetBounds(72, 22, 266, 21);
			this.WebServicetxt.TextChanged += new System.EventHandler(this.LockPwdtxt_TextChanged);
			this.DefaultBtn.SetBounds(182, 60, 75, 23);
			this.DefaultBtn.Text = "默认";
			this.DefaultBtn.Click += new System.EventHandler(this.DefaultBtn_Click);
			this.TestBtn.SetBounds(263, 60, 75, 23);
			this.TestBtn.Text = "测试";
			this.TestBtn.Click += new System.EventHandler(this.TestBtn_Click);
			this.SureBtn.SetBounds(228, 216, 75, 23);
			this.SureBtn.Text = "确定";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.CloseBtn.SetBounds(309, 216, 75, 23);
			this.CloseBtn.Text = "关闭";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.CancelButton = this.CloseBtn;
			this.Controls.AddRange(new Control[] { this.tabControl1, this.SureBtn, this.CloseBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(392, 248);
			this.Text = "系统设置";
			this.Load += new System.EventHandler(this.SystemInfo_Load);
		}
		#endregion
	}
}
