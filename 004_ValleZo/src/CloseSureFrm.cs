/*
 * Asks for the current manager's key and reports the outcome in the public bak field once the
 * dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValleZo
{
	/// <summary>
	/// CloseSureFrm 的摘要说明。
	/// </summary>
	public partial class CloseSureFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox Keytxt;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
		private string CurManagerKey;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// 0 means the dialog closed without confirming, 1 means the key matched, and 2 means it
		/// did not.
		/// </summary>
		public int bak=0;
		public CloseSureFrm(string CurManKey)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			CurManagerKey=CurManKey;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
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

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}


		private void FininshInput()
		{
			// Both sides are trimmed, so leading or trailing spaces never change the result; the
			// form closes in either case.
			if(this.Keytxt.Text.Trim()==this.CurManagerKey.Trim())
			{
				bak=1;
			}
			else
			{
				bak=2;
			}
			this.Close();
		}
		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			FininshInput();
		}

		private void Keytxt_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter (key value 13) confirms the same way as the button.
			if(e.KeyValue==13)
			{
				FininshInput();
			}
		}
	}
}
