/*
 * Wraps an end-of-line reader object as a LineProcessor; the base class handles string, equality
 * and line callbacks, while this class keeps the same object typed for implicit conversion back.
 */
namespace Elrevia.StarTeam.Util {
    using System;
    using System.Xml.Serialization;

    using com.quavavio.util;
    using System.Runtime.Remoting.Messaging;

    /// <summary>
    /// EOLReader is a Line processor, replacing line last end of line with a new one.
    /// </summary>
    public class EOLReader: LineProcessor
    {
        public static implicit operator com.quavavio.util.EOLReader(EOLReader arg)
        {
            return ((arg == null) ? null : arg.m_impl);
        }

        /// <summary>
        /// Same object the base constructor receives, kept with its concrete type.
        /// </summary>
        private com.quavavio.util.EOLReader m_impl = null;

        public EOLReader(com.quavavio.util.EOLReader impl): base(impl)
        {
            m_impl = impl;
        }

        /// <summary>
        /// Null input yields null, not a wrapper around null.
        /// </summary>
        public static EOLReader Wrap(com.quavavio.util.EOLReader impl)
        {
            if ((impl != null)) {
                return new EOLReader(impl);
            }
            return null;
        }

        /// <summary>
        /// Builds the underlying reader from source and newEOL, then wraps it.
        /// </summary>
        public EOLReader(LineReader source, String newEOL): this(new com.quavavio.util.EOLReader(source, newEOL))
        {
        }
    }
}
