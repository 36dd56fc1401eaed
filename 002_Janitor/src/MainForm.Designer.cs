namespace Janitor
{
	public partial class MainForm
	{
		#region Windows 窗体设计器生成的代码
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.StuNumtxt = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.StuList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.OutItem = new System.Windows.Forms.MenuItem();
			this.MemoItem = new System.Windows.Forms.MenuItem();
			this.bar = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuItem1, this.menuItem4});
			this.menuItem1.Text = "系统(&S)";
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuItem2, this.menuItem9, this.menuItem10, this.menuItem3});
			this.menuItem2.Text = "系统设置";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			this.menuItem9.Text = "保存数据";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			this.menuItem10.Text = "软件注册";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			this.menuItem3.Text = "退出";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			this.menuItem4.Text = "帮助(&H)";
			this.menuItem4.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuItem5, this.menuItem6, this.menuItem7, this.menuItem8});
			this.menuItem5.Text = "帮助主题";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			this.menuItem6.Text = "访问网站";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			this.menuItem7.Text = "-";
			this.menuItem8.Text = "关于";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.StuNumtxt);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(640, 48);
			this.panel1.TabIndex = 0;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.TabStop = false;
			this.label1.Location = new System.Drawing.Point(48, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.Text = "证件号:";
			this.StuNumtxt.Location = new System.Drawing.Point(128, 12);
			this.StuNumtxt.Name = "StuNumtxt";
			this.StuNumtxt.Size = new System.Drawing.Size(200, 21);
			this.StuNumtxt.TabIndex = 0;
			this.StuNumtxt.Text = "";
			this.StuNumtxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StuNumtxt_KeyDown);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.StuList);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Name = "panel2";
			this.panel2.TabIndex = 1;
			// 
			// StuList
			// 
			this.StuList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnHeader1, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5, this.columnHeader6, this.columnHeader7});
			this.StuList.ContextMenu = this.contextMenu1;
			this.StuList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.StuList.FullRowSelect = true;
			this.StuList.GridLines = true;
			this.StuList.MultiSelect = true;
			this.StuList.Name = "StuList";
			this.StuList.SmallImageList = this.imageList1;
			this.StuList.TabIndex = 1;
			this.StuList.View = System.Windows.Forms.View.Details;
			this.columnHeader1.Text = "证件号";
			this.columnHeader1.Width = 100;
			this.columnHeader2.Text = "姓名";
			this.columnHeader2.Width = 80;
			this.columnHeader3.Text = "性别";
			this.columnHeader3.Width = 40;
			this.columnHeader4.Text = "部门";
			this.columnHeader4.Width = 100;
			this.columnHeader5.Text = "职务";
			this.columnHeader5.Width = 80;
			this.columnHeader6.Text = "进入时间";
			this.columnHeader6.Width = 140;
			this.columnHeader7.Text = "备注";
			this.columnHeader7.Width = 100;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.OutItem, this.MemoItem});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			this.OutItem.Text = "出室";
			this.OutItem.Click += new System.EventHandler(this.OutItem_Click);
			this.MemoItem.Text = "备注";
			this.MemoItem.Click += new System.EventHandler(this.MemoItem_Click);
			// 
			// bar
			// 
			this.bar.Location = new System.Drawing.Point(0, 411);
			this.bar.Name = "bar";
			this.bar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {this.statusBarPanel1, this.statusBarPanel2, this.statusBarPanel3});
			this.bar.ShowPanels = true;
			this.bar.Size = new System.Drawing.Size(640, 22);
			this.bar.TabIndex = 2;
			this.statusBarPanel1.Width = 160;
			this.statusBarPanel2.Width = 160;
			this.statusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 60000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(640, 433);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.bar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "门禁管理";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
