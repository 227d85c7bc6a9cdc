namespace com.quavavio.starteam
{
	using System;
	using com.ms.vjsharp.lang;

	internal class ViewSession
	{
		private Server m_Server;
		private int m_ConnectID;
		private bool m_Encrypt;
		private bool m_Compress;
		private bool m_Alive;

		/// <summary>  Sends a connect command which establishes the login session.
		/// From here on, the connection to the server is bound to the given
		/// user session.
		/// </summary>
		internal virtual void  init(Server server, View view)
		{
			// A server logon session must already exist, because the open command carries the
			// logon session ID.
			if (server.getSession() == null)
				throw new java.lang.IllegalStateException((System.String) Res.getString(ResIDs.LOGON_REQUIRED));
			Project_Cmd_Open cmd = new Project_Cmd_Open(server, server.getSession().getID(), view.getProject().getID(), view.getViewID(), view.getConfiguration());
			cmd.execute();
			// The connect ID returned by the server is stored before the session is marked alive,
			// so a live session always carries a server-assigned ID.
			setID(cmd.getConnectID());
			m_Alive = true;
		}

		internal ViewSession(Server server, View view)
		{
			InitBlock();

			setServer(server);
			init(server, view);
		}

		internal ViewSession()
		{

			InitBlock();
            // A session made with this constructor has connect ID 0 and is not alive until init
            // runs or the ID and alive flag are set directly.
            m_ConnectID = 0;            
		}

		/// <summary>  Returns true if the session has been established for the remote host.
		/// If a session is not established, the connection must initialize
		/// a session for documents to be transferred between client and
		/// server.
		/// </summary>
		internal virtual bool isAlive()
		{
			return m_Alive;
		}

		internal virtual void  setAlive(bool alive)
		{
			m_Alive = alive;
		}

		internal virtual bool isCompressionRequired()
		{
			return m_Compress;
		}

		internal virtual void  setCompressionRequired(bool compress)
		{
			m_Compress = compress;
		}

		internal virtual bool isEncryptionRequired()
		{
			return m_Encrypt;
		}

		internal virtual void  setEncryptionRequired(bool encrypt)
		{
			m_Encrypt = encrypt;
		}

		internal virtual int getID()
		{
			return m_ConnectID;
		}

		internal virtual void  setID(int connectID)
		{
			m_ConnectID = connectID;
		}

		internal virtual Server getServer()
		{
			return m_Server;
		}

		private void  setServer(Server server)
		{
			m_Server = server;
		}

		internal virtual void  terminate()
		{
			// The session is marked dead before the close command runs, so if that command throws,
			// the session is still reported as not alive.
			m_Alive = false;
			com.quavavio.starteam.vts.comm.CommandMacro cmd = new Project_Cmd_Close(getServer().getSession().getID(), getID());
			// Closing uses the server's current logon session ID, so the logon session must
			// outlive every view session opened under it.
			cmd.execute(getServer().useConnection(), getServer().getSession().getID(), getID(), 0);
		}

		public override System.String ToString()
		{
			System.Text.StringBuilder buff = new System.Text.StringBuilder(200);
			buff.Append(ObjectImpl.jloToString(this) + ": ");
			buff.Append("ID=" + getID());
			buff.Append(", isEncryptionRequired=" + isEncryptionRequired());
			buff.Append(", isCompressionRequired=" + isCompressionRequired());
			buff.Append(", isAlive=" + isAlive());
			return buff.ToString();
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		private void  InitBlock()
		{
			m_Alive = false;
		}
	}
}
