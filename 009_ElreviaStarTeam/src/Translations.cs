/*
 * Wraps the library's Translations object, which holds a default string plus values keyed by
 * locale, behind a .NET class. Locales are accepted either as name strings or as CultureInfo; each
 * CultureInfo is passed through LocaleAdapter and cast to java.util.Locale, and locales coming
 * back are adapted and cast to CultureInfo the same way. The static constructor makes sure
 * SDKWrapper.Init has run before the type is used. Equals and GetHashCode defer to the library
 * object, so two wrappers around the same or equal library objects count as equal. Library
 * exceptions are rethrown through Wrapper.Wrap.
 */
using System;
using System.Globalization;
using Elrevia.StarTeam;
using Elrevia.StarTeam.Util.JSharp;
using com.quavavio.starteam;
using Elrevia.StarTeam.Util;
namespace Elrevia.StarTeam
{
    ////
    //  Wrapper for class com.quavavio.starteam.Translations
    //
    //  Translations class which is used for all the localizable elements in StarTeam.
    ////
    public class Translations : Elrevia.StarTeam.Util.JSharp.IWrapper
    {
        /// <summary>
        /// Runs once before the first use of the class, so SDKWrapper.Init has been called before
        /// any library Translations below is created.
        /// </summary>
        static Translations()
        {
            SDKWrapper.Init();
        }

#line 53 "SDKWrap.jsl"
        /// <summary>
        /// Explicit interface implementation: the library object is reachable only through
        /// IWrapper, not through the class's public members.
        /// </summary>
        object Elrevia.StarTeam.Util.JSharp.IWrapper.Unwrap()
        {
            return m_impl;
        }

#line 57 "SDKWrap.jsl"
        /// <summary>
        /// The text comes from the library object's own ToString.
        /// </summary>
        public override System.String ToString()
        {
            return m_impl.ToString();
        }

#line 62 "SDKWrap.jsl"
        /// <summary>
        /// True only for another Translations wrapper whose library object equals this one by the
        /// library's Equals. A null or non-Translations argument fails the as-cast and gives false.
        /// Example: two wrappers made by Wrap around one library object are equal.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            Translations tObj = obj as Translations;
            return (tObj != null) &&
                ((System.Object) m_impl).Equals((com.quavavio.starteam.Translations) tObj);
        }

        /// <summary>
        /// Uses the implicit operator to get the library object and returns its hash, which keeps
        /// hashing consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ((com.quavavio.starteam.Translations) this).GetHashCode();
        }

        public static implicit operator com.quavavio.starteam.Translations  (Translations arg)
        {
            return arg != null ? arg.m_impl : null;
        }

        private com.quavavio.starteam.Translations m_impl = null;

        /// <summary>
        /// Unlike Wrap, this constructor stores whatever it receives, null included.
        /// </summary>
        public Translations(com.quavavio.starteam.Translations impl)
#line 84 "SDKWrap.jsl"
        {
            this.m_impl = impl;
        }

        public static Translations Wrap(com.quavavio.starteam.Translations impl)
#line 88 "SDKWrap.jsl"
        {
            return impl != null ? new Translations(impl) : null;
        }
#line 104 "SDKWrap.jsl"
        /// <summary>
        /// Starts from an empty library Translations made by its no-argument constructor.
        /// </summary>
        public Translations()
#line 104 "SDKWrap.jsl"
        {
            this.m_impl = new com.quavavio.starteam.Translations();
        }
#line 114 "SDKWrap.jsl"
        /// <summary>
        /// Convert.ToString on a string returns the same string, null included, so defaultValue
        /// reaches the library unchanged.
        /// </summary>
        public Translations(System.String defaultValue)
#line 114 "SDKWrap.jsl"
        {
            this.m_impl = new com.quavavio.starteam.Translations(System.Convert.ToString(defaultValue));
        }
#line 123 "SDKWrap.jsl"
        /// <summary>
        /// Wraps the library's copy; a null copy becomes a null result through Wrap.
        /// </summary>
        public virtual Translations Copy()
#line 123 "SDKWrap.jsl"
        {
            try {
#line 127 "SDKWrap.jsl"
                return Translations.Wrap(m_impl.copy());
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 134 "SDKWrap.jsl"
        /// <summary>
        /// A comparison done by the library and separate from Equals; other is converted through
        /// the implicit operator, so null arrives as null.
        /// </summary>
        public virtual bool IsEqualTo(Translations other)
        {
            try {
#line 138 "SDKWrap.jsl"
                return m_impl.isEqualTo((com.quavavio.starteam.Translations) other);
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 145 "SDKWrap.jsl"
        public virtual System.String ToDebugString()
#line 145 "SDKWrap.jsl"
        {
            try {
#line 149 "SDKWrap.jsl"
                return m_impl.toDebugString();
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 157 "SDKWrap.jsl"
        /// <summary>
        /// Three Translate overloads take no locale, a locale name, or a CultureInfo; which value
        /// is chosen is left to the library.
        /// </summary>
        public virtual System.String Translate()
#line 157 "SDKWrap.jsl"
        {
            try {
#line 161 "SDKWrap.jsl"
                return m_impl.translate();
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 169 "SDKWrap.jsl"
        public virtual System.String Translate(System.String locale)
#line 169 "SDKWrap.jsl"
        {
            try {
#line 173 "SDKWrap.jsl"
                return m_impl.translate(System.Convert.ToString(locale));
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 180 "SDKWrap.jsl"
        /// <summary>
        /// Round trip: the CultureInfo is adapted into a java.util.Locale, the library returns a
        /// locale, and that result is adapted back and cast to CultureInfo.
        /// </summary>
        public virtual System.Globalization.CultureInfo ClosestDefined(System.Globalization.CultureInfo locale)
#line 180 "SDKWrap.jsl"
        {
            try {
#line 184 "SDKWrap.jsl"
                return (System.Globalization.CultureInfo) new Elrevia.StarTeam.Util.JSharp.LocaleAdapter(m_impl.closestDefined((java.util.Locale) new Elrevia.StarTeam.Util.JSharp.LocaleAdapter(locale)));
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 192 "SDKWrap.jsl"
        public virtual System.String Translate(System.Globalization.CultureInfo locale)
#line 192 "SDKWrap.jsl"
        {
            try {
#line 196 "SDKWrap.jsl"
                return m_impl.translate((java.util.Locale) new Elrevia.StarTeam.Util.JSharp.LocaleAdapter(locale));
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 203 "SDKWrap.jsl"
        public virtual System.String GetTranslation(System.String locale)
#line 203 "SDKWrap.jsl"
        {
            try {
#line 207 "SDKWrap.jsl"
                return m_impl.getTranslation(System.Convert.ToString(locale));
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 214 "SDKWrap.jsl"
        public virtual System.String GetTranslation(System.Globalization.CultureInfo locale)
#line 214 "SDKWrap.jsl"
        {
            try {
#line 218 "SDKWrap.jsl"
                return m_impl.getTranslation((java.util.Locale) new Elrevia.StarTeam.Util.JSharp.LocaleAdapter(locale));
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 225 "SDKWrap.jsl"
        /// <summary>
        /// Returns whatever string the library's setTranslation returns; the locale can be a name
        /// here or a CultureInfo in the overload below.
        /// </summary>
        public virtual System.String SetTranslation(System.String locale, System.String value)
#line 225 "SDKWrap.jsl"
        {
            try {
#line 229 "SDKWrap.jsl"
                return m_impl.setTranslation(System.Convert.ToString(locale), System.Convert.ToString(value));
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 236 "SDKWrap.jsl"
        public virtual System.String SetTranslation(System.Globalization.CultureInfo locale, System.String value)
#line 236 "SDKWrap.jsl"
        {
            try {
#line 240 "SDKWrap.jsl"
                return m_impl.setTranslation((java.util.Locale) new Elrevia.StarTeam.Util.JSharp.LocaleAdapter(locale), System.Convert.ToString(value));
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 247 "SDKWrap.jsl"
        /// <summary>
        /// Removes a locale by name; the next overload removes one given as CultureInfo.
        /// </summary>
        public virtual void RemoveLocale(System.String locale)
#line 247 "SDKWrap.jsl"
        {
            try {
#line 251 "SDKWrap.jsl"
                m_impl.removeLocale(System.Convert.ToString(locale));
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 258 "SDKWrap.jsl"
        public virtual void RemoveLocale(System.Globalization.CultureInfo locale)
#line 258 "SDKWrap.jsl"
        {
            try {
#line 262 "SDKWrap.jsl"
                m_impl.removeLocale((java.util.Locale) new Elrevia.StarTeam.Util.JSharp.LocaleAdapter(locale));
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 270 "SDKWrap.jsl"
        /// <summary>
        /// Static helper that turns a CultureInfo into the library's locale string; ParseLocale
        /// converts a string back into a CultureInfo.
        /// </summary>
        public static System.String ToString(System.Globalization.CultureInfo locale)
#line 270 "SDKWrap.jsl"
        {
            try {
#line 274 "SDKWrap.jsl"
                return com.quavavio.starteam.Translations.toString((java.util.Locale) new Elrevia.StarTeam.Util.JSharp.LocaleAdapter(locale));
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 286 "SDKWrap.jsl"
        public static System.Globalization.CultureInfo ParseLocale(System.String pattern)
#line 286 "SDKWrap.jsl"
        {
            try {
#line 290 "SDKWrap.jsl"
                return (System.Globalization.CultureInfo) new Elrevia.StarTeam.Util.JSharp.LocaleAdapter(com.quavavio.starteam.Translations.parseLocale(System.Convert.ToString(pattern)));
            }
            catch (java.lang.Throwable jsex) {
                throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
            }
        }
#line 296 "SDKWrap.jsl"
        /// <summary>
        /// The setter passes the value through Convert.ToString, which leaves a string unchanged.
        /// </summary>
        public System.String Default {
#line 296 "SDKWrap.jsl"
            get {
                try {
#line 300 "SDKWrap.jsl"
                    return m_impl.getDefault();
                }
                catch (java.lang.Throwable jsex) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
#line 307 "SDKWrap.jsl"
            set {
                try {
#line 311 "SDKWrap.jsl"
                    m_impl.setDefault(System.Convert.ToString(value));
                }
                catch (java.lang.Throwable jsex) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 317 "SDKWrap.jsl"
        /// <summary>
        /// The library's locale collection is wrapped in CultureInfoCollection, whereas LocaleNames
        /// returns the library's string array directly.
        /// </summary>
        public CultureInfoCollection Locales {
#line 317 "SDKWrap.jsl"
            get {
                try {
#line 322 "SDKWrap.jsl"
                    return CultureInfoCollection.Wrap(m_impl.getLocales());
                }
                catch (java.lang.Throwable jsex) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
#line 328 "SDKWrap.jsl"
        public System.String[] LocaleNames {
#line 328 "SDKWrap.jsl"
            get {
                try {
#line 333 "SDKWrap.jsl"
                    return m_impl.getLocaleNames();
                }
                catch (java.lang.Throwable jsex) {
                    throw Elrevia.StarTeam.Util.JSharp.Wrapper.Wrap(jsex);
                }
            }
        }
    }
}
