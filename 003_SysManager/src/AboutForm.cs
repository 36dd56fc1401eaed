/*
 * Shows a plain about dialog whose only behaviour is closing itself when the confirm button is
 * clicked; its layout comes from the designer part of the partial class.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SysManager
{
	/// <summary>
	/// 关于本系统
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
       
		/// <summary>
		/// 默认构造函数
		/// </summary>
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
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose, not on finalization,
			// and the base form is disposed in both cases.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
