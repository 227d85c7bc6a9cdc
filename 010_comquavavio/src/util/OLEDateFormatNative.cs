/*
 * Formats OLEDate values in one of two modes, chosen by the static factory methods. Native mode
 * turns the OLE automation double into a local .NET DateTime and formats it with "d" (date only)
 * or "G" (date and time). The other mode hands a converted date to the java.text.DateFormat the
 * factory stored.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavavio.util;
namespace com.quavavio.util
{
	#pragma warning disable 108
	
	
	
	
	[JavaFlags(32)]
	internal class OLEDateFormatNative : OLEDateFormat
	{
		/// <summary>
		/// Set only by the style-based factories, and used only when native mode is off.
		/// </summary>
		private java.text.DateFormat m_df;
		private bool m_bUseNative;
		private bool m_bDateOnly;

		//--------------------------------------------------------------------------
		[JavaFlags(4)]
		protected internal OLEDateFormatNative()
		{
		this.initFields();
		}

		//--------------------------------------------------------------------------
		private static String getLocalDateTimeNative(double date, bool bDateOnly)
		{
			// FromOADate gives a DateTime with an unspecified kind. Rebuilding it from ticks keeps
			// that kind, so ToLocalTime treats the value as UTC.
			DateTime dt = new DateTime(DateTime.FromOADate(date).Ticks);
			dt = dt.ToLocalTime();
			// "d" is the culture's short date pattern, and "G" is short date plus long time.
			return dt.ToString(bDateOnly ? "d" : "G");
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(8)]
		internal static OLEDateFormat getLocalDateInstanceNative()
		{
			OLEDateFormatNative ndf = new OLEDateFormatNative();
			ndf.m_bUseNative = true;
			ndf.m_bDateOnly = true;
			return ndf;
		}

		//--------------------------------------------------------------------------
		[JavaFlags(8)]
		internal static OLEDateFormat getLocalDateTimeInstanceNative()
		{
			// m_bDateOnly stays false, so this instance formats with "G".
			OLEDateFormatNative ndf = new OLEDateFormatNative();
			ndf.m_bUseNative = true;
			return ndf;

		}		
		
		//--------------------------------------------------------------------------
		[JavaFlags(8)]
		internal static OLEDateFormatNative getTimeInstanceNative(int style)
		{
			OLEDateFormatNative ndf = new OLEDateFormatNative();
			// style is passed straight to DateFormat, and native mode stays off.
			ndf.m_df = java.text.DateFormat.getTimeInstance(style);
			return ndf;
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(8)]
		internal static OLEDateFormatNative getDateInstanceNative(int style)
		{
			OLEDateFormatNative ndf = new OLEDateFormatNative();
			ndf.m_df = java.text.DateFormat.getDateInstance(style);
			return ndf;
		}
		
		//--------------------------------------------------------------------------
		[JavaFlags(8)]
		internal static OLEDateFormatNative getDateTimeInstanceNative(int dateStyle, int timeStyle)
		{
			OLEDateFormatNative ndf = new OLEDateFormatNative();
			ndf.m_df = java.text.DateFormat.getDateTimeInstance(dateStyle, timeStyle);
			return ndf;
		}
		
		//--------------------------------------------------------------------------
		public override String format(OLEDate date)
		{
			// An instance built by the constructor alone has neither native mode nor m_df set, so
			// only factory-made instances can be formatted.
			if(m_bUseNative)
				return getLocalDateTimeNative(date.getDoubleValue(), m_bDateOnly);
			else
				return m_df.format(date.createDate());
		}

		//--------------------------------------------------------------------------
		[EditorBrowsable(EditorBrowsableState.Never)][JavaFlags(2+32768)]
		private void initFields()
		{
			m_df = null;
			m_bUseNative = false;
			m_bDateOnly = false;
		}
	}
}
