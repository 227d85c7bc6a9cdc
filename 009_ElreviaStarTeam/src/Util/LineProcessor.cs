namespace Elrevia.StarTeam.Util {
    using System;
    using System.IO;
    using System.Xml.Serialization;

    using com.quavavio.util;
    using System.Runtime.Remoting.Messaging;

    /// <summary>
    /// LineProcessor is a RecordProcessor that works on LineReader.
    /// </summary>
    public abstract class LineProcessor: Elrevia.StarTeam.Util.JSharp.IWrapper
    {
        /// <summary>
        /// Runs once before first use, so the SDK is set up before any line processor is built.
        /// </summary>
        static LineProcessor()
        {
            SDKWrapper.Init();
        }

        /// <summary>
        /// Returns the Java processor given to the constructor.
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
            LineProcessor other = obj as LineProcessor;
            // Equality is decided by the wrapped Java processors.
            return other != null && m_impl.Equals((com.quavavio.util.LineProcessor)other);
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

        public static implicit operator com.quavavio.util.LineProcessor(LineProcessor arg)
        {
            return ((arg == null) ? null : arg.m_impl);
        }

        private com.quavavio.util.LineProcessor m_impl = null;

        /// <summary>
        /// Subclasses pass their own Java processor here; this base keeps its own reference for the
        /// calls below.
        /// </summary>
        public LineProcessor(com.quavavio.util.LineProcessor impl): base()
        {
            m_impl = impl;
        }

        /// <summary>
        /// Called by LineReader when end of data is reached.
        ///
        /// </summary>
        public virtual System.IO.TextReader EndofInput()
        {
            try {
                // The Java reader result is adapted to a TextReader; a new adapter is made on each
                // call.
                return new Elrevia.StarTeam.Util.JSharp.ReaderAdapter(m_impl.endofInput());
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Called by LineReader when new line is read.
        ///
        /// </summary>
        public virtual System.IO.TextReader ProcessLine(String line, int eol)
        {
            try {
                // The line and its end-of-line value go to the Java processor unchanged, and its
                // reader result is adapted to a TextReader.
                return new Elrevia.StarTeam.Util.JSharp.ReaderAdapter(m_impl.processLine(line, eol));
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }
    }
}
