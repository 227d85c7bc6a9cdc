// Part of the stand-in for the `vjslib` runtime's java.io: Java encoding names onto System.Text.Encoding.
using System;
using System.Text;

namespace java.io
{
	internal static class Charsets
	{
		/// <summary>A real sbyte[] (Java's byte[]) copy of .NET bytes, so that Array.Copy accepts it later.</summary>
		internal static sbyte[] signed(byte[] bytes)
		{
			sbyte[] result = new sbyte[bytes.Length];
			Buffer.BlockCopy(bytes, 0, result, 0, bytes.Length);
			return result;
		}

		/// <summary>The platform's default encoding, used where no encoding is named.</summary>
		internal static Encoding getDefault()
		{
			return Encoding.Default;
		}

		/// <summary>
		/// Java's names ("8859_1", "ISO8859_1", "UTF8", "UTF-8", "Cp1252", "ASCII", "UnicodeBig", ...)
		/// and the IANA names. Bad input decodes to U+FFFD and unmappable characters encode to '?', as in Java.
		/// </summary>
		internal static Encoding forName(string name)
		{
			if (name == null)
				throw new java.lang.NullPointerException("charsetName");
			string key = name.Trim().ToUpperInvariant().Replace("-", "").Replace("_", "");
			int n, codePage = 0;
			if (key == "UTF8")
				codePage = 65001;
			else if (key == "UTF16" || key == "UTF16BE" || key == "UNICODEBIG" || key == "UNICODEBIGUNMARKED")
				codePage = 1201;
			else if (key == "UTF16LE" || key == "UNICODELITTLE" || key == "UNICODELITTLEUNMARKED")
				codePage = 1200;
			else if (key == "ASCII" || key == "USASCII")
				codePage = 20127;
			else if (key.StartsWith("ISO8859", StringComparison.Ordinal) && int.TryParse(key.Substring(7), out n))
				codePage = 28590 + n;
			else if (key.StartsWith("8859", StringComparison.Ordinal) && int.TryParse(key.Substring(4), out n))
				codePage = 28590 + n;
			else if (key.StartsWith("CP", StringComparison.Ordinal) && int.TryParse(key.Substring(2), out n))
				codePage = n;
			else if (key.StartsWith("MS", StringComparison.Ordinal) && int.TryParse(key.Substring(2), out n))
				codePage = n;
			else if (key == "SJIS" || key == "SHIFTJIS")
				codePage = 932;
			else if (key == "GBK")
				codePage = 936;
			else if (key == "BIG5")
				codePage = 950;
			else if (key == "EUCJP")
				codePage = 51932;
			else if (key == "EUCKR")
				codePage = 51949;
			else if (key == "KOI8R")
				codePage = 20866;
			try
			{
				EncoderFallback encoderFallback = new EncoderReplacementFallback("?");
				DecoderFallback decoderFallback = new DecoderReplacementFallback("\uFFFD");
				return codePage != 0
					? Encoding.GetEncoding(codePage, encoderFallback, decoderFallback)
					: Encoding.GetEncoding(name.Trim(), encoderFallback, decoderFallback);
			}
			catch (ArgumentException)
			{
				throw new UnsupportedEncodingException(name);
			}
			catch (NotSupportedException)
			{
				throw new UnsupportedEncodingException(name);
			}
		}

		/// <summary>The historical Java name of an encoding, as OutputStreamWriter.getEncoding gives it.</summary>
		internal static string javaName(Encoding encoding)
		{
			int cp = encoding.CodePage;
			switch (cp)
			{
				case 65001: return "UTF8";
				case 1200: return "UnicodeLittleUnmarked";
				case 1201: return "UnicodeBigUnmarked";
				case 20127: return "ASCII";
				case 932: return "MS932";
				case 936: return "GBK";
				case 950: return "Big5";
				case 51932: return "EUC_JP";
				case 51949: return "EUC_KR";
				case 20866: return "KOI8_R";
			}
			if (cp > 28590 && cp < 28606)
				return "ISO8859_" + (cp - 28590);
			return "Cp" + cp;
		}
	}
}
