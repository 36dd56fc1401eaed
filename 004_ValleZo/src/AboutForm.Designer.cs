namespace ValleZo
{
	public partial class AboutForm
	{
		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.SureBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Size = new System.Drawing.Size(360, 60);
			this.label1.Location = new System.Drawing.Point(15, 20);
			this.label1.Size = new System.Drawing.Size(300, 20);
			this.label1.Text = "机房管理系统";
			this.label4.Location = new System.Drawing.Point(15, 45);
			this.label4.Size = new System.Drawing.Size(300, 20);
			this.label4.Text = "图书馆助手系列软件";
			this.label5.Location = new System.Drawing.Point(15, 70);
			this.label5.Size = new System.Drawing.Size(300, 20);
			this.label5.Text = "http://www.library-helper.example";
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {this.label1, this.label4, this.label5});
			this.groupBox1.Location = new System.Drawing.Point(10, 65);
			this.groupBox1.Size = new System.Drawing.Size(340, 100);
			this.SureBtn.Location = new System.Drawing.Point(275, 175);
			this.SureBtn.Text = "确定";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			this.ClientSize = new System.Drawing.Size(360, 210);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.pictureBox1, this.groupBox1, this.SureBtn});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "关于";
			this.ResumeLayout(false);
		}
	}
}
