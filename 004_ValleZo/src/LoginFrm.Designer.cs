namespace ValleZo
{
	public partial class LoginFrm
	{
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label4 = new System.Windows.Forms.Label();
			this.RoomList = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ManagerList = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.Keytxt = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.SureBtn = new System.Windows.Forms.Button();
			this.CloseBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Size = new System.Drawing.Size(360, 50);
			this.label4.Location = new System.Drawing.Point(40, 66);
			this.label4.Size = new System.Drawing.Size(70, 20);
			this.label4.Text = "机    房:";
			this.RoomList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RoomList.Location = new System.Drawing.Point(115, 63);
			this.RoomList.Size = new System.Drawing.Size(200, 21);
			this.RoomList.SelectedIndexChanged += new System.EventHandler(this.RoomList_SelectedIndexChanged);
			this.label1.Location = new System.Drawing.Point(40, 98);
			this.label1.Size = new System.Drawing.Size(70, 20);
			this.label1.Text = "管 理 员:";
			this.ManagerList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ManagerList.Location = new System.Drawing.Point(115, 95);
			this.ManagerList.Size = new System.Drawing.Size(200, 21);
			this.label2.Location = new System.Drawing.Point(40, 130);
			this.label2.Size = new System.Drawing.Size(70, 20);
			this.label2.Text = "口    令:";
			this.Keytxt.Location = new System.Drawing.Point(115, 127);
			this.Keytxt.PasswordChar = '*';
			this.Keytxt.Size = new System.Drawing.Size(200, 21);
			this.Keytxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keytxt_KeyDown);
			this.label3.Location = new System.Drawing.Point(40, 160);
			this.label3.Size = new System.Drawing.Size(280, 20);
			this.label3.Text = "请选择机房和管理员,输入口令后登录.";
			this.SureBtn.Location = new System.Drawing.Point(115, 190);
			this.SureBtn.Text = "登录";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.CloseBtn.Location = new System.Drawing.Point(215, 190);
			this.CloseBtn.Text = "取消";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.AcceptButton = this.SureBtn;
			this.ClientSize = new System.Drawing.Size(360, 230);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.pictureBox1, this.label4, this.RoomList, this.label1, this.ManagerList, this.label2, this.Keytxt, this.label3, this.SureBtn, this.CloseBtn});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "管理员登录";
			this.Load += new System.EventHandler(this.LoginFrm_Load);
			this.ResumeLayout(false);
		}
	}
}
