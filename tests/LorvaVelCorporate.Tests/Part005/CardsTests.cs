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
        [Fact]
        public void MyCardsShowTheCarouselAndTheSettingsOpenFromIt()
        {
            using var app = new RunningProgram();
            app.LogOnOrFail();

            AppUtility.BankflexUtilityImpl.PushOpenPhysicalCard();
            var cards = app.WaitFor<PhysicalCard>();

            var carousel = cards.FindByName<CarouselView>("CardCarousel");
            Assert.Equal(3, ((System.Collections.ICollection)carousel.ItemsSource).Count);
            Assert.NotEmpty((System.Collections.IEnumerable)cards.FindByName<CollectionView>("listOfTransactions").ItemsSource);

            var settings = cards.FindByName<StackLayout>("stackPhysicalCard").Children.OfType<Label>().First();
            RunningProgram.Tap(settings);
            // The physical card's settings: the daily limit the cards hold for it, not the virtual card's.
            var texts = global::Start.PagePrinter.Texts(app.WaitFor<PhysicalCardSettings>()).ToList();
            var vm = (LorvaVel.Corporate.ViewModel.Cards.PhysicalCardsViewModel)cards.BindingContext;
            Assert.Contains(vm.DailyLimitPhysicalCard, texts);
            Assert.DoesNotContain(vm.DailyLimit, texts);
        }
    }
}
