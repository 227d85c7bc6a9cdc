namespace Elrevia.StarTeam.Util {
    using System;
    using System.Xml.Serialization;

    using com.quavavio.util;
    using System.Runtime.Remoting.Messaging;

    /// <summary>
    /// Provides a canonical representation of a Globally Unique
    /// IDentifier (GUID).
    ///
    /// </summary>
    public class GUID: Elrevia.StarTeam.Util.JSharp.IWrapper
    {
        /// <summary>
        /// Runs once before first use, so the SDK is set up before any GUID is built or parsed.
        /// </summary>
        static GUID()
        {
            SDKWrapper.Init();
        }

        /// <summary>
        /// Returns the Java GUID given to or made by a constructor.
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
            GUID other = obj as GUID;
            // Equality is decided by the wrapped Java GUIDs.
            return other != null && m_impl.Equals((com.quavavio.util.GUID)other);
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

        public static implicit operator com.quavavio.util.GUID(GUID arg)
        {
            return ((arg == null) ? null : arg.m_impl);
        }

        private com.quavavio.util.GUID m_impl = null;

        public GUID(com.quavavio.util.GUID impl): base()
        {
            m_impl = impl;
        }

        // ///
        // returns null if impl was null 
        // ///
        public static GUID Wrap(com.quavavio.util.GUID impl)
        {
            // Null stays null instead of producing a wrapper around nothing.
            if ((impl != null)) {
                return new GUID(impl);
            }
            return null;
        }

        /// <summary>
        /// Construct a newly created canonical GUID.
        ///
        /// </summary>
        public GUID(): base()
        {
            // The new Java GUID is made here; these constructors are outside try blocks, so
            // anything the Java side throws reaches the caller as is.
            m_impl = new com.quavavio.util.GUID();
        }

        /// <summary>
        /// Construct a GUID from 128 bits of raw data.
        ///
        /// </summary>
        public GUID(byte[] source): base()
        {
            // The source bytes are adapted to a signed Java byte array; the summary expects 128
            // bits, that is 16 bytes.
            m_impl = new com.quavavio.util.GUID(new Elrevia.StarTeam.Util.JSharp.SByteArrayAdapter(source));
        }

        /// <summary>
        /// Construct a GUID from a canonical string representation of
        /// a GUID.
        ///
        /// </summary>
        public GUID(String spec): base()
        {
            // The string is parsed on the Java side.
            m_impl = new com.quavavio.util.GUID(spec);
        }

        /// <summary>
        /// Create the bytes and canonical format from scratch.
        ///
        /// </summary>
        public virtual void Create()
        {
            try {
                // Replaces the contents of this GUID in place, so it stops being equal to copies
                // taken earlier.
                m_impl.create();
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Return a string representation of the GUID.
        ///
        /// </summary>
        public String CanonicalFormat
        {
            get {
                try {
                    return m_impl.canonicalFormat();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Return the GUID as raw data.
        ///
        /// </summary>
        public byte[] Data
        {
            get {
                try {
                    // The raw bytes come back signed from Java and are adapted to unsigned bytes,
                    // so -1 reads as 255.
                    return new Elrevia.StarTeam.Util.JSharp.SByteArrayAdapter(m_impl.getData());
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Returns a comprehensive string that reports all of the internal
        /// information.
        ///
        /// </summary>
        public String DebugString
        {
            get {
                try {
                    return m_impl.debugDump();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

        /// <summary>
        /// Return a string that represents the binary version of
        /// the GUID.
        ///
        /// </summary>
        public String ByteString
        {
            get {
                try {
                    return m_impl.byteString();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }
    }
}
