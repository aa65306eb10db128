using System.Collections;
using System.Linq;
using LorvaVel.Corporate.Views.Rates;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    [Collection(nameof(StartCollection))]
    public class RatesTests
    {
        /// <summary>12.1: the exchange rates menu lists the bank's buy and sell rate of each foreign currency.</summary>
        [Fact]
        public void ExchangeRatesListTheBanksRates()
        {
            using var run = new RunningProgram();
            run.LogOnOrFail();
            _ = AppUtility.ServiceImpl.GetExchangeRate();
            var page = Assert.IsType<ExchangeRate>(run.Follow());

            var rates = page.FindByName<CollectionView>("IntRate").ItemsSource.Cast<ExchangeRates>().ToList();
            var khr = Assert.Single(rates, r => r.Currency == "KHR");
            Assert.Equal("4080", khr.Buy);
            Assert.Equal("4120", khr.Sell);
            Assert.DoesNotContain(rates, r => r.Currency == "USD");
        }

        /// <summary>12.2: the fixed-deposit rates list term, currency and rate, and sort by currency on request.</summary>
        [Fact]
        public void FixedDepositRatesSortByCurrency()
        {
            using var run = new RunningProgram();
            _ = AppUtility.ServiceImpl.GetFixedDepositRate();
            var page = Assert.IsType<FixedDepositInterestRate>(run.Follow());

            var list = page.FindByName<ListView>("IntRate");
            var rows = list.ItemsSource.Cast<InterestRates>().ToList();
            Assert.NotEmpty(rows);
            Assert.All(rows, r => Assert.False(string.IsNullOrEmpty(r.InterestRate)));

            page.FindByName<Button>("currencyBtn").SendClicked();
            run.Follow();
            var currencies = page.FindByName<ListView>("IntRate").ItemsSource.Cast<InterestRates>().Select(r => r.Currency).ToList();
            Assert.Equal(currencies.OrderBy(c => c).ToList(), currencies);
        }
    }
}
