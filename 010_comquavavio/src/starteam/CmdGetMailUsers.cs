/*
 * Fetches the users who can receive mail. pop reads an int array of user IDs and then a string
 * array of names, in that order. It pairs them index by index into User objects bound to the
 * server given to the constructor.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;


namespace com.quavavio.starteam
{
	internal class CmdGetMailUsers : CommandMacro
	{
		private User[] m_users;
		[JavaFlags(0x1a)]
		private static CommandRoute m_route;
		private Server m_server;

		public CmdGetMailUsers(Server server)
		{
			InitBlock();
			m_server = server;
		}

		public virtual User[] getEmailUsers()
		{
			return m_users;
		}

		[JavaFlags(0x4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		[JavaFlags(0x4)]
		protected internal override void push(Command cmd)
		{
		}

		[JavaFlags(0x4)]
		protected internal override void pop(Command cmd)
		{
			int[] userIDs = cmd.readIntArray();
			string[] userNames = cmd.readStringArray();

			// The two arrays must be parallel, and a length mismatch is passed to
			// Assert.internalError.
			if (userIDs.Length != userNames.Length)
			{
				Assert.internalError("CmdGetMailUsers.pop");
			}
			this.m_users = new User[userIDs.Length];

			for (int i = 0; i < userIDs.Length; i++)
			{
				// Each user gets the ID and name at the same index, so IDs [4, 7] and names [a, b]
				// give users 4/a and 7/b; the third argument is false for every user.
				User_Data data = new User_Data(userIDs[i], userNames[i], false);
				m_users[i] = new User(m_server, data);
			}
		}

		[JavaFlags(0x4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never), JavaFlags(0x8002)]
		private void InitBlock()
		{
			this.m_users = null;
			this.m_server = null;
		}
	}
}
