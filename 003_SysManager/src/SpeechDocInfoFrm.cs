using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace SysManager
{
	/// <summary>
	/// 语音室/录像厅的资料管理: 资料列表, 新增, 修改, 删除.
	/// </summary>
	public class SpeechDocInfoFrm : System.Windows.Forms.Form
	{
		private ListView DocList;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private TextBox DocNumtxt;
		private TextBox DocNametxt;
		private TextBox Postxt;
		private TextBox Numstxt;
		private Button AddBtn;
		private Button ModifyBtn;
		private Button DelBtn;
		private Button CloseBtn;
		private string WebServiceUrl;
		private byte[] PWD;
		private int PurviewId;

		public SpeechDocInfoFrm(string ServiceUrl, byte[] pwd, int Id)
		{
			InitializeComponent();
			WebServiceUrl = ServiceUrl;
			PWD = pwd;
			PurviewId = Id;
		}

		private void InitializeComponent()
		{
			this.DocList = new ListView();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this.DocNumtxt = new TextBox();
			this.DocNametxt = new TextBox();
			this.Postxt = new TextBox();
			this.Numstxt = new TextBox();
			this.AddBtn = new Button();
			this.ModifyBtn = new Button();
			this.DelBtn = new Button();
			this.CloseBtn = new Button();
			this.DocList.SetBounds(8, 8, 496, 220);
			this.DocList.View = View.Details;
			this.DocList.FullRowSelect = true;
			this.DocList.HideSelection = false;
			this.DocList.Columns.Add("资料编号", 90, HorizontalAlignment.Left);
			this.DocList.Columns.Add("资料名称", 170, HorizontalAlignment.Left);
			this.DocList.Columns.Add("存放位置", 110, HorizontalAlignment.Left);
			this.DocList.Columns.Add("数量", 55, HorizontalAlignment.Left);
			this.DocList.Columns.Add("借出", 55, HorizontalAlignment.Left);
			this.DocList.SelectedIndexChanged += new EventHandler(this.DocList_SelectedIndexChanged);
			this.label1.SetBounds(8, 240, 64, 20);
			this.label1.Text = "资料编号:";
			this.DocNumtxt.SetBounds(76, 236, 170, 21);
			this.label2.SetBounds(262, 240, 64, 20);
			this.label2.Text = "资料名称:";
			this.DocNametxt.SetBounds(330, 236, 174, 21);
			this.label3.SetBounds(8, 268, 64, 20);
			this.label3.Text = "存放位置:";
			this.Postxt.SetBounds(76, 264, 170, 21);
			this.label4.SetBounds(262, 268, 64, 20);
			this.label4.Text = "数量:";
			this.Numstxt.SetBounds(330, 264, 174, 21);
			this.AddBtn.SetBounds(185, 300, 75, 23);
			this.AddBtn.Text = "新增";
			this.AddBtn.Click += new EventHandler(this.AddBtn_Click);
			this.ModifyBtn.SetBounds(266, 300, 75, 23);
			this.ModifyBtn.Text = "修改";
			this.ModifyBtn.Click += new EventHandler(this.ModifyBtn_Click);
			this.DelBtn.SetBounds(347, 300, 75, 23);
			this.DelBtn.Text = "删除";
			this.DelBtn.Click += new EventHandler(this.DelBtn_Click);
			this.CloseBtn.SetBounds(429, 300, 75, 23);
			this.CloseBtn.Text = "关闭";
			this.CloseBtn.Click += new EventHandler(this.CloseBtn_Click);
			this.CancelButton = this.CloseBtn;
			this.Controls.AddRange(new Control[] { this.DocList, this.label1, this.DocNumtxt, this.label2, this.DocNametxt, this.label3, this.Postxt, this.label4, this.Numstxt, this.AddBtn, this.ModifyBtn, this.DelBtn, this.CloseBtn });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ClientSize = new Size(512, 332);
			this.Text = "资料管理";
			this.Load += new EventHandler(this.SpeechDocInfoFrm_Load);
		}

		private SysManager.SysManagerService.SysManagerService DataService()
		{
			SysManager.SysManagerService.SysManagerService svr = new SysManager.SysManagerService.SysManagerService();
			svr.Url = WebServiceUrl + "/SysManagerService.asmx";
			return svr;
		}

		/// <summary>
		/// 列表项的 Tag 保存 DocId.
		/// </summary>
		private void DisplayDocs()
		{
			DocList.Items.Clear();
			DataSet Set = DataService().SelectSpeechDocInfo(PurviewId, "", "", "", PWD);
			foreach (DataRow Row in Set.Tables["sp_select_SpeechDoc"].Rows)
			{
				if (Row.IsNull(0))
					continue;
				ListViewItem Item = new ListViewItem(Row["DocNum"].ToString().Trim());
				Item.Tag = int.Parse(Row["DocId"].ToString().Trim());
				foreach (string col in new string[] { "DocName", "Pos", "Nums", "OutNums" })
					Item.SubItems.Add(Row[col].ToString().Trim());
				DocList.Items.Add(Item);
			}
		}

		private void SpeechDocInfoFrm_Load(object sender, System.EventArgs e)
		{
			DisplayDocs();
		}

		private void DocList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (DocList.SelectedItems.Count == 0)
				return;
			ListViewItem Item = DocList.SelectedItems[0];
			DocNumtxt.Text = Item.Text;
			DocNametxt.Text = Item.SubItems[1].Text;
			Postxt.Text = Item.SubItems[2].Text;
			Numstxt.Text = Item.SubItems[3].Text;
		}

		/// <summary>
		/// 检查输入; 有效时返回数量, 否则返回 -1.
		/// </summary>
		private int CheckInput()
		{
			if (DocNumtxt.Text.Trim().Length == 0 || DocNametxt.Text.Trim().Length == 0)
			{
				MessageBox.Show("资料编号和资料名称不能为空.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return -1;
			}
			int Nums;
			if (!int.TryParse(Numstxt.Text.Trim(), out Nums) || Nums < 0)
			{
				MessageBox.Show("数量只能是数字.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return -1;
			}
			return Nums;
		}

		private void AddBtn_Click(object sender, System.EventArgs e)
		{
			int Nums = CheckInput();
			if (Nums < 0)
				return;
			if (DataService().InsertSpeechDocInfo(PurviewId, DocNumtxt.Text.Trim(), DocNametxt.Text.Trim(), Postxt.Text.Trim(), Nums, PWD) > 0)
				DisplayDocs();
			else
				MessageBox.Show("后台处理错误,请稍侯再试.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void ModifyBtn_Click(object sender, System.EventArgs e)
		{
			if (DocList.SelectedItems.Count == 0)
				return;
			int Nums = CheckInput();
			if (Nums < 0)
				return;
			if (DataService().UpdateSpeechDocInfo((int)DocList.SelectedItems[0].Tag, DocNumtxt.Text.Trim(), DocNametxt.Text.Trim(), Postxt.Text.Trim(), Nums, PWD) > 0)
				DisplayDocs();
			else
				MessageBox.Show("后台处理错误,请稍侯再试.", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void DelBtn_Click(object sender, System.EventArgs e)
		{
			if (DocList.SelectedItems.Count == 0)
				return;
			if (MessageBox.Show("确实要删除选中的资料吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
				return;
			int[] Ids = new int[DocList.SelectedItems.Count];
			for (int i = 0; i < Ids.Length; i++)
				Ids[i] = (int)DocList.SelectedItems[i].Tag;
			DataService().DeleteSpeechDocInfo(Ids, PWD);
			DisplayDocs();
		}

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
