using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using CalveDor;

namespace SysManager
{
	/// <summary>
	/// RegistForm 的摘要说明。
	/// </summary>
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
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>

		private System.ComponentModel.Container components = null;
        private int UseTimes=0;
		private int tryTimes=0;
		public bool isOk=false;
		private bool CanClose;
		public RegistForm(int usetimes,string sn)
		{
			InitializeComponent();
            sn="sH5479b-"+sn;
            this.textBox1.Text = sn.Trim();

            this.UseTimes = 50-usetimes;
            if (this.UseTimes <= 0)
            {
                this.button2.Text = "退出";
                this.label1.Text = "您的试用次数已到,请您注册";
            }
            else
            {
                this.button2.Text = "继续试用";
                this.label1.Text = "您的剩余次数为" + this.UseTimes.ToString().Trim() + "次";
            }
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
        /// 产生注册码
        /// </summary>
        /// <param name="SerialNumber">产品序列号</param>
        /// <returns></returns>
        private static string CreateRegisterKey(string SerialNumber)
        {
            string SNnumber = SerialNumber;
            string[] snNumber = SNnumber.Split('-');

            long[] number = new long[snNumber.Length];
            for (int i = 0; i < snNumber.Length; i++)
            {
                try
                {
                    number[i] = Int64.Parse(snNumber[i].ToString());
                }
                catch
                {
                    number[i] = 3;
                }
            }

            long k1, k2, k3, k4, k5;
            k1 = number[2] * number[1] - number[3];
            if (k1 < 0)
            {
                k1 = -1 * k1;
            }
            k2 = number[3] * number[4] + number[2] - number[1];
            k3 = number[4] - 2 * number[1] + number[2] - number[3];
            if (k3 < 0)
            {
                k3 = -1 * k3;
            }
            k4 = 3 * number[1] - number[3] + number[4] - number[2];
            if (k4 < 0)
            {
                k4 = -1 * k4;
            }
            k5 = 4 * number[2] - 2 * number[3] * number[4] + number[1];
            if (k5 < 0)
            {
                k5 = -1 * k5;
            }

            string RegisterKey = k1.ToString().Trim() + "-" + k2.ToString().Trim() + "-" + k3.ToString().Trim() + "-" + k4.ToString().Trim() + "-" + k5.ToString().Trim();
            return RegisterKey;
        }

        /// <summary>
        /// 取消注册
        /// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			CanClose=true;
            if (this.UseTimes <= 0)//试用天数到
            {
                System.Windows.Forms.Application.ExitThread();
            }
            else//继续使用
            {
                this.Close();
            }
        }

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}

		private void linkLabel1_LinkClicked_1(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.linkLabel1.LinkVisited=true;
		   Process.Start("http://www.vendor-site.example");
		}

		private void RegistForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!this.CanClose)
				e.Cancel=true;
		}

		private void RegistForm_Load(object sender, System.EventArgs e)
		{
			this.CanClose=false;
			this.isOk=false;
			this.tryTimes=0;
		}

		/// <summary>
		/// 产品注册码确认
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			string SerialNumber=this.textBox1.Text.Trim();
			int post=SerialNumber.IndexOf("-");
			SerialNumber=SerialNumber.Substring(post+1,SerialNumber.Length-post-1);
			string RegisterKey=CreateRegisterKey(SerialNumber).Trim();
			if(RegisterKey.CompareTo(this.textBox2.Text.Trim())!=0)//产品注册号错误
			{
				this.tryTimes++;
				MessageBox.Show("产品注册号错误，请重新输入正确的产品注册号。","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			else
			{
                //写入注册信息
                writepwd(this.UseTimes, "sysaRex's FinalFile");
                CanClose=true;
				this.isOk=true;
				MessageBox.Show("产品注册成功，非常感谢您对CalveDor系列软件的支持。","系统提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
				this.Close();		
            }
			if(this.tryTimes==3)
				button1.Enabled=false;
		}

        /// <summary>
        /// 写入口令
        /// </summary>
        private static void writepwd(int UseTimes, string curSysTime)
        {
            byte[] SystemKey = System.Text.Encoding.Default.GetBytes("{SYSTEM-KEY-PLACEHOLDER}");
            SuperControl sc = new SuperControl(SystemKey);
            string[] strDir = sc.GetSystemDir("127.0.0.1");

            //服务器上的文件
            string filePath = strDir[0]+ "\\admcls.dll";

            string pwd = "abcdefghijklmnopqrstuvwxyz/" + UseTimes.ToString().Trim() + "$" + curSysTime;//密码
            byte[] zStream = System.Text.Encoding.Default.GetBytes(pwd);//转换
            zStream = sc.EncryptTo(zStream, sc.CreateKey("SchoolName", "BackCode"));//加密
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Normal);
            }
            System.IO.FileStream afile = System.IO.File.Create(filePath);//创建文件
            afile.Write(zStream, 0, zStream.Length);//写入文件
            afile.Close();
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.SetAttributes(filePath, System.IO.FileAttributes.Hidden);
                DateTime dt = sc.GetSysTime();
                System.IO.File.SetCreationTime(filePath, dt);//文件创建时间
                System.IO.File.SetLastWriteTime(filePath, dt);//最后修改时间
            }
        }
	}
}
