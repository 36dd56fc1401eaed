using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	public partial class LibraryForm
	{
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LibraryForm));
			this.tabControl2 = new TabControl();
			this.tabPage2 = new TabPage();
			this.pictureBox2 = new PictureBox();
			this.Nametxt = new TextBox();
			this.groupBox2 = new GroupBox();
			this.label2 = new Label();
			this.Descriptiontxt = new TextBox();
			this.SureBtn = new Button();
			this.CloseBtn = new Button();
			this.ApplyBtn = new Button();
			this.tabControl2.SetBounds(8, 8, 336, 248);
			this.tabControl2.Controls.Add(this.tabPage2);
			this.tabPage2.Text = "常规";
			this.tabPage2.Controls.AddRange(new Control[] { this.pictureBox2, this.Nametxt, this.groupBox2, this.label2, this.Descriptiontxt });
			this.pictureBox2.SetBounds(12, 12, 32, 32);
			this.pictureBox2.Image = ((Image)(resources.GetObject("pictureBox2.Image")));
			this.Nametxt.SetBounds(60, 18, 252, 21);
			this.Nametxt.TextChanged += new System.EventHandler(this.Nametxt_TextChanged);
			this.groupBox2.SetBounds(8, 52, 312, 2);
			this.label2.SetBounds(12, 64, 100, 20);
			this.label2.Text = "描述:";
			this.Descriptiontxt.SetBounds(12, 86, 300, 120);
			this.Descriptiontxt.Multiline = true;
			this.Descriptiontxt.TextChanged += new System.EventHandler(this.Descriptiontxt_TextChanged);
			this.SureBtn.SetBounds(107, 264, 75, 23);
			this.SureBtn.Text = "确定";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.CloseBtn.SetBounds(188, 264, 75, 23);
			this.CloseBtn.Text = "取消";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.ApplyBtn.SetBounds(269, 264, 75, 23);
			this.ApplyBtn.Text = "应用";
			this.ApplyBtn.Click += new System.EventHandler(this.ApplyBtn_Click);
			this.CancelButton = this.CloseBtn;
			this.Controls.AddRange(new Control[] { this.tabControl2, this.SureBtn, this.CloseBtn, this.ApplyBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(352, 296);
			this.Text = "单位属性";
		}
		#endregion
	}
}
