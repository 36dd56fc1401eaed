/*
 * Receives and sends UDP datagrams the same way as the image receiver, but OpenUdpSocket only
 * binds the socket, so StartRecvThread must be called afterwards to receive anything. A handler
 * must be subscribed to OnUdpMsgReceived before any datagram arrives, since the loop invokes it
 * directly.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace ValleZo
{
	public class LgUdpClass
	{
		private ReceiveHandler msgReceivedHandler;

		private Socket mySocket;

		private int LocalPort;

		public Thread RecvThread;

		public event ReceiveHandler OnUdpMsgReceived
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				msgReceivedHandler = (ReceiveHandler)Delegate.Combine(msgReceivedHandler, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				msgReceivedHandler = (ReceiveHandler)Delegate.Remove(msgReceivedHandler, value);
			}
		}

		public LgUdpClass(int localport)
		{
			LocalPort = localport;
		}

		private void RecvMsg()
		{
			while (Thread.CurrentThread.IsAlive)
			{
				EndPoint endPoint = new IPEndPoint(IPAddress.Any, 0);
				// 65536 bytes holds any UDP datagram, so no message-size error is caught here and
				// only ConnectionReset is skipped.
				byte[] array = new byte[65536];
				int bufferSize;
				try
				{
					bufferSize = mySocket.ReceiveFrom(array, 65536, SocketFlags.None, ref endPoint);
				}
				catch (SocketException ex)
				{
					if (ex.SocketErrorCode == SocketError.ConnectionReset)
					{
						continue;
					}
					throw;
				}
				msgReceivedHandler(array, bufferSize, DateTime.Now, endPoint.ToString());
			}
		}

		public void StartRecvThread()
		{
			RecvThread = new Thread(RecvMsg);
			RecvThread.Start();
		}

		public void OpenUdpSocket()
		{
			mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
			mySocket.Bind(new IPEndPoint(IPAddress.Any, LocalPort));
		}

		public void CloseUdpSocket()
		{
			// The null checks let CloseUdpSocket run before opening, or a second time, without
			// throwing.
			if (RecvThread != null)
			{
				RecvThread.Abort();
				RecvThread = null;
			}
			if (mySocket != null)
			{
				mySocket.Close();
				mySocket = null;
			}
		}

		public int SendUdpMessage(string Msg, string RemoteIp, int RemotePort)
		{
			IPEndPoint remoteEP = new IPEndPoint(IPAddress.Parse(RemoteIp), RemotePort);
			byte[] bytes = Encoding.Default.GetBytes(Msg);
			int num = mySocket.SendTo(bytes, bytes.Length, SocketFlags.None, remoteEP);
			// The result is zero when the whole encoded message was sent.
			return num - bytes.Length;
		}

		public delegate void ReceiveHandler(byte[] ReceiveData, int PacketSize, DateTime RecvTime, string FromIpPort);
	}
}
