using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
    public partial struct TBcd
    {
        /// <summary>
        /// A literal run cut out of a format mask: its text and the 0-based mask position it is
        /// put back at.
        /// </summary>
        private sealed class TLiteral
        {
            internal readonly string Value;

            internal readonly int Position;

            internal TLiteral(string AValue, int APosition)
            {
                Value = AValue;
                Position = APosition;
            }

            /// <summary>
            /// A literal holds no outside resources; freeing it releases nothing.
            /// </summary>
            internal void Free()
            {
            }
        }

        /// <summary>
        /// Format-mask constants: Separator splits the positive, negative and zero sections.
        /// </summary>
        private static class FormatMask
        {
            internal const char Separator = ';';
        }

        /// <summary>
        /// The sections of a format mask, in the order they are written.
        /// </summary>
        private enum TFormatSection
        {
            sectionPositive,
            sectionNegative,
            sectionZero,
        }

        /// <summary>
        /// Gives the value exactly ADecimals fraction digits: the integer digits stay, extra
        /// fraction digits are cut and missing ones are added as zeros.
        /// </summary>
        public void RequiredPrecision([In()] int ADecimals)
        {
            if (ADecimals < 0)
            {
                ADecimals = 0;
            }
            int scale = FSignSpecialPlaces & 63;
            int intDigits = FPrecision - scale;
            if (intDigits < 1)
            {
                intDigits = 1;
            }
            int precision = intDigits + ADecimals;
            if (precision > 64)
            {
                precision = 64;
            }
            this = Normalize(checked((ushort)precision), checked((ushort)ADecimals));
        }
    }
}
