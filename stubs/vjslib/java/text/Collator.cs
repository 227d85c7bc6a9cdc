// Stand-in for the `vjslib` runtime's java.text.Collator, over System.Globalization.CompareInfo.
using System.Globalization;

namespace java.text
{
	/// <summary>Locale-sensitive string order. PRIMARY ignores case and accents, SECONDARY ignores case, TERTIARY and IDENTICAL tell all apart.</summary>
	public class Collator
	{
		public const int PRIMARY = 0;
		public const int SECONDARY = 1;
		public const int TERTIARY = 2;
		public const int IDENTICAL = 3;
		public const int NO_DECOMPOSITION = 0;
		public const int CANONICAL_DECOMPOSITION = 1;
		public const int FULL_DECOMPOSITION = 2;

		private readonly CompareInfo compareInfo;
		private int strength = TERTIARY;
		private int decomposition = CANONICAL_DECOMPOSITION;

		protected Collator(CultureInfo culture)
		{
			compareInfo = culture.CompareInfo;
		}

		public static Collator getInstance(java.util.Locale desiredLocale)
		{
			return new Collator(desiredLocale.toCulture());
		}

		public virtual void setStrength(int newStrength)
		{
			if (newStrength < PRIMARY || newStrength > IDENTICAL)
				throw new java.lang.IllegalArgumentException("Incorrect comparison level.");
			strength = newStrength;
		}

		public virtual void setDecomposition(int decompositionMode)
		{
			if (decompositionMode < NO_DECOMPOSITION || decompositionMode > FULL_DECOMPOSITION)
				throw new java.lang.IllegalArgumentException("Wrong decomposition mode.");
			decomposition = decompositionMode;
		}

		private CompareOptions options()
		{
			switch (strength)
			{
				case PRIMARY: return CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth;
				case SECONDARY: return CompareOptions.IgnoreCase | CompareOptions.IgnoreKanaType | CompareOptions.IgnoreWidth;
				default: return CompareOptions.None;
			}
		}

		/// <summary>Negative, zero or positive as source sorts before, with or after target.</summary>
		public virtual int compare(string source, string target)
		{
			int r = compareInfo.Compare(source, target, options());
			if (r == 0 && strength == IDENTICAL)
				r = string.CompareOrdinal(source, target);
			return r < 0 ? -1 : (r > 0 ? 1 : 0);
		}

		/// <summary>A key that is the same for two strings whenever compare finds them equal.</summary>
		public virtual CollationKey getCollationKey(string source)
		{
			return new CollationKey(compareInfo.GetSortKey(source, options()).KeyData);
		}

		public virtual bool equals(string source, string target)
		{
			return compare(source, target) == 0;
		}
	}
}
