/*
 * Holds the state of one connection that TcpServer hands to a cloned TcpServiceProvider: the
 * accepted socket, the owning server, a receive buffer and text accumulators. Read and Write wrap
 * blocking socket calls and turn any exception into 0 or false. EndConnection takes the connection
 * off the server's list before closing the socket.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;

namespace TCPLib
{
    /// <summary>
    /// Summary description for ConnState.
    /// </summary>
    public class ConnState
    {
        internal const Int32 CODEPAGE = 1252;
        internal const Int32 BUFFERSIZE = 65000;
        /// <summary>
        /// Every connection allocates its own 65000-byte buffer when it is created.
        /// </summary>
        internal Byte[] m_Buffer = new Byte[BUFFERSIZE];
        internal StringBuilder m_Data = new StringBuilder();
        internal Int32 m_CodePage = CODEPAGE;
        internal Socket m_Socket;
        internal TcpServer m_Server;
        internal TcpServiceProvider m_Provider;
        internal MemoryStream m_DataSream;

        public EndPoint RemoteEndPoint { get { return m_Socket.RemoteEndPoint; } }

        public Int32 AvailableData { get { return m_Socket.Available; } }

        public Boolean Connected { get { return m_Socket.Connected; } }

        public Int32 Read(Byte[] buffer, Int32 offset, Int32 count)
        {
            try
            {
                // One blocking Receive: waits for data when none is queued, and returns the
                // count of bytes it put in the buffer (0 once the peer has closed).
                return m_Socket.Receive(buffer, offset, count, SocketFlags.None);
            }
            catch 
            {
                // A failed receive also returns 0, so callers cannot tell an error from the peer
                // closing.
                return 0;
            }
        }

        public Boolean Write(Byte[] buffer, Int32 offset, Int32 count)
        {
            try 
            {
                m_Socket.Send(buffer,offset, count, SocketFlags.None );
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void EndConnection()
        {
            // DropConnection already shuts down, closes and nulls m_Socket while it is connected,
            // so the block below only acts on a socket that was no longer connected.
            m_Server.DropConnection(this);
            // fecha ligação externa
            if (m_Socket != null)
            {
                m_Socket.Shutdown(SocketShutdown.Both);
                m_Socket.Close();
                m_Socket = null;
            }
        }

    }
}
