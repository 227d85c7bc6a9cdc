/*
 * Wraps a Java user-account object that holds contact fields, a name and a password, plus
 * read-only log-on name, ID and password-policy values. Each member forwards directly to the
 * wrapped Java object, and the facade keeps no state of its own besides m_impl. Java Throwables
 * are caught and rethrown as the exception that Wrapper.Wrap produces. The setters only call the
 * Java setters; Update is the separate call that, according to its summary, sends changed data to
 * the server, so properties are set first and Update is called afterwards.
 */
using System;
using String = System.String;
using com.quavavio.starteam;
using Elrevia.StarTeam.Util;
using Elrevia.StarTeam.Util.JSharp;
namespace Elrevia.StarTeam {
    
    public class MyUserAccount : IWrapper {
        
        static MyUserAccount() {
            SDKWrapper.Init();
        }
        
        object IWrapper.Unwrap() {
            return m_impl;
        }
        
        public override string ToString() {
            return m_impl.ToString();
        }
        
        /// <summary>
        /// Equals needs both sides to be MyUserAccount facades and then defers to the Java objects'
        /// equals; IsEqualTo below calls a separate Java method, isEqualTo.
        /// </summary>
        public override bool Equals(object obj) {
            MyUserAccount that = obj as MyUserAccount;
            return (that != null && m_impl.Equals(that.m_impl));
        }
        
        public override int GetHashCode() {
            return m_impl.GetHashCode();
        }
        
        /// <returns>The implementation wrapped by the specified facade object.</returns>
        public static implicit operator com.quavavio.starteam.MyUserAccount(MyUserAccount arg) {
            // A null facade converts to null, so IsEqualTo and other callers can pass a null
            // account through the cast without throwing here.
            return ((null == (object)arg) ? null : arg.m_impl);
        }
        
        private com.quavavio.starteam.MyUserAccount m_impl = null;
        
        /// <summary>Creates a C# facade object that wraps an instance
        /// of the underlying SDK Java implementation.</summary>
        /// <param name="impl">The implementation instance to wrap.</param>
        public MyUserAccount(com.quavavio.starteam.MyUserAccount impl) {
            m_impl = impl;
        }
        
        /// <summary>Wraps an instance of the underlying SDK Java implementation.</summary>
        /// <param name="impl">The SDK Java implementation to wrap.</param>
        /// <returns>A C# facade object wrapping the underlying implementation.</returns>
        public static MyUserAccount Wrap(com.quavavio.starteam.MyUserAccount impl) {
            // A null input gives null back rather than a facade around null.
            return ((null == (object)impl) ? null : new MyUserAccount(impl));
        }
        
        /// <summary>Determine whether this account is equivalent to the argument.</summary>
        /// <param name="account">The account object to compare against</param>
        public virtual bool IsEqualTo(MyUserAccount account) {
            try {
                // The argument is converted to its Java form by the implicit operator above before
                // the call, so a null account reaches the Java isEqualTo as null.
                return m_impl.isEqualTo((com.quavavio.starteam.MyUserAccount)account);
            }
            catch (global::java.lang.Throwable _x) {
                throw Wrapper.Wrap(_x);
            }
        }
        
        /// <summary>Make a dereferenced copy of this object</summary>
        public virtual MyUserAccount Copy() {
            try {
                // The Java copy is wrapped in a new facade by Wrap, which yields null if the Java
                // copy is null.
                return Wrap(m_impl.copy());
            }
            catch (global::java.lang.Throwable _x) {
                throw Wrapper.Wrap(_x);
            }
        }
        
        /// <summary>Update the server with changed data.</summary>
        public virtual void Update() {
            try {
                // Values given to the setters on this facade reach the Java object at once; this
                // is the call whose summary says it pushes changed data to the server.
                m_impl.update();
            }
            catch (global::java.lang.Throwable _x) {
                throw Wrapper.Wrap(_x);
            }
        }
        
        public String FaxNumber {
            get {
                try {
                    return m_impl.getFaxNumber();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
            set {
                try {
                    // The value is passed through unchanged; nothing on the .NET side validates or
                    // trims it, so null or empty strings reach the Java setter as given.
                    m_impl.setFaxNumber(value);
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>The password should consist of at least this many characters.</summary>
        /// <remarks>Returns the minPasswordLength property.</remarks>
        public int MinimumPasswordLength {
            get {
                try {
                    // Read from the Java object on every access; this facade enforces nothing with
                    // it, not even in the Password setter.
                    return m_impl.getMinimumPasswordLength();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <remarks>Returns the logOnName property.</remarks>
        public String LogOnName {
            get {
                try {
                    return m_impl.getLogOnName();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <remarks>Returns the passwordChangeRequired property.</remarks>
        public bool PasswordChangeRequired {
            get {
                try {
                    return m_impl.getPasswordChangeRequired();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        public int ID {
            get {
                try {
                    // Read-only from the .NET side; this facade offers no setter for it.
                    return m_impl.getID();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <summary>
        /// Write-only: with no getter, a password set here cannot be read back through this facade.
        /// </summary>
        public String Password {
            set {
                try {
                    // The value is not checked against MinimumPasswordLength on this side; it goes
                    // straight to the Java setter.
                    m_impl.setPassword(value);
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        public String PostalAddress {
            get {
                try {
                    return m_impl.getPostalAddress();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
            set {
                try {
                    m_impl.setPostalAddress(value);
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        public String PhoneNumber {
            get {
                try {
                    return m_impl.getPhoneNumber();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
            set {
                try {
                    m_impl.setPhoneNumber(value);
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        public String VoiceMailNumber {
            get {
                try {
                    return m_impl.getVoiceMailNumber();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
            set {
                try {
                    m_impl.setVoiceMailNumber(value);
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        public String EmailAddress {
            get {
                try {
                    return m_impl.getEmailAddress();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
            set {
                try {
                    m_impl.setEmailAddress(value);
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        public String PagerNumber {
            get {
                try {
                    return m_impl.getPagerNumber();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
            set {
                try {
                    m_impl.setPagerNumber(value);
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <returns>The number of days remaining this password will valid.</returns>
        public int PasswordDaysRemaining {
            get {
                try {
                    // Fetched from the Java object on every read rather than cached, so it follows
                    // whatever the Java object reports at that moment.
                    return m_impl.getPasswordDaysRemaining();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
        
        /// <remarks>Returns the name property.</remarks>
        public String Name {
            get {
                try {
                    return m_impl.getName();
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
            set {
                try {
                    m_impl.setName(value);
                }
                catch (global::java.lang.Throwable _x) {
                    throw Wrapper.Wrap(_x);
                }
            }
        }
    }
}
