using System;
using System.Data;
using System.Windows.Forms;

namespace VidioRoom
{
	/// <summary>
	/// 座位详情: 当前持证人和此座位借出的资料. 由 MainForm.AttrItem_Click 打开; 空闲座位的 stuName 为空.
	/// </summary>
	public partial class SpeecherForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox StuNametxt;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListView BorrowList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Button CloseBtn;
		private System.ComponentModel.Container components = null;
		private string WebServiceUrl;
		private byte[] PWD;
		private int SpeechId;

		public SpeecherForm(string ServiceUrl,byte[] pwd,int speechId,string stuName)
		{
			InitializeComponent();
			WebServiceUrl=ServiceUrl;
			PWD=pwd;
			SpeechId=speechId;
			StuNametxt.Text=stuName.Length==0?"此座位空闲":stuName;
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

		private void SpeecherForm_Load(object sender, System.EventArgs e)
		{
			SysManagerService.SysManagerService id=new SysManagerService.SysManagerService();
			id.Url=WebServiceUrl+"/SysManagerService.asmx";
			DataSet ds=id.SelectSpeechBorrowInfo(SpeechId,PWD);
			foreach (DataRow row in ds.Tables["sp_select_SpeechBorrowInfoBySpeechId"].Rows)
			{
				if (!row.IsNull(0))
				{
					ListViewItem item=new ListViewItem(row["DocNum"].ToString().Trim());
					item.SubItems.Add(row["DocName"].ToString().Trim());
					item.SubItems.Add(row["Pos"].ToString().Trim());
					BorrowList.Items.Add(item);
				}
			}
		}

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
