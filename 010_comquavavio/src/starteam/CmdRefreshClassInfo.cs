/*
 * Fetches class and property information from the server. push writes a zero time and, when the
 * connection passes the supports check, the flag. pop repeats the same check to decide whether a
 * TranslationCache follows. It then reads a count of PropertyInfo2 entries, each read with the
 * flag.
 */
namespace com.quavavio.starteam
{
	[com.ms.vjsharp.cor.JavaFlags(32)]
	internal class CmdRefreshClassInfo : com.quavavio.starteam.vts.comm.CommandMacro
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal com.quavavio.starteam.vts.pickle.TranslationCache m_tcache;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		internal com.quavavio.starteam.vts.pickle.PropertyInfo2[] m_properties;
		
		/// <summary>
		/// Sent only when the supports check passes, and passed to every TranslationCache and
		/// PropertyInfo2 read.
		/// </summary>
		private int m_flag;

		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static com.quavavio.starteam.vts.comm.CommandRoute m_route;

		public CmdRefreshClassInfo(int flag)
		{
			initFields();
			m_flag = flag;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		protected internal override bool isRetrySupported()
		{
			return true;
		}

		internal virtual com.quavavio.starteam.vts.pickle.TranslationCache getTranslationCache()
		{
			return m_tcache;
		}

		public virtual com.quavavio.starteam.vts.pickle.PropertyInfo2[] getProperties()
		{
			return m_properties;
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  push(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// A time of 0.0 is always sent as the first field.
			cmd.writeTime(0.0);
			// pop uses the same check, so the request and the reply agree on which optional fields
			// are present.
			if (cmd.supports((short) 'd', "1.9"))
			{
				cmd.writeInt(m_flag);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		protected internal override void  pop(com.quavavio.starteam.vts.comm.Command cmd)
		{
			// The time and string are read only to move past them; their values are not kept.
			var time = cmd.readTime();
			var text = cmd.readString();
			if (cmd.supports((short) 'd', "1.9"))
			{
				m_tcache = com.quavavio.starteam.vts.pickle.TranslationCache.read(cmd, m_flag);
			}
			// A count of 0 leaves an empty properties array.
			var length = cmd.readInt();
			this.m_properties = new com.quavavio.starteam.vts.pickle.PropertyInfo2[length];
			for (int i = 0; i < length; i++)
			{
				// An int comes before each property entry; it is read and dropped.
				var value = cmd.readInt();
				var propertyInfo = com.quavavio.starteam.vts.pickle.PropertyInfo2.read(cmd, m_flag);
				m_properties[i] = propertyInfo;
			}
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
			this.m_tcache = null;
		}
	}
}
