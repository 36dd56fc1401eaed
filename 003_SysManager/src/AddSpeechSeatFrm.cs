/*
 * Gathers a seat count, a starting number and a mark for new lecture seats without saving anything
 * itself; the caller reads the public fields after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SysManager
{
	/// <summary>
	/// 新增讲座座位窗口
	/// </summary>
	public partial class AddSpeechSeatFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button CloseBtn;
		private System.Windows.Forms.TextBox Marktxt;
		private System.Windows.Forms.TextBox BeginNumtxt;
		private System.Windows.Forms.TextBox Numstxt;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// 新增的讲座位信息数量
		/// </summary>
	   public int Nums;
		/// <summary>
		/// 新增的讲座位开始编号
		/// </summary>
		public int BeginNum;
		/// <summary>
		/// 新增的讲座位标记
		/// </summary>
		public string MarkStr;
		/// <summary>
		/// 是否修改成功
		/// </summary>
		public bool IsAbort=true;

		
		/// <summary>
		/// 构造函数
		/// </summary>
		public AddSpeechSeatFrm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void CloseBtn_Click(object sender, System.EventArgs e)
		{
			// IsAbort starts true and is set false only after both numbers parse, so closing the
			// window any other way also reads as cancelled.
			IsAbort=true;
			this.Close();
		}

		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Both numbers share one try, so a single error message covers either failure.
				// Nums may keep a value parsed before BeginNum fails, but IsAbort stays true.
				Nums=int.Parse(Numstxt.Text.Trim());
				BeginNum=int.Parse(BeginNumtxt.Text.Trim());
			}
			catch
			{
				MessageBox.Show("新增数量和座位编号均只能是数字.","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			// The mark is taken as typed, and an empty mark is allowed.
			MarkStr=Marktxt.Text.Trim();
			IsAbort=false;
			this.Close();
		}
	}
}
