/*
 * Manages the seats of one room through a SOAP web service. On load it builds a tree with a fixed
 * root and, under it, only the sub-purview rows whose PurviewName matches the room name given to
 * the constructor. Selecting a child node fetches its seats into the right-hand list, where each
 * item's Tag holds a NodeClass with the seat id and its DelMark value in SecondType. Context-menu
 * handlers add, rename, delete, disable/restore and annotate seats by calling the service with the
 * shared URL and PWD, then patch the list in place instead of reloading it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using SysManager.SysManagerService;

namespace SysManager
{
	public class VidioRoomFrm : System.Windows.Forms.Form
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
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Base address only; every service call appends "/SysManagerService.asmx" to it before
		/// use.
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
		/// Passed unchanged as the last argument of every service call and on to SpeechDocInfoFrm.
		/// </summary>
		private byte[] PWD;
		/// <summary>
		/// Compared with each PurviewName after trimming both sides, so it decides which tree child
		/// nodes appear.
		/// </summary>
		private string CurRoomName;

		public VidioRoomFrm(string ServiceUrl,byte[] pwd,string RoomName)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// These fields are first read in the Load handler, which runs after construction, so
			// setting them after InitializeComponent is in time.
			this.WebServiceUrl=ServiceUrl;
			this.PWD=pwd;
			this.CurRoomName=RoomName;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VidioRoomFrm));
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
			this.LeftTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.LeftTree_AfterSelect);
			this.LeftTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LeftTree_MouseDown);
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
			// VidioRoomFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(624, 413);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.splitter1,
																		  this.RightList,
																		  this.tabControl1,
																		  this.toolBar1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "VidioRoomFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "录像厅管理";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.SpeechRoomFrm_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	
		/// <summary>
		/// 显示树结构
		/// </summary>
		private void DisplayLeftList()
		{
			// Both controls are cleared because the list content belongs to the old tree
			// selection.
			this.LeftTree.Nodes.Clear();
			this.RightList.Items.Clear();

			// Type 0 marks the root; AfterSelect clears the list for it and contextMenu1_Popup
			// hides every tree menu item for it.
			NodeClass TopNodeClass=new NodeClass();
			TopNodeClass.Id=0;
			TopNodeClass.Name="录像厅管理";
			TopNodeClass.Type=0;
			System.Windows.Forms.TreeNode topNode=new System.Windows.Forms.TreeNode();
			topNode.Text="录像厅管理";
			topNode.ImageIndex=0;
			topNode.SelectedImageIndex=0;
			topNode.Tag=TopNodeClass;
			this.LeftTree.Nodes.Add(topNode);

			//从数据库加载子权限列表
			SysManagerService.SysManagerService SubPurviewws=new SysManager.SysManagerService.SysManagerService();
			SubPurviewws.Url=WebServiceUrl+"/SysManagerService.asmx";
			// The result must contain a table named "sp_select_SubPurview"; its rows are filtered
			// below.
			System.Data.DataSet SubPurviewds=SubPurviewws.SelectSubPurview(4,this.PWD);

			foreach(System.Data.DataRow rr in SubPurviewds.Tables["sp_select_SubPurview"].Rows)
			{
				// Rows whose first column is null are skipped.
				if(rr.IsNull(0))
				{continue;}

				//比较录像厅名称
				if(this.CurRoomName.Trim()!=rr["PurviewName"].ToString().Trim())
				{
					continue;
				}

				NodeClass Purviewnc=new NodeClass();
				// int.Parse throws on a non-numeric id, and nothing here catches it.
				Purviewnc.Id=int.Parse(rr["PurviewId"].ToString().Trim());
				Purviewnc.Name=rr["PurviewName"].ToString().Trim();
				Purviewnc.Type=7;//语音室
				System.Windows.Forms.TreeNode Purviewnode=new System.Windows.Forms.TreeNode();
				Purviewnode.Text=Purviewnc.Name;
				Purviewnode.ImageIndex=0;
				Purviewnode.Tag=Purviewnc;
				this.LeftTree.Nodes[0].Nodes.Add(Purviewnode);

			}
		}


		/// <summary>
		/// Setting SelectedNode raises AfterSelect, so a refresh also reloads the seat list of the
		/// first matching room.
		/// </summary>
		private void DisplayRefresh()
		{
			DisplayLeftList();
			this.LeftTree.ExpandAll();
			if(this.LeftTree.Nodes[0].Nodes.Count>0)
			{
				this.LeftTree.SelectedNode=this.LeftTree.Nodes[0].Nodes[0];
			}
		}

		//显示所有一级权限的子权限
		private void SpeechRoomFrm_Load(object sender, System.EventArgs e)
		{
			DisplayRefresh();
		}

		private void LeftTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Windows.Forms.TreeNode theNode;
			// GetNodeAt returns null over empty space, clearing the selection; selecting on mouse
			// down makes the context menu act on the node under the cursor.
			theNode=this.LeftTree.GetNodeAt(new Point(e.X,e.Y));
			this.LeftTree.SelectedNode=theNode;
		}

		/// <summary>
		/// 查询某一语音室下的所有语音座位并显示
		/// </summary>
		/// <param name="PurviewId"></param>
		public void DisplaySpeechSeats(int PurviewId)
		{
			// Columns are name, status, remark, matching the Columns order; the two sub-items
			// added below fill status and remark in that order.
			this.RightList.Items.Clear();
			SysManagerService.SysManagerService SpeechSeatws=new SysManager.SysManagerService.SysManagerService();
			SpeechSeatws.Url=WebServiceUrl+"/SysManagerService.asmx";
			System.Data.DataSet SpeechSeatds=SpeechSeatws.SelectSpeechSeatInfo(PurviewId,this.PWD);

			foreach(System.Data.DataRow rr in SpeechSeatds.Tables["sp_select_SpeechSeat"].Rows)
			{
				if(rr.IsNull(0))
				{continue;}

				NodeClass SpeechSeatnc=new NodeClass();
				SpeechSeatnc.Name=rr["Name"].ToString().Trim();
				SpeechSeatnc.Id=int.Parse(rr["SpeechId"].ToString().Trim());
				SpeechSeatnc.Type=10;//语音座位类型
				// Keeping DelMark in SecondType lets MarkItem_Click toggle a seat without fetching
				// it again.
				SpeechSeatnc.SecondType=int.Parse(rr["DelMark"].ToString().Trim());
				System.Windows.Forms.ListViewItem Item=new ListViewItem();
				int markinfo=int.Parse(rr["DelMark"].ToString().Trim());
				string MarkInfostr="";
				// DelMark 0 shows "正常" with image 0; any other value, e.g. 2, shows "禁用" with
				// image 1.
				if(markinfo==0)
				{
					MarkInfostr="正常";
				}
				else
				{
					MarkInfostr="禁用";
				}
				Item.SubItems.Add(MarkInfostr);
				Item.SubItems.Add(rr["Description"].ToString().Trim());
				Item.Text=SpeechSeatnc.Name;
				Item.Tag=SpeechSeatnc;
				if(SpeechSeatnc.SecondType==0)
				{Item.ImageIndex=0;Item.StateImageIndex=0;}
				else
				{Item.ImageIndex=1;Item.StateImageIndex=1;}
				this.RightList.Items.Add(Item);
			}
		}

		private void LeftTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			NodeClass Curnc=new NodeClass();
			// A null selection or a Tag that is not a NodeClass throws inside the try and the
			// handler returns quietly.
			try
			{
				Curnc=(NodeClass)this.LeftTree.SelectedNode.Tag;
			}
			catch
			{return;}
			int Curtype=Curnc.Type;
			//根据数据类型的不同加载表中不同的数据
			switch(Curtype)
			{
				// Types other than 0 and 7 leave the list as it is.
				case 0:
					//根节点
					this.RightList.Items.Clear();
					break;
				case 7:
					//语音室
					this.Cursor=Cursors.WaitCursor;
					DisplaySpeechSeats(Curnc.Id);
					this.Cursor=Cursors.Default;
					break;
					
			}
		}


		/// <summary>
		/// 添加一个座位
		/// </summary>
		/// <param name="PurviewId"></param>
		private bool AddOneSpeechSeat(int PurviewId)
		{

			bool result=true;
			SysManagerService.SysManagerService AddOneSpeechSeatws=new SysManager.SysManagerService.SysManagerService();
			AddOneSpeechSeatws.Url=WebServiceUrl+"/SysManagerService.asmx";

			// The service returns the new seat id; 0 is treated as failure and nothing is added to
			// the list.
			int SpeechSeatId=AddOneSpeechSeatws.InsertOneSpeechSeatInfo(PurviewId,"新增座位","",this.PWD);

			if(SpeechSeatId==0)
			{
				result=false;
				return result;
			}

			NodeClass Speechnc=new NodeClass();
			Speechnc.Name="新增座位";
			Speechnc.Id=SpeechSeatId;
			Speechnc.Type=10;
			System.Windows.Forms.ListViewItem Listitem=new System.Windows.Forms.ListViewItem();
			Listitem.Text=Speechnc.Name;
			Listitem.Tag=Speechnc;
			Listitem.ImageIndex=0;
			// The new item is selected and put into label edit so the user can name it at once;
			// RightList_AfterLabelEdit then saves the name and turns LabelEdit off again.
			this.RightList.Items.Add(Listitem);
			this.RightList.Focus();
			this.RightList.Items[this.RightList.Items.Count-1].Focused=true;
			this.RightList.Items[this.RightList.Items.Count-1].Selected=true;
			// Status and remark sub-items are appended after the item is in the list, giving "正常"
			// and an empty remark.
			this.RightList.Items[this.RightList.Items.Count-1].SubItems.Add("正常");
			this.RightList.Items[this.RightList.Items.Count-1].SubItems.Add("");
			this.RightList.LabelEdit=true;
			if(this.RightList.SelectedItems.Count>0)
			{
				this.RightList.SelectedItems[this.RightList.
					SelectedItems.Count-1].BeginEdit();
			}
			result=true;


			return result;
		}

		//单座新增
		private void AddOneItem_Click(object sender, System.EventArgs e)
		{
			NodeClass CurNc=new NodeClass();
			try
			{
				CurNc=(NodeClass)this.LeftTree.SelectedNode.Tag;
			}
			catch
			{
				return;
			}
			bool ss;
			// Only Type 7 nodes add a seat; the root does nothing.
			switch(CurNc.Type)
			{
					//语音室节点
				case 7:
					ss=AddOneSpeechSeat(CurNc.Id);
					if(!ss)
					{
						MessageBox.Show("后台处理错误,请稍候再试.","系统提示",
							MessageBoxButtons.OK,MessageBoxIcon.Error);
						return;
					}
					break;
				}
		}


		//点击重命名
		private void ReNameItem_Click(object sender, System.EventArgs e)
		{
			// Edits the last selected item; contextMenu2_Popup enables this item only when exactly
			// one is selected.
			if(this.RightList.SelectedItems.Count>0)
			{
				this.RightList.LabelEdit=true;
				this.RightList.SelectedItems[this.RightList.
					SelectedItems.Count-1].BeginEdit();
			}
		}


		//实际重命名的DB操作
		private void RightListNameControl(string Newtxt)
		{
			NodeClass Curnc=new NodeClass();
			// Takes the last selected item, the same one ReNameItem_Click or AddOneSpeechSeat put
			// into edit.
			Curnc=(NodeClass)this.RightList.SelectedItems[this.RightList.
				SelectedItems.Count-1].Tag;
			int CurId=Curnc.Id;

			//调用服务器函数更新
			SysManagerService.SysManagerService ReNameSpeechSeatws=new SysManager.
				SysManagerService.SysManagerService();
			ReNameSpeechSeatws.Url=WebServiceUrl+"/SysManagerService.asmx";
			ReNameSpeechSeatws.ReNameSpeechSeatName(CurId,Newtxt,this.PWD);

		}

		//重命名改变后的操作
		private void RightList_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			try
			{
				string oldtxt=e.Item.ToString();
				// When the user leaves the edit without changing the text, e.Label is null, Trim
				// throws, and the catch cancels the edit.
				string Newtxt=e.Label.Trim();
				if(Newtxt.Length==0)
				{
					// An empty or all-space name is rejected and the label reverts.
					e.CancelEdit=true;
				}
				else
				{
					if(oldtxt!=Newtxt)
					{
						RightListNameControl(Newtxt);
					}
				}
			}
			catch{e.CancelEdit=true;}
			// LabelEdit is switched off after every edit, so labels can be edited only through the
			// rename item or a newly added seat.
			this.RightList.LabelEdit=false;
		}

		//批量新增
		private void AddAllItem_Click(object sender, System.EventArgs e)
		{
			if(this.LeftTree.SelectedNode==null)
			{
				return;
			}

			//當前樹節點
			NodeClass CurNc=new NodeClass();
			CurNc=(NodeClass)this.LeftTree.SelectedNode.Tag;
			int PurviewId=CurNc.Id;

			// Modal dialog; its IsAbort, Nums, BeginNum and MarkStr are read only after it closes.
			AddSpeechSeatFrm AddSpeechSeatfr=new AddSpeechSeatFrm();
			AddSpeechSeatfr.ShowDialog();
			if(AddSpeechSeatfr.IsAbort)
				return;
			int Nums=AddSpeechSeatfr.Nums;
			int BeginNum=AddSpeechSeatfr.BeginNum;
			string MarkStr=AddSpeechSeatfr.MarkStr;

			SysManager.SysManagerService.SysManagerService AddSpeechSeatws=
				new SysManager.SysManagerService.SysManagerService();
			AddSpeechSeatws.Url=WebServiceUrl+"/SysManagerService.asmx";

			int SpeechSeatId;
			// Names run from BeginNum to BeginNum+Nums-1 with MarkStr as prefix: BeginNum 5, Nums
			// 3, MarkStr "A" gives A5, A6, A7. Nums of 0 or less makes no calls.
			for(int i=BeginNum;i<BeginNum+Nums;i++)
			{
				// One service call per seat; each new item is appended with the returned id and
				// the same default sub-items as a single add.
				SpeechSeatId=AddSpeechSeatws.InsertOneSpeechSeatInfo(PurviewId,MarkStr
					+i.ToString().Trim(),"",this.PWD);

				CurNc=new NodeClass();
				CurNc.Name=MarkStr+i.ToString().Trim();
				CurNc.Id=SpeechSeatId;
				CurNc.Type=10;
				System.Windows.Forms.ListViewItem Listitem=new System.Windows.Forms.ListViewItem();
				Listitem.Text=CurNc.Name;
				Listitem.Tag=CurNc;
				Listitem.ImageIndex=0;
				this.RightList.Items.Add(Listitem);
				this.RightList.Focus();
				this.RightList.Items[this.RightList.Items.Count-1].Focused=true;
				this.RightList.Items[this.RightList.Items.Count-1].Selected=true;
				this.RightList.Items[this.RightList.Items.Count-1].SubItems.Add("正常");
				this.RightList.Items[this.RightList.Items.Count-1].SubItems.Add("");
			}
		}

		//清空该语音室下的全部座位
		private void ClearItem_Click(object sender, System.EventArgs e)
		{
			DialogResult result;
			// Button2 is the default, so pressing Enter answers No.
			result=MessageBox.Show("确实要清空该语音室下的全部座位吗？",
				"系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Warning,
				MessageBoxDefaultButton.Button2);
			if(result==DialogResult.No)
			{
				return;
			}

			SysManagerService.SysManagerService ClearSpeechSeatws=
				new SysManager.SysManagerService.SysManagerService();
			ClearSpeechSeatws.Url=WebServiceUrl+"/SysManagerService.asmx";
			// Ids come from every item in the list, i.e. the seats of the room last loaded.
			int ItemCount=this.RightList.Items.Count;
			int[] Ids=new int[ItemCount];
			for(int i=0;i<ItemCount;i++)
			{
				NodeClass Curnc=new NodeClass();
				Curnc=(NodeClass)this.RightList.Items[i].Tag;
				Ids[i]=Curnc.Id;
			}
			ClearSpeechSeatws.DeleteSpeechSeatInfo(Ids,this.PWD);
			// The list is emptied after the call, whatever array the service returns.
			this.RightList.Items.Clear();
		}

		//单条删除语音座位
		private void DelItem_Click(object sender, System.EventArgs e)
		{
			
			DialogResult result;
			result=MessageBox.Show("确实要删除选中的座位信息吗？",
				"系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Warning,
				MessageBoxDefaultButton.Button2);
			if(result==DialogResult.No)
			{
				return;
			}

			SysManagerService.SysManagerService DeleteOneSpeechSeatws=
				new SysManager.SysManagerService.SysManagerService();
			DeleteOneSpeechSeatws.Url=WebServiceUrl+"/SysManagerService.asmx";

			int ItemCount=this.RightList.SelectedItems.Count;
			int[] Ids=new int[ItemCount];
			for(int i=0;i<ItemCount;i++)
			{
				NodeClass Curnc=new NodeClass();
				Curnc=(NodeClass)this.RightList.SelectedItems[i].Tag;
				Ids[i]=Curnc.Id;
			}
			
			int MarkPos=-1;
			// The returned array is read in the same order as Ids: for Ids [12,15] and result
			// [1,0], only the item with id 12 is removed.
			int[] Ms=DeleteOneSpeechSeatws.DeleteSpeechSeatInfo(Ids,this.PWD);
			foreach(int m in Ms)
			{
				MarkPos++;
				if(m!=0)
				{
					// Items are found by id rather than by position, because each removal shifts
					// the later indexes.
					for(int i=0;i<this.RightList.Items.Count;i++)
					{
						NodeClass Curnc=new NodeClass();
						Curnc=(NodeClass)this.RightList.Items[i].Tag;
						if(Curnc.Id==Ids[MarkPos])
						{
							this.RightList.Items[i].Remove();
							break;
						}
					}
				}
			}
		}

		//禁用/恢复语音座位
		private void MarkItem_Click(object sender, System.EventArgs e)
		{
			if(this.RightList.SelectedItems.Count>0)
			{

				DialogResult result;
				result=MessageBox.Show("确实要禁用\\恢复选中的座位信息吗？",
					"系统提示",MessageBoxButtons.YesNo,MessageBoxIcon.Warning,
					MessageBoxDefaultButton.Button2);
				if(result==DialogResult.No)
				{
					return;
				}

				int ItemCount=this.RightList.SelectedItems.Count;
				int[] Ids=new int[ItemCount];
				int[] Marks=new int[ItemCount];
				for(int i=0;i<ItemCount;i++)
				{
					NodeClass Curnc=new NodeClass();
					Curnc=(NodeClass)this.RightList.SelectedItems[i].Tag;
					Ids[i]=Curnc.Id;
					// Target marks flip the stored state: SecondType 0 sends 2, any other value
					// sends 0. Selected ids 7 (SecondType 0) and 9 (SecondType 2) send Marks
					// [2,0].
					if(Curnc.SecondType==0)
					{
						Marks[i]=2;
					}
					else
					{
						Marks[i]=0;
					}
				}
				
				SysManagerService.SysManagerService MarkSpeechSeatws=
					new SysManager.SysManagerService.SysManagerService();
				MarkSpeechSeatws.Url=WebServiceUrl+"/SysManagerService.asmx";
				int[] r=MarkSpeechSeatws.MarkSpeechSeatInfo(Ids,Marks,this.PWD);

				string fail="";
				int ff=0;
				for(int i=0;i<ItemCount;i++)
				{
					// A result below 1 counts as a failure, and the seat name is added to the
					// message text with "、" after it.
					if(r[i]<1)
					{
						try
						{
							ff++;
							fail=fail+this.RightList.SelectedItems[i].Text+"、";
						}
						catch{}
					}
				}

				// The list is updated only when every seat succeeded; after any failure no item
				// changes locally and the failed names are shown.
				if(ff==0)
				{

					for(int i=0;i<ItemCount;i++)
					{
						for(int ii=0;ii<this.RightList.Items.Count;ii++)
						{
							NodeClass Curnc=new NodeClass();
							Curnc=(NodeClass)this.RightList.Items[ii].Tag;
							if(Curnc.Id==Ids[i])
							{
								if(Curnc.SecondType==0)
								{
									this.RightList.Items[ii].ImageIndex=1;
									this.RightList.Items[ii].StateImageIndex=1;
									this.RightList.Items[ii].SubItems[1].Text="禁用";
									// SecondType is updated as well, so the next toggle reverses
									// this one.
									Curnc.SecondType=2;
								}
								else
								{
									this.RightList.Items[ii].ImageIndex=0;
									this.RightList.Items[ii].StateImageIndex=0;
									this.RightList.Items[ii].SubItems[1].Text="正常";
									Curnc.SecondType=0;
								}
								this.RightList.Items[ii].Tag=Curnc;
								break;
							}
						}
					}

				}
				else
				{
					MessageBox.Show("后台处理错误,如下座位信息未禁用\\恢复,请稍侯再试:\r\n"
						+fail,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}

		//语音座位备注
		private void AttrItem_Click(object sender, System.EventArgs e)
		{
			if(this.RightList.SelectedItems.Count<1)
			{
				return;
			}

			SpeechSeatDetailFrm SpeechSeatDetailfr=new SpeechSeatDetailFrm();
			// The dialog opens with the current remark column (sub-item 2) of the first selected
			// item.
			SpeechSeatDetailfr.MemoInfotxt.Text=this.RightList.SelectedItems[0].
				SubItems[2].Text.Trim();
			SpeechSeatDetailfr.ShowDialog();
			string MemoStr=SpeechSeatDetailfr.MemoStr;
			if(SpeechSeatDetailfr.IsAbort)
			{return;}

			SysManagerService.SysManagerService UpdateSpeechSeatws=
				new SysManager.SysManagerService.SysManagerService();
			UpdateSpeechSeatws.Url=WebServiceUrl+"/SysManagerService.asmx";
			NodeClass Curnc=new NodeClass();
			Curnc=(NodeClass)this.RightList.SelectedItems[0].Tag;
			// A result above 0 means success; only then does the remark column take the new text.
			int un=UpdateSpeechSeatws.UpdateSpeechSeatInfo(Curnc.Id,MemoStr,this.PWD);
			if(un>0)
			{
				this.RightList.SelectedItems[0].SubItems[2].Text=MemoStr;
			}

		}


		private void contextMenu2_Popup(object sender, System.EventArgs e)
		{
			// Rename and remark need exactly one selected item; delete and disable/restore stay
			// enabled for any count.
			if(this.RightList.SelectedItems.Count==1)
			{
				this.ReNameItem.Enabled=true;
				this.AttrItem.Enabled=true;
			}
			else
			{
				this.ReNameItem.Enabled=false;
				this.AttrItem.Enabled=false;
			}
		}

		//打开资料管理
		private void DocItem_Click(object sender, System.EventArgs e)
		{
			if (this.LeftTree.SelectedNode == null) 
			{
				return;
			}
			//当前树节点
			NodeClass CurNc=new NodeClass();
			CurNc=(NodeClass)this.LeftTree.SelectedNode.Tag;
			int PurviewId=CurNc.Id;
			
			// The documents window gets the selected tree node's id and the same URL and PWD; its
			// title is the node text followed by "资料管理".
			SpeechDocInfoFrm SpeechDocInfofr=new SpeechDocInfoFrm(WebServiceUrl,PWD,PurviewId);
			SpeechDocInfofr.Text=this.LeftTree.SelectedNode.Text.Trim()+"资料管理";
			SpeechDocInfofr.ShowDialog();
		}

		//工具按钮
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Buttons are matched by their Text, so changing a caption in InitializeComponent also
			// means changing the case here.
			switch(e.Button.Text)
			{
				case "展开":
					this.LeftTree.ExpandAll();
					break;
				case "收起":
					this.LeftTree.CollapseAll();
					break;
				case "刷新":
					DisplayRefresh();
					break;
			}
		}

		//右键菜单
		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			//判断是否是根节点
			if(this.LeftTree.SelectedNode==null)
			{
				// With no node selected, the items keep whatever visibility the previous popup
				// left.
				return;
			}

			NodeClass Curnc=(NodeClass)this.LeftTree.SelectedNode.Tag;
			// For the root, all four items are hidden, so adding, clearing and documents are
			// offered only on room nodes.
			if(Curnc.Type==0)
			{
				//如果是根节点
				AddOneItem.Visible=false;
				AddAllItem.Visible=false;
				ClearItem.Visible=false;
				DocItem.Visible=false;
				return;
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
