/*
 * Opens a blank favourite through NewFavouriteTests' helper, names it, picks the
 * INTERNATIONAL_PAYMENTS type and presses create, then checks that the international transfer form
 * opens with its pickers filled from the bank's answer: the maker's account 001100000101 among the
 * accounts and at least one overseas beneficiary.
 */
using System;
using System.Linq;
using System.Reflection;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using LorvaVel.Corporate.Views.Favorites;
using LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Jobs 6.3 and 4.6: an overseas favourite goes on to the international transfer form (PushOpenOverSeasTransfer).</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class OverseasFavouriteTests
    {
        [Fact]
        public void ABlankOverseasFavouriteOpensTheInternationalTransferWithTheBanksAnswer()
        {
            using var program = RunningProgram.LoggedOn();
            var page = NewFavouriteTests.OpenABlankTransferFavourite(program);
            var vm = (NewFavouriteViewModel)page.BindingContext;

            page.FindByName<EntryItemText>("txtFavouriteName").FindByName<Entry>("customText").Text = "Supplier Berlin";
            // First throws if the bank offers no INTERNATIONAL_PAYMENTS type; the Pump lets the
            // choice reach the view model before create is pressed.
            page.FindByName<PopupDropDown>("TransferTypePopup").PopupSelectedItem = vm.TransferItemsSource.First(x => x.OptionValue == "INTERNATIONAL_PAYMENTS");
            program.Pump();
            program.Do(() => page.FindByName<Button>("bttnCreateFavourites").SendClicked());

            // The form is filled from the bank's answer for INTERNATIONAL_PAYMENTS: the maker's accounts and overseas beneficiaries.
            var form = program.WaitFor<InternationalTransfer>();
            var transfer = (InternationalTransferViewModel)form.BindingContext;
            Assert.Contains(transfer.AccountItemsSource, a => a.AccountNumber == "001100000101");
            Assert.NotEmpty(transfer.BeneficiaryItemsSource);
        }
    }
}
