/*
 * Fetches one integer session tag: the request carries no arguments, pop stores the reply's int,
 * and getSessionTag returns it, or 0 before any reply.
 */
namespace com.quavavio.starteam.vts.comm
{
	class CmdGetSessionTag : CommandMacro
	{
		public CmdGetSessionTag()
		{
			m_SessionTag = 0;
		}

		/// <summary>
		/// Retry is allowed here, unlike the server-parameters command.
		/// </summary>
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		public virtual int getSessionTag()
		{
			return m_SessionTag;
		}

		protected internal override void push(Command aCmd)
		{
		}

		protected internal override void pop(Command aCmd)
		{
			m_SessionTag = aCmd.readInt();
		}

		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		private int m_SessionTag;

		private readonly static CommandRoute m_route = new CommandRoute(typeof(CmdGetSessionTag), new GenericHandler());
	} // class CmdGetSessionTag
}
