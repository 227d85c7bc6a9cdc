using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    /// <summary>
    /// A database timestamp (SqlTimSt unit): calendar parts plus fractions of a second in
    /// milliseconds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TSQLTimeStamp
    {
        public short Year;
        public ushort Month;
        public ushort Day;
        public ushort Hour;
        public ushort Minute;
        public ushort Second;
        public uint Fractions;

        public static TSQLTimeStamp FromDateTime(DateTime Value)
        {
            TSQLTimeStamp result;
            result.Year = (short)Value.Year;
            result.Month = (ushort)Value.Month;
            result.Day = (ushort)Value.Day;
            result.Hour = (ushort)Value.Hour;
            result.Minute = (ushort)Value.Minute;
            result.Second = (ushort)Value.Second;
            // Fractions hold milliseconds, 0 to 999; finer ticks are dropped.
            result.Fractions = (uint)Value.Millisecond;
            return result;
        }

        public DateTime ToDateTime()
        {
            // An all-zero date means a time alone. It is placed on the fixed base day below, so
            // Hour 13, Minute 5 gives 13:05 on that day.
            if (Year == 0 && Month == 0 && Day == 0)
            {
                return new DateTime(1899, 12, 30).AddHours(Hour).AddMinutes(Minute).AddSeconds(Second).AddMilliseconds(Fractions);
            }
            // The DateTime constructor throws when a part is out of range, such as Year 0 with a
            // non-zero Month.
            return new DateTime(Year, Month, Day, Hour, Minute, Second).AddMilliseconds(Fractions);
        }

        /// <summary>
        /// The timestamp as text in a .NET date/time format.
        /// </summary>
        public string ToString(string Format)
        {
            return ToDateTime().ToString(Format);
        }

        public override string ToString()
        {
            return ToDateTime().ToString();
        }

        public static implicit operator DateTime(TSQLTimeStamp Value)
        {
            return Value.ToDateTime();
        }
    }
}
