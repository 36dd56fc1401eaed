/*
 * Provides a read-only rich text box that fills the window and that other code writes to through
 * the public field; closing the window hides it instead of destroying it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValleZo
{
	/// <summary>
	/// CautionFrm 的摘要说明。
	/// </summary>
	public class CautionFrm : System.Windows.Forms.Form
	{
		public System.Windows.Forms.RichTextBox CautionInfotxt;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CautionFrm()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CautionFrm));
            this.CautionInfotxt = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // CautionInfotxt
            // 
            this.CautionInfotxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CautionInfotxt.Name = "CautionInfotxt";
            this.CautionInfotxt.ReadOnly = true;
            this.CautionInfotxt.Size = new System.Drawing.Size(456, 277);
            this.CautionInfotxt.TabIndex = 0;
            this.CautionInfotxt.Text = "";
            // 
            // CautionFrm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(456, 277);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.CautionInfotxt});
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CautionFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "超支信息";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CautionFrm_Closing);
            this.ResumeLayout(false);

		}
		#endregion

		private void CautionFrm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Hiding and cancelling the close keeps this instance and its text reusable, so a
			// later Show brings the same window back rather than needing a new form.
			this.Hide();
			e.Cancel = true;
		}
	}
}
