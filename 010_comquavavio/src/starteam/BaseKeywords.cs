/*
 * Keeps an ordered list of Keyword objects and formats dates for them. The constructor fills the
 * list with a fixed default set of blank keywords, and callers then add to or clear it.
 * getKeywords hands out an array copy of the list. formatDate uses one of two static formatters
 * shared by every instance.
 */
namespace com.quavavio.starteam
{
	using System;
	using System.ComponentModel;
	using com.ms.vjsharp.lang;
	
	internal class BaseKeywords
	{
		private static com.quavavio.util.OLEDateFormat LOCAL_FORMAT;
		
		private static java.text.DateFormat UTC_FORMAT;
		
		/// <summary>
		/// Both formatters are built once here and reused by every formatDate call. The UTC one is
		/// pinned to GMT, so its output does not depend on the machine's time zone.
		/// </summary>
		static BaseKeywords()
		{
			LOCAL_FORMAT = com.quavavio.util.OLEDateFormat.getLocalDateTimeInstance();
			UTC_FORMAT = java.text.DateFormat.getDateTimeInstance();
			UTC_FORMAT.setTimeZone(java.util.TimeZone.getTimeZone("GMT"));
		}
		
		/// <summary>
		/// not real keywords.
		/// </summary>
		protected internal java.util.Vector m_keywords;
		
		public BaseKeywords()
		{
			this.initFields();
			// The vector must exist before initBlank runs, because initBlank's clear and add calls
			// use it and initFields has just set it to null.
			m_keywords = new java.util.Vector();
			initBlank();
		}
		
		public virtual Keyword[] getKeywords()
		{
			Keyword[] result;
			int len = m_keywords.size();
			// Copying into a new array means callers can change the result without touching
			// m_keywords.
			result = new Keyword[len];
			m_keywords.copyInto((object[]) result);
			return result;
		}
		
		public virtual void  add(Keyword keyword)
		{
			m_keywords.addElement(keyword);
		}
		
		public virtual void  clear()
		{
			m_keywords.removeAllElements();
		}
		
		/// <summary>
		/// Set up default empty keywords.
		/// </summary>
		protected internal virtual void  initBlank()
		{
			// Clearing first means another call to initBlank resets the list to exactly these
			// defaults instead of appending duplicates.
			clear();
			add(new NoKeywords());
			add(new SimpleKeyword("Workfile", ""));
			add(new SimpleKeyword("Subproject", ""));
			add(new SimpleKeyword("Folder", ""));
			add(new SimpleKeyword("Project", ""));
			add(new SimpleKeyword("Author", ""));
			add(new SimpleKeyword("Revision", ""));
			add(new SimpleKeyword("Date", ""));
			add(new SimpleKeyword("DateUTC", ""));
			add(new SimpleKeyword("Header", ""));
			add(new SimpleKeyword("HeaderUTC", ""));
			add(new SimpleKeyword("Locker", ""));
			add(new SimpleKeyword("Id", ""));
			// The two log keywords differ only in their boolean argument.
			add(new LogKeyword(new LogLine[0], false));
			add(new LogKeyword(new LogLine[0], true));
		}
		
        internal static System.String formatDate(com.quavavio.util.OLEDate d, bool utcFormat)
        {
            java.text.DateFormat format;
			// The UTC path converts the value to a java.util.Date for the GMT formatter. The local
			// path formats the OLEDate directly.
			if (utcFormat)
			{
				format = UTC_FORMAT;
				return format.format(new java.util.Date(d.getLongValue()));
			}
			com.quavavio.util.OLEDateFormat localFormat = LOCAL_FORMAT;
			return localFormat.format(d);
		}
		
		/// <summary>
		/// Metadata initialization method.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private void initFields()
		{
			m_keywords = null;
		}
		
		/// <summary>
		/// Metadata cloning method.
		/// </summary>
		protected internal virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		/// <summary>
		/// Metadata toString() method.
		/// </summary>
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}
