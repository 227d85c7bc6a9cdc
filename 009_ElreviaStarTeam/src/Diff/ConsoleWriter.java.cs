/*
 * Wraps the library's console diff writer as an EditListWriter. The long constructor builds the
 * library writer around a WriterAdapter over the given TextWriter, passes the flag and the two
 * counts through unchanged, and converts the two ParsedCharSequence values by cast. The same
 * library object is stored twice: once in the base class, which forwards the inherited
 * EditListWriter calls, and once in m_impl, which the implicit operator returns as the specific
 * library type.
 */
namespace Elrevia.StarTeam.Diff {
    using java.lang;
    using System = global::System;
    using com.quavavio.diff;
    using Elrevia.StarTeam.Util;
    using Elrevia.StarTeam.Util.JSharp;

    //--------------------------------------------------------------------------------
    public class ConsoleWriter : EditListWriter
    {
        //----------------------------------------------------------------------------
        public static implicit operator com.quavavio.diff.ConsoleWriter(ConsoleWriter arg)
        {
            if(arg != null)
            {
                return arg.m_impl;
            }
            return null;
        }

        private com.quavavio.diff.ConsoleWriter m_impl = null;

        //----------------------------------------------------------------------------
        public ConsoleWriter(com.quavavio.diff.ConsoleWriter impl) : base(impl)
        {
            // base(impl) has already stored this same object for the inherited calls, and this
            // copy is the one the implicit conversion returns.
            m_impl = impl;
        }

        //----------------------------------------------------------------------------
        public static ConsoleWriter Wrap(com.quavavio.diff.ConsoleWriter impl)
        {
            // Null gives null rather than a writer with nothing inside it.
            if(impl != null)
            {
                return new ConsoleWriter(impl);
            }
            else
            {
                return null;
            }
        }

        //----------------------------------------------------------------------------
        public ConsoleWriter(System.IO.TextWriter output,
                              bool lineNumbers,
                              int tabs,
                              int contextLines,
                              ParsedCharSequence source,
                              ParsedCharSequence target)
            : 	this(new com.quavavio.diff.ConsoleWriter((java.io.Writer)new Elrevia.StarTeam.Util.JSharp.WriterAdapter(output),
                                                         lineNumbers,
                                                         tabs,
                                                         contextLines,
                                                         (com.quavavio.diff.ParsedCharSequence)source,
                                                         (com.quavavio.diff.ParsedCharSequence)target))
        {
        }
    }
}
