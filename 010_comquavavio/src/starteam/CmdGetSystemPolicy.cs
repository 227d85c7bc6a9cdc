/*
 * Asks the server for its system policy with an empty request and keeps the policy decoded from
 * the reply; getPolicy returns null until pop has run.
 */
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
namespace com.quavavio.starteam
{
	internal class CmdGetSystemPolicy : CommandMacro
	{
		private SystemPolicy m_policy;

		private static CommandRoute m_route;

		public CmdGetSystemPolicy()
		{
			initFields();
		}

		public virtual SystemPolicy getPolicy()
		{
			return m_policy;
		}

		protected internal override bool isRetrySupported()
		{
			return true;
		}

		protected internal override void push(Command aCmd)
		{
		}

		protected internal override void pop(Command aCmd)
		{
			// Each pop replaces the stored policy, so a retried call keeps only the last reply.
			m_policy = SystemPolicy.read(aCmd);
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			m_policy = null;
		}

		static CmdGetSystemPolicy()
		{
			m_route = new CommandRoute(3, new CommandId(24));
		}
	}
}
