/*
 * Converts between java.util.StringTokenizer and a .NET StringEnumerator. Going to .NET, Wrapper
 * drains every remaining token into a StringCollection at construction, and the adapter keeps that
 * collection's enumerator. Going to Java, Unwrapper walks the enumerator once to count the tokens
 * and then serves them from it. The implicit operators return either side, or null for a null
 * adapter.
 */
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using java.util;

namespace Elrevia.StarTeam.Util.JSharp {
    /// <summary>
    /// Wrapper class adapting java.util.StringTokenizer into System.Collections.Specialized.StringEnumerator
    /// </summary>
    public class StringTokenizerAdapter {

        private StringTokenizer m_in  = null;
        private StringEnumerator   m_out = null;

        /// <summary>
        /// java.util.StringTokenizer -> System.Collections.Specialized.StringEnumerator
        /// </summary>
        public StringTokenizerAdapter(StringTokenizer impl) {
            // The tokenizer is consumed here: afterwards it reports no more tokens, even though
            // the StringTokenizer conversion still returns this same object.
            m_in = impl;
            if(impl != null) {
                m_out = (new Wrapper(impl)).GetEnumerator();
            }
        }
        /// <summary>
        /// System.Collections.Specialized.StringEnumerator -> java.util.StringTokenizer
        /// </summary>
        public StringTokenizerAdapter(StringEnumerator impl) {
            m_out = impl;
            if(impl != null) {
                m_in = new Unwrapper(impl);
            }
        }

        public static implicit operator StringTokenizer(StringTokenizerAdapter arg) {
            return (arg != null) ? arg.m_in : null;
        }
        public static implicit operator StringEnumerator(StringTokenizerAdapter arg) {
            return (arg != null) ? arg.m_out : null;
        }

        private class Wrapper : StringCollection {

            public Wrapper(StringTokenizer impl) {
                while(impl.hasMoreTokens()) {
                    Add(impl.nextToken());
                }
            }
        }

        private class Unwrapper : StringTokenizer {

            private StringEnumerator m_impl = null;
            private string  m_current = null;

            private int     m_nRemaining = 0;

            /// <summary>
            /// The base is given an empty string; the overridden methods read tokens from m_impl
            /// instead.
            /// </summary>
            public Unwrapper(StringEnumerator impl) : base("") {
                m_impl = impl;
                m_nRemaining = 0;
                // Counting needs a full pass; Reset then rewinds, and MoveNext primes m_current
                // with the first token, so the enumerator stays one step ahead of the caller.
                m_impl.Reset();
                while(m_impl.MoveNext()) {
                    ++m_nRemaining;
                }
                m_impl.Reset();
                if(m_impl.MoveNext()) {
                    m_current = m_impl.Current;
                }
            }

            // -- java.util.StringTokenizer -> System.Collections.Specialized.StringEnumerator:

            public override int countTokens() {
                return m_nRemaining;
            }
            public override bool hasMoreTokens() {
                return (m_current != null);
            }
            public override bool hasMoreElements() {
                return hasMoreTokens();
            }
            public override string nextToken() {
                if(m_current == null) {
                    throw new NoSuchElementException();
                }
                string current = m_current;
                if(m_impl.MoveNext()) {
                    m_current = m_impl.Current;
                }
                else {
                    m_current = null;
                }
                // Counts down with each token taken: with three tokens, countTokens gives 3, then
                // 2 after one nextToken, and 0 once all are read.
                --m_nRemaining;
                return current;
            }
            public override string nextToken(string delim) {
                // The tokens are already split, so a change of delimiter cannot be applied and
                // this overload throws.
                throw new java.lang.UnsupportedOperationException();
            }
            public override object nextElement() {
                return nextToken();
            }
        }
    }
}
