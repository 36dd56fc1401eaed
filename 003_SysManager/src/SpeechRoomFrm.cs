/*
 * Manages the seats of one speech room through the SysManagerService web service. On load it
 * builds a tree with a fixed root node and, under it, only the sub-purview rows whose trimmed name
 * equals the room name given to the constructor. Selecting such a node loads that room's seats
 * into the right-hand list. Context menus on the tree add, batch-add or clear seats and open
 * document management; menus on the list delete, rename, disable/restore or edit the memo of
 * seats. Every tree node and list item carries a NodeClass in its Tag, and its Type (0 root, 7
 * room, 10 seat) decides what each handler does.
 */
namespace SysManager
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;

	/// <summary>
	/// SpeechRoomFrm 的摘要说明。
	/// </summary>
	public class SpeechRoomFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ListView RightList;
		private System.Windows.Forms.TreeView LeftTree;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Base address of the server; each call appends "/SysManagerService.asmx" to it.
		/// </summary>
		private string WebServiceUrl;
		private System.Windows.Forms.ImageList LeftimageList;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.ContextMenu contextMenu2;
		private System.Windows.Forms.MenuItem DelItem;
		private System.Windows.Forms.MenuItem ReNameItem;
		private System.Windows.Forms.MenuItem MarkItem;
		private System.Windows.Forms.MenuItem AttrItem;
		private System.Windows.Forms.MenuItem AddOneItem;
		private System.Windows.Forms.MenuItem AddAllItem;
		private System.Windows.Forms.MenuItem ClearItem;
		private System.Windows.Forms.MenuItem DocItem;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ImageList imageList2;
		/// <summary>
		/// Passed unchanged as the last argument of every service call here and to the document
		/// form.
		/// </summary>
		private byte[] PWD;
		/// <summary>
		/// Compared, trimmed, with each PurviewName row so that only this room appears in the tree.
		/// </summary>
		private string CurRoomName;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="ServiceUrl">服务器通讯Url</param>
		/// <param name="RoomName">语音室名称</param>
		public SpeechRoomFrm(string ServiceUrl,byte[] pwd,string RoomName)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// These are read by the Load handler, so they must be set before the form is shown.
			WebServiceUrl=ServiceUrl;
			PWD=pwd;
			CurRoomName=RoomName;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed disposal releases the designer container; the base class handles the
			// rest either way.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SpeechRoomFrm));
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.LeftTree = new System.Windows.Forms.TreeView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.AddOneItem = new System.Windows.Forms.MenuItem();
			this.AddAllItem = new System.Windows.Forms.MenuItem();
			this.ClearItem = new System.Windows.Forms.MenuItem();
			this.DocItem = new System.Windows.Forms.MenuItem();
			this.LeftimageList = new System.Windows.Forms.ImageList(this.components);
			this.RightList = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.DelItem = new System.Windows.Forms.MenuItem();
			this.ReNameItem = new System.Windows.Forms.MenuItem();
			this.MarkItem = new System.Windows.Forms.MenuItem();
			this.AttrItem = new System.Windows.Forms.MenuItem();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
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
			this.toolBar1.ButtonSize = new System.Drawing.Size(35, 35);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(624, 25);
			this.toolBar1.TabIndex = 3;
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
			this.tabControl1.Size = new System.Drawing.Size(200, 388);
			this.tabControl1.TabIndex = 6;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.LeftTree});
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(192, 363);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "树";
			// 
			// LeftTree
			// 
			this.LeftTree.ContextMenu = this.contextMenu1;
			this.LeftTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LeftTree.HideSelection = false;
			this.LeftTree.ImageList = this.LeftimageList;
			this.LeftTree.Name = "LeftTree";
			this.LeftTree.Size = new System.Drawing.Size(192, 363);
			this.LeftTree.TabIndex = 0;
			this.LeftTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LeftTree_MouseDown);
			this.LeftTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.LeftTree_AfterSelect);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.AddOneItem,
																						 this.AddAllItem,
																						 this.ClearItem,
																						 this.DocItem});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// AddOneItem
			// 
			this.AddOneItem.Index = 0;
			this.AddOneItem.Text = "单座新增";
			this.AddOneItem.Click += new System.EventHandler(this.AddOneItem_Click);
			// 
			// AddAllItem
			// 
			this.AddAllItem.Index = 1;
			this.AddAllItem.Text = "批量新增";
			this.AddAllItem.Click += new System.EventHandler(this.AddAllItem_Click);
			// 
			// ClearItem
			// 
			this.ClearItem.Index = 2;
			this.ClearItem.Text = "清空座位";
			this.ClearItem.Click += new System.EventHandler(this.ClearItem_Click);
			// 
			// DocItem
			// 
			this.DocItem.Index = 3;
			this.DocItem.Text = "资料管理";
			this.DocItem.Click += new System.EventHandler(this.DocItem_Click);
			// 
			// LeftimageList
			// 
			this.LeftimageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.LeftimageList.ImageSize = new System.Drawing.Size(16, 16);
			this.LeftimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("LeftimageList.ImageStream")));
			this.LeftimageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// RightList
			// 
			this.RightList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.columnHeader1,
																						this.columnHeader3,
																						this.columnHeader2});
			this.RightList.ContextMenu = this.contextMenu2;
			this.RightList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RightList.FullRowSelect = true;
			this.RightList.GridLines = true;
			this.RightList.HideSelection = false;
			this.RightList.Location = new System.Drawing.Point(200, 25);
			this.RightList.Name = "RightList";
			this.RightList.Size = new System.Drawing.Size(424, 388);
			this.RightList.SmallImageList = this.imageList2;
			this.RightList.TabIndex = 7;
			this.RightList.View = System.Windows.Forms.View.Details;
			this.RightList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.RightList_AfterLabelEdit);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "座位名称";
			this.columnHeader1.Width = 130;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "状态";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "备注";
			this.columnHeader2.Width = 300;
			// 
			// contextMenu2
			// 
			this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.DelItem,
																						 this.ReNameItem,
																						 this.MarkItem,
																						 this.AttrItem});
			this.contextMenu2.Popup += new System.EventHandler(this.contextMenu2_Popup);
			// 
			// DelItem
			// 
			this.DelItem.Index = 0;
			this.DelItem.Text = "删除";
			this.DelItem.Click += new System.EventHandler(this.DelItem_Click);
			// 
			// ReNameItem
			// 
			this.ReNameItem.Index = 1;
			this.ReNameItem.Text = "重命名";
			this.ReNameItem.Click += new System.EventHandler(this.ReNameItem_Click);
			// 
			// MarkItem
			// 
			this.MarkItem.Index = 2;
			this.MarkItem.Text = "禁用/恢复";
			this.MarkItem.Click += new System.EventHandler(this.MarkItem_Click);
			// 
			// AttrItem
			// 
			this.AttrItem.Index = 3;
			this.AttrItem.Text = "备注信息";
			this.AttrItem.Click += new System.EventHandler(this.AttrItem_Click);
			// 
			// imageList2
			// 
			this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitter1.Location = new System.Drawing.Point(200, 25);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 388);
			this.splitter1.TabIndex = 8;
			this.splitter1.TabStop = false;
			// 
			// SpeechRoomFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(624, 413);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.splitter1,
																		  this.RightList,
																		  this.tabControl1,
																		  this.toolBar1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SpeechRoomFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "语音室管理";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.SpeechRoomFrm_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 显示左边树
		/// </summary>
		private void DisplayLeftList()
		{
			// Both views are cleared so a refresh never leaves seats of a room that no longer
			// appears in the tree.
			LeftTree.Nodes.Clear();
			RightList.Items.Clear();
			NodeClass tempNode=new NodeClass();
			// The root carries Id 0 and Type 0, which AfterSelect and contextMenu1_Popup treat as
			// "no room selected".
			tempNode.Id=0;
			tempNode.Name="语音室管理";
			tempNode.Type=0;
			TreeNode node=new TreeNode();
			node.Text="语音室管理";
			node.ImageIndex=0;
			node.SelectedImageIndex=0;
			node.Tag=tempNode;
			LeftTree.Nodes.Add(node);

			//从服务器中获得权限
			SysManager.SysManagerService.SysManagerService PurviewService=new SysManager.SysManagerService.SysManagerService();
			PurviewService.Url=WebServiceUrl+@"/SysManagerService.asmx";
			DataSet Ds=PurviewService.SelectSubPurview(3,PWD);//从服务器中获得子对象
			// Rows whose first column is null are skipped; any other row is kept only if its name
			// matches the current room.
			foreach(DataRow Dr in Ds.Tables["sp_select_SubPurview"].Rows)
			{					
				if(!Dr.IsNull(0))
				{
					// Names are trimmed on both sides, so "Room1 " and "Room1" match; several rows
					// with the same name each add their own child node.
					if(CurRoomName.Trim()==Dr["PurviewName"].ToString().Trim())
					{
						tempNode=new NodeClass();
						// int.Parse throws if PurviewId is not a plain integer, which aborts
						// building the tree.
						tempNode.Id=int.Parse(Dr["PurviewId"].ToString().Trim());
						tempNode.Name=Dr["PurviewName"].ToString().Trim();
						tempNode.Type=7;//如果是SubPurView
						node=new TreeNode();
						node.Text=tempNode.Name;
						node.ImageIndex=0;
						node.Tag=tempNode;
						LeftTree.Nodes[0].Nodes.Add(node);
					}
				}
			}
		}

		/// <summary>
		/// 刷新左边树
		/// </summary>
		private void DisplayRefresh()
		{
			// Rebuilds the tree, expands it and selects the first room, which raises AfterSelect
			// and fills the seat list.
			DisplayLeftList();
			LeftTree.ExpandAll();
			// With no matching room, nothing is selected and the seat list stays empty after the
			// clear in DisplayLeftList.
			if(LeftTree.Nodes[0].Nodes.Count>0)
			{
				LeftTree.SelectedNode=LeftTree.Nodes[0].Nodes[0];
			}
		}

		private void SpeechRoomFrm_Load(object sender, System.EventArgs e)
		{
			DisplayRefresh();		
		}
		/// <summary>
		/// LeftTree鼠标点击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LeftTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Right-clicking selects the node under the cursor so the context menu acts on it;
			// clicking empty space yields null and clears the selection, which the menu handlers
			// check.
			TreeNode node=LeftTree.GetNodeAt(e.X,e.Y); 
			LeftTree.SelectedNode=node;
		}

		/// <summary>
		/// 左边树移动事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LeftTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			NodeClass CurNodeClass= new NodeClass();
			try
			{
				// A null SelectedNode throws here and the catch simply ignores the selection
				// change.
				CurNodeClass= (NodeClass) LeftTree.SelectedNode.Tag;
			}
			catch 
			{
				return ;
			}
			switch(CurNodeClass.Type)
			{
				// Root node: no room, so the seat list is emptied.
				case 0:
					RightList.Items.Clear();
					break;
				case 7://子职权：座位
					// Loading seats calls the server synchronously, so the wait cursor covers the
					// blocking call.
					this.Cursor=Cursors.WaitCursor;
					DisplaySpeechSeats(CurNodeClass.Id);
					this.Cursor=Cursors.Default;
					break;
			}
		}

		/// <summary>
		/// 显示语音室座位
		/// </summary>
		/// <param name="PurviewId">职权Id</param>
		public void DisplaySpeechSeats(int PurviewId)
		{
			// Rebuilds the list from the server; each seat becomes a Type 10 NodeClass whose
			// SecondType holds the row's DelMark.
			RightList.Items.Clear();
			NodeClass SeatNodeClass;
			SysManager.SysManagerService.SysManagerService SeatService=new SysManager.SysManagerService.SysManagerService();
			SeatService.Url=WebServiceUrl+@"/SysManagerService.asmx";
			DataSet Ds=SeatService.SelectSpeechSeatInfo(PurviewId,PWD);
			foreach(DataRow Dr in Ds.Tables["sp_select_SpeechSeat"].Rows)
			{
				if(!Dr.IsNull(0))
				{
					SeatNodeClass =new NodeClass();
					SeatNodeClass.Name=Dr["Name"].ToString().Trim();
					SeatNodeClass.Id=int.Parse(Dr["SpeechId"].ToString().Trim());
					SeatNodeClass.Type=10;
					SeatNodeClass.SecondType=int.Parse(Dr["DelMark"].ToString().Trim());
					ListViewItem item=new ListViewItem();
					int DelMark=int.Parse(Dr["DelMark"].ToString().Trim());
					string MarkStr="";
					// DelMark 0 shows "正常" with image 0; any other value, for example 2, shows
					// "禁用" with image 1.
					if(DelMark==0)
					{
						MarkStr="正常";
					}
					else
					{
						MarkStr="禁用";
					}
					// The item text occupies SubItems[0], so status lands at index 1 and the
					// description at index 2, matching the column order; MarkItem_Click and
					// AttrItem_Click rely on those indexes.
					item.SubItems.Add(MarkStr);
					item.SubItems.Add(Dr["Description"].ToString().Trim());				
					item.Text=SeatNodeClass.Name;
					item.Tag=SeatNodeClass;
					if(SeatNodeClass.SecondType==0)
					{
						item.ImageIndex=0;
						item.StateImageIndex=0;
					}
					else
					{
						item.ImageIndex=1;
						item.StateImageIndex=1;
					}
					RightList.Items.Add(item);
				}
			}
		}
		/// <summary>
		/// 单个新增座位
		/// </summary>
		/// <param name="PurviewId">职权Id</param>
		/// <returns>true:新增成功；false：新增失败</returns>
		private bool AddOneSpeechSeat(int PurviewId)
		{
			// The service returns the new seat's Id; 0 is treated as failure and nothing is added
			// to the list.
			bool ReVal=true;
			SysManager.SysManagerService.SysManagerService PurviewService=new SysManager.SysManagerService.SysManagerService();
			PurviewService.Url=WebServiceUrl+@"/SysManagerService.asmx";
			int ReturnInt=PurviewService.InsertOneSpeechSeatInfo(PurviewId,"新增座位","",PWD);
			if(ReturnInt==0)
			{
				ReVal=false;
			}
			else
			{
				// SecondType is not assigned here, unlike in DisplaySpeechSeats.
				NodeClass SeatNodeClass=new NodeClass();
				SeatNodeClass.Name="新增座位";
				SeatNodeClass.Id=ReturnInt;
				SeatNodeClass.Type=10;
				ListViewItem item=new ListViewItem();
				item.Text=SeatNodeClass.Name;
				item.Tag=SeatNodeClass;
				item.ImageIndex=0;
				RightList.Items.Add(item);
				RightList.Focus();
				// The new item is focused and selected so the BeginEdit below applies to it.
				RightList.Items[RightList.Items.Count-1].Focused = true;
				RightList.Items[RightList.Items.Count-1].Selected = true;
				// Status and memo subitems are added after the item so indexes 1 and 2 line up
				// with the columns.
				RightList.Items[RightList.Items.Count-1].SubItems.Add("正常");
				RightList.Items[RightList.Items.Count-1].SubItems.Add("");
				// LabelEdit must be on for BeginEdit to work; RightList_AfterLabelEdit turns it
				// off again and sends the chosen name to the server.
				RightList.LabelEdit=true;
				if(RightList.SelectedItems.Count>0)
				{
					RightList.SelectedItems[RightList.SelectedItems.Count-1].BeginEdit();	
				}
				ReVal=true;
			}
			return ReVal;
		}
		private void AddOneItem_Click(object sender, System.EventArgs e)
		{
			NodeClass CurNodeClass= new NodeClass();
			try
			{
				CurNodeClass= (NodeClass) LeftTree.SelectedNode.Tag;
			}
			catch 
			{
				return ;
			}
			// Only a room node (Type 7) can take a new seat; the root and anything else are
			// ignored.
			switch(CurNodeClass.Type)
			{
				case 7://子职权：座位
					bool ReVal=AddOneSpeechSeat(CurNodeClass.Id);
					if(!ReVal)
					{
						MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
						return ;
					}
					break;
				default:
					return ;
			}
		}

		private void ReNameItem_Click(object sender, System.EventArgs e)
		{
			// Edits the last selected item; contextMenu2_Popup only enables this entry when
			// exactly one item is selected.
			if(RightList.SelectedItems.Count>0)
			{
				RightList.LabelEdit=true;
				RightList.SelectedItems[RightList.SelectedItems.Count-1].BeginEdit();
			}
		}
		/// <summary>
		/// 重命名右边选中的座位
		/// </summary>
		/// <param name="Newtxt">新名称</param>
		private void RightListNameControl(string Newtxt)
		{			
			NodeClass CurNodeClass= new NodeClass();
			// The local PurviewId actually holds the seat's Id taken from the item's Tag.
			CurNodeClass=(NodeClass ) RightList.SelectedItems[RightList.SelectedItems.Count-1].Tag;
			int PurviewId=CurNodeClass.Id;
			SysManager.SysManagerService.SysManagerService SeatService=new SysManager.SysManagerService.SysManagerService();
			SeatService.Url=WebServiceUrl+@"/SysManagerService.asmx";
			SeatService.ReNameSpeechSeatName(PurviewId,Newtxt,PWD);
		}

		private void RightList_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			try
			{
				// When the user cancels without changing the text, e.Label is null, Trim throws
				// and the catch cancels the edit.
				string oldlabel=RightList.Items[e.Item].Text;
				string newlabel=e.Label.Trim();
				// A blank or all-space name is rejected and the old text stays; an unchanged name
				// makes no server call.
				if(newlabel.Length==0)
				{
					e.CancelEdit=true;
				}
				else
					if(oldlabel!=newlabel)
				{
					RightListNameControl(newlabel);
				}
			}
			catch
			{
				e.CancelEdit=true;
			}
			// Editing is switched off after every edit, so labels change only through the rename
			// and add paths.
			RightList.LabelEdit=false;
		}

		/// <summary>
		/// 批量添加语音室座位
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AddAllItem_Click(object sender, System.EventArgs e)
		{
			if(LeftTree.SelectedNode==null)
			{
				return ;
			}
			NodeClass CurNodeClass= new NodeClass();
			// The root node is not filtered out here; contextMenu1_Popup hides this entry when the
			// root is selected.
			CurNodeClass= (NodeClass) LeftTree.SelectedNode.Tag;
			int PurviewId=CurNodeClass.Id;
			AddSpeechSeatFrm newFrm=new AddSpeechSeatFrm();
			newFrm.ShowDialog();
			if(newFrm.IsAbort)
				return;
			int Nums=newFrm.Nums;
			int BeginNum=newFrm.BeginNum;
			string MarkStr=newFrm.MarkStr;
			SysManager.SysManagerService.SysManagerService PurviewService=new SysManager.SysManagerService.SysManagerService();
			PurviewService.Url=WebServiceUrl+@"/SysManagerService.asmx";
			// Creates Nums seats numbered from BeginNum, e.g. MarkStr "A", BeginNum 5, Nums 3
			// gives "A5", "A6", "A7"; Nums of 0 or less adds none.
			for(int i=BeginNum;i<BeginNum+Nums;i++)
			{
				int ReturnInt=PurviewService.InsertOneSpeechSeatInfo(PurviewId,MarkStr+i.ToString().Trim(),"",PWD);
				CurNodeClass=new NodeClass();
				CurNodeClass.Name=MarkStr+i.ToString().Trim();
				// The Id returned by the service becomes the item's Id, used later by delete,
				// rename and mark.
				CurNodeClass.Id=ReturnInt;
				CurNodeClass.Type=10;
				ListViewItem item=new ListViewItem();
				item.Text=CurNodeClass.Name;
				item.Tag=CurNodeClass;
				item.ImageIndex=0;
				RightList.Items.Add(item);
				RightList.Focus();
				RightList.Items[RightList.Items.Count-1].Focused = true;
				RightList.Items[RightList.Items.Count-1].Selected = true;
				RightList.Items[RightList.Items.Count-1].SubItems.Add("正常");
				RightList.Items[RightList.Items.Count-1].SubItems.Add("");
			}
		}
		/// <summary>
		/// 清空座位
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ClearItem_Click(object sender, System.EventArgs e)
		{
			// Button2 makes "No" the default answer.
			if(MessageBox.Show("确实要清空该语音室下的全部座位吗？","系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.No)
			{
				return ;
			}
			SysManager.SysManagerService.SysManagerService DeleteService=new SysManager.SysManagerService.SysManagerService();
			DeleteService.Url=WebServiceUrl+@"/SysManagerService.asmx";
			// Collects the Ids of every seat currently shown, i.e. the room selected in the tree,
			// and sends them in one delete call.
			int TotalCount=RightList.Items.Count;
			int[] Ids=new int[TotalCount];
			for(int i=0;i<TotalCount;i++)
			{
				NodeClass CurNodeClass= new NodeClass();
				CurNodeClass=(NodeClass ) RightList.Items[i].Tag;
				Ids[i]=CurNodeClass.Id;
			}		
			DeleteService.DeleteSpeechSeatInfo(Ids,PWD);
			// The list is cleared whatever the service returned.
			RightList.Items.Clear();
		}
		/// <summary>
		/// 删除语音室座位
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DelItem_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("确实要删除选中的座位信息吗？","系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.No)
			{
				return ;
			}
			SysManager.SysManagerService.SysManagerService DeleteService=new SysManager.SysManagerService.SysManagerService();
			DeleteService.Url=WebServiceUrl+@"/SysManagerService.asmx";
			// Only selected items are sent; the returned array is read as parallel to Ids.
			int TotalCount=RightList.SelectedItems.Count;
			int[] Ids=new int[TotalCount];
			for(int i=0;i<TotalCount;i++)
			{
				NodeClass CurNodeClass= new NodeClass();
				CurNodeClass=(NodeClass ) RightList.SelectedItems[i].Tag;
				Ids[i]=CurNodeClass.Id;
			}	
			// Starts at -1 so the first increment gives index 0 for the first result.
			int Count=-1;
			int[] ReturnVal=DeleteService.DeleteSpeechSeatInfo(Ids,PWD);
			foreach(int ReVal in ReturnVal)
			{
				Count++;
				// A nonzero result means that seat was deleted; e.g. Ids {12,15} with results
				// {1,0} removes only seat 12 from the list.
				if(ReVal!=0)
				{
					//删除右边listview项
					for(int i=0;i<RightList.Items.Count;i++)
					{
						NodeClass CurNodeClass= new NodeClass();
						CurNodeClass=(NodeClass ) RightList.Items[i].Tag;
						if(CurNodeClass.Id==Ids[Count])//如果找到该项
						{
							// Removing shifts later items, so the search stops at the first match.
							RightList.Items[i].Remove();//从列表中移去这个元素
							break;
						}						
					}		
				}
			}
		}
		/// <summary>
		/// 禁用/恢复座位
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MarkItem_Click(object sender, System.EventArgs e)
		{
			if(RightList.SelectedItems.Count<=0)
			{
				return ;
			}
			if(MessageBox.Show("确实要禁用\\恢复选中的座位信息吗？","系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.No)
			{
				return ;
			}
			// Each selected seat gets its opposite mark: SecondType 0 sends 2 (disable), any other
			// value sends 0 (restore).
			int TotalNum=RightList.SelectedItems.Count;
			int[] Ids=new int[TotalNum];
			int[] MarkVal=new int[TotalNum];
			int[] returnVal=new int[TotalNum];
			for(int i=0;i<TotalNum;i++)
			{
				NodeClass CurNode=new NodeClass();
				CurNode=(NodeClass)RightList.SelectedItems[i].Tag;
				Ids[i]=CurNode.Id;
				if(CurNode.SecondType==0)
				{
					MarkVal[i]=2;
				}
				else
				{
					MarkVal[i]=0;
				}
			}
			SysManager.SysManagerService.SysManagerService MarkService=new SysManager.SysManagerService.SysManagerService();
			MarkService.Url=WebServiceUrl+@"/SysManagerService.asmx";
			returnVal=MarkService.MarkSpeechSeatInfo(Ids,MarkVal,PWD);
			//判断库表执行情况
			string ErrInfo="";
			int ErrCount=0;
			for(int i=0;i<TotalNum;i++)
			{
				// A result below 1 counts as a failure; failed seat names are collected separated
				// by "、" for the message.
				if(returnVal[i]<1)
				{
					try
					{							
						ErrCount++;
						ErrInfo+=RightList.SelectedItems[i].Text+"、";
					}
					catch
					{
					}
				}
			}
			// The list is updated only when every seat succeeded; after any failure no item
			// changes, including those the server did change.
			if(ErrCount==0)
			{
				for(int i=0;i<TotalNum;i++)
				{						
					//界面显示控制						
					for(int j=0;j<RightList.Items.Count;j++)
					{								
						NodeClass CurNodeClass=new NodeClass();
						CurNodeClass=(NodeClass)RightList.Items[j].Tag;
						if(CurNodeClass.Id==Ids[i])
						{
							// Flips icon, status text (SubItems[1]) and SecondType together so the
							// next toggle sends the opposite mark.
							if(CurNodeClass.SecondType==0)
							{
								RightList.Items[j].ImageIndex=1;
								RightList.Items[j].StateImageIndex=1;
								RightList.Items[j].SubItems[1].Text="禁用";
								CurNodeClass.SecondType=2;
							}
							else
							{
								RightList.Items[j].ImageIndex=0;
								RightList.Items[j].StateImageIndex=0;
								RightList.Items[j].SubItems[1].Text="正常";
								CurNodeClass.SecondType=0;
							}
							RightList.Items[j].Tag=CurNodeClass;								
							break;
						}										
					}
				}
			}
			else
			{
				MessageBox.Show("后台处理错误,如下座位信息未禁用\\恢复,请稍侯再试:\r\n"+ErrInfo,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}								
			
		}
		/// <summary>
		/// 修改座位备注信息
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AttrItem_Click(object sender, System.EventArgs e)
		{
			// Acts on the first selected item; the menu entry is enabled only for a single
			// selection.
			if(RightList.SelectedItems.Count<1)
			{
				return ;
			}
			SpeechSeatDetailFrm newFrm=new SpeechSeatDetailFrm();
			// The dialog starts with the current memo from SubItems[2].
			newFrm.MemoInfotxt.Text=RightList.SelectedItems[0].SubItems[2].Text.Trim();
			newFrm.ShowDialog();
			string MemoStr=newFrm.MemoStr;
			if(!newFrm.IsAbort)
			{
				SysManager.SysManagerService.SysManagerService SeatService=new SysManager.SysManagerService.SysManagerService();
				SeatService.Url=WebServiceUrl+@"/SysManagerService.asmx";
				NodeClass CurNode=new NodeClass();
				CurNode=(NodeClass)RightList.SelectedItems[0].Tag;
				int ReVal=SeatService.UpdateSpeechSeatInfo(CurNode.Id,MemoStr,PWD);
				// The list text changes only when the server reports a positive result.
				if(ReVal>0)
				{
					RightList.SelectedItems[0].SubItems[2].Text=MemoStr;
				}
			}
		}

		private void contextMenu2_Popup(object sender, System.EventArgs e)
		{
			// Rename and memo need exactly one item; delete and disable/restore stay enabled for
			// any selection.
			if(RightList.SelectedItems.Count==1)
			{
				ReNameItem.Enabled=true;
				AttrItem.Enabled=true;
			}
			else
			{
				ReNameItem.Enabled=false;
				AttrItem.Enabled=false;
			}
		}
		/// <summary>
		/// 管理语音室下属查询项的资料
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DocItem_Click(object sender, System.EventArgs e)
		{
			if(LeftTree.SelectedNode==null)
			{
				return ;
			}
			//得到选中的语音室查询项ID
			NodeClass CurNodeClass= new NodeClass();
			CurNodeClass= (NodeClass) LeftTree.SelectedNode.Tag;
			int PurviewId=CurNodeClass.Id;
			// Opens the document form for the selected room's Id with the same server address and
			// PWD bytes.
			SpeechDocInfoFrm newFrm=new SpeechDocInfoFrm(WebServiceUrl,PWD,PurviewId);
			newFrm.Text=LeftTree.SelectedNode.Text.Trim()+"资料管理";
			newFrm.ShowDialog();
		}


		/// <summary>
		/// 工具条事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Dispatch depends on the button captions, so changing a button's Text disables its
			// action.
			switch(e.Button.Text)
			{
				case "展开":
					LeftTree.ExpandAll();			
					break;
				case "收起":
					LeftTree.CollapseAll();
					break;
				case "刷新":
					// Refresh rebuilds the tree from the server and reselects the first room.
					DisplayRefresh();					
					break;
				default:
					break;
			}
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			// With no node selected, the items keep whatever visibility the previous popup left.
			if(LeftTree.SelectedNode==null)
			{
				return ;
			}
			NodeClass CurNodeClass= new NodeClass();
			CurNodeClass= (NodeClass) LeftTree.SelectedNode.Tag;
			// The root has no room, so all four room actions are hidden for it.
			if(CurNodeClass.Type==0)
			{
				AddOneItem.Visible=false;
				AddAllItem.Visible=false;
				ClearItem.Visible=false;
				DocItem.Visible=false;
			}
			else
			{
				AddOneItem.Visible=true;
				AddAllItem.Visible=true;
				ClearItem.Visible=true;
				DocItem.Visible=true;
			}
		}
	}
}
