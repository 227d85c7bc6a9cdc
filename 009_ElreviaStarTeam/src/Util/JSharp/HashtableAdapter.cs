using System;
using System.Collections;

namespace Elrevia.StarTeam.Util.JSharp {

    /// <summary>
    /// Converts between a .NET Hashtable and the library's java.util.Hashtable. The entries are
    /// copied once, when the adapter is made, each key and value converted by Wrapper (Unwrap
    /// towards the library, Wrap towards .NET).
    /// </summary>
    public class HashtableAdapter {

        private java.util.Hashtable m_in = null;
        private Hashtable m_out = null;

        public HashtableAdapter(java.util.Hashtable impl) {
            m_in = impl;
            if(impl != null) {
                m_out = new Hashtable();
                for(java.util.Enumeration e = impl.keys(); e.hasMoreElements(); ) {
                    object key = e.nextElement();
                    m_out[Wrapper.Wrap(key)] = Wrapper.Wrap(impl.get(key));
                }
            }
        }
        public HashtableAdapter(Hashtable impl) {
            m_out = impl;
            if(impl != null) {
                m_in = new java.util.Hashtable();
                foreach(DictionaryEntry entry in impl) {
                    m_in.put(Wrapper.Unwrap(entry.Key), Wrapper.Unwrap(entry.Value));
                }
            }
        }

        public static implicit operator java.util.Hashtable(HashtableAdapter arg) {
            return (arg != null) ? arg.m_in : null;
        }
        public static implicit operator Hashtable(HashtableAdapter arg) {
            return (arg != null) ? arg.m_out : null;
        }
    }
}
