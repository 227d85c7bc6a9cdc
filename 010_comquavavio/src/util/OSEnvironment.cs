/*
 * Reads operating-system environment variables through one of two routes chosen by static flags: a
 * reflected static method held in m_GetEnvironmentVariable, or a native Win32 call.
 * getEnvironmentVariable uses the reflected route when m_isComMsGood is set, otherwise the native
 * route when m_isNativeGood is set, and otherwise returns null. isAvailable reports whether either
 * flag is set, so callers can check before asking for a variable.
 */
using System.Runtime.ConstrainedExecution;

using com.ms.vjsharp.cor;
using com.quavavio.util;
using System;

#region Using Directives




#endregion

namespace com.quavavio.util
{
    public class OSEnvironment
    {
        #region Private Fields

        /// <summary>
        /// Route flags; when both are set, the reflected route wins.
        /// </summary>
        private static bool m_isComMsGood;
        private static bool m_isNativeGood;

        [JavaFlags(26)]
        private static string MS_CLASS;

        [JavaFlags(26)]
        private static string MS_METHOD_NAME;

        private static java.lang.Class m_kernelClass;
        /// <summary>
        /// Reflected static method, called with (name, StringBuffer, capacity) and returning an
        /// Integer length.
        /// </summary>
        private static java.lang.reflect.Method m_GetEnvironmentVariable;

        [JavaFlags(26)]
        private static string NATIVE_LIB_NAME;

        #endregion Private Fields

        #region Clone Support

        [JavaFlags(32772)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(32769)]
        public override string ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Don't use as currently implemented!
        /// </summary>
        [Obsolete]
        public OSEnvironment()
        {
        }

        public static bool isAvailable()
        {
            // Non-short-circuit OR; true when at least one route is enabled.
            return (m_isComMsGood | m_isNativeGood);
        }

        /// <summary>
        /// Calls platform dependent method to retrieve
        /// the value of a platform environment variable.
        /// </summary>
        /// <param name="varName">The name of the variable</param>
        /// <returns>The value of the variable</returns>
        [JavaThrownExceptions("1;java/io/IOException;")]
        public static string getEnvironmentVariable(string varName)
        {
            String value;

            if (m_isComMsGood)
            {
                value = getEnvViaComMs(varName);
            }
            else if (m_isNativeGood)
            {
                value = getEnvViaNative(varName);
            }
            else
            {
                value = null;
            }
            return value;
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// Calls the reflected method at most twice. The first call passes capacity 0; if the
        /// returned length is larger than the capacity, the second call passes that length. For
        /// example, a 12-character value returns 12 on the first call and is read into the buffer
        /// on the second. A return below 1 means not found, and reflection failures also give null.
        /// If the second call still reports a larger length, the loop ends with null.
        /// </summary>
        private static string getEnvViaComMs(string varName)
        {
            string varValue;
            java.lang.StringBuffer value = null;
            int initSize, size, numBufferUnderflows = 2;

            if (!m_isComMsGood)
            {
                return null;
            }
            initSize = 0;
            varValue = null;
            // size counts attempts, not buffer size; the loop also stops as soon as a value has
            // been read.
            for (size = 0; (size < numBufferUnderflows) && (varValue == null); size++)
            {
                value = new java.lang.StringBuffer(initSize);
                object[] m_getEnvVariableArgs = new object[] { varName, value, new java.lang.Integer(initSize) };
                java.lang.Integer result;

                try
                {
                    result = (java.lang.Integer)m_GetEnvironmentVariable.invoke(null, m_getEnvVariableArgs);
                }
                // Must be null for static method
                catch (java.lang.IllegalAccessException)
                {
                    varValue = null;
                    break;
                }
                catch (java.lang.reflect.InvocationTargetException)
                {
                    varValue = null;
                    break;
                }
                int returnedLength = result.intValue();
                // The buffer was too small: record the required length and retry with it.
                if (returnedLength > initSize)
                {
                    initSize = returnedLength;
                    continue;
                }
                if (returnedLength < 1)
                {
                    // variable not found or other error.
                    break;
                }
                varValue = value.ToString();
            }
            return varValue;
        }

        [JavaThrownExceptions("1;java/io/IOException;")]
        private static string getEnvViaNative(string varName)
        {
            // Returns null without calling native code when the native route is off.
            if (!m_isNativeGood)
            {
                return null;
            }
            return getWin32Env(varName);
        }

        [JavaFlags(266)]
        [JavaThrownExceptions("1;java/io/IOException;")]
        private static string getWin32Env(string varName)
        {
            throw new java.lang.UnsatisfiedLinkError(" @dll.import required for native method");
        }
        #endregion Private Methods
    }
}
