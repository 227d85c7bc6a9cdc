// Stand-in for the `vjslib` runtime's java.text.NumberFormat, over the current culture's number format.
using System.Globalization;

namespace java.text
{
	/// <summary>Reads numbers written in the current culture (group separators allowed).</summary>
	public class NumberFormat
	{
		private readonly NumberFormatInfo info;
		private bool integerOnly;

		private NumberFormat(NumberFormatInfo info) { this.info = info; }

		public static NumberFormat getInstance() { return new NumberFormat(CultureInfo.CurrentCulture.NumberFormat); }

		public virtual void setParseIntegerOnly(bool value) { integerOnly = value; }

		/// <summary>Reads the longest number at the position and moves the position past it; a Long when it has no fraction, else a Double; null (position unchanged, error index set) when none is there.</summary>
		public virtual java.lang.Number parse(string text, ParsePosition pos)
		{
			int start = pos.getIndex();
			int i = start;
			if (i < text.Length && (text[i] == '-' || text[i] == '+')) i++;
			int digitsStart = i;
			bool fraction = false;
			while (i < text.Length)
			{
				char c = text[i];
				if (char.IsDigit(c)) { i++; continue; }
				if (info.NumberGroupSeparator.IndexOf(c) >= 0 && !fraction && i > digitsStart) { i++; continue; }
				if (!integerOnly && !fraction && info.NumberDecimalSeparator.IndexOf(c) >= 0) { fraction = true; i++; continue; }
				break;
			}
			string number = text.Substring(start, i - start).Replace(info.NumberGroupSeparator, "");
			double value;
			if (i == digitsStart || !double.TryParse(number, NumberStyles.Float, info, out value))
			{
				pos.setErrorIndex(start);
				return null;
			}
			pos.setIndex(i);
			if (!fraction && value == System.Math.Floor(value) && System.Math.Abs(value) < long.MaxValue)
				return new java.lang.Long((long) value);
			return new java.lang.Double(value);
		}
	}
}
