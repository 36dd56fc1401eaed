/*
 * Receives UDP datagrams of up to 2048 bytes on a local port on a background thread, hands each
 * one to subscribers of OnUdpImageReceived, and sends text datagrams from the same socket.
 * OpenUdpSocket creates and binds the socket, then starts the receive thread. A handler should be
 * subscribed before that, because the receive loop calls it without a null check. CloseUdpSocket
 * aborts the thread before it closes the socket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace ValleZo
{
    public class LgPicUdpClass
    {
        private const int BuffSize = 2048;

        /// <summary>
        /// Backing delegate for the event; the synchronized accessors lock on the instance while
        /// they combine or remove handlers.
        /// </summary>
        private ReceiveImageHandler imageReceivedHandler;

        private Socket mySocket;

        private int LocalPort;

        private Thread RecvThread;

        public event ReceiveImageHandler OnUdpImageReceived
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                imageReceivedHandler = (ReceiveImageHandler)Delegate.Combine(imageReceivedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                imageReceivedHandler = (ReceiveImageHandler)Delegate.Remove(imageReceivedHandler, value);
            }
        }

        public LgPicUdpClass(int localport)
        {
            LocalPort = localport;
        }

        public void StopRecvThread()
        {
            RecvThread.Abort();
        }

        private void RecvImage()
        {
            // This condition stays true for the running thread, so the loop ends only when an
            // exception leaves it: the abort from StopRecvThread or CloseUdpSocket, or a rethrown
            // socket error.
            while (Thread.CurrentThread.IsAlive)
            {
                // ReceiveFrom replaces this endpoint with the sender's address, and that address
                // reaches the handler as "ip:port".
                EndPoint endPoint = new IPEndPoint(IPAddress.Any, LocalPort);
                // Each datagram gets a new array, so a handler may keep the array after it returns
                // without later receives overwriting it.
                byte[] array = new byte[BuffSize];
                // A datagram longer than 2048 bytes does not fit the buffer; ReceiveFrom
                // throws for it instead of returning a partial packet, and that datagram is skipped,
                // as is the port-unreachable reply to a message sent to a port with no listener.
                int bufferSize;
                try
                {
                    bufferSize = mySocket.ReceiveFrom(array, BuffSize, SocketFlags.None, ref endPoint);
                }
                catch (SocketException ex)
                {
                    if (ex.SocketErrorCode != SocketError.MessageSize && ex.SocketErrorCode != SocketError.ConnectionReset)
                    {
                        throw;
                    }
                    continue;
                }
                imageReceivedHandler(array, bufferSize, DateTime.Now, endPoint.ToString());
            }
        }

        public void StartRecvThread()
        {
            RecvThread = new Thread(RecvImage);
            RecvThread.Start();
        }

        public void OpenUdpSocket()
        {
            mySocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            mySocket.Bind(new IPEndPoint(IPAddress.Any, LocalPort));
            StartRecvThread();
        }

        public void CloseUdpSocket()
        {
            RecvThread.Abort();
            RecvThread = null;
            mySocket.Close();
            mySocket = null;
        }

        public int SendUdpMessage(string Msg, string RemoteIp, int RemotePort)
        {
            IPEndPoint remoteEP = new IPEndPoint(IPAddress.Parse(RemoteIp), RemotePort);
            byte[] bytes = Encoding.Default.GetBytes(Msg);
            int num = mySocket.SendTo(bytes, bytes.Length, SocketFlags.None, remoteEP);
            // Returns the bytes sent minus the message length, so 0 means the whole message went
            // out; for "hello" encoded as 5 bytes, SendTo returns 5 and the result is 5 - 5 = 0.
            return num - bytes.Length;
        }

        public delegate void ReceiveImageHandler(byte[] ReceiveData, int PacketSize, DateTime RecvTime, string FromIpPort);
    }
}
