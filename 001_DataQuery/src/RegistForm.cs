using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;

namespace DataQuery
{
	public partial class RegistForm : System.Windows.Forms.Form
	{

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private bool CanClose;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		int UseTimes = 0;
		int tryTimes = 0;
		public bool isOk = false;
		/// <summary>
		/// The serial is shown with a fixed prefix, and usetimes is the count already used out of
		/// 50.
		/// </summary>
		public RegistForm(int usetimes,string sn)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			sn = "6f89e2-"+sn; 
			textBox1.Text = sn.Trim(); 
			// Remaining uses, e.g. usetimes 48 gives 2; zero or below puts the dialog into
			// exit-only mode.
			UseTimes = 50 - usetimes;
			if(UseTimes<=0)
			{
				button2.Text = "退出";
				label1.Text = "您的试用次数已到,请您注册";
				return;
			}
			button2.Text = "继续试用";
			label1.Text = "您的剩余次数为"+UseTimes.ToString().Trim()+"次";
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
		
		/// <summary>
		/// Needs at least five '-' separated parts, since indexes 1 to 4 are read; fewer throws
		/// IndexOutOfRangeException.
		/// </summary>
		private static string CreateRegisterKey(string SerialNumber)
		{
			string SerialNo = SerialNumber;
			string[] SerialNoList = SerialNo.Split(new char[] { '-' });
			long[] ArrayKey = new long[SerialNoList.Length];
			for(int i=0; i < SerialNoList.Length; i++)
			{
				try
				{
					ArrayKey[i] = Convert.ToInt64(SerialNoList[i]);
				}
				catch
				{
					// A part that is not a whole number counts as 3.
					ArrayKey[i] = 3;
				}
			}

			// For parts a-2-3-4-5 the values are 3,2,3,4,5, giving 2-21-0-4-26. Key2 alone is not
			// made positive, so it may carry a minus sign.
			long Key1 = ArrayKey[2] * ArrayKey[1] - ArrayKey[3];
			if(Key1 < 0){Key1 = -1 * Key1;}
			long Key2 = ArrayKey[3] * ArrayKey[4] + ArrayKey[2] - ArrayKey[1];
			long Key3 = ArrayKey[4] - (2 * ArrayKey[1]) + ArrayKey[2] - ArrayKey[3];
			if(Key3 < 0){Key3 = -1 * Key3;}
			long Key4 = (3 * ArrayKey[1]) - ArrayKey[3] + ArrayKey[4] - ArrayKey[2]; 
			if(Key4 < 0){Key4 = -1 * Key4;}
			long Key5 = (4 * ArrayKey[2]) - (2 * ArrayKey[3] * ArrayKey[4]) + ArrayKey[1];
			if(Key5 < 0){Key5 = -1 * Key5;}

			string k1 = Key1.ToString().Trim();
			string k2 = Key2.ToString().Trim();
			string k3 = Key3.ToString().Trim();
			string k4 = Key4.ToString().Trim();
			string k5 = Key5.ToString().Trim();
			string key = k1 + "-" + k2 + "-" + k3 + "-" + k4 + "-" + k5;//生成的注册号 
			return key;
			
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			// Must be set before Close, or the Closing handler cancels it.
			CanClose = true;
			// With no uses left, this leaves the message loop instead of just closing the dialog.
			if(UseTimes <= 0)
			{
				Application.ExitThread();
				return;
			}
			this.Close();
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}

		private void linkLabel1_LinkClicked_1(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			linkLabel1.LinkVisited = true;
			System.Diagnostics.Process.Start("http://www.zenware.example");
		}

		/// <summary>
		/// 关闭事件
		/// </summary>
		private void RegistForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Blocks every close, including the title bar, until a button sets CanClose.
			if(!CanClose)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// 初始化加载事件
		/// </summary>
		private void RegistForm_Load(object sender, System.EventArgs e)
		{
			CanClose = false;
			isOk = false;  
			tryTimes = 0; 
		}

		/// <summary>
		/// 接受事件
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
		    string   sn   =   textBox1.Text.Trim();
			// Drops everything up to the first '-', which removes the prefix added in the
			// constructor.
			int pos = sn.IndexOf("-");
			sn = sn.Substring(pos+1,sn.Length-pos-1);
            string key = CreateRegisterKey(sn).Trim();

			if(key.CompareTo(textBox2.Text.Trim()) !=0 )
			{
				tryTimes++;
				MessageBox.Show("产品注册号错误，请重新输入正确的产品注册号。","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);  
			}
			else
			{ 
				// The second argument is a fixed string, whatever its parameter name says.
				writepwd(UseTimes,"sampleUser's FinalFile");
				CanClose = true;
				isOk = true; 
				MessageBox.Show("产品注册成功，非常感谢您对Zenware系列软件的支持。","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);  
				this.Close();
			}
			// Only failures increase tryTimes, so the third wrong key disables Accept for the rest
			// of this dialog.
			if(tryTimes == 3)
			{
				button1.Enabled = false;
			}
		}


		/// <summary>
		/// 写本地文件
		/// </summary>
		/// <param name="curSysTime"></param>
		private static void writepwd(int UseTimes,string curSysTime) 
		{
			byte[] sp = System.Text.Encoding.Default.GetBytes("{LICENSE-KEY-PLACEHOLDER}"); 
			CalveDor.SuperControl Control = new CalveDor.SuperControl(sp);
			string[] sysdirs = Control.GetSystemDir("127.0.0.1");
			string filename = sysdirs[0] + "\\" + "wntdllio.dll";

			// Stored as the alphabet, '/', the remaining uses, '$', then the second argument,
			// before encryption.
			string filestr = "abcdefghijklmnopqrstuvwxyz/" + UseTimes.ToString().Trim() + "$" + curSysTime;
			byte[] data = System.Text.Encoding.Default.GetBytes(filestr);
			data = Control.EncryptTo(data,Control.CreateKey("SchoolName","BackCode"));
   
			// The attribute is cleared first because File.Create cannot overwrite a hidden file.
			if(File.Exists(filename)) 
			{ 
				File.SetAttributes(filename,FileAttributes.Normal);   
			} 
   
			FileStream fstream = File.Create(filename); 
			fstream.Write(data,0,data.Length); 
			fstream.Close(); 
   
			if(File.Exists(filename)) 
			{
				File.SetAttributes(filename,FileAttributes.Hidden);
				// Creation and write times are set to Control.GetSysTime() instead of left at the
				// time of writing.
				System.DateTime dt = Control.GetSysTime();   
				File.SetCreationTime(filename,dt); 
				File.SetLastWriteTime(filename,dt);
			} 
		}
	}
}
