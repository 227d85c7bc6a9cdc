/*
 * Sends a new link between two endpoints to the server. The request holds the repository, the view
 * and its configuration, then the parent and child endpoints, then the comment. The reply carries
 * nothing, so pop reads nothing.
 */
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class CmdPutLink : com.quavavio.starteam.vts.comm.CommandMacro
	{
		private Link m_link;

		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;

		public CmdPutLink(Link link) 
		{
			m_link = link;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			cmd.writeGUID(m_link.getServer().getRepositoryID());
			cmd.writeInt(m_link.getView().getViewID());
			m_link.getView().getConfiguration().writeGuts(cmd);
			
			cmd.writeInt(m_link.getParentEndpoint().getItemID());
			// The object ID is paired with the first revision: a first parent revision of 3 writes
			// the endpoint's object ID and then 3, and -1 writes -1 and -1.
			cmd.writeInt(m_link.m_nFirstParentRevision != - 1?m_link.getParentEndpoint().getObjectID():- 1);
			cmd.writeInt(m_link.m_nFirstParentRevision);

			cmd.writeInt(m_link.getChildEndpoint().getItemID());
			// The child endpoint follows the same pairing rule as the parent.
			cmd.writeInt(m_link.m_nFirstChildRevision != - 1?m_link.getChildEndpoint().getObjectID():- 1);
			cmd.writeInt(m_link.m_nFirstChildRevision);

			cmd.writeString(m_link.getComment());
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
