// Stand-in for the TCP server library TcpServ, which no registry serves: only the members that
// DevServerApp calls. It listens on a port and hands each accepted connection to Connected on a
// thread of its own.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace TcpServ
{
	public class ConnState
	{
		public Socket ConnectionSock { get; private set; }

		public ConnState(Socket sock)
		{
			ConnectionSock = sock;
		}

		public void Close()
		{
			ConnectionSock.Close();
		}
	}

	public class TcpServerEventArgs : EventArgs
	{
		public ConnState ConnectionState { get; private set; }

		public TcpServerEventArgs(ConnState state)
		{
			ConnectionState = state;
		}
	}

	public class TcpLibApplicationExceptionEventArgs : EventArgs
	{
		public Exception Exception { get; private set; }

		public TcpLibApplicationExceptionEventArgs(Exception ex)
		{
			Exception = ex;
		}
	}

	public class TcpServer
	{
		int port;

		public Socket ListenerSock { get; private set; }

		public event EventHandler<TcpServerEventArgs> Connected;
		public event EventHandler<TcpLibApplicationExceptionEventArgs> HandleApplicationException;

		public TcpServer(int port)
		{
			this.port = port;
		}

		public void StartListening()
		{
			var sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				sock.Bind(new IPEndPoint(IPAddress.Any, port));
				sock.Listen(100);
			}
			catch
			{
				sock.Close();
				throw;
			}
			ListenerSock = sock;
			new Thread(() => accept(sock)) { IsBackground = true }.Start();
		}

		public void StopListening()
		{
			if (ListenerSock == null) return;
			ListenerSock.Close();
			ListenerSock = null;
		}

		void accept(Socket sock)
		{
			while (true)
			{
				Socket client;
				try { client = sock.Accept(); }
				catch (Exception) { return; } // closed by StopListening
				new Thread(() => serve(client)) { IsBackground = true }.Start();
			}
		}

		void serve(Socket client)
		{
			try
			{
				var h = Connected;
				if (h != null) h(this, new TcpServerEventArgs(new ConnState(client)));
			}
			catch (Exception ex)
			{
				var h = HandleApplicationException;
				if (h != null) h(this, new TcpLibApplicationExceptionEventArgs(ex));
			}
			finally { client.Close(); } // a connection ends with its handler
		}
	}
}
