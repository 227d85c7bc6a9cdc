/*
 * Reads an item's history record from a Command but keeps only the first change-log entry, which
 * CurrentRevision returns. read creates a fresh instance and hands it to readGuts.
 */
using System;
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam.vts.pickle
{
	internal class HistoryInfo
	{
		public HistoryInfo()
		{
			initDefaults();
		}//HistoryInfo()
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		static internal HistoryInfo read(Command store)
		{
			HistoryInfo that = new HistoryInfo();
			that.readGuts(store);
			return that;
		}//read()

		internal virtual ChangeInfo CurrentRevision()
		{
			return m_currentRev;
		}//CurrentRevision()

		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void readGuts(Command store)
		{
			// These leading values are read only to move the stream past them. Their order must
			// match the wire layout, or the change-log count read after them is misaligned.
			store.readInt();
			store.readTime();
			store.readInt();
			store.readTime();
			store.readInt();
			store.readIntArray();
			store.readStringArray();
			store.readIntArray();
			store.readStringArray();
			store.readIntArray();
			store.readStringArray();
			int changelogSize = store.readInt();
			for (int i = 0; i < changelogSize; i++)
			{
				// Every entry is read so the stream is consumed, but only index 0 is kept. With a
				// count of zero or less, m_currentRev stays null.
				if (i == 0)
				{
					m_currentRev = ChangeInfo.read(store);
				}
				else
				{
					ChangeInfo.read(store);
				}//if-else
			}//for
		}//readGuts()
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void  initDefaults()
		{
			m_currentRev = null;
		}//initDefaults()
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}//clone()
		
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}//toString()

		[JavaFlags(0)]
		internal ChangeInfo m_currentRev;
	}//HistoryInfo
}//namespace
