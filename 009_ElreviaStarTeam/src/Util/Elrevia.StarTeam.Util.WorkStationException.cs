/*
 * Lets a Java WorkStationException travel as a .NET exception: the class derives from
 * System.Exception and holds the Java exception it represents. ToString, Equals and GetHashCode
 * all defer to that Java object, and the implicit operator or IWrapper.Unwrap returns it.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.lang;

namespace Elrevia.StarTeam.Util
{
    public class WorkStationException : System.Exception, IWrapper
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
            WorkStationException other = obj as WorkStationException;
            if(other == null) return false;
            return m_impl.Equals((com.quavavio.util.WorkStationException) other);
        }

        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }


        static WorkStationException()
        {
            SDKWrapper.Init();
        }

        public static implicit operator com.quavavio.util.WorkStationException (WorkStationException arg) {
            if (arg == null) return null;
            return arg.m_impl;
        }

        private com.quavavio.util.WorkStationException m_impl = null;
        #region Constructors
        
        public WorkStationException (com.quavavio.util.WorkStationException impl) {
            m_impl = impl;
        }

        public static WorkStationException Wrap (com.quavavio.util.WorkStationException impl) {
            if (impl == null) {
                return null;
            }
            return new WorkStationException(impl);
        }

        /// <summary>
        /// base() receives no message, so the text is kept only in the Java exception built here
        /// and shows through ToString.
        /// </summary>
        public WorkStationException(System.String message) : base() {
            m_impl = new com.quavavio.util.WorkStationException(message);
        }

        #endregion
    }
}
