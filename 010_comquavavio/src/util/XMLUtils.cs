/*
 * Escapes text for XML output and checks whether a file starts with an XML declaration. The
 * escaping methods replace &, <, >, " and ' with entity references, and the attribute variant also
 * writes control characters, U+FFFE and U+FFFF as hex character references. isXML reads one byte
 * to choose an expected header, and testFor then matches the rest of it.
 */
using System;
using java.io;
using java.lang;
namespace com.quavavio.util
{
	
	public class XMLUtils
	{
		[Obsolete()]
		public XMLUtils()
		{
		}
		/// <summary>
		/// Appends rawText to the buffer with each of the five special characters replaced by its
		/// entity; for example a&lt;b becomes a&amp;lt;b.
		/// </summary>
		public static void  writeEscaped(System.String rawText, StringBuffer out_Renamed)
		{
			int limit = rawText.Length;
			for (int i = 0; i < limit; i++)
			{
				char ch = rawText[i];
				switch (ch)
				{
					
					case (char) ('"'): 
						out_Renamed.append("&quot;");
						break;
					
					case (char) ('\''): 
						out_Renamed.append("&apos;");
						break;
					
					case (char) ('>'): 
						out_Renamed.append("&gt;");
						break;
					
					case (char) ('<'): 
						out_Renamed.append("&lt;");
						break;
					
					case (char) ('&'): 
						out_Renamed.append("&amp;");
						break;
					
					default: 
						out_Renamed.append(ch);
						break;
					
				}
			}
		}
		
		[Obsolete()]
		public static void  writeEscaped(System.String rawText, BufferedWriter out_Renamed)
		{
			// Passes straight through to the Writer overload, which does the escaping.
			writeEscaped(rawText, (Writer) out_Renamed);
		}
		
		public static void  writeEscaped(System.String rawText, Writer out_Renamed)
		{
			int limit = rawText.Length;
			for (int i = 0; i < limit; i++)
			{
				char ch = rawText[i];
				switch (ch)
				{
					
					case (char) ('"'): 
						out_Renamed.write("&quot;");
						break;
					
					case (char) ('\''): 
						out_Renamed.write("&apos;");
						break;
					
					case (char) ('>'): 
						out_Renamed.write("&gt;");
						break;
					
					case (char) ('<'): 
						out_Renamed.write("&lt;");
						break;
					
					case (char) ('&'): 
						out_Renamed.write("&amp;");
						break;
					
					default: 
						out_Renamed.write((System.Int32) ch);
						break;
					
				}
			}
		}
		
		/// <summary>
		/// Returns rawText itself when it holds none of the five special characters, so no new
		/// string is built; otherwise it builds an escaped copy.
		/// </summary>
		public static System.String escape(System.String rawText)
		{
			int limit = rawText.Length;
			
			bool hasBadChars = false;
			for (int i = 0; i < limit; i++)
			{
				char ch = rawText[i];
				switch (ch)
				{
					
					case (char) ('"'): 
					case (char) ('\''): 
					case (char) ('>'): 
					case (char) ('<'): 
					case (char) ('&'): 
						hasBadChars = true;
						// Setting i to limit ends the scan at the first special character found.
						i = limit;
						break;
					
					default: 
						break;
					
				}
			}
			if (!hasBadChars)
			{
				return rawText;
			}
			
			StringBuffer result = new StringBuffer(limit);
			for (int i = 0; i < limit; i++)
			{
				char ch = rawText[i];
				switch (ch)
				{
					
					case (char) ('"'): 
						result.append("&quot;");
						break;
					
					case (char) ('\''): 
						result.append("&apos;");
						break;
					
					case (char) ('>'): 
						result.append("&gt;");
						break;
					
					case (char) ('<'): 
						result.append("&lt;");
						break;
					
					case (char) ('&'): 
						result.append("&amp;");
						break;
					
					default: 
						result.append(ch);
						break;
					
				}
			}
			return result.ToString();
		}
		
		/// <summary>
		/// Unlike writeEscaped, this also escapes characters below 32 and the two values U+FFFE and
		/// U+FFFF as hex character references; for example a tab (9) becomes &amp;#x9; and a
		/// newline (10) becomes &amp;#xa;.
		/// </summary>
		public static void  writeEscapedAttributeValue(System.String rawText, Writer out_Renamed)
		{
			int limit = rawText.Length;
			for (int i = 0; i < limit; i++)
			{
				char ch = rawText[i];
				switch (ch)
				{
					
					case (char) ('<'): 
						out_Renamed.write("&lt;");
						break;
					
					case (char) ('>'): 
						out_Renamed.write("&gt;");
						break;
					
					case (char) ('\''): 
						out_Renamed.write("&apos;");
						break;
					
					case (char) ('&'): 
						out_Renamed.write("&amp;");
						break;
					
					case (char) ('"'): 
						out_Renamed.write("&quot;");
						break;
					
					case (char) (0xfffe): 
						out_Renamed.write("&#xfffe;");
						break;
					
					case (char) (0xffff): 
						out_Renamed.write("&#xffff;");
						break;
					
					default: 
						if (ch < 32)
						{
							// Convert.ToString with base 16 gives lowercase hex digits without
							// leading zeros, so 31 is written as &#x1f;.
							out_Renamed.write("&#x" + System.Convert.ToString((System.Int32) ch, 16) + ";");
						}
						else
						{
							out_Renamed.write((System.Int32) ch);
						}
						break;
					
				}
			}
		}
		
		/// <summary>
		/// Returns true only when the file exists, is not a directory and its first bytes match one
		/// of the four headers; a null or missing file, a directory, an unrecognized first byte, a
		/// file that ends early or an IOException all give false.
		/// </summary>
		public static bool isXML(java.io.File file)
		{
			if (file == null)
			{
				return false;
			}
			if (!file.exists())
			{
				return false;
			}
			if (file.isDirectory())
			{
				return false;
			}
			
			// Each header array starts with the byte the switch below matches on, so testFor
			// checks the rest from index 1.
			int[] XML_HEADER = new int[]{(int) ('<'), (int) ('?'), (int) ('x'), (int) ('m'), (int) ('l')};
			int[] UTF16_BIG_ENDIAN_XML_HEADER = new int[]{254, 255, (int) ('\0'), (int) ('<'), (int) ('\0'), (int) ('?'), (int) ('\0'), (int) ('x'), (int) ('\0'), (int) ('m'), (int) ('\0'), (int) ('l')};
			int[] UTF16_LITTLE_ENDIAN_XML_HEADER = new int[]{255, 254, (int) ('<'), (int) ('\0'), (int) ('?'), (int) ('\0'), (int) ('x'), (int) ('\0'), (int) ('m'), (int) ('\0'), (int) ('l'), (int) ('\0')};
			int[] UTF8_UTF16_UTF32_XML_HEADER = new int[]{239, 187, 191, (int) ('<'), (int) ('?'), (int) ('x'), (int) ('m'), (int) ('l')};
			InputStream in_Renamed = null;
			try
			{
				in_Renamed = new FileInputStream(file);
				// The first byte alone picks which header to test; the finally block closes the
				// stream on every path.
				switch (in_Renamed.read())
				{
					
					case - 1:  
						return false;
					
					case (int) ('<'):  
						return testFor(in_Renamed, XML_HEADER);
					
					case 254:  
						return testFor(in_Renamed, UTF16_BIG_ENDIAN_XML_HEADER);
					
					case 255:  
						return testFor(in_Renamed, UTF16_LITTLE_ENDIAN_XML_HEADER);
					
					case 239:  
						return testFor(in_Renamed, UTF8_UTF16_UTF32_XML_HEADER);
					
					default: 
						return false;
					
				}
			}
			catch (IOException)
			{
				return false;
			}
			finally
			{
				if (in_Renamed != null)
				{
					try
					{
						in_Renamed.close();
					}
					catch (IOException)
					{
						// ignore exception
					}
				}
			}
		}
		
		/// <summary>
		/// Compares the next bytes of the stream with pattern from index 1 onward, because the
		/// caller has already read pattern[0]; for a file starting with &lt;?xml it reads ?, x, m
		/// and l in turn and returns true.
		/// </summary>
		private static bool testFor(InputStream in_Renamed, int[] pattern)
		{
			for (int i = 1; i < pattern.Length; i++)
			{
				if (in_Renamed.read() != pattern[i])
				{
					return false;
				}
			}
			return true;
		}
	}
}
