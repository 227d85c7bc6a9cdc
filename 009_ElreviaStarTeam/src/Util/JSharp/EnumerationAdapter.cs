using System;
using System.Collections;

namespace Elrevia.StarTeam.Util.JSharp {

    /// <summary>
    /// Presents the library's java.util.Enumeration as a .NET IEnumerator. Each element is handed
    /// out through Wrapper.Wrap. A Java enumeration cannot restart, so Reset is not supported.
    /// </summary>
    public class EnumerationAdapter : IEnumerator {

        private java.util.Enumeration m_impl = null;
        private object m_current = null;
        private bool m_started = false;
        private bool m_finished = false;

        public EnumerationAdapter(java.util.Enumeration impl) {
            m_impl = impl;
            m_finished = (impl == null);
        }

        public bool MoveNext() {
            m_started = true;
            if(m_finished || !m_impl.hasMoreElements()) {
                m_finished = true;
                m_current = null;
                return false;
            }
            try {
                m_current = Wrapper.Wrap(m_impl.nextElement());
            }
            catch(java.lang.Throwable e) {
                throw Wrapper.Wrap(e);
            }
            return true;
        }

        public object Current {
            get {
                if(!m_started || m_finished) {
                    throw new InvalidOperationException();
                }
                return m_current;
            }
        }

        public void Reset() {
            throw new NotSupportedException();
        }
    }
}
