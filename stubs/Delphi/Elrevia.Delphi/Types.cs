// Stand-in for the `Elrevia.Delphi` runtime's System-unit value types in Elrevia.Delphi (LongBool, WordBool, AnsiString, TDateTime, Currency).
using System;
using System.Text;

namespace Elrevia.Delphi
{
	/// <summary>A 4-byte Delphi boolean: 0 is false, any other value (usually -1) true. Marshals as a 32-bit integer.</summary>
	public struct LongBool : IEquatable<LongBool>
	{
		private readonly uint value;

		private LongBool(uint value) { this.value = value; }

		public static explicit operator LongBool(int value) { return new LongBool(unchecked((uint)value)); }
		public static explicit operator int(LongBool value) { return unchecked((int)value.value); }
		public static implicit operator LongBool(bool value) { return new LongBool(value ? uint.MaxValue : 0u); }
		public static implicit operator bool(LongBool value) { return value.value != 0; }
		public static bool operator ==(LongBool a, LongBool b) { return (a.value != 0) == (b.value != 0); }
		public static bool operator !=(LongBool a, LongBool b) { return !(a == b); }

		public bool Equals(LongBool other) { return this == other; }
		public override bool Equals(object obj) { return obj is LongBool && Equals((LongBool)obj); }
		public override int GetHashCode() { return value != 0 ? 1 : 0; }
		public override string ToString() { return (value != 0).ToString(); }
	}

	/// <summary>A 2-byte Delphi boolean: 0 is false, any other value (usually -1) true. Marshals as a 16-bit integer.</summary>
	public struct WordBool : IEquatable<WordBool>
	{
		private readonly ushort value;

		private WordBool(ushort value) { this.value = value; }

		public static explicit operator WordBool(int value) { return new WordBool(unchecked((ushort)value)); }
		public static explicit operator int(WordBool value) { return unchecked((short)value.value); }
		public static implicit operator WordBool(bool value) { return new WordBool(value ? ushort.MaxValue : (ushort)0); }
		public static implicit operator bool(WordBool value) { return value.value != 0; }
		public static bool operator ==(WordBool a, WordBool b) { return (a.value != 0) == (b.value != 0); }
		public static bool operator !=(WordBool a, WordBool b) { return !(a == b); }

		public bool Equals(WordBool other) { return this == other; }
		public override bool Equals(object obj) { return obj is WordBool && Equals((WordBool)obj); }
		public override int GetHashCode() { return value != 0 ? 1 : 0; }
		public override string ToString() { return (value != 0).ToString(); }
	}

	/// <summary>A Delphi AnsiString: single-byte characters in the system's default code page.</summary>
	public struct AnsiString
	{
		public byte[] Data;

		public AnsiString(string value) { Data = value == null ? new byte[0] : Encoding.Default.GetBytes(value); }

		public static implicit operator AnsiString(string value) { return new AnsiString(value); }
		public static implicit operator string(AnsiString value) { return value.ToString(); }

		public override string ToString() { return Data == null ? "" : Encoding.Default.GetString(Data); }
	}

	/// <summary>A Delphi TDateTime: days since 1899-12-30, the fraction being the time of day (an OLE automation date).</summary>
	public struct TDateTime
	{
		private readonly double value;

		public TDateTime(double value) { this.value = value; }

		public static implicit operator TDateTime(double value) { return new TDateTime(value); }
		public static implicit operator double(TDateTime value) { return value.value; }
		public static implicit operator TDateTime(DateTime value) { return new TDateTime(value.ToOADate()); }
		public static implicit operator DateTime(TDateTime value) { return DateTime.FromOADate(value.value); }

		public override string ToString() { return DateTime.FromOADate(value).ToString(); }
	}

	/// <summary>A Delphi Currency: a 64-bit integer counting ten-thousandths (the OLE currency layout).</summary>
	public struct Currency : IComparable<Currency>, IEquatable<Currency>
	{
		private readonly long value;

		private Currency(long scaled) { value = scaled; }

		private static Currency Of(decimal d) { return new Currency(decimal.ToOACurrency(decimal.Round(d, 4))); }
		private decimal Dec { get { return decimal.FromOACurrency(value); } }

		/// <summary>The scaled 64-bit value, as OLE automation stores a currency.</summary>
		public long ToOACurrency() { return value; }

		public static implicit operator Currency(int value) { return new Currency(value * 10000L); }
		public static implicit operator Currency(long value) { return new Currency(checked(value * 10000L)); }
		public static explicit operator Currency(double value) { return Of((decimal)value); }
		public static explicit operator Currency(decimal value) { return Of(value); }
		public static explicit operator decimal(Currency value) { return value.Dec; }
		public static explicit operator double(Currency value) { return (double)value.Dec; }
		public static explicit operator long(Currency value) { return (long)decimal.Round(value.Dec); }
		public static explicit operator int(Currency value) { return (int)decimal.Round(value.Dec); }

		public static Currency operator +(Currency a, Currency b) { return new Currency(checked(a.value + b.value)); }
		public static Currency operator -(Currency a, Currency b) { return new Currency(checked(a.value - b.value)); }
		public static Currency operator -(Currency a) { return new Currency(checked(-a.value)); }
		public static Currency operator *(Currency a, Currency b) { return Of(a.Dec * b.Dec); }
		public static bool operator ==(Currency a, Currency b) { return a.value == b.value; }
		public static bool operator !=(Currency a, Currency b) { return a.value != b.value; }
		public static bool operator <(Currency a, Currency b) { return a.value < b.value; }
		public static bool operator >(Currency a, Currency b) { return a.value > b.value; }
		public static bool operator <=(Currency a, Currency b) { return a.value <= b.value; }
		public static bool operator >=(Currency a, Currency b) { return a.value >= b.value; }

		public int CompareTo(Currency other) { return value.CompareTo(other.value); }
		public bool Equals(Currency other) { return value == other.value; }
		public override bool Equals(object obj) { return obj is Currency && Equals((Currency)obj); }
		public override int GetHashCode() { return value.GetHashCode(); }
		public override string ToString() { return Dec.ToString(); }
	}

	/// <summary>A unit's finalization section, registered to run when the program ends.</summary>
	public delegate void _FinalizeHandler();
}
