/*
 * Converts between java.lang.Throwable and System.Exception. A Throwable is already a
 * System.Exception, so that constructor stores it on both sides. A .NET exception is first
 * unwrapped if it is an IWrapper holding another exception, used directly if it is then a
 * Throwable, and otherwise wrapped in an Unwrapper that forwards its message and stack text.
 */
using System;
using java.io;

namespace Elrevia.StarTeam.Util.JSharp {

    public class ThrowableAdapter {

        private java.lang.Throwable m_in = null;
        private System.Exception m_out = null;

        public ThrowableAdapter(java.lang.Throwable impl) {
            m_in = impl;
            m_out = impl;
        }
        public ThrowableAdapter(System.Exception impl) {
            // m_out keeps the exception exactly as given; only m_in uses the unwrapped form.
            m_out = impl;
            if(impl != null) {
                IWrapper wrapper = impl as IWrapper;
                if(wrapper != null) {
                    object unwrapped = wrapper.Unwrap();
                    System.Exception unwrup = unwrapped as System.Exception;
                    if(unwrup != null) {
                        impl = unwrup;
                    }
                }
                java.lang.Throwable thrb = impl as java.lang.Throwable;
                if(thrb != null) {
                    m_in = thrb;
                    return;
                }
                m_in = new Unwrapper(impl);
            }
        }

        public static implicit operator java.lang.Throwable(ThrowableAdapter arg) {
            return (arg != null) ? arg.m_in : null;
        }
        public static implicit operator System.Exception(ThrowableAdapter arg) {
            return (arg != null) ? arg.m_out : null;
        }

        private class Unwrapper : java.lang.Throwable {

            private System.Exception m_impl = null;

            public Unwrapper(System.Exception impl) {
                m_impl = impl;
            }

            /// <summary>
            /// Returns itself without recording a Java stack, because the stack text printed below
            /// comes from the .NET exception.
            /// </summary>
            public override java.lang.Throwable fillInStackTrace() {
                return this;
            }
            public override string getLocalizedMessage() {
                return getMessage();
            }
            public override string getMessage() {
                return m_impl.Message;
            }
            public override void printStackTrace(java.io.PrintWriter wr) {
                // Writes only the .NET StackTrace text, with no type name or message line;
                // StackTrace is null for an exception that was never thrown.
                wr.write(m_impl.StackTrace);
            }
            public override void printStackTrace(java.io.PrintStream s) {
                s.print(m_impl.StackTrace);
            }
            public override void printStackTrace() {
                System.Console.Error.Write(m_impl.StackTrace);
            }
        }
    }
}
