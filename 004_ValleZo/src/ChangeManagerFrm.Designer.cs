namespace ValleZo
{
	public partial class ChangeManagerFrm
	{
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ManagerList = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.Keytxt = new System.Windows.Forms.TextBox();
			this.SureBtn = new System.Windows.Forms.Button();
			this.CloseBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Size = new System.Drawing.Size(340, 40);
			this.label1.Location = new System.Drawing.Point(30, 50);
			this.label1.Size = new System.Drawing.Size(280, 20);
			this.label1.Text = "请接班管理员选择姓名并输入口令.";
			this.label2.Location = new System.Drawing.Point(30, 82);
			this.label2.Size = new System.Drawing.Size(70, 20);
			this.label2.Text = "管 理 员:";
			this.ManagerList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ManagerList.Location = new System.Drawing.Point(105, 79);
			this.ManagerList.Size = new System.Drawing.Size(200, 21);
			this.label3.Location = new System.Drawing.Point(30, 114);
			this.label3.Size = new System.Drawing.Size(70, 20);
			this.label3.Text = "口    令:";
			this.Keytxt.Location = new System.Drawing.Point(105, 111);
			this.Keytxt.PasswordChar = '*';
			this.Keytxt.Size = new System.Drawing.Size(200, 21);
			this.Keytxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keytxt_KeyDown);
			this.SureBtn.Location = new System.Drawing.Point(105, 150);
			this.SureBtn.Text = "接班";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.CloseBtn.Location = new System.Drawing.Point(205, 150);
			this.CloseBtn.Text = "取消";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.ClientSize = new System.Drawing.Size(340, 190);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.pictureBox1, this.label1, this.label2, this.ManagerList, this.label3, this.Keytxt, this.SureBtn, this.CloseBtn});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeManagerFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "交接班";
			this.Load += new System.EventHandler(this.ChangeManagerFrm_Load);
			this.ResumeLayout(false);
		}
	}
}
