using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.More;
using LorvaVel.Corporate.ViewModel.TopUp;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.TopUp;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    [Collection(nameof(StartCollection))]
    public class TopUpListTests
    {
        /// <summary>
        /// 5.2 from More's top-up tile: the list offers the maker's own mobile number; tapped, its operator (Cellcard,
        /// by its prefix) opens the top-up, where the USD account and the 5 tile are picked, and the top-up confirmed
        /// with the PIN is recorded for that number as an own-phone top-up.
        /// </summary>
        [Fact]
        public void MakerTopsUpTheirOwnPhoneFromTheMoreTile()
        {
            using var run = new RunningProgram();
            run.LogOnOrFail();
            // The user's More menu, as the personalisation page saves it with the bank; the next log-on brings it.
            RunningProgram.Bank.NativeMBSavePersonalizationSettingsAsync(new ObservableCollection<Dictionary<string, string>>
            {
                new() { ["1017"] = "62", ["1971"] = "TOPUP" },
            }).Wait();
            run.LogOnOrFail();
            run.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("More", new Dictionary<string, object> { ["2"] = AppUtility.AccountBalanceResponseList }));
            var more = Assert.IsType<More>(run.Shown);
            var tiles = RunningProgram.Private<CollectionView>(more, "privilegeCollection");
            run.Do(() => tiles.SelectedItem = ((MoreViewModel)more.BindingContext).ItemCollectionOfPrivileges.Single(t => t.FrameID == "1961"));

            var list = run.WaitFor<TopUpList>();
            var numbers = list.FindByName<ListView>("PhoneNumberList");
            run.Until(() => numbers.ItemsSource?.Cast<object>().Any() == true);
            run.Do(() => RunningProgram.TapRow(numbers, n => ((LorvaVel.Shared.Models.PopupDropDownModel)n).OptionText == "012345601"));

            var page = run.WaitFor<TopUp01>();
            var vm = (VMTopup01)page.BindingContext;
            run.Until(() => vm.TransferFromItemsSource.Count > 0);
            run.Do(() => RunningProgram.Private<PopUpAccountDropDown>(page, "TransferFromPopUp").PopupSelectedItem = vm.TransferFromItemsSource.First(a => a.AccountNumber == "001100000101"));
            run.Do(() => RunningProgram.Private<CollectionView>(page, "payCollection").SelectedItem = vm.ItemPayCollection.First(t => t.TextDescription == "5"));
            run.Do(() => RunningProgram.Private<Button>(page, "btn_Continue").SendClicked());
            var review = run.WaitFor<TopUpReview>();
            run.Do(() => review.FindByName<Button>("btnConfirm").SendClicked());
            run.EnterOnPad("135790");
            run.Until(() => RunningProgram.Descendants<DraraRiaAlertPopUp>(review).Any());

            var topUp = Assert.Single(RunningProgram.Call(AppUtility.WebServiceManager.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>()),
                r => r.GetValueOrDefault("1444") == "TOPUP_OWN_MOBILE_PHONE");
            Assert.Equal(("012345601", "103"), (topUp["1975"], topUp["1126"]));
        }
    }
}
