/*
 * Checks the More page's promotions tile. The test saves a personalisation setting with the bank
 * and logs on again so the More menu includes the tile. It selects the tile to open the promotions
 * list, then compares that list, in order, with both the bank's banner rows and the banners stored
 * in the device database. Finally it taps the second banner and checks the details page.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.ViewModel.More;
using LorvaVel.Corporate.ViewModel.Promotions;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.Promotions;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 14.2: the More page's promotions list the bank's banners, kept on the device, and one opens.</summary>
    [Collection(nameof(StartCollection))]
    public class PromotionListTests
    {
        [Fact]
        public void ThePromotionsTileListsTheBanksBannersAndOneOpens()
        {
            using var program = RunningProgram.LoggedOn();
            // The user's More menu, as the personalisation page saves it with the bank; the next log-on brings it.
            RunningProgram.Call(RunningProgram.Bank.NativeMBSavePersonalizationSettingsAsync, new Dictionary<string, string> { ["1971"] = "PROMOTIONAL_BANNER" });
            // The saved setting only reaches the More menu through this second log-on, so it must
            // follow the save; the test expects null from a log-on that works.
            Assert.Null(program.LogOn());
            program.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("More", new Dictionary<string, object> { ["2"] = AppUtility.AccountBalanceResponseList }));
            var more = Assert.IsType<More>(program.Shown);
            // Single fails unless exactly one tile has FrameID "2057".
            var tile = ((MoreViewModel)more.BindingContext).ItemCollectionOfPrivileges.Single(t => t.FrameID == "2057");
            program.Do(() => RunningProgram.Private<CollectionView>(more, "privilegeCollection").SelectedItem = tile);

            var promotions = program.WaitFor<Promotion>();
            // The banners are fetched after the page opens and only rows with "1017" equal to
            // "138" are kept, so the expected names follow the bank's order.
            var banners = RunningProgram.Call(RunningProgram.Bank.NativMBRetrievePromotionalBannersAsync, new Dictionary<string, string>())
                .Where(r => r["1017"] == "138").ToList();
            var list = promotions.FindByName<ListView>("promotionCollectin");
            // Assert.Equal on two sequences compares order as well as content.
            Assert.Equal(banners.Select(b => b["1149"]), ((VmPromotion)promotions.BindingContext).ItemCollectionOfPromotions.Select(b => b.BannerName));
            // Kept on the device, where the list reads them.
            Assert.Equal(banners.Select(b => b["1148"]), AppUtility.GetDatabaseAsync().Result.GetAllPromotionalBanners().Select(b => b.ID));

            // Index 1 needs at least two banner rows.
            var second = banners[1];
            program.Do(() => RunningProgram.TapRow(list, item => ((LorvaVel.Shared.Models.BannerModel)item).ID == second["1148"]));
            var details = program.WaitFor<PromotionDetails>();
            Assert.Contains(second["BANNER_DETAILS_TEXT"], global::Start.PagePrinter.Texts(details));
        }
    }
}
