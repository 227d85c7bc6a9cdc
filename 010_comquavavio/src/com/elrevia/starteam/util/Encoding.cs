#region

#region Imports
using System;
using System.Collections;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.util;
#endregion

#endregion

namespace com.elrevia.starteam.util
{
	// Defines a character encoding and related accessors.
	//
	// NOTE: There are no public constructors to Encoding because all instances are assumed to be
	// immutable and essentially preregistered.
	//
	// NOTE: The Encoding objects in this file are for internal use only.  These Encoding objects are
	// only meant to be associated with "text" local properties.  In some cases, the Encoding object
	// may represent an Encoding that the VM doesn't directly support and be converted to/from another
	// encoding that the VM does support.

	public partial class Encoding
	{
		///<summary>
		///Encoding table line format (in code not quoted).
		///
		/// {
		///		name,
		///		id,
		///		mimeName,
		///		new String[] { alias1, alias2, ..., aliasN },
		/// },
		///
		///  - name: (String) The name of the encoding.  It should be a standardized
		///	    name, such as those defined by IANA.  It must not be null.  Use lowercase
		///	    characters, since alias getters canonicalize before locating the encoding.
		///
		///  - id: (int) the unique identifier (if any) by which this encoding
		///	    is known to StarTeam.  If the IANA MIBenum value exists for this
		///	    encoding, then that value is used.  Otherwise, use ID_UNKNOWN.
		/// 
		///  - mimeName: (String) the encoding's default MIME name as defined
		///	    by IETF RFC2978.  If there is no defined MIME name, use null.  If
		///	    specified, the MIME name should be one of the aliases.
		/// 
		///	 - aliases: (array of Strings) other aliases for this encoding.
		///	    Always include the MIME name ('null' if no mime name).
		/// 
		/// In general, the 'name' should be the same as the preferred MIME name
		/// (?see?IETF RFC3339) if one exists.  However, many software vendors
		/// have their own favorite names, so StarTeam default to this set.  Many
		/// sofrware venders (java, visigenic(ORB), ...) support IANA canonical
		/// names as well, so the list is much easier to find.
		/// </summary>
		[JavaFlags( 25 )]   // : final
        public static string STARTEAM_PROPERTY = "starteam.file.encoding";
		/// <summary>
		/// Encoding identifier constant.
        /// </summary>
        public const int ID_UNKNOWN = -1;
		/// <summary>
		/// Code page sentinel; forCodePage and registerCP treat it as "no code page", so it is
		/// never a map key.
		/// </summary>
		public const int CODEPAGE_UNKNOWN = -1;

        /// <summary>
        /// Registration order of every Encoding; the cached arrays are built from this and sorted
        /// afterwards, so the order here only matters for ties.
        /// </summary>
        private static java.util.Vector m_allEncodings = new java.util.Vector();
		/// <summary>
		/// Holds each name both as given and in canonical form, so a lookup succeeds on an exact
		/// match or on a canonical one.
		/// </summary>
		private static java.util.Hashtable m_byName = new java.util.Hashtable();
		private static java.util.Hashtable m_byID = new java.util.Hashtable();
		private static java.util.Hashtable m_byCP = new java.util.Hashtable();

	    // Encoding name constants.
			[JavaFlags( 25 )]   // : final
        public static Encoding US_ASCII = add("US-ASCII", -1, "US-ASCII", new String[]{"ASCII", "ANSI_X3.4-1968", "ANSI_X3_4-1968", "cp367", "iso-ir-6", "iso_646.irv:1991", "646", "csASCII"});
			[JavaFlags( 25 )]   // : final
        public static Encoding ISO_8859_1 = add("ISO-8859-1", -1, "ISO-8859-1", new String[]{"latin1", "l1", "iso8859_1", "cp819", "819", "csISOLatin1", "latin-1", "ISO 8859-1", "ISO8859_1", "8859_1"});
			[JavaFlags( 25 )]   // : final
        public static Encoding UTF_8 = add("UTF-8", -1, "UTF-8", new String[]{"utf8", "UTF-8(NO SIG!)", "csUTF8"});
			[JavaFlags( 25 )]   // : final
        public static Encoding UTF_16BE = add("UTF-16BE", -1, "UTF-16BE", new String[]{"UTF-16BE(NO SIG!)", "UnicodeBigUnmarked", "csUnicode"});
				[JavaFlags( 25 )]   // : final
        public static Encoding UTF_16LE = add("UTF-16LE", -1, "UTF-16LE", new String[]{"UTF-16LE(NO SIG!)", "UnicodeLittleUnmarked"});
			[JavaFlags( 25 )]   // : final
        public static Encoding UTF_16 = add("UTF-16", -1, "UTF-16", new String[]{"UTF-16(WITH SIG)", "UnicodeBig"});

		[JavaFlags( 26 )]   // : private final
        private static string PLATFORM_PROPERTY = "file.encoding";      // NOI18N
		[JavaFlags( 26 )]   // : private final
        private static string[] NO_ALIASES = { };
		[JavaFlags( 26 )]   // : private final
        private static java.io.InputStream EMPTY_INPUT = new java.io.ByteArrayInputStream(new sbyte[0]);
		[JavaFlags( 26 )]   // : private final
        private static java.io.OutputStream EMPTY_OUTPUT = new java.io.ByteArrayOutputStream(0);

		/// <summary>
		/// Lazily built caches. They are filled on first call and never cleared, so an encoding
		/// registered later does not appear in an array already built.
		/// </summary>
		private static Encoding[] m_all = null;
		private static Encoding[] m_supported = null;
		private static Encoding[] m_readable = null;
		private static Encoding[] m_writable = null;

        /// <summary>
        /// Display name; it becomes the MIME name when one is given, so it can differ from
        /// m_registeredName.
        /// </summary>
        private string m_name = null;
		private string m_registeredName = null;
		private int m_registeredID = ID_UNKNOWN;
		private string m_mime = null;
		/// <summary>
		/// Candidate names in preference order; initPlatformSupport takes the first one the
		/// platform can both read and write.
		/// </summary>
		private string[] m_allNames = NO_ALIASES;
		private bool m_bPlatformSupportInitialized = false;
		private string m_nameForReading = null;
		private string m_nameForWriting = null;
		private int m_codepage = CODEPAGE_UNKNOWN;

		/// <summary>
		/// Uses the "starteam.file.encoding" property if it names a registered encoding, else the
		/// platform default. Because the platform default falls back to US-ASCII, this never
		/// returns null.
		/// </summary>
		public static Encoding getDefaultStarTeamEncoding()
		{
			Encoding e = null;
			String name = java.lang.System.getProperty(STARTEAM_PROPERTY);  // NOI18N
			if (name != null)
			{
				e = forName(name);
			}
			if (e == null)
			{
				e = getDefaultPlatformEncoding();
			}
			if (e == null)
			{
				Assert.internalError("getDefaultStarTeamEncoding()");  // NOI18N
			}
			return e;
		}

		/// <summary>
		/// Passing null clears the property, so later calls fall back to the platform default.
		/// </summary>
		public static void setDefaultStarTeamEncoding(Encoding e)
		{
			if (e != null)
			{
				java.lang.System.getProperties().put(STARTEAM_PROPERTY, e.getName());
			}
			else
			{
				java.lang.System.getProperties().remove(STARTEAM_PROPERTY);
			}
		}

		public static Encoding getDefaultPlatformEncoding()
		{
			Encoding e = null;
			String name = java.lang.System.getProperty(PLATFORM_PROPERTY);  // NOI18N
			if (name != null)
			{
				e = forName(name);
			}
			if (e == null)
			{
				e = US_ASCII;
			}
			if (e == null)
			{
				Assert.internalError("getDefaultPlatformEncoding()");  // NOI18N
			}
			return e;
		}

		/// <summary>
		/// Tries an exact match first, then the canonical form. For example "ISO 8859_1"
		/// canonicalizes to "iso-8859-1", which matches the entry registered for "ISO-8859-1".
		/// Returns null when the name is unknown.
		/// </summary>
		public static Encoding forName(String name)
		{
			if (name == null)
			{
				Assert.nullArgument("String", "name");  // NOI18N
			}
			Encoding e = (Encoding)m_byName.get(name);
			if (e != null)
			{
				return e;
			}
			e = (Encoding)m_byName.get(getCanonicalForm(name));
			return e;
		}

		/// <summary>
		/// ID_UNKNOWN is never registered, so it returns null without a lookup.
		/// </summary>
		public static Encoding forID(int id)
		{
			if (id != ID_UNKNOWN)
			{
				return (Encoding)m_byID.get(new java.lang.Integer(id));
			}
			return null;
		}

		public static Encoding forCodePage(int cp)
		{
			if (cp != CODEPAGE_UNKNOWN)
			{
				return (Encoding)m_byCP.get(new java.lang.Integer(cp));
			}
			return null;
		}

		/// <summary>
		/// The array is shared with every caller and cached, so callers must not modify it.
		/// </summary>
		public static Encoding[] getAllKnownEncodings()
		{
			if (m_all == null)
			{
				// Create the array that will be returned.
				int count = m_allEncodings.size();
				Encoding[] result = new Encoding[count];

				// Copy the encodings into the array.
				java.util.Enumeration list = m_allEncodings.elements();
				int i = 0;
				while (list.hasMoreElements())
				{
					Encoding e = (Encoding)list.nextElement();
					result[i++] = e;
				}

				// Sort the array by canonicalized encoding name.
				QuickSort.sortArray(result, new Encoding.NameComparer());

				// Remember
				m_all = result;
			}			
			return m_all;
		}

		/// <summary>
		/// Supported means both readable and writable. The array is built in two passes, one to
		/// count and one to fill, so its length matches exactly.
		/// </summary>
		public static Encoding[] getSupportedEncodings()
		{
			if (m_supported == null)
			{
				// Determine how many name are supported.
				int count = 0;
				java.util.Enumeration list = m_allEncodings.elements();
				while (list.hasMoreElements())
				{
					Encoding e = (Encoding)list.nextElement();
					if (e.isSupported())
					{
						count++;
					}
				}

				// Create the array that will be returned.
				Encoding[] result = new Encoding[count];

				// Copy the encodings into the array.
				int k = 0;
				list = m_allEncodings.elements();
				while (list.hasMoreElements())
				{
					Encoding e = (Encoding)list.nextElement();
					if (e.isSupported())
					{
						result[k++] = e;
					}
				}

				// Sort the array by platform encoding name.
				QuickSort.sortArray(result, new Encoding.PlatformNameComparer());

				// Remember
				m_supported = result;
			}
			return m_supported;
		}

		/// <summary>
		/// Sorted by ReadingNameComparer, which calls ToLower on the reading name; only readable
		/// encodings are included, so that name is never null.
		/// </summary>
		public static Encoding[] getReadableEncodings()
		{
			if (m_readable == null)
			{
				// Determine how many name are readable.
				int count = 0;
				java.util.Enumeration list = m_allEncodings.elements();
				while (list.hasMoreElements())
				{
					Encoding e = (Encoding)list.nextElement();
					if (e.isReadingSupported())
					{
						count++;
					}
				}

				// Create the array that will be returned.
				Encoding[] result = new Encoding[count];

				// Copy the encodings into the array.
				int k = 0;
				list = m_allEncodings.elements();
				while (list.hasMoreElements())
				{
					Encoding e = (Encoding)list.nextElement();
					if (e.isReadingSupported())
					{
						result[k++] = e;
					}
				}

				// Sort the array by platform encoding name.
				QuickSort.sortArray(result, new Encoding.ReadingNameComparer());

				// Remember
				m_readable = result;
			}
			return m_readable;
		}

		public static Encoding[] getWritableEncodings()
		{
			if (m_writable == null)
			{
				// Determine how many name are writable.
				int count = 0;
				java.util.Enumeration list = m_allEncodings.elements();
				while (list.hasMoreElements())
				{
					Encoding e = (Encoding)list.nextElement();
					if (e.isWritingSupported())
					{
						count++;
					}
				}

				// Create the array that will be returned.
				Encoding[] result = new Encoding[count];

				// Copy the encodings into the array.
				int k = 0;
				list = m_allEncodings.elements();
				while (list.hasMoreElements())
				{
					Encoding e = (Encoding)list.nextElement();
					if (e.isWritingSupported())
					{
						result[k++] = e;
					}
				}

				// Sort the array by platform encoding name.
				QuickSort.sortArray(result, new Encoding.WritingNameComparer());

				// Remember
				m_writable = result;
			}
			return m_writable;
		}

		public virtual String getName()
		{
			return m_name;
		}

		public virtual String getMimeName()
		{
			return m_mime;
		}

		public virtual String getRegisteredName()
		{
			return m_registeredName;
		}

		public virtual String[] getAllNames()
		{
			return m_allNames;
		}

		/// <summary>
		/// Compares canonical forms, so "UTF_8" and "utf-8" both match an encoding named "UTF-8".
		/// </summary>
		public virtual bool isNamed(String name)
		{
			if (name == null)
			{
				Assert.nullArgument("String", "name");  // NOI18N
			}
			String[] names = getAllNames();
			name = getCanonicalForm(name);
			for (int i = 0; i < names.Length; i++)
			{
				if (name.Equals(getCanonicalForm(names[i])))
				{
					return true;
				}
			}
			return false;
		}

		public virtual int getRegisteredID()
		{
			return m_registeredID;
		}

		public virtual int getCodePage()
		{
			return m_codepage;
		}

		public virtual bool isSupported()
		{
			if (isReadingSupported() && isWritingSupported())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the reading name only when the same encoding can also be written. Otherwise
		/// returns null.
		/// </summary>
		public virtual String getPlatformName()
		{
			if (isSupported())
			{
				return getPlatformNameForReading();
			}
			else
			{
				return null;
			}
		}
		public virtual bool isReadingSupported()
		{
			if (getPlatformNameForReading() != null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The first call runs a scan of names against the platform and caches the result for later
		/// calls.
		/// </summary>
		public virtual String getPlatformNameForReading()
		{
			this.initPlatformSupport();
			return m_nameForReading;
		}

		public virtual bool isWritingSupported()
		{
			if (getPlatformNameForWriting() != null)
			{
				return true;
			}
			return false;
		}

		public virtual String getPlatformNameForWriting()
		{
			this.initPlatformSupport();
			return m_nameForWriting;
		}

		/// <summary>
		/// IDs below 3 are rejected unless they are ID_UNKNOWN. If mimeName differs from name it
		/// must appear in aliases, or this asserts.
		/// </summary>
		private Encoding(String name, int id, String mimeName, String[] aliases)
		{
			this.initFields();
			if (name == null)
			{
				Assert.nullArgument("String", "name");  // NOI18N
			}
			if (id < 3 && id != ID_UNKNOWN)
			{
				Assert.internalError("Encoding(), id=" + id);  // NOI18N
			}
			if (aliases == null)
			{
				Assert.nullArgument("String[]", "aliases");  // NOI18N
			}
			if (mimeName != null && !mimeName.Equals(name))
			{
				bool found = false;
				for (int k = 0; k < aliases.Length; k++)
				{
					if (mimeName.Equals(aliases[k]))
					{
						found = true;
						break;
					}
				}
				if (found == false)
				{
					Assert.internalError("Encoding(), mimeName=\"" + mimeName + "\"");  // NOI18N
				}
			}

			m_name = name;
			m_registeredName = name;
			m_registeredID = id;
			m_mime = mimeName;
			// Sized for the name plus every alias. When the MIME name equals the name or is one of
			// the aliases it is written only once, so the array is trimmed to the slots filled. For example
			// name "UTF-8", mime "UTF-8" and 3 aliases fill 4 of 4 slots.
			m_allNames = new String[1 + aliases.Length];

			// NOTE: Put the default name first
			int n = 0;
			if (m_mime != null)
			{
				m_allNames[n++] = m_mime;
				m_name = m_mime;
			}
			if (m_mime == null || !m_registeredName.Equals(m_mime))
			{
				m_allNames[n++] = m_registeredName;
			}
			for (int i = 0; i < aliases.Length; i++)
			{
				if (m_mime == null || !aliases[i].Equals(m_mime))
				{
					m_allNames[n++] = aliases[i];
				}
			}
			if (n < m_allNames.Length)
			{
				Array.Resize(ref m_allNames, n);
			}

			// Must run after m_allNames is complete, since the code page is derived from every
			// name.
			this.initCodePage();
		}

		/// <summary>
		/// Used when two spellings of an unregistered encoding are known. They must differ;
		/// add(String, String) clears oldname first when they are equal.
		/// </summary>
		private Encoding(String newname, String oldname)
		{
			this.initFields();
			if (newname == null)
			{
				Assert.nullArgument("String", "newname");  // NOI18N
			}
			if (oldname == null)
			{
				Assert.nullArgument("String", "oldname");  // NOI18N
			}
			if (newname.Equals(oldname))
			{
				Assert.internalError("Encoding(), newname=" + newname + ", oldname=" + oldname);  // NOI18N
			}

			m_name = newname;
			m_allNames = new String[2];
			m_allNames[0] = newname;
			m_allNames[1] = oldname;

			this.initCodePage();
		}

		private Encoding(String name)
		{
			this.initFields();
			if (name == null)
			{
				Assert.nullArgument("String", "name");  // NOI18N
			}

			m_name = name;
			m_allNames = new String[1];
			m_allNames[0] = name;

			this.initCodePage();
		}

		/// <summary>
		/// Every name that maps to a code page must map to the same one. Two names that disagree
		/// raise an internal error.
		/// </summary>
		private void initCodePage()
		{
			int found = CODEPAGE_UNKNOWN;
			String[] names = getAllNames();
			for (int i = 0; i < names.Length; i++)
			{
				String name = names[i];
				int cp = toCodePage(name);
				if (cp != CODEPAGE_UNKNOWN)
				{
					if (found == CODEPAGE_UNKNOWN)
					{
						found = cp;
					}
					else if (found != cp)
					{
						Assert.internalError("initCodePage(), name=" + names[0]);  // NOI18N
					}
				}
			}
			m_codepage = found;
		}

		/// <summary>
		/// Scans names in order. The first name that is both readable and writable wins for both
		/// directions. Otherwise the last name seen that is read-only or write-only is kept, so
		/// reading and writing may use different names, or either may stay null.
		/// </summary>
		private void initPlatformSupport()
		{
			if (!m_bPlatformSupportInitialized)
			{
				// Try to find a name to use for text.
				String[] names = getAllNames();
                foreach (string name in names)
                {
                    bool canRead = isReadingSupported(name);
                    bool canWrite = isWritingSupported(name);
                    if (canRead && canWrite)
                    {
                        m_nameForReading = name;
                        m_nameForWriting = name;
                        break;
                    }
                    else if (canRead)
                    {
                        m_nameForReading = name;
                    }
                    else if (canWrite)
                    {
                        m_nameForWriting = name;
                    }
                }
				m_bPlatformSupportInitialized = true;
			}
		}

		private static Encoding add(String name, int id, String mimeName, String[] aliases)
		{
			Encoding e = new Encoding(name, id, mimeName, aliases);
			Encoding.register(e);
			return e;
		}

		/// <summary>
		/// A known id must already be registered; it gains the names rather than a new Encoding
		/// being created.
		/// </summary>
		private static Encoding add(int id, String newname, String oldname)
		{
			if (id != ID_UNKNOWN)
			{
				Encoding e = Encoding.forID(id);
				if (e != null)
				{
					Encoding.add(e, newname, oldname);
				}
				else
				{
					Assert.internalError("Encoding.add(" + id + "/*NOI18N*/, newname, oldname)");  // NOI18N
				}
				return e;
			}
			else
			{
				return Encoding.add(newname, oldname);
			}
		}

		/// <summary>
		/// Merge order: a match by code page first, then by newname, then by oldname. A new
		/// Encoding is created only when none of these matches, so one encoding is never registered
		/// twice.
		/// </summary>
		private static Encoding add(String newname, String oldname)
		{
			Encoding e = null;

			// Look for any registered encoding by code page.
			int cp = toCodePage(newname);
			if (cp == CODEPAGE_UNKNOWN)
			{
				cp = toCodePage(oldname);
			}
			if (cp != CODEPAGE_UNKNOWN)
			{
				e = Encoding.forCodePage(cp);
				if (e != null)
				{
					Encoding.add(e, newname, oldname);
					return e;
				}
			}
			
			// Look for any registered encoding by name.
			if (newname != null)
			{
				e = Encoding.forName(newname);
				if (e != null)
				{
					e.addName(oldname);
					return e;
				}
			}
			if (oldname != null)
			{
				e = Encoding.forName(oldname);
				if (e != null)
				{
					e.addName(newname);
					return e;
				}
			}

			if (newname != null && oldname != null && newname.Equals(oldname))
			{
				oldname = null;
			}
			if (newname != null && oldname != null)
			{
				e = new Encoding(newname, oldname);
			}
			else if (newname != null)
			{
				e = new Encoding(newname);
			}
			else if (oldname != null)
			{
				e = new Encoding(oldname);
			}
			else
			{
				Assert.internalError("add(null, null)");  // NOI18N
			}
			Encoding.register(e);
			return e;
		}

		private static void add(Encoding e, String newname, String oldname)
		{
			e.addName(newname);
			e.addName(oldname);
		}

		private static Encoding add(String oldname)
		{
			return add(null, oldname);
		}

		/// <summary>
		/// Grows the alias array by one and registers the new name. If the encoding had no code
		/// page before, it registers the one the new alias introduces. An encoding that already had
		/// a code page keeps its existing registration.
		/// </summary>
		private void addName(String name)
		{
			if (name != null && !isNamed(name))
			{
			    // Add the alias to our list.
                String[] saveall = m_allNames;
                int allLen = saveall.Length;
                String[] names = new String[allLen + 1];

                for (int j = 0; j < allLen; j++)
                {
                    names[j] = saveall[j];
                }
                names[allLen] = name;
                m_allNames = names;
			
				// Register this name.
				Encoding.registerName(name, this);

				// Reinitialize the code page to see if it just changed.
				int oldCP = this.getCodePage();
				this.initCodePage();
				if (oldCP == CODEPAGE_UNKNOWN)
				{
					int newCP = this.getCodePage();
					if (newCP != CODEPAGE_UNKNOWN)
					{
						Encoding.registerCP(newCP, this);
					}
				}
			}
		}

		private static void register(Encoding e)
		{
			m_allEncodings.addElement(e);
			String[] names = e.getAllNames();
			for (int i = 0; i < names.Length; i++)
			{
				Encoding.registerName(names[i], e);
			}
			Encoding.registerID(e.getRegisteredID(), e);
			Encoding.registerCP(e.getCodePage(), e);
		}

		private static void registerName(String name, Encoding e)
		{
			// Registering a name already owned by a different encoding is an internal error.
			// Re-registering the same encoding is allowed.
			Encoding current = Encoding.forName(name);
			if (current != null && current != e)
			{
				Assert.internalError("Encoding.registerName(), name=\"" + name + "\"");  // NOI18N
			}
			m_byName.put(name, e);
			m_byName.put(getCanonicalForm(name), e);
		}

		/// <summary>
		/// Lowercases, trims, and turns '_', ':', '.' and spaces into '-'. For example " ISO_8859.1
		/// " becomes "iso-8859-1".
		/// </summary>
		private static String getCanonicalForm(String name)
		{
			name = name.ToLower().Trim();
			char[] replaceChars = { /*NOI18N*/ '_', ':', '.', ' ' /*NOI18N*/ };
			for (int i = 0; i < replaceChars.Length; i++)
			{
				name = name.Replace(replaceChars[i], '-');
			}
			return name;
		}

		private static void registerID(int id, Encoding e)
		{
			if (id != ID_UNKNOWN)
			{
				java.lang.Integer key = new java.lang.Integer(id);
				if (m_byID.get(key) != null)
				{
					Assert.internalError("Encoding.registerID(), id=" + id);  // NOI18N
				}
				m_byID.put(key, e);
			}
		}

		/// <summary>
		/// Each code page maps to at most one encoding. A duplicate raises an internal error.
		/// </summary>
		private static void registerCP(int cp, Encoding e)
		{
			if (cp != CODEPAGE_UNKNOWN)
			{
				java.lang.Integer key = new java.lang.Integer(cp);
				if (m_byCP.get(key) != null)
				{
					Assert.internalError("Encoding.registerCP(), cp=" + cp);  // NOI18N
				}
				m_byCP.put(key, e);
			}
		}

		// Make a specific encoding available if one was specified via a named property.
		private static void ensure(String propertyName)
		{
			String name = java.lang.System.getProperty(propertyName);
			if (name != null)
			{
				add(name);
			}
		}

		[EditorBrowsableAttribute( EditorBrowsableState.Never )]
        [JavaFlags( 32770 )]
        private void initFields() {
                this.m_name = null;
                this.m_registeredName = null;
                this.m_registeredID = -1;
                this.m_mime = null;
                this.m_allNames = NO_ALIASES;
                this.m_bPlatformSupportInitialized = false;
                this.m_nameForReading = null;
                this.m_nameForWriting = null;
                this.m_codepage = -1;
            }

		[JavaThrownExceptions( "1;java/lang/CloneNotSupportedException;" )]
	    [JavaFlags( 32772 )]
        protected internal virtual object MemberwiseClone() {
		    ObjectImpl.clone(this);
		    return base.MemberwiseClone();
		}
		
	    [JavaFlags( 32769 )]
        public override string ToString() {
		    return ObjectImpl.jloToString(this);
		}

		[JavaFlags( 32 )]
        [InnerAttribute]
        [JavaInterfaces( "1;com/quavavio/util/SortCompare;" )]
        internal class NameComparer : SortCompare {

			public virtual int compare(object a, object b) {
				String name1 = ((Encoding)a).getName().ToLower();
				String name2 = ((Encoding)b).getName().ToLower();
				return name1.CompareTo(name2);
			}

public NameComparer() {
}
            [JavaThrownExceptions( "1;java/lang/CloneNotSupportedException;" )]
		    [JavaFlags( 32772 )]
            protected internal virtual object MemberwiseClone() {
		        ObjectImpl.clone(this);
		        return base.MemberwiseClone();
		    }
		
		    [JavaFlags( 32769 )]
            public override string ToString() {
		        return ObjectImpl.jloToString(this);
		    }
        }

        [JavaFlags( 32 )]
        [InnerAttribute]
        [JavaInterfaces( "1;com/quavavio/util/SortCompare;" )]
        internal class PlatformNameComparer : SortCompare {

			public virtual int compare(object a, object b) {
				String name1 = ((Encoding)a).getPlatformName().ToLower();
				String name2 = ((Encoding)b).getPlatformName().ToLower();
				return name1.CompareTo(name2);
			}

public PlatformNameComparer() {
}
            [JavaThrownExceptions( "1;java/lang/CloneNotSupportedException;" )]
		    [JavaFlags( 32772 )]
            protected internal virtual object MemberwiseClone() {
		        ObjectImpl.clone(this);
		        return base.MemberwiseClone();
		    }
		
		    [JavaFlags( 32769 )]
            public override string ToString() {
		        return ObjectImpl.jloToString(this);
		    }
        }

		[JavaFlags( 32 )]
        [InnerAttribute]
        [JavaInterfaces( "1;com/quavavio/util/SortCompare;" )]
        internal class ReadingNameComparer : SortCompare {

			public virtual int compare(object a, object b) {
				String name1 = ((Encoding)a).getPlatformNameForReading().ToLower();
				String name2 = ((Encoding)b).getPlatformNameForReading().ToLower();
				return name1.CompareTo(name2);
			}

public ReadingNameComparer() {
}
            [JavaThrownExceptions( "1;java/lang/CloneNotSupportedException;" )]
		    [JavaFlags( 32772 )]
            protected internal virtual object MemberwiseClone() {
		        ObjectImpl.clone(this);
		        return base.MemberwiseClone();
		    }
		
		    [JavaFlags( 32769 )]
            public override string ToString() {
		        return ObjectImpl.jloToString(this);
		    }
        }

		[JavaFlags( 32 )]
        [InnerAttribute]
        [JavaInterfaces( "1;com/quavavio/util/SortCompare;" )]
        internal class WritingNameComparer : SortCompare {

			public virtual int compare(object a, object b) {
				String name1 = ((Encoding)a).getPlatformNameForWriting().ToLower();
				String name2 = ((Encoding)b).getPlatformNameForWriting().ToLower();
				return name1.CompareTo(name2);
			}

public WritingNameComparer() {
}
            [JavaThrownExceptions( "1;java/lang/CloneNotSupportedException;" )]
		    [JavaFlags( 32772 )]
            protected internal virtual object MemberwiseClone() {
		        ObjectImpl.clone(this);
		        return base.MemberwiseClone();
		    }
		
		    [JavaFlags( 32769 )]
            public override string ToString() {
		        return ObjectImpl.jloToString(this);
		    }
        }
	}
}
