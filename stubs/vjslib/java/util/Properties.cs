// Stand-in for the `vjslib` runtime's java.util.Properties: a string table with defaults, read and written in Java's .properties form.
using System.Text;

namespace java.util
{
	public class Properties : Hashtable
	{
		protected Properties defaults;

		public Properties()
		{
		}

		/// <summary>The string value of key here or in the defaults, or null.</summary>
		public virtual string getProperty(string key)
		{
			string value = get(key) as string;
			return value == null && defaults != null ? defaults.getProperty(key) : value;
		}

		public virtual string getProperty(string key, string defaultValue)
		{
			return getProperty(key) ?? defaultValue;
		}

		public virtual object setProperty(string key, string value)
		{
			return put(key, value);
		}

		/// <summary>The keys here and in the defaults.</summary>
		public virtual Enumeration propertyNames()
		{
			Hashtable all = new Hashtable();
			collect(all);
			return all.keys();
		}

		private void collect(Hashtable all)
		{
			if (defaults != null)
				defaults.collect(all);
			for (Enumeration e = keys(); e.hasMoreElements();)
			{
				object key = e.nextElement();
				all.put(key, get(key));
			}
		}

		/// <summary>Reads key=value (or key:value, key value) lines in ISO-8859-1 with \ escapes, \uXXXX and continued lines; # and ! start comments.</summary>
		public virtual void load(java.io.InputStream inStream)
		{
			lock (this)
			{
				StringBuilder text = new StringBuilder();
				int b;
				while ((b = inStream.read()) != -1)
					text.Append((char)b);
				string[] lines = text.ToString().Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
				for (int i = 0; i < lines.Length; i++)
				{
					string line = lines[i].TrimStart(' ', '\t', '\f');
					if (line.Length == 0 || line[0] == '#' || line[0] == '!')
						continue;
					// Join continuation lines (an odd number of trailing backslashes).
					while (endsWithContinuation(line) && i + 1 < lines.Length)
						line = line.Substring(0, line.Length - 1) + lines[++i].TrimStart(' ', '\t', '\f');
					if (endsWithContinuation(line))
						line = line.Substring(0, line.Length - 1);
					int pos = 0;
					while (pos < line.Length && "=: \t\f".IndexOf(line[pos]) < 0)
					{
						if (line[pos] == '\\')
							pos++;
						pos++;
					}
					string key = unescape(line.Substring(0, global::System.Math.Min(pos, line.Length)));
					while (pos < line.Length && " \t\f".IndexOf(line[pos]) >= 0)
						pos++;
					if (pos < line.Length && (line[pos] == '=' || line[pos] == ':'))
						pos++;
					while (pos < line.Length && " \t\f".IndexOf(line[pos]) >= 0)
						pos++;
					put(key, unescape(pos < line.Length ? line.Substring(pos) : ""));
				}
			}
		}

		private static bool endsWithContinuation(string line)
		{
			int n = 0;
			for (int i = line.Length - 1; i >= 0 && line[i] == '\\'; i--)
				n++;
			return n % 2 == 1;
		}

		private static string unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c != '\\' || i + 1 >= s.Length)
				{
					sb.Append(c);
					continue;
				}
				c = s[++i];
				switch (c)
				{
					case 't': sb.Append('\t'); break;
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 'f': sb.Append('\f'); break;
					case 'u':
						if (i + 4 < s.Length)
						{
							sb.Append((char)global::System.Convert.ToInt32(s.Substring(i + 1, 4), 16));
							i += 4;
						}
						break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		private static string escape(string s, bool isKey)
		{
			StringBuilder sb = new StringBuilder(s.Length * 2);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '\t': sb.Append("\\t"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\f': sb.Append("\\f"); break;
					case '=': case ':': case '#': case '!': sb.Append('\\').Append(c); break;
					case ' ':
						if (isKey || i == 0)
							sb.Append('\\');
						sb.Append(' ');
						break;
					default:
						if (c < 0x20 || c > 0x7e)
							sb.Append("\\u").Append(((int)c).ToString("X4"));
						else
							sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}

		/// <summary>Writes the table (not the defaults) in ISO-8859-1, after a # header line and a # date line.</summary>
		public virtual void store(java.io.OutputStream @out, string header)
		{
			lock (this)
			{
				StringBuilder sb = new StringBuilder();
				if (header != null)
					sb.Append('#').Append(header).Append('\n');
				sb.Append('#').Append(new Date().ToString()).Append('\n');
				for (Enumeration e = keys(); e.hasMoreElements();)
				{
					string key = (string)e.nextElement();
					sb.Append(escape(key, true)).Append('=').Append(escape((string)get(key), false)).Append('\n');
				}
				string text = sb.ToString();
				sbyte[] bytes = new sbyte[text.Length];
				for (int i = 0; i < text.Length; i++)
					bytes[i] = unchecked((sbyte)text[i]);
				@out.write(bytes, 0, bytes.Length);
				@out.flush();
			}
		}

		public virtual void save(java.io.OutputStream @out, string header)
		{
			try
			{
				store(@out, header);
			}
			catch (java.io.IOException)
			{
			}
		}

		/// <summary>Prints key=value lines, values cut to 40 characters, as Java's list does.</summary>
		public virtual void list(java.io.PrintStream @out)
		{
			@out.println("-- listing properties --");
			Hashtable all = new Hashtable();
			collect(all);
			for (Enumeration e = all.keys(); e.hasMoreElements();)
			{
				string key = (string)e.nextElement();
				string value = (string)all.get(key);
				if (value.Length > 40)
					value = value.Substring(0, 37) + "...";
				@out.println(key + "=" + value);
			}
		}
	}
}
