using System.Drawing;
using System.Windows.Forms;

namespace DataQuery
{
	public partial class RegistForm
	{
		private void InitializeComponent()
		{
			this.pictureBox1 = new PictureBox();
			this.groupBox1 = new GroupBox();
			this.richTextBox1 = new RichTextBox();
			this.groupBox2 = new GroupBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.textBox1 = new TextBox();
			this.label3 = new Label();
			this.textBox2 = new TextBox();
			this.button1 = new Button();
			this.button2 = new Button();
			this.linkLabel1 = new LinkLabel();
			this.SuspendLayout();
			this.pictureBox1.BackColor = Color.SteelBlue;
			this.pictureBox1.Location = new Point(10, 10);
			this.pictureBox1.Size = new Size(80, 200);
			this.groupBox1.Location = new Point(100, 6);
			this.groupBox1.Size = new Size(330, 90);
			this.groupBox1.Text = "注册说明";
			this.groupBox1.Controls.Add(this.richTextBox1);
			this.richTextBox1.Location = new Point(8, 18);
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.Size = new Size(314, 64);
			this.richTextBox1.Text = "本软件未注册时可试用50次.请将下面的产品序列号告诉软件供应商,取得产品注册号后填入下面,再按\"接受\".";
			this.groupBox2.Location = new Point(100, 100);
			this.groupBox2.Size = new Size(330, 110);
			this.groupBox2.Text = "产品注册";
			this.groupBox2.Controls.AddRange(new Control[] { this.label1, this.label2, this.textBox1, this.label3, this.textBox2 });
			this.label1.ForeColor = Color.Red;
			this.label1.Location = new Point(8, 20);
			this.label1.Size = new Size(314, 18);
			this.label2.Location = new Point(8, 48);
			this.label2.Size = new Size(80, 18);
			this.label2.Text = "产品序列号";
			this.textBox1.Location = new Point(90, 44);
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new Size(230, 21);
			this.label3.Location = new Point(8, 78);
			this.label3.Size = new Size(80, 18);
			this.label3.Text = "产品注册号";
			this.textBox2.Location = new Point(90, 74);
			this.textBox2.Size = new Size(230, 21);
			this.button1.Location = new Point(270, 220);
			this.button1.Size = new Size(75, 25);
			this.button1.Text = "接受";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.button2.Location = new Point(355, 220);
			this.button2.Size = new Size(75, 25);
			this.button2.Click += new System.EventHandler(this.button2_Click);
			this.linkLabel1.Location = new Point(10, 226);
			this.linkLabel1.Size = new Size(200, 18);
			this.linkLabel1.Text = "http://www.zenware.example";
			this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked_1);
			this.ClientSize = new Size(440, 256);
			this.Controls.AddRange(new Control[] { this.pictureBox1, this.groupBox1, this.groupBox2, this.button1, this.button2, this.linkLabel1 });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RegistForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "产品注册";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.RegistForm_Closing);
			this.Load += new System.EventHandler(this.RegistForm_Load);
			this.ResumeLayout(false);
		}
	}
}
