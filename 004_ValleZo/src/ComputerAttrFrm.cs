/*
 * Shows a read-only dialog with one computer node's details. The constructor copies the node's
 * name, IP address, student number and name, balance, start time and cost into text boxes. It also
 * takes the node's picture from the display form's image list by index. The close button shuts the
 * dialog, and nothing entered in it is read back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValleZo
{
	/// <summary>
	/// ComputerAttrFrm 的摘要说明。
	/// </summary>
	public partial class ComputerAttrFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox CptIptxt;
		private System.Windows.Forms.TextBox CptNametxt;
		private System.Windows.Forms.TextBox StuNumtxt;
		private System.Windows.Forms.TextBox StuNametxt;
		private System.Windows.Forms.TextBox StuBalancetxt;
		private System.Windows.Forms.TextBox BeginTimetxt;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox Costtxt;
		private System.Windows.Forms.Button CloseBtn;
		private System.Windows.Forms.PictureBox pic;

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// ImageIndex must be a valid position in myDisFrm.RightimageList, or the image lookup
		/// below throws.
		/// </summary>
		public ComputerAttrFrm(NodeClass myClass, int ImageIndex,DisplayFrm myDisFrm)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            this.pic.Image = myDisFrm.RightimageList.Images[ImageIndex];
            this.CptNametxt.Text = myClass.Name;
            this.CptIptxt.Text = myClass.IpAddress;
            this.StuNumtxt.Text = myClass.StuNum;
            this.StuNametxt.Text = myClass.StuName;
            // Balance and Cost are shown with their default ToString format, with surrounding
            // whitespace trimmed.
            this.StuBalancetxt.Text = myClass.Balance.ToString().Trim();
            this.BeginTimetxt.Text = myClass.BeginTime;
            this.Costtxt.Text = myClass.Cost.ToString().Trim();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit Dispose, not when the finalizer
			// runs.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Closing discards any edits, because the text boxes are never read.
		/// </summary>
		private void CloseBtn_Click(object sender, System.EventArgs e)//关闭窗口
		{
			this.Close();
		}
	}
}
