using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	/// <summary>
	/// 权限组属性: 组内成员, 从各部门人员中添加成员, 去除成员.
	/// </summary>
	public class PurviewAttrFrm : System.Windows.Forms.Form
	{
		private Label label1;
		private Label label2;
		private Label label3;
		private ListBox MemberList;
		private ComboBox DeptList;
		private ListBox UserList;
		private Button AddBtn;
		private Button DelBtn;
		private Button CloseBtn;
		private int PurviewId;
		private ManageFrm ParentFm;
		private string WebServiceUrl;
		private byte[] PWD;

		public PurviewAttrFrm(int Id, ManageFrm ParentFrm, string ServiceUrl, byte[] pwd)
		{
			InitializeComponent();
			PurviewId = Id;
			ParentFm = ParentFrm;
			WebServiceUrl = ServiceUrl;
			PWD = pwd;
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.MemberList = new ListBox();
			this.DeptList = new ComboBox();
			this.UserList = new ListBox();
			this.AddBtn = new Button();
			this.DelBtn = new Button();
			this.CloseBtn = new Button();
			this.label1.SetBounds(8, 8, 200, 20);
			this.label1.Text = "组内成员:";
			this.MemberList.SetBounds(8, 30, 200, 220);
			this.label2.SetBounds(296, 8, 60, 20);
			this.label2.Text = "部门:";
			this.DeptList.SetBounds(356, 4, 148, 20);
			this.DeptList.DropDownStyle = ComboBoxStyle.DropDownList;
			this.DeptList.SelectedIndexChanged += new EventHandler(this.DeptList_SelectedIndexChanged);
			this.label3.SetBounds(296, 30, 200, 16);
			this.label3.Text = "部门人员:";
			this.UserList.SetBounds(296, 48, 208, 202);
			this.AddBtn.SetBounds(214, 90, 76, 23);
			this.AddBtn.Text = "<< 添加";
			this.AddBtn.Click += new EventHandler(this.AddBtn_Click);
			this.DelBtn.SetBounds(214, 124, 76, 23);
			this.DelBtn.Text = "去除 >>";
			this.DelBtn.Click += new EventHandler(this.DelBtn_Click);
			this.CloseBtn.SetBounds(429, 260, 75, 23);
			this.CloseBtn.Text = "关闭";
			this.CloseBtn.Click += new EventHandler(this.CloseBtn_Click);
			this.CancelButton = this.CloseBtn;
			this.Controls.AddRange(new Control[] { this.label1, this.MemberList, this.label2, this.DeptList, this.label3, this.UserList, this.AddBtn, this.DelBtn, this.CloseBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(512, 292);
			this.Load += new EventHandler(this.PurviewAttrFrm_Load);
		}

		private SysManager.SysManagerService.SysManagerService DataService()
		{
			SysManager.SysManagerService.SysManagerService svr = new SysManager.SysManagerService.SysManagerService();
			svr.Url = WebServiceUrl + "/SysManagerService.asmx";
			return svr;
		}

		/// <summary>
		/// 列表项的 Tag 保存对应的编号 (NodeClass).
		/// </summary>
		private void Fill(ListControl list, DataTable table, string idCol, string textCol, string textCol2)
		{
			System.Collections.IList items = list is ListBox ? (System.Collections.IList)((ListBox)list).Items : ((ComboBox)list).Items;
			items.Clear();
			foreach (DataRow row in table.Rows)
			{
				if (row.IsNull(0))
					continue;
				NodeClass myClass = new NodeClass();
				myClass.Id = int.Parse(row[idCol].ToString().Trim());
				myClass.Name = row[textCol].ToString().Trim();
				if (textCol2 != null)
					myClass.Name += " - " + row[textCol2].ToString().Trim();
				items.Add(new ListItem(myClass));
			}
		}

		private class ListItem
		{
			public NodeClass Node;
			public ListItem(NodeClass node) { Node = node; }
			public override string ToString() { return Node.Name; }
		}

		private void DisplayMembers()
		{
			SysManager.ShareService.ShareService svr = new SysManager.ShareService.ShareService();
			svr.Url = WebServiceUrl + "/ShareService.asmx";
			Fill(MemberList, svr.GetUserByPurviewId(PurviewId, PWD).Tables["sp_select_UserByPurviewId"], "UserId", "Name", "DeptName");
			// 树上选中的正是本组时, 同步右边的成员列表.
			NodeClass sel = ParentFm.LeftTree.SelectedNode == null ? null : ParentFm.LeftTree.SelectedNode.Tag as NodeClass;
			if (sel != null && sel.Type == 8 && sel.SecondType == 0 && sel.Id == PurviewId)
			{
				ParentFm.RightList.Items.Clear();
				ParentFm.CreateUserListByPurviewId(PurviewId);
			}
		}

		private void PurviewAttrFrm_Load(object sender, System.EventArgs e)
		{
			if (ParentFm.LeftTree.SelectedNode != null)
				this.Text = ParentFm.LeftTree.SelectedNode.Text.Trim() + " 属性";
			SysManager.IdCardService.IdCardService svr = new SysManager.IdCardService.IdCardService();
			svr.Url = WebServiceUrl + "/IdCardService.asmx";
			Fill(DeptList, svr.SelectDeptInfo(0, -1, PWD).Tables["sp_select_DeptInfo"], "DeptId", "DeptName", null);
			if (DeptList.Items.Count > 0)
				DeptList.SelectedIndex = 0;
			DisplayMembers();
		}

		private void DeptList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int DeptId = ((ListItem)DeptList.SelectedItem).Node.Id;
			Fill(UserList, DataService().SelectStudentByDeptId(DeptId, PWD).Tables["sp_select_UserByDeptId"], "UserId", "Name", null);
		}

		private void AddBtn_Click(object sender, System.EventArgs e)
		{
			if (UserList.SelectedItem == null)
				return;
			if (DataService().InsertUserToPurviewDetail(PurviewId, ((ListItem)UserList.SelectedItem).Node.Id, PWD) > 0)
				DisplayMembers();
			else
				MessageBox.Show("添加失败, 该人员可能已在组内.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void DelBtn_Click(object sender, System.EventArgs e)
		{
			if (MemberList.SelectedItem == null)
				return;
			if (DataService().DeleteUserFormPurviewDetail(PurviewId, ((ListItem)MemberList.SelectedItem).Node.Id, 1, PWD) > 0)
				DisplayMembers();
			else
				MessageBox.Show("后台处理错误,请稍侯再试.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
