using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	public partial class JobAttrFrm
	{
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(JobAttrFrm));
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.pictureBox1 = new PictureBox();
			this.Nametxt = new TextBox();
			this.groupBox1 = new GroupBox();
			this.label1 = new Label();
			this.Descriptiontxt = new TextBox();
			this.label2 = new Label();
			this.label3 = new Label();
			this.Prioritytxt = new TextBox();
			this.SureBtn = new Button();
			this.AbortBtn = new Button();
			this.ApplyBtn = new Button();
			this.tabControl1.SetBounds(8, 8, 336, 248);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabPage1.Text = "常规";
			this.tabPage1.Controls.AddRange(new Control[] { this.pictureBox1, this.Nametxt, this.groupBox1, this.label1, this.Descriptiontxt, this.label2, this.Prioritytxt, this.label3 });
			this.pictureBox1.SetBounds(12, 12, 32, 32);
			this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
			this.Nametxt.SetBounds(60, 18, 252, 21);
			this.Nametxt.TextChanged += new System.EventHandler(this.Nametxt_TextChanged);
			this.groupBox1.SetBounds(8, 52, 312, 2);
			this.label1.SetBounds(12, 64, 100, 20);
			this.label1.Text = "职务描述:";
			this.Descriptiontxt.SetBounds(12, 86, 300, 90);
			this.label2.SetBounds(12, 188, 64, 20);
			this.label2.Text = "优先级:";
			this.Prioritytxt.SetBounds(80, 184, 80, 21);
			this.Prioritytxt.TextChanged += new System.EventHandler(this.Prioritytxt_TextChanged);
			this.label3.SetBounds(168, 188, 150, 20);
			this.label3.Text = "(数字)";
			this.Descriptiontxt.Multiline = true;
			this.Descriptiontxt.TextChanged += new System.EventHandler(this.Descriptiontxt_TextChanged);
			this.SureBtn.SetBounds(107, 264, 75, 23);
			this.SureBtn.Text = "确定";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.AbortBtn.SetBounds(188, 264, 75, 23);
			this.AbortBtn.Text = "取消";
			this.AbortBtn.Click += new System.EventHandler(this.AbortBtn_Click);
			this.ApplyBtn.SetBounds(269, 264, 75, 23);
			this.ApplyBtn.Text = "应用";
			this.ApplyBtn.Click += new System.EventHandler(this.ApplyBtn_Click);
			this.CancelButton = this.AbortBtn;
			this.Controls.AddRange(new Control[] { this.tabControl1, this.SureBtn, this.AbortBtn, this.ApplyBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(352, 296);
			this.Text = "职务属性";
			this.Load += new System.EventHandler(this.JobAttrFrm_Load);
		}
		#endregion
	}
}
