/*
 * Stores one text in several locales: a default string for the invariant locale, plus a Hashtable
 * from Locale to string for every other locale. The get, set and remove methods send the invariant
 * locale to m_default and all other locales to the table. The string overloads first turn a
 * pattern such as "en-US" into a Locale with parseLocale. translate uses closestDefined to pick
 * the nearest locale that has an entry, dropping the variant and then the country, and falls back
 * to the default text. toString and parseLocale convert between a Locale and its dash-separated
 * form.
 */
using System;
namespace com.quavavio.starteam
{
	public class Translations
	{
		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static string EMPTY;
		[com.ms.vjsharp.cor.JavaFlags(26)]
		private static java.util.Locale INVARIANT = new java.util.Locale("", "", "");
		private string m_default;
		/// <summary>
		/// Maps Locale keys to string values, excluding the invariant locale.
		/// </summary>
		private java.util.Hashtable m_values;
		
		public Translations()
		{
			Translations translations = this;
			translations.initFields();
		}
		
		public Translations(string defaultValue)
		{
			Translations translations = this;
			translations.initFields();
			this.setDefault(defaultValue);
		}
		
		public virtual string getDefault()
		{
			return this.m_default;
		}
		
		public virtual void setDefault(string value)
		{
			if (value == null)
			{
				com.quavavio.util.Assert.nullArgument("String", "value");
			}
			this.m_default = value;
		}
		
		public virtual java.util.Locale[] getLocales()
		{
			java.util.Locale[] locales;
			// The array is sized from the table before its keys are enumerated, so the default
			// locale is not among the results.
			int count = this.m_values.size();
			if (count >= 0)
			{
				locales = new java.util.Locale[count];
			}
			else
			{
				throw new java.lang.NegativeArraySizeException();
			}
			java.util.Enumeration enumeration = this.m_values.keys();
			int index = 0;
			while (enumeration.hasMoreElements())
			{
				locales[index++] = (java.util.Locale) enumeration.nextElement();
			}
			return locales;
		}
		
		public virtual string[] getLocaleNames()
		{
			java.util.Locale[] locales = this.getLocales();
			int count = locales.Length;
			string[] names;
			if (count >= 0)
			{
				names = new string[count];
			}
			else
			{
				throw new java.lang.NegativeArraySizeException();
			}
			for (int i = 0; i < locales.Length; i++)
			{
				names[i] = Translations.toString(locales[i]);
			}
			return names;
		}
		
		public virtual void removeLocale(java.util.Locale locale)
		{
			if (locale == null)
			{
				com.quavavio.util.Assert.nullArgument("Locale", "locale");
			}
			// The default text cannot be removed, only replaced through setTranslation.
			if (locale.Equals(Translations.INVARIANT))
			{
				throw new java.lang.IllegalArgumentException(ResIDs.CANNOT_REMOVE_DEFAULT_LOCALE);
			}
			this.m_values.remove(locale);
		}
		
		public virtual void removeLocale(string locale)
		{
			if (locale == null)
			{
				com.quavavio.util.Assert.nullArgument("String", "locale");
			}
			this.removeLocale(Translations.parseLocale(locale));
		}
		
		public virtual string setTranslation(java.util.Locale locale, string value)
		{
			if (locale == null)
			{
				com.quavavio.util.Assert.nullArgument("Locale", "locale");
			}
			if (value == null)
			{
				com.quavavio.util.Assert.nullArgument("String", "value");
			}
			// Setting the invariant locale replaces the default and returns the previous default,
			// which matches Hashtable.put returning the previous value or null.
			if (locale.Equals(Translations.INVARIANT))
			{
				string result = this.getDefault();
				this.m_default = value;
				return result;
			}
			return (string) this.m_values.put(locale, value);
		}
		
		public virtual string setTranslation(string locale, string value)
		{
			if (locale == null)
			{
				com.quavavio.util.Assert.nullArgument("String", "locale");
			}
			if (value == null)
			{
				com.quavavio.util.Assert.nullArgument("String", "value");
			}
			return this.setTranslation(Translations.parseLocale(locale), value);
		}
		
		public virtual string getTranslation(java.util.Locale locale)
		{
			if (locale == null)
			{
				com.quavavio.util.Assert.nullArgument("Locale", "locale");
			}
			if (locale.Equals(Translations.INVARIANT))
			{
				return this.getDefault();
			}
			// Returns null when no exact entry exists; translate is the method that falls back.
			return (string) this.m_values.get(locale);
		}
		
		public virtual string getTranslation(string locale)
		{
			if (locale == null)
			{
				com.quavavio.util.Assert.nullArgument("String", "locale");
			}
			return this.getTranslation(Translations.parseLocale(locale));
		}
		
		public virtual string translate(java.util.Locale locale)
		{
			java.util.Locale closest = this.closestDefined(locale);
			return this.getTranslation(closest);
		}
		
		public virtual java.util.Locale closestDefined(java.util.Locale locale)
		{
			// For en-US-x the lookups are (en, US, x), then (en, US), then (en); if none of them
			// has an entry, the invariant locale is returned, and translate maps that to the
			// default text.
			java.util.Locale candidate = locale;
			if (candidate == null)
			{
				return Translations.INVARIANT;
			}
			string translation = (string) this.m_values.get(candidate);
			if (translation != null)
			{
				return candidate;
			}
			candidate = new java.util.Locale(locale.getLanguage(), locale.getCountry(), "");
			translation = (string) this.m_values.get(candidate);
			if (translation != null)
			{
				return candidate;
			}
			candidate = new java.util.Locale(locale.getLanguage(), "", "");
			translation = (string) this.m_values.get(candidate);
			if (translation != null)
			{
				return candidate;
			}
			return Translations.INVARIANT;
		}
		
		public virtual string translate(string locale)
		{
			if (locale == null)
			{
				// A null pattern gives the default text directly, while parseLocale would also map
				// null to the invariant locale.
				return this.getDefault();
			}
			return this.translate(Translations.parseLocale(locale));
		}
		
		public virtual string translate()
		{
			return this.translate(java.util.Locale.getDefault());
		}
		
		public static string toString(java.util.Locale locale)
		{
			if (locale == null)
			{
				return "";
			}
			string language = locale.getLanguage();
			string country = locale.getCountry();
			string variant = locale.getVariant();
			bool hasLanguage = com.ms.vjsharp.lang.StringImpl.length(language) != 0;
			bool hasCountry = com.ms.vjsharp.lang.StringImpl.length(country) != 0;
			bool hasVariant = com.ms.vjsharp.lang.StringImpl.length(variant) != 0;
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(language);
			// A dash before the country is written whenever a country exists or a variant must
			// follow a language, so language en with variant x gives "en--x" and the empty country
			// slot survives parsing. A variant alone, with no language or country, is dropped.
			if (hasCountry || (hasLanguage && hasVariant))
			{
				stringBuffer.append('-').append(country);
			}
			if (hasVariant && (hasLanguage || hasCountry))
			{
				stringBuffer.append('-').append(variant);
			}
			return stringBuffer.ToString();
		}
		
		public static java.util.Locale parseLocale(string pattern)
		{
			if (pattern == null)
			{
				return Translations.INVARIANT;
			}
			string language = "";
			string country = "";
			string variant = "";
			// Splits on the first two dashes only: "en-US-x-y" gives language en, country US and
			// variant "x-y", and a pattern with no dash is taken as a language alone.
			int firstDash = com.ms.vjsharp.lang.StringImpl.indexOf(pattern, '-');
			if (firstDash == - 1)
			{
				language = pattern;
			}
			else
			{
				language = com.ms.vjsharp.lang.StringImpl.substring(pattern, 0, firstDash);
				int secondDash = com.ms.vjsharp.lang.StringImpl.indexOf(pattern, '-', firstDash + 1);
				if (secondDash == - 1)
				{
					country = com.ms.vjsharp.lang.StringImpl.substring(pattern, firstDash + 1);
				}
				else
				{
					country = com.ms.vjsharp.lang.StringImpl.substring(pattern, firstDash + 1, secondDash);
					variant = com.ms.vjsharp.lang.StringImpl.substring(pattern, secondDash + 1);
				}
			}
			return new java.util.Locale(language, country, variant);
		}
		
		public virtual string toDebugString()
		{
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			string property = java.lang.System.getProperty("line.separator");
			stringBuffer.append(new java.lang.StringBuffer().append(this.getDefault()).append(property).ToString());
			java.util.Locale[] locales = this.getLocales();
			for (int i = 0; i < locales.Length; i++)
			{
				// Each line shows the three locale fields in quotes followed by the stored text,
				// below a first line that holds the default.
				stringBuffer.append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(new java.lang.StringBuffer().append("    [\"").append(locales[i].getLanguage()).ToString()).append("\", \"").ToString()).append(locales[i].getCountry()).ToString()).append("\", \"").ToString()).append(locales[i].getVariant()).ToString()).append("\"]: \"").ToString()).append(this.getTranslation(locales[i])).ToString()).append("\"").ToString());
				stringBuffer.append(property);
			}
			return stringBuffer.ToString();
		}
		
		public override string ToString()
		{
			return this.toDebugString();
		}
		
		public virtual bool isEqualTo(Translations other)
		{
			// other must not be null, since its fields are read directly; the defaults and every
			// locale entry must match.
			if (!this.eq2(other.m_default, this.m_default) || !this.eq2(other.m_values, this.m_values))
				return false;
			return true;
		}
		
		private bool eq2(string a, string b)
		{
			if (a == null)
			{
				if (b == null)
					return true;
				return false;
			}
			else
			{
				if (b == null)
					return false;
				return com.ms.vjsharp.lang.StringImpl.equals(a, b);
			}
		}
		
		private bool eq2(java.util.Hashtable a, java.util.Hashtable b)
		{
			if (a == null)
			{
				if (b == null)
					return true;
				return false;
			}
			else
			{
				if (b == null)
					return false;
				// Equal sizes, plus every key of a mapping to an equal string in b, mean the two
				// tables hold the same entries; a key missing from b yields null and fails against
				// the non-null value in a.
				if (a.size() != b.size())
					return false;
				java.util.Enumeration enumeration = a.keys();
				while (enumeration.hasMoreElements())
				{
					java.util.Locale locale = (java.util.Locale) enumeration.nextElement();
					string b2 = (string) a.get(locale);
					string a2 = (string) b.get(locale);
					if (!this.eq2(a2, b2))
						return false;
				}
				return true;
			}
		}
		
		public virtual Translations copy()
		{
			// The copy gets its own cloned table, so later setTranslation or removeLocale calls on
			// either object do not change the other.
			return new Translations
			{
				m_default = this.m_default,
				m_values = (java.util.Hashtable) this.m_values.clone()
			};
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[com.ms.vjsharp.cor.JavaFlags(32770)]
		private void initFields()
		{
			// The default starts as an empty string rather than null, and the table starts empty.
			this.m_default = "";
			this.m_values = new java.util.Hashtable();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(32772)]
		protected internal virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
