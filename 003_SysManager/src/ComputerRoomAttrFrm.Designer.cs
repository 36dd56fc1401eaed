using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	public partial class ComputerRoomAttrFrm
	{
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ComputerRoomAttrFrm));
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.tabPage2 = new TabPage();
			this.pictureBox1 = new PictureBox();
			this.groupBox1 = new GroupBox();
			this.groupBox2 = new GroupBox();
			this.groupBox3 = new GroupBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.label7 = new Label();
			this.label12 = new Label();
			this.label13 = new Label();
			this.Nametxt = new TextBox();
			this.ManagerList = new ListBox();
			this.NormalRatetxt = new TextBox();
			this.NetRatetxt = new TextBox();
			this.OtherRatetxt = new TextBox();
			this.CautionMoneytxt = new TextBox();
			this.Timestxt = new TextBox();
			this.FlyTimestxt = new TextBox();
			this.SelfCheck = new RadioButton();
			this.SystemCheck = new RadioButton();
			this.ChangeNormalCheck = new CheckBox();
			this.ChangeOtherCheck = new CheckBox();
			this.SureBtn = new Button();
			this.CloseBtn = new Button();
			this.ApplyBtn = new Button();
			this.tabControl1.SetBounds(8, 8, 352, 300);
			this.tabControl1.Controls.AddRange(new Control[] { this.tabPage1, this.tabPage2 });
			this.tabPage1.Text = "常规";
			this.tabPage1.Controls.AddRange(new Control[] { this.pictureBox1, this.Nametxt, this.groupBox1, this.label1, this.ManagerList });
			this.pictureBox1.SetBounds(12, 12, 32, 32);
			this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
			this.Nametxt.SetBounds(60, 18, 268, 21);
			this.Nametxt.ReadOnly = true;
			this.groupBox1.SetBounds(8, 52, 328, 2);
			this.label1.SetBounds(12, 64, 120, 20);
			this.label1.Text = "机房管理员:";
			this.ManagerList.SetBounds(12, 86, 316, 176);
			this.tabPage2.Text = "计费";
			this.tabPage2.Controls.AddRange(new Control[] { this.groupBox2, this.groupBox3 });
			this.groupBox2.SetBounds(8, 8, 328, 112);
			this.groupBox2.Text = "费率";
			this.groupBox2.Controls.AddRange(new Control[] { this.label2, this.NormalRatetxt, this.ChangeNormalCheck, this.label3, this.NetRatetxt, this.label4, this.OtherRatetxt, this.ChangeOtherCheck, this.label5, this.CautionMoneytxt });
			this.label2.SetBounds(8, 24, 72, 20);
			this.label2.Text = "上机费率:";
			this.NormalRatetxt.SetBounds(84, 20, 70, 21);
			this.ChangeNormalCheck.SetBounds(164, 20, 156, 22);
			this.ChangeNormalCheck.Text = "允许修改上机费率";
			this.label3.SetBounds(8, 52, 72, 20);
			this.label3.Text = "上网费率:";
			this.NetRatetxt.SetBounds(84, 48, 70, 21);
			this.label4.SetBounds(8, 80, 72, 20);
			this.label4.Text = "其他费率:";
			this.OtherRatetxt.SetBounds(84, 76, 70, 21);
			this.ChangeOtherCheck.SetBounds(164, 76, 156, 22);
			this.ChangeOtherCheck.Text = "允许修改其他费率";
			this.label5.SetBounds(164, 52, 72, 20);
			this.label5.Text = "保证金:";
			this.CautionMoneytxt.SetBounds(240, 48, 70, 21);
			this.groupBox3.SetBounds(8, 128, 328, 136);
			this.groupBox3.Text = "计费方式";
			this.groupBox3.Controls.AddRange(new Control[] { this.SystemCheck, this.SelfCheck, this.label6, this.Timestxt, this.label12, this.label7, this.FlyTimestxt, this.label13 });
			this.SystemCheck.SetBounds(8, 20, 300, 22);
			this.SystemCheck.Text = "系统计费方式";
			this.SystemCheck.Checked = true;
			this.SelfCheck.SetBounds(8, 44, 300, 22);
			this.SelfCheck.Text = "自定义计费方式";
			this.label6.SetBounds(24, 76, 96, 20);
			this.label6.Text = "计费时间段:";
			this.Timestxt.SetBounds(124, 72, 60, 21);
			this.Timestxt.Enabled = false;
			this.label12.SetBounds(190, 76, 120, 20);
			this.label12.Text = "分钟";
			this.label7.SetBounds(24, 104, 96, 20);
			this.label7.Text = "浮动时间:";
			this.FlyTimestxt.SetBounds(124, 100, 60, 21);
			this.FlyTimestxt.Enabled = false;
			this.label13.SetBounds(190, 104, 120, 20);
			this.label13.Text = "分钟";
			System.EventHandler changed = new System.EventHandler(this.NormalRatetxt_TextChanged);
			this.NormalRatetxt.TextChanged += changed;
			this.NetRatetxt.TextChanged += changed;
			this.OtherRatetxt.TextChanged += changed;
			this.CautionMoneytxt.TextChanged += changed;
			this.Timestxt.TextChanged += changed;
			this.FlyTimestxt.TextChanged += changed;
			this.ChangeNormalCheck.CheckedChanged += new System.EventHandler(this.ChangeCheck_CheckedChanged);
			this.ChangeOtherCheck.CheckedChanged += new System.EventHandler(this.ChangeCheck_CheckedChanged);
			this.SelfCheck.CheckedChanged += new System.EventHandler(this.SelfCheck_CheckedChanged);
			this.SystemCheck.CheckedChanged += new System.EventHandler(this.SystemCheck_CheckedChanged);
			this.SureBtn.SetBounds(123, 316, 75, 23);
			this.SureBtn.Text = "确定";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.CloseBtn.SetBounds(204, 316, 75, 23);
			this.CloseBtn.Text = "取消";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.ApplyBtn.SetBounds(285, 316, 75, 23);
			this.ApplyBtn.Text = "应用";
			this.ApplyBtn.Click += new System.EventHandler(this.ApplyBtn_Click);
			this.CancelButton = this.CloseBtn;
			this.Controls.AddRange(new Control[] { this.tabControl1, this.SureBtn, this.CloseBtn, this.ApplyBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(368, 348);
			this.Text = "机房属性";
			this.Load += new System.EventHandler(this.ComputerRoomAttrFrm_Load);
		}
		#endregion
	}
}
