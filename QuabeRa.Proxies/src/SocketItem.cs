/*
 * Owns a Chilkat Socket that is unlocked at construction, set up by Listen to accept connections
 * on a port, and closed and released by Dispose.
 */
using Chilkat;
using System;
using QuabeRa.Utils.Extensions;

namespace QuabeRa.Proxies
{
    public class SocketItem : IDisposable
    {
        private Socket socket;

        public SocketItem()
        {
            socket = new Socket();
            socket.UnlockComponent("YOUR_CHILKAT_UNLOCK_CODE");
        }

        #region Properties

        public bool IsConnected
        {
            get
            {
                return socket.IsConnected;
            }
        }

        public bool Listen(int port)
        {
            // We don't want to timeout..
            socket.MaxReadIdleMs = 0;
            socket.MaxSendIdleMs = 0;

            // Keep-alive, no-delay and session logging are configured before BindAndListen is
            // called.
            socket.KeepAlive = true;
            socket.TcpNoDelay = true;
            socket.KeepSessionLog = true;
            // The second argument is the backlog. Returns false when the port cannot be bound.
            return socket.BindAndListen(port, 1000);
        }

        public void Dispose()
        {
            // The argument is the longest wait, in milliseconds, before Dispose releases the
            // object.
            socket.Close(2000);
            socket.Dispose();
        }

        #endregion
    }
}
