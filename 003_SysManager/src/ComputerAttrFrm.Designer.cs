using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	public partial class ComputerAttrFrm
	{
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.groupBox1 = new GroupBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.Nametxt = new TextBox();
			this.Roomtxt = new TextBox();
			this.Iptxt = new TextBox();
			this.StateList = new ComboBox();
			this.Descriptiontxt = new TextBox();
			this.pic = new PictureBox();
			this.PingBtn = new Button();
			this.SureBtn = new Button();
			this.CloseBtn = new Button();
			this.ApplyBtn = new Button();
			this.tabControl1.SetBounds(8, 8, 336, 264);
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabPage1.Text = "常规";
			this.tabPage1.Controls.AddRange(new Control[] { this.pic, this.Nametxt, this.groupBox1, this.label1, this.Roomtxt, this.label2, this.Iptxt, this.PingBtn, this.label3, this.StateList, this.label4, this.Descriptiontxt });
			this.pic.SetBounds(12, 12, 32, 32);
			this.Nametxt.SetBounds(60, 18, 252, 21);
			this.Nametxt.TextChanged += new System.EventHandler(this.Nametxt_TextChanged);
			this.groupBox1.SetBounds(8, 52, 312, 2);
			this.label1.SetBounds(12, 68, 70, 20);
			this.label1.Text = "所在机房:";
			this.Roomtxt.SetBounds(86, 64, 226, 21);
			this.Roomtxt.ReadOnly = true;
			this.label2.SetBounds(12, 98, 70, 20);
			this.label2.Text = "IP地址:";
			this.Iptxt.SetBounds(86, 94, 146, 21);
			this.Iptxt.TextChanged += new System.EventHandler(this.Iptxt_TextChanged);
			this.PingBtn.SetBounds(237, 93, 75, 23);
			this.PingBtn.Text = "Ping";
			this.PingBtn.Click += new System.EventHandler(this.PingBtn_Click);
			this.label3.SetBounds(12, 128, 70, 20);
			this.label3.Text = "状态:";
			this.StateList.SetBounds(86, 124, 146, 20);
			this.StateList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.StateList.Items.AddRange(new object[] { "正常", "禁用" });
			this.StateList.SelectedIndexChanged += new System.EventHandler(this.StateList_SelectedIndexChanged);
			this.label4.SetBounds(12, 156, 70, 20);
			this.label4.Text = "描述:";
			this.Descriptiontxt.SetBounds(12, 176, 300, 54);
			this.Descriptiontxt.Multiline = true;
			this.Descriptiontxt.TextChanged += new System.EventHandler(this.Descriptiontxt_TextChanged);
			this.SureBtn.SetBounds(107, 280, 75, 23);
			this.SureBtn.Text = "确定";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.CloseBtn.SetBounds(188, 280, 75, 23);
			this.CloseBtn.Text = "取消";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.ApplyBtn.SetBounds(269, 280, 75, 23);
			this.ApplyBtn.Text = "应用";
			this.ApplyBtn.Click += new System.EventHandler(this.ApplyBtn_Click);
			this.CancelButton = this.CloseBtn;
			this.Controls.AddRange(new Control[] { this.tabControl1, this.SureBtn, this.CloseBtn, this.ApplyBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(352, 312);
			this.Text = "计算机属性";
			this.Load += new System.EventHandler(this.ComputerAttrFrm_Load);
		}
		#endregion
	}
}
