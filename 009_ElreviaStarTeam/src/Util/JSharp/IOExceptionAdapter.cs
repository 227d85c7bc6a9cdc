using System;

namespace Elrevia.StarTeam.Util.JSharp {

    /// <summary>
    /// Converts between the library's java.io.IOException and a .NET IOException. A .NET
    /// exception made from a Java one carries it as InnerException, so converting back gives the
    /// original Java exception.
    /// </summary>
    public class IOExceptionAdapter {

        private java.io.IOException m_in = null;
        private System.IO.IOException m_out = null;

        public IOExceptionAdapter(java.io.IOException impl) {
            m_in = impl;
            if(impl != null) {
                m_out = new System.IO.IOException(impl.getMessage(), impl);
            }
        }
        public IOExceptionAdapter(System.IO.IOException impl) {
            m_out = impl;
            if(impl != null) {
                java.io.IOException inner = impl.InnerException as java.io.IOException;
                m_in = (inner != null) ? inner : new java.io.IOException(impl.Message);
            }
        }

        public static implicit operator java.io.IOException(IOExceptionAdapter arg) {
            return (arg != null) ? arg.m_in : null;
        }
        public static implicit operator System.IO.IOException(IOExceptionAdapter arg) {
            return (arg != null) ? arg.m_out : null;
        }
    }
}
