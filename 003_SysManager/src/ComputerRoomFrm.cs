/*
 * A Windows Forms window for managing computer rooms. A tree on the left lists rooms fetched from
 * a web service, and a list on the right shows the computers of the selected room. Context menus
 * on both views drive single and batch adds, renaming, deleting and enabling or disabling
 * computers. Every service call builds a new SysManagerService proxy from WebServiceUrl plus
 * "/SysManagerService.asmx" and passes PWD. Each tree node and list item carries a NodeClass tag
 * whose Type (0 root, 7 room, 10 computer) decides which menu items show and what selecting does.
 * Loading runs RefreshDisplay, whose selection of the first room fires LeftTree_AfterSelect and
 * fills the list.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace SysManager
{
	public class ComputerRoomFrm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ImageList ToolBarimageList;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TreeView LeftTree;
		/// <summary>
		/// Public, and this form passes itself to AddManyCptFrm and ComputerAttrFrm.
		/// </summary>
		public System.Windows.Forms.ListView RightList;
		private System.Windows.Forms.ContextMenu LeftMenu;
		private System.Windows.Forms.ContextMenu RightMenu;
		private System.Windows.Forms.MenuItem AddOneItem;
		private System.Windows.Forms.MenuItem AddManyItem;
		private System.Windows.Forms.MenuItem RoomAttrItem;
		private System.Windows.Forms.MenuItem DeleteItem;
		private System.Windows.Forms.MenuItem ReNameItem;
		private System.Windows.Forms.MenuItem CptAttrItem;
		private System.Windows.Forms.MenuItem MarkItem;
		private System.Windows.Forms.ImageList LeftimageList;
		public System.Windows.Forms.ImageList RightimageList;
		private System.Windows.Forms.MenuItem DelAllItem;
		/// <summary>
		/// Base address only; each call appends "/SysManagerService.asmx" to it.
		/// </summary>
		private string WebServiceUrl;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		/// <summary>
		/// Passed unchanged to every service call and to each child dialog this form opens.
		/// </summary>
		private byte[] PWD;
		/// <summary>
		/// Only handed to ModifyAdminPwd, and replaced after that dialog closes.
		/// </summary>
		private byte[] AdminPwd;
		public ComputerRoomFrm(string ServiceUrl,byte[] pwd,byte[] Adminpwd)
		{
			InitializeComponent();
			WebServiceUrl=ServiceUrl;
			PWD=pwd;
			AdminPwd=Adminpwd;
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ComputerRoomFrm));
            this.LeftMenu = new System.Windows.Forms.ContextMenu();
            this.AddOneItem = new System.Windows.Forms.MenuItem();
            this.AddManyItem = new System.Windows.Forms.MenuItem();
            this.DelAllItem = new System.Windows.Forms.MenuItem();
            this.RoomAttrItem = new System.Windows.Forms.MenuItem();
            this.RightimageList = new System.Windows.Forms.ImageList(this.components);
            this.ReNameItem = new System.Windows.Forms.MenuItem();
            this.DeleteItem = new System.Windows.Forms.MenuItem();
            this.RightList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.RightMenu = new System.Windows.Forms.ContextMenu();
            this.MarkItem = new System.Windows.Forms.MenuItem();
            this.CptAttrItem = new System.Windows.Forms.MenuItem();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.ToolBarimageList = new System.Windows.Forms.ImageList(this.components);
            this.LeftTree = new System.Windows.Forms.TreeView();
            this.LeftimageList = new System.Windows.Forms.ImageList(this.components);
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            this.LeftMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.AddOneItem,
            this.AddManyItem,
            this.DelAllItem,
            this.RoomAttrItem});
            this.LeftMenu.Popup += new System.EventHandler(this.LeftMenu_Popup);
            this.AddOneItem.Index = 0;
            this.AddOneItem.Text = "单台新增";
            this.AddOneItem.Click += new System.EventHandler(this.AddOneItem_Click);
            this.AddManyItem.Index = 1;
            this.AddManyItem.Text = "批量新增";
            this.AddManyItem.Click += new System.EventHandler(this.AddManyItem_Click);
            this.DelAllItem.Index = 2;
            this.DelAllItem.Text = "清空机房";
            this.DelAllItem.Click += new System.EventHandler(this.DelAllItem_Click);
            this.RoomAttrItem.Index = 3;
            this.RoomAttrItem.Text = "属性";
            this.RoomAttrItem.Click += new System.EventHandler(this.RoomAttrItem_Click);
            this.RightimageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.RightimageList.ImageSize = new System.Drawing.Size(16, 16);
            this.RightimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("RightimageList.ImageStream")));
            this.RightimageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ReNameItem.Index = 1;
            this.ReNameItem.Text = "重命名";
            this.ReNameItem.Click += new System.EventHandler(this.ReNameItem_Click);
            this.DeleteItem.Index = 0;
            this.DeleteItem.Text = "删除";
            this.DeleteItem.Click += new System.EventHandler(this.DeleteItem_Click);
            this.RightList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.RightList.ContextMenu = this.RightMenu;
            this.RightList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RightList.FullRowSelect = true;
            this.RightList.GridLines = true;
            this.RightList.LargeImageList = this.RightimageList;
            this.RightList.Name = "RightList";
            this.RightList.Size = new System.Drawing.Size(360, 372);
            this.RightList.SmallImageList = this.RightimageList;
            this.RightList.TabIndex = 0;
            this.RightList.View = System.Windows.Forms.View.Details;
            this.RightList.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.RightList_AfterLabelEdit);
            this.columnHeader1.Text = "名称";
            this.columnHeader1.Width = 120;
            this.columnHeader2.Text = "IP地址";
            this.columnHeader2.Width = 150;
            this.columnHeader3.Text = "状态";
            this.columnHeader3.Width = 100;
            this.RightMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.DeleteItem,
            this.ReNameItem,
            this.MarkItem,
            this.CptAttrItem});
            this.RightMenu.Popup += new System.EventHandler(this.RightMenu_Popup);
            this.MarkItem.Index = 2;
            this.MarkItem.Text = "禁用\\恢复";
            this.MarkItem.Click += new System.EventHandler(this.MarkItem_Click);
            this.CptAttrItem.Index = 3;
            this.CptAttrItem.Text = "属性";
            this.CptAttrItem.Click += new System.EventHandler(this.CptAttrItem_Click);
            this.toolBarButton1.ImageIndex = 0;
            this.toolBarButton1.Text = "展开";
            this.toolBarButton3.ImageIndex = 2;
            this.toolBarButton3.Text = "刷新";
            this.toolBarButton2.ImageIndex = 1;
            this.toolBarButton2.Text = "收起";
            this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton1,
            this.toolBarButton2,
            this.toolBarButton3,
            this.toolBarButton4});
            this.toolBar1.ButtonSize = new System.Drawing.Size(35, 35);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.ToolBarimageList;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(576, 25);
            this.toolBar1.TabIndex = 2;
            this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            this.ToolBarimageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.ToolBarimageList.ImageSize = new System.Drawing.Size(16, 16);
            this.ToolBarimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ToolBarimageList.ImageStream")));
            this.ToolBarimageList.TransparentColor = System.Drawing.Color.Transparent;
            this.LeftTree.ContextMenu = this.LeftMenu;
            this.LeftTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LeftTree.HideSelection = false;
            this.LeftTree.ImageList = this.LeftimageList;
            this.LeftTree.Name = "LeftTree";
            this.LeftTree.Size = new System.Drawing.Size(208, 347);
            this.LeftTree.TabIndex = 0;
            this.LeftTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LeftTree_MouseDown);
            this.LeftTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.LeftTree_AfterSelect);
            this.LeftimageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.LeftimageList.ImageSize = new System.Drawing.Size(16, 16);
            this.LeftimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("LeftimageList.ImageStream")));
            this.LeftimageList.TransparentColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.LeftTree});
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(208, 347);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "树";
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitter1.Location = new System.Drawing.Point(216, 25);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 372);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabControl1});
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(216, 372);
            this.panel1.TabIndex = 3;
            this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabPage1});
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(216, 372);
            this.tabControl1.TabIndex = 0;
            this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.RightList});
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(216, 25);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(360, 372);
            this.panel2.TabIndex = 4;
            this.toolBarButton4.ImageIndex = 3;
            this.toolBarButton4.Text = "修改密码";
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(576, 397);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.splitter1,
            this.panel2,
            this.panel1,
            this.toolBar1});
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ComputerRoomFrm";
            this.Text = "机房管理";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ComputerRoomFrm_Load);
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Adds the root node (Type 0, Id 0) first, then calls SelectSubPurview(7, PWD). Each row
		/// of table "sp_select_SubPurview" with a non-null first column becomes a Type 7 child of
		/// Nodes[0], which is why the root must be added before the loop. int.Parse throws if a
		/// PurviewId is not an integer, and that ends the loop.
		/// </summary>
		private void DisplayLeftList()
		{
			NodeClass tag=new NodeClass();
			tag.Id=0;
			tag.Name="机房管理";
			tag.Type=0;

			TreeNode newNode=new TreeNode();
			newNode.Text="机房管理";
			newNode.ImageIndex=0;
			newNode.SelectedImageIndex=0;
			newNode.Tag=tag;
			LeftTree.Nodes.Add(newNode);

            SysManagerService.SysManagerService myservice = new SysManager.SysManagerService.SysManagerService();
			myservice.Url=WebServiceUrl+"/SysManagerService.asmx";
			DataSet ds=myservice.SelectSubPurview(7,PWD);
			foreach(DataRow dr in ds.Tables["sp_select_SubPurview"].Rows)
			{
				if(!dr.IsNull(0))
				{
					tag=new NodeClass();
					tag.Id=int.Parse(dr["PurviewId"].ToString().Trim());
					tag.Name=dr["PurviewName"].ToString().Trim();
					tag.Type=7;

					newNode=new TreeNode();
					newNode.Text=tag.Name;
					newNode.ImageIndex=0;
					newNode.SelectedImageIndex=0;
					newNode.Tag=tag;
					LeftTree.Nodes[0].Nodes.Add(newNode);
				}
			}
		}
		/// <summary>
		/// Both views are cleared before the rebuild, because DisplayLeftList always adds a fresh
		/// root and would otherwise stack a second tree. Selecting the first room raises
		/// AfterSelect, which loads that room's computers. With no rooms, nothing is selected and
		/// the list stays empty.
		/// </summary>
		private void RefreshDisplay()
		{
			FlashFrm myfrm=new FlashFrm();
			myfrm.Update();
			myfrm.Show();

			LeftTree.Nodes.Clear();
			RightList.Items.Clear();

			DisplayLeftList();

			LeftTree.ExpandAll();
			if(LeftTree.Nodes[0].Nodes.Count>0)
			{
				LeftTree.SelectedNode=LeftTree.Nodes[0].Nodes[0];
			}

			myfrm.Hide();
			myfrm.Close();
		}
		private void ComputerRoomFrm_Load(object sender, System.EventArgs e)
		{
			RefreshDisplay();
		}
		/// <summary>
		/// Sets Visible on the four tree menu items in menu order.
		/// </summary>
		private void VisibleLeftTreeMenu(bool AddOne,bool AddMany,bool DelAll,bool RoomAttr)
		{
			AddOneItem.Visible=AddOne;
			AddManyItem.Visible=AddMany;
			DelAllItem.Visible=DelAll;
			RoomAttrItem.Visible=RoomAttr;
		}
		/// <summary>
		/// Sets Visible on the four list menu items in menu order.
		/// </summary>
		private void VisibleRightListMenu(bool Del,bool ReName,bool Mark,bool CptAttr)
		{
			DeleteItem.Visible=Del;
			ReNameItem.Visible=ReName;
			MarkItem.Visible=Mark;
			CptAttrItem.Visible=CptAttr;
		}
		/// <summary>
		/// No selected node returns without touching visibility, so the previous state remains. A
		/// tag that is not a NodeClass hides every item. The root (Type 0) hides all items and a
		/// room (Type 7) shows all four. Any other Type leaves visibility as it was.
		/// </summary>
		private void LeftMenu_Popup(object sender, System.EventArgs e)
		{
			if(LeftTree.SelectedNode==null)
				return;
			int t;
			NodeClass mytag=new NodeClass();
			try
			{
				mytag=(NodeClass)LeftTree.SelectedNode.Tag;
				
			}
			catch
			{
				VisibleLeftTreeMenu(false,false,false,false);
				return;
			}
			t=mytag.Type;
			switch(t)
			{
				case 0:
					VisibleLeftTreeMenu(false,false,false,false);
					break;
				case 7:
					VisibleLeftTreeMenu(true,true,true,true);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Selects the node under the mouse for any button, so a right-click menu acts on the node
		/// that was clicked. On empty space GetNodeAt gives null, the selection clears, and
		/// LeftMenu_Popup then returns early.
		/// </summary>
		private void LeftTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode mynode=LeftTree.GetNodeAt(e.X,e.Y);
			LeftTree.SelectedNode=mynode;
		}

		/// <summary>
		/// Only the first selected item's tag is checked. Type 10 shows all four items, and other
		/// types leave visibility unchanged.
		/// </summary>
		private void RightMenu_Popup(object sender, System.EventArgs e)
		{
			if(RightList.SelectedItems.Count<1)
			{
				VisibleRightListMenu(false,false,false,false);
				return;
			}
			NodeClass mytag=new NodeClass();
			try
			{
				mytag=(NodeClass)RightList.SelectedItems[0].Tag;
				
			}
			catch
			{
				VisibleRightListMenu(false,false,false,false);
				return;
			}
			int t=mytag.Type;
			if(t==10)
			{
				VisibleRightListMenu(true,true,true,true);
			}
		}

		/// <summary>
		/// Actions are chosen by the button's trimmed Text, so changing a button's text in the
		/// designer breaks its action. For the refresh button FlashFrm is shown here and again
		/// inside RefreshDisplay.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if(e.Button.Text.Trim()=="收起")
			{
				LeftTree.CollapseAll();
			}
			if(e.Button.Text.Trim()=="展开")
			{
				LeftTree.ExpandAll();
			}
            if (e.Button.Text.Trim() == "刷新")
            {
                FlashFrm myfrm = new FlashFrm();
                myfrm.Update();
                myfrm.Show();
                RefreshDisplay();
                myfrm.Hide();
                myfrm.Close();
            }
			if(e.Button.Text.Trim()=="修改密码")
			{
				ModifyAdminPwd mypwd=new ModifyAdminPwd(WebServiceUrl,PWD,AdminPwd);
				mypwd.ShowDialog();
				// Runs after the dialog closes, whatever its result, and re-encodes the dialog's
				// text box with the system default encoding.
				AdminPwd=Encoding.Default.GetBytes(mypwd.NewKeytxt.Text.Trim());
			}
		}
		/// <summary>
		/// Clears the list, then calls SelectComputerByPurviewId and reads table
		/// "sp_select_ComputerByPurviewId", skipping rows whose first column is null. Each item
		/// keeps the name as Text, the IP in SubItems[1] and the status in SubItems[2], an order
		/// MarkItem_Click depends on. DelMark becomes the tag's SecondType. 0 shows as normal with
		/// image 1, and any other value shows as disabled with image 3; for example DelMark 2 gives
		/// disabled and image 3.
		/// </summary>
		public void DisplayComputers(int PurviewId)
		{
			RightList.Items.Clear();
            SysManagerService.SysManagerService myservice = new SysManager.SysManagerService.SysManagerService();
			myservice.Url=WebServiceUrl+"/SysManagerService.asmx";
			DataSet ds=myservice.SelectComputerByPurviewId(PurviewId,PWD);
			foreach(DataRow dr in ds.Tables["sp_select_ComputerByPurviewId"].Rows)
			{
                if (!dr.IsNull(0))
                {
                    NodeClass mytag = new NodeClass();
                    mytag.Name = dr["ComputerName"].ToString().Trim();
                    mytag.Id = int.Parse(dr["ComputerId"].ToString().Trim());
                    mytag.Type = 10;
                    mytag.SecondType = int.Parse(dr["DelMark"].ToString().Trim());

                    ListViewItem myitem = new ListViewItem();
                    myitem.SubItems.Add(dr["IpAddress"].ToString().Trim());
					int mark=int.Parse(dr["DelMark"].ToString().Trim());
					string markname="";
					if(mark==0)
                        markname = "正常";
					else 
                        markname = "禁用";
					myitem.SubItems.Add(markname);
					myitem.Text=mytag.Name;
					myitem.Tag=mytag;
					if(mytag.SecondType==0)
					{
						myitem.ImageIndex=1;
						myitem.StateImageIndex=1;
					}
					else
					{
						myitem.ImageIndex=3;
						myitem.StateImageIndex=3;
					}
					RightList.Items.Add(myitem);
				}
			}
		}

		/// <summary>
		/// The root empties the list and a room loads its computers under a wait cursor. Other
		/// types and tags that fail the cast do nothing.
		/// </summary>
		private void LeftTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			NodeClass mytag=new NodeClass();
			try
			{
				mytag=(NodeClass)LeftTree.SelectedNode.Tag;
			}
			catch
			{
				return;
			}
			switch(mytag.Type)
			{
				case 0:
					RightList.Items.Clear();
					break;
				case 7:
					Cursor=Cursors.WaitCursor;
					DisplayComputers(mytag.Id);
					Cursor=Cursors.Default;
					break;
				default:
					break;
			}
		}

		private bool AddOneComuter(int PurviewId)
		{
			bool bl=true;
            SysManagerService.SysManagerService myservice = new SysManager.SysManagerService.SysManagerService();
			myservice.Url=WebServiceUrl+"/SysManagerService.asmx";
			int ret=myservice.InsertOneComputer(PurviewId,"新增计算机名称",PWD);
			if(ret==0)
				bl=false;
			else
			{
				NodeClass mytag=new NodeClass();
				mytag.Name="新增计算机名称";
				mytag.Id=ret;
				mytag.Type=10;

				ListViewItem mylistview=new ListViewItem();
				mylistview.Text=mytag.Name;
				mylistview.Tag=mytag;
				mylistview.ImageIndex=1;
				mylistview.StateImageIndex=1;
				RightList.Items.Add(mylistview);
				RightList.Focus();
				RightList.Items[RightList.Items.Count-1].Focused=true;
				RightList.Items[RightList.Items.Count-1].Selected=true;
				RightList.Items[RightList.Items.Count-1].SubItems.Add("127.0.0.1");
				RightList.Items[RightList.Items.Count-1].SubItems.Add("正常");
				RightList.LabelEdit=true;
				if(RightList.SelectedItems.Count>0)
				{
					RightList.SelectedItems[RightList.SelectedItems.Count-1].BeginEdit();
				}
				
				bl=true;
			}
			return bl;
		}

		/// <summary>
		/// Acts only on room nodes (Type 7) and reports a failure from AddOneComuter in a message
		/// box.
		/// </summary>
		private void AddOneItem_Click(object sender, System.EventArgs e)
		{
			NodeClass mytag=new NodeClass();
			try
			{
				mytag=(NodeClass)LeftTree.SelectedNode.Tag;
			}
			catch
			{
				return;
			}
			bool ret;
			int t=mytag.Type;
			if(t!=7)
				return;
			ret=AddOneComuter(mytag.Id);
			if(!ret)
			{
				MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
		}
		/// <summary>
		/// Takes the id from the last selected item, the one that ReNameItem_Click and
		/// AddOneComuter put into edit mode.
		/// </summary>
		private void RightListNameControl(string Newtxt)
		{
			NodeClass mytag=new NodeClass();

			mytag=(NodeClass)RightList.SelectedItems[RightList.SelectedItems.Count-1].Tag;

			int id=mytag.Id;
            SysManagerService.SysManagerService myservice = new SysManager.SysManagerService.SysManagerService();
			myservice.Url=WebServiceUrl+"/SysManagerService.asmx";
			myservice.UpdateComputerName(id,Newtxt,PWD);
		}

		/// <summary>
		/// A label that is empty after trimming cancels the edit and keeps the old text. An
		/// exception from the service call also cancels it, so the shown name reverts.
		/// </summary>
		private void RightList_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			try
			{
				string oldtxt=e.Item.ToString();
				string newtxt=e.Label.Trim();
				if(newtxt.Length==0)
				{
					e.CancelEdit=true;
				}
				else if(oldtxt!=newtxt)
				{
					RightListNameControl(newtxt);
				}
			}
			catch
			{
				e.CancelEdit=true;
			}
			// The catch also absorbs the exception from e.Label, which is null when the user
			// ends the edit without changing the text. Editing is still switched off.
			RightList.LabelEdit=false;
		}

		/// <summary>
		/// LabelEdit has to be on before BeginEdit, and RightList_AfterLabelEdit turns it off
		/// again.
		/// </summary>
		private void ReNameItem_Click(object sender, System.EventArgs e)
		{
			if(RightList.SelectedItems.Count>0)
			{
				RightList.LabelEdit=true;
				RightList.SelectedItems[RightList.SelectedItems.Count-1].BeginEdit();
			}
		}

		/// <summary>
		/// The confirmation defaults to No. Each selected id is sent with type 1 in parallel
		/// arrays, and DeleteManyComputer returns one key per entry, where a value below 1 marks a
		/// failure. Items leave the list only if every delete succeeded. They are found again by Id
		/// because each removal shifts the indexes. For example, with three items selected and keys
		/// {1,0,1}, count is 1, the message names the second item, and no item is removed.
		/// </summary>
		private void DeleteItem_Click(object sender, System.EventArgs e)
		{
			if(RightList.SelectedItems.Count>0)
			{
				if(MessageBox.Show("确实要删除选中计算机的信息吗？","系统提示",
					MessageBoxButtons.YesNo,MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2)!=DialogResult.Yes)
				{
					return;
				}
				else
				{
					int selcount=RightList.SelectedItems.Count;
					int [] selcptid=new int[selcount];
					int [] seltype=new int[selcount];
					int [] selkey=new int[selcount];

					NodeClass mytag;
					for(int k=0;k<selcount;k++)
					{
						mytag=new NodeClass();
						mytag=(NodeClass)RightList.SelectedItems[k].Tag;
						selcptid[k]=mytag.Id;
						seltype[k]=1;
					}
                    SysManagerService.SysManagerService myservice = new SysManager.SysManagerService.SysManagerService();
					myservice.Url=WebServiceUrl+"/SysManagerService.asmx";
					selkey=myservice.DeleteManyComputer(selcptid,seltype,PWD);
					string txt="";
					int count=0;
					for(int k=0;k<selcount;k++)
					{
						if(selkey[k]<1)
						{
							try
							{
								count++;
								txt=txt+RightList.SelectedItems[k].Text+"、";
							}
							catch
							{
							}
						}
					}
					if(count==0)
					{
						for(int k=0;k<selcount;k++)
						{
							for(int i=0;i<RightList.Items.Count;i++)
							{
								NodeClass mytag2=new NodeClass();
								mytag2=(NodeClass)RightList.Items[i].Tag;
								if(mytag2.Id==selcptid[k])
								{
									RightList.Items[i].Remove();
									break;
								}
							}
						}
					}
					else
					{
						MessageBox.Show("后台处理错误如下计算机信息未删除,请稍侯再试:\r\n"+txt,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Each item is sent a type from its own SecondType: 0 (normal) sends 2, and anything else
		/// sends 0. A mixed selection therefore toggles each item separately. As with deletion, the
		/// list changes only when every key is 1 or more. Then each matched item swaps its image (1
		/// and 3), its SubItems[2] status and its SecondType (0 and 2). Any failure leaves every
		/// item as it was and lists the failed names.
		/// </summary>
		private void MarkItem_Click(object sender, System.EventArgs e)
		{
			if(RightList.SelectedItems.Count>0)
			{
				if(MessageBox.Show("确实要禁用\\恢复选中计算机的信息吗？","系统提示",
					MessageBoxButtons.YesNo,MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2)!=DialogResult.Yes)
				{
					return;
				}
				else
				{
					int selcount=RightList.SelectedItems.Count;
					int [] selcptid=new int[selcount];
					int [] seltype=new int[selcount];
					int [] selkey=new int[selcount];

					NodeClass mytag;
					for(int k=0;k<selcount;k++)
					{
						mytag=new NodeClass();
						mytag=(NodeClass)RightList.SelectedItems[k].Tag;
						selcptid[k]=mytag.Id;
						if(mytag.SecondType==0)
							seltype[k]=2;
						else
							seltype[k]=0;
					}
                    SysManagerService.SysManagerService myservice = new SysManager.SysManagerService.SysManagerService();
					myservice.Url=WebServiceUrl+"/SysManagerService.asmx";
					selkey=myservice.DeleteManyComputer(selcptid,seltype,PWD);
					string txt="";
					int count=0;
					for(int k=0;k<selcount;k++)
					{
						if(selkey[k]<1)
						{
							try
							{
								count++;
								txt=txt+RightList.SelectedItems[k].Text+"、";
							}
							catch
							{
							}
						}
					}
					if(count==0)
					{
						for(int k=0;k<selcount;k++)
						{
							for(int i=0;i<RightList.Items.Count;i++)
							{
								NodeClass mytag2=new NodeClass();
								mytag2=(NodeClass)RightList.Items[i].Tag;
								if(mytag2.Id==selcptid[k])
								{
									if(mytag2.SecondType==0)
									{
										RightList.Items[i].ImageIndex=3;
										RightList.Items[i].StateImageIndex=3;
										RightList.Items[i].SubItems[2].Text="禁用";
										mytag2.SecondType=2;
									}
									else
									{
										RightList.Items[i].ImageIndex=1;
										RightList.Items[i].StateImageIndex=1;
										RightList.Items[i].SubItems[2].Text="正常";
										mytag2.SecondType=0;
									}
									RightList.Items[i].Tag=mytag2;
									break;
								}
							}
						}
					}
					else
					{
						MessageBox.Show("后台处理错误,如下计算机信息未禁用\\恢复,请稍侯再试:\r\n"+txt,"系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// There is no Type check here, because LeftMenu_Popup hides this item on the root. The
		/// wait cursor stays on while the modal dialog is open.
		/// </summary>
		private void AddManyItem_Click(object sender, System.EventArgs e)
		{
			if(LeftTree.SelectedNode==null)
				return;
			Cursor=Cursors.WaitCursor;
			NodeClass mytag=new NodeClass();
			mytag=(NodeClass)LeftTree.SelectedNode.Tag;
			int purviewid=mytag.Id;
			AddManyCptFrm myfrm=new AddManyCptFrm(purviewid,this,WebServiceUrl,PWD);
			myfrm.ShowDialog();
			Cursor=Cursors.Default;
		}

		/// <summary>
		/// Opens the room's property dialog with the room's id and name.
		/// </summary>
		private void RoomAttrItem_Click(object sender, System.EventArgs e)
		{
			if(LeftTree.SelectedNode==null)
				return;
			Cursor=Cursors.WaitCursor;
			NodeClass mytag=new NodeClass();
			mytag=(NodeClass)LeftTree.SelectedNode.Tag;
			int purviewid=mytag.Id;
			ComputerRoomAttrFrm myfrm=new ComputerRoomAttrFrm(purviewid,
                mytag.Name,WebServiceUrl,PWD);
			myfrm.ShowDialog();
			Cursor=Cursors.Default;
		}

		/// <summary>
		/// The confirmation defaults to No. DelAllComputer is called with 1 as its second argument,
		/// and only a result above 0 clears the list; any other result shows an error and keeps the
		/// items.
		/// </summary>
		private void DelAllItem_Click(object sender, System.EventArgs e)
		{
			if(LeftTree.SelectedNode==null)
				return;
			if(MessageBox.Show("确实要删除该机房下的所有计算机信息吗？","系统提示",
				MessageBoxButtons.YesNo,MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2)!=DialogResult.Yes)
			{
				return;
			}

			NodeClass mytag=new NodeClass();
			mytag=(NodeClass)LeftTree.SelectedNode.Tag;
			int purviewid=mytag.Id;
            SysManagerService.SysManagerService myservice = new SysManager.SysManagerService.SysManagerService();
			myservice.Url=WebServiceUrl+"/SysManagerService.asmx";
			int ret=myservice.DelAllComputer(purviewid,1,PWD);
			if(ret>0)
			{
				RightList.Items.Clear();
			}
			else
				MessageBox.Show("后台处理错误,请稍候再试.","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);

		}

		/// <summary>
		/// Opens the property dialog for the last selected computer's id and passes this form
		/// along.
		/// </summary>
		private void CptAttrItem_Click(object sender, System.EventArgs e)
		{
			if(RightList.SelectedItems.Count<1)
				return;
			Cursor=Cursors.WaitCursor;
			NodeClass mytag=new NodeClass();
			mytag=(NodeClass)RightList.SelectedItems[RightList.SelectedItems.Count-1].Tag;
			int cptid=mytag.Id;
			ComputerAttrFrm myfrm=new ComputerAttrFrm(cptid,this,WebServiceUrl,PWD);
			myfrm.ShowDialog();
			Cursor=Cursors.Default;

		}

	}
}
