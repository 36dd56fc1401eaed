/*
 * Browses card-related records held on a remote query web service, with a fixed tree of categories
 * on the left and a list of records on the right. Selecting a tree node raises AfterSelect, which
 * clears the list, adds that category's columns and fills the rows from a QueryService proxy whose
 * address comes from WebServiceUrl and whose last argument is always PWD. Every row's Tag holds a
 * NodeClass with the record's Id. The Type stored in the selected tree node (3 to 8) decides which
 * loader, search dialog, print layout and delete action run, and which context-menu entries are
 * visible. Clicking a column header sorts the rows in place with a recursive quicksort, and the
 * sort direction flips after each sort.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml ;
using System.Data.SqlTypes ;
using System.Text ;
using System.Threading;
using System.Management ;
using Microsoft.Win32;
using DataQuery.QueryService ;

namespace DataQuery
{
	/// <summary>
	/// IdCardSearchFrm 的摘要说明。
	/// </summary>
	public class IdCardSearchFrm : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Base address of the server. Every service call appends "/QueryService.asmx" to it before
        /// using it as the proxy Url.
        /// </summary>
        string WebServiceUrl;
        System.Windows.Forms.ToolBar toolBar1;
        System.Windows.Forms.ToolBarButton toolBarButton1;
        System.Windows.Forms.ToolBarButton toolBarButton2;
        System.Windows.Forms.ToolBarButton toolBarButton3;
        System.Windows.Forms.ImageList Toolbarimage;
        System.Windows.Forms.Panel panel1;
        System.Windows.Forms.Splitter splitter1;
        System.Windows.Forms.TabControl tabControl1;
        System.Windows.Forms.TabPage tabPage1;
        /// <summary>
        /// The column set is rebuilt each time a category or a search result is shown. Each row's
        /// Tag holds a NodeClass whose Id is the record key that DeleteAlreadyQuitCard sends to the
        /// server.
        /// </summary>
        System.Windows.Forms.ListView RightList;
        /// <summary>
        /// Each node's Tag holds a NodeClass. Its Type is 0 for the root and 3 to 8 for the
        /// categories, and every switch in this form reads that number to choose what to load,
        /// search, print or delete.
        /// </summary>
        System.Windows.Forms.TreeView LeftTree;
        System.Windows.Forms.ImageList Leftimage;
        System.Windows.Forms.ImageList Rightimage;
        /// <summary>
        /// Context menu of RightList. RightMenu_Popup resets which entries are visible each time
        /// the menu opens.
        /// </summary>
        System.Windows.Forms.ContextMenu RightMenu;
        System.Windows.Forms.MenuItem ViewItem;
        System.Windows.Forms.MenuItem SearchItem;
        System.Windows.Forms.MenuItem PrintItem;
        System.Windows.Forms.MenuItem menuItem4;
        System.Windows.Forms.MenuItem menuItem5;
        System.Windows.Forms.MenuItem menuItem6;
        System.Windows.Forms.MenuItem menuItem7;
        System.Windows.Forms.MenuItem DeleteItem;
        /// <summary>
        /// Passed unchanged as the final argument of every web service call made by this form.
        /// </summary>
        byte[] PWD;
        /// <summary>
        /// When non-null, the thread is aborted in Dispose, before a category is loaded and at the
        /// end of each Display method.
        /// </summary>
        System.Threading.Thread myThread;
        private System.Windows.Forms.MenuItem SaveAsItem;
        /// <summary>
        /// Reused for every export. SaveAsItem_Click resets FileName to "SaveData.xml" before each
        /// time it is shown.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog SaveFileDlg;
        /// <summary>
        /// These designer headers do not survive loading. CreateLeftTree clears RightList.Columns,
        /// and each Display or Search method then adds its own headers.
        /// </summary>
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;

        #region 列表排序所需的成员变量
        /// <summary>
        /// Direction of the next column sort. SortByColumn flips it after every sort of two or more
        /// rows, so repeated clicks alternate between ascending and descending, whichever column is
        /// clicked.
        /// </summary>
        private bool IsAscending = true;
        /// <summary>
        /// When non-null, PrintItem_Click assigns it as the print document's default page settings.
        /// Otherwise the document keeps its own defaults.
        /// </summary>
        private System.Drawing.Printing.PageSettings storedPageSettings = null;
        #endregion

        /// <summary>
        /// InitializeComponent has to run before anything touches the controls. The URL and key are
        /// only stored here, and the first service call waits for the Load event.
        /// </summary>
        public IdCardSearchFrm(string ServiceUrl,byte[] pwd)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            WebServiceUrl = ServiceUrl;
            PWD = pwd;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true when called through Dispose(), which is the only case where
			// components and the thread are touched. The base class runs in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
                // A thread that is still referenced is aborted and the reference is cleared, so it
                // does not outlive the form.
                if (myThread != null)
                {
                    myThread.Abort();
                    myThread = null;
                }

			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(IdCardSearchFrm));
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
																																							 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134))))}, -1);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {
																																							 new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134))))}, -1);
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.DeleteItem = new System.Windows.Forms.MenuItem();
			this.RightMenu = new System.Windows.Forms.ContextMenu();
			this.ViewItem = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.SearchItem = new System.Windows.Forms.MenuItem();
			this.SaveAsItem = new System.Windows.Forms.MenuItem();
			this.PrintItem = new System.Windows.Forms.MenuItem();
			this.Rightimage = new System.Windows.Forms.ImageList(this.components);
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.LeftTree = new System.Windows.Forms.TreeView();
			this.Leftimage = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.Toolbarimage = new System.Windows.Forms.ImageList(this.components);
			this.RightList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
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
			// DeleteItem
			// 
			this.DeleteItem.Index = 3;
			this.DeleteItem.Text = "删除";
			this.DeleteItem.Click += new System.EventHandler(this.DeleteItem_Click);
			// 
			// RightMenu
			// 
			this.RightMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.ViewItem,
																					  this.SearchItem,
																					  this.SaveAsItem,
																					  this.DeleteItem,
																					  this.PrintItem});
			this.RightMenu.Popup += new System.EventHandler(this.RightMenu_Popup);
			// 
			// ViewItem
			// 
			this.ViewItem.Index = 0;
			this.ViewItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.menuItem4,
																					 this.menuItem5,
																					 this.menuItem6,
																					 this.menuItem7});
			this.ViewItem.Text = "查看";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 0;
			this.menuItem4.Text = "大图标";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "小图标";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 2;
			this.menuItem6.Text = "列表";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 3;
			this.menuItem7.Text = "详细资料";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// SearchItem
			// 
			this.SearchItem.Index = 1;
			this.SearchItem.Text = "条件查询";
			this.SearchItem.Click += new System.EventHandler(this.SearchItem_Click);
			// 
			// SaveAsItem
			// 
			this.SaveAsItem.Index = 2;
			this.SaveAsItem.Text = "另存为...";
			this.SaveAsItem.Click += new System.EventHandler(this.SaveAsItem_Click);
			// 
			// PrintItem
			// 
			this.PrintItem.Index = 4;
			this.PrintItem.Text = "打印";
			this.PrintItem.Click += new System.EventHandler(this.PrintItem_Click);
			// 
			// Rightimage
			// 
			this.Rightimage.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.Rightimage.ImageSize = new System.Drawing.Size(16, 16);
			this.Rightimage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Rightimage.ImageStream")));
			this.Rightimage.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.LeftTree});
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(168, 355);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "树";
			// 
			// LeftTree
			// 
			this.LeftTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LeftTree.HideSelection = false;
			this.LeftTree.ImageList = this.Leftimage;
			this.LeftTree.Name = "LeftTree";
			this.LeftTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
																				 new System.Windows.Forms.TreeNode("Node0")});
			this.LeftTree.Size = new System.Drawing.Size(168, 355);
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
			this.panel1.Size = new System.Drawing.Size(176, 380);
			this.panel1.TabIndex = 1;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabPage1});
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(176, 380);
			this.tabControl1.TabIndex = 0;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(176, 25);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 380);
			this.splitter1.TabIndex = 2;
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
																						this.columnHeader8});
			this.RightList.ContextMenu = this.RightMenu;
			this.RightList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RightList.HideSelection = false;
			listViewItem1.UseItemStyleForSubItems = false;
			listViewItem2.UseItemStyleForSubItems = false;
			this.RightList.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																					  listViewItem1,
																					  listViewItem2});
			this.RightList.LargeImageList = this.Rightimage;
			this.RightList.Location = new System.Drawing.Point(179, 25);
			this.RightList.Name = "RightList";
			this.RightList.Size = new System.Drawing.Size(405, 380);
			this.RightList.SmallImageList = this.Rightimage;
			this.RightList.TabIndex = 3;
			this.RightList.View = System.Windows.Forms.View.Details;
			this.RightList.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.RightList_ColumnClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "编号";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "姓名";
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "余额";
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "性别";
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "年龄";
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "专业年级";
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "职务";
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "联系地址";
			// 
			// SaveFileDlg
			// 
			this.SaveFileDlg.DefaultExt = "xml";
			this.SaveFileDlg.FileName = "xml";
			this.SaveFileDlg.Filter = "*.xml|*.xml";
			this.SaveFileDlg.Title = "记录另存为";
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
			this.toolBar1.Size = new System.Drawing.Size(584, 25);
			this.toolBar1.TabIndex = 0;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.ImageIndex = 0;
			this.toolBarButton1.Text = "展开";
			// 
			// IdCardSearchFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(584, 405);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.RightList,
																		  this.splitter1,
																		  this.panel1,
																		  this.toolBar1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "IdCardSearchFrm";
			this.Text = "证件相关";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.IdCardSearchFrm_Load);
			this.tabPage1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


        //生成左边的树
        private void CreateLeftTree()
        {
            // Both the items and the columns of RightList are cleared, so after a refresh the list
            // is empty until the new selection loads it again.
            LeftTree.Nodes.Clear();
            RightList.Items.Clear();
            RightList.Columns.Clear();

            // The root gets Type 0, which no switch in this form handles. Selecting the root
            // therefore leaves the list empty, search and delete do nothing, and printing produces
            // a document with no text.
            NodeClass TempNode = new NodeClass();
            TempNode.Id = 0;
            TempNode.Name = "证件相关";
            TempNode.Type = 0;

            System.Windows.Forms.TreeNode MyNode = new System.Windows.Forms.TreeNode();
            MyNode.Text = "证件相关";
            MyNode.ImageIndex = 0;
            MyNode.SelectedImageIndex = 0;
            MyNode.Tag = TempNode;

            LeftTree.Nodes.Add(MyNode);


            // Six categories follow. Each has Id 0 and a Type from 3 to 8, and the handlers map
            // those same numbers to the same categories.
            TempNode = new NodeClass();
            TempNode.Id = 0;
            TempNode.Name = "有效证件";
            TempNode.Type = 3;

            MyNode = new System.Windows.Forms.TreeNode();
            MyNode.Text = "有效证件";
            MyNode.ImageIndex = 0;
            MyNode.SelectedImageIndex = 0;
            MyNode.Tag = TempNode;
            // Children are added under Nodes[0], the root just created. The order here is the
            // display order, so Nodes[0].Nodes[0] is the category that DisplayRefresh selects.
            LeftTree.Nodes[0].Nodes.Add(MyNode);


            TempNode = new NodeClass();
            TempNode.Id = 0;
            TempNode.Name = "已退证件";
            TempNode.Type = 4;

            MyNode = new System.Windows.Forms.TreeNode();
            MyNode.Text = "已退证件";
            MyNode.ImageIndex = 0;
            MyNode.SelectedImageIndex = 0;
            MyNode.Tag = TempNode;
            LeftTree.Nodes[0].Nodes.Add(MyNode);


            TempNode = new NodeClass();
            TempNode.Id = 0;
            TempNode.Name = "挂失证件";
            TempNode.Type = 5;

            MyNode = new System.Windows.Forms.TreeNode();
            MyNode.Text = "挂失证件";
            MyNode.ImageIndex = 0;
            MyNode.SelectedImageIndex = 0;
            MyNode.Tag = TempNode;
            LeftTree.Nodes[0].Nodes.Add(MyNode);

            TempNode = new NodeClass();
            TempNode.Id = 0;
            TempNode.Name = "续费记录";
            TempNode.Type = 6;

            MyNode = new System.Windows.Forms.TreeNode();
            MyNode.Text = "续费记录";
            MyNode.ImageIndex = 0;
            MyNode.SelectedImageIndex = 0;
            MyNode.Tag = TempNode;
            LeftTree.Nodes[0].Nodes.Add(MyNode);

            TempNode = new NodeClass();
            TempNode.Id = 0;
            TempNode.Name = "退费记录";
            TempNode.Type = 7;

            MyNode = new System.Windows.Forms.TreeNode();
            MyNode.Text = "退费记录";
            MyNode.ImageIndex = 0;
            MyNode.SelectedImageIndex = 0;
            MyNode.Tag = TempNode;
            LeftTree.Nodes[0].Nodes.Add(MyNode);

            TempNode = new NodeClass();
            TempNode.Id = 0;
            TempNode.Name = "其他交费";
            TempNode.Type = 8;

            MyNode = new System.Windows.Forms.TreeNode();
            MyNode.Text = "其他交费";
            MyNode.ImageIndex = 0;
            MyNode.SelectedImageIndex = 0;
            MyNode.Tag = TempNode;
            LeftTree.Nodes[0].Nodes.Add(MyNode);
        }

        //刷新窗口的显示
        private void DisplayRefresh()
        {
            // Rebuilds the tree, expands it, then selects the first category. Assigning
            // SelectedNode raises AfterSelect, which fetches that category's records from the
            // server.
            this.CreateLeftTree();
            LeftTree.ExpandAll();
            if (LeftTree.Nodes.Count > 0)
            {
                LeftTree.SelectedNode = LeftTree.Nodes[0].Nodes[0];
            }
        }

        /// <summary>
        /// The form's first server request happens here, through DisplayRefresh, rather than in the
        /// constructor.
        /// </summary>
        private void IdCardSearchFrm_Load(object sender, System.EventArgs e)
        {
            this.DisplayRefresh();
        }

        private void LeftTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // GetNodeAt returns the node under the pointer, or null over empty space. Assigning it
            // means a right click selects the node before any menu opens, and a click on empty
            // space clears the selection.
            System.Windows.Forms.TreeNode theNode = LeftTree.GetNodeAt(e.X, e.Y);
            LeftTree.SelectedNode = theNode;
        }

        /// <summary>
        /// The parameters come in the order View, Search, SaveAs, Delete, Print, which differs from
        /// the order of the assignments below. Callers must pass SaveAs third and Delete fourth.
        /// </summary>
        private void VisibleRightMenu(bool ViewI,bool SearchI,bool SaveAsI,bool DeleteI,
            bool PrintI)
        {
            ViewItem.Visible = ViewI;
            SearchItem.Visible = SearchI;
            DeleteItem.Visible = DeleteI;
            PrintItem.Visible = PrintI;
            SaveAsItem.Visible = SaveAsI;
        }


        private void RightMenu_Popup(object sender, System.EventArgs e)
        {
            // With no row selected, only View, Search and Print are shown, whatever category is
            // displayed.
            if (RightList.SelectedItems.Count < 1)
            {
                VisibleRightMenu(true,true,false,false,true);
                return;
            }
            // Returns without changing anything, so the menu keeps the visibility set by its
            // previous popup.
            if (LeftTree.SelectedNode==null)
            {
                return;
            }

            NodeClass TempNode = new NodeClass();
            TempNode = (NodeClass)LeftTree.SelectedNode.Tag;
            // With rows selected, every category shows only Save As, except category 4, which adds
            // Delete. The root (Type 0) falls to default and keeps the previous popup's
            // visibility.
            switch (TempNode.Type)
            {
                case 3:
                    VisibleRightMenu(false,false,true,false,false);
                    return;
                case 4:
                    VisibleRightMenu(false,false,true,true,false);
                    return;
                case 5:
                    VisibleRightMenu(false,false,true,false,false);
                    return;
                case 6:
                    VisibleRightMenu(false,false,true,false,false);
                    return;
                case 7:
                    VisibleRightMenu(false,false,true,false,false);
                    return;
                case 8:
                    VisibleRightMenu(false,false,true,false,false);
                    return;
                default:
                    return;
            }
        }

        #region 鼠标点击RightList列表框中的列时，对列表按数据类型进行排序
            /// <summary>
            /// Copies row Index2 onto row Index1: its Tag, its Text (column 0) and its subitem
            /// texts from index 1 upward, limited to Index1's subitem count. Row Index2 is left as
            /// it was, so the two rows match afterwards. qkpass relies on this moving "hole" and
            /// writes its saved pivot row back at the end.
            /// </summary>
            void Set2ValueTo1(int Index1,int Index2)
            {
                NodeClass TempNode = new NodeClass();
                TempNode = (NodeClass)RightList.Items[Index2].Tag;		//获取设置的节点绑定的NodeClass类

                RightList.Items[Index1].Tag = TempNode ;				//获取设置的节点绑定的字段值
                RightList.Items[Index1].Text = RightList.Items[Index2].Text ;
                // Subitem 0 is the item's Text, which was already copied above, so the loop starts
                // at 1.
                for (int i=1;i<RightList.Items[Index1].SubItems.Count;i++)				//从第 i 列开始填充
                {
                    RightList.Items[Index1].SubItems[i].Text = 
                        RightList.Items[Index2].SubItems[i].Text ;
                }

            }

            /// <summary>
            /// Returns 1 if float.Parse accepts the text, otherwise 2 if DateTime.Parse accepts it,
            /// otherwise 0. The number test runs first, so "12.50" gives 1, a timestamp with dashes
            /// and colons gives 2, and an empty string or a name gives 0. Both parses use the
            /// current culture.
            /// </summary>
            int ValueTypeCheck(string str)
            {
                int Repav=0;
                try
                {
                    float.Parse(str);
                    Repav = 1;
                }
                catch
                {
                    try
                    {
                        DateTime.Parse(str);
                        Repav = 2;
                    }
                    catch
                    {
                        Repav = 0;
                    }
                }
                return Repav;
            }

            /// <summary>
            /// Partitions rows s to t of RightList on column ClickCol, using row s as the pivot,
            /// and returns the pivot's final index through i. The pivot row is saved first. Then,
            /// working in from both ends, each out-of-place row is moved into the current hole with
            /// Set2ValueTo1 until i meets j, where the saved pivot is written back. Rows on its
            /// left then come before it in the current direction, and rows on its right come after.
            /// </summary>
            void qkpass(int s,int t,ref int i, int ClickCol)
            {
                // Any exception raised inside the pass is caught below and discarded. qksort then
                // goes on with whatever value i holds at that point.
                try
                {
                    int j;
                    float floatRed,floatj;
                    DateTime DateTimeRed,DateTimej;
                    i = s;j = t;
                    // Red is the pivot's cell in the clicked column, RedRight is its column-0 text
                    // and TempRightNode is its Tag. Together they let the pivot row be restored
                    // after the other rows overwrite row s.
                    string Red = RightList.Items[s].SubItems[ClickCol].Text;
                    string RedRight = RightList.Items[s].Text;
                    NodeClass TempRightNode = new NodeClass();
                    TempRightNode = (NodeClass)RightList.Items[s].Tag;

                    // The pivot's cell texts are joined with '*' after each one. For example,
                    // cells "A01", "Li" and "12.50" become "A01*Li*12.50*", and the split at the
                    // end restores them by index.
                    string TempClick="";
                    for (int k=0;k<RightList.Items[s].SubItems.Count;k++)
                    {
                        TempClick = TempClick + RightList.Items[s].SubItems[k].Text + "*";
                    }

                    // The comparison mode is the pivot cell's type, but only if every cell of the
                    // clicked column in rows s to t has that same type. One mismatch switches to 0
                    // and plain string comparison. For example, "12.50", "3.00" and "7.25" sort as
                    // numbers, but add "n/a" and the strings sort so that "12.50" comes before
                    // "3.00".
                    int ValueType = ValueTypeCheck(RightList.Items[s].SubItems[ClickCol].Text.Trim());		//获取所按的列的值类型
                    for (int k=s;k<=t && ValueType!=0;k++)
                    {
                        if (ValueTypeCheck(RightList.Items[k].SubItems[ClickCol].Text.Trim()) != ValueType)
                        {
                            ValueType = 0;
                        }
                    }
                    switch (ValueType)							//按值类型进行按值排序
                    {
                        case 0:		//字符串类型
                            // String mode uses culture-sensitive CompareTo against the pivot. In
                            // ascending order, rows equal to the pivot may stay on either side.
                            // Descending order simply swaps the two comparisons.
                            while (i<j)
                            {
                                if (IsAscending)
                                {
                                    while (i<j && Red.CompareTo(RightList.Items[j].SubItems[ClickCol].Text.Trim())<=0 )j=j-1;
                                    Set2ValueTo1(i,j);
                                    while (i<j && Red.CompareTo(RightList.Items[i].SubItems[ClickCol].Text.Trim())>=0 )i=i+1;
                                    Set2ValueTo1(j,i);
                                }
                                else
                                {
                                    while (i<j && Red.CompareTo(RightList.Items[j].SubItems[ClickCol].Text.Trim())>=0 )j=j-1;
                                    Set2ValueTo1(i,j);
                                    while (i<j && Red.CompareTo(RightList.Items[i].SubItems[ClickCol].Text.Trim())<=0 )i=i+1;
                                    Set2ValueTo1(j,i);
                                }
                            }
                            break;
                        // Worked ascending example with cells 5, 8, 2 in rows 0 to 2. The pivot is
                        // 5. Row 2 holds 2, which is not >= 5, so it is copied to row 0. Then 2 <=
                        // 5 moves i to 1, where 8 stops the scan, and 8 is copied to row 2. On the
                        // next round j drops to 1 because 8 >= 5. The pivot is written to row 1,
                        // giving 2, 5, 8 with i = 1.
                        case 1:		//数值类型
                            floatRed = float.Parse(Red);
                            while (i<j)
                            {
                                // floatj always holds the value of the row most recently examined.
                                // Each inner loop reparses it after moving its index, and the left
                                // scan starts by checking the value that was just moved into row
                                // i.
                                floatj = float.Parse(RightList.Items[j].SubItems[ClickCol].Text.Trim());
                                if (IsAscending)
                                {
                                    while (i<j && floatj>=floatRed)
                                    {
                                        j = j - 1;
                                        floatj = float.Parse(RightList.Items[j].SubItems[ClickCol].Text.Trim());
                                    }
                                    Set2ValueTo1(i,j);
                                    while (i<j && floatj<=floatRed)
                                    {
                                        i = i + 1;
                                        floatj = float.Parse(RightList.Items[i].SubItems[ClickCol].Text.Trim());
                                    }
                                    Set2ValueTo1(j,i);
                                }
                                else
                                {
                                    while (i<j && floatj<=floatRed)
                                    {
                                        j = j - 1;
                                        floatj = float.Parse(RightList.Items[j].SubItems[ClickCol].Text.Trim());
                                    }
                                    Set2ValueTo1(i,j);
                                    while (i<j && floatj>=floatRed)
                                    {
                                        i = i + 1;
                                        floatj = float.Parse(RightList.Items[i].SubItems[ClickCol].Text.Trim());
                                    }
                                    Set2ValueTo1(j,i);
                                }
                            }
                            break;
                        // Date mode follows the same steps as numeric mode, but parses and
                        // compares DateTime values.
                        case 2:		//日期类型
                            DateTimeRed = DateTime.Parse(Red);
                            while (i<j)
                            {
                                DateTimej = DateTime.Parse(RightList.Items[j].SubItems[ClickCol].Text.Trim());
                                if (IsAscending)
                                {
                                    while (i<j && DateTimej>=DateTimeRed)
                                    {
                                        j = j - 1;
                                        DateTimej = DateTime.Parse(RightList.Items[j].SubItems[ClickCol].Text.Trim());
                                    }
                                    Set2ValueTo1(i,j);
                                    while (i<j && DateTimej<=DateTimeRed)
                                    {
                                        i = i + 1;
                                        DateTimej = DateTime.Parse(RightList.Items[i].SubItems[ClickCol].Text.Trim());
                                    }
                                    Set2ValueTo1(j,i);
                                }
                                else
                                {
                                    while (i<j && DateTimej<=DateTimeRed)
                                    {
                                        j = j - 1;
                                        DateTimej = DateTime.Parse(RightList.Items[j].SubItems[ClickCol].Text.Trim());
                                    }
                                    Set2ValueTo1(i,j);
                                    while (i<j && DateTimej>=DateTimeRed)
                                    {
                                        i = i + 1;
                                        DateTimej = DateTime.Parse(RightList.Items[i].SubItems[ClickCol].Text.Trim());
                                    }
                                    Set2ValueTo1(j,i);
                                }
                            }
                            break;
                    }

                    // The saved pivot goes into slot i, its final position. qksort excludes this
                    // slot from both recursive calls.
                    RightList.Items[i].Tag = TempRightNode;
                    RightList.Items[i].Text = RedRight;
                    string[] splitStr;
                    // Splitting on '*' yields one element per cell plus a trailing empty string,
                    // so element j lines up with subitem j.
                    splitStr = TempClick.Split(new Char[]{'*'});

                    for (j=0;j<RightList.Items[s].SubItems.Count;j++)
                    {
                        RightList.Items[i].SubItems[j].Text = splitStr[j];
                    }
                }
                catch
                {
                
                }
            }

            /// <summary>
            /// Recursive quicksort over rows s to t. A range of fewer than two rows stops the
            /// recursion. Row s is the pivot on every call, so an already ordered range makes each
            /// split remove just one row, and the recursion depth grows with the row count.
            /// </summary>
            void qksort(int s,int t, int ClickCol)
            {
                int i=0;
                if(s<t)
                {
                    qkpass(s,t,ref i,ClickCol);
                    qksort(s,i-1,ClickCol);
                    qksort(i+1,t,ClickCol);
                }
            }

            /// <summary>
            /// ClickCol comes straight from ColumnClick and doubles as the subitem index, because
            /// subitem 0 holds column 0. With fewer than two rows the method returns without
            /// flipping IsAscending.
            /// </summary>
            private void SortByColumn(int ClickCol)	//按列排序 
            {
                if (RightList.Items.Count < 2)
                {
                    return ;
                }
                this.Cursor=Cursors.WaitCursor;
                this.qksort(0,RightList.Items.Count-1,ClickCol);
                // The flip happens after the sort, so the next click on any column reverses the
                // order just used.
                IsAscending = !IsAscending;
                this.Cursor=Cursors.Default;
            }
            private void RightList_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
            {
                this.SortByColumn(e.Column);
            }
        #endregion

        #region 各种按钮响应

            /// <summary>
            /// Each of the four View entries only sets RightList.View. The rows, columns and their
            /// order stay as they are.
            /// </summary>
            private void menuItem4_Click(object sender, System.EventArgs e)		//查看-〉大图标
            {
                RightList.View = System.Windows.Forms.View.LargeIcon ;
            }

            private void menuItem5_Click(object sender, System.EventArgs e)		//查看-〉小图标
            {
                RightList.View = System.Windows.Forms.View.SmallIcon ;
            }

            private void menuItem6_Click(object sender, System.EventArgs e)		//查看-〉列表
            {
                RightList.View = System.Windows.Forms.View.List ;
            }

            private void menuItem7_Click(object sender, System.EventArgs e)		//查看-〉详细资料
            {
                RightList.View = System.Windows.Forms.View.Details ;
            }
        #endregion

        #region 显示树树节点相关的记录列表
        //显示有效证件列表
        private void DisplayValidIdCard()
        {			
            // Called only after AfterSelect has cleared RightList, so this method just adds
            // columns and rows. It adds fourteen headers, matching the item text plus thirteen
            // subitems per row; printing and XML export read cells by these positions.
            this.Cursor=Cursors.WaitCursor;
            //绑定控件的列表头
            RightList.Columns.Add("编号",100,HorizontalAlignment.Left);
            RightList.Columns.Add("姓名",80,HorizontalAlignment.Left);
            RightList.Columns.Add("余额",60,HorizontalAlignment.Right);
            RightList.Columns.Add("性别",50,HorizontalAlignment.Left);
            RightList.Columns.Add("年龄",50,HorizontalAlignment.Left);
            RightList.Columns.Add("专业年级",100,HorizontalAlignment.Left);
            RightList.Columns.Add("职务",100,HorizontalAlignment.Left);
            RightList.Columns.Add("联系地址",100,HorizontalAlignment.Left);
            RightList.Columns.Add("电话",100,HorizontalAlignment.Left);
            RightList.Columns.Add("手机",100,HorizontalAlignment.Left);
            RightList.Columns.Add("传呼",100,HorizontalAlignment.Left);
            RightList.Columns.Add("个人主页",100,HorizontalAlignment.Left);
            RightList.Columns.Add("电子邮件",100,HorizontalAlignment.Left);
            RightList.Columns.Add("密码",100,HorizontalAlignment.Left);

            //生成和服务器连接的webservice代理类实例
            DataQuery.QueryService.QueryService webservice = new DataQuery.QueryService.QueryService();
            webservice.Url = WebServiceUrl + "/QueryService.asmx";
            // Requests mark 0. DisplayLossIdCard passes 2, and SearchItem_Click uses the same 0
            // and 2 when searching these two categories. The rows are read from the table named
            // "sp_select_IdCard".
            DataSet ds = webservice.GetIdCardbyMark(0,PWD);

            foreach (DataRow rdr in ds.Tables["sp_select_IdCard"].Rows)
            {
                // A row whose first column is null is skipped entirely.
                if (!rdr.IsNull(0))
                {
                    NodeClass CNode = new NodeClass();
                    CNode.Name = rdr["StuNum"].ToString().Trim();
                    // StuId becomes the row key. Int32.Parse throws on a non-integer value, and
                    // that exception leaves this method.
                    CNode.Id = Int32.Parse(rdr["StuId"].ToString().Trim());
                    CNode.Type = 3; 

                    ListViewItem Lvi = new ListViewItem();
                    Lvi.Text = CNode.Name;
                    Lvi.Tag = CNode;
                    Lvi.ImageIndex = 0;
                    Lvi.StateImageIndex = 0;

                    // The amount is cut to two decimals as text, not rounded. "7" becomes "7.00".
                    // "12.5" has its dot at index 2 and becomes "12.500", then Substring(0, 5)
                    // gives "12.50". "3.14159" becomes "3.14".
                    string Balance = rdr["Balance"].ToString().Trim();
                    int tempint = Balance.LastIndexOf(".");
                    if (tempint == -1)
                    {
                        Balance = Balance + ".00";
                    }
                    else
                    {
                        Balance = Balance + "00";
                        Balance = Balance.Substring(0,(tempint+3));
                    }
                    Lvi.SubItems.Add(rdr["StuName"].ToString().Trim());
                    Lvi.SubItems.Add(Balance);
                    Lvi.SubItems.Add(rdr["Sex"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Age"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["DeptName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["JobName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Address"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Phone"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Mobile"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Bp"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["HomePage"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Email"].ToString().Trim());

                    // StuKey is read as a byte array, decoded with the system default code page
                    // and trimmed.
                    string Password = Encoding.Default.GetString((Byte[])rdr["StuKey"]).Trim();
                    //去掉保存时填充的空字符
                    Byte[] temb = new Byte[1];
                    string temstr = Encoding.Default.GetString(temb);
                    Password = Password.Replace(temstr,"");

                    Lvi.SubItems.Add(Password);
                    RightList.Items.Add(Lvi);
                }					
            }
            this.Cursor=Cursors.Default;
            // After loading, a referenced thread is aborted, but the field is not cleared here.
            if (myThread!=null)
            {
                myThread.Abort();
            }
        }

        //显示挂失证件列表
        private void DisplayLossIdCard()
        {			
            // Same columns and row building as DisplayValidIdCard. Only the mark sent to the
            // service (2) and the Type stored in each row tag (5) differ.
            this.Cursor=Cursors.WaitCursor;
            //绑定控件的列表头
            RightList.Columns.Add("编号",100,HorizontalAlignment.Left);
            RightList.Columns.Add("姓名",80,HorizontalAlignment.Left);
            RightList.Columns.Add("余额",60,HorizontalAlignment.Right);
            RightList.Columns.Add("性别",50,HorizontalAlignment.Left);
            RightList.Columns.Add("年龄",50,HorizontalAlignment.Left);
            RightList.Columns.Add("专业年级",100,HorizontalAlignment.Left);
            RightList.Columns.Add("职务",100,HorizontalAlignment.Left);
            RightList.Columns.Add("联系地址",100,HorizontalAlignment.Left);
            RightList.Columns.Add("电话",100,HorizontalAlignment.Left);
            RightList.Columns.Add("手机",100,HorizontalAlignment.Left);
            RightList.Columns.Add("传呼",100,HorizontalAlignment.Left);
            RightList.Columns.Add("个人主页",100,HorizontalAlignment.Left);
            RightList.Columns.Add("电子邮件",100,HorizontalAlignment.Left);
            RightList.Columns.Add("密码",100,HorizontalAlignment.Left);

            //生成和服务器连接的webservice代理类实例
            DataQuery.QueryService.QueryService webservice = new DataQuery.QueryService.QueryService();
            webservice.Url = WebServiceUrl + "/QueryService.asmx";
            DataSet ds = webservice.GetIdCardbyMark(2,PWD);

            foreach (DataRow rdr in ds.Tables["sp_select_IdCard"].Rows)
            {
                if (!rdr.IsNull(0))
                {
                    NodeClass CNode = new NodeClass();
                    CNode.Name = rdr["StuNum"].ToString().Trim();
                    CNode.Id = Int32.Parse(rdr["StuId"].ToString().Trim());
                    CNode.Type = 5; 

                    ListViewItem Lvi = new ListViewItem();
                    Lvi.Text = CNode.Name;
                    Lvi.Tag = CNode;
                    Lvi.ImageIndex = 0;
                    Lvi.StateImageIndex = 0;

                    string Balance = rdr["Balance"].ToString().Trim();
                    int tempint = Balance.LastIndexOf(".");
                    if (tempint == -1)
                    {
                        Balance = Balance + ".00";
                    }
                    else
                    {
                        Balance = Balance + "00";
                        Balance = Balance.Substring(0,(tempint+3));
                    }
                    Lvi.SubItems.Add(rdr["StuName"].ToString().Trim());
                    Lvi.SubItems.Add(Balance);
                    Lvi.SubItems.Add(rdr["Sex"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Age"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["DeptName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["JobName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Address"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Phone"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Mobile"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Bp"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["HomePage"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Email"].ToString().Trim());

                    string Password = Encoding.Default.GetString((Byte[])rdr["StuKey"]).Trim();
                    //去掉保存时填充的空字符
                    Byte[] temb = new Byte[1];
                    string temstr = Encoding.Default.GetString(temb);
                    Password = Password.Replace(temstr,"");

                    Lvi.SubItems.Add(Password);
                    RightList.Items.Add(Lvi);
                }					
            }
            this.Cursor=Cursors.Default;
            if (myThread!=null)
            {
                myThread.Abort();
            }
        }

        //显示已退证件列表
        private void DisplayQuitCard()
        {			
            // Eight columns, matching the item text plus seven subitems. The row key is QuitId,
            // which DeleteAlreadyQuitCard sends back to the server to delete rows.
            this.Cursor=Cursors.WaitCursor;
            //绑定控件的列表头
            RightList.Columns.Add("编号",100,HorizontalAlignment.Left);
            RightList.Columns.Add("姓名",100,HorizontalAlignment.Left);
            RightList.Columns.Add("专业年级",100,HorizontalAlignment.Left);
            RightList.Columns.Add("职务",100,HorizontalAlignment.Left);
            RightList.Columns.Add("应退金额",60,HorizontalAlignment.Right);
            RightList.Columns.Add("实退金额",60,HorizontalAlignment.Right);
            RightList.Columns.Add("退证日期",120,HorizontalAlignment.Left);
            RightList.Columns.Add("经手人",100,HorizontalAlignment.Left);

            //生成和服务器连接的webservice代理类实例
            DataQuery.QueryService.QueryService webservice = new DataQuery.QueryService.QueryService();
            webservice.Url = WebServiceUrl + "/QueryService.asmx";
            DataSet ds = webservice.GetQuitCard(PWD);

            foreach (DataRow rdr in ds.Tables["sp_select_QuitCard"].Rows)
            {
                if (!rdr.IsNull(0))
                {
                    NodeClass CNode = new NodeClass();
                    CNode.Name = rdr["StuNum"].ToString().Trim();
                    CNode.Id = Int32.Parse(rdr["QuitId"].ToString().Trim());
                    CNode.Type = 4; 

                    ListViewItem Lvi = new ListViewItem();
                    Lvi.Text = CNode.Name;
                    Lvi.Tag = CNode;
                    Lvi.ImageIndex = 0;
                    Lvi.StateImageIndex = 0;

                    // Both Balance (shown under 应退金额) and QuitMoney (shown under 实退金额) go through
                    // the same two-decimal text truncation as in DisplayValidIdCard.
                    string Balance = rdr["Balance"].ToString().Trim();
                    int tempint = Balance.LastIndexOf(".");
                    if (tempint == -1)
                    {
                        Balance = Balance + ".00";
                    }
                    else
                    {
                        Balance = Balance + "00";
                        Balance = Balance.Substring(0,(tempint+3));
                    }
                    string QM = rdr["QuitMoney"].ToString().Trim();
                    tempint = QM.LastIndexOf(".");
                    if (tempint == -1)
                    {
                        QM = QM + ".00";
                    }
                    else
                    {
                        QM = QM + "00";
                        QM = QM.Substring(0,(tempint+3));
                    }

                    Lvi.SubItems.Add(rdr["StuName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["DeptName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["JobName"].ToString().Trim());
                    Lvi.SubItems.Add(Balance);
                    Lvi.SubItems.Add(QM);
                    // QuitDate is shown as the string the DataRow yields. If every cell in that
                    // column parses as a date, a column click sorts by date.
                    Lvi.SubItems.Add(rdr["QuitDate"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Name"].ToString().Trim());

                    RightList.Items.Add(Lvi);
                }					
            }
            this.Cursor=Cursors.Default;
            if (myThread!=null)
            {
                myThread.Abort();
            }
        }

        //显示续费记录列表
        private void DisplayPayRecord()
        {			
            // Eight columns for records returned by SelectPaidRecord with type 0. Cost is shown
            // under 交费金额.
            this.Cursor=Cursors.WaitCursor;
            //绑定控件的列表头
            RightList.Columns.Add("编号",100,HorizontalAlignment.Left);
            RightList.Columns.Add("姓名",100,HorizontalAlignment.Left);
            RightList.Columns.Add("专业年级",100,HorizontalAlignment.Left);
            RightList.Columns.Add("职务",100,HorizontalAlignment.Left);
            RightList.Columns.Add("交费金额",100,HorizontalAlignment.Right);
            RightList.Columns.Add("交费时间",120,HorizontalAlignment.Left);
            RightList.Columns.Add("交费原因",100,HorizontalAlignment.Left);
            RightList.Columns.Add("经手人",60,HorizontalAlignment.Left);

            // The fixed bounds give a wide time range. They are sent with empty strings for all
            // the text conditions, in the same argument order that SearchPaidRecord fills from its
            // dialog.
            System.DateTime Begin = System.DateTime.Parse("1900-01-01");
            System.DateTime End = System.DateTime.Parse("3000-01-01");

            //生成和服务器连接的webservice代理类实例
            DataQuery.QueryService.QueryService webservice = new DataQuery.QueryService.QueryService();
            webservice.Url = WebServiceUrl + "/QueryService.asmx";
            DataSet ds = webservice.SelectPaidRecord(0,"","","","",Begin,End,"","",PWD);

            foreach (DataRow rdr in ds.Tables["sp_select_PaidRecord"].Rows)
            {
                if (!rdr.IsNull(0))
                {
                    NodeClass CNode = new NodeClass();
                    CNode.Name = rdr["StuNum"].ToString().Trim();
                    CNode.Id = Int32.Parse(rdr["PaidId"].ToString().Trim());
                    CNode.Type = 6; 

                    ListViewItem Lvi = new ListViewItem();
                    Lvi.Text = CNode.Name;
                    Lvi.Tag = CNode;
                    Lvi.ImageIndex = 0;
                    Lvi.StateImageIndex = 0;

                    // Cost is truncated to two decimals as text, in the same way as the balances
                    // elsewhere.
                    string Balance = rdr["Cost"].ToString().Trim();
                    int tempint = Balance.LastIndexOf(".");
                    if (tempint == -1)
                    {
                        Balance = Balance + ".00";
                    }
                    else
                    {
                        Balance = Balance + "00";
                        Balance = Balance.Substring(0,(tempint+3));
                    }

                    Lvi.SubItems.Add(rdr["StuName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["DeptName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["JobName"].ToString().Trim());
                    Lvi.SubItems.Add(Balance);
                    Lvi.SubItems.Add(rdr["PayDate"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Reason"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Name"].ToString().Trim());

                    RightList.Items.Add(Lvi);
                }
            }
            this.Cursor=Cursors.Default;
            if (myThread!=null)
            {
                myThread.Abort();
            }
        }

        //显示其他交费记录列表
        private void DisplayOtherPayRecord()
        {			
            // Nine columns. PurviewName fills the extra 交费地点 column, and the row key comes from
            // OtherId.
            this.Cursor=Cursors.WaitCursor;
            //绑定控件的列表头
            RightList.Columns.Add("编号",100,HorizontalAlignment.Left);
            RightList.Columns.Add("姓名",100,HorizontalAlignment.Left);
            RightList.Columns.Add("专业年级",100,HorizontalAlignment.Left);
            RightList.Columns.Add("职务",100,HorizontalAlignment.Left);
            RightList.Columns.Add("交费金额",100,HorizontalAlignment.Right);
            RightList.Columns.Add("交费时间",120,HorizontalAlignment.Left);
            RightList.Columns.Add("交费原因",100,HorizontalAlignment.Left);
            RightList.Columns.Add("交费地点",100,HorizontalAlignment.Left);
            RightList.Columns.Add("经手人",60,HorizontalAlignment.Left);

            System.DateTime Begin = DateTime.Parse("1900-01-01");
            System.DateTime End = DateTime.Parse("3000-01-01");					

            //生成和服务器连接的webservice代理类实例
            DataQuery.QueryService.QueryService webservice = new DataQuery.QueryService.QueryService();
            webservice.Url = WebServiceUrl + "/QueryService.asmx";
            // GetOtherPayRecord takes no type argument. It gets the same wide time range and empty
            // text conditions as DisplayPayRecord.
            DataSet ds = webservice.GetOtherPayRecord("","","","",Begin,End,"","",PWD);

            foreach (DataRow rdr in ds.Tables["sp_select_OtherPayRecord"].Rows)
            {
                if (!rdr.IsNull(0))
                {
                    NodeClass CNode = new NodeClass();
                    CNode.Name = rdr["StuNum"].ToString().Trim();
                    CNode.Id = Int32.Parse(rdr["OtherId"].ToString().Trim());
                    CNode.Type = 8; 

                    ListViewItem Lvi = new ListViewItem();
                    Lvi.Text = CNode.Name;
                    Lvi.Tag = CNode;
                    Lvi.ImageIndex = 0;
                    Lvi.StateImageIndex = 0;

                    string Balance = rdr["PayMoney"].ToString().Trim();
                    int tempint = Balance.LastIndexOf(".");
                    if (tempint == -1)
                    {
                        Balance = Balance + ".00";
                    }
                    else
                    {
                        Balance = Balance + "00";
                        Balance = Balance.Substring(0,(tempint+3));
                    }

                    Lvi.SubItems.Add(rdr["StuName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["DeptName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["JobName"].ToString().Trim());
                    Lvi.SubItems.Add(Balance);
                    Lvi.SubItems.Add(rdr["PayDate"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Reason"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["PurviewName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Name"].ToString().Trim());

                    RightList.Items.Add(Lvi);
                }					
            }	
            this.Cursor=Cursors.Default;
            if (myThread!=null)
            {
                myThread.Abort();
            }
        }

        //显示退费记录列表
        private void DisplayBackMoneyRecord()
        {			
            // Uses the same service call and result table as DisplayPayRecord, but requests type
            // 1.
            this.Cursor=Cursors.WaitCursor;
            //绑定控件的列表头
            RightList.Columns.Add("编号",100,HorizontalAlignment.Left);
            RightList.Columns.Add("姓名",100,HorizontalAlignment.Left);
            RightList.Columns.Add("专业年级",100,HorizontalAlignment.Left);
            RightList.Columns.Add("职务",100,HorizontalAlignment.Left);
            RightList.Columns.Add("退费金额",100,HorizontalAlignment.Right);
            RightList.Columns.Add("退费时间",120,HorizontalAlignment.Left);
            RightList.Columns.Add("退费原因",100,HorizontalAlignment.Left);
            RightList.Columns.Add("经手人",60,HorizontalAlignment.Left);

            System.DateTime Begin = System.DateTime.Parse("1900-01-01");
            System.DateTime End = System.DateTime.Parse("3000-01-01");

            //生成和服务器连接的webservice代理类实例
            DataQuery.QueryService.QueryService webservice = new DataQuery.QueryService.QueryService();
            webservice.Url = WebServiceUrl + "/QueryService.asmx";
            // Type 1 selects this category's records, and SearchPaidRecord(1) sends the same
            // value.
            DataSet ds = webservice.SelectPaidRecord(1,"","","","",Begin,End,"","",PWD);

            foreach (DataRow rdr in ds.Tables["sp_select_PaidRecord"].Rows)
            {
                if (!rdr.IsNull(0))
                {
                    NodeClass CNode = new NodeClass();
                    CNode.Name = rdr["StuNum"].ToString().Trim();
                    CNode.Id = Int32.Parse(rdr["PaidId"].ToString().Trim());
                    CNode.Type = 6; 

                    ListViewItem Lvi = new ListViewItem();
                    Lvi.Text = CNode.Name;
                    Lvi.Tag = CNode;
                    Lvi.ImageIndex = 0;
                    Lvi.StateImageIndex = 0;

                    // Cost is negated before formatting. For example, "-25.5" becomes 25.5, then
                    // "25.500", then "25.50". float.ToString uses the current culture.
                    float bm = -float.Parse(rdr["Cost"].ToString().Trim());
                    string Balance = bm.ToString().Trim();
                    int tempint = Balance.LastIndexOf(".");
                    if (tempint == -1)
                    {
                        Balance = Balance + ".00";
                    }
                    else
                    {
                        Balance = Balance + "00";
                        Balance = Balance.Substring(0,(tempint+3));
                    }

                    Lvi.SubItems.Add(rdr["StuName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["DeptName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["JobName"].ToString().Trim());
                    Lvi.SubItems.Add(Balance);
                    Lvi.SubItems.Add(rdr["PayDate"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Reason"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Name"].ToString().Trim());

                    RightList.Items.Add(Lvi);
                }
            }
            this.Cursor=Cursors.Default;
            if (myThread!=null)
            {
                myThread.Abort();
            }
        }

        //左侧树目录AfterSelect事件
        private void LeftTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // A null selection leaves the current list untouched.
            if (LeftTree.SelectedNode==null)
            {
                return;
            }
            //清空右侧列表
            RightList.Items.Clear();
            // Both items and columns are cleared, because each category has its own column layout.
            RightList.Columns.Clear();

            // Any referenced thread is aborted and dropped before the new category is loaded.
            if (myThread!=null)
            {
                myThread.Abort();
                myThread = null;
            }

            NodeClass TempNode = new NodeClass();
            TempNode = (NodeClass)LeftTree.SelectedNode.Tag;

            if (myThread!=null)
            {
                myThread.Abort();
                myThread = null;
            }
            // Dispatches on the node's Type. The root (Type 0) matches no case, so the list stays
            // empty with no columns.
            switch (TempNode.Type)
            {
                case 3:			//有效证件
                    this.DisplayValidIdCard();
                    break;
                case 4:			//已退证件
                    this.DisplayQuitCard();
                    break;
                case 5:			//挂失证件
                    this.DisplayLossIdCard();
                    break;
                case 6:			//续费记录
                    this.DisplayPayRecord();
                    break;
                case 7:			//退费记录
                    this.DisplayBackMoneyRecord();
                    break;
                case 8:			//其他交费
                    this.DisplayOtherPayRecord();
                    break;
            }
            return;	
        }
        #endregion 
        
        #region 查询功能相关代码
        //执行查询
        private void SeachIdCardMf(int Mark)
        {

            string StuNum,StuName,DeptName,JobName;
            // Shows the condition dialog modally. If IsCancel is true, the method returns before
            // the list is touched.
            CardConditionFrm FCard = new CardConditionFrm();
            FCard.ShowDialog();
            if (FCard.IsCancel)
            {
                return;
            }

            StuNum = FCard.StuNum;
            StuName = FCard.StuName;
            DeptName = FCard.DeptName;
            JobName = FCard.JobName;

            //清空右侧列表
            RightList.Items.Clear();
            // The list is cleared only after the dialog is confirmed and its four conditions have
            // been read.
            RightList.Columns.Clear();

            this.Cursor=Cursors.WaitCursor;
            //绑定控件的列表头
            RightList.Columns.Add("编号",100,HorizontalAlignment.Left);
            RightList.Columns.Add("姓名",80,HorizontalAlignment.Left);
            RightList.Columns.Add("余额",60,HorizontalAlignment.Right);
            RightList.Columns.Add("性别",50,HorizontalAlignment.Left);
            RightList.Columns.Add("年龄",50,HorizontalAlignment.Left);
            RightList.Columns.Add("专业年级",100,HorizontalAlignment.Left);
            RightList.Columns.Add("职务",100,HorizontalAlignment.Left);
            RightList.Columns.Add("联系地址",100,HorizontalAlignment.Left);
            RightList.Columns.Add("电话",100,HorizontalAlignment.Left);
            RightList.Columns.Add("手机",100,HorizontalAlignment.Left);
            RightList.Columns.Add("传呼",100,HorizontalAlignment.Left);
            RightList.Columns.Add("个人主页",100,HorizontalAlignment.Left);
            RightList.Columns.Add("电子邮件",100,HorizontalAlignment.Left);

            //生成和服务器连接的webservice代理类实例
            QueryService.QueryService webservice = new DataQuery.QueryService.QueryService();
            webservice.Url = WebServiceUrl + "/QueryService.asmx";
            // Sends Mark together with the four text conditions. The rows are read from
            // "sp_select_IdCardMf".
            DataSet ds = webservice.GetIdCardMf(Mark,StuNum,StuName,DeptName,JobName,PWD);
            foreach (DataRow rdr in ds.Tables["sp_select_IdCardMf"].Rows)
            {
                if (!rdr.IsNull(0))
                {
                    NodeClass CNode = new NodeClass();
                    CNode.Name = rdr["StuNum"].ToString().Trim();
                    CNode.Id = Int32.Parse(rdr["StuId"].ToString().Trim());
                    CNode.Type = 3; 

                    ListViewItem Lvi = new ListViewItem();
                    Lvi.Text = CNode.Name;
                    Lvi.Tag = CNode;
                    Lvi.ImageIndex = 0;
                    Lvi.StateImageIndex = 0;
                    string Balance = rdr["Balance"].ToString().Trim();
                    int tempint = Balance.LastIndexOf(".");
                    if (tempint == -1)
                    {
                        Balance = Balance + ".00";
                    }
                    else
                    {
                        Balance = Balance + "00";
                        Balance = Balance.Substring(0,(tempint+3));
                    }
                    Lvi.SubItems.Add(rdr["StuName"].ToString().Trim());
                    Lvi.SubItems.Add(Balance);
                    Lvi.SubItems.Add(rdr["Sex"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Age"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["DeptName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["JobName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Address"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Phone"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Mobile"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Bp"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["HomePage"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Email"].ToString().Trim());
                    RightList.Items.Add(Lvi);
                }					
            }
            this.Cursor=Cursors.Default;
        }

        //条件查询
        private void SearchItem_Click(object sender, System.EventArgs e)
        {
            if (LeftTree.SelectedNode==null)
            {
                return;
            }
            NodeClass TempNode = new NodeClass();
            TempNode = (NodeClass)LeftTree.SelectedNode.Tag;
            // Maps each category to its search: 3 and 5 use SeachIdCardMf with marks 0 and 2, 4
            // uses SeachQuitCardMf, 6 and 7 use SearchPaidRecord with types 0 and 1, and 8 uses
            // SearchOtherPayRecord. The root does nothing.
            switch (TempNode.Type)
            {
                case 3:		//有效证件查询
                    this.SeachIdCardMf(0);
                    break;
                case 4:		//已退证件查询
                    this.SeachQuitCardMf();
                    break;
                case 5:		//挂失证件查询
                    this.SeachIdCardMf(2);
                    break;
                case 6:		//续费记录查询
                    this.SearchPaidRecord(0);
                    break;
                case 7:		//退费记录查询
                    this.SearchPaidRecord(1);
                    break;
                case 8:		//其他交费查询
                    this.SearchOtherPayRecord();
                    break;
            }
        }

        //其他续费
        private void SearchOtherPayRecord()
        {
            string StuNum,StuName,DeptName,JobName,UserName,PayReason;
            // CardCondition2Frm also supplies a user name, a pay reason and a time range. When
            // ChooseResult is false, the method returns and the current list stays.
            CardCondition2Frm FCard = new CardCondition2Frm();
            FCard.ShowDialog();
            if (!FCard.ChooseResult)
            {
                return;
            }
            StuNum = FCard.StuNum;
            StuName = FCard.StuName;
            DeptName = FCard.DeptName;
            JobName = FCard.JobName;
            UserName = FCard.UserName;
            PayReason = FCard.PayReason;
            System.DateTime BeginTime = FCard.BeginTime;
            System.DateTime EndTime = FCard.EndTime;

            //清空右侧列表
            RightList.Items.Clear();
            RightList.Columns.Clear();

            this.Cursor=Cursors.WaitCursor;
            //绑定控件的列表头
            RightList.Columns.Add("编号",100,HorizontalAlignment.Left);
            RightList.Columns.Add("姓名",100,HorizontalAlignment.Left);
            RightList.Columns.Add("专业年级",100,HorizontalAlignment.Left);
            RightList.Columns.Add("职务",100,HorizontalAlignment.Left);
            RightList.Columns.Add("交费金额",100,HorizontalAlignment.Right);
            RightList.Columns.Add("交费时间",120,HorizontalAlignment.Left);
            RightList.Columns.Add("交费原因",100,HorizontalAlignment.Left);
            RightList.Columns.Add("交费地点",100,HorizontalAlignment.Left);
            RightList.Columns.Add("经手人",60,HorizontalAlignment.Left);

            //生成和服务器连接的webservice代理类实例
            QueryService.QueryService webservice = new DataQuery.QueryService.QueryService();
            webservice.Url = WebServiceUrl +"/QueryService.asmx";
            // The dialog's values are passed in the same order that DisplayOtherPayRecord uses for
            // its fixed arguments.
            DataSet ds = webservice.GetOtherPayRecord(StuNum,StuName,DeptName,JobName,
                BeginTime,EndTime,UserName,PayReason,PWD);
            foreach (DataRow rdr in ds.Tables["sp_select_OtherPayRecord"].Rows)
            {
                if (!rdr.IsNull(0))
                {
                    NodeClass CNode = new NodeClass();
                    CNode.Name = rdr["StuNum"].ToString().Trim();
                    CNode.Id = Int32.Parse(rdr["OtherId"].ToString().Trim());
                    CNode.Type = 8; 

                    ListViewItem Lvi = new ListViewItem();
                    Lvi.Text = CNode.Name;
                    Lvi.Tag = CNode;
                    Lvi.ImageIndex = 0;
                    Lvi.StateImageIndex = 0;

                    string Balance = rdr["PayMoney"].ToString().Trim();
                    int tempint = Balance.LastIndexOf(".");
                    if (tempint == -1)
                    {
                        Balance = Balance + ".00";
                    }
                    else
                    {
                        Balance = Balance + "00";
                        Balance = Balance.Substring(0,(tempint+3));
                    }

                    Lvi.SubItems.Add(rdr["StuName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["DeptName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["JobName"].ToString().Trim());
                    Lvi.SubItems.Add(Balance);
                    Lvi.SubItems.Add(rdr["PayDate"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Reason"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["PurviewName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Name"].ToString().Trim());
                    RightList.Items.Add(Lvi);
                }
            }
            this.Cursor=Cursors.Default;
        }


        //执行查询
        private void SearchPaidRecord(int Type)
        {
            string StuNum,StuName,DeptName,JobName,UserName,PayReason;
            System.DateTime BeginTime,EndTime;
            // When ChooseResult is false, the method returns before the list is cleared.
            CardCondition2Frm FCard = new CardCondition2Frm();
            FCard.ShowDialog();
            if (!FCard.ChooseResult)
            {
                return;
            }

            //清空右侧列表
            RightList.Items.Clear();
            RightList.Columns.Clear();

            StuNum = FCard.StuNum;
            StuName = FCard.StuName;
            DeptName = FCard.DeptName;
            JobName = FCard.JobName;
            BeginTime = FCard.BeginTime;
            EndTime = FCard.EndTime;
            UserName = FCard.UserName;
            PayReason = FCard.PayReason;

            this.Cursor=Cursors.WaitCursor;
            //绑定控件的列表头
            RightList.Columns.Add("编号",100,HorizontalAlignment.Left);
            RightList.Columns.Add("姓名",100,HorizontalAlignment.Left);
            RightList.Columns.Add("专业年级",100,HorizontalAlignment.Left);
            RightList.Columns.Add("职务",100,HorizontalAlignment.Left);
            // Type 0 labels the three middle columns as payment columns, and any other value
            // labels them as refund columns. The data read is the same either way.
            if (Type==0)
            {
                RightList.Columns.Add("交费金额",100,HorizontalAlignment.Right);
                RightList.Columns.Add("交费时间",120,HorizontalAlignment.Left);
                RightList.Columns.Add("交费原因",100,HorizontalAlignment.Left);
            }
            else
            {
                RightList.Columns.Add("退费金额",100,HorizontalAlignment.Right);
                RightList.Columns.Add("退费时间",120,HorizontalAlignment.Left);
                RightList.Columns.Add("退费原因",100,HorizontalAlignment.Left);
            }
            RightList.Columns.Add("经手人",60,HorizontalAlignment.Left);

            //生成和服务器连接的webservice代理类实例
            QueryService.QueryService webservice = new DataQuery.QueryService.QueryService();
            webservice.Url = WebServiceUrl + "/QueryService.asmx";
            // The same Type value chooses the record kind on the server, and the rows come back in
            // "sp_select_PaidRecord".
            DataSet ds = webservice.SelectPaidRecord(Type,StuNum,StuName,DeptName,JobName,
                BeginTime,EndTime,UserName,PayReason,PWD);
            foreach (DataRow rdr in ds.Tables["sp_select_PaidRecord"].Rows)
            {
                if (!rdr.IsNull(0))
                {
                    NodeClass CNode = new NodeClass();
                    CNode.Name = rdr["StuNum"].ToString().Trim();
                    CNode.Id = Int32.Parse(rdr["PaidId"].ToString().Trim());
                    CNode.Type = 6; 

                    ListViewItem Lvi = new ListViewItem();
                    Lvi.Text = CNode.Name;
                    Lvi.Tag = CNode;
                    Lvi.ImageIndex = 0;
                    Lvi.StateImageIndex = 0;

                    float Aa = 0;
                    // For type 1, Cost is negated before the two-decimal text truncation, as in
                    // DisplayBackMoneyRecord. For example, "-40" becomes 40 and then "40.00".
                    if (Type == 1)
                    {
                        Aa = (float.Parse(rdr["Cost"].ToString().Trim())*(-1));
                    }
                    else
                    {
                        Aa = (float.Parse(rdr["Cost"].ToString().Trim()));
                    }
                    string Balance = Aa.ToString().Trim();
                    int tempint = Balance.LastIndexOf(".");
                    if (tempint == -1)
                    {
                        Balance = Balance + ".00";
                    }
                    else
                    {
                        Balance = Balance + "00";
                        Balance = Balance.Substring(0,(tempint+3));
                    }

                    Lvi.SubItems.Add(rdr["StuName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["DeptName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["JobName"].ToString().Trim());
                    Lvi.SubItems.Add(Balance);
                    Lvi.SubItems.Add(rdr["PayDate"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Reason"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Name"].ToString().Trim());
                    RightList.Items.Add(Lvi);
                }
            }
            this.Cursor=Cursors.Default;
        }


        //执行查询
        private void SeachQuitCardMf()
        {

            string StuNum,StuName,DeptName,JobName;
            // Uses the same four-field dialog as SeachIdCardMf. When IsCancel is true, the method
            // returns before the list is cleared.
            CardConditionFrm FCard = new CardConditionFrm();
            FCard.ShowDialog();
            if (FCard.IsCancel)
            {
                return;
            }

            //清空右侧列表
            RightList.Items.Clear();
            RightList.Columns.Clear();

            StuNum = FCard.StuNum;
            StuName = FCard.StuName;
            DeptName = FCard.DeptName;
            JobName = FCard.JobName;

            this.Cursor=Cursors.WaitCursor;
            //绑定控件的列表头
            RightList.Columns.Add("编号",100,HorizontalAlignment.Left);
            RightList.Columns.Add("姓名",100,HorizontalAlignment.Left);
            RightList.Columns.Add("专业年级",100,HorizontalAlignment.Left);
            RightList.Columns.Add("职务",100,HorizontalAlignment.Left);
            RightList.Columns.Add("应退金额",60,HorizontalAlignment.Right);
            RightList.Columns.Add("实退金额",60,HorizontalAlignment.Right);
            RightList.Columns.Add("退证日期",120,HorizontalAlignment.Left);
            RightList.Columns.Add("经手人",100,HorizontalAlignment.Left);

            //生成和服务器连接的webservice代理类实例
            QueryService.QueryService webservice = new DataQuery.QueryService.QueryService();
            webservice.Url = WebServiceUrl + "/QueryService.asmx";
            // Sends the four text conditions, and the rows come back in "sp_select_QuitCardMf",
            // laid out like DisplayQuitCard.
            DataSet ds = webservice.GetQuitCardMf(StuNum,StuName,DeptName,JobName,PWD);
            foreach (DataRow rdr in ds.Tables["sp_select_QuitCardMf"].Rows)
            {
                if (!rdr.IsNull(0))
                {
                    NodeClass CNode = new NodeClass();
                    CNode.Name = rdr["StuNum"].ToString().Trim();
                    CNode.Id = Int32.Parse(rdr["QuitId"].ToString().Trim());
                    CNode.Type = 4; 

                    ListViewItem Lvi = new ListViewItem();
                    Lvi.Text = CNode.Name;
                    Lvi.Tag = CNode;
                    Lvi.ImageIndex = 0;
                    Lvi.StateImageIndex = 0;

                    string Balance = rdr["Balance"].ToString().Trim();
                    int tempint = Balance.LastIndexOf(".");
                    if (tempint == -1)
                    {
                        Balance = Balance + ".00";
                    }
                    else
                    {
                        Balance = Balance + "00";
                        Balance = Balance.Substring(0,(tempint+3));
                    }
                    string QM = rdr["QuitMoney"].ToString().Trim();
                    tempint = QM.LastIndexOf(".");
                    if (tempint == -1)
                    {
                        QM = QM + ".00";
                    }
                    else
                    {
                        QM = QM + "00";
                        QM = QM.Substring(0,(tempint+3));
                    }

                    Lvi.SubItems.Add(rdr["StuName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["DeptName"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["JobName"].ToString().Trim());
                    Lvi.SubItems.Add(Balance);
                    Lvi.SubItems.Add(QM);
                    Lvi.SubItems.Add(rdr["QuitDate"].ToString().Trim());
                    Lvi.SubItems.Add(rdr["Name"].ToString().Trim());
                    RightList.Items.Add(Lvi);
                }					
            }
            this.Cursor=Cursors.Default;
        }
        #endregion

        #region 打印所需的函数和方法
        //打印功能
        private string SpaceBlank(int Num) //返回n个空格
        {
            // Builds the result by repeated concatenation. Num 2 gives two spaces, and zero or a
            // negative Num gives an empty string.
            string RetSpace = "";
            for (int i=0;i<Num;i++)
            {
                RetSpace = RetSpace + " ";
            }
            return RetSpace;
        }

        /// <summary>
        /// Builds one plain-text string from the rows currently shown: a title line with the row
        /// count and the current time, then one line per row reading "n:" followed by fixed cell
        /// positions. It then hands the text to a print document.
        /// </summary>
        private void PrintItem_Click(object sender, System.EventArgs e)
        {
            if (LeftTree.SelectedNode==null)
            {
                return;
            }

            // PB0F is the number of spaces placed between printed cells.
            int PB0F = 2;
            string PrintString = "";

            NodeClass TempNode = new NodeClass();
            TempNode = (NodeClass)LeftTree.SelectedNode.Tag;
            switch (TempNode.Type)
            {
                case 3:		//有效证件打印
                    // For valid cards, cells 0 to 11 of the fourteen are printed, so the 电子邮件 and
                    // 密码 columns are left out.
                    PrintString = "有效证件列表 共有记录[" + RightList.Items.Count + "]条 "
                        + "打印日期:" + System.DateTime.Now.ToString() + "\r\n";
                    for (int i=0;i<RightList.Items.Count;i++)
                    {
                        PrintString = PrintString +  
                            (i+1) + ":" + 
                            RightList.Items[i].SubItems[0].Text.Trim() + SpaceBlank(PB0F) +
                            RightList.Items[i].SubItems[1].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[2].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[3].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[4].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[5].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[6].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[7].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[8].Text.Trim() + SpaceBlank(PB0F) +
                            RightList.Items[i].SubItems[9].Text.Trim() + SpaceBlank(PB0F) +
                            RightList.Items[i].SubItems[10].Text.Trim() + SpaceBlank(PB0F) +
                            RightList.Items[i].SubItems[11].Text.Trim() + SpaceBlank(PB0F) +
                            "\r\n";
                    }
                    break;
                case 4:			//已退证件打印
                    // For returned cards, all eight cells are printed, each followed by the
                    // spacer.
                    PrintString = "已退证件列表 共有记录[" + RightList.Items.Count + "]条 "
                        + "打印日期:" + System.DateTime.Now.ToString() + "\r\n";
                    for (int i=0;i<RightList.Items.Count;i++)
                    {
                        PrintString = PrintString +  
                            (i+1) + ":" + 
                            RightList.Items[i].SubItems[0].Text.Trim() + SpaceBlank(PB0F) +
                            RightList.Items[i].SubItems[1].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[2].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[3].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[4].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[5].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[6].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[7].Text.Trim() + SpaceBlank(PB0F) +
                            "\r\n";
                    }
                    break;
                case 5:			//挂失证件打印
                    // Uses the same twelve cells as the valid-card case, so email and password are
                    // left out here too.
                    PrintString = "挂失证件列表 共有记录[" + RightList.Items.Count + "]条 "
                        + "打印日期:" + System.DateTime.Now.ToString() + "\r\n";
                    for (int i=0;i<RightList.Items.Count;i++)
                    {
                        PrintString = PrintString +  
                            (i+1) + ":" + 
                            RightList.Items[i].SubItems[0].Text.Trim() + SpaceBlank(PB0F) +
                            RightList.Items[i].SubItems[1].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[2].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[3].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[4].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[5].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[6].Text.Trim() + SpaceBlank(PB0F) +
                            RightList.Items[i].SubItems[7].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[8].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[9].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[10].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[11].Text.Trim() + SpaceBlank(PB0F) +
                            "\r\n";
                    }
                    break;
                case 6:			//续费记录打印
                    // All eight cells are printed. The last one has no spacer before the line
                    // break.
                    PrintString = "续费记录列表 共有记录[" + RightList.Items.Count + "]条 "
                        + "打印日期:" + System.DateTime.Now.ToString() + "\r\n";
                    for (int i=0;i<RightList.Items.Count;i++)
                    {
                        PrintString = PrintString +  
                            (i+1) + ":" + 
                            RightList.Items[i].SubItems[0].Text.Trim() + SpaceBlank(PB0F) +
                            RightList.Items[i].SubItems[1].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[2].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[3].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[4].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[5].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[6].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[7].Text.Trim() + "\r\n";
                    }
                    break;
                case 7:			//退费记录打印
                    // Same eight-cell layout as the renewal case.
                    PrintString = "退费记录列表 共有记录[" + RightList.Items.Count + "]条 "
                        + "打印日期:" + System.DateTime.Now.ToString() + "\r\n";
                    for (int i=0;i<RightList.Items.Count;i++)
                    {
                        PrintString = PrintString +  
                            (i+1) + ":" + 
                            RightList.Items[i].SubItems[0].Text.Trim() + SpaceBlank(PB0F) +
                            RightList.Items[i].SubItems[1].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[2].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[3].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[4].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[5].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[6].Text.Trim() + SpaceBlank(PB0F) +
                            RightList.Items[i].SubItems[7].Text.Trim() + "\r\n";
                    }
                    break;
                case 8:			//其他交费记录打印
                    // All nine cells are printed, including the 交费地点 column.
                    PrintString = "其他交费记录列表 共有记录[" + RightList.Items.Count + "]条 "
                        + "打印日期:" + System.DateTime.Now.ToString() + "\r\n";
                    for (int i=0;i<RightList.Items.Count;i++)
                    {
                        PrintString = PrintString +  
                            (i+1) + ":" +
                            RightList.Items[i].SubItems[0].Text.Trim() + SpaceBlank(PB0F) +
                            RightList.Items[i].SubItems[1].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[2].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[3].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[4].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[5].Text.Trim() + SpaceBlank(PB0F) + 
                            RightList.Items[i].SubItems[6].Text.Trim() + SpaceBlank(PB0F) +
                            RightList.Items[i].SubItems[7].Text.Trim() + SpaceBlank(PB0F) +
                            RightList.Items[i].SubItems[8].Text.Trim() + "\r\n";
                    }
                    break;
            }
            // The text is wrapped in a StringReader and printed with the form's Font. A Type with
            // no case above still opens the dialog, with empty text.
            System.IO.StringReader strReader = new System.IO.StringReader(PrintString); 
            TextFilePrintDocument printDoc = new TextFilePrintDocument(strReader, this.Font); 

            if (storedPageSettings != null) 
            {
                printDoc.DefaultPageSettings = storedPageSettings; 
            }

            PrintDialog printDialog = new PrintDialog(); 
            printDialog.Document = printDoc ; 
            DialogResult result = printDialog.ShowDialog(); 
            // Printing happens only when the user confirms the PrintDialog with OK.
            if (result == DialogResult.OK) 
            { 
                printDoc.Print(); 
            }
        }
        #endregion

        #region 删除记录功能
        /// <summary>
        /// Only category 4 has a delete action; every other Type does nothing.
        /// </summary>
        private void DeleteItem_Click(object sender, System.EventArgs e)
        {
            if (LeftTree.SelectedNode==null)
            {
                return;
            }
            NodeClass TempNode = new NodeClass();
            TempNode = (NodeClass)LeftTree.SelectedNode.Tag;
            switch (TempNode.Type)
            {
                case 4:		//已退证件删除
                    this.DeleteAlreadyQuitCard();
                    break;
            }
        }

        //删除已退证件数据
        private void DeleteAlreadyQuitCard()
        {
            // Answering No ends the method before anything is sent to the server.
            if (MessageBox.Show("确实要删除选中的记录数据吗?",
                "系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==
                DialogResult.No)
            {
                return;
            }

            // The Ids are copied out first, because removing rows below changes SelectedItems.
            int Num,i;
            Num = RightList.SelectedItems.Count;
            int[] Quitid = new int[Num];

            NodeClass TempDelNode = new NodeClass();
            for (i=0;i<Num;i++)
            {
                TempDelNode = (NodeClass)RightList.SelectedItems[i].Tag;
                Quitid[i] = TempDelNode.Id ;
            }

            DataQuery.QueryService.QueryService webservice;
            webservice = new DataQuery.QueryService.QueryService();
            webservice.Url = WebServiceUrl + "/QueryService.asmx";
            // All Ids go to the server in a single call. If the call throws, the list is left as
            // it was.
            webservice.DeleteQuitCard(Quitid,PWD);


            // For each deleted Id, the first row whose tag Id matches is removed. With three Ids,
            // for example, the list is scanned three times.
            for (i=0;i<Num;i++)		//从列表中移除已删除的记录
            {
                for (int j=0;j<RightList.Items.Count ;j++)
                {
                    NodeClass tempNode = new NodeClass();
                    tempNode = (NodeClass)RightList.Items[j].Tag;
                    if (tempNode.Id == Quitid[i])
                    {
                        RightList.Items[j].Remove();
                        break;
                    }
                }
            }

            // Num is the number of rows that were selected; nothing returned by the service call
            // appears in the message.
            MessageBox.Show("成功删除" + Num.ToString().Trim() + "条记录数据.",
                "系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
        }
        #endregion

        #region 列表内容另存为xml文件
        private void SaveAsItem_Click(object sender, System.EventArgs e)
        {
            // Only selected rows are exported. With none selected, or no tree node selected, the
            // method returns before any dialog opens.
            int Num = RightList.SelectedItems.Count;
            if (Num < 1 || LeftTree.SelectedNode == null)
            {
                return;
            }

            string DefFileName = "SaveData.xml";
            SaveFileDlg.FileName = DefFileName;

            if (SaveFileDlg.ShowDialog() == DialogResult.OK)
            {
                DefFileName = SaveFileDlg.FileName;

                // The file is written in GB2312, and an existing file at that path is overwritten.
                XmlTextWriter myWriter = new XmlTextWriter(DefFileName, System.Text.Encoding.GetEncoding("GB2312"));			
                myWriter.Formatting = Formatting.Indented;
                myWriter.WriteStartDocument();
                // Produces a root element 记录信息 holding one element per selected row, named after
                // the tree node's text, with one child per column named after its header text.
                myWriter.WriteStartElement("记录信息");

                // The column count comes from the headers. Cell j is read from subitem j, so the
                // header order and the subitem order have to match.
                int ColNum = RightList.Columns.Count ;
                for (int i=0;i<Num;i++)
                {
                    myWriter.WriteStartElement(LeftTree.SelectedNode.Text);
                    for (int j=0;j<ColNum;j++)
                    {
                        myWriter.WriteElementString(RightList.Columns[j].Text.Trim(),RightList.SelectedItems[i].SubItems[j].Text.Trim());
                    }

                    myWriter.WriteEndElement();
                }
                myWriter.WriteEndElement();
                myWriter.WriteEndDocument();
                // Flush and Close finish the file and release it before the confirmation message
                // appears.
                myWriter.Flush();
                myWriter.Close();
                MessageBox.Show(Num.ToString().Trim() + "条记录数据已经保存到文件:" + DefFileName,
                    "系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }
        #endregion

        /// <summary>
        /// Buttons are told apart by their trimmed Text, so these strings must match the button
        /// texts set in InitializeComponent.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button.Text.Trim() == "刷新")
            {
                // A refresh rebuilds the tree and reloads the first category from the server.
                this.DisplayRefresh();
            }

            if (e.Button.Text.Trim() == "展开")
            {
                LeftTree.ExpandAll();
            }

            if (e.Button.Text.Trim() == "收起")
            {
                LeftTree.CollapseAll();
            }
        }
	}
}
