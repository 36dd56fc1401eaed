/*
 * Collects a count, a name prefix, a starting number and a starting IP address for a batch of
 * computers in one room, checks them in order, and after a Yes confirmation sends them in one call
 * to the SysManagerService web service. Once the service returns, the owning ComputerRoomFrm is
 * told to redraw that room's computers and this dialog closes. The room id, service address and
 * key are fixed by the constructor and are used only by that call.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;

namespace SysManager
{
	/// <summary>
	/// 批量增加计算机窗口
	/// </summary>
	public partial class AddManyCptFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox Numtxt;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox Iptxt;
		private System.Windows.Forms.TextBox Nametxt;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button SureBtn;
		private System.Windows.Forms.Button AbortBtn;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox BeginNumtxt;
		/// <summary>
		/// 中间件地址
		/// </summary>
		private string WebServiceUrl;
		/// <summary>
		/// 接口密钥
		/// </summary>
		private byte [] PWD;
		/// <summary>
		/// 电脑房界面句柄
		/// </summary>
		private ComputerRoomFrm ParentFrm;
		/// <summary>
		/// 机房编号
		/// </summary>
		private int PurviewId;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
       
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="PurId">机房的编号</param>
		/// <param name="ParentFm">父窗口的句柄</param>
		/// <param name="ServiceUrl">Web服务中间件地址</param>
		/// <param name="pwd">接口密钥</param>
		public AddManyCptFrm(int PurId,ComputerRoomFrm ParentFm,string ServiceUrl,byte [] pwd)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			WebServiceUrl = ServiceUrl;
			PWD = pwd;
			ParentFrm = ParentFm;
			PurviewId = PurId;

		}

		/// <summary> 
		/// 清理所有正在使用的资源。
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

		private void AbortBtn_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// 调用中间件过程添加计算机信息
		/// </summary>
		/// <param name="Num">计算机数量</param>
		/// <param name="BeginStr">计算机的编号开始字符</param>
		/// <param name="BeginNum">计算机的编号开始数字</param>
		/// <param name="IpStr">IP地址段</param>
		private void AddManyComputer(int Num,string BeginStr,int BeginNum,string IpStr)
		{
			// A new proxy is built for each call, and its URL is the configured base address with
			// the service page appended. The room list is refreshed only after the insert call
			// returns.
			SysManager.SysManagerService.SysManagerService DataService= new SysManager.SysManagerService.SysManagerService();
			DataService.Url=WebServiceUrl+"/SysManagerService.asmx";
			DataService.InsertManyDetailComputer(PurviewId,Num,BeginStr,BeginNum,IpStr,PWD);
			ParentFrm.DisplayComputers(PurviewId);
		}

		private void SureBtn_Click(object sender, System.EventArgs e)
		{
			string Beginstr,IpStr;
			int Nums,BeginNum;
			IpStr="";
			try
			{
				Nums=int.Parse(Numtxt.Text.Trim());
			}
			catch
			{
				MessageBox.Show("计算机数量必须是数字.","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			try
			{
				BeginNum=int.Parse(BeginNumtxt.Text.Trim());
			}
			catch
			{
				MessageBox.Show("计算机编号必须是数字.","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			// This is only a parse check: if the text parses as an IP address, the trimmed text
			// itself is what gets sent, not the parsed value.
			try
			{
				string Ip=Iptxt.Text.Trim();
				IPAddress IpAddress=IPAddress.Parse(Ip);
				IpStr=Iptxt.Text.Trim();
			}
			catch
			{
				MessageBox.Show("计算机的IP地址格式错误","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			string [] IpPart;
			try
			{
				string Ip=Iptxt.Text.Trim();
				IpPart=Ip.Split('.');
				string NetIp=IpPart[0].Trim()+"."+IpPart[1].Trim()+"."+IpPart[2].Trim()+".";
				int Last=int.Parse(IpPart[3].Trim())+Nums;
				string IpAdd=NetIp+Last.ToString().Trim();
                IPAddress IpAddress=IPAddress.Parse(IpAdd);
			}
			catch
			{
				MessageBox.Show("计算机数量超出IP地址允许范围.","系统提示",
					MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			// The name prefix is not checked and may be empty.
			Beginstr=Nametxt.Text.Trim();
			
			
			DialogResult result=MessageBox.Show("确实要新增这样的计算机信息吗？","系统提示",
				MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
			// Any answer other than No proceeds; No is the default button, so pressing Enter
			// cancels.
			if (result!=DialogResult.No)
			{
				AddManyComputer(Nums,Beginstr,BeginNum,IpStr);
				this.Close();
			}

		}
		
	}
}
