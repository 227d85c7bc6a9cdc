/*
 * Sends an email to users given as int arrays of IDs. The request holds the to, cc and bcc arrays,
 * a false flag and an empty int array, then the subject and the text. At revision level 74 and
 * above, attachments follow. The reply is empty.
 */
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class CmdSendMail : com.quavavio.starteam.vts.comm.CommandMacro
	{
		private int[] m_to;

		private int[] m_cc;

		private int[] m_bcc;

		private string m_subject;

		private string m_text;

		private EmailAttachment[] m_attachments;

		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;

		public CmdSendMail(int[] to, int[] cc, int[] bcc, string subject, string text, EmailAttachment[] attachments) 
		{
			initFields();
			m_to = to;
			m_cc = cc;
			m_bcc = bcc;
			m_subject = subject;
			m_text = text;
			// A null attachment list becomes an empty array, so push can always read Length.
			m_attachments = attachments != null ? attachments : new EmailAttachment[0];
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
			cmd.writeIntArray(m_to);
			cmd.writeIntArray(m_cc);
			cmd.writeIntArray(m_bcc);
			// A constant false and an empty int array are written on every send.
			cmd.writeBoolean(false);
			cmd.writeIntArray(new int[0]);

			cmd.writeString(m_subject);
			cmd.writeString(m_text);
			// Below revision level 74 the attachments are not written at all.
			if (cmd.getRevisionLevel() >= 74)
			{
				var count = m_attachments.Length;
				// With 2 attachments this writes true, then 2, then a type, name and stream for
				// each; with 0 it writes only false.
				cmd.writeBoolean(count != 0);
				if (count > 0)
				{
					cmd.writeInt(count);
					for (var i = 0; i < count; i++)
					{
						var emailattachment = m_attachments[i];
						cmd.writeString(emailattachment.getContentType());
						cmd.writeString(emailattachment.getName());
						var inputstream = emailattachment.getInputStream();
						cmd.writeStream(inputstream);
						// Each attachment's stream is closed once its contents have been written.
						inputstream.close();
					}
				}
			}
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

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		private void  initFields()
		{
			m_attachments = null;
		}
	}
}
