/*
 * Asks the server to apply one numbered administrative operation to a user. The constructor
 * accepts only operations 1, 2, 3, 4 and 11 and reports an internal error for any other value.
 * push sends the operation and then the user ID, and pop reads nothing from the reply.
 */
using com.ms.vjsharp.cor;
using com.quavavio.starteam;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;

namespace com.quavavio.starteam
{
	
	
	[JavaFlags(32)]
	internal class CmdUserAdminOp : CmdMacroGlobalServiceCommand
	{
		private int m_userID;
		private int m_operation;
		
		[JavaFlags(26)]
		private static CommandRoute m_route;
		public CmdUserAdminOp(Server server, int userID, int operation) : base(server, 0)
		{
			this.m_userID = userID;
			this.m_operation = operation;
			switch (this.m_operation)
			{
				case 1  :
				case 2  :
				case 3  :
				case 4  :
				case 11  :  break;
				
				default: 
					Assert.internalError("CmdUserAdminOp.CmdUserAdminOp(), m_operation=" + this.m_operation + ".");
					break;
				
			}
		}
		
		[JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void push(Command cmd)
		{
			// The operation is written before the user ID, and this order is part of the request.
			cmd.writeInt(this.m_operation);
			cmd.writeInt(this.m_userID);
		}
		
		[JavaFlags(4)]
		[JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void pop(Command cmd)
		{
		}
		
		[JavaFlags(4)]
		internal override CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
