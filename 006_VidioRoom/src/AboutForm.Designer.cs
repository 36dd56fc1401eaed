namespace VidioRoom {
    partial class AboutForm {
        /// <summary>
        /// Designer support: creates the controls AboutForm.cs declares and wires its handler.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.SureBtn = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.label1.Location = new System.Drawing.Point(90, 20);
            this.label1.Size = new System.Drawing.Size(250, 40);
            this.label1.Text = "录像厅管理系统";
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Location = new System.Drawing.Point(12, 84);
            this.groupBox1.Size = new System.Drawing.Size(330, 80);
            this.label4.Location = new System.Drawing.Point(12, 20);
            this.label4.Size = new System.Drawing.Size(300, 20);
            this.label4.Text = "图书馆助手系列软件";
            this.label5.Location = new System.Drawing.Point(12, 46);
            this.label5.Size = new System.Drawing.Size(300, 20);
            this.label5.Text = "http://www.library-helper.example";
            this.SureBtn.Location = new System.Drawing.Point(262, 176);
            this.SureBtn.Size = new System.Drawing.Size(80, 24);
            this.SureBtn.Text = "确定";
            this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
            this.AcceptButton = this.SureBtn;
            this.ClientSize = new System.Drawing.Size(354, 212);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {this.pictureBox1, this.label1, this.groupBox1, this.SureBtn});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "关于";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
