#region Imports
using System;
using com.ms.vjsharp.cor;
#endregion

namespace com.elrevia.starteam.util
{
	// What the platform knows of an encoding name: its Windows code page, and whether text can be
	// read and written in it.
	public partial class Encoding
	{
		static Encoding()
		{
			// The encodings named by the platform and StarTeam properties are known even when the
			// table above lacks them.
			ensure(PLATFORM_PROPERTY);
			ensure(STARTEAM_PROPERTY);
		}

		/// <summary>
		/// The code page of the named encoding, or CODEPAGE_UNKNOWN for null, an unknown name, or
		/// a name of the byte-order-marked "Unicode" family, which has no single code page (the
		/// platform maps those names to UTF-16LE, where Java means UTF-16BE with a mark).
		/// </summary>
		private static int toCodePage(String name)
		{
			if (name == null)
			{
				return CODEPAGE_UNKNOWN;
			}
			String canonical = getCanonicalForm(name);
			if (canonical.Equals("utf-16") || canonical.Equals("unicode") || canonical.Equals("csunicode")
				|| canonical.Equals("ucs-2") || canonical.Equals("iso-10646-ucs-2"))
			{
				return CODEPAGE_UNKNOWN;
			}
			try
			{
				return System.Text.Encoding.GetEncoding(name.Trim()).CodePage;
			}
			catch (ArgumentException)
			{
				return CODEPAGE_UNKNOWN;
			}
			catch (NotSupportedException)
			{
				return CODEPAGE_UNKNOWN;
			}
		}

		/// <summary>
		/// Whether a reader can decode text in the named encoding.
		/// </summary>
		private static bool isReadingSupported(String name)
		{
			if (name == null)
			{
				return false;
			}
			try
			{
				new java.io.InputStreamReader(EMPTY_INPUT, name);
				return true;
			}
			catch (java.io.UnsupportedEncodingException)
			{
				return false;
			}
		}

		/// <summary>
		/// Whether a writer can encode text in the named encoding.
		/// </summary>
		private static bool isWritingSupported(String name)
		{
			if (name == null)
			{
				return false;
			}
			try
			{
				new java.io.OutputStreamWriter(EMPTY_OUTPUT, name);
				return true;
			}
			catch (java.io.UnsupportedEncodingException)
			{
				return false;
			}
		}
	}
}
