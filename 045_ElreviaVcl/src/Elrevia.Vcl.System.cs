/*
 * TBcd holds a signed packed-decimal number and provides parsing, formatting, arithmetic,
 * comparison and conversion to and from the numeric, currency, date, byte-array and variant types.
 * Addition, subtraction and comparison work directly on the packed digits, after NormalizeBcdPair
 * has given both operands one common precision and scale. Multiplication and division work
 * differently: both operands are rendered with ToString, the arithmetic runs on plain digit
 * strings through InternalMultiply or InternalDivide, and Parse reads the result back. Formatting
 * runs from Format through GetFormat to FormatOneBcd, which strips the money symbol and literals
 * from the mask, builds the plain string, groups and rounds it, and then puts sign, symbol and
 * literals back. Every routine that makes or reads text takes the decimal separator from
 * SysUtils.DecimalSeparator at the moment of the call.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DelphiSystem = Elrevia.Delphi.Units.System;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Packed decimal: FPrecision is the digit count, FSignSpecialPlaces holds the sign in bit 7
    /// (128) and the scale in its low six bits (mask 63), and FFraction packs two decimal digits
    /// per byte, high nibble first, from the most significant digit. FFraction is always 32 bytes,
    /// so at most 64 digits fit. Because FFraction is a reference-type array inside a struct, every
    /// copy is followed by CloneFraction() to give the copy its own buffer; otherwise two values would share
    /// and mutate the same digits.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public partial struct TBcd : IComparable, IConvertible
    {
        // Fields
        internal byte FPrecision;

        internal byte FSignSpecialPlaces;

        /// <summary>
        /// A default(TBcd) has no buffer here until __Initialize__ or a constructor allocates one,
        /// which is why the methods below that build a new value call __Initialize__ before any
        /// digit is written.
        /// </summary>
        internal byte[] FFraction;

        /// <summary>
        /// Ordinal comparison in which null counts as empty, so comparing against "" is true for
        /// both null and the empty string.
        /// </summary>
        private static int CompareStr(string S1, string S2)
        {
            return string.CompareOrdinal(S1 ?? string.Empty, S2 ?? string.Empty);
        }

        /// <summary>
        /// Takes a substring with 1-based Index. Index below 1 is moved to 1, and Count is clipped
        /// to the characters that remain. For example, Copy("12345", 4, 10) gives "45". An Index
        /// past the end, a non-positive Count, or a null S gives "".
        /// </summary>
        private static string Copy(string S, int Index, int Count)
        {
            int length = S?.Length ?? 0;
            if (Index < 1)
            {
                Index = 1;
            }
            if (Index > length || Count <= 0)
            {
                return string.Empty;
            }
            if (Count > length - Index + 1)
            {
                Count = length - Index + 1;
            }
            return S.Substring(Index - 1, Count);
        }

        /// <summary>
        /// Inserts Source before the 1-based Index of S, with Index clamped to 1..Length+1, so
        /// Length+1 appends. For example, inserting "," at 2 into "1234" gives "1,234". A null S is
        /// treated as empty.
        /// </summary>
        private static void Insert(string Source, ref string S, int Index)
        {
            string target = S ?? string.Empty;
            if (Index < 1)
            {
                Index = 1;
            }
            if (Index > target.Length + 1)
            {
                Index = target.Length + 1;
            }
            S = target.Substring(0, Index - 1) + Source + target.Substring(Index - 1);
        }

        /// <summary>
        /// Adds two ASCII digit characters and the incoming carry R, returning one digit character
        /// and setting R to the new carry. For example, '7' + '8' with R = 1 gives 16, so the
        /// result is "6" and R becomes 1.
        /// </summary>
        private static string AddChars(char V, char M, ref byte R)
        {
            byte digit = unchecked((byte)(V - 48 + (M - 48) + R));
            string result;
            if (digit > 9)
            {
                result = ((char)(unchecked((byte)(digit - 10)) + 48)).ToString();
                R = 1;
            }
            else
            {
                result = ((char)(digit + 48)).ToString();
                R = 0;
            }
            if (CompareStr(result, "") == 0)
            {
                result = "0";
            }
            return result;
        }

        /// <summary>
        /// CurrencyPos is the 1-based position the symbol had in the format, after
        /// ExtractMoneySymbol has widened it over spaces and FormatOneBcd has shifted it for a
        /// sign. Position 1 prefixes the symbol and a position at or past the end appends it.
        /// Otherwise the symbol goes in before character CurrencyPos: with "12.50" and position 3
        /// the result is "1", then the symbol, then "2.50".
        /// </summary>
        private static void AddCurrency(ref string Output, [In()] int CurrencyPos, [In()] string MoneySymbol)
        {
            if (CurrencyPos == 1)
            {
                Output = MoneySymbol + Output;
            }
            else if (CurrencyPos >= (Output?.Length ?? 0))
            {
                Output = Output + MoneySymbol;
            }
            else
            {
                Output = Copy(Output, 1, CurrencyPos - 1) + MoneySymbol + Copy(Output, CurrencyPos, Output?.Length ?? 0);
            }
        }

        /// <summary>
        /// Literal positions were recorded against the format, so offset moves them onto the longer
        /// output: output length + 1 - format length, never below 0. For example, output "1234.50"
        /// with format "0.00" gives offset 4, and a literal recorded at position 2 goes in before
        /// character 6. Position 0 always prefixes, and a position at or past the end appends.
        /// </summary>
        private static void AddLiterals(TList LiteralList, ref string Output, [In()] string Format)
        {
            int offset = (Output?.Length ?? 0) + 1 - (Format?.Length ?? 0);
            if (offset < 0)
            {
                offset = 0;
            }
            int lastIndex = LiteralList.Count - 1;
            for (int index = 0; index <= lastIndex; index++)
            {
                TLiteral literal = (TLiteral)LiteralList[index];
                int position = literal.Position;
                if (position == 0)
                {
                    Output = literal.Value + Output;
                }
                else if (position + offset < (Output?.Length ?? 0))
                {
                    position = position + offset;
                    Output = Copy(Output, 1, position - 1) + literal.Value + Copy(Output, position, (Output?.Length ?? 0) - (position - 1));
                }
                else
                {
                    Output += literal.Value;
                }
                // Each literal object is freed as soon as it has been placed; FormatOneBcd frees
                // only the list itself afterwards.
                literal.Free();
            }
        }

        private static void AddNormalizedFractions([In()] TBcd BcdIn1, [In()] TBcd BcdIn2, ref TBcd BcdOut)
        {
            AddSubtractNormalizedFractions(BcdIn1, BcdIn2, ref BcdOut, false);
        }

        /// <summary>
        /// Does schoolbook addition of two unsigned digit strings, aligned on their last character.
        /// It has no separator handling, so callers pass strings whose last digits have the same
        /// weight, as the shifted partial products in InternalLongMultiply do. If either operand is
        /// "" or "0", the other is returned unchanged. For example, "95" + "17": 5+7 gives 2 carry
        /// 1, then 9+1+1 gives 1 carry 1, and the final carry makes "112".
        /// </summary>
        private static string AddStrings([In()] string V, [In()] string M)
        {
            string result;
            if (CompareStr(V, "") == 0 || CompareStr(V, "0") == 0)
            {
                result = M;
            }
            else if (CompareStr(M, "") == 0 || CompareStr(M, "0") == 0)
            {
                result = V;
            }
            else
            {
                byte carry = 0;
                int lengthV = V?.Length ?? 0;
                int lengthM = M?.Length ?? 0;
                int maxLength = Math.Max(lengthV, lengthM);
                result = "";
                for (int index = 0; index <= maxLength - 1; index++)
                {
                    char digitV;
                    if (index < lengthV)
                    {
                        digitV = V[lengthV - index - 1];
                    }
                    else
                    {
                        digitV = '0';
                    }
                    char digitM;
                    if (index < lengthM)
                    {
                        digitM = M[lengthM - index - 1];
                    }
                    else
                    {
                        digitM = '0';
                    }
                    result = AddChars(digitV, digitM, ref carry) + result;
                }
                if (carry > 0)
                {
                    result = "1" + result;
                }
            }
            return result;
        }

        /// <summary>
        /// Works through the packed bytes from the last byte holding BcdIn1's digits back to byte
        /// 0, low nibble first, carrying or borrowing one into the next nibble. Both inputs must
        /// share one precision and scale, as NormalizeBcdPair gives them. For subtraction BcdIn1
        /// must have the larger magnitude, which operator + sorts out before calling. Example
        /// addition: byte 0x19 plus 0x03 gives low 9+3=12, so 2 carry 1, then high 1+0+1=2, so
        /// 0x22.
        /// </summary>
        private static void AddSubtractNormalizedFractions([In()] TBcd BcdIn1, [In()] TBcd BcdIn2, ref TBcd BcdOut, bool Subtract)
        {
            BcdOut.FPrecision = BcdIn1.FPrecision;
            int index;
            // An even precision P fills bytes 0..P/2-1. An odd precision also uses the high nibble
            // of byte P>>1, so the walk starts there.
            if ((BcdIn1.FPrecision & 1) == 0)
            {
                index = (BcdIn1.FPrecision >> 1) - 1;
            }
            else
            {
                index = BcdIn1.FPrecision >> 1;
            }
            byte carry = 0;
            while (index >= 0)
            {
                byte byte1 = BcdIn1.FFraction[index];
                byte byte2 = BcdIn2.FFraction[index];
                int digit1 = byte1 & 15;
                int digit2 = byte2 & 15;
                int lowDigit;
                if (Subtract)
                {
                    lowDigit = digit1 - (digit2 + carry);
                    if (lowDigit < 0)
                    {
                        carry = 1;
                        lowDigit = lowDigit + 10;
                    }
                    else
                    {
                        carry = 0;
                    }
                }
                else
                {
                    lowDigit = digit1 + digit2 + carry;
                    carry = checked((byte)(lowDigit / 10));
                    lowDigit = lowDigit % 10;
                }
                digit1 = byte1 >> 4;
                digit2 = byte2 >> 4;
                int highDigit;
                if (Subtract)
                {
                    highDigit = digit1 - (digit2 + carry);
                    if (highDigit < 0)
                    {
                        carry = 1;
                        highDigit = highDigit + 10;
                    }
                    else
                    {
                        carry = 0;
                    }
                }
                else
                {
                    highDigit = digit1 + digit2 + carry;
                    carry = checked((byte)(highDigit / 10));
                    highDigit = highDigit % 10;
                }
                // A carry out of the top digit is not stored; NormalizeBcdPair leaves room for it
                // through ExtraDigits.
                byte packed = checked((byte)(highDigit << 4));
                packed = (byte)(packed | lowDigit & 15);
                BcdOut.FFraction[index] = packed;
                index--;
            }
        }

        /// <summary>
        /// Puts the decimal separator into a bare digit string after trimming its leading zeros.
        /// DecPos 0 or above gives "0", the separator, DecPos zeros and then the digits: "5" with 1
        /// gives "0.05". A negative DecPos asks for -DecPos integer digits. If that is at least the
        /// digit count, zeros are appended and no separator is added ("12" with -4 gives "1200").
        /// Otherwise the separator goes after -DecPos digits ("125" with -1 gives "1.25").
        /// </summary>
        private static string AdjustDecimalPosition([In()] string Value, short DecPos)
        {
            string separator = SysUtils.DecimalSeparator;
            string result = LeftTrim(Value);
            if (DecPos == 0)
            {
                result = "0" + separator + result;
            }
            else if (DecPos > 0)
            {
                result = "0" + separator + DelphiSystem.StringOfChar('0', DecPos) + result;
            }
            else if (-DecPos >= (result?.Length ?? 0))
            {
                result += DelphiSystem.StringOfChar('0', -DecPos - (result?.Length ?? 0));
            }
            else if (-DecPos < (result?.Length ?? 0))
            {
                result = Copy(result, 1, -DecPos) + separator + Copy(result, -DecPos + 1, result?.Length ?? 0);
            }
            return result;
        }

        /// <summary>
        /// Start is a plain string from ToString: an optional '-', digits and perhaps a separator.
        /// The loop advances sourcePos through Start and outputPos through result, which grows as
        /// separators are inserted. It counts decimals once the separator is passed. For ffNumber
        /// it counts groupDigits down from the integer digit count and inserts a thousand separator
        /// whenever the count left is a multiple of 3. After the loop, the decimals are padded with
        /// zeros up to Digits and RoundAt rounds to Digits places.
        /// </summary>
        private static string BcdFixedOrNumberFormat([In()] string Start, TFloatFormat Format, [In()] int Precision, [In()] int Digits)
        {
            string decimalSeparator = SysUtils.DecimalSeparator;
            string thousandSeparator = SysUtils.ThousandSeparator;
            int outputPos = 0;
            string result = Start;
            int startLength = Start?.Length ?? 0;
            int sourcePos = 1;
            int decimals = -1;
            int separatorPos = DelphiSystem.Pos(decimalSeparator, result);
            int separatorLength = decimalSeparator?.Length ?? 0;
            int groupDigits;
            if (Format == TFloatFormat.ffNumber)
            {
                // groupDigits starts as the number of characters before the separator, or the
                // whole length when there is none. The sign is taken off it below.
                groupDigits = separatorPos;
                if (groupDigits > 0)
                {
                    groupDigits--;
                }
                else
                {
                    groupDigits = result?.Length ?? 0;
                }
            }
            else
            {
                groupDigits = 0;
            }
            if (Start[0] == '-')
            {
                outputPos++;
                sourcePos++;
                if (groupDigits > 0)
                {
                    groupDigits--;
                }
            }
            // Trace for "1234567.5" with ffNumber: groupDigits 7 drops to 6 on the first digit,
            // and a separator goes in after it. It drops to 3 on the fourth digit, and another
            // separator goes in there. This gives "1,234,567.5", and the padding below then makes
            // "1,234,567.50" for Digits 2.
            while (sourcePos <= startLength)
            {
                outputPos++;
                if (sourcePos >= separatorPos && sourcePos < separatorPos + separatorLength)
                {
                    decimals = 0;
                }
                else if (decimals > -1)
                {
                    decimals++;
                }
                sourcePos++;
                if (groupDigits > 3)
                {
                    groupDigits--;
                    if (groupDigits % 3 == 0)
                    {
                        Insert(thousandSeparator, ref result, outputPos + 1);
                        outputPos += thousandSeparator?.Length ?? 0;
                    }
                }
            }
            // decimals is still -1 only when Start had no separator. One is added when decimals
            // are wanted, and the count restarts at 0 for the padding.
            if (decimals == -1)
            {
                if (Digits > 0)
                {
                    Insert(decimalSeparator, ref result, outputPos + 1);
                    outputPos += separatorLength;
                }
                decimals = 0;
            }
            if (decimals < Digits)
            {
                result += DelphiSystem.StringOfChar('0', Digits - decimals);
            }
            if (DelphiSystem.Pos(decimalSeparator, result) == outputPos + 1 - separatorLength)
            {
                int newLength = outputPos - separatorLength;
                if (result == null)
                {
                    result = string.Empty;
                }
                if (newLength > result.Length)
                {
                    result = result.PadRight(newLength);
                }
                else
                {
                    result = result.Substring(0, newLength);
                }
            }
            result = RoundAt(result, checked((short)Digits));
            return result;
        }

        /// <summary>
        /// Builds grouped text first. For a negative value, the leading '-' (character 1) is
        /// dropped before the text goes to AddNegCurrencySymbol with NegCurrFormat; positive values
        /// use CurrencyFormat.
        /// </summary>
        private static string BcdCurrencyFormat([In()] TBcd Bcd, [In()] string Start, [In()] int Precision, [In()] int Digits)
        {
            string result = BcdFixedOrNumberFormat(Start, TFloatFormat.ffNumber, Precision, Digits);
            if (Bcd.IsNegative())
            {
                result = SysUtils.AddNegCurrencySymbol(Copy(result, 2, result?.Length ?? 0), SysUtils.CurrencyString, SysUtils.NegCurrFormat);
            }
            else
            {
                result = SysUtils.AddCurrencySymbol(result, SysUtils.CurrencyString, SysUtils.CurrencyFormat);
            }
            return result;
        }

        /// <summary>
        /// Throws EBcdDivByZero, so callers treat the call as never returning.
        /// </summary>
        private static void BcdDivZeroError()
        {
            throw new EBcdDivByZero(DelphiSystem.LoadResString(typeof(DelphiSystem), "Elrevia.Delphi.System:SDivByZero"));
        }

        private static void BcdError([In()] string AMessage)
        {
            throw new EBcdException(AMessage);
        }

        /// <summary>
        /// Throws an EBcdException whose message is AMessage formatted with the value's text as its
        /// only argument.
        /// </summary>
        private static void BcdErrorFmt([In()] string AMessage, [In()] string BcdAsString)
        {
            throw new EBcdException(SysUtils.Format(AMessage, new object[] {BcdAsString}));
        }

        /// <summary>
        /// Precision and Digits play no part here; the result is exactly ToString().
        /// </summary>
        private static string BcdGeneralFormat([In()] TBcd Bcd, [In()] int Precision, [In()] int Digits)
        {
            string result = Bcd.ToString();
            return result;
        }

        /// <summary>
        /// Always raises the invalid format type error, so ToString with ffExponent throws. The
        /// return statement never runs.
        /// </summary>
        private static string BcdScientificFormat([In()] TBcd Bcd, [In()] int Precision, [In()] int Digits)
        {
            BcdError(DelphiSystem.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SInvalidFormatType"));
            string result = default(string);
            return result;
        }

        /// <summary>
        /// True when every character is '0', apart from the characters that form the decimal
        /// separator. With no separator, separatorPos becomes minus its length, so no position is
        /// excused. Examples: "0.00" gives true, "0.01" gives false, "-0" gives false, and "" or
        /// null gives true.
        /// </summary>
        private static bool BlankArgument([In()] string S)
        {
            string separator = SysUtils.DecimalSeparator;
            bool result = true;
            int length = S?.Length ?? 0;
            int separatorPos = DelphiSystem.Pos(separator, S);
            int separatorLength = separator?.Length ?? 0;
            if (separatorPos == 0)
            {
                separatorPos = separatorPos - separatorLength;
            }
            for (int index = 1; index <= length; index++)
            {
                if (S[index - 1] != '0')
                {
                    if (index < separatorPos || index >= separatorPos + separatorLength)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// On entry Digits holds the 1-based position of the separator in HoldFormat, or 0 if there
        /// is none. For "#0.00" (separator at 3, length 5) it sets ReqIntDigits to 2, Precision to
        /// 4 (the separator counted as one character) and Digits to 2 decimals. With no separator,
        /// Precision and ReqIntDigits both become the length and Digits becomes 0.
        /// </summary>
        private static void CalcPrecisionAndDigits([In()] string HoldFormat, ref int Precision, ref int Digits, ref int ReqIntDigits)
        {
            if (Digits > 0)
            {
                ReqIntDigits = checked(Digits - 1);
                Precision = checked((HoldFormat?.Length ?? 0) - 1);
                Digits = checked((HoldFormat?.Length ?? 0) - Digits);
            }
            else
            {
                Precision = HoldFormat?.Length ?? 0;
                ReqIntDigits = Precision;
                Digits = 0;
            }
        }

        /// <summary>
        /// Orders two unsigned digit strings by size. Leading zeros are trimmed from S1 only, a
        /// longer string is larger, and equal lengths fall back to comparing the text. For example,
        /// "0123" against "99" trims to "123" and returns 1. Callers look only at the sign of the
        /// result.
        /// </summary>
        private static int CompareDigits(string S1, string S2)
        {
            S1 = LeftTrim(S1);
            int result;
            if ((S1?.Length ?? 0) > (S2?.Length ?? 0))
            {
                result = 1;
            }
            else if ((S2?.Length ?? 0) > (S1?.Length ?? 0))
            {
                result = -1;
            }
            else
            {
                result = string.Compare(S1, S2, false);
            }
            return result;
        }

        /// <summary>
        /// Decides whether the product can use the uint path in InternalShortMultiply. The combined
        /// length of A and B must be at most MaxDigits. If not, each separator is subtracted and
        /// then leading zeros of each operand. For example, "12345.6" and "78.9" are 11 characters,
        /// which drops to 9 after both separators come off, so with MaxDigits 9 the result is true.
        /// </summary>
        private static bool CanUseShort(string A, string B, sbyte MaxDigits)
        {
            sbyte digits = checked((sbyte)((A?.Length ?? 0) + (B?.Length ?? 0)));
            bool result = digits <= MaxDigits;
            if (!result)
            {
                string separator = SysUtils.DecimalSeparator;
                if (DelphiSystem.Pos(separator, A) > 0)
                {
                    digits = checked((sbyte)(digits - (separator?.Length ?? 0)));
                }
                if (DelphiSystem.Pos(separator, B) > 0)
                {
                    digits = checked((sbyte)(digits - (separator?.Length ?? 0)));
                }
                result = digits <= MaxDigits;
                if (!result)
                {
                    for (int index = 1; digits > 0 && A[index - 1] == '0' && index <= (A?.Length ?? 0); index++, digits--)
                    {
                    }
                    for (int index = 1; digits > 0 && B[index - 1] == '0' && index <= (B?.Length ?? 0); index++, digits--)
                    {
                    }
                    result = digits <= MaxDigits;
                }
            }
            return result;
        }

        /// <summary>
        /// Drops leading zero bytes, two digits per byte, while the precision is still above
        /// MinSize, and moves the remaining bytes to the front. For example, precision 10, scale 2,
        /// bytes 00 00 12 34 50 with MinSize 6: two bytes are skipped, precision becomes 6, and
        /// (2+6+2)&gt;&gt;1 = 5 bytes are copied from byte 2 onward. If the precision is already at
        /// or below MinSize, only a copy is returned.
        /// </summary>
        private static TBcd CompactBcd([In()] TBcd ABcd, [In()] int MinSize)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            if (ABcd.FPrecision <= MinSize)
            {
                result = ABcd;
                result.CloneFraction();
            }
            else
            {
                result.FPrecision = ABcd.FPrecision;
                result.FSignSpecialPlaces = ABcd.FSignSpecialPlaces;
                ZeroBcd(ref result, true);
                int skipped = 0;
                while (result.FPrecision > MinSize && ABcd.FFraction[skipped] == 0)
                {
                    result.FPrecision = checked((byte)(result.FPrecision - 2));
                    skipped++;
                }
                int byteCount = (2 + result.FPrecision + result.Scale()) >> 1;
                if (byteCount > 32)
                {
                    byteCount = 32;
                }
                for (int index = 0; index <= byteCount - 1; index++)
                {
                    result.FFraction[index] = ABcd.FFraction[skipped + index];
                }
            }
            return result;
        }

        /// <summary>
        /// Compares the bytes both values hold, up to the shorter digit count. At the first byte
        /// that differs it returns the high-nibble difference, or else the low-nibble difference,
        /// so the result is a digit difference and not just -1 or 1: 0x34 against 0x37 gives -3. If
        /// the common bytes match, a non-zero byte in the longer value's remaining bytes returns
        /// Digits1 - Digits2. If none is found, the result is 0.
        /// </summary>
        private static int CompareNormalizedFractions([In()] TBcd BcdIn1, [In()] TBcd BcdIn2, short Digits1, short Digits2)
        {
            short commonBytes = checked((short)(Math.Min(Digits1, Digits2) / 2));
            for (int index = 0; index <= commonBytes - 1; index++)
            {
                if (BcdIn1.FFraction[index] != BcdIn2.FFraction[index])
                {
                    int result = (BcdIn1.FFraction[index] >> 4) - (BcdIn2.FFraction[index] >> 4);
                    if (result != 0)
                    {
                        return result;
                    }
                    return (BcdIn1.FFraction[index] & 15) - (BcdIn2.FFraction[index] & 15);
                }
            }
            if (Digits1 > Digits2)
            {
                for (int index = commonBytes; index <= Digits1 / 2 - 1; index++)
                {
                    if (BcdIn1.FFraction[index] != 0)
                    {
                        return Digits1 - Digits2;
                    }
                }
            }
            else
            {
                for (int index = commonBytes; index <= Digits2 / 2 - 1; index++)
                {
                    if (BcdIn2.FFraction[index] != 0)
                    {
                        return Digits1 - Digits2;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Scans the mask, letting quote characters toggle quoted mode. Any character other than
        /// '#', ',', '.' or '0' starts a literal run. The run ends at the end of the mask, at a
        /// quote, or, outside quotes, at one of those placeholder characters. Each run is stored
        /// with the 0-based index of its first character; for example, "0.00 kg" yields " kg" at
        /// index 4. Each literal's text is then removed from HoldFormat, so the later steps see
        /// only placeholders.
        /// </summary>
        private static void ExtractLiterals(TList LiteralList, ref string HoldFormat)
        {
            bool inQuote = false;
            int literalPosition = 0;
            int position = 1;
            string literal = "";
            while (position <= (HoldFormat?.Length ?? 0))
            {
                char current = HoldFormat[position - 1];
                if (current == '"' || current == '\'')
                {
                    inQuote = !inQuote;
                }
                else if (current != '#' && current != ',' && current != '.' && current != '0')
                {
                    literalPosition = position - 1;
                    int literalStart = position;
                    while (true)
                    {
                        position++;
                        if (position > (HoldFormat?.Length ?? 0) || HoldFormat[position - 1] == '"' || HoldFormat[position - 1] == '\'')
                        {
                            inQuote = false;
                            break;
                        }
                        char next = HoldFormat[position - 1];
                        if (!inQuote && (next == '#' || next == ',' || next == '.' || next == '0'))
                        {
                            break;
                        }
                    }
                    literal = Copy(HoldFormat, literalStart, position - literalStart);
                }
                // A literal is stored only once quoted mode is off, so a quoted run is added after
                // its closing quote has been passed.
                if (!inQuote && CompareStr(literal, "") != 0)
                {
                    LiteralList.Add(new TLiteral(literal, literalPosition));
                    literal = "";
                }
                position++;
            }
            int lastIndex = LiteralList.Count - 1;
            for (int index = 0; index <= lastIndex; index++)
            {
                HoldFormat = SysUtils.StringReplace(HoldFormat, ((TLiteral)LiteralList[index]).Value, "", default(TReplaceFlags));
            }
        }

        /// <summary>
        /// CurrencyPos is the 1-based position of '$'. The symbol text grows left over spaces,
        /// moving CurrencyPos back to the first of them, and right over spaces. That text is
        /// removed from HoldFormat, and it is returned with '$' replaced by
        /// SysUtils.CurrencyString. For example, "$ 0.00" leaves "0.00" and returns the currency
        /// string followed by a space.
        /// </summary>
        private static string ExtractMoneySymbol(ref int CurrencyPos, ref string HoldFormat)
        {
            int symbolEnd = CurrencyPos;
            string symbol = "$";
            while (CurrencyPos > 1 && HoldFormat[CurrencyPos - 2] == ' ')
            {
                CurrencyPos--;
                symbol = " " + symbol;
            }
            while (symbolEnd < (HoldFormat?.Length ?? 0) && HoldFormat[symbolEnd] == ' ')
            {
                symbolEnd++;
                symbol += " ";
            }
            HoldFormat = SysUtils.StringReplace(HoldFormat, symbol, "", default(TReplaceFlags));
            symbol = SysUtils.StringReplace(symbol, "$", SysUtils.CurrencyString, default(TReplaceFlags));
            return symbol;
        }

        /// <summary>
        /// Formats one value with one mask section. The local copy gets its own digit buffer first.
        /// The symbol and literals are stripped, the digit placeholders are measured, a float
        /// format is chosen, and the plain string is built and formatted. Then the sign, the money
        /// symbol and the literals are put back, in that order.
        /// </summary>
        private static string FormatOneBcd([In()] string Format, TBcd Bcd)
        {
            Bcd.CloneFraction();
            string result;
            string decimalSeparator = SysUtils.DecimalSeparator;
            int precision = default(int), digits, reqIntDigits = default(int), currencyPos;
            string moneySymbol = default(string);
            TFloatFormat floatFormat;
            string sign = "";
            TList literals = new TList();
            try
            {
                string holdFormat = Format;
                // 1-based position of '$' in the original mask, or 0 when there is none. A value
                // of 0 leaves moneySymbol unset and skips AddCurrency at the end.
                currencyPos = DelphiSystem.Pos("$", Format);
                if (currencyPos > 0)
                {
                    moneySymbol = ExtractMoneySymbol(ref currencyPos, ref holdFormat);
                }
                ExtractLiterals(literals, ref holdFormat);
                // Any comma selects ffNumber grouping. The commas are then removed so they are not
                // counted as digit places.
                bool thousands = DelphiSystem.Pos(",", holdFormat) > 0;
                if (thousands)
                {
                    holdFormat = SysUtils.StringReplace(holdFormat, ",", "", default(TReplaceFlags));
                }
                digits = DelphiSystem.Pos(decimalSeparator, holdFormat);
                CalcPrecisionAndDigits(holdFormat, ref precision, ref digits, ref reqIntDigits);
                int zeroPos = DelphiSystem.Pos("0", holdFormat);
                // padded is true when a '0' placeholder comes before the last required integer
                // place. For example, "000.00" has its first '0' at 1 with ReqIntDigits 3, so the
                // integer part must be widened.
                bool padded = zeroPos > 0 && zeroPos < reqIntDigits;
                // Looks for '0' in the part of the mask from the last integer place through the
                // decimals: for "#.00" that part is "#.0". A '0' there forces fixed output.
                zeroPos = DelphiSystem.Pos("0", Copy(holdFormat, reqIntDigits, digits + 1));
                bool fixedDigits = zeroPos > 0;
                if (thousands)
                {
                    floatFormat = TFloatFormat.ffNumber;
                }
                else if (fixedDigits || digits < Bcd.Scale())
                {
                    floatFormat = TFloatFormat.ffFixed;
                }
                else
                {
                    floatFormat = TFloatFormat.ffGeneral;
                }
                result = BcdGeneralFormat(Bcd, precision, digits);
                // The sign comes off so that padding, grouping and rounding see only digits.
                // currencyPos moves one place because the '-' is put back in front before
                // AddCurrency runs.
                if (Bcd.IsNegative())
                {
                    sign = "-";
                    result = SysUtils.StringReplace(result, sign, "", default(TReplaceFlags));
                    currencyPos++;
                }
                if (padded)
                {
                    padded = PadInputString(ref result, ref precision, reqIntDigits);
                }
                if (floatFormat != TFloatFormat.ffGeneral)
                {
                    result = BcdFixedOrNumberFormat(result, floatFormat, precision, digits);
                }
                if (padded)
                {
                    result = sign + "0" + Copy(result, 2, (result?.Length ?? 0) - 1);
                }
                else
                {
                    result = sign + result;
                }
                if (CompareStr(moneySymbol, "") != 0)
                {
                    AddCurrency(ref result, currencyPos, moneySymbol);
                }
                // Literal positions are matched against holdFormat, the mask with its symbol,
                // literals and commas removed.
                AddLiterals(literals, ref result, holdFormat);
            }
            finally
            {
                // The list is freed even when formatting throws; the literals inside it were freed
                // by AddLiterals.
                literals.Free();
            }
            return result;
        }

        /// <summary>
        /// Digit is 0-based from the most significant digit. An even digit is the high nibble of
        /// byte Digit/2 and an odd digit the low nibble, so digit 3 is the low nibble of byte 1.
        /// </summary>
        private static byte GetBcdDigit([In()] TBcd Bcd, int Digit)
        {
            byte result;
            if (Digit % 2 == 0)
            {
                result = (byte)(Bcd.FFraction[Digit / 2] >> 4);
            }
            else
            {
                result = (byte)(Bcd.FFraction[Digit / 2] & 15);
            }
            return result;
        }

        /// <summary>
        /// For a position from -10 to 20, it counts how often the table entry FMTBcd.DValue[Digit +
        /// 10] fits into V, subtracting it each time. The count is the digit and V keeps the
        /// remainder for the next, lower position. Positions outside the range give 0. A zero entry
        /// also gives 0, because V &gt;= 0 would otherwise loop forever.
        /// </summary>
        private static byte GetCurrencyDigit(ref Currency V, int Digit)
        {
            byte result = 0;
            if (Digit >= -10 && Digit <= 20)
            {
                Currency power = FMTBcd.DValue[Digit + 10];
                if (!(power == (Currency)0))
                {
                    byte count = 0;
                    while (V >= power)
                    {
                        V = V - power;
                        count = checked((byte)(count + 1));
                    }
                    result = count;
                }
            }
            return result;
        }

        /// <summary>
        /// Splits the mask on FormatMask.Separator outside quotes; Section's numeric value is the
        /// 0-based section index wanted. The loop stops at the separator that ends the wanted
        /// section, so that separator is left out of the copy. If the mask has fewer sections, the
        /// first section is returned: for a two-section mask, index 1 gives the second section and
        /// index 2 gives the first.
        /// </summary>
        private static string GetFormat([In()] string Format, TFormatSection Section)
        {
            string result;
            string firstSection = default(string);
            if (DelphiSystem.Pos(FormatMask.Separator.ToString(), Format) == 0)
            {
                result = Format;
            }
            else
            {
                int sectionStart = 1;
                int sectionIndex = 0;
                int index = sectionStart;
                bool inQuote = false;
                int length = Format?.Length ?? 0;
                while (index <= length)
                {
                    char current = Format[index - 1];
                    if (current == '"' || current == '\'')
                    {
                        inQuote = !inQuote;
                    }
                    else if (current == FormatMask.Separator && !inQuote)
                    {
                        if ((int)Section == sectionIndex)
                        {
                            break;
                        }
                        if (sectionIndex == 0)
                        {
                            firstSection = Copy(Format, sectionStart, index - sectionStart);
                        }
                        sectionStart = index + 1;
                        sectionIndex++;
                    }
                    index++;
                }
                if (sectionIndex == (int)Section)
                {
                    result = Copy(Format, sectionStart, index - sectionStart);
                }
                else
                {
                    result = firstSection;
                }
            }
            return result;
        }

        /// <summary>
        /// Picks V, the digit string multiplied by each digit of M, and removes the separators from
        /// both. Wid and Len end as their digit counts, and DecPos ends as the number of decimal
        /// places in the product. For example, V "12.5" gives DecPos 4-3 = 1 and Wid 3, and M
        /// "0.25" adds 4-2-1+1 = 2, so the product 125×025 has 3 decimals. -255 means neither
        /// operand has a separator.
        /// </summary>
        private static void GetValueAndMultiplyOrder(string A, string B, ref string V, ref string M, int LA, int LB, ref int Wid, ref int Len, ref int DecPos)
        {
            string separator = SysUtils.DecimalSeparator;
            int separatorLength = separator?.Length ?? 0;
            DecPos = 0;
            if (CompareDigits(A, B) > 1)
            {
                V = A;
                M = B;
                Wid = LA;
                Len = LB;
            }
            else
            {
                M = A;
                V = B;
                Wid = LB;
                Len = LA;
            }
            int separatorPosV = DelphiSystem.Pos(separator, V);
            int separatorPosM = DelphiSystem.Pos(separator, M);
            if (separatorPosV == 0 && separatorPosM == 0)
            {
                DecPos = -255;
            }
            else
            {
                if (separatorPosV > 0)
                {
                    V = SysUtils.StringReplace(V, separator, "", default(TReplaceFlags));
                    DecPos = checked(Wid - separatorPosV);
                    Wid = checked(Wid - separatorLength);
                }
                if (separatorPosM > 0)
                {
                    M = SysUtils.StringReplace(M, separator, "", default(TReplaceFlags));
                    DecPos = checked(DecPos + (Len - separatorPosM - separatorLength + 1));
                    Len = checked(Len - separatorLength);
                }
            }
        }

        /// <summary>
        /// Handles cheap cases before long division. If both operands are zero-like, the result is
        /// "0" when A is "" or "0" and a division-by-zero error otherwise. A divisor of "1" returns
        /// A, "-1" puts '-' in front of A, and identical text returns "1".
        /// </summary>
        private static string InternalDivide([In()] string A, [In()] string B)
        {
            string result = default(string);
            if (BlankArgument(A) && BlankArgument(B))
            {
                if (CompareStr(A, "") == 0 || CompareStr(A, "0") == 0)
                {
                    result = "0";
                }
                else
                {
                    BcdDivZeroError();
                }
            }
            else if (CompareStr(B, "1") == 0)
            {
                result = A;
            }
            else if (CompareStr(B, "-1") == 0)
            {
                result = "-" + A;
            }
            else if (string.Compare(A, B, false) == 0)
            {
                result = "1";
            }
            else
            {
                result = InternalLongDivide(A, B);
            }
            return result;
        }

        /// <summary>
        /// Computes A × (1/B). The result is negative when exactly one operand starts with '-'.
        /// Signs and leading zeros are removed, ValueOverOne gives the reciprocal to up to 64
        /// digits, and InternalMultiply forms the product. Then the fraction is cut to 20 places
        /// beyond the larger operand's decimal count. For example, A "1" and B "4" give reciprocal
        /// "0.25" and product "0.25". extraSeparatorLength corrects the counts for separators
        /// longer than one character.
        /// </summary>
        private static string InternalLongDivide(string A, string B)
        {
            string separator = SysUtils.DecimalSeparator;
            int extraSeparatorLength = (separator?.Length ?? 0) - 1;
            string result = "0";
            bool negative;
            if (A[0] == B[0] || A[0] != '-' && B[0] != '-')
            {
                negative = false;
            }
            else
            {
                negative = true;
            }
            if (A[0] == '-')
            {
                A = Copy(A, 2, (A?.Length ?? 0) - 1);
            }
            if (B[0] == '-')
            {
                B = Copy(B, 2, (B?.Length ?? 0) - 1);
            }
            // A dividend of exactly "0" skips the work and leaves the result "0". The
            // zero-stripping loops need a non-zero digit to stop at.
            if (CompareStr(A, "0") != 0)
            {
                while (A[0] == '0')
                {
                    A = Copy(A, 2, (A?.Length ?? 0) - 1);
                }
                while (B[0] == '0')
                {
                    B = Copy(B, 2, (B?.Length ?? 0) - 1);
                }
                result = ValueOverOne(B);
                result = InternalMultiply(A, result);
                int decimals = (A?.Length ?? 0) - DelphiSystem.Pos(separator, A) - extraSeparatorLength;
                if ((B?.Length ?? 0) - DelphiSystem.Pos(separator, B) - extraSeparatorLength > decimals)
                {
                    decimals = (B?.Length ?? 0) - DelphiSystem.Pos(separator, B) - extraSeparatorLength;
                }
                int separatorPos = DelphiSystem.Pos(separator, result);
                if ((result?.Length ?? 0) - separatorPos - extraSeparatorLength > decimals + 20)
                {
                    int newLength = separatorPos + decimals + 20 + extraSeparatorLength;
                    if (result == null)
                    {
                        result = string.Empty;
                    }
                    if (newLength > result.Length)
                    {
                        result = result.PadRight(newLength);
                    }
                    else
                    {
                        result = result.Substring(0, newLength);
                    }
                }
                if (negative)
                {
                    result = "-" + result;
                }
            }
            return result;
        }

        /// <summary>
        /// Schoolbook multiplication over M's digits from right to left. Each partial is V times
        /// one digit with one more trailing zero per step, and AddStrings sums the partials. When V
        /// has fewer than 9 digits the partial comes from an Int64 product; otherwise
        /// StringMultiplyByByte builds it. For example, "123" × "45" gives "615", then "4920", for
        /// a total of "5535". The separator then goes DecPos places from the end.
        /// </summary>
        private static string InternalLongMultiply([In()] string A, [In()] string B)
        {
            int decimalPos = default(int), valueWidth = default(int), multiplierWidth = default(int);
            string value = default(string), multiplier = default(string);
            string separator = SysUtils.DecimalSeparator;
            GetValueAndMultiplyOrder(A, B, ref value, ref multiplier, A?.Length ?? 0, B?.Length ?? 0, ref valueWidth, ref multiplierWidth, ref decimalPos);
            int valueLength = value?.Length ?? 0;
            int multiplierLength = multiplier?.Length ?? 0;
            string zeros = "";
            string total = "";
            string partial;
            for (int index = multiplierWidth; index >= 1; index--)
            {
                if (valueWidth < 9)
                {
                    long product = (multiplier[index - 1] - 48) * SysUtils.StrToInt64(value);
                    partial = Convert.ToString(product) + zeros;
                }
                else
                {
                    byte digit = checked((byte)(multiplier[index - 1] - 48));
                    partial = StringMultiplyByByte(value, digit) + zeros;
                }
                total = AddStrings(partial, total);
                zeros += "0";
            }
            string result = LeftTrim(total);
            if (decimalPos != -255)
            {
                // intLength is the number of integer digits left after taking DecPos decimals.
                // Zero puts "0" and the separator in front. A negative count puts the separator
                // and that many zeros in front: "5" with DecPos 2 gives the separator followed by
                // "05".
                int intLength = (result?.Length ?? 0) - decimalPos;
                if (intLength == 0)
                {
                    result = "0" + separator + result;
                }
                else if (intLength > 0)
                {
                    result = Copy(result, 1, intLength) + separator + Copy(result, intLength + 1, decimalPos);
                }
                else if (intLength < 0)
                {
                    result = separator + DelphiSystem.StringOfChar('0', -intLength) + result;
                }
                // When operands were given with a separator and their combined digits exceed 1024,
                // the product is returned as "".
                if (valueLength + multiplierLength > 1024)
                {
                    result = "";
                }
            }
            return result;
        }

        /// <summary>
        /// A zero operand short-circuits to "0". Products whose combined digits fit in 9 places use
        /// the uint path, and longer ones use long multiplication.
        /// </summary>
        private static string InternalMultiply([In()] string A, [In()] string B)
        {
            string result;
            if (BlankArgument(A) || BlankArgument(B))
            {
                result = "0";
            }
            else if (CanUseShort(A, B, 9))
            {
                result = InternalShortMultiply(A, B);
            }
            else
            {
                result = InternalLongMultiply(A, B);
            }
            return result;
        }

        /// <summary>
        /// Adds digit × V × 10^k for each multiplier digit, counting k from the right, in uint with
        /// checked arithmetic. A sum that does not fit throws OverflowException. For example, "12"
        /// × "34" gives 4·12·1 + 3·12·10 = 408. The separator is then placed as in
        /// InternalLongMultiply: with DecPos 2 this gives "4.08".
        /// </summary>
        private static string InternalShortMultiply([In()] string A, [In()] string B)
        {
            int decimalPos = default(int), valueWidth = default(int), multiplierWidth = default(int);
            string value = default(string), multiplier = default(string);
            string separator = SysUtils.DecimalSeparator;
            GetValueAndMultiplyOrder(A, B, ref value, ref multiplier, A?.Length ?? 0, B?.Length ?? 0, ref valueWidth, ref multiplierWidth, ref decimalPos);
            uint factor = 1u;
            uint total = 0u;
            for (int index = multiplierWidth; index >= 1; index--)
            {
                uint digit = unchecked((uint)(multiplier[index - 1] - 48));
                uint number = unchecked((uint)SysUtils.StrToInt64(value));
                uint product = checked(digit * number * factor);
                total = checked(total + product);
                factor = checked(factor * 10u);
            }
            string result = Convert.ToString((long)total);
            if (decimalPos != -255)
            {
                int intLength = (result?.Length ?? 0) - decimalPos;
                if (intLength == 0)
                {
                    result = "0" + separator + result;
                }
                else if (intLength > 0)
                {
                    result = Copy(result, 1, intLength) + separator + Copy(result, intLength + 1, decimalPos);
                }
                else if (intLength < 0)
                {
                    result = separator + DelphiSystem.StringOfChar('0', -intLength) + result;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true when any character other than '-' or a digit lies outside the separator's
        /// own characters. '-' is accepted at any position, and an empty or null string gives
        /// false. For example, "12,5" while the separator is '.' gives true.
        /// </summary>
        private static bool InvalidBcdString(string Value)
        {
            bool result = false;
            string separator = SysUtils.DecimalSeparator;
            int separatorPos = DelphiSystem.Pos(separator, Value);
            int separatorEnd;
            if (separatorPos == 0)
            {
                separatorEnd = separatorPos;
            }
            else
            {
                separatorEnd = separatorPos + (separator?.Length ?? 0);
            }
            int length = Value?.Length ?? 0;
            for (int index = 1; index <= length; index++)
            {
                char current = Value[index - 1];
                if (current != '-')
                {
                    if (current < '0' || current > '9')
                    {
                        if (index < separatorPos || index >= separatorEnd)
                        {
                            result = true;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Index is the 1-based position of the separator's last character. A one-character
        /// separator is compared directly. A longer one is compared from Index minus its length
        /// plus one.
        /// </summary>
        private static bool IsDecimalSeparator([In()] string S, [In()] string Dot, short Index)
        {
            bool result;
            if ((Dot?.Length ?? 0) == 1)
            {
                result = S[Index - 1] == Dot[0];
            }
            else
            {
                int dotLength = Dot?.Length ?? 0;
                Index = checked((short)(Index - (dotLength - 1)));
                result = CompareStr(Copy(S, Index, dotLength), Dot) == 0;
            }
            return result;
        }

        /// <summary>
        /// Checks the Precision&gt;&gt;1 whole bytes, then, for an odd precision, the high nibble
        /// of the next byte. For example, precision 5 looks at bytes 0 and 1 and the top of byte 2.
        /// The sign bit and bytes past the precision are ignored, so a negative zero is zero.
        /// </summary>
        private bool IsZero()
        {
            bool result = true;
            int index = 0;
            for (; result && index < Precision >> 1; index++)
            {
                if (FFraction[index] != 0)
                {
                    result = false;
                }
            }
            if (result && (Precision & 1) > 0)
            {
                if ((FFraction[index] >> 4) > 0)
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Removes leading '0' characters but always keeps at least one character: "000" gives "0",
        /// and "0.5" gives ".5".
        /// </summary>
        private static string LeftTrim([In()] string Value)
        {
            string result = Value;
            while ((result?.Length ?? 0) > 1 && result[0] == '0')
            {
                result = Copy(result, 2, result.Length - 1);
            }
            return result;
        }

        /// <summary>
        /// Shifts the digits one nibble toward the end. Each output byte takes the previous input
        /// byte's low nibble as its high nibble and the current input byte's high nibble as its low
        /// nibble, over (Size+1)/2 bytes. Byte 0 gains a zero high nibble, and the last low nibble
        /// in range is dropped: 12 34 with Size 4 becomes 01 23. Each byte is read before the same
        /// index is written, so BcdIn and BcdOut may share one buffer, as they do in Normalize.
        /// </summary>
        private static void MoveNibblesRight(ref TBcd BcdOut, [In()] TBcd BcdIn, [In()] byte Size)
        {
            int digit = 0;
            int inIndex = 0;
            int outIndex = 0;
            byte previous = 0;
            for (; digit < Size; digit += 2)
            {
                byte current = BcdIn.FFraction[inIndex];
                BcdOut.FFraction[outIndex] = (byte)((previous & 15) << 4 | (current >> 4));
                previous = current;
                outIndex++;
                inIndex++;
            }
        }

        /// <summary>
        /// One step of long division: subtracts D from V as often as it fits and returns the count
        /// as text, leaving the remainder in R. For example, V "25" and D "7" go 25, 18, 11, 4,
        /// which returns "3" with R "4". V must be less than ten times D for the count to be one
        /// digit.
        /// </summary>
        private static string NextDigit([In()] string V, [In()] string D, ref string R)
        {
            R = V;
            string result = "0";
            while (CompareDigits(R, D) >= 0)
            {
                long count = checked(SysUtils.StrToInt64(result) + 1L);
                result = Convert.ToString(count);
                R = LeftTrim(SubtractStrings(R, D));
            }
            return result;
        }

        /// <summary>
        /// Brings two values to a common even precision and scale so their fraction bytes line up
        /// digit by digit for the add, subtract and compare routines. ExtraDigits integer digits
        /// are kept free besides, for the carry of an addition.
        /// </summary>
        private static void NormalizeBcdPair([In()] TBcd BcdIn1, [In()] TBcd BcdIn2, ref TBcd bcdOut1, ref TBcd bcdOut2, [DefaultParameterValue((ushort)0)] ushort ExtraDigits)
        {
            ushort precision, scale;
            TBcd bcd1 = default(TBcd);
            bcd1.__Initialize__();
            TBcd bcd2 = default(TBcd);
            bcd2.__Initialize__();
            bcd1 = MakeEvenPrecision(BcdIn1);
            bcd1.CloneFraction();
            bcd2 = MakeEvenPrecision(BcdIn2);
            bcd2.CloneFraction();
            if (bcd1.FPrecision > 32 || bcd2.FPrecision > 32)
            {
                precision = checked((ushort)Math.Max(NumberOfDigits(BcdIn1), NumberOfDigits(BcdIn2)));
                if (precision < bcd1.FPrecision)
                {
                    precision = bcd1.FPrecision;
                }
                if (precision < bcd2.FPrecision)
                {
                    precision = bcd2.FPrecision;
                }
                bcd1 = CompactBcd(bcd1, precision);
                bcd1.CloneFraction();
                bcd2 = CompactBcd(bcd2, precision);
                bcd2.CloneFraction();
            }
            precision = checked((ushort)Math.Max(bcd1.FPrecision, bcd2.FPrecision));
            scale = checked((ushort)Math.Max(bcd1.Scale(), bcd2.Scale()));
            // Grows the common precision two digits at a time, keeping it even, until its integer
            // part precision - scale holds each operand's integer digits plus ExtraDigits, or 64
            // is reached. For example, a 4-digit value with scale 2 and a 4-digit value with scale
            // 0 start at precision 4, scale 2. With ExtraDigits 1 they need 5 integer places, so
            // the loop ends at precision 8.
            while (precision < 64 && (precision - scale < bcd1.FPrecision - bcd1.Scale() + ExtraDigits || precision - scale < bcd2.FPrecision - bcd2.Scale() + ExtraDigits))
            {
                precision = checked((ushort)(precision + 2));
            }
            // Normalize then rescales each operand to exactly this precision and scale, so their
            // bytes line up digit for digit.
            bcdOut1 = bcd1.Normalize(precision, scale);
            bcdOut1.CloneFraction();
            bcdOut2 = bcd2.Normalize(precision, scale);
            bcdOut2.CloneFraction();
        }

        /// <summary>
        /// Subtracts two digits for each leading zero byte and stops at one digit or less. For
        /// example, precision 8 with bytes 00 00 12 34 gives 4.
        /// </summary>
        private static int NumberOfDigits([In()] TBcd ABcd)
        {
            int digits = ABcd.FPrecision;
            int index = 0;
            while (digits > 1 && ABcd.FFraction[index] == 0)
            {
                digits -= 2;
                index++;
            }
            return digits;
        }

        private static void OverflowError([In()] string AMessage)
        {
            throw new EBcdOverflowException(AMessage);
        }

        /// <summary>
        /// Counts the integer digits, meaning the characters before the separator, or all of them
        /// when there is none. If fewer than ReqIntDigits, it puts "1" and missing - 1 zeros in
        /// front, adds one to Precision, and returns true. For example, "5.25" with 3 required
        /// gives "105.25". It returns false when nothing was added.
        /// </summary>
        private static bool PadInputString(ref string InputString, ref int Precision, [In()] int ReqIntDigits)
        {
            bool result = true;
            string separator = SysUtils.DecimalSeparator;
            int intDigits = DelphiSystem.Pos(separator, InputString);
            if (intDigits == 0)
            {
                intDigits = InputString?.Length ?? 0;
            }
            else
            {
                intDigits = checked(intDigits - 1);
            }
            int missing = checked(ReqIntDigits - intDigits);
            if (missing > 0)
            {
                InputString = "1" + DelphiSystem.StringOfChar('0', missing - 1) + InputString;
                Precision = checked(Precision + 1);
            }
            else
            {
                result = false;
            }
            return result;
        }

        private static Currency PutCurrencyDigit(byte Value, int Digit)
        {
            // Digits below the table's range are far under Currency's four decimals and add 0.
            Currency result = (Currency)0;
            if (Digit >= -10)
            {
                // Uses the same table entry for Digit + 10 that GetCurrencyDigit subtracts, so
                // both map a digit position to an amount the same way.
                result = FMTBcd.DValue[Digit + 10] * (Currency)Value;
            }
            return result;
        }

        /// <summary>
        /// Packs two digits into byte Digit/2, with Nibble1 high. Digit should be even, because an
        /// odd digit would overwrite the pair that holds the digit before it. For example, (4, 7)
        /// at digit 2 makes byte 1 equal 0x47. A Nibble1 of 16 or more makes the checked cast throw
        /// OverflowException.
        /// </summary>
        private static void PutTwoBcdDigits([In()] byte Nibble1, [In()] byte Nibble2, ref TBcd Bcd, int Digit)
        {
            byte packed = checked((byte)(Nibble1 << 4));
            packed = (byte)(packed | Nibble2 & 15);
            Bcd.FFraction[Digit / 2] = packed;
        }

        /// <summary>
        /// Flips bit 7 and keeps only the low six bits. For example, 0x02 becomes 0x82 and 0x82
        /// becomes 0x02.
        /// </summary>
        private static byte ReverseNegative(byte ASignSpecialPlaces)
        {
            byte result;
            if ((ASignSpecialPlaces & 128) != 0)
            {
                result = (byte)(ASignSpecialPlaces & 63);
            }
            else
            {
                result = (byte)(ASignSpecialPlaces & 63 | 128);
            }
            return result;
        }

        /// <summary>
        /// Counts integer digits after skipping leading zero digits, stopping at zero. Compare and
        /// addition use this to order magnitudes before looking at the digits themselves.
        /// </summary>
        private static ushort SignificantIntDigits([In()] TBcd BcdIn, ushort Digits)
        {
            ushort result = Digits;
            int index = 0;
            while (result > 0)
            {
                // For digit index i, this tests the high nibble of byte i/2 when i is even and the
                // low nibble when i is odd. Digits 0 0 1 2 with Digits 4 give 2.
                if ((BcdIn.FFraction[index / 2] >> (index % 2 == 0 ? 4 : 0) & 15) != 0)
                {
                    break;
                }
                result--;
                index++;
            }
            return result;
        }

        /// <summary>
        /// Multiplies a digit string by one digit B from right to left with a carry, and puts a
        /// final carry in front. For example, "47" × 6: 7·6 = 42 gives "2" carry 4, then 4·6+4 = 28
        /// gives "8" carry 2, so the result is "282". For B up to 9 each step is at most 9·9+8 =
        /// 89, well inside a byte.
        /// </summary>
        private static string StringMultiplyByByte([In()] string Value, byte B)
        {
            byte carry = 0;
            string result = "";
            short index = checked((short)(Value?.Length ?? 0));
            for (; index >= 1; index--)
            {
                byte digit = checked((byte)((unchecked((byte)Value[index - 1]) - 48) * B + carry));
                carry = (byte)(digit / 10);
                if (carry > 0)
                {
                    digit = (byte)(digit % 10);
                }
                result = ((char)(48 + digit)).ToString() + result;
            }
            if (carry > 0)
            {
                result = ((char)(48 + carry)).ToString() + result;
            }
            return result;
        }

        /// <summary>
        /// Subtracts in byte arithmetic, so a negative difference wraps above 9 and marks a borrow;
        /// adding 10 wraps back to the true digit. For example, '3' - '7' with R = 0 is -4, which
        /// wraps to 252; 10 + 252 wraps to 6, so the result is "6" and R becomes 1.
        /// </summary>
        private static string SubtractChars(char V, char M, ref byte R)
        {
            byte digit = unchecked((byte)(V - 48 - (M - 48 + R)));
            string result;
            if (digit > 9)
            {
                result = ((char)(unchecked((byte)(10 + digit)) + 48)).ToString();
                R = 1;
            }
            else
            {
                result = ((char)(digit + 48)).ToString();
                R = 0;
            }
            return result;
        }

        /// <summary>
        /// Subtracts the smaller magnitude, by CompareDigits, from the larger, digit by digit from
        /// the right with a borrow. Leading zeros are kept: "100" - "1" gives "099", which
        /// NextDigit trims. A "0" operand returns the larger operand as it is.
        /// </summary>
        private static string SubtractStrings([In()] string Value, [In()] string Minus)
        {
            string result, larger, smaller;
            if (CompareDigits(Value, Minus) >= 0)
            {
                larger = Value;
                smaller = Minus;
                result = "";
            }
            else
            {
                smaller = Value;
                larger = Minus;
                result = "-";
            }
            if (CompareStr(larger, "") == 0 || CompareStr(smaller, "") == 0)
            {
                if (CompareStr(larger, "") == 0)
                {
                    result = "-" + smaller;
                }
                else
                {
                    result = larger;
                }
            }
            if (CompareStr(larger, "0") == 0 || CompareStr(smaller, "0") == 0)
            {
                if (CompareStr(smaller, "0") == 0)
                {
                    result = larger;
                }
                else if (CompareStr(larger, "0") == 0)
                {
                    result = "0";
                }
                else
                {
                    result = smaller;
                }
            }
            else
            {
                byte borrow = 0;
                int lengthLarger = larger?.Length ?? 0;
                int lengthSmaller = smaller?.Length ?? 0;
                int maxLength = Math.Max(lengthLarger, lengthSmaller);
                result = "";
                for (int index = 0; index <= maxLength - 1; index++)
                {
                    char digitLarger;
                    if (index < lengthLarger)
                    {
                        digitLarger = larger[lengthLarger - index - 1];
                    }
                    else
                    {
                        digitLarger = '0';
                    }
                    char digitSmaller;
                    if (index < lengthSmaller)
                    {
                        digitSmaller = smaller[lengthSmaller - index - 1];
                    }
                    else
                    {
                        digitSmaller = '0';
                    }
                    result = SubtractChars(digitLarger, digitSmaller, ref borrow) + result;
                }
                if (CompareStr(result, "") == 0)
                {
                    result = "0";
                }
            }
            return result;
        }

        private static void SubtractNormalizedFractions([In()] TBcd BcdIn1, [In()] TBcd BcdIn2, ref TBcd BcdOut)
        {
            AddSubtractNormalizedFractions(BcdIn1, BcdIn2, ref BcdOut, true);
        }

        /// <summary>
        /// Builds the reciprocal of D as a digit string. With a separator, a D that starts with it
        /// (decimalPos -1) has the separator removed, and each following zero adds a "0" to the
        /// result and lowers decimalPos. Otherwise the separator is just removed. Powers of ten
        /// only move the decimal point: "100" gives "0.01". Other divisors go through repeated
        /// NextDigit steps, up to 64 + zeroCount digits or until the remainder is "0".
        /// </summary>
        private static string ValueOverOne(string D)
        {
            string separator = SysUtils.DecimalSeparator;
            short decimalPos = checked((short)DelphiSystem.Pos(separator, D));
            string result;
            if (decimalPos > 0)
            {
                result = "10";
                decimalPos = checked((short)(decimalPos - 2));
                if (decimalPos == -1)
                {
                    D = Copy(D, 2, (D?.Length ?? 0) - 1);
                    while (D[0] == '0')
                    {
                        result += "0";
                        D = Copy(D, 2, (D?.Length ?? 0) - 1);
                        decimalPos = checked((short)(decimalPos - 1));
                    }
                }
                else
                {
                    D = SysUtils.StringReplace(D, separator, "", default(TReplaceFlags));
                }
            }
            else
            {
                decimalPos = checked((short)((D?.Length ?? 0) - 1));
                result = "1";
            }
            if (CompareStr(D, "1") == 0 || CompareStr(D, "1" + DelphiSystem.StringOfChar('0', (D?.Length ?? 0) - 1)) == 0)
            {
                result = AdjustDecimalPosition(result, checked((short)(decimalPos - 1)));
            }
            else
            {
                string dividend = "1";
                string remainder = dividend;
                short zeroCount = checked((short)(dividend.Length - 1));
                dividend += DelphiSystem.StringOfChar('0', zeroCount);
                // The first dividend is raised to the smallest "10…0" at least as large as D, so
                // the first NextDigit step already yields a non-zero digit.
                if (CompareDigits(dividend, D) < 0)
                {
                    dividend += "0";
                }
                result = "";
                // For D "4": the dividend becomes "10", NextDigit gives "2" with remainder "2",
                // then "20" gives "5" with remainder "0". The digits "25" with decimalPos 0 become
                // "0.25".
                while (CompareStr(remainder, "0") != 0 && (result?.Length ?? 0) < 64 + zeroCount)
                {
                    result += NextDigit(dividend, D, ref remainder);
                    dividend = remainder + "0";
                }
                result = AdjustDecimalPosition(result, decimalPos);
            }
            return result;
        }

        /// <summary>
        /// Clears all 32 digit bytes. Unless FractionOnly is set, it also gives the 10-digit,
        /// 2-place positive shape that TryParse uses for zero.
        /// </summary>
        private static void ZeroBcd(ref TBcd Bcd, [DefaultParameterValue(false)] bool FractionOnly)
        {
            if (!FractionOnly)
            {
                Bcd.FPrecision = 10;
                Bcd.FSignSpecialPlaces = 2;
            }
            for (int index = 0; index < 32; index++)
            {
                Bcd.FFraction[index] = 0;
            }
        }

        /// <summary>
        /// Parses the text, rescales it to APrecision and AScale with Normalize, and copies the
        /// digits into this value's own new buffer. Invalid text throws from Parse.
        /// </summary>
        public TBcd([In()] string AValue, ushort APrecision, ushort AScale)
        {
            FFraction = new byte[32];
            TBcd parsed = Parse(AValue);
            parsed.CloneFraction();
            TBcd normalized = parsed.Normalize(APrecision, AScale);
            normalized.CloneFraction();
            FPrecision = normalized.FPrecision;
            FSignSpecialPlaces = normalized.FSignSpecialPlaces;
            Array.Copy(normalized.FFraction, 0, FFraction, 0, 32);
        }

        /// <summary>
        /// Stores APrecision digits, of which ADecimals come after the point. Digit i, counted from
        /// the left, is given position APrecision - (ADecimals + i), so the last integer digit is
        /// at position 1 and the first decimal at 0. GetCurrencyDigit extracts them from the most
        /// significant down, shrinking remaining each time. The digits come from the magnitude, and
        /// the sign bit is set only afterwards for negative input. A zero value keeps all digits
        /// zero and stays positive.
        /// </summary>
        public TBcd([In()] Currency AValue, [DefaultParameterValue(32)] int APrecision, [DefaultParameterValue(4)] int ADecimals)
        {
            FFraction = new byte[32];
            FPrecision = checked((byte)APrecision);
            FSignSpecialPlaces = checked((byte)ADecimals);
            for (int index = 0; index < 32; index++)
            {
                FFraction[index] = 0;
            }
            if (!(AValue == (Currency)0))
            {
                Currency remaining;
                if (AValue < (Currency)0)
                {
                    remaining = -AValue;
                }
                else
                {
                    remaining = AValue;
                }
                for (int digit = 0; digit < Precision; digit += 2)
                {
                    byte high = GetCurrencyDigit(ref remaining, checked(APrecision - (ADecimals + digit)));
                    byte low = GetCurrencyDigit(ref remaining, checked(APrecision - (ADecimals + digit + 1)));
                    PutTwoBcdDigits(high, low, ref this, digit);
                }
                if (AValue < (Currency)0)
                {
                    FSignSpecialPlaces = (byte)(FSignSpecialPlaces & 63 | 128);
                }
            }
        }

        /// <summary>
        /// The byte layout is precision, then sign and places, then 32 digit bytes, 34 in all. A
        /// shorter or null array raises EConvertError, and bytes past 34 are ignored.
        /// </summary>
        public static TBcd FromBytes([In()] byte[] AValue)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            if ((AValue != null ? AValue.Length : 0) < 34)
            {
                throw new EConvertError(DelphiSystem.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SBufferNotBCD"));
            }
            result.FPrecision = AValue[0];
            result.FSignSpecialPlaces = AValue[1];
            byte[] fraction = new byte[32];
            Array.Copy(AValue, 2, fraction, 0, 32);
            int count = fraction.Length;
            if (count > 32)
            {
                count = 32;
            }
            Array.Copy(fraction, 0, result.FFraction, 0, count);
            return result;
        }

        /// <summary>
        /// The inverse of FromBytes: it always returns a new 34-byte array.
        /// </summary>
        public static byte[] ToBytes([In()] TBcd Value)
        {
            byte[] result = new byte[34];
            result[0] = Value.FPrecision;
            result[1] = Value.FSignSpecialPlaces;
            for (int index = 0; index < 32; index++)
            {
                result[index + 2] = Value.FFraction[index];
            }
            return result;
        }

        /// <summary>
        /// Null gives Empty(). A boxed TBcd is copied with its own buffer. A DateTime goes through
        /// its OLE automation date and the implicit double conversion. Anything else is first read
        /// as a variant string and parsed; if that throws, it is read as a double instead.
        /// </summary>
        public static TBcd FromObject(object AObject)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            if (AObject == null)
            {
                result = Empty();
                result.CloneFraction();
            }
            else if (AObject is TBcd)
            {
                result = (TBcd)AObject;
                result.CloneFraction();
            }
            else if (AObject is DateTime)
            {
                DateTime date = (DateTime)AObject;
                result = date.ToOADate();
                result.CloneFraction();
            }
            else
            {
                try
                {
                    result = Parse(VariantHelper.op_Implicit(AObject));
                    result.CloneFraction();
                }
                catch (Exception)
                {
                    result = (TBcd)(double)VariantHelper.op_Implicit(AObject);
                    result.CloneFraction();
                }
            }
            return result;
        }

        /// <summary>
        /// A format may have positive, negative and zero sections split by FormatMask.Separator; the section
        /// is picked from the value's sign and zero state.
        /// </summary>
        public string Format([In()] string Format)
        {
            string result;
            if (IsNegative())
            {
                result = FormatOneBcd(GetFormat(Format, TFormatSection.sectionNegative), this);
            }
            else if (IsZero())
            {
                result = FormatOneBcd(GetFormat(Format, TFormatSection.sectionZero), this);
            }
            else
            {
                result = FormatOneBcd(GetFormat(Format, TFormatSection.sectionPositive), this);
            }
            return result;
        }

        /// <summary>
        /// Goes through Compare, so any zero of any precision or sign counts as empty, as well as
        /// Empty() itself.
        /// </summary>
        public bool IsEmpty()
        {
            bool result = this == Empty();
            return result;
        }

        /// <summary>
        /// Precision 0, places 0 and an all-zero buffer. This is what default(TBcd) becomes after
        /// __Initialize__.
        /// </summary>
        public static TBcd Empty()
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            return result;
        }

        public bool IsNegative()
        {
            bool result = (FSignSpecialPlaces & 128) != 0;
            return result;
        }

        /// <summary>
        /// Returns the same value in a new shape. If the shape already matches, only a copy is
        /// made. Otherwise the digits are shifted right one nibble at a time, adding leading zeros,
        /// until the precision reaches APrecision - scaleShift. Then the scale change is added to
        /// the precision. Raising the scale exposes zero digits at the end, and lowering it cuts
        /// trailing digits without rounding. The sign bit is cleared by the new places byte and
        /// restored at the end.
        /// </summary>
        public TBcd Normalize(ushort APrecision, ushort AScale)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            if (FPrecision == APrecision && (ushort)(FSignSpecialPlaces & 63) == AScale)
            {
                result = this;
                result.CloneFraction();
            }
            else
            {
                bool negative = (FSignSpecialPlaces & 128) != 0;
                short oldScale = (short)(FSignSpecialPlaces & 63);
                short scaleShift = checked((short)(AScale - oldScale));
                result.FPrecision = FPrecision;
                Array.Copy(FFraction, 0, result.FFraction, 0, 32);
                result.FSignSpecialPlaces = checked((byte)AScale);
                // Example: 123.4 (precision 4, scale 1) to (6, 2): one shift makes 0 1 2 3 4 at
                // precision 5, then the scale shift of 1 makes precision 6, giving 0123.40. And
                // 12.345 (5, 3) to (4, 2) needs no shift and becomes precision 4, giving 12.34.
                while (result.FPrecision < APrecision - scaleShift)
                {
                    MoveNibblesRight(ref result, result, 64);
                    result.FPrecision = checked((byte)(result.FPrecision + 1));
                }
                if (result.FPrecision < APrecision || scaleShift < 0)
                {
                    result.FPrecision = checked((byte)(result.FPrecision + scaleShift));
                }
                if (negative)
                {
                    result.FSignSpecialPlaces = (byte)(result.FSignSpecialPlaces & 63 | 128);
                }
            }
            return result;
        }

        /// <summary>
        /// Rounds a decimal string to Position places, half up on the magnitude. Text with no
        /// separator, or with at most Position decimals, comes back unchanged. When the first
        /// dropped digit is below '5' the rest is cut off, and Position 0 also drops the separator.
        /// Otherwise digits are raised from the end through the kept part, and a carry runs left
        /// across the separator: "1.25" at 1 gives "1.3", and "9.96" at 1 gives "10.0".
        /// </summary>
        public static string RoundAt([In()] string Value, short Position)
        {
            string separator = SysUtils.DecimalSeparator;
            short separatorLength = checked((short)(separator?.Length ?? 0));
            string result;
            string sign;
            if (Value[0] == '-')
            {
                result = Copy(Value, 2, int.MaxValue);
                sign = "-";
            }
            else
            {
                result = Value;
                sign = "";
            }
            short separatorPos = checked((short)DelphiSystem.Pos(separator, result));
            short decimals;
            if (separatorPos > 0)
            {
                decimals = checked((short)((result?.Length ?? 0) - (separatorPos + separatorLength - 1)));
            }
            else
            {
                decimals = 0;
            }
            if (separatorPos == 0 || decimals <= Position)
            {
                result = Value;
            }
            else if (result[separatorPos + Position] < '5')
            {
                if (Position == 0)
                {
                    result = sign + Copy(result, separatorLength, separatorPos + Position - 1);
                }
                else
                {
                    result = sign + Copy(result, separatorLength, separatorPos + Position);
                }
            }
            else
            {
                bool carry = false;
                short charPos = 1;
                short lastPos = checked((short)(separatorPos + decimals));
                short firstPos = checked((short)(separatorPos + separatorLength + Position));
                for (short index = lastPos; index >= firstPos; index--)
                {
                    char current = result[index - 1];
                    charPos = checked((short)(index - 1));
                    if (IsDecimalSeparator(result, separator, charPos))
                    {
                        charPos = checked((short)(charPos - separatorLength));
                        Position = checked((short)(Position - separatorLength));
                    }
                    if (current >= '5' | carry)
                    {
                        IncrementDigit(ref result, charPos, ref carry);
                    }
                }
                // The carry keeps moving left past the separator until a digit takes it or the
                // start is reached. A carry left over at the start puts "1" in front.
                while (carry)
                {
                    charPos = checked((short)(charPos - 1));
                    if (charPos == 0)
                    {
                        break;
                    }
                    if (!IsDecimalSeparator(result, separator, charPos))
                    {
                        IncrementDigit(ref result, charPos, ref carry);
                    }
                }
                if (carry)
                {
                    result = sign + "1" + Copy(result, 1, separatorPos + Position);
                }
                else
                {
                    result = sign + Copy(result, 1, separatorPos + Position);
                }
            }
            return result;
        }

        public ushort Scale()
        {
            ushort result = (ushort)(FSignSpecialPlaces & 63);
            return result;
        }

        public ushort SignificantDigits()
        {
            ushort result = checked((ushort)(FPrecision - Scale()));
            return result;
        }

        /// <summary>
        /// A divisor of exactly "0" or "" raises division by zero before any work is done. The
        /// signs are stripped and counted, and the quotient is rounded and parsed. The sign bit is
        /// set when exactly one operand was negative.
        /// </summary>
        public static TBcd StringDivide([In()] string Left, [In()] string Right)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            if (CompareStr(Right, "0") == 0 || CompareStr(Right, "") == 0)
            {
                BcdDivZeroError();
            }
            int negatives = 0;
            string left, right;
            // result's places byte is still 0 at this point, so every quotient is rounded to 10
            // decimals: "1" / "3" gives 0.3333333333.
            byte roundPosition = checked((byte)((result.FSignSpecialPlaces & 63) + 10));
            if (Left[0] == '-')
            {
                negatives++;
                left = Copy(Left, 2, (Left?.Length ?? 0) - 1);
            }
            else
            {
                left = Left;
            }
            if (Right[0] == '-')
            {
                negatives++;
                right = Copy(Right, 2, (Right?.Length ?? 0) - 1);
            }
            else
            {
                right = Right;
            }
            result = Parse(RoundAt(InternalDivide(left, right), roundPosition));
            result.CloneFraction();
            if (negatives % 2 != 0)
            {
                result.FSignSpecialPlaces = (byte)(result.FSignSpecialPlaces & 63 | 128);
            }
            return result;
        }

        /// <summary>
        /// Strips and counts the signs, multiplies the magnitudes as strings, and parses the
        /// product unrounded. The sign bit is set when exactly one operand was negative.
        /// </summary>
        public static TBcd StringMultiply([In()] string Left, [In()] string Right)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            int negatives = 0;
            string left;
            if (Left[0] == '-')
            {
                negatives++;
                left = Copy(Left, 2, (Left?.Length ?? 0) - 1);
            }
            else
            {
                left = Left;
            }
            string right;
            if (Right[0] == '-')
            {
                negatives++;
                right = Copy(Right, 2, (Right?.Length ?? 0) - 1);
            }
            else
            {
                right = Right;
            }
            result = Parse(InternalMultiply(left, right));
            result.CloneFraction();
            if (negatives % 2 != 0)
            {
                result.FSignSpecialPlaces = (byte)(result.FSignSpecialPlaces & 63 | 128);
            }
            return result;
        }

        /// <summary>
        /// With Truncate and a non-zero scale, the value is normalized to scale 0, which drops the
        /// decimals without rounding. For example, 12.7 (precision 3, scale 1) becomes 0 1 2 at
        /// scale 0, giving 12, and -12.7 gives -12. The integer text from ToString is then read
        /// with StrToInt64.
        /// </summary>
        public static long ToInt64([In()] TBcd AValue, [DefaultParameterValue(false)] bool Truncate)
        {
            TBcd value = default(TBcd);
            value.__Initialize__();
            if (Truncate && AValue.Scale() > 0)
            {
                value = AValue.Normalize(AValue.FPrecision, 0);
                value.CloneFraction();
            }
            else
            {
                value = AValue;
                value.CloneFraction();
            }
            long result = SysUtils.StrToInt64(value.ToString());
            return result;
        }

        /// <summary>
        /// Gives the raw packed byte at Index from 0 to 31, holding two digits, not one digit.
        /// </summary>
        [IndexerName("Fraction")]
        [Browsable(false)]
        public byte this[int Index]
        {
            get
            {
                byte result = FFraction[Index];
                return result;
            }
        }

        [Browsable(false)]
        public byte Precision
        {
            get
            {
                byte result = FPrecision;
                return result;
            }
        }

        [Browsable(false)]
        public byte SignSpecialPlaces
        {
            get
            {
                byte result = FSignSpecialPlaces;
                return result;
            }
        }

        /// <summary>
        /// Wraps TryParse and throws an EBcdException with the invalid-value message and the text
        /// when parsing fails.
        /// </summary>
        public static TBcd Parse([In()] string AText)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            result = Parse(AText, (IFormatProvider)null);
            result.CloneFraction();
            return result;
        }

        public static TBcd Parse([In()] string AText, [In()] IFormatProvider AProvider)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            if (!TryParse(AText, ref result))
            {
                BcdErrorFmt(DelphiSystem.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SInvalidBcdValue"), AText);
            }
            return result;
        }

        /// <summary>
        /// Bcd is first set to the 10-digit, 2-place zero, so "0", "" and inputs that fail
        /// validation leave it at zero. The leading loop skips blanks, signs and zeros, and any '-'
        /// marks the value negative. separatorPos is moved with each skipped character so it stays
        /// relative to the digits that remain. Trailing blanks are then removed, the separator is
        /// dropped, an odd digit count gets a leading zero, and the digits are packed in pairs.
        /// </summary>
        public static bool TryParse([In()] string AValue, ref TBcd Bcd)
        {
            string separator = SysUtils.DecimalSeparator;
            bool result;
            ZeroBcd(ref Bcd, false);
            if (InvalidBcdString(AValue))
            {
                result = false;
            }
            else if (CompareStr(AValue, "0") == 0 || CompareStr(AValue, "") == 0)
            {
                result = true;
            }
            else
            {
                result = true;
                bool negative = false;
                short separatorPos = checked((short)DelphiSystem.Pos(separator, AValue));
                if (separatorPos == 0)
                {
                    separatorPos = -1;
                }
                ushort length = checked((ushort)(AValue?.Length ?? 0));
                ushort index = 1;
                while (index <= length)
                {
                    char current = AValue[index - 1];
                    // The characters treated as blank are codes 6, 10, 13 and 14 and the space.
                    bool blank = current == '\u0006' || current == '\n' || current >= 13 && (current < 15 || current == ' ');
                    if (!blank && current != '+' && current != '-' && current != '0')
                    {
                        break;
                    }
                    if (current == '-')
                    {
                        negative = true;
                    }
                    index++;
                    if (separatorPos > 0)
                    {
                        separatorPos = checked((short)(separatorPos - 1));
                    }
                }
                // For "-00.5" three characters are skipped, leaving digits ".5" with length 2 and
                // separatorPos 1.
                length = checked((ushort)(length + 1 - index));
                string digits = Copy(AValue, index, length);
                if (length != 0 && CompareStr(AValue, "0") != 0 && CompareStr(AValue, "") != 0)
                {
                    index = length;
                    while (true)
                    {
                        char current = digits[index - 1];
                        if (!(current == '\u0006' || current == '\n' || current >= 13 && (current < 15 || current == ' ')))
                        {
                            break;
                        }
                        index--;
                    }
                    if (index != length)
                    {
                        int newLength = index;
                        if (digits == null)
                        {
                            digits = string.Empty;
                        }
                        if (newLength > digits.Length)
                        {
                            digits = digits.PadRight(newLength);
                        }
                        else
                        {
                            digits = digits.Substring(0, newLength);
                        }
                        length = index;
                    }
                    // More than 64 characters are accepted only when the separator lies within the
                    // first 64, and the text is then cut to 64 characters, losing trailing
                    // decimals. Otherwise it raises an overflow EBcdException.
                    if (length > 64)
                    {
                        if (separatorPos >= 0 && separatorPos <= 64)
                        {
                            length = 64;
                        }
                        else
                        {
                            BcdError(DelphiSystem.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SBcdOverflow"));
                        }
                    }
                    if (length > 0)
                    {
                        // Once the separator is removed, separatorPos - 1 is the number of integer
                        // digits: ".5" becomes "5" with 0 integer digits.
                        if (separatorPos > 0)
                        {
                            digits = SysUtils.StringReplace(digits, separator, "", default(TReplaceFlags));
                            length = checked((ushort)(length - 1));
                            separatorPos = checked((short)(separatorPos - 1));
                        }
                        // A leading zero evens the count so digits pair into bytes, and the
                        // integer count grows with it: "5" becomes "05" with 1 integer digit.
                        if ((digits?.Length ?? 0) % 2 == 1)
                        {
                            digits = "0" + digits;
                            length = checked((ushort)(length + 1));
                            if (separatorPos >= 0)
                            {
                                separatorPos = checked((short)(separatorPos + 1));
                            }
                        }
                        for (index = 1; index <= length; index = checked((ushort)(index + 2)))
                        {
                            byte high = unchecked((byte)(digits[index - 1] - 48));
                            byte low = checked((byte)(digits[index] - 48));
                            low = (byte)(low & 15);
                            PutTwoBcdDigits(high, low, ref Bcd, index - 1);
                        }
                        // Precision is the packed digit count and places is that count minus the
                        // integer digits. "05" with 1 integer digit gives precision 2 and places
                        // 1, which is 0.5.
                        Bcd.FPrecision = checked((byte)length);
                        if (separatorPos >= 0)
                        {
                            Bcd.FSignSpecialPlaces = checked((byte)(length - separatorPos));
                        }
                        else
                        {
                            Bcd.FSignSpecialPlaces = 0;
                        }
                    }
                    else
                    {
                        // Text made only of signs, blanks and zeros, such as "-000", gets the zero
                        // shape. A '-' still sets the sign bit below.
                        Bcd.FPrecision = 10;
                        Bcd.FSignSpecialPlaces = 2;
                    }
                    if (negative)
                    {
                        Bcd.FSignSpecialPlaces = (byte)(Bcd.FSignSpecialPlaces & 63 | 128);
                    }
                }
            }
            return result;
        }

        public override string ToString()
        {
            string result = ToString((IFormatProvider)null);
            return result;
        }

        /// <summary>
        /// Builds the plain string first. Formats from ffFixed to ffNumber then go through
        /// BcdFixedOrNumberFormat and ffCurrency through BcdCurrencyFormat, and the rest keep the
        /// plain text. ffExponent always throws.
        /// </summary>
        public string ToString(TFloatFormat Format, [In()] int APrecision, [In()] int ADigits)
        {
            string result = BcdGeneralFormat(this, APrecision, ADigits);
            if (Format != TFloatFormat.ffExponent)
            {
                if (Format >= TFloatFormat.ffFixed && Format <= TFloatFormat.ffNumber)
                {
                    result = BcdFixedOrNumberFormat(result, Format, APrecision, ADigits);
                }
                else if (Format == TFloatFormat.ffCurrency)
                {
                    result = BcdCurrencyFormat(this, result, APrecision, ADigits);
                }
            }
            else
            {
                result = BcdScientificFormat(this, APrecision, ADigits);
            }
            return result;
        }

        /// <summary>
        /// Orders by sign first, then by the count of significant integer digits, and only then by
        /// the digits themselves after normalizing. For two negatives the result is flipped.
        /// Zero and negative zero compare equal.
        /// </summary>
        public static int Compare([In()] TBcd Left, [In()] TBcd Right)
        {
            int result;
            TBcd normalized1 = default(TBcd);
            normalized1.__Initialize__();
            TBcd normalized2 = default(TBcd);
            normalized2.__Initialize__();
            // Differing sign bits decide the result at once unless both values are zero.
            if ((Left.FSignSpecialPlaces & 128) != (Right.FSignSpecialPlaces & 128) && !(Left.IsZero() && Right.IsZero()))
            {
                if ((Left.FSignSpecialPlaces & 128) != 0)
                {
                    result = -1;
                }
                else
                {
                    result = 1;
                }
            }
            else
            {
                bool negative = (Left.FSignSpecialPlaces & 128) != 0;
                // Integer digit counts are precision minus scale. SignificantIntDigits then takes
                // off the leading zeros, so 0012.5 and 99.1 both count 2.
                ushort intDigits1 = checked((ushort)(Left.FPrecision - (Left.FSignSpecialPlaces & 63)));
                sbyte significant1 = checked((sbyte)SignificantIntDigits(Left, intDigits1));
                ushort intDigits2 = checked((ushort)(Right.FPrecision - (Right.FSignSpecialPlaces & 63)));
                sbyte significant2 = checked((sbyte)SignificantIntDigits(Right, intDigits2));
                if (significant1 != significant2)
                {
                    if (significant1 > significant2)
                    {
                        result = 1;
                    }
                    else
                    {
                        result = -1;
                    }
                }
                else
                {
                    // Only values with the same count of significant integer digits are normalized
                    // and compared digit by digit. That result can be any digit difference, so
                    // callers use only its sign.
                    NormalizeBcdPair(Left, Right, ref normalized1, ref normalized2, 0);
                    result = CompareNormalizedFractions(normalized1, normalized2, normalized1.FPrecision, normalized2.FPrecision);
                }
                // For two negatives, the larger magnitude is the smaller value, so the sign of the
                // result is flipped.
                if (negative)
                {
                    result = -result;
                }
            }
            return result;
        }

        public static bool Equals([In()] TBcd Left, [In()] TBcd Right)
        {
            bool result = Left == Right;
            return result;
        }

        public override bool Equals(object AValue)
        {
            bool result;
            if (!(AValue is TBcd) || !(this == (TBcd)AValue))
            {
                result = false;
            }
            else
            {
                result = true;
            }
            return result;
        }

        public static TBcd operator +([In()] TBcd Left, [In()] TBcd Right)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            TBcd bcd1 = default(TBcd);
            bcd1.__Initialize__();
            TBcd bcd2 = default(TBcd);
            bcd2.__Initialize__();
            // ExtraDigits 1 leaves an integer place free for a carry out of the top digit.
            NormalizeBcdPair(Left, Right, ref bcd1, ref bcd2, 1);
            ushort precision = bcd1.FPrecision;
            ushort signSpecialPlaces = bcd1.FSignSpecialPlaces;
            bool negative1 = (Left.FSignSpecialPlaces & 128) != 0;
            bool negative2 = (Right.FSignSpecialPlaces & 128) != 0;
            result.FPrecision = checked((byte)precision);
            // After NormalizeBcdPair the two scales match, so the result starts with Left's sign
            // and the common places.
            if (negative1 == negative2 || (bcd1.FSignSpecialPlaces & 63) >= (bcd2.FSignSpecialPlaces & 63))
            {
                result.FSignSpecialPlaces = checked((byte)signSpecialPlaces);
            }
            else
            {
                result.FSignSpecialPlaces = ReverseNegative(checked((byte)signSpecialPlaces));
            }
            // Only the digits are cleared; the precision and places just set are kept.
            ZeroBcd(ref result, true);
            if (negative1 == negative2)
            {
                AddNormalizedFractions(bcd1, bcd2, ref result);
            }
            else
            {
                // With unlike signs, the smaller magnitude is taken from the larger, and the sign
                // flips when Right's magnitude is larger. For example, 3 + (-5) gives 5 - 3 = 2
                // with the sign reversed, so -2. The full common precision is passed, so these
                // counts cover every digit after the leading zeros, and with matching shapes a
                // larger count means a larger magnitude.
                int intDigits1 = SignificantIntDigits(bcd1, precision);
                int intDigits2 = SignificantIntDigits(bcd2, precision);
                if (intDigits1 > intDigits2)
                {
                    SubtractNormalizedFractions(bcd1, bcd2, ref result);
                }
                else if (intDigits2 > intDigits1)
                {
                    SubtractNormalizedFractions(bcd2, bcd1, ref result);
                    result.FSignSpecialPlaces = ReverseNegative(result.FSignSpecialPlaces);
                }
                else
                {
                    if (CompareNormalizedFractions(bcd1, bcd2, checked((short)precision), checked((short)precision)) >= 0)
                    {
                        SubtractNormalizedFractions(bcd1, bcd2, ref result);
                    }
                    else
                    {
                        SubtractNormalizedFractions(bcd2, bcd1, ref result);
                        result.FSignSpecialPlaces = ReverseNegative(result.FSignSpecialPlaces);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Subtraction adds Right with its sign bit reversed. The copy gets its own buffer, so
        /// Right's digits are not touched.
        /// </summary>
        public static TBcd operator -([In()] TBcd Left, [In()] TBcd Right)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            TBcd negated = default(TBcd);
            negated.__Initialize__();
            negated = Right;
            negated.CloneFraction();
            negated.FSignSpecialPlaces = ReverseNegative(negated.FSignSpecialPlaces);
            result = Left + negated;
            result.CloneFraction();
            return result;
        }

        /// <summary>
        /// Multiplies via the decimal strings of both values, so the product's precision and scale
        /// come from Parse of the product text.
        /// </summary>
        public static TBcd operator *([In()] TBcd Left, [In()] TBcd Right)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            result = StringMultiply(Left.ToString(), Right.ToString());
            result.CloneFraction();
            return result;
        }

        /// <summary>
        /// The double is first written with FloatToStrF in general format to 15 significant digits,
        /// and that text is the multiplier.
        /// </summary>
        public static TBcd operator *([In()] TBcd Left, double Right)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            double value = Right;
            string text = SysUtils.FloatToStrF(value, TFloatFormat.ffGeneral, 15, 0);
            result = StringMultiply(Left.ToString(), text);
            result.CloneFraction();
            return result;
        }

        public static TBcd operator *([In()] TBcd Left, string Right)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            result = StringMultiply(Left.ToString(), Right);
            result.CloneFraction();
            return result;
        }

        /// <summary>
        /// Divides via the decimal strings, so the quotient is rounded to 10 decimals by
        /// StringDivide. A zero divisor raises division by zero.
        /// </summary>
        public static TBcd operator /([In()] TBcd Left, [In()] TBcd Right)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            result = StringDivide(Left.ToString(), Right.ToString());
            result.CloneFraction();
            return result;
        }

        /// <summary>
        /// The double is written with FloatToStrF in general format to 15 significant digits before
        /// the division.
        /// </summary>
        public static TBcd operator /([In()] TBcd Left, double Right)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            double value = Right;
            string text = SysUtils.FloatToStrF(value, TFloatFormat.ffGeneral, 15, 0);
            result = StringDivide(Left.ToString(), text);
            result.CloneFraction();
            return result;
        }

        public static TBcd operator /([In()] TBcd Left, string Right)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            result = StringDivide(Left.ToString(), Right);
            result.CloneFraction();
            return result;
        }

        [SpecialName()]
        public static int op_IntDivide([In()] TBcd Left, [In()] TBcd Right)
        {
            // ToInt64 is called with Truncate false, so the quotient text goes to StrToInt64 with
            // any decimals it has. The checked cast throws OverflowException outside the int
            // range.
            int result = checked((int)ToInt64(Left / Right, false));
            return result;
        }

        /// <summary>
        /// Flips the sign bit even for zero; Compare treats both signs of zero as equal.
        /// </summary>
        public static TBcd operator -([In()] TBcd Value)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            result = Value;
            result.CloneFraction();
            result.FSignSpecialPlaces = ReverseNegative(result.FSignSpecialPlaces);
            return result;
        }

        /// <summary>
        /// All six comparison operators go through Compare and test only the sign of its result.
        /// </summary>
        public static bool operator ==([In()] TBcd Left, [In()] TBcd Right)
        {
            bool result = Compare(Left, Right) == 0;
            return result;
        }

        public static bool operator !=([In()] TBcd Left, [In()] TBcd Right)
        {
            bool result = Compare(Left, Right) != 0;
            return result;
        }

        public static bool operator <([In()] TBcd Left, [In()] TBcd Right)
        {
            bool result = Compare(Left, Right) < 0;
            return result;
        }

        public static bool operator <=([In()] TBcd Left, [In()] TBcd Right)
        {
            bool result = Compare(Left, Right) <= 0;
            return result;
        }

        public static bool operator >([In()] TBcd Left, [In()] TBcd Right)
        {
            bool result = Compare(Left, Right) > 0;
            return result;
        }

        public static bool operator >=([In()] TBcd Left, [In()] TBcd Right)
        {
            bool result = Compare(Left, Right) >= 0;
            return result;
        }

        /// <summary>
        /// Always builds a 32-digit value with 4 decimals.
        /// </summary>
        public static implicit operator TBcd([In()] Currency AValue)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            result = new TBcd(AValue, 32, 4);
            result.CloneFraction();
            return result;
        }

        public static implicit operator TBcd([In()] double AValue)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            // A digit pattern keeps very small and very large values out of exponent notation,
            // which Parse rejects; up to 63 decimals, the most a scale holds.
            result = Parse(AValue.ToString("0." + DelphiSystem.StringOfChar('#', 63)));
            result.CloneFraction();
            return result;
        }

        /// <summary>
        /// The integer conversions parse the value's ToString text, so the precision equals the
        /// digit count and the scale is 0.
        /// </summary>
        public static implicit operator TBcd([In()] int AValue)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            result = Parse(AValue.ToString());
            result.CloneFraction();
            return result;
        }

        public static implicit operator TBcd([In()] long AValue)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            result = Parse(AValue.ToString());
            result.CloneFraction();
            return result;
        }

        public static implicit operator TBcd([In()] ushort AValue)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            result = Parse(AValue.ToString());
            result.CloneFraction();
            return result;
        }

        public static implicit operator TBcd([In()] uint AValue)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            result = Parse(AValue.ToString());
            result.CloneFraction();
            return result;
        }

        public static implicit operator TBcd([In()] ulong AValue)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            result = Parse(AValue.ToString());
            result.CloneFraction();
            return result;
        }

        /// <summary>
        /// A boxed TBcd passes through as a copy. Anything else is read as a variant string and
        /// parsed. A failure throws InvalidCastException, not the EBcdException that Parse would
        /// raise.
        /// </summary>
        [SpecialName()]
        public static TBcd op_Implicit([In()] [Variant()] object AValue)
        {
            TBcd result = default(TBcd);
            result.__Initialize__();
            object value = AValue;
            if (value is TBcd)
            {
                result = (TBcd)value;
                result.CloneFraction();
            }
            else if (!TryParse(VariantHelper.op_Implicit(AValue), ref result))
            {
                throw new InvalidCastException();
            }
            return result;
        }

        /// <summary>
        /// Goes through the decimal string from ToString and StrToFloat.
        /// </summary>
        public static implicit operator double([In()] TBcd AValue)
        {
            double result = SysUtils.StrToFloat(AValue.ToString());
            return result;
        }

        /// <summary>
        /// Adds each non-zero digit through PutCurrencyDigit, using the same position mapping as
        /// the Currency constructor. Beyond four decimals it rounds on the fifth decimal: a digit
        /// above 5 adds 0.0001, and exactly 5 adds it only when a later digit is non-zero. Rounding
        /// works on the magnitude before the sign is applied, so negatives round away from zero the
        /// same way.
        /// </summary>
        public static implicit operator Currency([In()] TBcd AValue)
        {
            Currency result = (Currency)0;
            bool negative = (AValue.FSignSpecialPlaces & 128) != 0;
            int scale = AValue.FSignSpecialPlaces & 63;
            for (int digit = 0; digit <= AValue.FPrecision - 1; digit++)
            {
                byte value = GetBcdDigit(AValue, digit);
                if (value != 0)
                {
                    result += PutCurrencyDigit(value, checked(AValue.FPrecision - (scale + digit)));
                }
            }
            if (scale > 4)
            {
                // The integer digits are FPrecision - scale, so the fifth decimal is at that count
                // plus 4. For example, precision 8 with scale 6 reads digit 6.
                byte next = GetBcdDigit(AValue, checked(4 + (AValue.FPrecision - scale)));
                if (next >= 5)
                {
                    if (next > 5)
                    {
                        result += (Currency)0.0001;
                    }
                    else
                    {
                        for (int digit = checked(5 + (AValue.FPrecision - scale)); digit <= AValue.FPrecision - 1; digit++)
                        {
                            if (GetBcdDigit(AValue, digit) != 0)
                            {
                                result += (Currency)0.0001;
                                break;
                            }
                        }
                    }
                }
            }
            if (negative)
            {
                result = -result;
            }
            return result;
        }

        /// <summary>
        /// Anything that is not a TBcd goes through FromObject, so null compares as zero, and text
        /// or DateTime values are converted before Compare.
        /// </summary>
        public int CompareTo(object Right)
        {
            TBcd other = default(TBcd);
            other.__Initialize__();
            if (Right is TBcd)
            {
                other = (TBcd)Right;
                other.CloneFraction();
            }
            else
            {
                other = FromObject(Right);
                other.CloneFraction();
            }
            int result = Compare(this, other);
            return result;
        }

        public TypeCode GetTypeCode()
        {
            TypeCode result = TypeCode.Object;
            return result;
        }

        /// <summary>
        /// Any non-zero value, negative included, gives true.
        /// </summary>
        public bool ToBoolean(IFormatProvider AProvider)
        {
            bool result = !IsZero();
            return result;
        }

        /// <summary>
        /// The integer conversions truncate the decimals through ToInt64 and then use checked
        /// casts, which throw OverflowException outside the target range.
        /// </summary>
        public byte ToByte(IFormatProvider AProvider)
        {
            byte result = checked((byte)this.ToInt64(AProvider));
            return result;
        }

        /// <summary>
        /// Returns the first character of the text, which is '-' for a negative value.
        /// </summary>
        public char ToChar(IFormatProvider AProvider)
        {
            char result = ToString(AProvider)[0];
            return result;
        }

        /// <summary>
        /// The value is read as an OLE automation date through the double conversion.
        /// </summary>
        public DateTime ToDateTime(IFormatProvider AProvider)
        {
            DateTime result = DateTime.FromOADate((double)this);
            return result;
        }

        public decimal ToDecimal(IFormatProvider AProvider)
        {
            decimal result = decimal.Parse(ToString(AProvider));
            return result;
        }

        public double ToDouble(IFormatProvider AProvider)
        {
            double result = (double)this;
            return result;
        }

        public short ToInt16(IFormatProvider AProvider)
        {
            short result = checked((short)this.ToInt64(AProvider));
            return result;
        }

        public int ToInt32(IFormatProvider AProvider)
        {
            int result = checked((int)this.ToInt64(AProvider));
            return result;
        }

        public long ToInt64(IFormatProvider AProvider)
        {
            long result = ToInt64(this, true);
            return result;
        }

        public sbyte ToSByte(IFormatProvider AProvider)
        {
            sbyte result = checked((sbyte)this.ToInt64(AProvider));
            return result;
        }

        /// <summary>
        /// A value too large for float becomes infinity in the cast and is turned into
        /// OverflowException.
        /// </summary>
        public float ToSingle(IFormatProvider AProvider)
        {
            float result = (float)(double)this;
            if (float.IsInfinity(result) || float.IsNaN(result))
            {
                throw new OverflowException();
            }
            return result;
        }

        /// <summary>
        /// Builds plain text: no grouping, a '-' in front for negatives, and
        /// SysUtils.DecimalSeparator between the parts. Any zero comes out as "0". A precision of 0
        /// or above 64 raises an overflow error, since no digits would be valid.
        /// </summary>
        public string ToString(IFormatProvider AProvider)
        {
            string result = default(string);
            if (IsEmpty())
            {
                result = "0";
            }
            else if (FPrecision == 0 || FPrecision > 64)
            {
                OverflowError(DelphiSystem.LoadResString(typeof(DBConsts), "Elrevia.Vcl.DBConsts:SBcdOverflow"));
            }
            else
            {
                string separator = SysUtils.DecimalSeparator;
                bool negative = (FSignSpecialPlaces & 128) != 0;
                short intDigits = (short)(FPrecision - (FSignSpecialPlaces & 63));
                result = "";
                // Leading integer zeros are skipped until the first non-zero digit. At the first
                // decimal place the separator is added, with "0" in front if nothing was written
                // yet. For example, digits 0 0 1 2 0 0 with scale 3 give "1.200".
                for (int digit = 0; digit <= FPrecision - 1; digit++)
                {
                    if (digit == intDigits)
                    {
                        if (CompareStr(result, "") == 0)
                        {
                            result = "0" + separator;
                        }
                        else
                        {
                            result += separator;
                        }
                    }
                    char character = (char)(GetBcdDigit(this, digit) + 48);
                    if (CompareStr(result, "") != 0 || character != '0' || digit >= intDigits)
                    {
                        result += character.ToString();
                    }
                }
                // Trailing decimal zeros are trimmed, and a separator left at the end is removed:
                // "1.200" becomes "1.2", and "5.000" becomes "5".
                if (intDigits < FPrecision)
                {
                    while (result[result.Length - 1] == '0')
                    {
                        result = Copy(result, 1, result.Length - 1);
                    }
                    if (IsDecimalSeparator(result, separator, checked((short)result.Length)))
                    {
                        result = Copy(result, 1, result.Length - (separator?.Length ?? 0));
                    }
                }
                // An all-zero integer value ends up empty here and becomes "0", so no "-0" is
                // produced.
                if (CompareStr(result, "") == 0)
                {
                    result = "0";
                }
                else if (negative)
                {
                    result = "-" + result;
                }
            }
            return result;
        }

        /// <summary>
        /// Dispatches on the TypeCode of the target to the matching conversion, and TypeCode.Empty
        /// yields null. For TypeCode.Object the boxed value itself is returned when the type
        /// accepts a TBcd. That case, DBNull and any other code throw InvalidCastException
        /// otherwise.
        /// </summary>
        public object ToType(Type AType, IFormatProvider AProvider)
        {
            object result = this;
            switch (Type.GetTypeCode(AType))
            {
                case TypeCode.Boolean:
                    result = ToBoolean(AProvider);
                    break;
                case TypeCode.Byte:
                    result = ToByte(AProvider);
                    break;
                case TypeCode.Char:
                    result = ToChar(AProvider);
                    break;
                case TypeCode.DateTime:
                    result = ToDateTime(AProvider);
                    break;
                case TypeCode.Decimal:
                    result = ToDecimal(AProvider);
                    break;
                case TypeCode.Double:
                    result = ToDouble(AProvider);
                    break;
                case TypeCode.Empty:
                    result = null;
                    break;
                case TypeCode.Int16:
                    result = ToInt16(AProvider);
                    break;
                case TypeCode.Int32:
                    result = ToInt32(AProvider);
                    break;
                case TypeCode.Int64:
                    result = this.ToInt64(AProvider);
                    break;
                case TypeCode.SByte:
                    result = ToSByte(AProvider);
                    break;
                case TypeCode.Single:
                    result = ToSingle(AProvider);
                    break;
                case TypeCode.String:
                    result = ToString(AProvider);
                    break;
                case TypeCode.UInt16:
                    result = ToUInt16(AProvider);
                    break;
                case TypeCode.UInt32:
                    result = ToUInt32(AProvider);
                    break;
                case TypeCode.UInt64:
                    result = ToUInt64(AProvider);
                    break;
                case TypeCode.Object:
                    if (!AType.IsInstanceOfType(this))
                    {
                        throw new InvalidCastException();
                    }
                    break;
                default:
                    throw new InvalidCastException();
            }
            return result;
        }

        /// <summary>
        /// Goes through ToInt32 first, so a value above the int range throws before the ushort
        /// check.
        /// </summary>
        public ushort ToUInt16(IFormatProvider AProvider)
        {
            ushort result = checked((ushort)ToInt32(AProvider));
            return result;
        }

        public uint ToUInt32(IFormatProvider AProvider)
        {
            uint result = checked((uint)this.ToInt64(AProvider));
            return result;
        }

        /// <summary>
        /// Drops the decimals by normalizing to scale 0, as ToInt64 does, and then reads the text
        /// with StrToUInt64.
        /// </summary>
        public ulong ToUInt64(IFormatProvider AProvider)
        {
            TBcd value = default(TBcd);
            value.__Initialize__();
            if (Scale() > 0)
            {
                value = Normalize(FPrecision, 0);
                value.CloneFraction();
            }
            else
            {
                value = this;
                value.CloneFraction();
            }
            ulong result = SysUtils.StrToUInt64(value.ToString(AProvider));
            return result;
        }

        /// <summary>
        /// Gives this value a new 32-byte zero buffer, replacing any buffer it shared with another
        /// copy.
        /// </summary>
        public void __Initialize__()
        {
            FFraction = new byte[32];
        }

        /// <summary>
        /// Gives this copy its own buffer with the same bytes. A null buffer makes Clone throw
        /// NullReferenceException.
        /// </summary>
        public void CloneFraction()
        {
            FFraction = (byte[])FFraction.Clone();
        }

        /// <summary>
        /// PrevChar is 1-based. A digit is raised by one, and '9' wraps to '0' with Carry set. A
        /// character that is not a digit, such as the separator, is left alone and Carry is not
        /// changed.
        /// </summary>
        private static void IncrementDigit(ref string Value, [In()] short PrevChar, ref bool Carry)
        {
            char digit = Value[PrevChar - 1];
            if (digit >= '0' && digit <= '9')
            {
                char[] characters = Value.ToCharArray();
                if (digit == '9')
                {
                    characters[PrevChar - 1] = '0';
                    Carry = true;
                }
                else
                {
                    characters[PrevChar - 1] = (char)(digit + 1);
                    Carry = false;
                }
                Value = new string(characters);
            }
        }

        /// <summary>
        /// Both the parameter and the result get their own buffers, so the source digits can be
        /// read while the result is written. An odd precision is shifted one nibble right behind a
        /// leading zero and grows by one digit without changing the value: 1 2 3 in bytes 12 30
        /// becomes 01 23 at precision 4. Bytes past the precision are then cleared, so byte-wise
        /// adding and comparing never see stray digits.
        /// </summary>
        private static TBcd MakeEvenPrecision(TBcd ABcd)
        {
            ABcd.CloneFraction();
            TBcd result = default(TBcd);
            result.__Initialize__();
            result = ABcd;
            result.CloneFraction();
            if ((ABcd.FPrecision & 1) != 0)
            {
                result.FFraction[0] = 0;
                result.FPrecision = checked((byte)(ABcd.FPrecision + 1));
                MoveNibblesRight(ref result, ABcd, ABcd.FPrecision);
            }
            for (int index = result.FPrecision >> 1; index <= 31; index++)
            {
                result.FFraction[index] = 0;
            }
            return result;
        }
    }
}
