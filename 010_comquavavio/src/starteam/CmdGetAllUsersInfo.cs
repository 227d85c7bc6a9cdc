/*
 * Fetches account information for every user the secure server returns, building one
 * UserAccount_Data for each entry in the reply.
 */
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdGetAllUsersInfo : CmdMacroSecureServerCommand
	{
		private UserAccount_Data[] m_UserAccounts;
		private static CommandRoute m_route;
		public CmdGetAllUsersInfo(Server server) : base(server, true)
		{
			CmdGetAllUsersInfo cmdGetAllUsersInfo = this;
			cmdGetAllUsersInfo.initFields();
		}
		/// <summary>
		/// Null until pop has run.
		/// </summary>
		public virtual UserAccount_Data[] getUserAccounts()
		{
			return this.m_UserAccounts;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void push(Command cmd)
		{
			// The request body is a single fixed -1.
			cmd.writeInt(-1);
		}
		protected internal override void pop(Command cmd)
		{
			// The reply starts with a count, and each account then fills itself from the stream
			// through readUserInfo. A count of 0 leaves an empty array rather than null.
			int count = cmd.readInt();
			this.m_UserAccounts = new UserAccount_Data[count];
			for (int i = 0; i < count; i++)
			{
				UserAccount_Data userAccount_Data = new UserAccount_Data();
				userAccount_Data.readUserInfo(cmd);
				this.m_UserAccounts[i] = userAccount_Data;
			}
		}
		internal override CommandRoute getCommandRoute()
		{
			return CmdGetAllUsersInfo.m_route;
		}
		private void initFields()
		{
			this.m_UserAccounts = null;
		}
	}
}
