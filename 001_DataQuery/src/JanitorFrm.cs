/*
 * Shows access-control records fetched from the SysManagerService web service. The left tree holds
 * a root node and one child per sub-purview row, and selecting a child fills the right list view
 * with that purview's records. Every service call uses the stored base URL plus
 * "/SysManagerService.asmx" and passes the byte array given to the constructor. The context menu
 * offers view modes, a filtered query through CardCondition2Frm, printing, XML export and
 * deletion, and which items appear depends on whether list rows are selected. Loading the form and
 * the refresh button both rebuild the tree and select its first child, which triggers the first
 * query.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Xml;
using System.Drawing.Printing;


namespace DataQuery
{
	/// <summary>
	/// Summary description for JanitorFrm.
	/// </summary>
	public class JanitorFrm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;

		/// <summary>
		/// Base URL of the service; each call appends the .asmx path to it.
		/// </summary>
		private string WebServiceUrl;

		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.TreeView LeftTree;
		private System.Windows.Forms.ListView RightList;
		private System.Windows.Forms.ImageList LeftimageList;
		private System.Windows.Forms.ImageList RightimageList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem ViewItem;
		private System.Windows.Forms.MenuItem ContinueItem;
		private System.Windows.Forms.MenuItem PrintItem;
		private System.Windows.Forms.MenuItem SaveAsItem;
		private System.Windows.Forms.MenuItem DelItem;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.SaveFileDialog SaveFileDlg;

		/// <summary>
		/// Passed unchanged as the last argument of every service call made in this form.
		/// </summary>
		private byte[] PWD;

		/// <summary>
		/// Both arguments are only stored; no service call is made until the Load event runs
		/// DisplayRefresh.
		/// </summary>
		public JanitorFrm(string ServiceUrl,byte[] pwd)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			WebServiceUrl = ServiceUrl;
			PWD = pwd;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(JanitorFrm));
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.LeftTree = new System.Windows.Forms.TreeView();
			this.LeftimageList = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.RightList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.ViewItem = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.ContinueItem = new System.Windows.Forms.MenuItem();
			this.PrintItem = new System.Windows.Forms.MenuItem();
			this.SaveAsItem = new System.Windows.Forms.MenuItem();
			this.DelItem = new System.Windows.Forms.MenuItem();
			this.RightimageList = new System.Windows.Forms.ImageList(this.components);
			this.SaveFileDlg = new System.Windows.Forms.SaveFileDialog();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.toolBarButton1,
																						this.toolBarButton2,
																						this.toolBarButton3});
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(632, 25);
			this.toolBar1.TabIndex = 4;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.ImageIndex = 0;
			this.toolBarButton1.Text = "展开";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.ImageIndex = 1;
			this.toolBarButton2.Text = "收起";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.ImageIndex = 2;
			this.toolBarButton3.Text = "刷新";
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabPage1});
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.tabControl1.Location = new System.Drawing.Point(0, 25);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(184, 388);
			this.tabControl1.TabIndex = 5;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.LeftTree});
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(176, 363);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "树";
			// 
			// LeftTree
			// 
			this.LeftTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LeftTree.HideSelection = false;
			this.LeftTree.ImageList = this.LeftimageList;
			this.LeftTree.Name = "LeftTree";
			this.LeftTree.Size = new System.Drawing.Size(176, 363);
			this.LeftTree.TabIndex = 0;
			this.LeftTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LeftTree_MouseDown);
			this.LeftTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.LeftTree_AfterSelect);
			// 
			// LeftimageList
			// 
			this.LeftimageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.LeftimageList.ImageSize = new System.Drawing.Size(16, 16);
			this.LeftimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("LeftimageList.ImageStream")));
			this.LeftimageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(184, 25);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 388);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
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
																						this.columnHeader9,
																						this.columnHeader8});
			this.RightList.ContextMenu = this.contextMenu1;
			this.RightList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RightList.HideSelection = false;
			this.RightList.LargeImageList = this.RightimageList;
			this.RightList.Location = new System.Drawing.Point(187, 25);
			this.RightList.Name = "RightList";
			this.RightList.Size = new System.Drawing.Size(445, 388);
			this.RightList.SmallImageList = this.RightimageList;
			this.RightList.TabIndex = 7;
			this.RightList.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "证件号";
			this.columnHeader1.Width = 95;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "姓名";
			this.columnHeader2.Width = 82;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "性别";
			this.columnHeader3.Width = 70;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "专业年级";
			this.columnHeader4.Width = 92;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "职务";
			this.columnHeader5.Width = 76;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "入室时间";
			this.columnHeader6.Width = 120;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "出室时间";
			this.columnHeader7.Width = 120;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "值班人";
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "备注";
			this.columnHeader8.Width = 500;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.ViewItem,
																						 this.ContinueItem,
																						 this.PrintItem,
																						 this.SaveAsItem,
																						 this.DelItem});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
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
			// ContinueItem
			// 
			this.ContinueItem.Index = 1;
			this.ContinueItem.Text = "条件查询";
			this.ContinueItem.Click += new System.EventHandler(this.ContinueItem_Click);
			// 
			// PrintItem
			// 
			this.PrintItem.Index = 2;
			this.PrintItem.Text = "打印";
			this.PrintItem.Click += new System.EventHandler(this.PrintItem_Click);
			// 
			// SaveAsItem
			// 
			this.SaveAsItem.Index = 3;
			this.SaveAsItem.Text = "另存为...";
			this.SaveAsItem.Click += new System.EventHandler(this.SaveAsItem_Click);
			// 
			// DelItem
			// 
			this.DelItem.Index = 4;
			this.DelItem.Text = "删除";
			this.DelItem.Click += new System.EventHandler(this.DelItem_Click);
			// 
			// RightimageList
			// 
			this.RightimageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.RightimageList.ImageSize = new System.Drawing.Size(16, 16);
			this.RightimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("RightimageList.ImageStream")));
			this.RightimageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// SaveFileDlg
			// 
			this.SaveFileDlg.DefaultExt = "xml";
			this.SaveFileDlg.FileName = "xml";
			this.SaveFileDlg.Filter = "*.xml|*.xml";
			this.SaveFileDlg.Title = "记录另存为";
			// 
			// JanitorFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(632, 413);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.RightList,
																		  this.splitter1,
																		  this.tabControl1,
																		  this.toolBar1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "JanitorFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "门禁相关";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.JanitorFrm_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	
		/// <summary>
		/// Rebuilds the tree from scratch. It clears both panes and adds a root node tagged with a
		/// NodeClass of Type 0 and Id 0. It then adds one child per row of the sp_select_SubPurview
		/// table, tagged with Type 9 and the row's PurviewId. Rows whose first column is null are
		/// skipped.
		/// </summary>
		private void DisplayLeftList()
		{
			LeftTree.Nodes.Clear();
			RightList.Items.Clear();
			//----- add the root node -----
			NodeClass tempNode = new NodeClass();
			tempNode.Id = 0;
			tempNode.Name = "门禁相关";
			tempNode.Type = 0;
			TreeNode RootNode = new TreeNode();
			RootNode.Text = "门禁相关";
			RootNode.ImageIndex = 0;
			RootNode.SelectedImageIndex = 0;
			RootNode.Tag = tempNode;
			LeftTree.Nodes.Add(RootNode);

			//------ query the sub classes------
			DataQuery.SysManagerService.SysManagerService DC = new DataQuery.SysManagerService.SysManagerService(); 
			DC.Url = WebServiceUrl+"/SysManagerService.asmx"; 

			DataSet ds;
			ds = DC.SelectSubPurview(6,PWD);
			foreach (DataRow row in ds.Tables["sp_select_SubPurview"].Rows) 
			{
				if (!row.IsNull(0)) 
				{
					tempNode = new NodeClass();
					tempNode.Id = int.Parse(row["PurviewId"].ToString().Trim());
					tempNode.Name = row["PurviewName"].ToString().Trim();
					tempNode.Type = 9;
					RootNode = new TreeNode();
					RootNode.Text = tempNode.Name;
					RootNode.ImageIndex = 0;
					RootNode.Tag = tempNode;
					// Children go under the root added above, so the tree is two levels deep.
					LeftTree.Nodes[0].Nodes.Add(RootNode);
				}
			}



		}


		/// <summary>
		/// Selecting the first child after the rebuild raises AfterSelect, which runs the
		/// unfiltered query for that purview. If the service returned no sub-purviews, nothing is
		/// selected and the right list stays empty because DisplayLeftList cleared it.
		/// </summary>
		private void DisplayRefresh()
		{
			DisplayLeftList();
			LeftTree.ExpandAll();
			if (LeftTree.Nodes.Count >0 && LeftTree.Nodes[0].Nodes.Count > 0)
			{
				LeftTree.SelectedNode= LeftTree.Nodes[0].Nodes[0];	
			}
		}

		private void JanitorFrm_Load(object sender, System.EventArgs e)
		{
			DisplayRefresh();
		}

		/// <summary>
		/// Selects the node under the pointer on any mouse button, so a right-click also changes
		/// the selection and reloads the list. Over empty space GetNodeAt returns null, which
		/// clears the selection.
		/// </summary>
		private void LeftTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode tempNode = LeftTree.GetNodeAt(new Point(e.X, e.Y));
			LeftTree.SelectedNode = tempNode;
		}


		/// <summary>
		/// Appends the records of the selected purview to the right list without clearing it, so
		/// callers clear it first. Empty text filters and a very wide time range are passed to the
		/// service. Each row becomes a ListViewItem whose Tag holds a NodeClass carrying the
		/// JanitorId, which DelItem_Click reads later. Sub-items are added in column-header order,
		/// so column j maps to sub-item j.
		/// </summary>
		private void DisplayQueryData()
		{
			if (LeftTree.SelectedNode == null)
			{
				return;
			}

			NodeClass myNode = new NodeClass();
			myNode = (NodeClass)LeftTree.SelectedNode.Tag;

			// The root carries no purview of its own, so selecting it leaves the list empty.
			if (myNode.Type == 0)
			{//the root node
				return;
			}


			DateTime BeginTime = DateTime.Parse("1900-01-01");
			DateTime EndTime = DateTime.Parse("3000-12-30");
		
			DataQuery.SysManagerService.SysManagerService SS = new DataQuery.SysManagerService.SysManagerService(); 
			SS.Url = WebServiceUrl+"/SysManagerService.asmx"; 
			
			int Purviewid = myNode.Id;
			DataSet ds1 = SS.SelectJanitorInfo(Purviewid,"","","","",BeginTime,EndTime,"",PWD);			
			foreach (DataRow row in ds1.Tables["sp_select_Janitor"].Rows) 
			{
				if (!row.IsNull(0)) 
				{
					NodeClass temp = new NodeClass();
					temp.Id = int.Parse(row["JanitorId"].ToString().Trim());
					temp.Name = row["StuNum"].ToString().Trim();
					temp.Type = 9;
					
					ListViewItem TempItem = new ListViewItem();
					TempItem.Tag = temp;
					TempItem.ImageIndex = 0;
					TempItem.Text = row["StuNum"].ToString().Trim();
					TempItem.SubItems.Add(row["StuName"].ToString().Trim());
					TempItem.SubItems.Add(row["Sex"].ToString().Trim());
					TempItem.SubItems.Add(row["DeptName"].ToString().Trim());
					TempItem.SubItems.Add(row["JobName"].ToString().Trim());
					TempItem.SubItems.Add(row["InTime"].ToString().Trim());
					TempItem.SubItems.Add(row["OutTime"].ToString().Trim());
					TempItem.SubItems.Add(row["UserName"].ToString().Trim());
					TempItem.SubItems.Add(row["MemoInfo"].ToString().Trim());
					RightList.Items.Add(TempItem);
				}
			}

		}


		/// <summary>
		/// Clears first because DisplayQueryData only appends.
		/// </summary>
		private void LeftTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (LeftTree.SelectedNode == null)
			{
				return;
			}
	
			RightList.Items.Clear();
			DisplayQueryData();
		
		}

		/// <summary>
		/// The four view items only switch RightList.View. RightimageList is set as both the large
		/// and the small image list, so icon views show the same image.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			RightList.View = View.LargeIcon; 
		
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			RightList.View = View.SmallIcon; 
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			RightList.View = View.List ;
		}

		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			RightList.View = View.Details ;
		}

		/// <summary>
		/// Buttons are told apart by their trimmed Text, so changing a caption in
		/// InitializeComponent also requires changing the matching string here.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if (e.Button.Text.Trim()  == "刷新")
			{
				DisplayRefresh();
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

		/// <summary>
		/// Sets the visibility of the five context menu items, in menu order.
		/// </summary>
		private void VisibleRightMenu(bool ViewI,bool ContinueI,bool PrintI,bool SaveAsI,bool DelI)
		{
			this.ViewItem.Visible = ViewI;
			this.ContinueItem.Visible = ContinueI;
			this.PrintItem.Visible = PrintI;
			this.SaveAsItem.Visible = SaveAsI;
			this.DelItem.Visible = DelI;
		
		}

		/// <summary>
		/// With rows selected, only export and delete are shown. With no rows selected, view,
		/// conditional query and print are shown instead.
		/// </summary>
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			if (RightList.SelectedItems.Count>0)
			{
				VisibleRightMenu(false,false,false,true,true);
			}
			else
			{
				VisibleRightMenu(true,true,true,false,false);
			}
		}

		/// <summary>
		/// Runs a filtered query. CardCondition2Frm collects the filter values, and if its
		/// ChooseResult is false the list is left untouched. Otherwise the list is cleared and
		/// refilled with the same row-to-item mapping as DisplayQueryData, under a wait cursor.
		/// There is no root check here, so on the root node the query uses Id 0.
		/// </summary>
		private void ContinueItem_Click(object sender, System.EventArgs e)
		{
			if (LeftTree.SelectedNode == null)
			{
				return;
			}
			
			NodeClass myNode = new NodeClass();
			myNode = (NodeClass)LeftTree.SelectedNode.Tag;			
			int Purviewid = myNode.Id;
	

			string v_StuNum="";
			string v_StuName="";
			string v_DeptName="";
			string v_JobName="";
			string v_OpName="";
			DateTime v_BeginTime;
			DateTime v_EndTime;
			CardCondition2Frm frm2 = new CardCondition2Frm();
			frm2.ShowDialog();
			if (frm2.ChooseResult == false)
			{
				return;
			}
			v_StuNum=frm2.StuNum;
			v_StuName=frm2.StuName;
			v_DeptName=frm2.DeptName;
			v_JobName=frm2.JobName;
			v_OpName=frm2.UserName;
			v_BeginTime=frm2.BeginTime;
			v_EndTime = frm2.EndTime;

            RightList.Items.Clear();
 
			this.Cursor = Cursors.WaitCursor;
			DataQuery.SysManagerService.SysManagerService SS = new DataQuery.SysManagerService.SysManagerService(); 
			SS.Url = WebServiceUrl+"/SysManagerService.asmx"; 
			DataSet ds1 = SS.SelectJanitorInfo(Purviewid,v_StuNum,v_StuName,v_DeptName,v_JobName,v_BeginTime,v_EndTime,v_OpName,PWD);			
			foreach (DataRow row in ds1.Tables["sp_select_Janitor"].Rows) 
			{
				if (!row.IsNull(0)) 
				{
					NodeClass temp = new NodeClass();
					temp.Id = int.Parse(row["JanitorId"].ToString().Trim());
					temp.Name = row["StuNum"].ToString().Trim();
					temp.Type = 9;
					
					ListViewItem TempItem = new ListViewItem();
					TempItem.Tag = temp;
					TempItem.ImageIndex = 0;
					TempItem.Text = row["StuNum"].ToString().Trim();
					TempItem.SubItems.Add(row["StuName"].ToString().Trim());
					TempItem.SubItems.Add(row["Sex"].ToString().Trim());
					TempItem.SubItems.Add(row["DeptName"].ToString().Trim());
					TempItem.SubItems.Add(row["JobName"].ToString().Trim());
					TempItem.SubItems.Add(row["InTime"].ToString().Trim());
					TempItem.SubItems.Add(row["OutTime"].ToString().Trim());
					TempItem.SubItems.Add(row["UserName"].ToString().Trim());
					TempItem.SubItems.Add(row["MemoInfo"].ToString().Trim());
					RightList.Items.Add(TempItem);
				}
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Writes only the selected rows to an indented XML file encoded as GB2312. Each row
		/// becomes an element named after the selected tree node's text. Inside it, each column
		/// becomes a child element named by the header text and holding the trimmed cell text. For
		/// example, two selected rows produce two row elements with nine children each.
		/// </summary>
		private void SaveAsItem_Click(object sender, System.EventArgs e)
		{
			int count = RightList.SelectedItems.Count;
			if (count < 1 || LeftTree.SelectedNode == null)
			{
				return;
			}

			string FileName = "JanitorData.xml";
			SaveFileDlg.FileName = FileName;
			if (SaveFileDlg.ShowDialog() == DialogResult.OK)
			{
				FileName = SaveFileDlg.FileName;		
			
				System.Xml.XmlTextWriter MyWriteXml = new XmlTextWriter(FileName,System.Text.Encoding.GetEncoding("GB2312"));  //GB2312
				MyWriteXml.Formatting = System.Xml.Formatting.Indented;
				MyWriteXml.WriteStartDocument();
				MyWriteXml.WriteStartElement("记录信息");
				
				// cc is nine here, and each item has nine cells (its Text plus eight sub-items),
				// so SubItems[j] stays in range.
				int cc = RightList.Columns.Count;
				for (int i=0;i<count;i++)
				{
					MyWriteXml.WriteStartElement(LeftTree.SelectedNode.Text);
					for (int j=0;j<cc;j++)
					{
						MyWriteXml.WriteElementString(RightList.Columns[j].Text.Trim(),RightList.SelectedItems[i].SubItems[j].Text.Trim());						
					}
					MyWriteXml.WriteEndElement();
				}

				
				MyWriteXml.WriteEndElement();
				MyWriteXml.WriteEndDocument(); 
				MyWriteXml.Flush();
				MyWriteXml.Close();
				
				MessageBox.Show(count.ToString().Trim() + "条记录数据已经保存到文件:"+FileName,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}				
			
		}

		/// <summary>
		/// Deletes the selected records on the server, then removes them from the list. Ids are
		/// copied into DelArray first because removing items changes SelectedItems while it is
		/// being read. Each Id is then matched against item Tags, and the first match is removed.
		/// The final message reports the number of rows selected.
		/// </summary>
		private void DelItem_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("确实要删除选中的记录数据吗?","系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			int mycount=RightList.SelectedItems.Count;
			int[] DelArray= new int[mycount];
			for (int i=0;i<mycount;i++)
			{
				NodeClass myNode = new NodeClass();
				myNode = (NodeClass)RightList.SelectedItems[i].Tag;
				DelArray[i] = myNode.Id;
			}


			DataQuery.SysManagerService.SysManagerService SS = new DataQuery.SysManagerService.SysManagerService(); 
			SS.Url = WebServiceUrl+"/SysManagerService.asmx"; 
			SS.DeleteJanitorInfo(DelArray,PWD);

			for (int i=0;i<mycount;i++)
			{
				for (int j=0;j<RightList.Items.Count;j++)
				{
					NodeClass myNode = new NodeClass();
					myNode = (NodeClass)RightList.Items[j].Tag;
					if (myNode.Id == DelArray[i])
					{
						RightList.Items[j].Remove();
						break;
					}
				}
			}


			MessageBox.Show("成功删除"+mycount.ToString().Trim()+"条记录数据.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

		}
		/// <summary>
		/// Returns Num spaces; a Num of zero or less gives an empty string.
		/// </summary>
		private string SpaceBlank(int Num)
		{
			string BlankStr="";
			for (int i=0;i<Num;i++)
			{
				BlankStr +=" ";
			}
			return BlankStr;

		}
		/// <summary>
		/// Builds one text line per list item from its nine cells, each followed by two spaces, and
		/// ends each line with CRLF. For example, cells "A" and "B" start a line as "A  B  ". The
		/// accumulated text goes to TextFilePrintDocument through a StringReader and is printed
		/// only if the print dialog returns OK.
		/// </summary>
		private void PrintItem_Click(object sender, System.EventArgs e)
		{
			int mycount = 2;
			string mystr="";
			for (int i=0;i<this.RightList.Items.Count;i++)
			{
				string PrintStr="";
				PrintStr = mystr
					+ RightList.Items[i].SubItems[0].Text.Trim()
					+ SpaceBlank(mycount)
					+ RightList.Items[i].SubItems[1].Text.Trim()
					+ SpaceBlank(mycount)
					+ RightList.Items[i].SubItems[2].Text.Trim()
					+ SpaceBlank(mycount)
					+ RightList.Items[i].SubItems[3].Text.Trim()
					+ SpaceBlank(mycount)
					+ RightList.Items[i].SubItems[4].Text.Trim()
					+ SpaceBlank(mycount)
					+ RightList.Items[i].SubItems[5].Text.Trim()
					+ SpaceBlank(mycount)
					+ RightList.Items[i].SubItems[6].Text.Trim()
					+ SpaceBlank(mycount)
					+ RightList.Items[i].SubItems[7].Text.Trim()
					+ SpaceBlank(mycount)
					+ RightList.Items[i].SubItems[8].Text.Trim()
					+ SpaceBlank(mycount)
					+ "\r\n";
				mystr = PrintStr;
				

			}
			


			System.IO.StringReader MyReader = new System.IO.StringReader(mystr);
			TextFilePrintDocument doc = new TextFilePrintDocument(MyReader, this.Font);
			if (this.storedPageSettings != null)
				doc.DefaultPageSettings = this.storedPageSettings;

			//----- 打印对象的属性-----//
			PrintDialog pd = new PrintDialog(); 
			pd.Document = doc; 
			DialogResult rs = pd.ShowDialog(); 
			if (rs == DialogResult.OK) 
				doc.Print();
			


		}

		private PageSettings storedPageSettings = null;


	}
}
