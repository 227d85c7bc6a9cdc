using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Units
{
    /// <summary>
    /// The FMTBcd unit's shared tables.
    /// </summary>
    public sealed class FMTBcd
    {
        /// <summary>
        /// Powers of ten as Currency: DValue[i] is 10^(i - 11) for i in 0..30, so DValue[Digit + 10]
        /// is the value of digit place Digit, where place 1 is the units. Currency keeps four
        /// decimals and about 9.2E14 whole units, so the entries outside 10^-4..10^14 are 0.
        /// </summary>
        public static readonly Currency[] DValue = BuildDValue();

        private static Currency[] BuildDValue()
        {
            Currency[] result = new Currency[31];
            for (int index = 0; index <= 30; index++)
            {
                int exponent = index - 11;
                if (exponent >= -4 && exponent <= 14)
                {
                    result[index] = (Currency)(decimal)Math.Pow(10, exponent);
                }
                else
                {
                    result[index] = 0;
                }
            }
            return result;
        }
    }
}
