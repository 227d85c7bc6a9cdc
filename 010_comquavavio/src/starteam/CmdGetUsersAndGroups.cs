namespace com.quavavio.starteam
{
	using com.ms.vjsharp.cor;
	using com.quavavio.starteam.vts.comm;

	/// <summary>
	/// Lists the server's users, groups or both (kind 1, 2 or 3, see
	/// ServerCommands.SRVR_CMD_GET_USERSONLY and the following) with their IDs, names and whether
	/// each is current (not deleted). The reply is the ID array, the name array and an int array of
	/// current flags (1 current, 0 deleted), all in the same order.
	/// </summary>
	[JavaFlags(32)]
	internal class CmdGetUsersAndGroups : CmdMacroSecureServerCommand
	{
		private static CommandRoute m_route;
		private int m_kind;
		private int[] m_ids;
		private System.String[] m_names;
		private int[] m_current;

		public CmdGetUsersAndGroups(Server server, int kind, bool bUseSessionID) : base(server, bUseSessionID)
		{
			m_kind = kind;
			m_ids = new int[0];
			m_names = new System.String[0];
			m_current = new int[0];
		}

		public virtual int[] getIDs()
		{
			return m_ids;
		}

		public virtual System.String[] getNames()
		{
			return m_names;
		}

		public virtual bool isCurrent(int index)
		{
			return m_current[index] != 0;
		}

		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(4), JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_kind);
		}

		[JavaThrownExceptions("1;java/io/IOException;"), JavaFlags(4)]
		protected internal override void pop(Command cmd)
		{
			m_ids = cmd.readIntArray();
			m_names = cmd.readStringArray();
			m_current = cmd.readIntArray();
			if (m_names.Length != m_ids.Length || m_current.Length != m_ids.Length)
			{
				com.quavavio.util.Assert.internalError("CmdGetUsersAndGroups.pop(), ids=" + m_ids.Length + ", names=" + m_names.Length + ", current=" + m_current.Length);
			}
		}

		[JavaFlags(4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
