namespace Elrevia.StarTeam.Util {
    using System;
    using System.Xml.Serialization;

    using com.quavavio.util;
    using System.Runtime.Remoting.Messaging;

    /// <summary>
    /// System diagnostics utilities.
    ///
    /// </summary>
    public class Diagnostics: Elrevia.StarTeam.Util.JSharp.IWrapper
    {
        /// <summary>
        /// Runs once before first use of the type, so the SDK is set up before a report is built.
        /// </summary>
        static Diagnostics()
        {
            SDKWrapper.Init();
        }

        /// <summary>
        /// Returns the wrapped Java object to the wrapper layer when this object is passed to
        /// another SDK call.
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
            Diagnostics other = obj as Diagnostics;
            // Equality is decided by the wrapped Java objects, reached through the implicit
            // operator below.
            return other != null && m_impl.Equals((com.quavavio.util.Diagnostics)other);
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

        /// <summary>
        /// A null wrapper converts to a null Java reference instead of throwing.
        /// </summary>
        public static implicit operator com.quavavio.util.Diagnostics(Diagnostics arg)
        {
            return ((arg == null) ? null : arg.m_impl);
        }

        private com.quavavio.util.Diagnostics m_impl = null;

        internal Diagnostics(com.quavavio.util.Diagnostics impl)
        {
            m_impl = impl;
        }

        /// <summary>
        /// Returns a text report for the given exception, which can be attached to a
        /// bug report.
        ///
        /// </summary>
        public static String CreateBugReport(Exception err)
        {
            try {
                // The .NET exception is adapted to a Java Throwable so the Java side can read it
                // and build the report text.
                return com.quavavio.util.Diagnostics.createBugReport(new Elrevia.StarTeam.Util.JSharp.ThrowableAdapter(err));
            } catch (java.lang.Throwable __throwable) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
            }
        }

        /// <summary>
        /// Provides a text description of the system we are running on.
        ///
        /// </summary>
        public static String SystemInfo
        {
            get {
                try {
                    // The text comes from the Java side at each read; nothing is cached here.
                    return com.quavavio.util.Diagnostics.getSystemInfo();
                } catch (java.lang.Throwable __throwable) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(__throwable);
                }
            }
        }

    }
}
