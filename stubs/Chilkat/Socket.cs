// Stand-in for Chilkat: a TCP socket over System.Net.Sockets that binds and listens on a port,
// with a session log of what it did.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Chilkat
{
    public class Socket : ComponentBase
    {
        private readonly StringBuilder log = new StringBuilder();
        private System.Net.Sockets.Socket socket;

        /// <summary>0 waits without limit.</summary>
        public int MaxReadIdleMs { get; set; }

        /// <summary>0 waits without limit.</summary>
        public int MaxSendIdleMs { get; set; }

        public bool KeepAlive { get; set; }

        public bool TcpNoDelay { get; set; }

        public bool KeepSessionLog { get; set; }

        public string SessionLog
        {
            get { return log.ToString(); }
        }

        public bool IsConnected
        {
            get { return socket != null && socket.Connected; }
        }

        public bool BindAndListen(int port, int backlog)
        {
            return Try(() =>
            {
                Close(0);
                socket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
                {
                    ReceiveTimeout = MaxReadIdleMs,
                    SendTimeout = MaxSendIdleMs,
                    NoDelay = TcpNoDelay
                };
                socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, KeepAlive);
                socket.Bind(new IPEndPoint(IPAddress.Any, port));
                socket.Listen(backlog);
                Log("Listening on port " + port);
            });
        }

        public void Close(int maxWaitMs)
        {
            if (socket != null)
            {
                // The wait is cut to whole seconds, the unit .NET's Socket.Close takes, so any
                // value under 1000 ms becomes 0 and leaves no time for unsent data; Chilkat's
                // Close counts in milliseconds.
                socket.Close(maxWaitMs / 1000);
                socket = null;
                Log("Closed");
            }
        }

        public override void Dispose()
        {
            Close(0);
        }

        private void Log(string line)
        {
            if (KeepSessionLog)
            {
                log.AppendLine(line);
            }
        }
    }
}
