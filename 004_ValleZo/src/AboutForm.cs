/*
 * Shows a fixed informational dialog whose only behaviour beyond its layout is closing when its
 * button is pressed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValleZo
{
	/// <summary>
	/// AboutForm 的摘要说明。
	/// </summary>
	public partial class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutForm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit dispose, not during finalization, and
			// before the base form releases its own resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			// Closes the dialog; nothing is passed back to the caller.
			this.Close();			
		}
	}
}
