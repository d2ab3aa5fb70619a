/*
 * Abstract base whose subclasses handle a connection's accept, receive and drop events, each given
 * its ConnState.
 */
using System;
using System.Windows.Forms;

namespace TCPLib {
    public abstract class TcpServiceProvider : ICloneable {
        public abstract void OnAcceptConnection(ConnState state);
        public abstract void OnReceiveData(ConnState state);
        public abstract void OnDropConnection(ConnState state);
		
		/// <summary>
		/// Throws unless a subclass overrides it.
		/// </summary>
		public virtual Object Clone() {
			
			throw new Exception("Derived clases must override Clone method.");
		}
    }
}
