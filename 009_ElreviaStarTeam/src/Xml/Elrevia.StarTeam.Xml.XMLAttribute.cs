/*
 * Wraps a Java XML attribute so .NET code can read its qualified name, name, value and owning
 * element. Each getter calls the Java method on the held object and rethrows any Java Throwable
 * through Wrapper.Wrap. Instances come from the public constructor or from Wrap, which keeps null
 * as null. The static constructor runs SDKWrapper.Init before first use.
 */
using System;
using Elrevia.StarTeam.Util.JSharp;
using java.lang;
using Elrevia.StarTeam.Xml;

namespace Elrevia.StarTeam.Xml
{
    public class XMLAttribute : IWrapper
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
            XMLAttribute other = obj as XMLAttribute;
            if(other == null) return false;
            // other goes through the implicit operator, so equality is that of the two Java
            // attributes.
            return m_impl.Equals((com.elrevia.starteam.xml.XMLAttribute) other);
        }

        
        public override int GetHashCode()
        {
            return m_impl.GetHashCode();
        }


        static XMLAttribute()
        {
            SDKWrapper.Init();
        }

        public static implicit operator com.elrevia.starteam.xml.XMLAttribute (XMLAttribute arg) {
            if (arg == null) return null;
            return arg.m_impl;
        }

        private com.elrevia.starteam.xml.XMLAttribute m_impl = null;
        #region Constructors
        
        public XMLAttribute (com.elrevia.starteam.xml.XMLAttribute impl) {
            m_impl = impl;
        }

        public static XMLAttribute Wrap (com.elrevia.starteam.xml.XMLAttribute impl) {
            if (impl == null) {
                return null;
            }
            return new XMLAttribute(impl);
        }
        #endregion

        /// <summary>
        /// QualifiedName and Name come from separate Java getters, and this wrapper derives neither
        /// from the other.
        /// </summary>
        public System.String QualifiedName
        {
            get {
                try {
                    return m_impl.getQualifiedName();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }
        public System.String Name
        {
            get {
                try {
                    return m_impl.getName();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }
        /// <summary>
        /// The Java parent is passed to XMLElement.Wrap before it is returned.
        /// </summary>
        public XMLElement Parent
        {
            get {
                try {
                    return XMLElement.Wrap(
                        m_impl.getParent());
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }
        public System.String Value
        {
            get {
                try {
                    return m_impl.getValue();
                }
                catch (Throwable ex) {
                    throw Wrapper.Wrap(ex);
                }
            }
        }
    }
}
