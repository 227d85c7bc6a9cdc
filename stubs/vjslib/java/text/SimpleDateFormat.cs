// Stand-in for the `vjslib` runtime's java.text.SimpleDateFormat: Java date patterns written with .NET's formatter.
using System.Globalization;
using System.Text;

namespace java.text
{
	public class SimpleDateFormat : DateFormat
	{
		private readonly string javaPattern;

		public SimpleDateFormat(string pattern) : this(pattern, CultureInfo.CurrentCulture)
		{
		}

		private SimpleDateFormat(string pattern, CultureInfo culture) : base(toNetPattern(pattern), culture)
		{
			javaPattern = pattern;
		}

		/// <summary>
		/// Java letters to .NET ones: y M d H h m s S E a z Z keep their meaning; quoted text stays
		/// literal ('' is a quote); any other character is written as it is.
		/// </summary>
		private static string toNetPattern(string p)
		{
			StringBuilder sb = new StringBuilder();
			int i = 0;
			while (i < p.Length)
			{
				char c = p[i];
				if (c == '\'')
				{
					if (i + 1 < p.Length && p[i + 1] == '\'')
					{
						sb.Append("\\'");
						i += 2;
						continue;
					}
					int end = p.IndexOf('\'', i + 1);
					if (end < 0)
						end = p.Length;
					string literal = p.Substring(i + 1, end - i - 1);
					foreach (char l in literal)
						sb.Append('\\').Append(l);
					i = end + 1;
					continue;
				}
				if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))
				{
					int n = 1;
					while (i + n < p.Length && p[i + n] == c)
						n++;
					sb.Append(letter(c, n));
					i += n;
					continue;
				}
				sb.Append('\\').Append(c);
				i++;
			}
			return sb.ToString();
		}

		private static string letter(char c, int n)
		{
			switch (c)
			{
				case 'y': return n == 2 ? "yy" : "yyyy";
				case 'M': return n >= 4 ? "MMMM" : n == 3 ? "MMM" : n == 2 ? "MM" : "%M";
				case 'd': return n >= 2 ? "dd" : "%d";
				case 'H': return n >= 2 ? "HH" : "%H";
				case 'h': return n >= 2 ? "hh" : "%h";
				case 'm': return n >= 2 ? "mm" : "%m";
				case 's': return n >= 2 ? "ss" : "%s";
				case 'S': return new string('f', global::System.Math.Min(n, 7));
				case 'E': return n >= 4 ? "dddd" : "ddd";
				case 'a': return "tt";
				case 'z': return "zzz";
				case 'Z': return "zzz";
				case 'G': return "gg";
				default: return new string(c, n);
			}
		}
	}
}
