/*
 * Holds optional overrides for a path, an end-of-line string and case sensitivity, plus a
 * visibility flag. Each of the three overrides is stored as a value and a separate enabled flag,
 * which the package-internal setters can set in either order. The public getters report an
 * override only when it is both enabled and has a non-null value, and return null otherwise.
 * Visibility has no enabled flag and starts as true.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System;
using System.ComponentModel;

namespace com.quavavio.starteam
{
    /// <java-name>
    /// com/quavavio/starteam/OverrideProperties
    /// </java-name>
    [JavaFlags(32)]
    internal class OverrideProperties
    {
        private string m_path;
        private bool m_pathEnabled;
        private string m_eol;
        private bool m_eolEnabled;
        /// <summary>
        /// Boxed so that null can mean no case-sensitivity value has been set, as distinct from an
        /// explicit false.
        /// </summary>
        private java.lang.Boolean m_caseSensitive;
        private bool m_caseSensitiveEnabled;
        /// <summary>
        /// Unlike the other overrides, visibility has no enabled flag and getVisibleOverride
        /// returns it as is. INIT starts it at true and the setter always stores a new Boolean, so
        /// it is never null.
        /// </summary>
        private java.lang.Boolean m_visible;

        [JavaFlags(0)]
        internal OverrideProperties()
        {
            OverrideProperties thisObject = this;
            INIT();
        }
        
        public virtual bool getHasPathOverride()
        {
            // Both conditions must hold, so a path set while disabled, or enabling with no path,
            // reports no override; for example, setPathOverrideEnabled(true) alone gives false.
            int hasOverride = (((m_pathEnabled && (m_path != null))) ? 1 : 0);
            return (hasOverride != 0);
        }
        
        public virtual string getPathOverride()
        {
            if (getHasPathOverride())
            {
                return m_path;
            }
            return null;
        }
        
        [JavaFlags(0)]
        internal virtual void setPathOverride(string strPath)
        {
            // Stores the value only; getPathOverride keeps returning null until
            // setPathOverrideEnabled(true) is also called.
            m_path = strPath;
        }
        
        [JavaFlags(0)]
        internal virtual void setPathOverrideEnabled(bool bEnabled)
        {
            m_pathEnabled = bEnabled;
        }
        
        public virtual bool getHasEOLOverride()
        {
            // Same rule as the path: the override must be enabled and non-null.
            int hasOverride = (((m_eolEnabled && (m_eol != null))) ? 1 : 0);
            return (hasOverride != 0);
        }
        
        public virtual string getEOLOverride()
        {
            if (getHasEOLOverride())
            {
                return m_eol;
            }
            return null;
        }
        
        [JavaFlags(0)]
        internal virtual void setEOLOverride(string eol)
        {
            m_eol = eol;
        }
        
        [JavaFlags(0)]
        internal virtual void setEOLOverrideEnabled(bool bEnabled)
        {
            m_eolEnabled = bEnabled;
        }
        
        public virtual bool getHasCaseSensitivityOverride()
        {
            // Requires both the enabled flag and a boxed value; before setCaseSensitivityOverride
            // is called the value is null, so enabling alone reports no override.
            int hasOverride = (((m_caseSensitiveEnabled && !(m_caseSensitive == null))) ? 1 : 0);
            return (hasOverride != 0);
        }
        
        public virtual java.lang.Boolean getCaseSensitivityOverride()
        {
            // Returns the boxed value or null, so a caller can't tell a disabled override from an
            // unset one.
            if (getHasCaseSensitivityOverride())
            {
                return m_caseSensitive;
            }
            return null;
        }
        
        [JavaFlags(0)]
        internal virtual void setCaseSensitivityOverride(bool bCaseSensitive)
        {
            // Wrapping the flag in a new Boolean makes the value non-null, which is what the
            // has-check tests for.
            m_caseSensitive = new java.lang.Boolean(bCaseSensitive);
        }
        
        [JavaFlags(0)]
        internal virtual void setCaseSensitivityOverrideEnabled(bool bEnabled)
        {
            m_caseSensitiveEnabled = bEnabled;
        }
        
        public virtual java.lang.Boolean getVisibleOverride()
        {
            return m_visible;
        }
        
        [JavaFlags(0)]
        internal virtual void setVisibleOverride(bool bVisible)
        {
            m_visible = new java.lang.Boolean(bVisible);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [JavaFlags(32770)]
        private void INIT()
        {
            // Starts with every gated override absent and disabled.
            m_path = null;
            m_pathEnabled = false;
            m_eol = null;
            m_eolEnabled = false;
            m_caseSensitive = null;
            m_caseSensitiveEnabled = false;
            m_visible = new java.lang.Boolean(true);
        }
        
        [JavaFlags(32772)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        protected internal virtual Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(32769)]
        public override String ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
