namespace VidioRoom {
    partial class LoginFrm {
        /// <summary>
        /// Designer support: creates the controls LoginFrm.cs declares and wires its handlers.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginFrm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.RoomList = new System.Windows.Forms.ComboBox();
            this.ManagerList = new System.Windows.Forms.ComboBox();
            this.Keytxt = new System.Windows.Forms.TextBox();
            this.SureBtn = new System.Windows.Forms.Button();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Size = new System.Drawing.Size(360, 60);
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.label1.Location = new System.Drawing.Point(20, 70);
            this.label1.Size = new System.Drawing.Size(320, 20);
            this.label1.Text = "请选择录像厅和管理员,输入密码登录系统";
            this.label4.Location = new System.Drawing.Point(40, 102);
            this.label4.Size = new System.Drawing.Size(70, 20);
            this.label4.Text = "录像厅";
            this.RoomList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RoomList.Location = new System.Drawing.Point(120, 98);
            this.RoomList.Size = new System.Drawing.Size(180, 21);
            this.RoomList.SelectedIndexChanged += new System.EventHandler(this.RoomList_SelectedIndexChanged);
            this.label2.Location = new System.Drawing.Point(40, 134);
            this.label2.Size = new System.Drawing.Size(70, 20);
            this.label2.Text = "管理员";
            this.ManagerList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ManagerList.Location = new System.Drawing.Point(120, 130);
            this.ManagerList.Size = new System.Drawing.Size(180, 21);
            this.label3.Location = new System.Drawing.Point(40, 166);
            this.label3.Size = new System.Drawing.Size(70, 20);
            this.label3.Text = "密码";
            this.Keytxt.Location = new System.Drawing.Point(120, 162);
            this.Keytxt.Size = new System.Drawing.Size(180, 21);
            this.Keytxt.PasswordChar = '*';
            this.Keytxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keytxt_KeyDown);
            this.SureBtn.Location = new System.Drawing.Point(120, 200);
            this.SureBtn.Size = new System.Drawing.Size(80, 24);
            this.SureBtn.Text = "登录";
            this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
            this.CloseBtn.Location = new System.Drawing.Point(220, 200);
            this.CloseBtn.Size = new System.Drawing.Size(80, 24);
            this.CloseBtn.Text = "退出";
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            this.ClientSize = new System.Drawing.Size(360, 240);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.pictureBox1, this.label1, this.label4, this.RoomList, this.label2, this.ManagerList,
                this.label3, this.Keytxt, this.SureBtn, this.CloseBtn});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "管理员登录";
            this.Load += new System.EventHandler(this.LoginFrm_Load);
            this.ResumeLayout(false);
        }
    }
}
