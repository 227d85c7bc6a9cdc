/*
 * Turns a received MPX event, given as XML bytes or a string, into cached header fields, and
 * supplies the static helpers that read elements, attributes, numbers, Base64-encoded doubles and
 * dates, and sized ID arrays. The byte constructor parses the document, requires an "STEvent" root
 * with exactly one EventHeader and one EventData child, then reads EventType, EventSubtype,
 * EventVerb and Revision from the header. The other constructor sets type, subtype and verb
 * directly and parses nothing. Every parse failure goes through throwParseException to
 * MPXException.internalError. Shared empty and zero instances, created once in the static
 * constructor, are returned in place of new objects.
 */
using System;

using com.quavavio.util;
using com.quavavio.starteam.vts.pickle;
using com.elrevia.starteam.xml;
using jlc = com.quavavio.starteam;

namespace com.quavavio.starteam
{
	/// <summary>
	/// This is the base class for MPX events.
	/// </summary>
    public abstract partial class MPXEvent
    {
        /// <summary>
        /// The verb constants take their values from Link.LinkEvent, so verbs read here compare
        /// equal to that class's verbs.
        /// </summary>
        public static string VERB_ADDED = Link.LinkEvent.VERB_ADDED;
        public static string VERB_CHANGED = Link.LinkEvent.VERB_CHANGED;
        public static string VERB_DELETED = Link.LinkEvent.VERB_DELETED;

        /// <summary>
        /// The parsed document; the constructor that takes type, subtype and verb leaves it null.
        /// </summary>
        private XMLDocument m_xml;							// The XML for the event

		// These are cached here for convenience because they are extracted from the
		// XML for virtually every event.
        protected internal XMLElement m_eventHeader;
        protected internal XMLElement m_eventData;
        protected internal string m_strType;
        protected internal string m_strSubtype;
        protected internal string m_strVerb;
        protected internal int m_nRevision;

        /// <summary>
        /// Set to "" in InitBlock, so it is empty until the static constructor has run.
        /// </summary>
        protected internal static string EMPTY_STRING;
        private static IntegerFactory m_Integers;
        private static java.lang.Double ZERO_DOUBLE;
        private static com.quavavio.util.OLEDate ZERO_DATE;
        private static sbyte[] EMPTY_BYTES;
        private static int[] EMPTY_INTS;

        private const bool DEBUG = false;
        private const bool LOG = false;

        private static string EOL;
        private static string LOG_FOLDER_NAME;
        private static java.io.Writer m_logwriter;
        private static long m_logtime;

        /// <summary>
        /// Converts the text with StringHelper.GetBytes and then follows the same parsing path as
        /// the byte constructor.
        /// </summary>
        internal MPXEvent(string msg)
            : this(jlc.StringHelper.GetBytes(msg))
        {
        }

		/// <summary>Ctor called by derived ctor, which passes byte[] containing the received XML.</summary>
        internal MPXEvent(sbyte[] msg)
        {
            // Runs before parsing, so any field the parse does not reach keeps null or 0.
            initFields();
            try
            {
                // XMLDocument.build can raise IOException or XMLException; both are caught below
                // and reported as parse errors.
                m_xml = XMLDocument.build(msg);
                // The parsing in this method is called from the constructor used on the receiving side,
                // where the event is actually read from the stream. This doesn't actually do a remote call,
                // but needs to parse fields out of the XML. It's okay to check for nulls here because other
                // than within this class, these things can't be null anyway.
                XMLElement root = getRequiredElement(m_xml, "STEvent");
                // The element overload of getRequiredElement rejects both a missing child and a
                // repeated one.
                m_eventHeader = getRequiredElement(root, "EventHeader");
                m_eventData = getRequiredElement(root, "EventData");
                m_strType = getRequiredString(m_eventHeader, "EventType");
                m_strSubtype = getRequiredString(m_eventHeader, "EventSubtype");
                m_strVerb = getRequiredString(m_eventHeader, "EventVerb");
                // Revision is decimal text read with the invariant culture, so " 42 " is trimmed
                // and yields 42.
                m_nRevision = getRequiredInteger(m_eventHeader, "Revision");
            }
            catch (java.io.IOException ex)
            {
                throwParseException(ex);
            }
            catch (XMLException ex)
            {
                throwParseException(ex);
            }
        }
        /// <summary>
        /// Builds an event locally with no XML, so m_eventHeader, m_eventData and m_nRevision stay
        /// null or 0.
        /// </summary>
        internal MPXEvent(string strType, string strSubtype, string strVerb)
        {
            initFields();
            m_strType = strType;
            m_strSubtype = strSubtype;
            m_strVerb = strVerb;
        }
		/// <summary>Get the event type, e.g., "object" or "request".</summary>
		public virtual string getEventType()
		{
			return m_strType;
		}
		/// <summary>Get the event subtype (if any).</summary>
		public virtual string getEventSubtype()
		{
			return m_strSubtype;
		}
		/// <summary>Get the event verb (if any).</summary>
		public virtual string getEventVerb()
		{
			return m_strVerb;
		}
		/// <summary>Get the revision for this event. This revision corresponds to the state of the data <i>after</i> the event.</summary>
		public virtual int getEventRevision()
		{
			return m_nRevision;
		}
        /// <summary>
        /// Returns the only child with this name, or null when there is none. If a second match
        /// turns up, the loop finds elem already set and raises a parse error.
        /// </summary>
        protected internal static XMLElement getElement(XMLElement parent, string elemName)
        {
            XMLElement[] children = parent.getChildren(elemName);
            XMLElement elem = null;
            for (int i = 0, n = children.Length; i < n; i++)
            {
                XMLElement el = children[i];
                if (elem != null)
                    throwParseException("MPXEvent.getElement(), name=" + elemName);
                elem = el;
            }
            return elem;
        }
        /// <summary>
        /// This overload checks the name of the document's root element instead of searching for a
        /// child.
        /// </summary>
        protected internal static XMLElement getRequiredElement(XMLDocument parent, string elemName)
        {
            XMLElement root = parent.getRootElement();
            if (root == null || !jlc.StringHelper.Equals(root.getName(), elemName))
                throwParseException("MPXEvent.getRequiredElement(), name=" + elemName);
            return root;
        }
        /// <summary>
        /// Unlike getElement, a missing child here is also a parse error.
        /// </summary>
        protected internal static XMLElement getRequiredElement(XMLElement parent, string elemName)
        {
            XMLElement elem = getElement(parent, elemName);
            if (elem == null)
                throwParseException("MPXEvent.getRequiredElement(), name=" + elemName);
            return elem;
        }
        protected internal static string getRequiredStringAttribute(XMLElement node, string name)
        {
            string value = getAttributeValue(node, name);
            if (value != null)
                return value;
            throwParseException("MPXEvent.getRequiredStringAttribute(), node=" + node.getName() + ", =" + name);
            // Reached only if throwParseException returns; C# needs a value on every path.
            return "";
        }
        public static string getAttributeValue(XMLElement node, string name)
        {
            return node.getAttributeValue(name);
        }
        protected internal static void throwParseException(string strContext)
        {
            MPXException.internalError(strContext);
        }
        protected internal static void throwParseException(java.lang.Throwable e)
        {
            // Only the localized message of the caught exception is passed on, not the exception
            // object itself.
            MPXException.internalError(e.getLocalizedMessage());
        }
        protected internal static string getRequiredString(XMLElement parent, string elemName)
        {
            XMLElement elem = getRequiredElement(parent, elemName);
            return getStringValue(elem);
        }
        protected internal static string getStringValue(XMLElement node)
        {
            // The text is returned untrimmed; parseInt and getLongValue trim it themselves.
            return node.getText();
        }
        protected internal static int getRequiredInteger(XMLElement parent, string elemName)
        {
            XMLElement elem = getRequiredElement(parent, elemName);
            return getIntValue(elem);
        }
        /// <summary>
        /// Boxed values come from the shared IntegerFactory instead of fresh Integer objects.
        /// </summary>
        /// <summary>Integers ("long" values, sizes, IDs) are written as decimal text.</summary>
        protected internal static int getIntValue(XMLElement node)
        {
            // Passes the element name to parseInt so that errors name the element.
            return parseInt(getStringValue(node), node.getName());
        }
        protected internal static long getLongValue(XMLElement node)
        {
            string text = getStringValue(node);
            long value = 0;
            // Null text, text that is not an integer, and values outside the long range all raise
            // a parse error.
            if (text == null || !long.TryParse(text.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
                throwParseException("MPXEvent.getLongValue(), node=" + node.getName() + ", text=" + text);
            return value;
        }
        protected internal static int getRequiredIntAttribute(XMLElement node, string name)
        {
            // The error context has the form "element@attribute", for example "Item@ID".
            return parseInt(getRequiredStringAttribute(node, name), node.getName() + "@" + name);
        }
        private static int parseInt(string text, string strContext)
        {
            int value = 0;
            // NumberStyles.Integer allows a leading sign, so "-7" gives -7. "1,000" fails, and
            // "2147483648" fails because it overflows int.
            if (text == null || !int.TryParse(text.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
                throwParseException("MPXEvent.parseInt(), node=" + strContext + ", text=" + text);
            return value;
        }
        protected internal static java.lang.Integer getIntegerValue(XMLElement node)
        {
            var value = getIntValue(node);
            // Boxes the value through the shared IntegerFactory instead of allocating an Integer
            // here.
            return m_Integers.get(value);
        }
        protected internal static double getFloatValue(XMLElement node)
        {
            // Floating-point values are stored as Base64 bytes, and ByteOrder.readDouble decodes
            // them.
            var value = getBinaryValue(node);
            return ByteOrder.readDouble(value);
        }
        protected internal static java.lang.Double getDoubleValue(XMLElement node)
        {
            var value = getFloatValue(node);
            // Negative zero also equals 0.0, so it maps to the shared positive ZERO_DOUBLE.
            if (value == 0.0)
                return ZERO_DOUBLE;
            return new java.lang.Double(value);
        }
        protected internal static com.quavavio.util.OLEDate getRequiredTime(XMLElement parent, string elemName)
        {
            com.quavavio.util.OLEDate time = ZERO_DATE;
            XMLElement elem = getRequiredElement(parent, elemName);
            // A missing Type attribute is a parse error, and so is any value other than "sttime".
            string strType = getRequiredStringAttribute(elem, "Type");
            if (jlc.StringHelper.Equals(strType, "sttime"))
                time = getOLEDateValue(elem);
            else
                throwParseException("MPXEvent.getRequiredTime(), type=" + strType);
            return time;
        }
        protected internal static com.quavavio.util.OLEDate getOLEDateValue(XMLElement node)
        {
            var value = getFloatValue(node);
            // A zero value returns the shared ZERO_DATE instance.
            if (value == 0.0)
				return ZERO_DATE;
            return new com.quavavio.util.OLEDate(value);
        }
        protected internal static sbyte[] getBinaryValue(XMLElement node)
        {
            var data = getStringValue(node);
            // Null or empty text returns the shared EMPTY_BYTES without decoding; callers must not
            // write into it.
            if (string.IsNullOrEmpty(data))
                return EMPTY_BYTES;
            var bin = Base64.decode(data);
            // A decode that yields no bytes is also replaced by the shared empty array.
            if (bin.Length == 0)
                return EMPTY_BYTES;
            return bin;
        }
        protected internal static int[] getIDArrayValue(XMLElement node)
        {
            return getIntArray(node);
        }
        public static int[] getRequiredIntArray(XMLElement parent, string elemName)
        {
            return getIntArray(getRequiredElement(parent, elemName));
        }
        public static int[] getRequiredIntArray(XMLElement parent, string elemName, string subEltName)
        {
            return getIntArray(getRequiredElement(parent, elemName), subEltName);
        }
        public static int[] getIntArray(XMLElement parent)
        {
            // When no element name is given, the array entries are "RawID" children.
            return getIntArray(parent, "RawID");
        }
        /// <summary>
        /// Expects a Size child first, then exactly Size children named subEltName. For example,
        /// &lt;Size&gt;2&lt;/Size&gt;&lt;RawID&gt;5&lt;/RawID&gt;&lt;RawID&gt;9&lt;/RawID&gt; gives
        /// {5,9}. With no children at all, nSize stays -1 and fails the size check below.
        /// </summary>
        public static int[] getIntArray(XMLElement parent, string subEltName)
        {
            var v = new java.util.Vector();
            int nSize = -1;
            XMLElement[] children = parent.getChildren();
            for (int i = 0, n = children.Length; i < n; i++)
            {
                XMLElement child = children[i];
                string strChild = child.getName();
                // A negative nSize means Size has not been read yet. A second Size element is
                // rejected unless subEltName is itself "Size".
                if (nSize < 0)
                {
                    if (jlc.StringHelper.Equals(strChild, "Size"))
                    {
                        nSize = getIntValue(child);
                        if (nSize < 0)
                            Assert.internalError("MPXEvent.getIntArray(), nSize=" + nSize);
                    }
                    else
                        throwParseException("MPXEvent.getIntArray(), name=\"" + strChild + "\", expected=Size");
                }
                else if (jlc.StringHelper.Equals(strChild, subEltName))
                {
                    var nInt = getIntegerValue(child);
                    v.addElement(nInt);
                }
                else
                {
                    throwParseException("MPXEvent.getIntArray(), name=\"" + strChild + "\", expected=\"" + subEltName + "\"");
                }
            }
            // Catches a count mismatch, such as Size 3 followed by only two RawID children.
            if (nSize != v.size())
                Assert.internalError("MPXEvent.getIntArray(), nSize=" + nSize + ", v.size()=" + v.size());

            // If the array's size is 0, we'll return a constant so we don't create
            // lots of small arrays...
            if (nSize == 0)
                return EMPTY_INTS;
            var result = new int[nSize];
            int j = 0;
            var e = v.elements();
            while (e.hasMoreElements())
                result[j++] = ((java.lang.Integer)e.nextElement()).intValue();
            return result;
        }
        /// <summary>
        /// Formats IDs as {3,7,12}; an empty array gives "{}".
        /// </summary>
        public virtual string toString(int[] ids)
        {
            var result = new java.lang.StringBuffer();
            result.append('{');
            for (int i = 0; i < ids.Length; i++)
            {
                if (i > 0)
                    result.append(',');
                result.append(ids[i]);
            }
            result.append('}');
            return result.ToString();
        }
        /// <summary>
        /// Produces "ClassName: type/subtype/verb". The verb is added only when the subtype has a
        /// value, so an event with no subtype prints as "Name: object".
        /// </summary>
        public override string ToString()
        {
            var result = new java.lang.StringBuffer();
            result.append(getMyClassName());
            result.append(": ");
            result.append(getEventType());
            var strSubtype = getEventSubtype();
            if (jlc.StringHelper.HasValue(strSubtype))
            {
                result.append('/');
                result.append(strSubtype);
                var strVerb = getEventVerb();
                if (jlc.StringHelper.HasValue(strVerb))
                {
                    result.append('/');
                    result.append(strVerb);
                }
            }
            return result.ToString();
        }
        protected internal virtual string getMyClassName()
        {
            // The namespace is stripped, so com.quavavio.starteam.MPXEvent becomes "MPXEvent".
            string classname = this.GetType().FullName;
            // FullName joins a nested type to its outer type with '+', so a nested class keeps its
            // "Outer+Inner" form.
            int lp = classname.LastIndexOf('.');
            if (lp >= 0)
                classname = classname.Substring(lp + 1);
            return classname;
        }
        public virtual void dump()
        {
        }
        private void logEvent()
        {
        }
        private static java.io.Writer getLogFile()
        {
			// Opens the log lazily, appending to "Events.html" in "MPX Event Log" under the
			// working directory and first writing an <hr> separator. An IOException is ignored, so
			// the method returns null if opening fails.
			if (m_logwriter == null)
			{
				try
				{
					java.io.File folder = new java.io.File("MPX Event Log");
					if (!folder.exists())
					{
						folder.mkdir();
					}
					java.io.File f = new java.io.File(folder, "Events.html");
					m_logwriter = new java.io.BufferedWriter(new java.io.FileWriter(f.getPath(), true));
					m_logwriter.write("<hr>" + EOL);
				}
				catch (java.io.IOException) {}
			}
			return m_logwriter;
        }
        private string getEventLogFilename()
        {
			// Keeps the names strictly increasing: if m_logtime is 1000 and the clock still reads
			// 1000, the name becomes "1001.txt".
			long t = java.lang.System.currentTimeMillis();
			if (t <= m_logtime)
				t = m_logtime + 1;
			m_logtime = t;
			return "" + t + ".txt";
        }
        private void  saveXML(java.io.File f)
        {
        }

        /// <summary>
        /// Both constructors call this first to reset every instance field.
        /// </summary>
        private void initFields()
        {
            m_xml =             null;
            m_eventHeader =			null;
            m_eventData =			null;
            m_strType =				null;
            m_strSubtype =			null;
            m_strVerb =				null;
            m_nRevision =			0;
        }

        /// <summary>
        /// The runtime runs this once, before the first use of the class, so the shared constants
        /// exist before any helper needs them.
        /// </summary>
        static MPXEvent()
        {
            InitBlock();
        }

        static void InitBlock()
        {
            EMPTY_STRING = "";
            ZERO_DATE = new com.quavavio.util.OLEDate(0.0);
            ZERO_DOUBLE = new java.lang.Double(0.0);
            EMPTY_INTS = new int[0];
            EOL = System.Environment.NewLine;
            LOG_FOLDER_NAME = "";
            EMPTY_BYTES = new sbyte[0];
            // This is the factory that getIntegerValue, and through it getIntArray, use to box
            // integers.
            m_Integers = IntegerFactory.getStandardInstance();
        }
    }

}
