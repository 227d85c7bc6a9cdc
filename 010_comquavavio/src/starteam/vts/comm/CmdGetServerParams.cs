/*
 * Asks the server for its parameters. push writes no arguments, and pop reads the reply into
 * fields that the getters return; those fields keep their default values until pop has run. Retry
 * is turned off, and every instance shares one static route built with a GenericHandler.
 */
using com.quavavio.util;

namespace com.quavavio.starteam.vts.comm
{
	class CmdGetServerParams : CommandMacro
	{
		public virtual int getGlobalRevisionLevel()
		{
			return m_globalRevisionLevel;
		}

		public virtual GUID getServerGuid()
		{
			return m_serverGuid;
		}

		public virtual string getServerBuild()
		{
			return m_serverBuild;
		}

		public virtual string getServerBuildDescription()
		{
			return m_serverDescription;
		}

		public virtual string getCommandAPIRevision()
		{
			return m_lastAPIRevision;
		}

		 public CmdGetServerParams()
		{
		}

		protected internal override bool isRetrySupported()
		{
			return false;
		}

		protected internal override void push(Command aCmd)
		{
		}

		protected internal override void pop(Command aCmd)
		{
			// The reads follow the reply's layout (an int, a GUID, then three strings), so
			// changing their order would put values in the wrong fields.
			m_globalRevisionLevel = aCmd.readInt();
			m_serverGuid = aCmd.readGUID();
			m_serverBuild = aCmd.readString();
			m_serverDescription = aCmd.readString();
			m_lastAPIRevision = aCmd.readString();
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		private int m_globalRevisionLevel;
		private GUID m_serverGuid; 
		private string m_serverBuild; 
		private string m_serverDescription;
		private string m_lastAPIRevision;

		private readonly static CommandRoute m_route = new CommandRoute(typeof(CmdGetServerParams), new GenericHandler());
	} // class CmdGetServerParams
}
