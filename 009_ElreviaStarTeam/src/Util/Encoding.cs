namespace Elrevia.StarTeam.Util {
    using System;
    using System.Xml.Serialization;

    using com.elrevia.starteam.util;
    using System.Runtime.Remoting.Messaging;

    /// <summary>
    /// Provides an object representing a character encoding.
    /// </summary>
    public class Encoding: Elrevia.StarTeam.Util.JSharp.IWrapper
    {
        /// <summary>
        /// Runs once before first use, so the SDK is set up before any encoding constant or lookup
        /// is touched.
        /// </summary>
        static Encoding()
        {
            SDKWrapper.Init();
        }

        /// <summary>
        /// Returns the wrapped Java encoding, so the object reaches later SDK calls unchanged.
        /// </summary>
        object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap()
        {
            return m_impl;
        }

        /// <summary>
        /// Returns a string representation of this object.
        ///
        /// </summary>
        /// <returns>
        /// String&nbsp;A string representation of this object.
        /// </returns>
        public override String ToString()
        {
            return m_impl.ToString();
        }

        /// <summary>
        /// Indicates whether the given object is equal to this one or not.
        ///
        /// Returns true if both objects are actually the same object.
        ///
        /// </summary>
        /// <returns>
        /// Boolean&nbsp;true if these two objects are equal; false otherwise.
        /// </returns>
        public override bool Equals(Object obj)
        {
            Encoding other = obj as Encoding;
            // The cast goes through the implicit operator, so two wrappers made separately for the
            // same Java encoding compare equal.
            return other != null && m_impl.Equals((com.elrevia.starteam.util.Encoding)other);
        }

        /// <summary>
        /// Returns a suitable hash code for this object.
        ///
        /// </summary>
        /// <returns>
        /// int&nbsp;A suitable hash code for this object.
        /// </returns>
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }

        /// <summary>
        /// A null wrapper maps to a null Java encoding, which is what the setters below pass on
        /// when given null.
        /// </summary>
        public static implicit operator com.elrevia.starteam.util.Encoding(Encoding arg)
        {
            return ((arg == null) ? null : arg.m_impl);
        }

        private com.elrevia.starteam.util.Encoding m_impl = null;

        /// <summary>
        /// Public, unlike most wrappers here, so other parts of the SDK can wrap a Java encoding
        /// directly; prefer Wrap when impl may be null.
        /// </summary>
        public Encoding(com.elrevia.starteam.util.Encoding impl): base()
        {
            m_impl = impl;
        }

        /// <summary>
        /// Returns a wrapper for the given encoding, or null if impl is null.
        /// </summary>
        public static Encoding Wrap(com.elrevia.starteam.util.Encoding impl)
        {
            // Null maps to null, so lookups that find nothing return null here instead of a
            // wrapper around nothing.
            if ((impl != null)) {
                return new Encoding(impl);
            }
            return null;
        }

        /// <summary>
        /// The 'StarTeam' property type for this character encoding.
        /// </summary>
        public static String STARTEAM_PROPERTY
        {
            get {
                try {
                    // This reads and writes the static field on the Java class, so a change made
                    // here is seen by every caller in the process, on the Java side too.
                    return com.elrevia.starteam.util.Encoding.STARTEAM_PROPERTY;
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }

            set {
                try {
                    com.elrevia.starteam.util.Encoding.STARTEAM_PROPERTY = value;
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// &nbsp;USASCII encoding
        /// </summary>
        public static Encoding US_ASCII
        {
            get {
                try {
                    // Each read builds a new wrapper around the shared Java object; compare these
                    // with Equals, not with reference equality.
                    return Encoding.Wrap(com.elrevia.starteam.util.Encoding.US_ASCII);
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }

            set {
                try {
                    // The setter replaces the static field on the Java class, which changes what
                    // every later US_ASCII read returns in this process.
                    com.elrevia.starteam.util.Encoding.US_ASCII = (com.elrevia.starteam.util.Encoding) value;
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// &nbsp;1-Byte Western European encoding
        /// </summary>
        public static Encoding ISO_8859_1
        {
            get {
                try {
                    return Encoding.Wrap(com.elrevia.starteam.util.Encoding.ISO_8859_1);
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }

            set {
                try {
                    // Replaces the shared Java static, so every later read of ISO_8859_1 sees the
                    // new value.
                    com.elrevia.starteam.util.Encoding.ISO_8859_1 = (com.elrevia.starteam.util.Encoding) value;
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// &nbsp;8-bit UCS Transformation Format encoding
        /// (compatible with US_ASCII if no Non-US_ASCII characters are used)
        /// <p>
        /// (byte-order is irrelevant)
        /// </summary>
        public static Encoding UTF_8
        {
            get {
                try {
                    return Encoding.Wrap(com.elrevia.starteam.util.Encoding.UTF_8);
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }

            set {
                try {
                    // Replaces the shared Java static; later UTF_8 reads anywhere in the process
                    // return it.
                    com.elrevia.starteam.util.Encoding.UTF_8 = (com.elrevia.starteam.util.Encoding) value;
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// &nbsp;16-bit UCS Transformation Format, big-endian byte order
        /// </summary>
        public static Encoding UTF_16BE
        {
            get {
                try {
                    return Encoding.Wrap(com.elrevia.starteam.util.Encoding.UTF_16BE);
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }

            set {
                try {
                    // Replaces the shared Java static for UTF_16BE.
                    com.elrevia.starteam.util.Encoding.UTF_16BE = (com.elrevia.starteam.util.Encoding) value;
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// &nbsp;16-bit UCS Transformation Format, little-endian byte order
        /// </summary>
        public static Encoding UTF_16LE
        {
            get {
                try {
                    return Encoding.Wrap(com.elrevia.starteam.util.Encoding.UTF_16LE);
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }

            set {
                try {
                    // Replaces the shared Java static for UTF_16LE.
                    com.elrevia.starteam.util.Encoding.UTF_16LE = (com.elrevia.starteam.util.Encoding) value;
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// &nbsp;16-bit UCS Transformation Format, byte order
        /// identified by an initial byte-order marker
        /// </summary>
        public static Encoding UTF_16
        {
            get {
                try {
                    return Encoding.Wrap(com.elrevia.starteam.util.Encoding.UTF_16);
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }

            set {
                try {
                    // Replaces the shared Java static for UTF_16.
                    com.elrevia.starteam.util.Encoding.UTF_16 = (com.elrevia.starteam.util.Encoding) value;
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Internal Encoding ID that indicates an unknown/undefined encoding.
        /// </summary>
        public static int ID_UNKNOWN
        {
            get {
                try {
                    // A fixed -1 defined here, not read from the Java class.
                    return -1;
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Internal Encoding CodePage value that indicates an unknown codepage.
        /// </summary>
        public static int CODEPAGE_UNKNOWN
        {
            get {
                try {
                    // A fixed -1 defined here, not read from the Java class.
                    return -1;
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Indicates whether this encoding is known by the given name.
        /// </summary>
        public virtual bool IsNamed(String name)
        {
            try {
                return m_impl.isNamed(name);
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Returns the Encoding object that corresponds to the given name, or
        /// null if the encoding name is not supported.
        /// </summary>
        public static Encoding ForName(String name)
        {
            try {
                // A name the Java side does not know comes back null, and Wrap keeps it null, so
                // check the result before use.
                return Encoding.Wrap(com.elrevia.starteam.util.Encoding.forName(name));
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Returns the Encoding object that corresponds to the given ID.
        /// Note: The Encoding object will be unsupported if the given id is not one of the
        /// four built-in IDs: US_ASCII, ISO_8859_1, UTF_8, UTF_16.
        /// </summary>
        public static Encoding ForID(int id)
        {
            try {
                // Unlike ForName, this always passes on whatever the Java side returns; for an
                // unknown id that may be an object marked unsupported, so check IsSupported.
                return Encoding.Wrap(com.elrevia.starteam.util.Encoding.forID(id));
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Returns the Encoding object that corresponds to the given Codepage, or
        /// null if the Codepage is not supported.
        /// </summary>
        public static Encoding ForCodePage(int cp)
        {
            try {
                // A codepage the Java side does not support yields null through Wrap.
                return Encoding.Wrap(com.elrevia.starteam.util.Encoding.forCodePage(cp));
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Indicates whether this encoding supports reading.
        /// </summary>
        public bool IsReadingSupported
        {
            get {
                try {
                    return m_impl.isReadingSupported();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns an array of the Encoding objects that support writing in this Operating environment/platform.
        /// The order of encodings within this array is NOT significant.
        /// </summary>
        public static EncodingCollection WritableEncodings
        {
            get {
                try {
                    // The Java array is wrapped without copying; Wrap returns null if the Java
                    // side returns null, not an empty collection.
                    return EncodingCollection.Wrap(com.elrevia.starteam.util.Encoding.getWritableEncodings());
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns the official name for this encoding.
        /// </summary>
        public String RegisteredName
        {
            get {
                try {
                    return m_impl.getRegisteredName();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns the recognized name of this encoding on the local platform for reading
        /// Returns null if encoding is not supported on the local platform
        /// </summary>
        public String PlatformNameForReading
        {
            get {
                try {
                    // May return null when this encoding cannot be read on the local platform.
                    return m_impl.getPlatformNameForReading();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns the codepage associated with this encoding.
        /// </summary>
        public int CodePage
        {
            get {
                try {
                    return m_impl.getCodePage();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns the name of this encoding on the underlying operating system
        /// or null if this encoding is not supported.
        ///
        /// Returns the recognized name of this encoding on the local platform
        /// for reading and for writing
        /// </summary>
        public String PlatformName
        {
            get {
                try {
                    return m_impl.getPlatformName();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns the registered name and all the additional names associated with this object.
        /// </summary>
        public String[] AllNames
        {
            get {
                try {
                    // The Java string array is returned as a .NET string array with no copy made
                    // here.
                    return m_impl.getAllNames();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns an array of the Encoding objects supported in this Operating environment/platform.
        /// The order of encodings within this array is NOT significant.
        /// </summary>
        public static EncodingCollection SupportedEncodings
        {
            get {
                try {
                    // Wrapped the same way as WritableEncodings: no copy, and null stays null.
                    return EncodingCollection.Wrap(com.elrevia.starteam.util.Encoding.getSupportedEncodings());
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns the most defult Encoding for local platform.
        /// </summary>
        public static Encoding DefaultPlatformEncoding
        {
            get {
                try {
                    // The platform default is looked up on the Java side at each read.
                    return Encoding.Wrap(com.elrevia.starteam.util.Encoding.getDefaultPlatformEncoding());
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns an array of all Known Encoding objects, regardless of whether they are
        /// supported in this Operating environment/platform or not.
        /// The order of encodings within this array is NOT significant.
        /// </summary>
        public static EncodingCollection AllKnownEncodings
        {
            get {
                try {
                    // Includes encodings this platform cannot use; filter with IsSupported before
                    // reading or writing.
                    return EncodingCollection.Wrap(com.elrevia.starteam.util.Encoding.getAllKnownEncodings());
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns an array of the Encoding objects that support reading in this Operating environment/platform.
        /// The order of encodings within this array is NOT significant.
        /// </summary>
        public static EncodingCollection ReadableEncodings
        {
            get {
                try {
                    // Wrapped the same way as WritableEncodings; order carries no meaning.
                    return EncodingCollection.Wrap(com.elrevia.starteam.util.Encoding.getReadableEncodings());
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns the registered ID of this encoding.
        /// </summary>
        public int RegisteredID
        {
            get {
                try {
                    return m_impl.getRegisteredID();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns a more commonly used name of this encoding.
        /// </summary>
        public String Name
        {
            get {
                try {
                    return m_impl.getName();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns the MIME name associated with this encoding.
        /// </summary>
        public String MimeName
        {
            get {
                try {
                    return m_impl.getMimeName();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Indicates whether this encoding supports writing.
        /// </summary>
        public bool IsWritingSupported
        {
            get {
                try {
                    return m_impl.isWritingSupported();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Indicates whether this encoding is currently supported in this Operating environment/platform or not.
        /// Returns 'true' if this encoding is supported, 'false' otherwise.
        /// </summary>
        public bool IsSupported
        {
            get {
                try {
                    return m_impl.isSupported();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// To return Default STARTEAM's Encoding.
        /// <p>from STARTEAM property</p>
        /// </summary>
        public static Encoding DefaultStarTeamEncoding
        {
            get {
                try {
                    // Read from the Java side each time, so a value set through the setter below
                    // shows up here at once.
                    return Encoding.Wrap(com.elrevia.starteam.util.Encoding.getDefaultStarTeamEncoding());
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }

            set {
                try {
                    // A null value reaches the Java setter as null through the implicit operator;
                    // what it does with null is decided there.
                    com.elrevia.starteam.util.Encoding.setDefaultStarTeamEncoding((com.elrevia.starteam.util.Encoding) value);
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns the  recognized name of this encoding on the local platform for writing
        /// </summary>
        public String PlatformNameForWriting
        {
            get {
                try {
                    // The name used when writing, which may differ from PlatformNameForReading.
                    return m_impl.getPlatformNameForWriting();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }
    }
}
