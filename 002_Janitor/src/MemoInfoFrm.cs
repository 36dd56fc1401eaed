using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Janitor
{
	/// <summary>
	/// Edits a memo. Callers read AbortNow and MemoInfoStr after ShowDialog returns.
	/// </summary>
	public class MemoInfoFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.RichTextBox MemoInfotxt;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		public string MemoInfoStr="";
		/// <summary>
		/// Starts true, so closing the window any way other than OK counts as cancelled.
		/// </summary>
		public bool AbortNow=true;

		public MemoInfoFrm()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MemoInfoFrm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.MemoInfotxt = new System.Windows.Forms.RichTextBox();
			this.SureBtn = new System.Windows.Forms.Button();
			this.CloseBtn = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.CloseBtn);
			this.panel1.Controls.Add(this.SureBtn);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 141);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(352, 32);
			this.panel1.TabIndex = 1;
			// 
			// MemoInfotxt
			// 
			this.MemoInfotxt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MemoInfotxt.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MemoInfotxt.Name = "MemoInfotxt";
			this.MemoInfotxt.Size = new System.Drawing.Size(352, 141);
			this.MemoInfotxt.TabIndex = 2;
			this.MemoInfotxt.Text = "";
			// 
			// SureBtn
			// 
			this.SureBtn.Location = new System.Drawing.Point(182, 4);
			this.SureBtn.Name = "SureBtn";
			this.SureBtn.TabIndex = 0;
			this.SureBtn.Text = "确定";
			this.SureBtn.Click += new System.EventHandler(this.SureBtn_Click);
			// 
			// CloseBtn
			// 
			this.CloseBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseBtn.Location = new System.Drawing.Point(262, 4);
			this.CloseBtn.Name = "CloseBtn";
			this.CloseBtn.TabIndex = 1;
			this.CloseBtn.Text = "取消";
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			// 
			// MemoInfoFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.CloseBtn;
			this.ClientSize = new System.Drawing.Size(352, 173);
			this.Controls.Add(this.MemoInfotxt);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MemoInfoFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "备注信息";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			this.AbortNow=false;
			// Only the OK path copies the text, trimmed.
			this.MemoInfoStr=this.MemoInfotxt.Text.Trim();
			this.Close();
		}

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			this.AbortNow=true;
			this.Close();
		}

	}
}
