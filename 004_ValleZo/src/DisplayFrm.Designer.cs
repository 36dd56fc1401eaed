namespace ValleZo
{
	public partial class DisplayFrm
	{
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DisplayFrm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.RightList = new System.Windows.Forms.ListView();
			this.CptCol = new System.Windows.Forms.ColumnHeader();
			this.StateCol = new System.Windows.Forms.ColumnHeader();
			this.IdCardCol = new System.Windows.Forms.ColumnHeader();
			this.NameCol = new System.Windows.Forms.ColumnHeader();
			this.BeginTimeCol = new System.Windows.Forms.ColumnHeader();
			this.TimesCol = new System.Windows.Forms.ColumnHeader();
			this.CostCol = new System.Windows.Forms.ColumnHeader();
			this.CautionCol = new System.Windows.Forms.ColumnHeader();
			this.Msgtxt = new System.Windows.Forms.TextBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.ChooseResultPanel = new System.Windows.Forms.Panel();
			this.Resulttxt = new System.Windows.Forms.TextBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.RightimageList = new System.Windows.Forms.ImageList(this.components);
			this.RightimageList2 = new System.Windows.Forms.ImageList(this.components);
			this.RightMenu = new System.Windows.Forms.ContextMenu();
			this.ViewItem = new System.Windows.Forms.MenuItem();
			this.MinItem = new System.Windows.Forms.MenuItem();
			this.GreatItem = new System.Windows.Forms.MenuItem();
			this.ListItem = new System.Windows.Forms.MenuItem();
			this.DetailItem = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.ComeItem = new System.Windows.Forms.MenuItem();
			this.LeaveItem = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.LockItem = new System.Windows.Forms.MenuItem();
			this.UnLockItem = new System.Windows.Forms.MenuItem();
			this.HelloItem = new System.Windows.Forms.MenuItem();
			this.CatchItem = new System.Windows.Forms.MenuItem();
			this.ShutItem = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.AbortItem = new System.Windows.Forms.MenuItem();
			this.ReSetItem = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.AttrItem = new System.Windows.Forms.MenuItem();
			this.CenterTimer = new System.Windows.Forms.Timer(this.components);
			this.ReceiveThreadtimer = new System.Windows.Forms.Timer(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			this.ChooseResultPanel.SuspendLayout();
			this.SuspendLayout();
			// panel1
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Size = new System.Drawing.Size(792, 40);
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			// RightimageList, RightimageList2
			this.RightimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("RightimageList.ImageStream")));
			this.RightimageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("RightimageList2.ImageStream")));
			// RightList
			this.RightList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.CptCol, this.StateCol, this.IdCardCol, this.NameCol, this.BeginTimeCol, this.TimesCol, this.CostCol, this.CautionCol});
			this.RightList.ContextMenu = this.RightMenu;
			this.RightList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RightList.FullRowSelect = true;
			this.RightList.HideSelection = false;
			this.RightList.LargeImageList = this.RightimageList;
			this.RightList.SmallImageList = this.RightimageList2;
			this.RightList.View = System.Windows.Forms.View.Details;
			this.RightList.SelectedIndexChanged += new System.EventHandler(this.RightList_SelectedIndexChanged);
			this.RightList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RightList_KeyDown);
			this.RightList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.RightList_ColumnClick);
			this.CptCol.Text = "计算机";
			this.CptCol.Width = 90;
			this.StateCol.Text = "状态";
			this.StateCol.Width = 50;
			this.IdCardCol.Text = "证件号";
			this.IdCardCol.Width = 80;
			this.NameCol.Text = "姓名";
			this.NameCol.Width = 70;
			this.BeginTimeCol.Text = "登记时间";
			this.BeginTimeCol.Width = 130;
			this.TimesCol.Text = "耗时(min)";
			this.TimesCol.Width = 65;
			this.CostCol.Text = "开销";
			this.CostCol.Width = 50;
			this.CautionCol.Text = "余额";
			this.CautionCol.Width = 50;
			// Msgtxt
			this.Msgtxt.Visible = false;
			// panel2, panel4
			this.panel4.Controls.Add(this.RightList);
			this.panel4.Controls.Add(this.Msgtxt);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Controls.Add(this.panel4);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			// splitter1
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			// ChooseResultPanel
			this.Resulttxt.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Resulttxt.Multiline = true;
			this.Resulttxt.ReadOnly = true;
			this.Resulttxt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox2.Size = new System.Drawing.Size(230, 24);
			this.ChooseResultPanel.Controls.Add(this.Resulttxt);
			this.ChooseResultPanel.Controls.Add(this.pictureBox2);
			this.ChooseResultPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.ChooseResultPanel.Size = new System.Drawing.Size(230, 500);
			// RightMenu
			this.RightMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.ViewItem, this.menuItem1, this.ComeItem, this.LeaveItem, this.menuItem7, this.LockItem, this.UnLockItem, this.HelloItem, this.CatchItem, this.ShutItem, this.menuItem10, this.AbortItem, this.ReSetItem, this.menuItem16, this.AttrItem});
			this.RightMenu.Popup += new System.EventHandler(this.RightMenu_Popup);
			this.ViewItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.MinItem, this.GreatItem, this.ListItem, this.DetailItem});
			this.ViewItem.Text = "查看";
			this.MinItem.Text = "小图标";
			this.MinItem.Click += new System.EventHandler(this.menuItem12_Click);
			this.GreatItem.Text = "大图标";
			this.GreatItem.Click += new System.EventHandler(this.menuItem13_Click);
			this.ListItem.Text = "列表";
			this.ListItem.Click += new System.EventHandler(this.menuItem14_Click);
			this.DetailItem.Text = "详细资料";
			this.DetailItem.Click += new System.EventHandler(this.menuItem15_Click);
			this.menuItem1.Text = "-";
			this.ComeItem.Text = "上机登记";
			this.ComeItem.Click += new System.EventHandler(this.ComeItem_Click);
			this.LeaveItem.Text = "下机结帐";
			this.LeaveItem.Click += new System.EventHandler(this.LeaveItem_Click);
			this.menuItem7.Text = "-";
			this.LockItem.Text = "锁定屏幕";
			this.LockItem.Click += new System.EventHandler(this.LockItem_Click);
			this.UnLockItem.Text = "解除锁定";
			this.UnLockItem.Click += new System.EventHandler(this.UnLockItem_Click);
			this.HelloItem.Text = "电子呼叫";
			this.HelloItem.Click += new System.EventHandler(this.HelloItem_Click);
			this.CatchItem.Text = "屏幕查看";
			this.CatchItem.Click += new System.EventHandler(this.CatchItem_Click);
			this.ShutItem.Text = "关闭计算机";
			this.ShutItem.Click += new System.EventHandler(this.ShutItem_Click);
			this.menuItem10.Text = "-";
			this.AbortItem.Text = "中止";
			this.ReSetItem.Text = "重新启动";
			this.menuItem16.Text = "-";
			this.AttrItem.Text = "属性";
			this.AttrItem.Click += new System.EventHandler(this.AttrItem_Click);
			// timers
			this.CenterTimer.Interval = 60000;
			this.CenterTimer.Tick += new System.EventHandler(this.CenterTimer_Tick);
			this.ReceiveThreadtimer.Enabled = true;
			this.ReceiveThreadtimer.Interval = 5000;
			this.ReceiveThreadtimer.Tick += new System.EventHandler(this.timer1_Tick);
			// DisplayFrm
			this.ClientSize = new System.Drawing.Size(792, 540);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.ChooseResultPanel);
			this.Controls.Add(this.panel1);
			this.Name = "DisplayFrm";
			this.Text = "机房监控";
			this.Load += new System.EventHandler(this.DisplayFrm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DisplayFrm_Closing);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ChooseResultPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
