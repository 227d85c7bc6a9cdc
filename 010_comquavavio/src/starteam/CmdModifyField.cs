/*
 * Sends a field change through the global service command base. push hands all the writing to the
 * new PropertyInfo2, passing it the old one as an argument, and pop reads nothing.
 */
using com.quavavio.starteam.vts.comm;
using com.quavavio.starteam.vts.pickle;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	internal class CmdModifyField : CmdMacroGlobalServiceCommand
	{
		/// <summary>
		/// componentClassID goes straight to the base, which sends it when execute runs.
		/// </summary>
		public CmdModifyField(Server server, int componentClassID, PropertyInfo2 source, PropertyInfo2 old) : base(server, componentClassID)
		{
			InitBlock();
			m_source = source;
			m_old = old;
		}
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		protected internal override void  push(Command cmd)
		{
			m_source.writeGuts(cmd, m_old);
		}
		protected internal override void  pop(Command cmd)
		{
		}
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
		private void  InitBlock()
		{
			m_source = null;
			m_old = null;
		}
		
		private PropertyInfo2 m_source;
		private PropertyInfo2 m_old;
		
		private static CommandRoute m_route = CmdRoutes.m_readOnly;
	}
}
