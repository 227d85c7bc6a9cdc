/*
 * Holds six named strings, a revision number, a date and two string arrays, read from a Command by
 * read and printed by dump. read fills a new instance in a fixed order: six strings, an int
 * revision, a time, then each array as a count followed by that many strings. The defaults are
 * empty strings and zero-length arrays, so dump also runs on an unread instance.
 */
using System;
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam.vts.pickle
{
	
	
	internal class KeywordValues
	{
		public KeywordValues()
		{
			initDefaults();
		}//KeywordValues()
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		static internal KeywordValues read(Command @in)
		{
			KeywordValues kv = new KeywordValues();
			int i, count;
			kv.m_author = @in.readString();
			kv.m_header = @in.readString();
			kv.m_locker = @in.readString();
			kv.m_workfile = @in.readString();
			kv.m_project = @in.readString();
			kv.m_folder = @in.readString();
			kv.m_revision = @in.readInt();
			kv.m_date = @in.readTime();
			// The count comes straight from the stream. Zero gives an empty array, while a
			// negative count makes the array allocation throw.
			count = @in.readInt();
			kv.m_log = new System.String[count];
			for (i = 0; i < count; i++)
			{
				kv.m_log[i] = @in.readString();
			}//for
			// count is reused for the reason array, which starts right after the last log string.
			count = @in.readInt();
			kv.m_reason = new System.String[count];
			for (i = 0; i < count; i++)
			{
				kv.m_reason[i] = @in.readString();
			}//for
			return kv;
		}//read()
		
		public virtual void  dump(java.io.PrintStream @out)
		{
			@out.println("===== Keyword Values =====");
			@out.println("Author: " + m_author);
			@out.println("Header: " + m_header);
			@out.println("Locker: " + m_locker);
			@out.println("WorkFile: " + m_workfile);
			@out.println("Project: " + m_project);
			@out.println("Folder: " + m_folder);
			@out.println("Revision: " + m_revision);
			// The date prints twice: first the raw double, then the OLEDate wrapping of the same
			// value.
			@out.println(new java.lang.StringBuffer().append("Date: ").append(m_date).append(" ").append(new OLEDate(m_date)).ToString());
			for (int i = 0; i < m_log.Length; i++)
			{
				@out.println("Log [" + i + "]: " + m_log[i]);
			}//for
			for (int i = 0; i < m_reason.Length; i++)
			{
				@out.println("Reason [" + i + "]: " + m_reason[i]);
			}//for
			@out.println("===== End Keyword Values =====");
		}//dump()
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void  initDefaults()
		{
			m_author = EMPTY;
			m_header = EMPTY;
			m_locker = EMPTY;
			m_workfile = EMPTY;
			m_project = EMPTY;
			m_folder = EMPTY;
			m_revision = - 1;
			m_date = 0;
			// Zero-length arrays rather than null let the loops in dump run on an unread instance
			// without a null check.
			m_log = new System.String[0];
			m_reason = new System.String[0];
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

		private static System.String EMPTY = "";

		public System.String m_author;
		public System.String m_header;
		public System.String m_locker;
		public System.String m_workfile;
		public System.String m_project;
		public System.String m_folder;
		public int m_revision;
		public double m_date;
		public System.String[] m_log;
		public System.String[] m_reason;
	}//KeywordValues
}//namespace
