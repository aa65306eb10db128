/*
 * Checks how the amount behaviour filters text on a formatted amount entry by appending keys one
 * at a time and reading back what it keeps. The tests change AppUtility's shared decimal setting
 * before building entries. That is why they share one collection, and why the test that lowers the
 * setting restores it.
 */
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part008
{
    /// <summary>
    /// AmountWithDecimalPlacesBehaviorNew on the amount entry: each keystroke is typed one after
    /// the other; a keystroke the rules refuse leaves the amount as it was.
    /// </summary>
    [Collection(nameof(AppUtilityAmountSettings))]
    public class AmountBehaviorTests
    {
        static AmountBehaviorTests()
        {
            // Installs a dispatcher only when the current thread has none; an existing one is left
            // in place.
            if (DispatcherProvider.Current?.GetForCurrentThread() == null)
            {
                DispatcherProvider.SetCurrent(new StandInDispatcher());
            }
        }

        private static FormattedAmountEntry AmountEntry()
        {
            AppUtility.DeviceDecimalSeparator = ".";
            var entry = new FormattedAmountEntry();
            entry.Behaviors.Add(new AmountWithDecimalPlacesBehaviorNew());
            return entry;
        }

        private static string Type(Entry entry, string keys)
        {
            foreach (char key in keys)
            {
                // Each key is appended to the whole current text, so a refused key leaves the
                // earlier value and the next key builds on it.
                entry.Text = (entry.Text ?? string.Empty) + key;
            }
            return entry.Text;
        }

        [Fact]
        public void AmountTakesDigitsAndOneSeparatorUpToTheCurrencysDecimals()
        {
            AppUtility.DecimalPlacesRequired = 2;
            Assert.Equal("1250.45", Type(AmountEntry(), "1250.456"));
            // The second separator is refused, so "12." stays and the "5" then gives "12.5".
            Assert.Equal("12.5", Type(AmountEntry(), "12..5"));
            Assert.Equal("125", Type(AmountEntry(), "1a2-5"));
        }

        [Fact]
        public void CurrencyWithoutDecimalsRefusesTheSeparator()
        {
            AppUtility.DecimalPlacesRequired = 0;
            try
            {
                Assert.Equal("4000", Type(AmountEntry(), "40.00"));
            }
            finally
            {
                // Puts back two decimals even when the assertion fails, since the other tests in
                // the collection expect that value.
                AppUtility.DecimalPlacesRequired = 2;
            }
        }

        [Fact]
        public void AmountStopsAtTheDigitsTheEntryAllowsBeforeTheSeparator()
        {
            AppUtility.DecimalPlacesRequired = 2;
            var entry = AmountEntry();
            entry.NumberOfDigitsBeforeDecimalPlaces = "5";
            // The sixth digit before the separator is dropped, giving 12345, and ".67" then makes
            // 12345.67.
            Assert.Equal("12345.67", Type(entry, "123456.67"));
        }

        [Fact]
        public void ValueThePageWritesWithReactionsOffGoesInOnce()
        {
            AppUtility.DecimalPlacesRequired = 2;
            var entry = AmountEntry();
            entry.ShouldReactToTextChanges = false;
            entry.Text = "1,250.5";
            Assert.Equal("1,250.5", entry.Text);
            Assert.True(entry.ShouldReactToTextChanges);

            entry.Text = "1,250.5x";
            Assert.Equal("1,250.5", entry.Text);
        }
    }

    /// <summary>Tests that set AppUtility's amount settings run one after the other.</summary>
    [CollectionDefinition(nameof(AppUtilityAmountSettings))]
    public class AppUtilityAmountSettings
    {
    }
}
