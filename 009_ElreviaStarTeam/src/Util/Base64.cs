namespace Elrevia.StarTeam.Util {
    using System;
    using System.IO;
    using System.Xml.Serialization;

    using com.quavavio.util;
    using System.Runtime.Remoting.Messaging;

    /// <summary>
    /// Provides a facility for encoding (as well as decoding)
    /// data into Base64.
    ///
    /// </summary>
    public class Base64: Elrevia.StarTeam.Util.JSharp.IWrapper
    {
        /// <summary>
        /// Runs once, before the first static member or instance of this type is used, so the SDK
        /// is set up before any call reaches the Java library.
        /// </summary>
        static Base64()
        {
            SDKWrapper.Init();
        }

        /// <summary>
        /// Hands the Java object back to the wrapper layer, so a wrapper passed into another SDK
        /// call reaches the library as the object it was built from.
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
            // The other object goes through the implicit operator below, so equality is decided by
            // the wrapped Java objects and not by the two wrapper references.
            Base64 other = obj as Base64;
            return other != null && m_impl.Equals((com.quavavio.util.Base64)other);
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
        /// A null wrapper becomes a null Java reference, so callers can pass an optional argument
        /// straight through.
        /// </summary>
        public static implicit operator com.quavavio.util.Base64(Base64 arg)
        {
            return ((arg == null) ? null : arg.m_impl);
        }

        private com.quavavio.util.Base64 m_impl = null;

        /// <summary>
        /// Internal because callers only use the static methods; wrappers come from inside this
        /// assembly.
        /// </summary>
        internal Base64(com.quavavio.util.Base64 impl)
        {
            m_impl = impl;
        }

        /// <summary>
        /// Encode the given data using the base64 algorithm.
        ///
        /// </summary>
        public static String Encode(byte[] data)
        {
            // Every call below catches java.lang.Throwable and rethrows it through Wrapper.Wrap,
            // so .NET callers see only .NET exceptions and never need a reference to the Java
            // runtime.
            try {
                // The adapter turns the unsigned .NET byte array into the signed byte array the
                // Java side expects; the bit patterns are the same, so 255 comes through as -1.
                return com.quavavio.util.Base64.encode(new Elrevia.StarTeam.Util.JSharp.SByteArrayAdapter(data));
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Decode the given data using the base64 algorithm.
        ///
        /// </summary>
        public static String DecodeAsString(String data)
        {
            try {
                return com.quavavio.util.Base64.decodeAsString(data);
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Decode the given data using the base64 algorithm.
        ///
        /// </summary>
        public static byte[] Decode(String data)
        {
            try {
                // The result comes back as a signed Java byte array and is adapted back to byte[],
                // so values such as -1 reach the caller as 255.
                return new Elrevia.StarTeam.Util.JSharp.SByteArrayAdapter(com.quavavio.util.Base64.decode(data));
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Decode the given data using the base64 algorithm.
        ///
        /// </summary>
        public static void DecodeToFile(String data, System.IO.FileInfo outFile)
        {
            try {
                // The FileInfo is adapted to a Java file object; the decoded bytes are written to
                // that path by the Java side.
                com.quavavio.util.Base64.decodeToFile(data, new Elrevia.StarTeam.Util.JSharp.FileAdapter(outFile));
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Decode the given data using the base64 algorithm.
        ///
        /// </summary>
        public static void DecodeToStream(String data, System.IO.Stream _out)
        {
            try {
                // The .NET stream is adapted to a Java output stream, so the decoded bytes go to
                // the caller's stream, which this method does not close or flush.
                com.quavavio.util.Base64.decodeToStream(data, new Elrevia.StarTeam.Util.JSharp.OutputStreamAdapter(_out));
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Encode the border chunk of the given portion of the array.
        ///
        /// </summary>
        public static byte[] EncodeBytes(byte[] data, int pos, int len)
        {
            try {
                // Both the input slice and the encoded result cross the signed and unsigned byte
                // boundary through the adapter; pos and len select the part of data that is
                // encoded and are passed on unchecked.
                return new Elrevia.StarTeam.Util.JSharp.SByteArrayAdapter(com.quavavio.util.Base64.encodeBytes(new Elrevia.StarTeam.Util.JSharp.SByteArrayAdapter(data), pos, len));
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }
    }
}
