/*
 * Holds one item revision read from a Command: a revision id, path revision, dot notation, time,
 * user, view and comment. read fills a fresh instance field by field in wire order. readRevisionID
 * decodes the leading pair of folder id and item version. dump prints the fields for inspection.
 */
using System;
using System.ComponentModel;
using com.quavavio.starteam.vts.comm;
using com.quavavio.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.quavavio.starteam.vts.pickle
{
	
	
	internal class ItemRevision
	{
		public ItemRevision()
		{
			initDefaults();
		}//ItemRevision()
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		static internal RevisionID readRevisionID(Command @in)
		{
			// Two ints, folder id then item version, become one RevisionID. Callers that need only
			// a bare revision id can call this alone.
			int folderID = @in.readInt();
			int itemVersion = @in.readInt();
			return new RevisionID(folderID, itemVersion);
		}//readRevisionID()
		
		[JavaThrownExceptions("1;java/io/IOException;")]
		static internal ItemRevision read(Command @in)
		{
			ItemRevision ir = new ItemRevision();
			
			ir.m_revisionID = readRevisionID(@in);
			ir.m_pathRevision = @in.readInt();
			ir.m_dotNotation = @in.readString();
			ir.m_time = @in.readTime();
			ir.m_userID = @in.readInt();
			ir.m_viewID = @in.readInt();
			ir.m_comment = @in.readString();
			return ir;
		}//read()
		
		public virtual void  dump(java.io.PrintStream @out)
		{
			@out.println("===== ItemRevision =====");
			@out.println(new java.lang.StringBuffer().append("RevisionID: ").append(m_revisionID).ToString());
			@out.println("PathRevision: " + m_pathRevision);
			@out.println("DotNotation: " + m_dotNotation);
			// The raw double time is wrapped in an OLEDate for printing, as KeywordValues.dump
			// does with its date.
			@out.println("Time: " + new OLEDate(m_time));
			@out.println("UserID: " + m_userID);
			@out.println("ViewID: " + m_viewID);
			@out.println("Comment: " + m_comment);
			@out.println("===== End ItemRevision =====");
		}//dump()
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void  initDefaults()
		{
			// m_revisionID starts null, so dump on an unread instance appends it as null. Numeric
			// fields start at -1 and strings at the empty string.
			m_revisionID = null;
			m_pathRevision = - 1;
			m_dotNotation = EMPTY;
			m_time = 0;
			m_userID = - 1;
			m_viewID = - 1;
			m_comment = EMPTY;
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

		public RevisionID m_revisionID;
		public int m_pathRevision;
		public System.String m_dotNotation;
		public double m_time;
		public int m_userID;
		public int m_viewID;
		public System.String m_comment;
	}//ItemRevision
}//namespace
