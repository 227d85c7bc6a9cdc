/*
 * Sends a permission mask to the server as a retryable command and reads back one boolean into
 * m_granted, routed as an access-granted method answered by a simple response.
 */
namespace com.quavavio.starteam
{
	using java.io;
	using com.quavavio.starteam.vts.comm;
	using com.quavavio.starteam.vts.pickle;

	/// <summary>Command to test whether the given permissions are granted.</summary>
	internal class CmdAccessTest : CommandMacro
	{
		private int m_permissions = -1;
		public bool m_granted;

		public CmdAccessTest(int permissions)
		{
			m_permissions = permissions;
		}

		// CommandMacro
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		// Command
		protected internal override void push(Command cmd)
		{
			cmd.writeInt(m_permissions);
		}

		// Command
		protected internal override void pop(Command cmd)
		{
			// Holds the server's answer for the caller; it stays false until pop runs.
			m_granted = cmd.readBoolean();
		}

		// CommandMacro
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}

		private static CommandRoute m_route = new CommandRoute(
			new short[] { CommandCodes.Method.CMD_CL_ACCESS_GRANTED,
				CommandCodes.Response.RSP_SV_SIMPLE_ANSWER });
	}
}
