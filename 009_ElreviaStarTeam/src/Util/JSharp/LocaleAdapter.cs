using System;
using System.Globalization;

namespace Elrevia.StarTeam.Util.JSharp {

    /// <summary>
    /// Converts between the library's java.util.Locale and a .NET CultureInfo. The language and
    /// country carry over ("de" + "AT" is the culture "de-AT"); the invariant culture is the empty
    /// locale. A locale whose culture .NET does not know becomes the culture of its language alone,
    /// or the invariant culture.
    /// </summary>
    public class LocaleAdapter {

        private java.util.Locale m_in = null;
        private CultureInfo m_out = null;

        public LocaleAdapter(java.util.Locale impl) {
            m_in = impl;
            if(impl != null) {
                m_out = ToCulture(impl);
            }
        }
        public LocaleAdapter(CultureInfo impl) {
            m_out = impl;
            if(impl != null) {
                string name = impl.Name;
                if(name.Length == 0) {
                    m_in = new java.util.Locale("", "", "");
                }
                else {
                    string[] parts = name.Split('-');
                    string country = (parts.Length > 1) ? parts[parts.Length - 1] : "";
                    m_in = new java.util.Locale(impl.TwoLetterISOLanguageName, country.ToUpper(CultureInfo.InvariantCulture));
                }
            }
        }

        private static CultureInfo ToCulture(java.util.Locale locale) {
            string language = locale.getLanguage();
            string country = locale.getCountry();
            if(language == null || language.Length == 0) {
                return CultureInfo.InvariantCulture;
            }
            try {
                if(country != null && country.Length > 0) {
                    return CultureInfo.GetCultureInfo(language + "-" + country);
                }
            }
            catch(ArgumentException) {
            }
            try {
                return CultureInfo.GetCultureInfo(language);
            }
            catch(ArgumentException) {
                return CultureInfo.InvariantCulture;
            }
        }

        public static implicit operator java.util.Locale(LocaleAdapter arg) {
            return (arg != null) ? arg.m_in : null;
        }
        public static implicit operator CultureInfo(LocaleAdapter arg) {
            return (arg != null) ? arg.m_out : null;
        }
    }
}
