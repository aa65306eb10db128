using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.TopUp;
using LorvaVel.Corporate.Views.TopUp;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    [Collection(nameof(StartCollection))]
    public class TopUpTests
    {
        /// <summary>5.2: a Cellcard number opened as the favourites list opens it; the maker picks the USD account and the
        /// 10 tile, continues, confirms with the PIN, and the bank records the top-up for that number.</summary>
        [Fact]
        public void MakerTopsUpAPhoneWithThePin()
        {
            using var run = RunningProgram.LoggedOn();
            var review = ContinueToReview(run, "10");
            run.Do(() => review.FindByName<Button>("btnConfirm").SendClicked());
            run.EnterOnPad("135790");
            run.Until(() => RunningProgram.Descendants<DraraRiaAlertPopUp>(review).Any());
            // The pad is gone: the review, which says what the bank recorded, is shown.
            Assert.Same(review, run.Shown);

            var topUp = Assert.Single(Recorded());
            Assert.Equal(10m, decimal.Parse(topUp["1036"], System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>5.2's rules: a wrong PIN is refused: the pad stays and shows the bank's message, and nothing is recorded.</summary>
        [Fact]
        public void AWrongPinIsRefusedWithItsMessageOnThePad()
        {
            using var run = RunningProgram.LoggedOn();
            var review = ContinueToReview(run, "5");
            run.Do(() => review.FindByName<Button>("btnConfirm").SendClicked());
            run.EnterOnPad("111111");
            var pad = Assert.IsType<LorvaVel.Corporate.Views.PinPad.PinVerification>(run.Shown);
            run.Until(() => RunningProgram.Descendants<DraraRiaAlertPopUp>(pad).Any());
            Assert.Contains("The PIN you entered is not correct.", global::Start.PagePrinter.Texts(RunningProgram.Descendants<DraraRiaAlertPopUp>(pad).First()));
            Assert.Empty(Recorded());
        }

        /// <summary>5.2 from the KHR account: the review's headline gives the riel debited for the 10 USD top-up in KHR.</summary>
        [Fact]
        public void ATopUpFromTheKhrAccountShowsTheRielAmountInKhr()
        {
            using var run = RunningProgram.LoggedOn();
            var review = ContinueToReview(run, "10", "001100000102");
            var headline = ((VMTopUpReview)review.BindingContext).PaymentConfirmationModel.TopSection[1].Value;
            Assert.Equal("40,800.00 KHR", headline);
        }

        private static TopUpReview ContinueToReview(RunningProgram run, string amount, string account = "001100000101")
        {
            var number = new List<string> { "0121234567", "Cellcard", "2", "5,10,20", "103", "1", "100" };
            run.Do(() => AppUtility.BankflexUtilityImpl.PushOpenTopUpScreen(number, "TOPUP_OTHER_NUMBER"));
            var page = run.WaitFor<TopUp01>();
            var vm = (VMTopup01)page.BindingContext;
            run.Until(() => vm.TransferFromItemsSource.Count > 0);

            run.Choose(RunningProgram.Private<EntryAccountDropDown>(page, "ddlTransferFrom"), RunningProgram.Private<PopUpAccountDropDown>(page, "TransferFromPopUp"), a => ((PopupDropDownModel)a).AccountNumber == account);
            run.Do(() => RunningProgram.Private<CollectionView>(page, "payCollection").SelectedItem = vm.ItemPayCollection.First(t => t.TextDescription == amount));
            run.Do(() => RunningProgram.Private<Button>(page, "btn_Continue").SendClicked());
            return run.WaitFor<TopUpReview>();
        }

        private static IEnumerable<BFDictionary<string, string>> Recorded() =>
            RunningProgram.Call(AppUtility.WebServiceManager.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>())
                .Where(r => r.GetValueOrDefault("1444") == "TOPUP_OTHER_NUMBER");
    }
}
