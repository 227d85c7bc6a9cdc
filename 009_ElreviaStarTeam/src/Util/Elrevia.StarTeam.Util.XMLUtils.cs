/*
 * Exposes the Java XMLUtils static helpers to .NET. They escape raw text into a StringBuilder, a
 * TextWriter or a returned string, escape an attribute value into a TextWriter, and test whether a
 * file is XML. Each .NET target or file is wrapped in a StringBufferAdapter, WriterAdapter or
 * FileAdapter before the Java call, and any Java Throwable is rethrown through Wrapper.Wrap.
 * SDKWrapper.Init runs from the static constructor first.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.io;
using java.lang;
namespace Elrevia.StarTeam.Util
{
    public class XMLUtils : IWrapper
    {
        object IWrapper.Unwrap()
        {
            return m_impl;
        }

        public override string ToString()
        {
            return m_impl.ToString();
        }
        
        public override bool Equals(object obj)
        {
            XMLUtils other = obj as XMLUtils;
            if(other == null) return false;
            return m_impl.Equals((com.quavavio.util.XMLUtils) other);
        }

        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }


        static XMLUtils()
        {
            SDKWrapper.Init();
        }

        public static implicit operator com.quavavio.util.XMLUtils (XMLUtils arg) {
            if (arg == null) return null;
            return arg.m_impl;
        }

        private com.quavavio.util.XMLUtils m_impl = null;
        #region Constructors
        
        internal XMLUtils (com.quavavio.util.XMLUtils impl) {
            m_impl = impl;
        }

        internal XMLUtils() {
        }

        #endregion

        /// <summary>
        /// The escaped text reaches _out through a StringBufferAdapter, and the Java writeEscaped
        /// decides which characters change.
        /// </summary>
        public static void WriteEscaped(System.String rawText, System.Text.StringBuilder _out) {
            try {
                com.quavavio.util.XMLUtils.writeEscaped(rawText, new StringBufferAdapter(_out));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        public static void WriteEscaped(System.String rawText, System.IO.TextWriter _out) {
            try {
                com.quavavio.util.XMLUtils.writeEscaped(rawText, new WriterAdapter(_out));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        public static System.String Escape(System.String rawText) {
            try {
                return com.quavavio.util.XMLUtils.escape(rawText);
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        /// <summary>
        /// Calls writeEscapedAttributeValue rather than writeEscaped, and only a TextWriter
        /// overload exists for it.
        /// </summary>
        public static void WriteEscapedAttributeValue(System.String rawText, System.IO.TextWriter _out) {
            try {
                com.quavavio.util.XMLUtils.writeEscapedAttributeValue(rawText, new WriterAdapter(_out));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        /// <summary>
        /// The FileInfo is wrapped in a FileAdapter, and the Java isXML result is returned.
        /// </summary>
        public static System.Boolean IsXML(System.IO.FileInfo file) {
            try {
                return com.quavavio.util.XMLUtils.isXML(new FileAdapter(file));
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }
    }
}
