// Stand-in for the ValleZo PC agent (the program on each computer of a room, not in the suite).
// Usage: mono Agent.exe <pc-ip> [console-ip]   e.g. mono Agent.exe 127.0.0.11
// Binds UDP <pc-ip>:5002 and <pc-ip>:6666. Each line read from stdin is sent as it is to <console-ip>:5001 from
// port 5002 (LoginSys*<card>*<pwd>, LogoutSys, ShutDownAndLogoutSys, SJ, SW, ...). Each message received on 5002
// is printed (UTF-8) as "recv <text>". A datagram on 6666 is a screen request: the agent draws an image of its
// "screen" and sends it back to the sender as PNG in datagrams of at most 2048 bytes, then an empty datagram.
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

class Agent
{
	static void Main(string[] args)
	{
		IPAddress ip = IPAddress.Parse(args[0]);
		IPEndPoint console = new IPEndPoint(IPAddress.Parse(args.Length > 1 ? args[1] : "127.0.0.1"), 5001);
		Socket msg = Bind(ip, 5002), screen = Bind(ip, 6666);
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false)) { AutoFlush = true });
		new Thread(delegate () {
			byte[] buf = new byte[65536];
			while (true)
			{
				EndPoint from = new IPEndPoint(IPAddress.Any, 0);
				int n = msg.ReceiveFrom(buf, ref from);
				Console.WriteLine("recv " + Encoding.Default.GetString(buf, 0, n));
			}
		}) { IsBackground = true }.Start();
		new Thread(delegate () {
			byte[] buf = new byte[2048];
			while (true)
			{
				EndPoint from = new IPEndPoint(IPAddress.Any, 0);
				int n = screen.ReceiveFrom(buf, ref from);
				byte[] png = Screen(args[0]);
				for (int i = 0; i < png.Length; i += 2048)
					screen.SendTo(png, i, Math.Min(2048, png.Length - i), SocketFlags.None, from);
				screen.SendTo(new byte[0], from);
				Console.WriteLine("screen " + Encoding.Default.GetString(buf, 0, n) + " " + png.Length + " bytes to " + from);
			}
		}) { IsBackground = true }.Start();
		Console.WriteLine("agent " + args[0] + " ready");
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim().Length > 0)
				msg.SendTo(Encoding.Default.GetBytes(line.Trim()), console);
	}

	static Socket Bind(IPAddress ip, int port)
	{
		Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
		s.Bind(new IPEndPoint(ip, port));
		return s;
	}

	static byte[] Screen(string ip)
	{
		using (Bitmap bmp = new Bitmap(320, 240))
		using (Graphics g = Graphics.FromImage(bmp))
		using (MemoryStream ms = new MemoryStream())
		{
			g.Clear(Color.SteelBlue);
			g.DrawString("PC " + ip + "\n" + DateTime.Now.ToLongTimeString(), new Font(FontFamily.GenericSansSerif, 16), Brushes.White, 20, 90);
			bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			return ms.ToArray();
		}
	}
}
