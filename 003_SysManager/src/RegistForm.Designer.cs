using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	public partial class RegistForm
	{
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RegistForm));
			this.groupBox1 = new GroupBox();
			this.groupBox2 = new GroupBox();
			this.richTextBox1 = new RichTextBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.textBox1 = new TextBox();
			this.textBox2 = new TextBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.linkLabel1 = new LinkLabel();
			this.pictureBox1 = new PictureBox();
			this.pictureBox1.SetBounds(12, 12, 48, 48);
			this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
			this.label1.SetBounds(72, 24, 300, 24);
			this.groupBox1.SetBounds(8, 68, 376, 96);
			this.groupBox1.Text = "软件说明";
			this.groupBox1.Controls.Add(this.richTextBox1);
			this.richTextBox1.SetBounds(8, 18, 360, 70);
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Text = "本软件为试用版, 试用期满后请向软件供应商索取产品注册号进行注册.";
			this.groupBox2.SetBounds(8, 172, 376, 84);
			this.groupBox2.Text = "产品注册";
			this.groupBox2.Controls.AddRange(new Control[] { this.label2, this.textBox1, this.label3, this.textBox2 });
			this.label2.SetBounds(8, 24, 80, 20);
			this.label2.Text = "产品序列号:";
			this.textBox1.SetBounds(92, 20, 276, 21);
			this.textBox1.ReadOnly = true;
			this.label3.SetBounds(8, 52, 80, 20);
			this.label3.Text = "产品注册号:";
			this.textBox2.SetBounds(92, 48, 276, 21);
			this.linkLabel1.SetBounds(8, 268, 180, 20);
			this.linkLabel1.Text = "访问软件供应商网站";
			this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
			this.button1.SetBounds(228, 264, 75, 23);
			this.button1.Text = "注册";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.button2.SetBounds(309, 264, 75, 23);
			this.button2.Click += new System.EventHandler(this.button2_Click);
			this.Controls.AddRange(new Control[] { this.pictureBox1, this.label1, this.groupBox1, this.groupBox2, this.linkLabel1, this.button1, this.button2 });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ClientSize = new Size(392, 296);
			this.Text = "产品注册";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.RegistForm_Closing);
			this.Load += new System.EventHandler(this.RegistForm_Load);
		}
		#endregion
	}
}
