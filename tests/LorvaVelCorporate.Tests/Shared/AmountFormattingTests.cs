/*
 * Pins down AppUtility's amount formatting. ConvertAmountToCurrencySpecific cuts an amount to the
 * currency's decimal places and appends the currency code, while the round-off variant rounds half
 * away from zero. It also covers rate formatting, lenient number parsing and amount validation.
 */
using LorvaVel.Shared;
using Xunit;

namespace LorvaVelCorporate.Tests.Shared
{
    public class AmountFormattingTests
    {
        /// <summary>
        /// The number of decimals follows the currency: JPY 0, USD and KHR 2, KWD 3. Extra digits
        /// are cut, so 1250.456 USD gives 1,250.45.
        /// </summary>
        [Theory]
        [InlineData("1250.456", "USD", "1,250.45 USD")]   // two decimals, cut not rounded
        [InlineData("1234567.8", "KHR", "1,234,567.80 KHR")]
        [InlineData("1250.9", "JPY", "1,250 JPY")]       // no decimals
        [InlineData("12.3456", "KWD", "12.345 KWD")]     // three decimals
        public void AmountIsShownInTheCurrencysDecimalsWithItsCode(string amount, string currency, string expected)
        {
            Assert.Equal(expected, AppUtility.ConvertAmountToCurrencySpecific(amount, currency));
        }

        [Fact]
        public void FlagsDropTheCodeOrKeepTheSign()
        {
            // With all three flags false the code is dropped. The third argument decides whether a
            // minus sign is kept, and text that is not a number comes back unchanged.
            Assert.Equal("1,250.00", AppUtility.ConvertAmountToCurrencySpecific("1250", "USD", false, false, false));
            Assert.Equal("-75.50 USD", AppUtility.ConvertAmountToCurrencySpecific("-75.5", "USD", true));
            Assert.Equal("75.50 USD", AppUtility.ConvertAmountToCurrencySpecific("-75.5", "USD", false));
            Assert.Equal("not a number", AppUtility.ConvertAmountToCurrencySpecific("not a number", "USD"));
        }

        /// <summary>
        /// Compare with cutting: here 1250.455 USD becomes 1,250.46 and 1250.5 JPY becomes 1,251.
        /// </summary>
        [Theory]
        [InlineData("1250.455", "USD", "1,250.46 USD")]
        [InlineData("1250.5", "JPY", "1,251 JPY")]
        public void RoundOffRoundsHalfAwayFromZero(string amount, string currency, string expected)
        {
            Assert.Equal(expected, AppUtility.ConvertAmountToCurrencyWithRoundOff(amount, currency));
        }

        [Fact]
        public void RatesAndPlainNumbers()
        {
            // 3.6725 AED keeps its four decimals, while 4100 KHR gains two.
            Assert.Equal("3.6725 AED", AppUtility.ConvertExchangeRateToCurrencySpecific("3.6725", "AED"));
            Assert.Equal("4,100.00 KHR", AppUtility.ConvertExchangeRateToCurrencySpecific("4100", "KHR"));
            Assert.Equal("1,234.57", AppUtility.ConvertToThousandSeperator("1234.567", 2));
            // Parsing accepts thousands separators, and a non-number gives 0 instead of throwing.
            Assert.Equal(1250.5d, AppUtility.TryCastToDouble("1,250.50"));
            Assert.Equal(0m, AppUtility.TryCastToDecimal("abc"));
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("0", true)]
        [InlineData("abc", true)]
        [InlineData("10.50", false)]
        public void AmountIsNotValidWhenEmptyOrNotAboveZero(string amount, bool notValid)
        {
            // ValidateAmount returns true when the amount is not valid: empty, zero or not a
            // number.
            Assert.Equal(notValid, AppUtility.ValidateAmount(amount));
        }
    }
}
