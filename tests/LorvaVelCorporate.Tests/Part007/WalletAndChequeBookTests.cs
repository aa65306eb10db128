using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ServiceRequest.ChequeBook;
using LorvaVel.Corporate.ViewModel.eWallet;
using LorvaVel.Corporate.ViewModel.ServiceRequest.ChequeBook;
using LorvaVel.Corporate.Views.eWallet;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    [Collection(nameof(StartCollection))]
    public class WalletAndChequeBookTests
    {
        /// <summary>4.9 (its first step): the side menu's e-wallet transfer lists the wallet providers the bank offers.</summary>
        [Fact]
        public void EWalletTransferListsTheBanksWalletProviders()
        {
            using var run = RunningProgram.LoggedOn();
            run.Do(() => ((LeftDrawer)run.Window.Page).SLWalletTrasnferInvoke());
            var wallets = run.WaitFor<Wallet>();

            var provider = Assert.Single(((MWalletViewModel)wallets.BindingContext).WalletListDataSource);
            Assert.Equal(("Wing Money", "WNG01", 31), (provider.MerchantNameDisplay, provider.MerchantCode, provider.MerchantId));
        }

        /// <summary>11.2: the cheque-book form offers the accounts the user last looked at; the pick shows in the
        /// account field. Continue stays off: nothing in the tree completes the request (no back-end call for it).</summary>
        [Fact]
        public void ChequeBookFormOffersTheAccounts()
        {
            using var run = RunningProgram.LoggedOn();
            run.Do(() => ((LeftDrawer)run.Window.Page).GetAccountBalance());
            run.Until(() => AppUtility.AccountBalanceResponseList != null);
            run.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("ChequeBookRequest"));
            var form = run.WaitFor<ChequeBookRequest>();
            var vm = (VMChequeBookRequest)form.BindingContext;

            run.Do(() => form.FindByName<PopUpAccountDropDown>("AccountNoPopUp").PopupSelectedItem = vm.AccountItemsSource.First(a => a.AccountNumber == "001100000102"));

            Assert.Contains("0102", vm.AccountNo.Value);
            Assert.False(RunningProgram.Private<Button>(form, "btnContinue").IsEnabled);
        }
    }
}
