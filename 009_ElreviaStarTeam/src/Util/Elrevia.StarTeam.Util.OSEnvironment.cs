/*
 * Gives .NET code static access to environment variables and to an availability flag by calling
 * the static methods of the Java OSEnvironment class. Any Java Throwable is replaced by the
 * exception from Wrapper.Wrap. Both constructors are internal, so outside code only sees instances
 * created inside the assembly, and the parameterless one leaves m_impl null. SDKWrapper.Init runs
 * from the static constructor before first use.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.io;
using java.lang;

namespace Elrevia.StarTeam.Util
{
    public class OSEnvironment : IWrapper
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
            OSEnvironment other = obj as OSEnvironment;
            if(other == null) return false;
            return m_impl.Equals((com.quavavio.util.OSEnvironment) other);
        }

        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }


        static OSEnvironment()
        {
            SDKWrapper.Init();
        }

        public static implicit operator com.quavavio.util.OSEnvironment (OSEnvironment arg) {
            if (arg == null) return null;
            return arg.m_impl;
        }

        private com.quavavio.util.OSEnvironment m_impl = null;
        #region Constructors
        
        internal OSEnvironment (com.quavavio.util.OSEnvironment impl) {
            m_impl = impl;
        }

        internal OSEnvironment() {
        }

        #endregion

        /// <summary>
        /// varName is passed to getEnvironmentVariable as it is. The result for a name that is not
        /// set is whatever the Java method returns.
        /// </summary>
        public static System.String GetEnvironmentVariable(System.String varName) {
            try {
                return com.quavavio.util.OSEnvironment.getEnvironmentVariable(varName);
            }
            catch (Throwable ex) {
                throw Wrapper.Wrap(ex);
            }
        }

        /// <summary>
        /// Asks the Java class on every read; the answer is not stored here.
        /// </summary>
        public static System.Boolean IsAvailable
        {
            get {
                try {
                    return com.quavavio.util.OSEnvironment.isAvailable();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }
    }
}
