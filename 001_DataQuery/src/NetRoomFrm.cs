/*
 * Shows a tree of lab entries on the left, loaded from the SysManagerService web service, and a
 * list of usage records on the right, loaded from the QueryService web service for the selected
 * entry. Selecting a tree node aborts any running loader thread and starts a new one, which adds
 * rows to the list through Invoke. Clicking a column header sorts the rows in place with a
 * recursive quicksort, and the direction flips after each sort. The context menu switches the view
 * mode, runs a filtered query through ConditionFrm, exports selected rows to XML, deletes records
 * on the server and then in the list, and prints. Every service URL is WebServiceUrl plus an .asmx
 * name, and PWD goes with every call.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Text;
using System.Drawing.Printing;
using System.IO;
using DataQuery.SysManagerService;
using DataQuery.QueryService;

namespace DataQuery
{
	public class NetRoomFrm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Base address for both services; each call appends "/SysManagerService.asmx" or
		/// "/QueryService.asmx" to it.
		/// </summary>
		private string WebServiceUrl;
		private System.Windows.Forms.ImageList Leftimage;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TreeView LeftTree;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ImageList Toolbarimage;
		private System.Windows.Forms.ImageList Rightimage;
		private System.Windows.Forms.ImageList Largeimage;
		private System.Windows.Forms.ContextMenu RightMenu;
		private System.Windows.Forms.MenuItem ViewItem;
		private System.Windows.Forms.MenuItem LargeItem;
		private System.Windows.Forms.MenuItem SmallItem;
		private System.Windows.Forms.MenuItem ListItem;
		private System.Windows.Forms.MenuItem DetailItem;
		private System.Windows.Forms.MenuItem ChooseItem;
		private System.Windows.Forms.MenuItem DeleteItem;
		private System.Windows.Forms.MenuItem SaveasItem;
		private System.Windows.Forms.MenuItem PrintItem;
		/// <summary>
		/// Each row's Tag holds a NodeClass with Type 2 and Id set to RecordId; deletion finds rows
		/// by that Id.
		/// </summary>
		private System.Windows.Forms.ListView RightList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;

		// 连接数据库的账号密码
		private byte [] PWD;

		// 线程对象
		System.Threading.Thread myThread;

		private System.Windows.Forms.SaveFileDialog SaveFileDlg;

		// 排序方式
		private bool IsAscending = true;

		/// <summary>
		/// When non-null, PrintItem_Click uses it as the print document's default page settings.
		/// </summary>
		private System.Drawing.Printing.PageSettings storedPageSettings = null;

		/// <summary>
		/// Only stores the address and the byte array; no service is contacted until the Load event
		/// runs DisplayRefresh.
		/// </summary>
		public NetRoomFrm( string ServiceUrl , byte [] pwd)
		{
			InitializeComponent();
			WebServiceUrl = ServiceUrl;

			this.PWD = pwd;
			
		}


		/// <summary>
		/// Besides the designer components, this aborts any loader thread still running from the
		/// last tree selection.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if( myThread != null )
				{
					myThread.Abort();
					myThread = null;
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer layout and event wiring. The toolbar handler matches buttons by their Text, so
		/// renaming "展开", "收起" or "刷新" here must be mirrored there. The column header order fixes
		/// the subitem indices that the loaders fill and that printing and export read.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NetRoomFrm));
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.RightMenu = new System.Windows.Forms.ContextMenu();
			this.ViewItem = new System.Windows.Forms.MenuItem();
			this.LargeItem = new System.Windows.Forms.MenuItem();
			this.SmallItem = new System.Windows.Forms.MenuItem();
			this.ListItem = new System.Windows.Forms.MenuItem();
			this.DetailItem = new System.Windows.Forms.MenuItem();
			this.ChooseItem = new System.Windows.Forms.MenuItem();
			this.SaveasItem = new System.Windows.Forms.MenuItem();
			this.PrintItem = new System.Windows.Forms.MenuItem();
			this.DeleteItem = new System.Windows.Forms.MenuItem();
			this.Rightimage = new System.Windows.Forms.ImageList(this.components);
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.LeftTree = new System.Windows.Forms.TreeView();
			this.Leftimage = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.Largeimage = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.Toolbarimage = new System.Windows.Forms.ImageList(this.components);
			this.RightList = new System.Windows.Forms.ListView();
			this.SaveFileDlg = new System.Windows.Forms.SaveFileDialog();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.tabPage1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.ImageIndex = 2;
			this.toolBarButton3.Text = "刷新";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.ImageIndex = 1;
			this.toolBarButton2.Text = "收起";
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "值班员";
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "其他费率";
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "开销";
			// 
			// RightMenu
			// 
			this.RightMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.ViewItem,
																					  this.ChooseItem,
																					  this.SaveasItem,
																					  this.PrintItem,
																					  this.DeleteItem});
			this.RightMenu.Popup += new System.EventHandler(this.RightMenu_Popup);
			// 
			// ViewItem
			// 
			this.ViewItem.Index = 0;
			this.ViewItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.LargeItem,
																					 this.SmallItem,
																					 this.ListItem,
																					 this.DetailItem});
			this.ViewItem.Text = "查看";
			// 
			// LargeItem
			// 
			this.LargeItem.Index = 0;
			this.LargeItem.Text = "大图标";
			this.LargeItem.Click += new System.EventHandler(this.LargeItem_Click);
			// 
			// SmallItem
			// 
			this.SmallItem.Index = 1;
			this.SmallItem.Text = "小图标";
			this.SmallItem.Click += new System.EventHandler(this.SmallItem_Click);
			// 
			// ListItem
			// 
			this.ListItem.Index = 2;
			this.ListItem.Text = "列表";
			this.ListItem.Click += new System.EventHandler(this.ListItem_Click);
			// 
			// DetailItem
			// 
			this.DetailItem.Index = 3;
			this.DetailItem.Text = "详细资料";
			this.DetailItem.Click += new System.EventHandler(this.DetailItem_Click);
			// 
			// ChooseItem
			// 
			this.ChooseItem.Index = 1;
			this.ChooseItem.Text = "条件查询";
			this.ChooseItem.Click += new System.EventHandler(this.ChooseItem_Click);
			// 
			// SaveasItem
			// 
			this.SaveasItem.Index = 2;
			this.SaveasItem.Text = "另存为...";
			this.SaveasItem.Click += new System.EventHandler(this.SaveasItem_Click);
			// 
			// PrintItem
			// 
			this.PrintItem.Index = 3;
			this.PrintItem.Text = "打印";
			this.PrintItem.Click += new System.EventHandler(this.PrintItem_Click);
			// 
			// DeleteItem
			// 
			this.DeleteItem.Index = 4;
			this.DeleteItem.Text = "删除";
			this.DeleteItem.Click += new System.EventHandler(this.DeleteItem_Click);
			// 
			// Rightimage
			// 
			this.Rightimage.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.Rightimage.ImageSize = new System.Drawing.Size(16, 16);
			this.Rightimage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Rightimage.ImageStream")));
			this.Rightimage.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "学生姓名";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "学生编号";
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "计算机";
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "上网耗时";
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "上机耗时";
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "结束时间";
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "开始时间";
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "上网费率";
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "上机费率";
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.LeftTree});
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(192, 387);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "树";
			// 
			// LeftTree
			// 
			this.LeftTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LeftTree.HideSelection = false;
			this.LeftTree.ImageList = this.Leftimage;
			this.LeftTree.Name = "LeftTree";
			this.LeftTree.Size = new System.Drawing.Size(192, 387);
			this.LeftTree.TabIndex = 0;
			this.LeftTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LeftTree_MouseDown);
			this.LeftTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.LeftTree_AfterSelect);
			// 
			// Leftimage
			// 
			this.Leftimage.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.Leftimage.ImageSize = new System.Drawing.Size(16, 16);
			this.Leftimage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Leftimage.ImageStream")));
			this.Leftimage.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.tabControl1});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 25);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(200, 412);
			this.panel1.TabIndex = 0;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabPage1});
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(200, 412);
			this.tabControl1.TabIndex = 0;
			// 
			// Largeimage
			// 
			this.Largeimage.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.Largeimage.ImageSize = new System.Drawing.Size(28, 28);
			this.Largeimage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Largeimage.ImageStream")));
			this.Largeimage.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(200, 25);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 412);
			this.splitter1.TabIndex = 4;
			this.splitter1.TabStop = false;
			// 
			// Toolbarimage
			// 
			this.Toolbarimage.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.Toolbarimage.ImageSize = new System.Drawing.Size(16, 16);
			this.Toolbarimage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Toolbarimage.ImageStream")));
			this.Toolbarimage.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// RightList
			// 
			this.RightList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader2,
																						this.columnHeader3,
																						this.columnHeader4,
																						this.columnHeader5,
																						this.columnHeader6,
																						this.columnHeader7,
																						this.columnHeader8,
																						this.columnHeader9,
																						this.columnHeader10,
																						this.columnHeader11,
																						this.columnHeader12});
			this.RightList.ContextMenu = this.RightMenu;
			this.RightList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RightList.HideSelection = false;
			this.RightList.LargeImageList = this.Largeimage;
			this.RightList.Location = new System.Drawing.Point(203, 25);
			this.RightList.Name = "RightList";
			this.RightList.Size = new System.Drawing.Size(389, 412);
			this.RightList.SmallImageList = this.Rightimage;
			this.RightList.TabIndex = 2;
			this.RightList.View = System.Windows.Forms.View.Details;
			this.RightList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.RightList_ColumnClick);
			// 
			// SaveFileDlg
			// 
			this.SaveFileDlg.DefaultExt = "xml";
			this.SaveFileDlg.FileName = "xml";
			this.SaveFileDlg.Filter = "*.xml|*.xml";
			this.SaveFileDlg.RestoreDirectory = true;
			this.SaveFileDlg.Title = "上机记录数据另存为......";
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton1,
																						this.toolBarButton2,
																						this.toolBarButton3});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.Toolbarimage;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(592, 25);
			this.toolBar1.TabIndex = 3;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.ImageIndex = 0;
			this.toolBarButton1.Text = "展开";
			// 
			// NetRoomFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(592, 437);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.RightList,
																		  this.splitter1,
																		  this.panel1,
																		  this.toolBar1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "NetRoomFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "机房相关";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.NetRoomFrm_Load);
			this.tabPage1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#region 函数

		// 显示左边树
		private void DisplayLeftList()
		{
			// Both are cleared because the list's rows belong to the old tree selection.
			this.LeftTree.Nodes.Clear();
			this.RightList.Items.Clear();

			// The root gets Type 0, and DisplayQueryData and ChooseItem_Click return early for
			// Type 0, so selecting the root shows no records.
			NodeClass node  = new NodeClass();
			node.Id = 0;
			node.Name = "机房相关";
			node.Type= 0;
			TreeNode tn = new TreeNode();
			tn.Text = "机房相关";
			tn.ImageIndex = 0;
			tn.SelectedImageIndex = 0;
			tn.Tag = node;
			this.LeftTree.Nodes.Add(tn);


			DataQuery.SysManagerService.SysManagerService ss = new DataQuery.SysManagerService.SysManagerService();
			ss.Url= this.WebServiceUrl+"/SysManagerService.asmx";

			// The value 7 is passed as is; each returned row becomes a Type 1 child of the root,
			// with its Id taken from PurviewId.
			DataSet DS = ss.SelectSubPurview( 7 , this.PWD );
			foreach(DataRow Row in DS.Tables["sp_select_SubPurview"].Rows)
			{
				// Rows whose first column is null are skipped.
				if( !Row.IsNull(0))
				{
					
					node  = new NodeClass();
					// int.Parse throws on a non-numeric PurviewId, and that ends the whole rebuild
					// with the tree only partly filled.
					node.Id = int.Parse(Row["PurviewId"].ToString().Trim());
					node.Name = Row["PurviewName"].ToString().Trim();
					node.Type= 1;
					TreeNode 	FatherTree = new TreeNode();
					FatherTree.Text = node.Name;
					FatherTree.ImageIndex = 0;
					FatherTree.SelectedImageIndex = 0;
					FatherTree.Tag = node;
					this.LeftTree.Nodes[0].Nodes.Add(FatherTree);
				}
			}
		}

		// 机子列表刷新
		private void DisplayRefresh() 
		{
			this.DisplayLeftList();
			this.LeftTree.ExpandAll();
			// Selecting the first child raises AfterSelect, which starts loading that entry's
			// records; if the service returned no children, nothing is selected and the list stays
			// empty.
			if( this.LeftTree.Nodes.Count >0 && this.LeftTree.Nodes[0].Nodes.Count > 0 )
			{
				this.LeftTree.SelectedNode = this.LeftTree.Nodes[0].Nodes[0];
			}
		}

		// 窗体初始化
		private void NetRoomFrm_Load(object sender, System.EventArgs e)
		{
			this.DisplayRefresh();
		}

		// 防止鼠标右键选中其他Item的而引响右键弹出菜单,作一下处理.
		private void LeftTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// GetNodeAt returns null over empty space, so a right-click there clears the
			// selection; otherwise the node under the cursor becomes selected before any menu
			// opens.
			TreeNode tn = this.LeftTree.GetNodeAt( new Point (e.X , e.Y  ));
			this.LeftTree.SelectedNode = tn;
		}


		// 工具条事件
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// 响应展开事件
			if( e.Button.Text =="展开")
			{
				// Each branch compares against the Text given to the toolbar buttons in
				// InitializeComponent.
				this.LeftTree.ExpandAll();
			}
			// 响应收起事件
			if( e.Button.Text =="收起")
			{
				this.LeftTree.CollapseAll();
			}
			// 响应刷新事件
			if( e.Button.Text =="刷新")
			{
				// A refresh rebuilds the tree from the service and reselects the first child,
				// which reloads the list.
				this.DisplayRefresh();
			}
		}


		// 显示右边数据库
		private void DisplayQueryData()
		{
			NodeClass node  = new NodeClass();
			// The Tag is the NodeClass built in DisplayLeftList; only Type 1 children carry an
			// entry Id to query by.
			node = ( NodeClass)this.LeftTree.SelectedNode.Tag;
			if( node.Type == 0  )
			{ 
				return;
			}

			DataQuery.QueryService.QueryService ss = new DataQuery.QueryService.QueryService();

			ss.Url= this.WebServiceUrl+"/QueryService.asmx";
			
			// The entry's Id is sent as CptId.
			int	CptId = node.Id;
			int	StuType = -1;
			// The date bounds are parsed from fixed strings, from 1900-01-01 to 3000-01-01;
			// StuType and MarkType are sent as -1.
			DateTime  BeginTime = DateTime.Parse("1900-01-01");
			DateTime  EndTime = DateTime.Parse("3000-01-01");
			int	MarkType = -1;


			// Runs on myThread, started from LeftTree_AfterSelect. The call is made in a finally block, which
			// an Abort does not break into: aborted inside the call, Mono's web client throws a WebException
			// and keeps its connection, and the next lab's call waits for it.
			DataSet DS = null;
			try
			{
			}
			finally
			{
				DS = ss.SelectComputerRoomRecord( CptId , StuType , BeginTime , EndTime , MarkType , this.PWD );
			}
			// Each non-null row becomes one list item, and its subitems are added in the same
			// order as columnHeader2 to columnHeader12, so list column k equals subitem k.
			foreach(DataRow Row in DS.Tables["sp_select_ComputerRoomRecord"].Rows)
			{
				if( !Row.IsNull(0))
				{
					node  = new NodeClass ();
					node.Name = Row["ComputerName"].ToString().Trim();
					node.Id = int.Parse(Row["RecordId"].ToString().Trim());
					node.Type = 2;
					ListViewItem Fatherlv = new ListViewItem();
					Fatherlv.Text = node.Name;
					Fatherlv.Tag = node;
					Fatherlv.ImageIndex = 0;
					Fatherlv.StateImageIndex= 0;
					Fatherlv.SubItems.Add(Row["StuNum"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["StuName"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["BeginDate"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["EndDate"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["NormalTime"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["OnlineTime"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["NormalRate"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["NetRate"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["OtherRate"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["Cost"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["Name"].ToString().Trim());
					// This method runs on the worker thread, so the add is sent to the UI thread
					// with Invoke, which waits until the row is added; Fatherlv is declared inside
					// the loop, so each delegate captures its own item.
					this.RightList.Invoke(new MethodInvoker(delegate { this.RightList.Items.Add(Fatherlv); }));
				}
			}
			this.myThread.Abort();
		}


		// 左面树响应选中事件
		private void LeftTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// 清空右边数据
			this.RightList.Items.Clear();
			// 查看左边数据库为空则退出
			if( this.LeftTree.SelectedNode == null )
				return;

			// 终止线程
			if( myThread != null )
			{
				// Aborting first keeps the previous entry's rows from being added to the list that
				// was just cleared.
				myThread.Abort();
				myThread = null;
			}

			// 利用线程来显示右边数据
			myThread = new System.Threading.Thread(new System.Threading.ThreadStart( DisplayQueryData ));
			// The handler returns at once, and the service call and row loading continue on the
			// new thread.
			myThread.Start();
		}

		// 屏蔽或者活动右键菜单项
		private void VisibleRightMenu( bool viewI , bool chooseI , bool saveasI , bool printI , bool deleteI )
		{
			// Sets the visibility of the five top-level context menu items in menu order.
			this.ViewItem.Visible = viewI;
			this.ChooseItem.Visible = chooseI;
			this.SaveasItem.Visible = saveasI;
			this.PrintItem.Visible = printI;
			this.DeleteItem.Visible = deleteI;
		}

		// 右键菜单弹出事件
		private void RightMenu_Popup(object sender, System.EventArgs e)
		{
			// With no row selected, the menu shows view, conditional query and print; with rows
			// selected, it shows only save-as and delete.
			if( this.RightList.SelectedItems.Count < 1 )
			{
				this.VisibleRightMenu( true , true , false ,true , false );
			}
			else
			{
				this.VisibleRightMenu( false ,false, true ,false , true  );
			}
		}


		// 对数组中的子项赋一个子项的值
		private void Set2ValueTo1( int Index1 , int Index2 )
		{
			// Copies row Index2 over row Index1: Tag, Text and subitems from 1 up, since subitem 0
			// is the item's Text. Row Index2 is left as it was, so a duplicate exists until the
			// partition overwrites it; rows move by content, and the ListViewItem objects stay at
			// their indices.
			NodeClass node = new NodeClass();
			node = (NodeClass )this.RightList.Items[ Index2 ].Tag ;
			this.RightList.Items[ Index1 ].Tag = node;
			this.RightList.Items[ Index1 ].Text = this.RightList.Items[ Index2].Text;
			int NCol = this.RightList.Items[ Index1 ].SubItems.Count;
			for(  int i = 1 ; i < NCol ; i++ )
			{
				this.RightList.Items[ Index1 ].SubItems[ i ].Text = this.RightList.Items[ Index2 ].SubItems[i].Text; 
			}
		}

		// 判断字类型符串是数字(1)还是日期(2)或者是字符.
		private int ValueTypeCheck( string str )
		{
			// Float is tried before date, so "2" gives 1; "12:30" fails as a float and parses as a
			// date, giving 2; "abc" and "" fail both, giving 0. Both parses use the current
			// culture.
			int TypeFlag = 0;
			try
			{
				float.Parse( str );
				TypeFlag = 1;
			}
			catch
			{
				try
				{
					DateTime.Parse( str );
					TypeFlag = 2;
				}
				catch
				{
					TypeFlag = 0;
				}
			}
			return TypeFlag;
		}


		// 排序查找到支点并转移
		private void qkpass( int s , int t , ref int i , int ClickCol )
		{
			// Hole-filling partition of rows s..t on column ClickCol. The pivot row s is saved
			// (text, tag, and subitems joined in Value), then the scans alternate from j down and
			// from i up, copying into the current hole; when i meets j, the saved pivot is written
			// at i, and i returns its final index.
			i = s ;
			int j  = t ;
			string temp = this.RightList.Items[ s ].SubItems[ClickCol].Text;
			string str =  this.RightList.Items[ s ].Text;
			NodeClass CurrentTag = new NodeClass(); 
			CurrentTag = (NodeClass ) this.RightList.Items[ s ].Tag;
			string Value = "";
			
			for( int loop = 0 ; loop < this.RightList.Items[ s ].SubItems.Count ; loop++	)
			{
				// A '*' follows each subitem: cells "A","B" give "A*B*", which splits into
				// "A","B","" and only the first Count entries are restored.
				Value += this.RightList.Items[ s ].SubItems[loop].Text +"*";
			}
			

			// The comparison type is chosen from the pivot cell. A numeric pivot makes the range
			// compare as floats, a date pivot as DateTime, and anything else as string.CompareTo;
			// a range whose cells are not all of the pivot's type compares as strings.
			int StrTypeFlag = ValueTypeCheck( this.RightList.Items[ s ].SubItems[ClickCol].Text.Trim() );
			// The loop stops at the first cell whose type differs, since the flag is then 0.
			for( int loop = s ; loop <= t && StrTypeFlag != 0 ; loop++ )
			{
				if( ValueTypeCheck( this.RightList.Items[ loop ].SubItems[ClickCol].Text.Trim() ) != StrTypeFlag )
					StrTypeFlag = 0;
			}
			switch( StrTypeFlag )
			{
				case 1:
				{
					// Ascending, traced on values [5,8,2] with s=0, t=2: the pivot is 5, and j
					// stops at 2, so row 2 fills hole 0, giving [2,8,2]. i advances to 8, which
					// fills hole 2, giving [2,8,8]. j then drops to 1, so i=j=1, and the pivot is
					// written there, giving [2,5,8].
					float flatTemp = float.Parse( temp );
					do
					{
						float flatValue = float.Parse( this.RightList.Items[ j ].SubItems[ClickCol].Text.Trim() );
						if( this.IsAscending == true)
						{
							while( i < j && flatValue >= flatTemp )
							{
								j-- ;
								flatValue = float.Parse( this.RightList.Items[ j ].SubItems[ClickCol].Text.Trim() );
							}
							Set2ValueTo1( i , j );
							// The first test reuses the value of the row just copied into hole i,
							// which is on the pivot's side, so i moves past it before reading new
							// rows.
							while( i < j && flatValue <= flatTemp )
							{
								i++;
								flatValue = float.Parse( this.RightList.Items[ i ].SubItems[ClickCol].Text.Trim() );
							}
							Set2ValueTo1( j , i );
						}
						else
						{
							// Descending uses the same steps with both comparisons reversed, so
							// larger values end up left of the pivot.
							while( i < j && flatValue <= flatTemp )
							{
								j-- ;
								flatValue = float.Parse( this.RightList.Items[ j ].SubItems[ClickCol].Text.Trim() );
							}
							Set2ValueTo1( i , j );
							while( i < j && flatValue >= flatTemp )
							{
								i++;
								flatValue = float.Parse( this.RightList.Items[ i ].SubItems[ClickCol].Text.Trim() );
							}
							Set2ValueTo1( j , i );
						}

					}while( i < j );
					
				}
					break;

				case 0:
				
				do
				{
					if( this.IsAscending == true )
					{
						// Text comparison uses string.CompareTo, which is culture-sensitive,
						// against the untrimmed pivot text.
						while( i < j && temp.CompareTo( this.RightList.Items[ j ].SubItems[ClickCol].Text.Trim() ) <= 0 )
						{
							j-- ;
						}
						Set2ValueTo1( i , j );
						while( i < j && temp.CompareTo ( this.RightList.Items[ i ].SubItems[ClickCol].Text.Trim() ) >= 0 )
						{
							i++;
						}
						Set2ValueTo1( j , i );
					}
					else
					{
						while( i < j && temp.CompareTo( this.RightList.Items[ j ].SubItems[ClickCol].Text.Trim() ) >= 0 )
						{
							j-- ;
						}
						Set2ValueTo1( i , j );
						while( i < j && temp.CompareTo ( this.RightList.Items[ i ].SubItems[ClickCol].Text.Trim() ) <= 0 )
						{
							i++;
						}
						Set2ValueTo1( j , i );
					}
				}while( i < j );
				
					break;
				
			case 2 :
					// Same scan as the numeric case, comparing parsed DateTime values.
					DateTime DateTemp = DateTime.Parse( temp );
					do
					{
						DateTime  DateValue = DateTime.Parse( this.RightList.Items[ j ].SubItems[ClickCol].Text.Trim() );
						if( IsAscending == true )
						{
							while( i < j && DateValue >= DateTemp )
							{
								j-- ;
								DateValue = DateTime.Parse( this.RightList.Items[ j ].SubItems[ClickCol].Text.Trim() );
							}
							Set2ValueTo1( i , j );
							while( i < j && DateValue <= DateTemp )
							{
								i++;
								DateValue = DateTime.Parse( this.RightList.Items[ i ].SubItems[ClickCol].Text.Trim() );
							}
							Set2ValueTo1( j , i );
						}
						else
						{
							while( i < j && DateValue <= DateTemp )
							{
								j-- ;
								DateValue = DateTime.Parse( this.RightList.Items[ j ].SubItems[ClickCol].Text.Trim() );
							}
							Set2ValueTo1( i , j );
							while( i < j && DateValue >= DateTemp )
							{
								i++;
								DateValue = DateTime.Parse( this.RightList.Items[ i ].SubItems[ClickCol].Text.Trim() );
							}
							Set2ValueTo1( j , i );
						}

					}while( i < j );
					
					break;
			}
			// Rows s..i-1 and i+1..t are now on the correct sides, so the saved pivot row goes
			// into the last hole, at i.
			this.RightList.Items[ i ].Tag = CurrentTag;
			this.RightList.Items[ i ].Text = str;
			string []  Temp1Str = Value.Split('*');
			for(  int loop = 0 ; loop < this.RightList.Items[s].SubItems.Count ; loop++	)
			{
				this.RightList.Items[i].SubItems[loop].Text = Temp1Str[ loop ];
			}
			
		}

		// 进行排序(递归将数据进行排序)
		private void qksort( int s , int t , int ClickCol)
		{
			// Ranges with s >= t, empty or one row, end the recursion; each call places one pivot
			// and sorts both sides around it.
			int i = 0 ;
			if( s < t  )
			{
				// 寻找支点
				this.qkpass( s , t , ref i , ClickCol );
				// 排左面
				qksort( s , i -1 , ClickCol );
				// 排右面
				qksort( i+1 , t , ClickCol );

			}
		}

		private void SortByColumn( int ClickCol )
		{
			// With fewer than two rows nothing is sorted and the direction is not flipped.
			if( RightList.Items.Count < 2  )
				return;
			// 设置光标状态
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			// 快速排序
			this.qksort( 0  , RightList.Items.Count -1 , ClickCol );
			// The flag is shared by all columns: after an ascending sort on one column, the next
			// click on any column sorts descending.
			this.IsAscending = ! this.IsAscending;
			// 设置光标状态
			Cursor = System.Windows.Forms.Cursors.Default;
		}


		private void RightList_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Column clicks are ignored while no tree node is selected.
			if( this.LeftTree.SelectedNode == null )
				return;
			this.SortByColumn( e.Column );
		}


		// 右键菜单查看子菜单的大图标
		private void LargeItem_Click(object sender, System.EventArgs e)
		{
			this.RightList.View = View.LargeIcon;
		}

		// 右键菜单查看子菜单的小图标
		private void SmallItem_Click(object sender, System.EventArgs e)
		{
			this.RightList.View = View.SmallIcon;
		}

		// 右键菜单查看子菜单的列表
		private void ListItem_Click(object sender, System.EventArgs e)
		{
			this.RightList.View = View.List;
		}

		// 右键菜单查看子菜单的详细资料
		private void DetailItem_Click(object sender, System.EventArgs e)
		{
			this.RightList.View = View.Details;
		}

		// 右键菜单另存为子菜单
		private void SaveasItem_Click(object sender, System.EventArgs e)
		{
			// The export needs at least one selected row and a selected tree node.
			int SelectNum = this.RightList.SelectedItems.Count;
			if ( SelectNum < 1 || this.LeftTree.SelectedNode == null )
				return;

			string FileName =  "NetRoomData.xml";
			// The default name is reset each time, so the dialog always offers NetRoomData.xml.
			SaveFileDlg.FileName = FileName ;
			if( this.SaveFileDlg.ShowDialog() == DialogResult.OK )
			{
				FileName = this.SaveFileDlg.FileName;
				// Writes GB2312 XML: a root 记录信息 and, for each selected row, an element named
				// after the selected tree node's text, holding one child per column named by its
				// header text.
				XmlTextWriter xtw = new XmlTextWriter(FileName,System.Text.Encoding.GetEncoding("GB2312"));
				xtw.Formatting = Formatting.Indented;
				xtw.WriteStartDocument();
				xtw.WriteStartElement("记录信息");
				int ColumnNum = this.RightList.Columns.Count;
				for( int Row = 0 ; Row < SelectNum ; Row++ )
				{
					xtw.WriteStartElement( this.LeftTree.SelectedNode.Text );
					for( int Column = 0 ; Column < ColumnNum ; Column++ )
					{
						// Subitem index equals column index because every row has one subitem for
						// each of the twelve headers.
						xtw.WriteElementString(this.RightList.Columns[Column].Text.Trim()  ,  this.RightList.SelectedItems[Row].SubItems[Column].Text.Trim() );
					}
					xtw.WriteEndElement() ;
				}
			
				xtw.WriteEndElement() ;
				xtw.WriteEndDocument() ;
				xtw.Flush() ;
				xtw.Close() ;
				MessageBox.Show(  SelectNum.ToString().Trim()+"条记录数据已经保存到文件:"+FileName , "系统提示" ,MessageBoxButtons.OK ,MessageBoxIcon.Information);
			}
		}

		// 右键菜单删除事件
		private void DeleteItem_Click(object sender, System.EventArgs e)
		{
			if( MessageBox.Show("确实要删除选中的记录数据吗?", "系统提示" , MessageBoxButtons.YesNo , MessageBoxIcon.Question ) == DialogResult.No )
			{
				return;
			}
			// The Ids are gathered before the service call, because the list is changed
			// afterwards.
			int	 SelectNum = this.RightList.SelectedItems.Count;
			int [ ] NodeIds = new int [ SelectNum ];
			for( int i = 0 ; i < SelectNum ; i++)
			{
				NodeClass node = new NodeClass ();
				node = ( NodeClass) this.RightList.SelectedItems[ i ].Tag;
				NodeIds[ i ] = node.Id;
			}

			// 数据库删除数据
			DataQuery.QueryService.QueryService ss = new DataQuery.QueryService.QueryService();

			ss.Url= this.WebServiceUrl+"/QueryService.asmx";

			// The server delete comes first; if it throws, the list is left unchanged.
			ss.DeleteComputerRoomRecord( NodeIds , this.PWD );
			// 对已经选中的项目进行删除
			for( int i = 0 ; i <SelectNum ; i ++ )
			{
				// Rows are found by Tag Id, not through SelectedItems, which changes as items are
				// removed; only the first match per Id is removed.
				for( int j = 0 ; j < this.RightList.Items.Count ; j++ )
				{
					NodeClass node = new NodeClass();
					node = ( NodeClass) this.RightList.Items[ j ].Tag;
					if( node.Id == NodeIds[ i ] )					
					{
						this.RightList.Items[ j ].Remove();
						break;
					}
				}
			}
			MessageBox.Show("成功删除"+ SelectNum.ToString().Trim()+"条记录数据." , "系统提示" , MessageBoxButtons.OK , MessageBoxIcon.Information );
		}


		// 右键菜单条件查询子菜单
		private void ChooseItem_Click(object sender, System.EventArgs e)
		{
			// 弹出输入对话框
			ConditionFrm Query = new ConditionFrm();
			// ChooseResult and the condition properties are read after the dialog closes.
			Query.ShowDialog();
			// When the dialog is not confirmed, or no tree node is selected, the current list is kept.
			if( ! Query.ChooseResult || this.LeftTree.SelectedNode == null )
				return;

			// 清空右键界面
			this.RightList.Items.Clear();

			// 获得查询条件
			NodeClass node  = new NodeClass();
			node = ( NodeClass)this.LeftTree.SelectedNode.Tag;
			// By this point the list is already cleared, so choosing the root leaves it empty.
			if( node.Type == 0  )
			{ 
				return;
			}

			int	CptId = node.Id;
			string	CptName = Query.CptName;
			string	StuNum = Query.StuNum;
			string	StuName = Query.StuName;
			string	UserName = Query.UserName;
			DateTime	BeginTime = Query.BeginTime;
			DateTime	EndTime = Query.EndTime;


			DataQuery.QueryService.QueryService ss = new DataQuery.QueryService.QueryService();

			ss.Url= this.WebServiceUrl+"/QueryService.asmx";

			// Unlike DisplayQueryData, this query runs on the UI thread and adds rows directly,
			// with the same column order.
			DataSet DS = ss.SelectNetRoomMf( CptId , CptName ,StuNum ,StuName ,UserName ,BeginTime ,EndTime , this.PWD );
			foreach(DataRow Row in DS.Tables["sp_select_NetRoomSearchMf"].Rows)
			{
				if( !Row.IsNull(0))
				{
					node  = new NodeClass ();
					node.Name = Row["ComputerName"].ToString().Trim();
					node.Id = int.Parse(Row["RecordId"].ToString().Trim());
					node.Type = 2;
					ListViewItem Fatherlv = new ListViewItem();
					Fatherlv.Text = node.Name;
					Fatherlv.Tag = node;
					Fatherlv.ImageIndex = 0;
					Fatherlv.StateImageIndex= 0;
					Fatherlv.SubItems.Add(Row["StuNum"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["StuName"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["BeginDate"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["EndDate"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["NormalTime"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["OnlineTime"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["NormalRate"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["NetRate"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["OtherRate"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["Cost"].ToString().Trim());
					Fatherlv.SubItems.Add(Row["Name"].ToString().Trim());
					this.RightList.Items.Add(Fatherlv);
				}
			}
		}

		// 打印格式字段之间填充
		private string SpaceBlank( int Num)
		{
			// Returns Num spaces; zero or a negative Num gives an empty string.
			string Str = "";
			for( int i = 0 ; i < Num ; i ++ )				
				Str += " ";
			return Str;
		}

		// 右键菜单数据打印
		private void PrintItem_Click(object sender, System.EventArgs e)
		{
			
			// Each row becomes its twelve trimmed cells joined by two spaces and ended with CRLF,
			// for example "PC1  1001  ..." for a first cell of PC1.
			int SpaceNum = 2;
			//准备打印
			string Sturlt="";

			// 输出列表中的数据
			for( int i = 0 ; i < this.RightList.Items.Count ; i++ )
			{
				Sturlt += this.RightList.Items[ i ].SubItems[ 0 ].Text.Trim()+SpaceBlank(SpaceNum)+
					this.RightList.Items[ i ].SubItems[ 1 ].Text.Trim()+SpaceBlank(SpaceNum)+
					this.RightList.Items[ i ].SubItems[ 2 ].Text.Trim()+SpaceBlank(SpaceNum)+
					this.RightList.Items[ i ].SubItems[ 3 ].Text.Trim()+SpaceBlank(SpaceNum)+
					this.RightList.Items[ i ].SubItems[ 4 ].Text.Trim()+SpaceBlank(SpaceNum)+
					this.RightList.Items[ i ].SubItems[ 5 ].Text.Trim()+SpaceBlank(SpaceNum)+
					this.RightList.Items[ i ].SubItems[ 6 ].Text.Trim()+SpaceBlank(SpaceNum)+
					this.RightList.Items[ i ].SubItems[ 7 ].Text.Trim()+SpaceBlank(SpaceNum)+
					this.RightList.Items[ i ].SubItems[ 8 ].Text.Trim()+SpaceBlank(SpaceNum)+
					this.RightList.Items[ i ].SubItems[ 9 ].Text.Trim()+SpaceBlank(SpaceNum)+
					this.RightList.Items[ i ].SubItems[ 10].Text.Trim()+SpaceBlank(SpaceNum)+
					this.RightList.Items[ i ].SubItems[ 11].Text.Trim()+"\r\n";
			}

			System.IO.StringReader reader = new System.IO.StringReader( Sturlt);
			// The text is passed to TextFilePrintDocument through a StringReader, along with the
			// form's font.
			TextFilePrintDocument tDoc = new TextFilePrintDocument(reader,this.Font);
			if (storedPageSettings !=null)
				tDoc.DefaultPageSettings = storedPageSettings;

			PrintDialog pdialog = new PrintDialog ();
			pdialog.Document = tDoc;
			// Printing happens only when the dialog returns OK.
			DialogResult result = pdialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				tDoc.Print();
			}
		}


		#endregion

	}
}
