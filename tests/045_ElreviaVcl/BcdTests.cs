using Elrevia.Delphi;
using Elrevia.Vcl;
using Xunit;

namespace Tests.Vcl
{
    public class BcdTests
    {
        [Fact]
        public void AdditionCarriesIntoANewIntegerDigit()
        {
            Assert.Equal("10", (TBcd.Parse("7.5") + TBcd.Parse("2.5")).ToString());
            Assert.Equal("10.1", (TBcd.Parse("7.5") + TBcd.Parse("2.6")).ToString());
            Assert.Equal("10", (TBcd.Parse("9.9") + TBcd.Parse("0.1")).ToString());
        }

        [Fact]
        public void EqualValuesOfOtherScalesCompareEqual()
        {
            Assert.Equal(0, TBcd.Compare(TBcd.Parse("2.50"), TBcd.Parse("2.5")));
            Assert.True(TBcd.Parse("3").Equals(TBcd.Parse("3.0")));
        }

        [Fact]
        public void ASumOfOppositesThatStartsNegativeEqualsZero()
        {
            Assert.True(TBcd.Parse("-1.5") + TBcd.Parse("1.5") == TBcd.Parse("0"));
        }

        [Fact]
        public void CurrencyConversionKeepsEachDigitInItsPlace()
        {
            Assert.Equal("2.5", ((Currency)TBcd.Parse("2.5")).ToString());
            Assert.Equal("123.4567", ((TBcd)(Currency)123.4567m).ToString());
        }

        [Fact]
        public void CurrencyConversionOfManyDecimalsRoundsAtTheFourth()
        {
            Assert.Equal("0.1235", ((Currency)TBcd.Parse("0.123456789012")).ToString());
        }

        [Fact]
        public void AMaskEndingInAWordKeepsTheWholeWord()
        {
            Assert.Equal("1234.50 kr", TBcd.Parse("1234.5").Format("0.00 kr"));
        }

        [Fact]
        public void RoundingKeepsTheDecimalsACarryPassesThrough()
        {
            Assert.Equal("2.00", TBcd.RoundAt("1.995", 2));
            Assert.Equal("1.20", TBcd.Parse("1.195").Format("0.00"));
        }

        [Fact]
        public void DoublesOfAnySizeConvert()
        {
            Assert.Equal(TBcd.Parse("0.00001"), (TBcd)0.00001);
            Assert.Equal(TBcd.Parse("100000000000000000000"), (TBcd)1e20);
            Assert.Equal(TBcd.Parse("12.5"), (TBcd)12.5);
        }

        [Fact]
        public void AFractionBelowOneIsWrittenWithItsLeadingZero()
        {
            Assert.Equal("0.5", TBcd.Parse("0.5").ToString());
            Assert.Equal("1", TBcd.Parse("0.5").Format("0"));
        }
    }
}
