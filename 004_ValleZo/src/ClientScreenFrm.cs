using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ValleZo
{
	/// <summary>
	/// 屏幕查看: asks the agent at ClientIp:RemotePort for its screen and shows the image it sends
	/// back to LocalPort in datagrams of at most 2048 bytes; an empty datagram ends the image.
	/// </summary>
	public class ClientScreenFrm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox ScreenPic;
		private LgPicUdpClass myUdp;
		private MemoryStream CurImage=new MemoryStream();
		private string ClientIp;
		private int RemotePort;

		public ClientScreenFrm(int LocalPort,string CurClientIp,int CurRemotePort)
		{
			InitializeComponent();
			ClientIp=CurClientIp;
			RemotePort=CurRemotePort;
			this.Text="屏幕查看 - "+ClientIp;
			myUdp=new LgPicUdpClass(LocalPort);
			myUdp.OnUdpImageReceived+=new LgPicUdpClass.ReceiveImageHandler(OnImageReceived);
		}

		private void InitializeComponent()
		{
			this.ScreenPic = new System.Windows.Forms.PictureBox();
			this.ScreenPic.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ScreenPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.ClientSize = new System.Drawing.Size(640, 480);
			this.Controls.Add(this.ScreenPic);
			this.Name = "ClientScreenFrm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.ClientScreenFrm_Load);
			this.Closed += new System.EventHandler(this.ClientScreenFrm_Closed);
		}

		private void ClientScreenFrm_Load(object sender, System.EventArgs e)
		{
			myUdp.OpenUdpSocket();
			myUdp.SendUdpMessage("CatchScreen",ClientIp,RemotePort);
		}

		private void OnImageReceived(byte[] ReceiveData, int PacketSize, DateTime RecvTime, string FromIpPort)
		{
			if(FromIpPort.Substring(0,FromIpPort.IndexOf(':'))!=ClientIp)
				return;
			if(PacketSize>0)
			{
				CurImage.Write(ReceiveData,0,PacketSize);
				return;
			}
			Image CurPic=Image.FromStream(new MemoryStream(CurImage.ToArray()));
			CurImage=new MemoryStream();
			this.BeginInvoke(new MethodInvoker(delegate { this.ScreenPic.Image=CurPic; }));
		}

		private void ClientScreenFrm_Closed(object sender, System.EventArgs e)
		{
			myUdp.CloseUdpSocket();
		}
	}
}
