/*
 * Checks two rate pages against the bank's data. The exchange-rate test opens its page from the
 * side-menu row whose ClassId is 1071. It renders single rows itself from the list's item
 * template. The fixed-deposit test calls the service directly and takes the page that navigation
 * shows. It then taps the currency button and checks that the list comes back ordered.
 */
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
        /// <summary>12.1: side menu, Exchange rate: each foreign currency's row shows the bank's buy rate, its sell rate and the currency.</summary>
        [Fact]
        public void ExchangeRatesListTheBanksRates()
        {
            using var run = RunningProgram.LoggedOn();
            var menu = (Layout)((LorvaVel.Corporate.LeftDrawer)run.Window.Page).FlyoutContent;
            run.Do(() => RunningProgram.Tap(menu.Children.OfType<StackLayout>().Single(r => r.ClassId == "1071")));
            var page = run.WaitFor<ExchangeRate>();

            var list = page.FindByName<CollectionView>("IntRate");
            var rates = list.ItemsSource.Cast<ExchangeRates>().ToList();
            // Row builds one row view from the page's own ItemTemplate and binds it to a single
            // rate. The texts read are then the ones the page's template lays out, in that order,
            // so the KHR row reads 4080, then 4120, then KHR.
            string[] Row(string currency)
            {
                var row = (View)list.ItemTemplate.CreateContent();
                // Single throws unless the currency appears exactly once among the rates.
                row.BindingContext = rates.Single(r => r.Currency == currency);
                return global::Start.PagePrinter.Texts(row).ToArray();
            }
            Assert.Equal(new[] { "4080", "4120", "KHR" }, Row("KHR"));
            Assert.Equal("EUR", Row("EUR").Last());
            Assert.Equal("THB", Row("THB").Last());
            Assert.DoesNotContain(rates, r => r.Currency == "USD");
        }

        /// <summary>12.2: the fixed-deposit rates list term, currency and rate, and sort by currency on request.</summary>
        [Fact]
        public void FixedDepositRatesSortByCurrency()
        {
            using var run = new RunningProgram();
            // The returned value is discarded, because the call is made for the navigation it
            // starts; Follow then returns the page it shows.
            _ = AppUtility.ServiceImpl.GetFixedDepositRate();
            var page = Assert.IsType<FixedDepositInterestRate>(run.Follow());

            var list = page.FindByName<ListView>("IntRate");
            var rows = list.ItemsSource.Cast<InterestRates>().ToList();
            Assert.NotEmpty(rows);
            Assert.All(rows, r => Assert.False(string.IsNullOrEmpty(r.InterestRate)));

            // The list is read again after the button and Follow, because the sort may replace the
            // ItemsSource rather than reorder it.
            page.FindByName<Button>("currencyBtn").SendClicked();
            run.Follow();
            var currencies = page.FindByName<ListView>("IntRate").ItemsSource.Cast<InterestRates>().Select(r => r.Currency).ToList();
            // A sorted copy is compared with the shown order, so the currencies must be in
            // ascending default string order; for example EUR, KHR, THB passes.
            Assert.Equal(currencies.OrderBy(c => c).ToList(), currencies);
        }
    }
}
