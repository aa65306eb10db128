/*
 * Checks the promotions on the guest home, with no log-on. The test hands the bank's raw banner
 * rows to the guest home. It expects the view model to list, in order, the names of the rows whose
 * "1017" is "138". Selecting the second promotion must open a details page showing that banner's
 * text.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate.ViewModel.Home;
using LorvaVel.Corporate.Views.Home;
using LorvaVel.Corporate.Views.Promotions;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 14.2: the bank's promotions on the guest home, and one opened.</summary>
    [Collection(nameof(StartCollection))]
    public class PromotionsTests
    {
        [Fact]
        public void TheGuestHomeShowsTheBanksPromotionsAndOpensOne()
        {
            using var program = new RunningProgram();
            // As the welcome guide hands them over: the bank's promotional banners.
            var banners = RunningProgram.Call(RunningProgram.Bank.NativMBRetrievePromotionalBannersAsync, new Dictionary<string, string>());
            program.Do(() => AppUtility.BankflexUtilityImpl.PushOpenHomeGuest(banners));
            var guest = program.WaitFor<HomeGuest>();
            var vm = (HomeGuestViewModel)guest.BindingContext;
            var names = banners.Where(r => r["1017"] == "138").Select(r => r["1149"]).ToArray();
            Assert.Equal(names, vm.ItemCollectionOfPromotions.Select(b => b.BannerName));

            // Index 1 needs at least two promotions on the home.
            var second = vm.ItemCollectionOfPromotions[1];
            program.Do(() => guest.FindByName<CollectionView>("promotionCollectin").SelectedItem = second);
            var details = program.WaitFor<PromotionDetails>();
            // The banner row is found again by name, so if two rows share a name, First takes the
            // earlier one.
            Assert.Contains(banners.First(r => r["1149"] == second.BannerName)["BANNER_DETAILS_TEXT"], global::Start.PagePrinter.Texts(details));
        }
    }
}
