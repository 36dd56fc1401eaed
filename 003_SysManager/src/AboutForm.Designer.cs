using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	public partial class AboutForm
	{
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
			this.pictureBox1 = new PictureBox();
			this.label1 = new Label();
			this.groupBox1 = new GroupBox();
			this.SureBtn = new Button();
			this.label4 = new Label();
			this.label5 = new Label();
			this.pictureBox1.SetBounds(12, 12, 48, 48);
			this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
			this.label1.SetBounds(72, 20, 260, 24);
			this.label1.Text = "系统管理 (SysManager)";
			this.groupBox1.SetBounds(8, 68, 328, 2);
			this.label4.SetBounds(16, 80, 312, 20);
			this.label4.Text = "CalveDor 系列软件";
			this.label5.SetBounds(16, 104, 312, 20);
			this.label5.Text = "http://www.vendor.example";
			this.SureBtn.SetBounds(261, 136, 75, 23);
			this.SureBtn.Text = "确定";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.AcceptButton = this.SureBtn;
			this.Controls.AddRange(new Control[] { this.pictureBox1, this.label1, this.groupBox1, this.label4, this.label5, this.SureBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(344, 168);
			this.Text = "关于本系统";
		}
		#endregion
	}
}
