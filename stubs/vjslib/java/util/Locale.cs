// Stand-in for the `vjslib` runtime's java.util.Locale: language, country and variant codes, the default from the current culture.
using System.Globalization;

namespace java.util
{
	public sealed class Locale : java.lang.Cloneable
	{
		public static readonly Locale US = new Locale("en", "US");

		private static Locale defaultLocale;

		private readonly string language;
		private readonly string country;
		private readonly string variant;

		/// <summary>The language is kept in lower case and the country in upper case, as Java does.</summary>
		public Locale(string language, string country, string variant)
		{
			if (language == null || country == null || variant == null)
				throw new java.lang.NullPointerException();
			this.language = language.ToLowerInvariant();
			this.country = country.ToUpperInvariant();
			this.variant = variant;
		}

		public Locale(string language, string country) : this(language, country, "")
		{
		}

		/// <summary>The locale set with setDefault, else the one of the thread's current culture.</summary>
		public static Locale getDefault()
		{
			Locale l = defaultLocale;
			if (l != null)
				return l;
			CultureInfo culture = CultureInfo.CurrentCulture;
			string name = culture.Name;
			if (name.Length == 0)
				return new Locale("en", "US");
			string[] parts = name.Split('-');
			string lang = parts[0];
			string ctry = "";
			for (int i = 1; i < parts.Length; i++)
				if (parts[i].Length == 2)
					ctry = parts[i];
			return new Locale(lang, ctry);
		}

		public string getLanguage()
		{
			return language;
		}

		public string getCountry()
		{
			return country;
		}

		public string getVariant()
		{
			return variant;
		}

		/// <summary>The matching .NET culture, or the invariant one.</summary>
		internal CultureInfo toCulture()
		{
			try
			{
				return CultureInfo.GetCultureInfo(country.Length > 0 ? language + "-" + country : language);
			}
			catch (CultureNotFoundException)
			{
				try
				{
					return CultureInfo.GetCultureInfo(language);
				}
				catch (CultureNotFoundException)
				{
					return CultureInfo.InvariantCulture;
				}
			}
		}

		/// <summary>"en_US", "en", "_US", "en_US_WIN" as Java writes them.</summary>
		public override string ToString()
		{
			bool l = language.Length != 0, c = country.Length != 0, v = variant.Length != 0;
			string result = language;
			if (c || (l && v))
				result += "_" + country;
			if (v && (l || c))
				result += "_" + variant;
			return result;
		}

		public override bool Equals(object obj)
		{
			Locale other = obj as Locale;
			return other != null && other.language == language && other.country == country && other.variant == variant;
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}
	}
}
