/*
 * Manages libraries, departments, people, jobs and permission entries through remote web services,
 * using a tree on the left and a list on the right. The tree is rebuilt from several service
 * queries. Every tree node and list item carries a NodeClass in its Tag, and its Type code decides
 * which context-menu items appear and which service call a rename, add, delete or properties
 * action makes. Selecting a tree node refills the list, either from the tree itself or from
 * another query, and edits in the list are written back through the same services. Each service
 * proxy is created for a single call, using the stored base URL and the PWD bytes, and a returned
 * zero is read as failure.
 */
namespace SysManager
{
	using System;
	using System.Web.Services;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Text;

	using System.Data;
	using System.Data.SqlClient; 

	/// <summary>
	/// Type codes used in the NodeClass tags: 0 library root, 1 people-management node, 2 admin
	/// settings, 3 Windows part, 4 Web part, 5 other settings, 6 job settings, 7 department, 8
	/// permission entry, 9 user listed by department, 10 user listed by permission, 11 job. Codes 0
	/// to 8 sit on tree nodes; 7, 9, 10 and 11 appear on list items.
	/// </summary>
	public class ManageFrm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.ImageList ToolBarimageList;
		private System.Windows.Forms.ImageList LeftimageList;
		/// <summary>
		/// Public, like RightList, so code holding a reference to this form can reach the tree
		/// directly; the form passes itself to the property dialogs.
		/// </summary>
		public System.Windows.Forms.TreeView LeftTree;
		/// <summary>
		/// Base address of the services; each call appends an .asmx file name, e.g. the base plus
		/// "/SysManagerService.asmx".
		/// </summary>
		private string WebServiceUrl;
		/// <summary>
		/// Credential bytes sent as the last argument of every service call made here and handed to
		/// every dialog this form opens.
		/// </summary>
		private byte[] PWD;
		private System.Windows.Forms.MenuItem ReNameItem;
		private System.Windows.Forms.MenuItem AttributItem;
		private System.Windows.Forms.ContextMenu LeftTreeMenu;
		private System.Windows.Forms.MenuItem ExpandItem;
		private System.Windows.Forms.MenuItem CollapseItem;
		private System.Windows.Forms.MenuItem AppendItem;
		private System.Windows.Forms.MenuItem DelItem;
		public System.Windows.Forms.ListView RightList;
		private System.Windows.Forms.ContextMenu RightListMenu;
		private System.Windows.Forms.MenuItem DelListItem;
		private System.Windows.Forms.MenuItem ReNameListItem;
		private System.Windows.Forms.MenuItem AttrListItem;
		private System.Windows.Forms.MenuItem OpenListItem;
		private System.Windows.Forms.MenuItem AppendListItem;
		private System.Windows.Forms.Splitter splitter1;
		
		/// <summary>
		/// Manager id supplied by the caller; it is only assigned in the constructor.
		/// </summary>
		private	int CurManagerId;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		/// <summary>
		/// Admin password bytes; passed to the password dialog and replaced after that dialog
		/// closes.
		/// </summary>
		private byte[]  AdminPwd;

		/// <summary>
		/// Only stores its arguments; all service loading waits for the Load event, which calls
		/// RefreshDisplay.
		/// </summary>
		public ManageFrm(int ManId, string ServiceUrl, byte[] pwd, byte[] Adminpwd)
		{
		    //
			// Required for Windows Form Designer support
			//

			InitializeComponent();
    	    WebServiceUrl = ServiceUrl;
			PWD  = pwd;
			AdminPwd  = Adminpwd;
			CurManagerId = ManId;


		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components owns the two image lists, which were created with it as their
				// container.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the controls: the tree inside a tab docked left, the list filling the rest, and a
		/// toolbar on top. Click and edit events are wired here, and the tree menu's rename item
		/// goes to menuItem1_Click. Toolbar button texts are matched literally in
		/// toolBar1_ButtonClick. The list uses the tree's image list, so image indices mean the
		/// same in both: 0 base nodes, 1 departments, 2 users, 3 permission entries, 4 jobs, 5
		/// sub-entries.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ManageFrm));
			this.LeftTreeMenu = new System.Windows.Forms.ContextMenu();
			this.ExpandItem = new System.Windows.Forms.MenuItem();
			this.CollapseItem = new System.Windows.Forms.MenuItem();
			this.AppendItem = new System.Windows.Forms.MenuItem();
			this.DelItem = new System.Windows.Forms.MenuItem();
			this.ReNameItem = new System.Windows.Forms.MenuItem();
			this.AttributItem = new System.Windows.Forms.MenuItem();
			this.RightList = new System.Windows.Forms.ListView();
			this.RightListMenu = new System.Windows.Forms.ContextMenu();
			this.OpenListItem = new System.Windows.Forms.MenuItem();
			this.AppendListItem = new System.Windows.Forms.MenuItem();
			this.DelListItem = new System.Windows.Forms.MenuItem();
			this.ReNameListItem = new System.Windows.Forms.MenuItem();
			this.AttrListItem = new System.Windows.Forms.MenuItem();
			this.LeftimageList = new System.Windows.Forms.ImageList(this.components);
			this.ToolBarimageList = new System.Windows.Forms.ImageList(this.components);
			this.LeftTree = new System.Windows.Forms.TreeView();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// LeftTreeMenu
			// 
			this.LeftTreeMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.ExpandItem,
																						 this.CollapseItem,
																						 this.AppendItem,
																						 this.DelItem,
																						 this.ReNameItem,
																						 this.AttributItem});
			this.LeftTreeMenu.Popup += new System.EventHandler(this.LeftTreeMenu_Popup);
			// 
			// ExpandItem
			// 
			this.ExpandItem.Index = 0;
			this.ExpandItem.Text = "展开";
			this.ExpandItem.Click += new System.EventHandler(this.ExpandItem_Click);
			// 
			// CollapseItem
			// 
			this.CollapseItem.Index = 1;
			this.CollapseItem.Text = "收起";
			this.CollapseItem.Click += new System.EventHandler(this.CollapseItem_Click);
			// 
			// AppendItem
			// 
			this.AppendItem.Index = 2;
			this.AppendItem.Text = "新增";
			this.AppendItem.Click += new System.EventHandler(this.AppendItem_Click);
			// 
			// DelItem
			// 
			this.DelItem.Index = 3;
			this.DelItem.Text = "删除";
			this.DelItem.Click += new System.EventHandler(this.DelItem_Click);
			// 
			// ReNameItem
			// 
			this.ReNameItem.Index = 4;
			this.ReNameItem.Text = "重命名";
			this.ReNameItem.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// AttributItem
			// 
			this.AttributItem.Index = 5;
			this.AttributItem.Text = "属性";
			this.AttributItem.Click += new System.EventHandler(this.AttributItem_Click);
			// 
			// RightList
			// 
			this.RightList.ContextMenu = this.RightListMenu;
			this.RightList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RightList.LargeImageList = this.LeftimageList;
			this.RightList.MultiSelect = false;
			this.RightList.Name = "RightList";
			this.RightList.Size = new System.Drawing.Size(344, 365);
			this.RightList.TabIndex = 0;
			this.RightList.DoubleClick += new System.EventHandler(this.RightList_DoubleClick);
			this.RightList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.RightList_AfterLabelEdit);
			// 
			// RightListMenu
			// 
			this.RightListMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.OpenListItem,
																						  this.AppendListItem,
																						  this.DelListItem,
																						  this.ReNameListItem,
																						  this.AttrListItem});
			this.RightListMenu.Popup += new System.EventHandler(this.RightListMenu_Popup);
			// 
			// OpenListItem
			// 
			this.OpenListItem.Index = 0;
			this.OpenListItem.Text = "打开";
			// 
			// AppendListItem
			// 
			this.AppendListItem.Index = 1;
			this.AppendListItem.Text = "新增";
			// 
			// DelListItem
			// 
			this.DelListItem.Index = 2;
			this.DelListItem.Text = "删除";
			this.DelListItem.Click += new System.EventHandler(this.DelListItem_Click);
			// 
			// ReNameListItem
			// 
			this.ReNameListItem.Index = 3;
			this.ReNameListItem.Text = "重命名";
			this.ReNameListItem.Click += new System.EventHandler(this.ReNameListItem_Click);
			// 
			// AttrListItem
			// 
			this.AttrListItem.Index = 4;
			this.AttrListItem.Text = "属性";
			this.AttrListItem.Click += new System.EventHandler(this.AttrListItem_Click);
			// 
			// LeftimageList
			// 
			this.LeftimageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.LeftimageList.ImageSize = new System.Drawing.Size(16, 16);
			this.LeftimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("LeftimageList.ImageStream")));
			this.LeftimageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ToolBarimageList
			// 
			this.ToolBarimageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ToolBarimageList.ImageSize = new System.Drawing.Size(16, 16);
			this.ToolBarimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ToolBarimageList.ImageStream")));
			this.ToolBarimageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// LeftTree
			// 
			this.LeftTree.ContextMenu = this.LeftTreeMenu;
			this.LeftTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LeftTree.HideSelection = false;
			this.LeftTree.ImageList = this.LeftimageList;
			this.LeftTree.Name = "LeftTree";
			this.LeftTree.Size = new System.Drawing.Size(224, 340);
			this.LeftTree.TabIndex = 0;
			this.LeftTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LeftTree_MouseDown);
			this.LeftTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.LeftTree_AfterSelect);
			this.LeftTree.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.LeftTree_AfterLabelEdit);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabPage1});
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(232, 365);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.LeftTree});
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(224, 340);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "树";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.ImageIndex = 0;
			this.toolBarButton1.Text = "展开";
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
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.splitter1,
																				 this.panel4,
																				 this.panel3,
																				 this.panel1});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(576, 397);
			this.panel2.TabIndex = 1;
			// 
			// splitter1
			// 
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitter1.Location = new System.Drawing.Point(232, 32);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 365);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			// 
			// panel4
			// 
			this.panel4.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.RightList});
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(232, 32);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(344, 365);
			this.panel4.TabIndex = 5;
			// 
			// panel3
			// 
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.tabControl1});
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(0, 32);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(232, 365);
			this.panel3.TabIndex = 4;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.toolBar1});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(576, 32);
			this.panel1.TabIndex = 3;
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton1,
																						this.toolBarButton2,
																						this.toolBarButton3,
																						this.toolBarButton4});
			this.toolBar1.ButtonSize = new System.Drawing.Size(35, 35);
			this.toolBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.ToolBarimageList;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(576, 25);
			this.toolBar1.TabIndex = 2;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.ImageIndex = 4;
			this.toolBarButton4.Text = "修改密码";
			// 
			// ManageFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(576, 397);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel2});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ManageFrm";
			this.Text = "人员及权限管理";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.ManageFrm_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
//****************************************************************
		private void CreateLibraryInfo()
		{ 
			// Fetches library rows with the fixed first argument 1 and adds each non-null row as a
			// root node of Type 0. The rest of the tree hangs off the first root, so at least one
			// row must come back.
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			DataSet dataset = netservice.SelectLibraryInfo(1,PWD);
			System.Windows.Forms.TreeNode TheNode ;
			NodeClass myClass;
			foreach (DataRow row in dataset.Tables["sp_select_Library"].Rows)
			{
				// Rows whose first column is null are skipped; LibId must parse as an int,
				// otherwise int.Parse throws and the load stops.
				if(!row.IsNull(0))
				{
					//节点	
					TheNode = new TreeNode();
					TheNode.Text = row["LibName"].ToString().Trim();
					TheNode.ImageIndex = 0;
					TheNode.SelectedImageIndex = 0;
					//nodeclass
					myClass = new NodeClass();
					myClass.Id = int.Parse(row["LibId"].ToString().Trim());
					myClass.Name = row["LibName"].ToString().Trim();
					myClass.Type = 0;
					TheNode.Tag = myClass;
					//加入
					this.LeftTree.Nodes.Add(TheNode);
				}
			}
		}

		/// <summary>
		/// Adds fixed category nodes under the first root, and the index paths used elsewhere rely
		/// on this insertion order: Nodes[0].Nodes[0] is people management (1); [1] is admin
		/// settings (2), with the Windows part (3) at [1].Nodes[0] and the Web part (4) at
		/// [1].Nodes[1]; [2] is other settings (5), holding job settings (6). Their Id is 0 because
		/// no service record stands behind them. Reordering or inserting nodes here shifts every
		/// hard-coded path.
		/// </summary>
		private void CreateBaseList() 
		{ 
			//资料管理
			System.Windows.Forms.TreeNode TheNode = new TreeNode();
			TheNode.Text = "人员管理";
			TheNode.ImageIndex = 0;
			TheNode.SelectedImageIndex = 0;
			//nodeclass
			NodeClass myClass = new NodeClass();
			myClass.Id = 0;
			myClass.Name = "人员管理";
			myClass.Type = 1;
			TheNode.Tag = myClass;
			this.LeftTree.Nodes[0].Nodes.Add(TheNode);
			//管理员设置
			TheNode = new TreeNode();
			TheNode.Text = "管理员设置";
			TheNode.ImageIndex = 0;
			TheNode.SelectedImageIndex = 0;
			//nodeclass
			myClass = new NodeClass();
			myClass.Id = 0;
			myClass.Name = "管理员设置";
			myClass.Type = 2;
			TheNode.Tag = myClass;
			this.LeftTree.Nodes[0].Nodes.Add(TheNode);
			//Windows部分
			TheNode = new TreeNode();
			TheNode.Text = "Windows部分";
			TheNode.ImageIndex = 0;
			TheNode.SelectedImageIndex = 0;
			//nodeclass
			myClass = new NodeClass();
			myClass.Id = 0;
			myClass.Name = "Windows部分";
			myClass.Type = 3;
			TheNode.Tag = myClass;
			this.LeftTree.Nodes[0].Nodes[1].Nodes.Add(TheNode);
			//Web部分
			TheNode = new TreeNode();
			TheNode.Text = "Web部分";
			TheNode.ImageIndex = 0;
			TheNode.SelectedImageIndex = 0;
			//nodeclass
			myClass = new NodeClass();
			myClass.Id = 0;
			myClass.Name = "Web部分";
			myClass.Type = 4;
			TheNode.Tag = myClass;
			this.LeftTree.Nodes[0].Nodes[1].Nodes.Add(TheNode);
			//其他设置
			TheNode = new TreeNode();
			TheNode.Text = "其他设置";
			TheNode.ImageIndex = 0;
			TheNode.SelectedImageIndex = 0;
			//nodeclass
			myClass = new NodeClass();
			myClass.Id = 0;
			myClass.Name = "其他设置";
			myClass.Type = 5;
			TheNode.Tag = myClass;
			this.LeftTree.Nodes[0].Nodes.Add(TheNode);
			//职务设置
			TheNode = new TreeNode();
			TheNode.Text = "职务设置";
			// Job settings uses image 4, the same image given to job list items.
			TheNode.ImageIndex = 4;
			TheNode.SelectedImageIndex = 4;
			//nodeclass
			myClass = new NodeClass();
			myClass.Id = 0;
			myClass.Name = "职务设置";
			myClass.Type = 6;
			TheNode.Tag = myClass;
			this.LeftTree.Nodes[0].Nodes[2].Nodes.Add(TheNode);
		}

		/// <summary>
		/// WinWeb 0 fills the Windows part node and any other value fills the Web part node; both
		/// use Type 8. Entries with Id 3 to 8 inclusive get SecondType 1, which offers Append and
		/// lists no users; all others get SecondType 0, which lists users. For example, Id 5 gives
		/// 1 and Id 12 gives 0.
		/// </summary>
		private void CreatePurviewMaster(int	WinWeb)
		{ 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			DataSet dataset = netservice.SelectPurviewMaster(WinWeb,0,PWD);
			// j counts the nodes added so far, so after each increment it equals the index of the
			// node just added under the Windows part. This holds because RefreshDisplay clears the
			// tree, so that node starts empty.
			int j = -1;
			System.Windows.Forms.TreeNode TheNode ;
			NodeClass myClass;
			foreach (DataRow row in dataset.Tables["sp_select_PurviewMaster"].Rows)
			{
				if(!row.IsNull(0))
				{
					j++;
					//节点	
					TheNode = new TreeNode();
					TheNode.Text = row["PurviewName"].ToString().Trim();
					TheNode.ImageIndex = 3;
					TheNode.SelectedImageIndex = 3;
					//nodeclass
					myClass = new NodeClass();
					myClass.Id = int.Parse(row["PurviewId"].ToString().Trim());
					myClass.Name = row["PurviewName"].ToString().Trim();
					myClass.Type = 8;
					TheNode.Tag = myClass;
					if ((myClass.Id >= 3)&&(myClass.Id<=8))
					{
						myClass.SecondType = 1;
					}
					else
					{
						myClass.SecondType = 0;
					}

					//加入wins或web
					if(WinWeb == 0)
					{
						// Windows entries are added first and then receive their sub-entries; the
						// Add must come first so that Nodes[j] exists when CreateSubPurviewMaster
						// indexes it.
						this.LeftTree.Nodes[0].Nodes[1].Nodes[0].Nodes.Add(TheNode);
						//插入Purview的分类
						this.CreateSubPurviewMaster(j,myClass.Id);
					}
					else
						this.LeftTree.Nodes[0].Nodes[1].Nodes[1].Nodes.Add(TheNode);
				}
			}
		}

		/// <summary>
		/// Loads the sub-entries of one Windows permission entry and adds them under the node at
		/// position Index of the Windows part. They are Type 8 with SecondType 0, so they list
		/// users; when their Id is 15 or more, they can also be deleted and renamed.
		/// </summary>
		private void CreateSubPurviewMaster(int Index,int PurviewMasterId)
		{ 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			DataSet dataset = netservice.SelectSubPurview(PurviewMasterId,PWD);
			System.Windows.Forms.TreeNode TheNode ;
			NodeClass myClass;
			foreach (DataRow row in dataset.Tables["sp_select_SubPurview"].Rows)
			{
				if(!row.IsNull(0))
				{
					//节点	
					TheNode = new TreeNode();
					TheNode.Text = row["PurviewName"].ToString().Trim();
					TheNode.ImageIndex = 5;
					TheNode.SelectedImageIndex = 5;
					//nodeclass
					myClass = new NodeClass();
					myClass.Id = int.Parse(row["PurviewId"].ToString().Trim());
					myClass.Name = row["PurviewName"].ToString().Trim();
					myClass.Type = 8;
					myClass.SecondType = 0;
					TheNode.Tag = myClass;
					this.LeftTree.Nodes[0].Nodes[1].Nodes[0].Nodes[Index].Nodes.Add(TheNode);
				}
			}
		}

		/// <summary>
		/// Loads departments through IdCardService and adds each as a Type 7 node under people
		/// management, so CreateBaseList must have run first.
		/// </summary>
		private void CreateDeptList()
		{ 
			SysManager.IdCardService.IdCardService netservice = new SysManager.IdCardService.IdCardService();
			netservice.Url = WebServiceUrl+"/IdCardService.asmx";
			//取得部门信息
			DataSet dataset = netservice.SelectDeptInfo( 0, -1,PWD);
			int i = 0;
			System.Windows.Forms.TreeNode TheNode ;
			NodeClass myClass;
			foreach (DataRow row in dataset.Tables["sp_select_DeptInfo"].Rows)
			{
				if(!row.IsNull(0))
				{
					i++;
					//节点	
					TheNode = new TreeNode();
					TheNode.Text = row["DeptName"].ToString().Trim();
                    TheNode.ImageIndex = 1;
					TheNode.SelectedImageIndex = 1;
					//nodeclass
					myClass = new NodeClass();
					myClass.Id = int.Parse(row["DeptId"].ToString().Trim());
					myClass.Name = row["DeptName"].ToString().Trim();
					myClass.Type = 7;
					TheNode.Tag = myClass;
					//加入
					this.LeftTree.Nodes[0].Nodes[0].Nodes.Add(TheNode);
				}
			}
		}

		/// <summary>
		/// Rebuilds the whole screen, and the order of the build steps matters. Libraries create
		/// the root. The fixed categories must exist before departments and permission entries are
		/// placed by index. Windows (0) is loaded before Web (1). A FlashFrm stays visible during
		/// the service calls and is closed at the end.
		/// </summary>
		private void RefreshDisplay()
		{
			if(this.LeftTree.Nodes.Count > 0)
				this.LeftTree.Nodes.Clear();

			if(this.RightList.Items.Count > 0)
				this.RightList.Items.Clear();
			FlashFrm f = new FlashFrm();
			f.Update();
			f.Show();
			this.CreateLibraryInfo();
			this.CreateBaseList();
			this.CreateDeptList();
			this.CreatePurviewMaster(0);
			this.CreatePurviewMaster(1);
			// ExpandAll comes before the selection below; selecting people management raises
			// AfterSelect, which fills the right list with the departments.
			this.LeftTree.ExpandAll();
			//显示权限可操作的界面
			if(this.LeftTree.Nodes[0].Nodes.Count > 0)
				this.LeftTree.SelectedNode = this.LeftTree.Nodes[0].Nodes[0];
			f.Hide();
			f.Close();
		  }
//*********************************************************************
		private void ManageFrm_Load(object sender, System.EventArgs e)
		{
			// Builds the tree and the first list when the form loads.
			RefreshDisplay();		
		}

		/// <summary>
		/// A TreeView does not move its selection on a right-click by itself, so the node under the
		/// pointer is selected on any button press, because the context-menu handlers all act on
		/// SelectedNode. A press on blank space sets the selection to null, and the menu then hides
		/// all its items.
		/// </summary>
		private void LeftTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode theNode = LeftTree.GetNodeAt(new Point(e.X,e.Y));
			LeftTree.SelectedNode = theNode;
		}

		/// <summary>
		/// Rename from the tree menu. LabelEdit is switched on only for this edit and switched off
		/// again in LeftTree_AfterLabelEdit, so clicking a label does not start an edit.
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			if( this.LeftTree.SelectedNode != null)
			{
				this.LeftTree.LabelEdit = true;
				this.LeftTree.SelectedNode.BeginEdit();		
			}
		}

		/// <summary>
		/// Saves a new library name with an empty description; the service returns 0 on failure,
		/// and any other value counts as success.
		/// </summary>
		private bool UpdateLibrary(int LibId,string LibName,string Description)
		{ 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			int SucId = netservice.UpdateLibraryInfo(1,LibId,LibName, Description,PWD);
			if(SucId == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Same contract as UpdateLibrary: 0 from the service means the department was not renamed.
		/// </summary>
		private bool UpdateDeptInfo(int DeptId,string DeptName,string Description)
		{ 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			int SucId = netservice.UpdateDeptInfo(1,DeptId,DeptName, Description,PWD);
			if(SucId == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Renames a permission entry through UpdatePurviewMaster; used for entries with SecondType
		/// 0.
		/// </summary>
		private bool UpdateSubPurviewInfo(int PurviewId,string Name) 
		{ 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			int	Success=netservice.UpdatePurviewMaster(PurviewId ,Name,PWD);
			if(Success == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Sends a rename from the tree to the service chosen by Type: 0 library, 7 department, and
		/// 8 permission entry with SecondType 0 only. Other types, and SecondType 1 entries, are
		/// not saved. On success, the Name in the tag is updated. The label text itself is
		/// committed by the tree whenever the edit is not cancelled.
		/// </summary>
		private void ReNameControl(string Newtxt,NodeClass myClass)
		{ 
			//myClass中包括所编辑的id,name,type
			//id为相对应的某个表中的主键id
			//Newtxt为新命名，类型为Type
			bool Update =false;
			switch(myClass.Type)
			{ 
					//0表中 LibId,LibName
				case 0:
					Update = this.UpdateLibrary(myClass.Id,Newtxt,"");
					if(Update)
					{
					myClass.Name = Newtxt;
					// SelectedNode is the edited node, because every way into a tree edit here
					// selects the node first.
					this.LeftTree.SelectedNode.Tag = myClass;
					}
					else
						MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
					//LeftTree中出现的部Id与name不会与右边表格中出现的不符
				case 7:
					Update = this.UpdateDeptInfo(myClass.Id,Newtxt,"");
					if(Update)
					{
						myClass.Name = Newtxt;
						this.LeftTree.SelectedNode.Tag = myClass;
					}
					else
						MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
					//Windows部分及Web部分与其他设置下的PurviewName
				case 8:
					if(myClass.SecondType == 0)
					{
						Update =   			this.UpdateSubPurviewInfo(myClass.Id,Newtxt);
						if(Update)
						{
							myClass.Name = Newtxt;
							this.LeftTree.SelectedNode.Tag = myClass;
						}
						else
							MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					break;
			}
		}

		private void LeftTree_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// e.Label is null when the user leaves the edit without changing it. Trim then throws
			// and the catch cancels the edit, so nothing is sent. LabelEdit is reset after the
			// try in every case.
			try
			{
				NodeClass myClass = new NodeClass();
				myClass = (NodeClass)e.Node.Tag;
				// During AfterLabelEdit the node still holds the old text. Comparing it with the
				// trimmed label therefore skips the service call when only spacing changed; e.g. a
				// label of " Sales " on a node named "Sales" sends nothing.
				string OldName = e.Node.Text.Trim();
				string Newtxt = e.Label.Trim();
				// A label that is empty after trimming is rejected, and the old text stays.
				if(Newtxt.Length == 0)
				{
					e.CancelEdit = true;
				}
				else
				{
					if(OldName != Newtxt)
						this.ReNameControl(Newtxt,myClass);
				}
			}
			catch
			{
				e.CancelEdit = true;
			}
			this.LeftTree.LabelEdit = false;
		}

		/// <summary>
		/// Each flag sets the visibility of one tree-menu item. When a node is selected, Expand and
		/// Collapse are also enabled according to its current state, so only the one that would
		/// change something can be clicked; a node without children counts as not expanded.
		/// </summary>
		private void VisibleLeftTreeMenu(bool Expand,bool Collapse,bool Append,bool Del,bool ReName,bool Attr)
		{ 
			if( this.LeftTree.SelectedNode != null)
			{
				if (this.LeftTree.SelectedNode.IsExpanded)
				{
					this.ExpandItem.Enabled = false;
					this.CollapseItem.Enabled = true;
				}
				else
				{
					this.ExpandItem.Enabled = true;
					this.CollapseItem.Enabled = false;
				}
			}
			this.ExpandItem.Visible = Expand;
			this.CollapseItem.Visible = Collapse;
			this.AppendItem.Visible = Append;
			this.DelItem.Visible = Del;
			this.ReNameItem.Visible = ReName;
			this.AttributItem.Visible = Attr;			
		}

		/// <summary>
		/// Chooses the visible tree-menu items from the selected node's Type, and a missing
		/// selection throws inside the try and hides everything. Libraries offer Expand, Collapse,
		/// Rename and Properties. People management offers Expand, Collapse and Add. Types 2 to 5
		/// offer only Expand and Collapse. The job node offers only Add. Departments offer Add,
		/// Delete, Rename and Properties. Permission entries are decided by SecondType and Id.
		/// </summary>
		private void LeftTreeMenu_Popup(object sender, System.EventArgs e)
		{ 
			NodeClass myClass = new NodeClass();
			try
			{
				myClass = (NodeClass)LeftTree.SelectedNode.Tag;
			}
			catch
			{	
				VisibleLeftTreeMenu(false,false,false,false,false,false);
				return ;
			}
			switch(myClass.Type)
			{ 
				case 0:
					VisibleLeftTreeMenu(true,true,false,false,true,true);
					break;
				case 1:
					VisibleLeftTreeMenu(true,true,true,false,false,false);
					break;
				case 2:
				case 3:
				case 4:
				case 5:	
					VisibleLeftTreeMenu(true,true,false,false,false,false);
					break;
				case 6:	
					VisibleLeftTreeMenu(false,false,true,false,false,false);
					break;
					//部
				case 7:	
					VisibleLeftTreeMenu(false,false,true,true,true,true);
					break;
				case 8:	
					//一级界面中的子结点不会出现菜单
					this.VisibleSubSystemLeftTreeMenu(myClass.SecondType,myClass.Id);
					break;
			}			
		}

		/// <summary>
		/// SecondType 0 entries with Id 15 or more offer Delete, Rename and Properties, while lower
		/// Ids offer only Properties; e.g. Id 20 shows all three and Id 10 shows one. SecondType 1
		/// groups offer Expand, Collapse and Add.
		/// </summary>
		private void VisibleSubSystemLeftTreeMenu(int SecondType,int PurviewId)
		{ 
			//显示权限可操作的界面
			switch(SecondType)
			{ 
				case 0:
					if(PurviewId>=15)
						this.VisibleLeftTreeMenu(false,false,false,true,true,true);
					else
						this.VisibleLeftTreeMenu(false,false,false,false,false,true);
					break;
				case 1:
					this.VisibleLeftTreeMenu(true,true,true,false,false,false);
					break;
			}
		}

		/// <summary>
		/// Reached only from the tree menu, whose Expand and Collapse items are visible only while
		/// a node with a NodeClass tag is selected.
		/// </summary>
		private void ExpandItem_Click(object sender, System.EventArgs e)
		{		
			this.LeftTree.SelectedNode.Expand();	
		}

		private void CollapseItem_Click(object sender, System.EventArgs e)
		{		
			this.LeftTree.SelectedNode.Collapse();
		}

		//新增左边菜单
		private bool AppendDeptInfo()
		{ 
			// Inserts a department with the placeholder name first and then mirrors it in the
			// tree; the returned Id, 0 on failure, becomes the node's Id. The new node is
			// selected, which raises AfterSelect and lists its users. It is also put into label
			// edit, so the name the user types is saved through LeftTree_AfterLabelEdit and
			// UpdateDeptInfo.
			bool Increment = true;
			SysManager.IdCardService.IdCardService netservice = new SysManager.IdCardService.IdCardService();
			netservice.Url = WebServiceUrl+"/IdCardService.asmx";
			int Id = netservice.InsertDeptInfo(0,"新增部门名称","",PWD);
			if( Id == 0)
				Increment = false;
			else
			{
				//节点	
				System.Windows.Forms.TreeNode TheNode = new TreeNode();
				TheNode.Text = "新增部门名称";
				TheNode.ImageIndex = 1;
				TheNode.SelectedImageIndex = 1;
				//nodeclass
				NodeClass myClass = new NodeClass();
				myClass.Id = Id;
				myClass.Name = "新增部门名称";
				myClass.Type = 7;
				TheNode.Tag = myClass;
				//加入
				this.LeftTree.SelectedNode.Nodes.Add(TheNode);
				this.LeftTree.SelectedNode = TheNode;
				this.LeftTree.LabelEdit = true;
				this.LeftTree.SelectedNode.BeginEdit();
			}
			return Increment;
		}

		/// <summary>
		/// Adds a sub-entry under a SecondType 1 group, named by prefixing the group's name; e.g.
		/// group "Reports" gives "新增Reports". The new node is Type 8 with SecondType 0, so renaming
		/// it goes through UpdateSubPurviewInfo.
		/// </summary>
		private bool AppendSubPurviewInfo(int PurviewId,string Name)
		{ 
			bool Increment = true;
			Name = "新增" + Name; 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			int Id = netservice.InsertPurviewMasterInfo(PurviewId ,Name,PWD);
			if( Id == 0)
				Increment = false;
			else
			{
				//节点	
				System.Windows.Forms.TreeNode TheNode = new TreeNode();
				TheNode.Text = Name;
				TheNode.ImageIndex = 5;
				TheNode.SelectedImageIndex = 5;
				//nodeclass
				NodeClass myClass = new NodeClass();
				myClass.Id = Id;
				myClass.Name = Name;
				myClass.Type = 8;
				myClass.SecondType = 0;
				TheNode.Tag = myClass;
				//加入
				this.LeftTree.SelectedNode.Nodes.Add(TheNode);
				this.LeftTree.SelectedNode = TheNode;
				this.LeftTree.LabelEdit = true;
				this.LeftTree.SelectedNode.BeginEdit();
			}
			return Increment;
		}

		/// <summary>
		/// Creates a user in department DeptId with a fixed name and an empty byte array as
		/// password; the service's non-zero result is the new user's Id. The item is appended to
		/// the right list, which is showing that department's users, then selected and put into
		/// label edit so the new name is saved through RightListNameControl.
		/// </summary>
		private bool AppendUserSimpleInfo(int DeptId)
		{ 
			bool Increment = true;
			string Name = "新增人员";
			byte[] Password = System.Text.UTF8Encoding.Default.GetBytes("");
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			int Success = netservice.InsertUserSimpleInfo(Name,DeptId,Password,PWD);
			if( Success == 0)
				Increment = false;
			else
			{
				//节点	
				System.Windows.Forms.ListViewItem TheItem = new ListViewItem();
				TheItem.Text = Name;
				TheItem.ImageIndex = 2;
				TheItem.StateImageIndex = 2;
				//nodeclass
				NodeClass myClass = new NodeClass();
				myClass.Id = Success;
				myClass.Name = Name;
				myClass.Type = 9;
				TheItem.Tag = myClass;
				//加入
				this.RightList.Items.Add(TheItem);
				this.RightList.Focus();		
				// The new item is the last one in the list, so it is focused and selected there,
				// and BeginEdit then runs on it as the selected item.
				this.RightList.Items[this.RightList.Items.Count-1].Focused = true;
				this.RightList.Items[this.RightList.Items.Count -1].Selected = true;
				this.RightList.LabelEdit = true;
				if(this.RightList.SelectedItems.Count>0)
				this.RightList.SelectedItems[this.RightList.SelectedItems.Count -1].BeginEdit();
			}
			return Increment;
		}

		/// <summary>
		/// Follows the AppendUserSimpleInfo pattern for jobs: it inserts through IdCardService,
		/// adds a Type 11 item to the job list shown for the job node, and starts its rename.
		/// </summary>
		private bool AppendJobInfo()
		{ 
			bool Increment = true;
			SysManager.IdCardService.IdCardService netservice = new SysManager.IdCardService.IdCardService();
			netservice.Url = WebServiceUrl+"/IdCardService.asmx";
			int Id = netservice.InsertJobInfo(0,"新增职务名称","",PWD);
			if( Id == 0)
				Increment = false;
			else
			{
				//节点	
				System.Windows.Forms.ListViewItem TheItem = new ListViewItem();
				TheItem.Text = "新增职务名称";
				TheItem.ImageIndex = 4;
				TheItem.StateImageIndex = 4;
				//nodeclass
				NodeClass myClass = new NodeClass();
				myClass.Id = Id;
				myClass.Name = "新增职务名称";	
				myClass.Type = 11;
				TheItem.Tag = myClass;
				//加入
				this.RightList.Items.Add(TheItem);
				this.RightList.Focus();		
				this.RightList.Items[this.RightList.Items.Count-1].Focused = true;
				this.RightList.Items[this.RightList.Items.Count -1].Selected = true;
				this.RightList.LabelEdit = true;
				if(this.RightList.SelectedItems.Count>0)
					this.RightList.SelectedItems[this.RightList.SelectedItems.Count -1].BeginEdit();
			}
			return Increment;
		}


		/// <summary>
		/// Dispatches the tree menu's Add by the selected node's Type: 1 adds a department, 6 a
		/// job, 7 a user in that department, and 8 a sub-entry for SecondType 1 groups only. A
		/// helper returns false only when the service returned 0, and only then is an error shown.
		/// </summary>
		private void AppendItem_Click(object sender, System.EventArgs e)
		{		
			bool Increment = false;
			NodeClass myClass = new NodeClass();
			try
			{
				myClass = (NodeClass)LeftTree.SelectedNode.Tag;
			}
			catch
			{
				return ;
			}		
			switch(myClass.Type)
			{					
				case 1:
					Increment = AppendDeptInfo();
					if(!Increment)
						MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				case 6:
					Increment = AppendJobInfo();
					if(!Increment)
						MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;
				case 7:
					Increment = AppendUserSimpleInfo(myClass.Id);
					if(!Increment)
						MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;	
				case 8:
					if(myClass.SecondType == 1)
					{
						Increment = AppendSubPurviewInfo(myClass.Id,myClass.Name);
						if(!Increment)
							MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK, MessageBoxIcon.Error);
					}		 
					break;
			}
		}
//********************************************************************************
		private void CreateUserListByDeptId(int DeptId)
		{
			// Lists the users of one department as Type 9 items; AfterSelect clears the list
			// before this runs.
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			DataSet dataset = netservice.SelectStudentByDeptId(DeptId,PWD);
			int i = 0;
			System.Windows.Forms.ListViewItem TheItem ;
			NodeClass myClass;
			foreach (DataRow row in dataset.Tables["sp_select_UserByDeptId"].Rows)
			{
				if(!row.IsNull(0))
				{
					i++;
					//节点	
					TheItem = new ListViewItem();
					TheItem.Text = row["Name"].ToString().Trim();
					TheItem.ImageIndex = 2;
					TheItem.StateImageIndex = 2;
					//nodeclass
					myClass = new NodeClass();
					myClass.Id = int.Parse(row["UserId"].ToString().Trim());
					myClass.Name = row["Name"].ToString().Trim();
					myClass.Type = 9;
					TheItem.Tag = myClass;
					//加入
					this.RightList.Items.Add(TheItem);
				}
			}
		}

		/// <summary>
		/// Copies the department nodes into the list and shares their Tag objects, so the items are
		/// Type 7 and a list rename or delete can find the matching tree node by Id. It is called
		/// only for Type 1, the node at Nodes[0].Nodes[0], so the selected node and the hard-coded
		/// path refer to the same node.
		/// </summary>
		private void CreateDeptRightList()
		{ 
			//默认读取子节点
			System.Windows.Forms.ListViewItem TheItem = new ListViewItem();
			for(int i=0;i<this.LeftTree.SelectedNode.Nodes.Count;i++)
			{
				TheItem = new ListViewItem();
				TheItem.Text = this.LeftTree.Nodes[0].Nodes[0].Nodes[i].Text;
				TheItem.Tag = this.LeftTree.Nodes[0].Nodes[0].Nodes[i].Tag;
				TheItem.ImageIndex = 1;
				TheItem.StateImageIndex = 1;
				this.RightList.Items.Add(TheItem);
			}
		}

		/// <summary>
		/// Lists the users granted one permission entry, through ShareService, as Type 10 items;
		/// deleting one of them removes the grant rather than the user.
		/// </summary>
		public void CreateUserListByPurviewId(int PurviewId)
		{ 
			SysManager.ShareService.ShareService netservice = new SysManager.ShareService.ShareService();
			netservice.Url = WebServiceUrl+"/ShareService.asmx";
			DataSet dataset = netservice.GetUserByPurviewId(PurviewId,PWD);
			System.Windows.Forms.ListViewItem TheItem ;
			NodeClass myClass;
			foreach (DataRow row in dataset.Tables["sp_select_UserByPurviewId"].Rows)
			{
				if(!row.IsNull(0))
				{
					//节点	
					TheItem = new ListViewItem();
					TheItem.Text = row["Name"].ToString().Trim();
					TheItem.ImageIndex = 2;
					TheItem.StateImageIndex = 2;
					//nodeclass
					myClass = new NodeClass();
					myClass.Id = int.Parse(row["UserId"].ToString().Trim());
					myClass.Name = TheItem.Text;
					myClass.Type = 10;
					TheItem.Tag = myClass;
					//加入
					this.RightList.Items.Add(TheItem);
				}
			}
		}

		/// <summary>
		/// Loads all jobs from IdCardService as Type 11 items with image 4.
		/// </summary>
		public void CreateJobRightList()
		{ 
			SysManager.IdCardService.IdCardService netservice = new SysManager.IdCardService.IdCardService();
			netservice.Url = WebServiceUrl+"/IdCardService.asmx";
			DataSet dataset = netservice.SelectJobInfo(0,-1,PWD);
			System.Windows.Forms.ListViewItem TheItem ;
			NodeClass myClass;
			foreach (DataRow row in dataset.Tables["sp_select_JobInfo"].Rows)
			{
				if(!row.IsNull(0))
				{
					myClass = new NodeClass();
					myClass.Id = int.Parse(row["JobId"].ToString().Trim());
					myClass.Name = row["JobName"].ToString().Trim();
					myClass.Type = 11;
					TheItem = new ListViewItem();
					TheItem.Text = myClass.Name ;
					TheItem.ImageIndex = 4;
					TheItem.StateImageIndex = 4;
					TheItem.Tag = myClass;
					this.RightList.Items.Add(TheItem);
				}
			}
		}

		/// <summary>
		/// Refills the right list for the newly selected node: 1 shows departments from the tree, 6
		/// jobs, 7 that department's users, and 8 the users of a permission entry. Other types
		/// leave the list empty.
		/// </summary>
		private void LeftTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{	
			this.Cursor = Cursors.WaitCursor;
			// Cleared before the tag is read, so a node without a NodeClass leaves the list empty.
			RightList.Items.Clear();
			NodeClass myClass = new NodeClass();
			//无具体操作按钮
			try
			{
				myClass = (NodeClass)LeftTree.SelectedNode.Tag;
			}
			catch
			{
				return ;
			}
			switch(myClass.Type)
			{
				//读取default右键信息
				case 1:
					CreateDeptRightList();
					break;
				//读取Job右键信息
				case 6:
					this.Cursor = Cursors.WaitCursor;
					CreateJobRightList();
					this.Cursor = Cursors.Default;
					break;
				//读取student右键信息
				case 7:
					CreateUserListByDeptId(myClass.Id);
					break;
				//读取PurviewMaster信息，选择显示
				case 8:
					DisplayUserByPurviewId(myClass.SecondType,myClass.Id);
					break;
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// SecondType 1 groups show no users; only SecondType 0 entries query their user list.
		/// </summary>
		private void DisplayUserByPurviewId(int SecondType,int PurviewId)
		{ 
			//显示权限可操作的界面
			switch(SecondType)
			{ 
				case 0:
					CreateUserListByPurviewId(PurviewId);
					break;
				case 1:
					break;
			}
		}

		/// <summary>
		/// Sets the visibility of each list-menu item from one flag.
		/// </summary>
		private void VisibleRightList(bool AppendList,bool OpenList,bool DelList,bool ReNameList,bool AttrList)
		{ 
			this.AppendListItem.Visible = AppendList;
			this.OpenListItem.Visible = OpenList;
			this.DelListItem.Visible = DelList;
			this.ReNameListItem.Visible = ReNameList;
			this.AttrListItem.Visible = AttrList;			
		}

		/// <summary>
		/// With no list item selected, every known tree Type hides all list-menu items, and a
		/// missing tree selection does the same.
		/// </summary>
		private void RightListBlankChoose()
		{ 
			NodeClass myClass = new NodeClass();
			try
			{
				myClass = (NodeClass)LeftTree.SelectedNode.Tag;
			}
			catch
			{	
				VisibleRightList(false,false,false,false,false);
				return ;
			}
			switch(myClass.Type)
			{ 
				case 0:	
					VisibleRightList(false,false,false,false,false);
					break;
				case 1:		
					VisibleRightList(false,false,false,false,false);
					break;
				case 2:
					VisibleRightList(false,false,false,false,false);
					break;
				case 3:		
					VisibleRightList(false,false,false,false,false);
					break;
				case 4:		
					VisibleRightList(false,false,false,false,false);
					break;
				case 5:		
					VisibleRightList(false,false,false,false,false);
					break;
				case 6:		
					VisibleRightList(false,false,false,false,false);
					break;
				case 7:		
					VisibleRightList(false,false,false,false,false);
					break;
				case 8:		
					VisibleRightList(false,false,false,false,false);
					break;
			}
		}

		/// <summary>
		/// Picks list-menu items from the selected item's Type. Departments (7), department users
		/// (9) and jobs (11) get Delete, Rename and Properties. Permission users (10) get Delete
		/// and Properties. Types 1 to 6 and 8 get only Properties. Type 0 leaves the items as they
		/// were.
		/// </summary>
		private void RightListMenu_Popup(object sender, System.EventArgs e)
		{ 
			if(this.RightList.SelectedItems.Count<1)
			{
				RightListBlankChoose();
				return;
			}
			NodeClass myClass = new NodeClass();
			try
			{
				myClass = (NodeClass)RightList.SelectedItems[0].Tag;
			}
			catch
			{	
				VisibleRightList(false,false,false,false,false);
				return ;
			}
			switch(myClass.Type)
			{ 
				case 0:	
					break;
				case 1:		
					VisibleRightList(false,false,false,false,true);
					break;
				case 2:
					VisibleRightList(false,false,false,false,true);
					break;
				case 3:		
					VisibleRightList(false,false,false,false,true);
					break;
				case 4:		
					VisibleRightList(false,false,false,false,true);
					break;
				case 5:		
					VisibleRightList(false,false,false,false,true);
					break;
				case 6:		
					VisibleRightList(false,false,false,false,true);
					break;
				case 7:		
					VisibleRightList(false,false,true,true,true);
					break;
				case 8:		
					VisibleRightList(false,false,false,false,true);
					break;
				case 9:		
					VisibleRightList(false,false,true,true,true);
					break;
				case 10:		
					VisibleRightList(false,false,true,false,true);
					break;
				case 11:		
					VisibleRightList(false,false,true,true,true);
					break;
			}
		}

		/// <summary>
		/// As in the tree, the item text is still the old one here. An empty trimmed label cancels
		/// the edit, a null label (edit left unchanged) throws and cancels, and a changed name is
		/// saved through RightListNameControl. LabelEdit is switched off afterwards, so edits start
		/// only from code.
		/// </summary>
		private void RightList_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{ 
			try
			{
				string OldName = this.RightList.Items[e.Item].Text.Trim();
				string Newtxt = e.Label.Trim();
				if(Newtxt.Length==0)
				{
					e.CancelEdit=true;
				}
				else
				{
					if(OldName != Newtxt)
						this.RightListNameControl(Newtxt);
				}
			}
			catch
			{
				e.CancelEdit = true;
			}
			this.RightList.LabelEdit = false;
		}

		/// <summary>
		/// Saves a rename for the selected list item; with MultiSelect off, that is the item being
		/// edited. Type 7 also renames the matching department node in the tree, types 9 and 11
		/// only update the tag, and types 8 and 10 are not saved. A failed save shows an error and
		/// returns before any tag or tree change.
		/// </summary>
		private void RightListNameControl(string  Name)
		{ 
			//myClass中包括所编辑的id,name,type
			//id为相对应的某个表中的主键id
			//Newtxt为新命名，类型为Type
			bool Update =false;
			NodeClass myClass = new NodeClass();
			try
			{
				myClass = (NodeClass)this.RightList.SelectedItems[this.RightList.SelectedItems.Count-1].Tag;
			}
			catch
			{
				return;
			}
			switch(myClass.Type)
			{ 
				case 7:
					// UpdateDeptName makes the same service call as UpdateDeptInfo, with an empty
					// description.
					Update = UpdateDeptName(myClass.Id,Name);
					if(!Update)
					{
						MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					else
					{
						// The list shows departments only while people management is selected, so
						// SelectedNode's child count matches Nodes[0].Nodes[0]; the node with the
						// same Id receives the new text and the updated tag.
						for(int i=0;i<this.LeftTree.SelectedNode.Nodes.Count;i++)
						{
							NodeClass tmpclass = new NodeClass();
							tmpclass = (NodeClass)this.LeftTree.Nodes[0].Nodes[0].Nodes[i].Tag;
							if(tmpclass.Id == myClass.Id)
							{
								this.LeftTree.Nodes[0].Nodes[0].Nodes[i].Text = Name;								
								this.LeftTree.Nodes[0].Nodes[0].Nodes[i].Tag = myClass;
								break;
							}
						}				
						myClass.Name = Name;
						this.RightList.SelectedItems[0].Tag = myClass;
					}
					break;
				case 9:
					Update = UpdateUserName(myClass.Id,Name);
					if(!Update)
					{
						MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK, MessageBoxIcon.Error);
						return ;
					}
					else
					{
						myClass.Name = Name;
						this.RightList.SelectedItems[0].Tag = myClass;
					}
					break;
				case 11:
					Update = this.UpdateJobName(myClass.Id,Name);
					if(!Update)
					{
						MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK, MessageBoxIcon.Error);
						return ;
					}
					else
					{
						myClass.Name = Name;
						this.RightList.SelectedItems[0].Tag = myClass;
					}
					break;
				case 8:
				case 10:
					break;
			}
		}

		/// <summary>
		/// Saves only a job's name; 0 from the service means failure.
		/// </summary>
		private bool UpdateJobName(int JobId,string JobName)
		{ 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			int	Success=netservice.UpdateJobInfo(1,JobId ,JobName,0,"",PWD);
			if(Success == 0)
				return false;
			else
				return true;
		}

		private bool UpdateDeptName(int DeptId,string DeptName)
		{ 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			int Success = netservice.UpdateDeptInfo(1,DeptId,DeptName,"",PWD);
			if(Success == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Renames a user; 0 from the service means failure.
		/// </summary>
		private bool UpdateUserName(int UserId,string Name)
		{ 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			int Success = netservice.UpdateUserName(UserId,Name,PWD);
			if(Success == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Rename from the list menu; LabelEdit is switched off again in RightList_AfterLabelEdit.
		/// </summary>
		private void ReNameListItem_Click(object sender, System.EventArgs e)
		{ 
			if(this.RightList.SelectedItems.Count >0)
			{
				this.RightList.LabelEdit = true;
				this.RightList.SelectedItems[0].BeginEdit();	
			}
		}

		/// <summary>
		/// Buttons are told apart by their trimmed text, so changing a button's Text in
		/// InitializeComponent requires the same change here. The password button opens
		/// ModifyAdminPwd modally. Once that dialog closes, the trimmed NewKeytxt text, encoded
		/// with Encoding.Default, is stored as AdminPwd.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{ 
			if( e.Button.Text.Trim() == "展开")
				LeftTree.ExpandAll();
			if(e.Button.Text.Trim() == "收起")
				LeftTree.CollapseAll();
			if(e.Button.Text.Trim() == "刷新")
				this.RefreshDisplay();
			if(e.Button.Text.Trim() == "修改密码")
			{ 
				ModifyAdminPwd ModFrm = new  ModifyAdminPwd(WebServiceUrl ,PWD,AdminPwd);
				ModFrm.ShowDialog();
				AdminPwd = System.Text.UTF8Encoding.Default.GetBytes(ModFrm.NewKeytxt.Text.Trim());
			}
		}

		/// <summary>
		/// Deletes a user; 0 from the service means failure.
		/// </summary>
		private bool DeleteUserInListItem(int UserId)
		{ 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			int Success = netservice.DeleteUserInfo(UserId,1,PWD);
			if(Success == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Removes one user from one permission entry without deleting the user.
		/// </summary>
		private bool DeleteUserPurviewInListItem(int  PurviewId,int UserId)
		{ 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			int Success = netservice.DeleteUserFormPurviewDetail(PurviewId,UserId,1,PWD);
			if(Success == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Deletes a department together with its users, as the confirmation text states.
		/// </summary>
		private bool DeleteDeptInListItem(int DeptId)
		{ 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			int Success = netservice.DeleteDeptandUser(DeptId,1,PWD);
			if(Success == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Deletes the selected list item after a confirmation whose text depends on its Type. For
		/// a department, the matching child of people management is also removed from the tree. For
		/// a permission user, only the grant on the tree's selected entry is removed.
		/// </summary>
		private void DelListItem_Click(object sender, System.EventArgs e)
		{ 			
			string  msg;
			NodeClass myClass = new NodeClass();
			try
			{
				myClass = (NodeClass)RightList.SelectedItems[0].Tag;
			}
			catch
			{
				return ;
			}
			switch(myClass.Type)
			{
				
				case 7:
					msg="确实要删除部门<"+myClass.Name+">及其下所有人员的信息吗?";
					// MessageBoxDefaultButton.Button2 makes No the default answer; any result
					// other than No goes ahead.
					if(MessageBox.Show(msg,"系统提示",MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)!=DialogResult.No) 
					{
						//删除右键
 						this.DeleteDeptInListItem(myClass.Id);
						if(RightList.SelectedItems.Count>0)						
							RightList.SelectedItems[0].Remove();
						for(int i=0;i<this.LeftTree.SelectedNode.Nodes.Count;i++)
						{
							NodeClass tmpclass = new NodeClass();
							tmpclass = (NodeClass)this.LeftTree.Nodes[0].Nodes[0].Nodes[i].Tag;
							if(tmpclass.Id == myClass.Id)
							{
								this.LeftTree.Nodes[0].Nodes[0].Nodes[i].Remove();
								return;
							}
						}
					}
					break;
				case 9:
					msg="确实要删除人员<"+myClass.Name+">的信息吗?";
					if(MessageBox.Show(msg,"系统提示",MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)!=DialogResult.No) 
					{
						//删除右键
						this.DeleteUserInListItem(myClass.Id);
						if(RightList.SelectedItems.Count>0)						
							RightList.SelectedItems[0].Remove();
					}
					break;
				case 10:
					// The permission is the selected tree node, because Type 10 items appear only
					// while a permission entry is selected.
					msg="确实要去除<"+myClass.Name+">在<"+this.LeftTree.SelectedNode.Text.Trim()+">中的操作权限吗?";
					if(MessageBox.Show(msg,"系统提示",MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)!=DialogResult.No) 
					{
						//删除右键
						NodeClass tmpclass = new NodeClass();
						tmpclass = (NodeClass)this.LeftTree.SelectedNode.Tag;
						this.DeleteUserPurviewInListItem(tmpclass.Id,myClass.Id);
						if(RightList.SelectedItems.Count>0)						
							RightList.SelectedItems[0].Remove();
					}
					break;
				case 11:
					msg="确实要删除职务<"+myClass.Name+">的信息吗?";
					if(MessageBox.Show(msg,"系统提示",MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)!=DialogResult.No) 
					{
						//删除右键
						this.DeleteJobInfoInListItem(myClass.Id);
						if(RightList.SelectedItems.Count>0)						
							RightList.SelectedItems[0].Remove();
					}
					break;
			}
		}

		/// <summary>
		/// Deletes a job; nothing is returned to the caller.
		/// </summary>
		private void DeleteJobInfoInListItem(int JobId)
		{ 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			netservice.DeleteJobInfo(JobId,1,PWD);
		}

		/// <summary>
		/// Deletes a permission entry; nothing is returned to the caller.
		/// </summary>
		private void DeletePurviewMasterInTreeItem(int PurviewId)
		{ 
			SysManagerService.SysManagerService netservice = new SysManager.SysManagerService.SysManagerService();
			netservice.Url = WebServiceUrl+"/SysManagerService.asmx";
			netservice.DeletePurviewMaster(PurviewId,1,PWD);
		}

		/// <summary>
		/// Deletes from the tree menu: departments (7), and permission entries with SecondType 0,
		/// which the menu offers only from Id 15 up. The node is removed from the tree after the
		/// prompt, and the right list is not touched.
		/// </summary>
		private void DelItem_Click(object sender, System.EventArgs e)
		{
			string  msg;
			NodeClass myClass = new NodeClass();
			try
			{
				myClass = (NodeClass)LeftTree.SelectedNode.Tag;
			}
			catch
			{
				return ;
			}				
			switch(myClass.Type)
			{
				case 7:
					msg="确实要删除部门<"+myClass.Name+">及其下所有人员的信息吗?";
					if(MessageBox.Show(msg,"系统提示",MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)!=DialogResult.No) 
					{
						//删除右键
						this.DeleteDeptInListItem(myClass.Id);
						LeftTree.SelectedNode.Remove();
					}
					break;
				case 8:
					if(myClass.SecondType==0)
					{
						msg="确实要删除分点<"+myClass.Name+">及其下所有人员的信息吗?";
						if(MessageBox.Show(msg,"系统提示",MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)!=DialogResult.No) 
						{
							//删除右键
							this.DeletePurviewMasterInTreeItem(myClass.Id);
							LeftTree.SelectedNode.Remove();
						}
					}
					break;
			}
		}

		/// <summary>
		/// Each properties dialog is modal and receives the id, this form, the service URL and PWD.
		/// </summary>
		private void DisplayDeptAttr(int DeptId)
		{ 
			DeptAttrFrm testfrm = new DeptAttrFrm(DeptId,this,WebServiceUrl ,PWD);
			testfrm.ShowDialog();
		}

		private void DisplayLibraryAttr(int LibId)
		{ 
			LibraryForm testfrm = new LibraryForm(LibId,this,WebServiceUrl ,PWD);
			testfrm.ShowDialog();
		}

		/// <summary>
		/// Opens the properties dialog by Type: 0 library, 7 department, 8 permission entry. The
		/// wait cursor shows while the dialog is built and is reset after it closes, because
		/// ShowDialog blocks until then.
		/// </summary>
		private void AttributItem_Click(object sender, System.EventArgs e)
		{ 
			NodeClass myClass = new NodeClass();
			try
			{
				myClass = (NodeClass)LeftTree.SelectedNode.Tag;
			}
			catch
			{
				return ;
			}	
			switch(myClass.Type)
			{
					//libary的Document本人不进入。
				case 0:
					this.Cursor = Cursors.WaitCursor;
					DisplayLibraryAttr(myClass.Id);
					this.Cursor = Cursors.Default;
					break;
					//deptInfo
				case 7:
					this.Cursor = Cursors.WaitCursor;
					DisplayDeptAttr(myClass.Id);
					this.Cursor = Cursors.Default;
					break;
					//权限树上的分点
				case 8:
					this.Cursor = Cursors.WaitCursor;
					DisplayPurviewAttr(myClass.Id);
					this.Cursor = Cursors.Default;
					break;
			}
		}

		private void DisplayPurviewAttr(int PurviewId)
		{ 
			PurviewAttrFrm testfrm = new PurviewAttrFrm(PurviewId,this,WebServiceUrl ,PWD);
			testfrm.ShowDialog();
		}

		private void DisplayUserAttr(int UserId)
		{ 
			UserAttrForm testfrm = new UserAttrForm(UserId,WebServiceUrl,PWD,this);
			testfrm.ShowDialog();
		}

		private void DisplayJobAttr(int JobId)
		{ 
			JobAttrFrm testfrm = new JobAttrFrm(JobId,this,WebServiceUrl ,PWD);
			testfrm.ShowDialog();
		}

		/// <summary>
		/// Properties from the list: 7 opens the department dialog, 9 and 10 both open the user
		/// dialog, and 11 opens the job dialog; 8 does nothing.
		/// </summary>
		private void AttrListItem_Click(object sender, System.EventArgs e)
		{ 
			NodeClass myClass = new NodeClass();
			try
			{
				myClass = (NodeClass)RightList.SelectedItems[0].Tag;
			}
			catch
			{
				return ;
			}	
			switch(myClass.Type)
			{ 
				case 7:
					this.Cursor = Cursors.WaitCursor;
					DisplayDeptAttr(myClass.Id);
					this.Cursor = Cursors.Default;
					//右菜单选人员属性或右菜单选权限列表中的人员属性
					break;
				case 9:
				case 10:
					this.Cursor = Cursors.WaitCursor;
					DisplayUserAttr(myClass.Id);
					this.Cursor = Cursors.Default;
					break;
				case 11:
					this.Cursor = Cursors.WaitCursor;
					DisplayJobAttr(myClass.Id);
					this.Cursor = Cursors.Default;
					break;
				case 8:
					break;
			}
		}

		/// <summary>
		/// Maps Types to the same dialogs as AttrListItem_Click.
		/// </summary>
		private void RightList_DoubleClick(object sender, System.EventArgs e)
		{ 
			//由于选中list中的item,并无相应的右键菜单.故关闭时选中此项，将无法左键双击弹出属性窗口,故在此判断
			if(this.RightList.SelectedItems.Count<1)
			return ;
			NodeClass myClass = new NodeClass();
			try
			{
				myClass = (NodeClass)RightList.SelectedItems[0].Tag;
			}
			catch
			{
				return;
			}	
			switch(myClass.Type)
			{ 
				case 7:
					this.Cursor = Cursors.WaitCursor;
					DisplayDeptAttr(myClass.Id);
					this.Cursor = Cursors.Default;
					//右菜单选人员属性或右菜单选权限列表中的人员属性
					break;
				case 9:
				case 10:
					this.Cursor = Cursors.WaitCursor;
					DisplayUserAttr(myClass.Id);
					this.Cursor = Cursors.Default;
					break;
				case 11:
					this.Cursor = Cursors.WaitCursor;
					DisplayJobAttr(myClass.Id);
					this.Cursor = Cursors.Default;
					break;
				case 8:
					break;
			}
		}
	}
}
