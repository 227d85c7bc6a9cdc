/*
 * Sends a user account through the supplied UserMarshaller, which does all the writing in push. No
 * reply data is read, and retry is always allowed.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	internal class CmdModifyUser : CommandMacro
	{
		/// <summary>
		/// The marshaller and the account are stored here and used only when push runs.
		/// </summary>
		public CmdModifyUser(UserMarshaller m, MyUserAccount user)
		{
			m_marshaller = m;
			m_user = user;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void  push(Command cmd)
		{
			m_marshaller.writeMyUserAccount(cmd, m_user);
		}
		protected internal override void  pop(Command cmd)
		{
		}
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		
		private UserMarshaller m_marshaller;
		private MyUserAccount m_user;
		
		private static CommandRoute m_route = CmdRoutes.m_readOnly;
	}
}
