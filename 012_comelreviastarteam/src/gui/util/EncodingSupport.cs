/*
 * Reports platform names for a fixed set of encodings and gets or sets the default encoding held
 * by the Encoding type, all through static calls. It also keeps cached lists of encoding names,
 * filtered from m_baseEncodings by read or write support, and has helpers for looking up and
 * sorting those names without regard to case. Each cached list is built by the first call that
 * finds it null and is then returned unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.lang;
using System.Resources;
using System.Text;
namespace com.elrevia.starteam.gui.util{
using com.elrevia.starteam.util;
using com.quavavio.util;

public partial class EncodingSupport
{
	
	private static String UTF8 = "UTF8";
	private static String ISO_8859_1 = "ISO-8859-1";
	private static String UNICODE_BIG = "UnicodeBig";
	private static String UNICODE_LITTLE = "UnicodeLittle";
	
	public static String getUTF8()
	{
		return Encoding.UTF_8.getPlatformName();
	}
	public static String getUnicodeBig()
	{
		return Encoding.UTF_16BE.getPlatformName();
	}
	public static String getUnicodeLittle()
	{
		return Encoding.UTF_16LE.getPlatformName();
	}
	public static String getISO8859_1()
	{
		return Encoding.ISO_8859_1.getPlatformName();
	}
	public static String getLocalEncoding()
	{
		return Encoding.getDefaultStarTeamEncoding().getPlatformName();
	}
	/// <summary>
	/// The name is resolved by Encoding.forName before it becomes the default, so a later
	/// getLocalEncoding returns that encoding's platform name, which may differ from the string
	/// passed in.
	/// </summary>
	public static void  setLocalEncoding(String enc)
	{
		Encoding.setDefaultStarTeamEncoding(Encoding.forName(enc));
		return ;
	}
	public static String getDisplayName(Encoding e)
	{
		return e.getName();
	}
	public static String getToolTip(Encoding e)
	{
		return e.getName();
	}
	
	/// <summary>
	/// This returns the same cached array as the input list, so callers of either method share one
	/// array.
	/// </summary>
	private static String[] getTwoWayEncodings()
	{
		return getValidInputEncodings();
	}
	private static String[] getValidInputEncodings()
	{
		if (m_validInputEncodings == null)
			checkKnownInputEncodings();
		return m_validInputEncodings;
	}
	private static String[] getValidOutputEncodings()
	{
		if (m_validOutputEncodings == null)
			checkKnownOutputEncodings();
		return m_validOutputEncodings;
	}
	private static String[] getAllKnownEncodings()
	{
		return m_baseEncodings;
	}
	private static String[] m_validInputEncodings;
	private static String[] m_validOutputEncodings;
	private static String[] m_baseEncodings;
	/// <summary>
	/// A first pass counts the matches so the array can be sized exactly, and a second pass copies
	/// them in base order; m_baseEncodings must be set before the first call.
	/// </summary>
	private static void  checkKnownInputEncodings()
	{
		int ecnt = 0;
		int i;
		for (i = 0; i < m_baseEncodings.Length; i++)
			if (isEncodingReadSupported(m_baseEncodings[i]))
				ecnt++;
		String[] encs = new String[ecnt];
		int j;
		for (i = 0, j = 0; i < m_baseEncodings.Length; i++)
			if (isEncodingReadSupported(m_baseEncodings[i]))
				encs[j++] = m_baseEncodings[i];
		m_validInputEncodings = encs;
	}
	private static void  checkKnownOutputEncodings()
	{
		int ecnt = 0;
		int i;
		for (i = 0; i < m_baseEncodings.Length; i++)
			if (isEncodingWriteSupported(m_baseEncodings[i]))
				ecnt++;
		String[] encs = new String[ecnt];
		int j;
		for (i = 0, j = 0; i < m_baseEncodings.Length; i++)
			if (isEncodingWriteSupported(m_baseEncodings[i]))
				encs[j++] = m_baseEncodings[i];
		m_validOutputEncodings = encs;
	}
	/// <summary>
	/// The lookup ignores case but returns the array's own spelling: a = "utf8" with b = {"UTF8"}
	/// gives "UTF8", and no match gives null.
	/// </summary>
	private static String contains(String a, String[] b)
	{
		String l = a.ToLower();
		for (int i = 0; i < b.Length; i++)
			if (l.Equals(b[i].ToLower()))
				return b[i];
		return null;
	}
	private static void  sort(String[] names)
	{
		QuickSort.sortArray(names, new NameCompare());
		return ;
	}
	
	
	
	public class NameCompare : SortCompare
	{
		public NameCompare()
		{
		}
		/// <summary>
		/// Both names are lowercased and then compared ordinally, so "iso" and "ISO" compare as
		/// equal.
		/// </summary>
		public virtual int compare(Object a, Object b)
		{
			return String.CompareOrdinal(((String) a).ToLower(), ((String) b).ToLower());
		}
	}
}
}
