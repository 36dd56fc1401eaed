namespace VidioRoom
{
	partial class SpeecherForm
	{
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeecherForm));
			this.label1 = new System.Windows.Forms.Label();
			this.StuNametxt = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.BorrowList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.CloseBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(12, 16);
			this.label1.Size = new System.Drawing.Size(60, 20);
			this.label1.Text = "持证人";
			this.StuNametxt.Location = new System.Drawing.Point(76, 12);
			this.StuNametxt.Size = new System.Drawing.Size(160, 21);
			this.StuNametxt.ReadOnly = true;
			this.label2.Location = new System.Drawing.Point(12, 44);
			this.label2.Size = new System.Drawing.Size(200, 20);
			this.label2.Text = "此座位借出的资料";
			this.BorrowList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnHeader1, this.columnHeader2, this.columnHeader3});
			this.BorrowList.Location = new System.Drawing.Point(12, 66);
			this.BorrowList.Size = new System.Drawing.Size(360, 160);
			this.BorrowList.View = System.Windows.Forms.View.Details;
			this.BorrowList.FullRowSelect = true;
			this.columnHeader1.Text = "编号";
			this.columnHeader1.Width = 80;
			this.columnHeader2.Text = "名称";
			this.columnHeader2.Width = 160;
			this.columnHeader3.Text = "位置";
			this.columnHeader3.Width = 100;
			this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseBtn.Location = new System.Drawing.Point(292, 236);
			this.CloseBtn.Size = new System.Drawing.Size(80, 24);
			this.CloseBtn.Text = "关闭";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			this.CancelButton = this.CloseBtn;
			this.ClientSize = new System.Drawing.Size(384, 272);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.label1, this.StuNametxt, this.label2, this.BorrowList, this.CloseBtn});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "座位详情";
			this.Load += new System.EventHandler(this.SpeecherForm_Load);
			this.ResumeLayout(false);
		}
	}
}
