/*
 * Extends the link request of CmdPutLink. Each endpoint also sends its current object ID, its
 * revision number and an update-pin flag as 0 or 1. The comment is followed by the updateExisting
 * flag. pop reads the link ID that the server assigned, sets it on the link, and clears the link's
 * pending update flags for both pins and for the comment.
 */
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class CmdPutLink2 : com.quavavio.starteam.vts.comm.CommandMacro
	{
		private Link m_link;

		/// <summary>
		/// Sent as the final int of the request; initFields makes it false before the constructor
		/// sets it.
		/// </summary>
		private bool m_updateExisting;

		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;

		public CmdPutLink2(Link link, bool updateExisting) 
		{
			initFields();
			m_link = link;
			m_updateExisting = updateExisting;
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
			// The first-revision pairing is the same as in CmdPutLink: -1 writes -1 for both
			// fields.
			cmd.writeInt(m_link.m_nFirstParentRevision != - 1?m_link.getParentEndpoint().getObjectID():- 1);
			cmd.writeInt(m_link.m_nFirstParentRevision);
			// Unlike the field two lines up, the current object ID is written whatever the first
			// revision is.
			cmd.writeInt(m_link.getParentEndpoint().getObjectID());
			cmd.writeInt(m_link.getParentEndpoint().getRevisionNumber());
			// Flags go on the wire as ints, with false written as 0 and true as 1.
			cmd.writeInt(!m_link.m_bUpdateParentPin?0:1);
			
			cmd.writeInt(m_link.getChildEndpoint().getItemID());
			cmd.writeInt(m_link.m_nFirstChildRevision != - 1?m_link.getChildEndpoint().getObjectID():- 1);
			cmd.writeInt(m_link.m_nFirstChildRevision);
			cmd.writeInt(m_link.getChildEndpoint().getObjectID());
			cmd.writeInt(m_link.getChildEndpoint().getRevisionNumber());
			cmd.writeInt(!m_link.m_bUpdateChildPin?0:1);
			
			cmd.writeString(m_link.getComment());
			// Last field of the request, written as 0 or 1 like the pin flags.
			cmd.writeInt(!m_updateExisting?0:1);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
			var id = cmd.readInt();
			// The ID comes from the reply, so the link only has a server ID once pop has run.
			m_link.setID(id);
			// All three update flags are reset once the server has answered.
			m_link.m_bUpdateParentPin = false;
			m_link.m_bUpdateChildPin = false;
			m_link.m_bUpdateComment = false;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		internal override com.quavavio.starteam.vts.comm.CommandRoute getCommandRoute()
		{
			return m_route;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		private void  initFields()
		{
			m_updateExisting = false;
		}
	}
}
