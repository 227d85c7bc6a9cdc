/*
 * Uploads a named attachment from a stream and reads back the ID that the server assigns to it.
 * The name is written first and the stream contents after it.
 */
using System;
using com.quavavio.starteam.vts.comm;

namespace com.quavavio.starteam
{
	internal class CmdCreateAttachment : CommandMacro
	{
		private java.io.InputStream m_source = null;
		private System.String m_name;
		private int m_id;
		private static CommandRoute m_route;
		
		public CmdCreateAttachment(System.String name, java.io.InputStream source)
		{
			m_name = name;
			m_source = source;
		}
		
		/// <summary>
		/// Returns 0 until pop has run, because 0 is the default value of an int field.
		/// </summary>
		public virtual int getAttachmentID()
		{
			return m_id;
		}
		
		override internal protected bool isRetrySupported()
		{
			return isRetrySupportedForEditCommand();
		}
		
		override internal protected void  push(Command cmd)
		{
			cmd.writeString(m_name);
			// The stream is handed to the command as it is, so its position at send time decides
			// which bytes are uploaded.
			cmd.writeStream(m_source);
		}
		
		override internal protected void  pop(Command cmd)
		{
			m_id = cmd.readInt();
		}
		
		override internal CommandRoute getCommandRoute()
		{
			return m_route;
		}
	}
}
