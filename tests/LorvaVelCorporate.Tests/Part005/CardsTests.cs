/*
 * Checks the cards page opened by PushOpenPhysicalCard after log-on: what its carousel and two
 * transaction lists draw, and which daily limit each card's settings page shows. Drawn renders one
 * item through its list's own ItemTemplate, so an item's text can be checked without depending on
 * the list having created item views. The expected limits come from the page's own view model, so
 * the test compares against whatever values the page loaded.
 */
using System.Linq;
using LorvaVel.Corporate.Views.Cards;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part005
{
    /// <summary>Jobs 10.1 and 10.2: my cards and their settings.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class CardsTests
    {
        /// <summary>The item drawn as the list draws it, from its item template.</summary>
        private static string[] Drawn(ItemsView list, object item)
        {
            // CreateContent builds a fresh view on each call, detached from the list. Setting
            // BindingContext afterwards makes its bindings resolve against the given item.
            var view = (View)list.ItemTemplate.CreateContent();
            view.BindingContext = item;
            return global::Start.PagePrinter.Texts(view).ToArray();
        }

        [Fact]
        public void MyCardsAndTheirRowsAreDrawnAndEachCardOpensItsSettings()
        {
            using var app = new RunningProgram();
            app.LogOnOrFail();

            AppUtility.BankflexUtilityImpl.PushOpenPhysicalCard();
            var cards = app.WaitFor<PhysicalCard>();
            var vm = (LorvaVel.Corporate.ViewModel.Cards.PhysicalCardsViewModel)cards.BindingContext;

            // 10.1: each card drawn with its number, each list's rows with their amounts.
            var carousel = cards.FindByName<CarouselView>("CardCarousel");
            // ItemsSource is typed as IEnumerable, so it is cast to objects. Three items are
            // expected, and the first two are drawn by position.
            var items = ((System.Collections.IEnumerable)carousel.ItemsSource).Cast<object>().ToList();
            Assert.Equal(3, items.Count);
            Assert.Contains("**** **** **** *023", Drawn(carousel, items[0]));
            Assert.Contains("**** **** **** *000", Drawn(carousel, items[1]));
            // Only the first row of each list is drawn, and it must show that list's given amount.
            foreach (var (name, amount) in new[] { ("listOfTransactions", "-25.00"), ("listOfVirtualTransactions", "-15.00") })
            {
                var list = cards.FindByName<CollectionView>(name);
                Assert.Contains(amount, Drawn(list, ((System.Collections.IEnumerable)list.ItemsSource).Cast<object>().First()));
            }

            // 10.2: the physical card's settings show its daily limit, not the virtual card's.
            app.Do(() => RunningProgram.Tap(cards.FindByName<StackLayout>("stackPhysicalCard").Children.OfType<Label>().First()));
            // Tapping the first label in stackPhysicalCard opens the settings. This check and the
            // later one rely on DailyLimit and DailyLimitPhysicalCard being different strings;
            // otherwise the Contains and DoesNotContain pairs could not both pass.
            var texts = global::Start.PagePrinter.Texts(app.WaitFor<PhysicalCardSettings>()).ToList();
            Assert.Contains(vm.DailyLimitPhysicalCard, texts);
            Assert.DoesNotContain(vm.DailyLimit, texts);
            // Pops back and waits until the cards page is shown again, so that the carousel moved
            // next belongs to the visible page.
            app.Do(() => app.Shown.Navigation.PopAsync());
            app.Until(() => app.Shown == cards);

            // Swiped to the virtual card: its own Settings open its settings.
            app.Do(() => carousel.Position = 1);
            // After Position is set to 1, stackVirtualCardDetails is expected to be visible.
            var virtualCard = cards.FindByName<StackLayout>("stackVirtualCardDetails");
            Assert.True(virtualCard.IsVisible);
            // Single requires exactly one label with the text Settings in that stack; zero or
            // several throw.
            app.Do(() => RunningProgram.Tap(virtualCard.Children.OfType<Label>().Single(l => l.Text == "Settings")));
            texts = global::Start.PagePrinter.Texts(app.WaitFor<PhysicalCardSettings>()).ToList();
            Assert.Contains(vm.DailyLimit, texts);
            Assert.DoesNotContain(vm.DailyLimitPhysicalCard, texts);
        }
    }
}
