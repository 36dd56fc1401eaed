using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	public partial class AddSpeechSeatFrm
	{
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddSpeechSeatFrm));
			this.pictureBox1 = new PictureBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.Marktxt = new TextBox();
			this.BeginNumtxt = new TextBox();
			this.Numstxt = new TextBox();
			this.SureBtn = new Button();
			this.CloseBtn = new Button();
			this.pictureBox1.SetBounds(12, 12, 32, 32);
			this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
			this.label1.SetBounds(56, 16, 260, 20);
			this.label1.Text = "批量新增座位: 名称为 前缀+编号.";
			this.label2.SetBounds(24, 60, 80, 20);
			this.label2.Text = "名称前缀:";
			this.Marktxt.SetBounds(108, 56, 180, 21);
			this.label3.SetBounds(24, 90, 80, 20);
			this.label3.Text = "开始编号:";
			this.BeginNumtxt.SetBounds(108, 86, 180, 21);
			this.label4.SetBounds(24, 120, 80, 20);
			this.label4.Text = "新增数量:";
			this.Numstxt.SetBounds(108, 116, 180, 21);
			this.SureBtn.SetBounds(132, 156, 75, 23);
			this.SureBtn.Text = "确定";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.CloseBtn.SetBounds(213, 156, 75, 23);
			this.CloseBtn.Text = "取消";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.Controls.AddRange(new Control[] { this.pictureBox1, this.label1, this.label2, this.Marktxt, this.label3, this.BeginNumtxt, this.label4, this.Numstxt, this.SureBtn, this.CloseBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(304, 192);
			this.Text = "批量新增座位";
		}
		#endregion
	}
}
