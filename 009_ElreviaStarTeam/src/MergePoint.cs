/*
 * Wraps a Java MergePoint that pairs a source RevisionID with a target RevisionID and exposes the
 * two as read/write properties. Each property call goes straight to the wrapped Java object,
 * converting RevisionID facades to and from their Java form. Any Java Throwable is caught and
 * rethrown as the exception that Wrapper.Wrap produces.
 */
using System;
using com.quavavio.starteam;
using Elrevia.StarTeam.Util.JSharp;
namespace Elrevia.StarTeam {
    
    public class MergePoint : IWrapper {
        
        static MergePoint() {
            SDKWrapper.Init();
        }
        
        object IWrapper.Unwrap() {
            return m_impl;
        }
        
        public override string ToString() {
            return m_impl.ToString();
        }
        
        /// <summary>
        /// The result is true only when the argument is also a MergePoint and the two wrapped Java
        /// objects are equal, so two separate facades around the same Java object compare equal.
        /// </summary>
        public override bool Equals(object obj) {
            MergePoint that = obj as MergePoint;
            return (that != null && m_impl.Equals(that.m_impl));
        }
        
        public override int GetHashCode() {
            return m_impl.GetHashCode();
        }
        
        /// <returns>The implementation wrapped by the specified facade object.</returns>
        public static implicit operator com.quavavio.starteam.MergePoint(MergePoint arg) {
            // A null facade converts to null instead of throwing, so a facade can be passed
            // wherever the Java type is expected.
            return ((null == (object)arg) ? null : arg.m_impl);
        }
        
        private com.quavavio.starteam.MergePoint m_impl = null;
        
        /// <summary>Creates a C# facade object that wraps an instance
        /// of the underlying SDK Java implementation.</summary>
        /// <param name="impl">The implementation instance to wrap.</param>
        public MergePoint(com.quavavio.starteam.MergePoint impl) {
            m_impl = impl;
        }
        
        /// <summary>Wraps an instance of the underlying SDK Java implementation.</summary>
        /// <param name="impl">The SDK Java implementation to wrap.</param>
        /// <returns>A C# facade object wrapping the underlying implementation.</returns>
        public static MergePoint Wrap(com.quavavio.starteam.MergePoint impl) {
            // A null input gives null back rather than a facade around null.
            return ((null == (object)impl) ? null : new MergePoint(impl));
        }
        
        public MergePoint(RevisionID source, RevisionID target) {
            // Both arguments are converted to the Java RevisionID type before the Java constructor
            // runs, so the new Java object holds their Java forms, not the facades.
            m_impl = new com.quavavio.starteam.MergePoint((com.quavavio.starteam.RevisionID)source, (com.quavavio.starteam.RevisionID)target);
        }
        
        public RevisionID Source {
            get {
                try {
                    // The result is built by RevisionID.Wrap from the Java object's current value;
                    // this facade caches nothing.
                    return RevisionID.Wrap(m_impl.getSource());
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
            set {
                try {
                    m_impl.setSource((com.quavavio.starteam.RevisionID)value);
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        public RevisionID Target {
            get {
                try {
                    return RevisionID.Wrap(m_impl.getTarget());
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
            set {
                try {
                    m_impl.setTarget((com.quavavio.starteam.RevisionID)value);
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
    }
}
