/*
 * Requests the current user's account from the server with an empty request and decodes the reply
 * through the UserMarshaller passed in; getMyUserAccount returns null until pop has run.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
namespace com.quavavio.starteam
{
	internal class CmdGetUserInfo : CommandMacro
	{
		private MyUserAccount m_UserAccount;

		private UserMarshaller m_marshaller;

		private static CommandRoute m_route;

		public CmdGetUserInfo(UserMarshaller m)
		{
			m_marshaller = m;
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		public virtual MyUserAccount getMyUserAccount()
		{
			return m_UserAccount;
		}

		protected internal override void push(Command cmd)
		{
		}

		protected internal override void pop(Command cmd)
		{
			// Decoding is left wholly to the marshaller, which reads the account straight from the
			// reply.
			m_UserAccount = m_marshaller.readMyUserAccount(cmd);
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		static CmdGetUserInfo()
		{
			m_route = new CommandRoute(3, new CommandId(1));
		}
	}
}
