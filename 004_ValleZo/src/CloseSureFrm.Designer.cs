namespace ValleZo
{
	public partial class CloseSureFrm
	{
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.Keytxt = new System.Windows.Forms.TextBox();
			this.SureBtn = new System.Windows.Forms.Button();
			this.CloseBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.pictureBox1.Location = new System.Drawing.Point(10, 10);
			this.pictureBox1.Size = new System.Drawing.Size(40, 40);
			this.label1.Location = new System.Drawing.Point(60, 15);
			this.label1.Size = new System.Drawing.Size(250, 20);
			this.label1.Text = "退出系统需要输入当前管理员的口令.";
			this.label2.Location = new System.Drawing.Point(60, 50);
			this.label2.Size = new System.Drawing.Size(50, 20);
			this.label2.Text = "口令:";
			this.Keytxt.Location = new System.Drawing.Point(110, 47);
			this.Keytxt.PasswordChar = '*';
			this.Keytxt.Size = new System.Drawing.Size(180, 21);
			this.Keytxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keytxt_KeyDown);
			this.SureBtn.Location = new System.Drawing.Point(110, 85);
			this.SureBtn.Text = "确定";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.CloseBtn.Location = new System.Drawing.Point(200, 85);
			this.CloseBtn.Text = "取消";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.ClientSize = new System.Drawing.Size(320, 125);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.pictureBox1, this.label1, this.label2, this.Keytxt, this.SureBtn, this.CloseBtn});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CloseSureFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "退出系统";
			this.ResumeLayout(false);
		}
	}
}
