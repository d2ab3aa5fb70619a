/*
 * Accepts TCP connections on an IPv4 port and hands each one to its own clone of a
 * TcpServiceProvider on a thread-pool thread. Start binds and listens, then arms a single
 * asynchronous accept. HndConnReady completes that accept, either refuses the socket with a status
 * line or wraps it in a ConnState kept in m_Connections, and then arms the next accept.
 * DropConnection and Stop remove connections. After construction, the connection list is only
 * touched under lock(this).
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections;

namespace TCPLib
{
    /// <summary>
    /// Summary description for TcpServer.
    /// </summary>
    public class TcpServer
    {
        #region campos privados
        /// <summary>
        /// Serves both as the listen backlog in Start and as the cap on tracked connections checked
        /// in HndConnReady.
        /// </summary>
        private Int32 m_maxconnections = 5;
        private Int32 m_Port;
        private string m_ip = "0.0.0.0";
        private string m_licenca;
        private Socket m_Listener;
        private TcpServiceProvider m_Provider;
        private Socket m_socket;
        private ArrayList m_Connections;
        /// <summary>
        /// Both delegates are built once and reused for every BeginAccept and every thread-pool
        /// item.
        /// </summary>
        private AsyncCallback m_ConnectionReady;
        private WaitCallback m_AcceptConnection;
        #endregion
        #region construtor
        public TcpServer(TcpServiceProvider provider, Int32 port)
        {
            m_Provider = provider;
            m_Port = port;
            m_Listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            m_Connections=new ArrayList();
            m_ConnectionReady = new AsyncCallback(HndConnReady);
            m_AcceptConnection = new WaitCallback(HndAcceptConn);
        }
        #endregion
        #region membros publicos

        /// <summary>
        /// Any failure, such as the port already being in use, returns false instead of throwing.
        /// </summary>
        public Boolean Start()
        {

            try
            {
                string hostname = Dns.GetHostName();
                IPHostEntry ipLista = Dns.GetHostEntry(hostname);
                IPAddress ip = IPAddress.Parse(m_ip);                
                m_Listener.Bind(new IPEndPoint(ip, m_Port));
                m_Listener.Listen(m_maxconnections);
                // Only one accept is pending at a time. HndConnReady issues the next one after
                // handling each socket.
                m_Listener.BeginAccept(m_ConnectionReady, null);
                m_ip = m_Listener.LocalEndPoint.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Obtem ou define o maximo de ligações suportado.
        /// </summary>
        public Int32 MaxConnections
        {
            get { return m_maxconnections; }
            set { m_maxconnections = value; }
        }
        /// <summary>
        /// Obtem o numero de ligaçaões em progresso.
        /// </summary>
        public Int32 CurrentConnections
        {
            get
            {
                Int32 count;
                // Uses the same lock as DropConnection, Stop and HndConnReady, so the count is
                // never read in the middle of an add or remove.
                lock (this)
                {
                    count = m_Connections.Count;
                }
                return count;
            }
        }
        /// <summary>
        /// Desliga uma conecção.
        /// </summary>
        /// <param name="state">Estado da conecção.</param>
        internal void DropConnection(ConnState state)
        {
            lock (this)
            {
                // The Contains check makes a second drop of the same state harmless, because
                // nothing is left to remove.
                if (m_Connections.Contains(state))
                {
                    m_Connections.Remove(state);
                }
                if (state.m_Socket != null && state.m_Socket.Connected)
                {
                    state.m_Socket.Shutdown(SocketShutdown.Both);
                    state.m_Socket.Close();
                    state.m_Socket = null;
                }
            }
        }
        /// <summary>
        /// Stops the server processing.
        /// </summary>
        public void Stop( )
        {
            lock (this)
            {
                // Closing the listener ends the pending accept. Because m_Listener is set to null
                // before the lock is released, HndConnReady sees null and returns.
                m_Listener.Close();     // No more listening
                m_Listener = null;

                foreach (Object item in m_Connections)
                {
                    ConnState conn = item as ConnState;

                    // Each step has its own try, so a provider or socket that throws does not stop
                    // the other connections from being closed.
                    try
                    {
                        // notify provider of dropped connection
                        conn.m_Provider.OnDropConnection(conn);
                    }
                    catch { }
                    try
                    {
                        conn.m_Socket.Shutdown(SocketShutdown.Both);
                    }
                    catch { }
                    conn.m_Socket.Close();
                }
                // closed all connections
                m_Connections.Clear();
            }
        }
        #endregion

        #region membros privados
        /// <summary>
        /// Runs as the accept callback. It holds the lock for the whole step, so Stop cannot clear
        /// the listener or the list halfway through.
        /// </summary>
        private void HndConnReady(IAsyncResult ar)
        {
            try
            {
                lock (this)
                {
                    if (m_Listener == null)
                    {
                        return; // sai se foi morto o objecto 
                    }
                    Socket socket = m_Listener.EndAccept(ar);
                    // m_socket keeps the most recently accepted socket, which is the one stored in
                    // the new ConnState below.
                    if (m_socket == null || !m_socket.Equals(socket))
                    {
                        m_socket = socket;
                    }
                    if (CanConnect(socket.RemoteEndPoint))
                    {
                        // With the default cap of 5 and five tracked connections, a sixth client
                        // gets the 408 line and is closed at once.
                        if (m_Connections.Count >= m_maxconnections)
                        {
                            String message = "POST 408 Request Timeout HTTP/1.1\r\n\r\n";
                            socket.Send(Encoding.Default.GetBytes(message), 0, message.Length, SocketFlags.None);
                            // close system (security)
                            socket.Shutdown(SocketShutdown.Both);
                            socket.Close();
                        }
                        else
                        {
                            ConnState state = new ConnState();
                            state.m_Socket = m_socket;
                            state.m_Server = this;
                            // A separate clone per connection keeps one connection's provider
                            // state from being shared with another.
                            state.m_Provider = m_Provider.Clone() as TcpServiceProvider;
                            // store connection status 
                            m_Connections.Add(state);
                            // The provider runs on a pool thread, so this callback can release the
                            // lock and re-arm the accept without waiting for the session to end.
                            ThreadPool.QueueUserWorkItem(m_AcceptConnection, state);
                        }
                        m_Listener.BeginAccept(m_ConnectionReady, null);
                    }
                    else
                    {
                        String message = "POST 401 Unauthorized HTTP/1.1\r\n\r\n";
                        socket.Send(Encoding.Default.GetBytes(message), 0, message.Length, SocketFlags.None);
                        // close system (security)
                        socket.Shutdown(SocketShutdown.Both);
                        socket.Close();
                    }
                }
            }
            catch (Exception)
            {
                // After an error, listening goes on unless Stop has already nulled the listener. A
                // failure to re-arm is swallowed.
                lock (this)
                {
                    try
                    {
                        if (m_Listener != null)
                        {
                            m_Listener.BeginAccept(m_ConnectionReady, null);
                        }
                    }
                    catch { }
                }
            }
        }

        private bool CanConnect(EndPoint endPoint)
        {
            return true;
        }
        public string Licenca
            {
            get { return m_licenca; }
            set { m_licenca = value; }
            }
        public string IP
        {
            get { return m_ip; }
            set { m_ip = value; }
        }
        public string LocalIP
        {
            get 
            {
                String strHostName = Dns.GetHostName();
                IPHostEntry ipEntry = Dns.GetHostEntry(strHostName);

                // Returns the first address the DNS lookup lists for this host, whatever its
                // address family.
                return ipEntry.AddressList[0].ToString();                

            }
        }

        /// <summary>
        /// Runs on a pool thread for the whole session. If the provider throws, the connection is
        /// taken off the list and its socket is closed.
        /// </summary>
        private void HndAcceptConn(object sender)
        {

            ConnState state = sender as ConnState;
            try
            {
                state.m_Provider.OnAcceptConnection(state);
            }
            catch (Exception)
            {
                DropConnection(state);
            }
        }
        #endregion
        
        
    }
}
