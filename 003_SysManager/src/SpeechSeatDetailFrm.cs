/*
 * Shows an editable memo box with OK and Cancel buttons and reports the outcome through two public
 * fields that the caller reads after the form closes. OK stores the trimmed text in MemoStr and
 * clears IsAbort. Cancel, which is also the form's CancelButton, sets IsAbort and closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SysManager;

namespace SysManager
{
	public class SpeechSeatDetailFrm : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Starts true, so closing the window any way other than OK still reads as an abort.
        /// </summary>
        public bool IsAbort = true;
        public System.Windows.Forms.RichTextBox MemoInfotxt;
        private System.Windows.Forms.Button SureBtn;
        private System.Windows.Forms.Button CloseBtn;
        public string MemoStr = "";
        private System.ComponentModel.Container components = null;
		public SpeechSeatDetailFrm()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SpeechSeatDetailFrm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.SureBtn = new System.Windows.Forms.Button();
            this.MemoInfotxt = new System.Windows.Forms.RichTextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.CloseBtn,
                                                                                 this.SureBtn});
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 189);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(352, 32);
            this.panel1.TabIndex = 1;
            this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseBtn.Location = new System.Drawing.Point(265, 4);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.TabIndex = 1;
            this.CloseBtn.Text = "取消";
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // SureBtn
            // 
            this.SureBtn.Location = new System.Drawing.Point(183, 4);
            this.SureBtn.Name = "SureBtn";
            this.SureBtn.TabIndex = 0;
            this.SureBtn.Text = "确定";
            this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
            // 
            // MemoInfotxt
            // 
            this.MemoInfotxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MemoInfotxt.Name = "MemoInfotxt";
            this.MemoInfotxt.Size = new System.Drawing.Size(352, 189);
            this.MemoInfotxt.TabIndex = 2;
            this.MemoInfotxt.Text = "";
            // 
            // SpeechSeatDetailFrm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.CloseBtn;
            this.ClientSize = new System.Drawing.Size(352, 221);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.MemoInfotxt,
                                                                          this.panel1});
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpeechSeatDetailFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "备注信息";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion

        private void CloseBtn_Click(object sender, System.EventArgs e)
        {
            IsAbort = true;
            this.Close();
        }

        private void SureBtn_Click(object sender, System.EventArgs e)
        {
            // Trimming means whitespace-only input leaves MemoStr empty even though OK was
            // pressed.
            MemoStr = this.MemoInfotxt.Text.Trim();
            IsAbort = false;
            this.Close();
        }

		
	}
}
