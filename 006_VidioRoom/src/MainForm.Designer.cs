namespace VidioRoom
{
	partial class MainForm
	{
		/// <summary>
		/// 设计器支持所需的方法: 创建 MainForm.cs 声明的控件并连接其事件.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.bar = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel3 = new System.Windows.Forms.StatusBarPanel();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.StuNumtxt = new System.Windows.Forms.TextBox();
			this.StuNametxt = new System.Windows.Forms.TextBox();
			this.Sextxt = new System.Windows.Forms.TextBox();
			this.Depttxt = new System.Windows.Forms.TextBox();
			this.Jobtxt = new System.Windows.Forms.TextBox();
			this.Balancetxt = new System.Windows.Forms.TextBox();
			this.SeatBox = new System.Windows.Forms.ComboBox();
			this.ChooseBtn = new System.Windows.Forms.Button();
			this.InBtn = new System.Windows.Forms.Button();
			this.OutBtn = new System.Windows.Forms.Button();
			this.BorrowList = new System.Windows.Forms.ListView();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.SeatList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.ViewItem = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.AttrItem = new System.Windows.Forms.MenuItem();
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.DelTmpItem = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.imageList3 = new System.Windows.Forms.ImageList(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// bar
			// 
			this.bar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {this.statusBarPanel1, this.statusBarPanel2, this.statusBarPanel3});
			this.bar.ShowPanels = true;
			this.statusBarPanel1.Width = 200;
			this.statusBarPanel2.Width = 200;
			this.statusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuItem1, this.menuItem4});
			this.menuItem1.Text = "系统(&S)";
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuItem2, this.menuItem9, this.menuItem3});
			this.menuItem2.Text = "系统设置";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			this.menuItem9.Text = "软件注册";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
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
			// imageList1 (SeatList 大图标), imageList2 (SeatList 小图标), imageList3 (BorrowList): 0 空闲, 1 占用, 2 不可用
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
			// 
			// panel1: 左侧登记区
			// 
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Width = 290;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Height = 50;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.pictureBox3, this.label1, this.StuNumtxt, this.label2, this.StuNametxt, this.label7, this.Sextxt,
				this.label5, this.Depttxt, this.label6, this.Jobtxt, this.label3, this.Balancetxt, this.label8, this.SeatBox,
				this.label4, this.BorrowList, this.ChooseBtn, this.InBtn, this.OutBtn});
			this.pictureBox3.Location = new System.Drawing.Point(8, 8);
			this.pictureBox3.Size = new System.Drawing.Size(32, 32);
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.label1.Location = new System.Drawing.Point(48, 16);
			this.label1.Size = new System.Drawing.Size(60, 20);
			this.label1.Text = "证件号";
			this.StuNumtxt.Location = new System.Drawing.Point(112, 12);
			this.StuNumtxt.Size = new System.Drawing.Size(160, 21);
			this.StuNumtxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.StuNumtxt_KeyDown);
			this.label2.Location = new System.Drawing.Point(8, 52);
			this.label2.Size = new System.Drawing.Size(40, 20);
			this.label2.Text = "姓名";
			this.StuNametxt.Location = new System.Drawing.Point(48, 48);
			this.StuNametxt.Size = new System.Drawing.Size(110, 21);
			this.StuNametxt.ReadOnly = true;
			this.label7.Location = new System.Drawing.Point(166, 52);
			this.label7.Size = new System.Drawing.Size(40, 20);
			this.label7.Text = "性别";
			this.Sextxt.Location = new System.Drawing.Point(206, 48);
			this.Sextxt.Size = new System.Drawing.Size(66, 21);
			this.Sextxt.ReadOnly = true;
			this.label5.Location = new System.Drawing.Point(8, 82);
			this.label5.Size = new System.Drawing.Size(40, 20);
			this.label5.Text = "部门";
			this.Depttxt.Location = new System.Drawing.Point(48, 78);
			this.Depttxt.Size = new System.Drawing.Size(224, 21);
			this.Depttxt.ReadOnly = true;
			this.label6.Location = new System.Drawing.Point(8, 112);
			this.label6.Size = new System.Drawing.Size(40, 20);
			this.label6.Text = "职务";
			this.Jobtxt.Location = new System.Drawing.Point(48, 108);
			this.Jobtxt.Size = new System.Drawing.Size(110, 21);
			this.Jobtxt.ReadOnly = true;
			this.label3.Location = new System.Drawing.Point(166, 112);
			this.label3.Size = new System.Drawing.Size(40, 20);
			this.label3.Text = "余额";
			this.Balancetxt.Location = new System.Drawing.Point(206, 108);
			this.Balancetxt.Size = new System.Drawing.Size(66, 21);
			this.Balancetxt.ReadOnly = true;
			this.label8.Location = new System.Drawing.Point(8, 142);
			this.label8.Size = new System.Drawing.Size(40, 20);
			this.label8.Text = "座位";
			this.SeatBox.Location = new System.Drawing.Point(48, 138);
			this.SeatBox.Size = new System.Drawing.Size(224, 21);
			this.label4.Location = new System.Drawing.Point(8, 172);
			this.label4.Size = new System.Drawing.Size(120, 20);
			this.label4.Text = "提取的资料";
			this.BorrowList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnHeader7, this.columnHeader8, this.columnHeader9});
			this.BorrowList.Location = new System.Drawing.Point(8, 192);
			this.BorrowList.Size = new System.Drawing.Size(264, 236);
			this.BorrowList.View = System.Windows.Forms.View.Details;
			this.BorrowList.FullRowSelect = true;
			this.BorrowList.HideSelection = false;
			this.BorrowList.SmallImageList = this.imageList3;
			this.BorrowList.ContextMenu = this.contextMenu2;
			this.columnHeader7.Text = "编号";
			this.columnHeader7.Width = 70;
			this.columnHeader8.Text = "名称";
			this.columnHeader8.Width = 110;
			this.columnHeader9.Text = "位置";
			this.columnHeader9.Width = 80;
			this.ChooseBtn.Location = new System.Drawing.Point(8, 440);
			this.ChooseBtn.Size = new System.Drawing.Size(80, 24);
			this.ChooseBtn.Text = "提取资料";
			this.ChooseBtn.Enabled = false;
			this.ChooseBtn.Click += new System.EventHandler(this.ChooseBtn_Click);
			this.InBtn.Location = new System.Drawing.Point(100, 440);
			this.InBtn.Size = new System.Drawing.Size(80, 24);
			this.InBtn.Text = "入室";
			this.InBtn.Enabled = false;
			this.InBtn.Click += new System.EventHandler(this.InBtn_Click);
			this.OutBtn.Location = new System.Drawing.Point(192, 440);
			this.OutBtn.Size = new System.Drawing.Size(80, 24);
			this.OutBtn.Text = "出室";
			this.OutBtn.Enabled = false;
			this.OutBtn.Click += new System.EventHandler(this.OutBtn_Click);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Left;
			// 
			// panel2: 座位列表
			// 
			this.panel2.Controls.Add(this.SeatList);
			this.panel2.Controls.Add(this.pictureBox2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox2.Height = 50;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.SeatList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.columnHeader1, this.columnHeader6, this.columnHeader2, this.columnHeader3, this.columnHeader4, this.columnHeader5});
			this.SeatList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SeatList.View = System.Windows.Forms.View.Details;
			this.SeatList.FullRowSelect = true;
			this.SeatList.HideSelection = false;
			this.SeatList.LargeImageList = this.imageList1;
			this.SeatList.SmallImageList = this.imageList2;
			this.SeatList.ContextMenu = this.contextMenu1;
			this.columnHeader1.Text = "座位";
			this.columnHeader1.Width = 80;
			this.columnHeader6.Text = "证件号";
			this.columnHeader6.Width = 80;
			this.columnHeader2.Text = "姓名";
			this.columnHeader2.Width = 70;
			this.columnHeader3.Text = "部门";
			this.columnHeader3.Width = 80;
			this.columnHeader4.Text = "职务";
			this.columnHeader4.Width = 60;
			this.columnHeader5.Text = "入室时间";
			this.columnHeader5.Width = 100;
			// 
			// contextMenu1 (SeatList), contextMenu2 (BorrowList)
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.ViewItem, this.AttrItem});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			this.ViewItem.Text = "查看";
			this.ViewItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuItem10, this.menuItem11, this.menuItem12, this.menuItem13});
			this.menuItem10.Text = "大图标";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			this.menuItem11.Text = "列表";
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			this.menuItem12.Text = "小图标";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			this.menuItem13.Text = "详细资料";
			this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click);
			this.AttrItem.Text = "座位详情";
			this.AttrItem.Click += new System.EventHandler(this.AttrItem_Click);
			this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.DelTmpItem});
			this.contextMenu2.Popup += new System.EventHandler(this.contextMenu2_Popup);
			this.DelTmpItem.Text = "删除选中的资料";
			this.DelTmpItem.Click += new System.EventHandler(this.DelTmpItem_Click);
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(792, 553);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.bar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "录像厅管理系统";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
