using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	public partial class AddManyCptFrm
	{
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AddManyCptFrm));
			this.pictureBox1 = new PictureBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.label7 = new Label();
			this.label8 = new Label();
			this.label9 = new Label();
			this.label10 = new Label();
			this.groupBox1 = new GroupBox();
			this.Numtxt = new TextBox();
			this.BeginNumtxt = new TextBox();
			this.Nametxt = new TextBox();
			this.Iptxt = new TextBox();
			this.SureBtn = new Button();
			this.AbortBtn = new Button();
			this.pictureBox1.SetBounds(12, 12, 32, 32);
			this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
			this.label1.SetBounds(56, 12, 300, 20);
			this.label1.Text = "批量新增计算机: 按编号和IP地址依次生成.";
			this.label2.SetBounds(56, 32, 300, 20);
			this.label2.Text = "例如 前缀 A、开始编号 1、IP 192.168.0.1.";
			this.groupBox1.SetBounds(8, 56, 352, 160);
			this.groupBox1.Text = "计算机信息";
			this.groupBox1.Controls.AddRange(new Control[] { this.label3, this.Numtxt, this.label4, this.label5, this.Nametxt, this.label6, this.BeginNumtxt, this.label7, this.label8, this.Iptxt, this.label9, this.label10 });
			this.label3.SetBounds(12, 26, 96, 20);
			this.label3.Text = "计算机数量:";
			this.Numtxt.SetBounds(112, 22, 120, 21);
			this.label4.SetBounds(240, 26, 100, 20);
			this.label4.Text = "台";
			this.label5.SetBounds(12, 58, 96, 20);
			this.label5.Text = "名称前缀:";
			this.Nametxt.SetBounds(112, 54, 120, 21);
			this.label6.SetBounds(12, 90, 96, 20);
			this.label6.Text = "开始编号:";
			this.BeginNumtxt.SetBounds(112, 86, 120, 21);
			this.label7.SetBounds(240, 90, 100, 20);
			this.label7.Text = "(数字)";
			this.label8.SetBounds(12, 122, 96, 20);
			this.label8.Text = "开始IP地址:";
			this.Iptxt.SetBounds(112, 118, 120, 21);
			this.label9.SetBounds(240, 122, 100, 20);
			this.label9.Text = "依次加1";
			this.label10.SetBounds(12, 142, 330, 16);
			this.SureBtn.SetBounds(204, 224, 75, 23);
			this.SureBtn.Text = "确定";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.AbortBtn.SetBounds(285, 224, 75, 23);
			this.AbortBtn.Text = "取消";
			this.AbortBtn.Click += new System.EventHandler(this.AbortBtn_Click);
			this.CancelButton = this.AbortBtn;
			this.Controls.AddRange(new Control[] { this.pictureBox1, this.label1, this.label2, this.groupBox1, this.SureBtn, this.AbortBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(368, 256);
			this.Text = "批量新增计算机";
		}
		#endregion
	}
}
