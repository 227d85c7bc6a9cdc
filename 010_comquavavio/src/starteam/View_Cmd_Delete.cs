/*
 * Sends a delete command for a view; the static execute builds the command from a server and a
 * view and runs it in one call.
 */
using com.quavavio.util;
namespace com.quavavio.starteam
{
	internal class View_Cmd_Delete : CmdMacroProjectSpecificCommand
	{
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;
		
		/// <exception cref="SCE">
		/// </exception>
		public static void  execute(Server s, View v)
		{
			// push and pop write and read nothing here, so this class adds no fields of its own to
			// the request or the reply.
			View_Cmd_Delete cmd = new View_Cmd_Delete(s, v);
			cmd.execute();
		}
		
		/// <exception cref="SCE">
		/// </exception>
		public View_Cmd_Delete(Server s, View v):base(s, v)
		{
		}
		
		protected internal override bool isRetrySupported()
		{
		return isRetrySupportedForEditCommand();
		}
		
		/// <exception cref="java.io.IOException">
		/// </exception>
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}
		
		/// <exception cref="java.io.IOException">
		/// </exception>
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}
		
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
		return m_route;
		}
	}
}
