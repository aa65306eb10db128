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
            app.WaitFor<PhysicalCardSettings>();
        }
    }
}
