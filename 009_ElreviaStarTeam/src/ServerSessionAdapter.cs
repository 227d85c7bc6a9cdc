/*
 * Lets one session object serve both the .NET ServerSession interface and the SDK's interface.
 * Whichever side the constructor receives is kept as it is, and the private Wrapper or Unwrapper
 * builds the other side by forwarding to it. .NET members read m_out and SDK members read m_in.
 */
namespace Elrevia.StarTeam
{
	using Elrevia.StarTeam.Util;
	
	public class ServerSessionAdapter : ServerSession, com.quavavio.starteam.ServerSession
	{
		private com.quavavio.starteam.ServerSession m_in = null;
		private ServerSession m_out = null;
		public ServerSessionAdapter(com.quavavio.starteam.ServerSession arg)
		{
			this.m_in = arg;
			this.m_out = new Wrapper(arg);
		}
		public ServerSessionAdapter(ServerSession arg)
		{
			this.m_in = new Unwrapper(arg);
			this.m_out = arg;
		}
		int ServerSession.UserID
		{
			get
			{
				return m_out.UserID;
			}
		}
		GUID ServerSession.ID
		{
			get
			{
				return m_out.ID;
			}
		}
		int com.quavavio.starteam.ServerSession.getUserID()
		{
			return m_in.getUserID();
		}
		com.quavavio.util.GUID com.quavavio.starteam.ServerSession.getID()
		{
			return m_in.getID();
		}
		private class Wrapper : ServerSession
		{
			private com.quavavio.starteam.ServerSession m_arg = null;
			public Wrapper(com.quavavio.starteam.ServerSession arg)
			{
				this.m_arg = arg;
			}
			public int UserID
			{
				get
				{
					return m_arg.getUserID();
				}
			}
			public GUID ID
			{
				get
				{
					// Builds a new .NET GUID from the SDK one on every read.
					return new GUID(this.m_arg.getID());
				}
			}
		}
		private class Unwrapper : com.quavavio.starteam.ServerSession
		{
			private ServerSession m_arg = null;
			public Unwrapper(ServerSession arg)
			{
				this.m_arg = arg;
			}
			public int getUserID()
			{
				return m_arg.UserID;
			}
			public com.quavavio.util.GUID getID()
			{
				// The explicit conversion turns the .NET GUID back into the SDK type.
				return (com.quavavio.util.GUID)m_arg.ID;
			}
		}
	}
}
