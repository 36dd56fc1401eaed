using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CalveDor;
using System.Data;

namespace SysManager
{
	/// <summary>
	/// ReasonForm 的摘要说明。
	/// </summary>
	public class ReasonForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox TypeList;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnClose;
        private string WebServiceUrl;
        byte[] PWD;
        private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem addItem;
		private System.Windows.Forms.MenuItem RenameItem;
		private System.Windows.Forms.MenuItem DeleteItem;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.ComponentModel.IContainer components;

        public ReasonForm(string ServiceUrl,byte[] pwd)
		{
			InitializeComponent();
            WebServiceUrl=ServiceUrl;
            PWD=pwd;
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ReasonForm));
			this.label1 = new System.Windows.Forms.Label();
			this.TypeList = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.addItem = new System.Windows.Forms.MenuItem();
			this.RenameItem = new System.Windows.Forms.MenuItem();
			this.DeleteItem = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "原因类别";
			// 
			// TypeList
			// 
			this.TypeList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.TypeList.Items.AddRange(new object[] {
														  "收费原因",
														  "退费原因"});
			this.TypeList.Location = new System.Drawing.Point(64, 19);
			this.TypeList.Name = "TypeList";
			this.TypeList.Size = new System.Drawing.Size(184, 20);
			this.TypeList.TabIndex = 1;
			this.TypeList.SelectedIndexChanged += new System.EventHandler(this.TypeList_SelectedIndexChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.btnClose,
																					this.label1,
																					this.TypeList});
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(456, 48);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(256, 16);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "关闭";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// listView1
			// 
			this.listView1.ContextMenu = this.contextMenu1;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.LabelEdit = true;
			this.listView1.LargeImageList = this.imageList1;
			this.listView1.Location = new System.Drawing.Point(0, 48);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(456, 253);
			this.listView1.TabIndex = 4;
			this.listView1.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView1_AfterLabelEdit);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.addItem,
																						 this.RenameItem,
																						 this.DeleteItem});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			// 
			// addItem
			// 
			this.addItem.Index = 0;
			this.addItem.Text = "新增";
			this.addItem.Click += new System.EventHandler(this.addItem_Click);
			// 
			// RenameItem
			// 
			this.RenameItem.Index = 1;
			this.RenameItem.Text = "重命名";
			this.RenameItem.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// DeleteItem
			// 
			this.DeleteItem.Index = 2;
			this.DeleteItem.Text = "删除";
			this.DeleteItem.Click += new System.EventHandler(this.menuItem2_Click);
			//
			// imageList1
			//
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 279);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.statusBarPanel1});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(456, 22);
			this.statusBar1.TabIndex = 5;
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.Text = "在原因显示框内点击鼠标右键进行相关操作";
			this.statusBarPanel1.Width = 440;
			// 
			// ReasonForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(456, 301);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.statusBar1,
																		  this.listView1,
																		  this.groupBox1});
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ReasonForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "原因维护";
			this.Load += new System.EventHandler(this.ReasonForm_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void ReasonForm_Load(object sender, System.EventArgs e)
		{
			this.TypeList.SelectedIndex=0;
		}

		  
		/// <summary>
		/// 取原因代码
		/// </summary>
		/// <param name="ReasonType">原因类别</param>
		private void GetReason(int ReasonType)
		{
            SysManager.SysManagerService.SysManagerService service = new SysManager.SysManagerService.SysManagerService();
            service.Url = WebServiceUrl + "/SysManagerService.asmx";
            DataSet ds = service.SelectReason(ReasonType, PWD);
            for (int i = 0; i < ds.Tables["sp_select_PayReason"].Rows.Count; i++)
            {
                ListViewItem item = new ListViewItem(ds.Tables[0].Rows[i]["Reason"].ToString().Trim(), 0);
                item.Tag = ds.Tables[0].Rows[i]["PayReasonId"].ToString().Trim();
                this.listView1.Items.Add(item);
            }
		}


		/// <summary>
		/// 删除原因
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			if(this.listView1.SelectedItems.Count<1)
				return;
			if(MessageBox.Show("确实要删除该原因吗？","系统提示",MessageBoxButtons.OKCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)==DialogResult.Cancel)
				return;

            SysManager.SysManagerService.SysManagerService service = new SysManager.SysManagerService.SysManagerService();
            service.Url = WebServiceUrl + "/SysManagerService.asmx";
            int PayReasonId = int.Parse(this.listView1.SelectedItems[0].Tag.ToString().Trim());
            int Result = service.DeleteReason(PayReasonId, PWD);
            if (Result == 1)
                this.listView1.SelectedItems[0].Remove();
		}

		/// <summary>
		/// 重命名
		/// </summary>
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.listView1.LabelEdit=true;//标签编辑
			this.listView1.SelectedItems[0].BeginEdit();
		}

		private void ReNameControl(string Newtxt)
		{
            SysManager.SysManagerService.SysManagerService service = new SysManager.SysManagerService.SysManagerService();
            service.Url = WebServiceUrl + "/SysManagerService.asmx";
            int PayReasonId = int.Parse(this.listView1.SelectedItems[0].Tag.ToString().Trim());
            int Result = service.RenameReason(PayReasonId,Newtxt,PWD);            
            if (Result == 0)
            {
                MessageBox.Show("没有修改成功", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		
		/// <summary>
		/// 重命名事件
		/// </summary>
		private void listView1_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			try
			{
				string oldstr=e.Item.ToString();//原原因
				string newstr=e.Label.Trim();

				if(newstr.Length==0)
				{
					e.CancelEdit=true;//不允许编辑为空
				}
				else if(oldstr!=newstr)//原原因与新原因不同
				{
					this.ReNameControl(newstr);
				}				
			}
			catch{e.CancelEdit=true;}
			this.listView1.LabelEdit=false;//不允许编辑
		}

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			int SelectItemCount=this.listView1.SelectedItems.Count;
			if(SelectItemCount>0)//选择的原因大于零
			{
				this.addItem.Enabled=false;//不允许新增
				this.DeleteItem.Enabled=true;//允许删除
				this.RenameItem.Enabled=true;//允许重命名
			}
			else//无子项
			{
				this.addItem.Enabled=true;
				this.DeleteItem.Enabled=false;
				this.RenameItem.Enabled=false;
			}
		}

		private void addItem_Click(object sender, System.EventArgs e)
		{
			int TypeSelectIndex=this.TypeList.SelectedIndex;//类型：收费或退费

			string NewReson="新增收费原因";

			if(TypeSelectIndex==1)
				NewReson="新增退费原因";

            SysManager.SysManagerService.SysManagerService service = new SysManager.SysManagerService.SysManagerService();
            service.Url = WebServiceUrl + "/SysManagerService.asmx";
            int PayReasonId = service.InsertPayReason(NewReson, TypeSelectIndex, PWD);
            if (PayReasonId == 0)
            {
                MessageBox.Show("没有新增成功", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ListViewItem item = new ListViewItem(NewReson, 0);
            item.Tag = PayReasonId;
            this.listView1.Items.Add(item);
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// 退费原因还是收费原因
		/// </summary>
		private void TypeList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.listView1.Items.Clear();
			int TypeIndex=this.TypeList.SelectedIndex;
			
			this.GetReason(TypeIndex);
		}
	}
}
