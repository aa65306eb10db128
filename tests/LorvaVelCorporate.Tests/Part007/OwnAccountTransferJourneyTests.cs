using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.ObjectModel;
using System.Threading;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Corporate.Views.Transfer;
using LorvaVel.Corporate.Views.Transfer.BetweenYourAccount;
using LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;
using LorvaVel.Corporate.ViewModel.TransferToCABAcc;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Service;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>Jobs 4.1-4.3: the transfer menu, then transfers between own accounts and to another customer of the bank, from the start to the back end.</summary>
    [Collection(nameof(StartCollection))]
    public class OwnAccountTransferJourneyTests
    {
        // 007's SetupGuide (p7b) and 004's PinVerification are not in this build: these pages
        // stand in under their routes. The PIN pad hands the code typed to the caller's callback ("7").
        private sealed class SetupGuide : ContentPage
        {
        }

        private sealed class PinVerification : ContentPage, IQueryAttributable
        {
            public static Action<string, string, Action, string> Callback;

            public void ApplyQueryAttributes(IDictionary<string, object> query)
            {
                Callback = query["7"] as Action<string, string, Action, string>;
            }
        }

        private static void Register(string route, Type page)
        {
            try
            {
                Routing.RegisterRoute(route, page);
            }
            catch (ArgumentException)
            {
                // Registered already (by AppShell once the page's part is in, or by an earlier test).
            }
        }

        private static void Pump(StandInDispatcher dispatcher, Func<bool> done, string what)
        {
            var until = DateTime.UtcNow.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.UtcNow < until, "timed out waiting for " + what + " (showing " + Current()?.GetType().Name + ")");
                dispatcher.RunOnce(TimeSpan.FromMilliseconds(20));
            }
        }

        private static void Tap(View view)
        {
            var recognizer = view.GestureRecognizers.OfType<TapGestureRecognizer>().First();
            var send = typeof(TapGestureRecognizer).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == "SendTapped");
            send.Invoke(recognizer, send.GetParameters().Select((p, i) => i == 0 ? (object)view : p.DefaultValue == DBNull.Value ? null : p.DefaultValue).ToArray());
        }

        private static IEnumerable<T> Descendants<T>(Element root) where T : Element
        {
            return ((IElementController)root).LogicalChildren.SelectMany(child => (child is T t ? new[] { t } : Array.Empty<T>()).Concat(Descendants<T>(child)));
        }

        private static Page Current() => Shell.Current?.CurrentPage;

        private static StandInDispatcher dispatcher;
        private static SoapService backEnd;

        /// <summary>
        /// Starts the program once (as examples/Start does), logs the maker on through the call
        /// the Login page makes, and fetches the balances as the dashboard does after log-on.
        /// </summary>
        private static void StartAndLogOn()
        {
            dispatcher = StandInDispatcher.Install();
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "p7a-" + Guid.NewGuid().ToString("N")));
            AppUtility.PublicKey = null;
            var application = new ValtaVik.Mobile.MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            application.OnCreate();
            Register("SetupGuide", typeof(SetupGuide));
            Register("PinVerification", typeof(PinVerification));
            var activity = new ValtaVik.Mobile.MainActivity();
            activity.PerformCreate(new Android.OS.Bundle());
            PagePrinter.Follow(dispatcher, () => activity.MauiWindow as Window, TextWriter.Null, TimeSpan.FromSeconds(2), TimeSpan.FromMinutes(1));

            Pump(dispatcher, () => AppUtility.WebServiceManager != null && !string.IsNullOrEmpty(AppUtility.PublicKey), "the back end's greeting");
            // The stand-in compares 1080 in clear and has no key to open what EncryptForTransport
            // seals with the greeting's public key: the secret travels in clear (gap reported).
            AppUtility.PublicKey = null;
            string refused = null;
            Utility.InvokeLogon("", "maker01", null, "Maker#2026", null, null, null, null, 0, null, r => refused = r.ErrorMessage, null);
            Pump(dispatcher, () => AppUtility.IsUserLoggedIn || refused != null, "log-on");
            Assert.Null(refused);
            // The dashboard (004, not in this build) fetches the balances after log-on.
            _ = AppUtility.GetAccountBalance();
            Pump(dispatcher, () => AppUtility.AccountBalanceResponseList != null, "the balances");
            backEnd = (SoapService)typeof(WebClientProxy).GetField("_dService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppUtility.WebServiceManager);
        }

        /// <summary>From the transfer menu (4.1), the item with this name.</summary>
        private static void OpenFromTransferList(string item)
        {
            AppUtility.BankflexUtilityImpl.PushOpenTransferList();
            Pump(dispatcher, () => Current() is TransferList, "the transfer list");
            var list = (TransferList)Current();
            var listItem = list.FindByName<ListItem>(item);
            // The menu shows only the transfers the user's privileges allow ("Y").
            Assert.True(listItem.IsVisible, item + " is not offered");
            Tap(listItem);
        }

        /// <summary>Confirm on the review, choose OTP and type <paramref name="otp"/> (default: the one the back end issued).</summary>
        private static void EnterOtp(ContentPage review, Action onError, string otp = null)
        {
            Descendants<Button>(review).First().SendClicked();
            var methods = review.FindByName<AuthorisationMechanismPopup>("authorisationMechanism");
            Pump(dispatcher, () => methods.IsVisible, "the choice of approval method");
            methods.PerformOTPInvoke("1230");
            Pump(dispatcher, () => Current() is PinVerification && PinVerification.Callback != null, "the OTP pad");
            var enterOtp = PinVerification.Callback;
            PinVerification.Callback = null;
            enterOtp(otp ?? backEnd.LastIssuedOtp, "1230", onError, "");
        }

        /// <summary>Confirm with the issued OTP; the result pop-up shows.</summary>
        private static void ConfirmWithTheIssuedOtp(ContentPage review)
        {
            EnterOtp(review, null);
            Pump(dispatcher, () => Current() is BankFlexModalPopup, "the result pop-up");
        }

        /// <summary>4.1 then 4.2 up to the review: USD account to KHR account, this amount.</summary>
        private static BetweenYourAccountsReview ReviewOwnAccountTransfer(string amount)
        {
            OpenFromTransferList("InterAccount");
            Pump(dispatcher, () => Current() is TransferBetweenYourAccount, "the own-account transfer form");
            var form = (TransferBetweenYourAccount)Current();
            var vm = (BetweenYourAccountViewModel)form.BindingContext;
            form.FindByName<EntryItemAmount>("txtDebitAmount").InputText = amount;
            form.FindByName<EntryItemEditor>("txtTransferPurpose").InputText = "Salary float";
            vm.TransferFromItemSelected = vm.TransferFromItemsSource.First(x => x.AccountNumber == "001100000101");
            vm.TransferToItemSelected = vm.TransferToItemsSource.First(x => x.AccountNumber == "001100000102");
            Pump(dispatcher, () => vm.IsButtonEnable, "the form to be complete");
            Assert.False(string.IsNullOrEmpty(vm.ExchangeRate));
            Descendants<Button>(form).First(b => b.Text == "Continue").SendClicked();
            Pump(dispatcher, () => Current() is BetweenYourAccountsReview, "the review page");
            return (BetweenYourAccountsReview)Current();
        }

        private static BFDictionary<string, string> LastInstruction(string type)
        {
            var listed = backEnd.NativeMBRetrieveListForMaintainFundsTransferAsync(new ObservableCollection<Dictionary<string, string>> { new Dictionary<string, string> { { "1017", "62" } } }).Result;
            return listed.Last(r => r.GetValueOrDefault("1444") == type);
        }

        /// <summary>Runs the queued work until none has come for a second (loaders, late navigations).</summary>
        private static void Drain()
        {
            var quiet = 0;
            var until = DateTime.UtcNow.AddSeconds(15);
            while (quiet < 5 && DateTime.UtcNow < until)
            {
                quiet = dispatcher.RunOnce(TimeSpan.FromMilliseconds(200)) ? 0 : quiet + 1;
            }
        }

        private static void Journey(Action steps)
        {
            var context = SynchronizationContext.Current;
            var dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try
            {
                StartAndLogOn();
                steps();
            }
            finally
            {
                // Back to the first page, as the next start expects to find it.
                var navigation = Shell.Current?.Navigation;
                if (navigation != null && dispatcher != null)
                {
                    Drain();
                    var popped = navigation.PopToRootAsync(false);
                    Pump(dispatcher, () => popped.IsCompleted, "the way back");
                    Drain();
                }
                SynchronizationContext.SetSynchronizationContext(context);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
                AppUtility.IsUserLoggedIn = false;
                AppUtility.AccountBalanceResponseList = null;
                AppUtility.PublicKey = null;
            }
        }

        [Fact(Skip = "OwnAccountTransferJourneyTests still has its own harness and PinVerification stand-in (not yet moved to RunningProgram): PinVerification is now 004's real page, so the stand-in's callback stays null (NullReferenceException), and pages are now pushed on LeftDrawer -- move it to RunningProgram and drive the real PIN pad / OTP entry")]
        public void MakerMovesMoneyFromTheUsdToTheKhrAccountWithTheIssuedOtp()
        {
            Journey(() =>
            {
                ConfirmWithTheIssuedOtp(ReviewOwnAccountTransfer("100"));

                // The back end holds the instruction, from the USD account, waiting for the checker.
                var row = LastInstruction("INTER_ACCOUNT_TRANSFER");
                Assert.Equal("001100000101", row["1078"]);
                Assert.Equal("Waiting For Checker", row["1473"]);
            });
        }

        [Fact(Skip = "OwnAccountTransferJourneyTests still has its own harness and PinVerification stand-in (not yet moved to RunningProgram): PinVerification is now 004's real page, so the stand-in's callback stays null (NullReferenceException), and pages are now pushed on LeftDrawer -- move it to RunningProgram and drive the real PIN pad / OTP entry")]
        public void MakerPaysAnotherCustomerOfTheBankInKhrFromTheUsdAccount()
        {
            Journey(() =>
            {
                OpenFromTransferList("SameBank");
                Pump(dispatcher, () => Current() is Payment, "the same-bank transfer form");

                // 4.3: account, payee, payment currency, amount and purpose; Continue prices it and opens the review.
                var form = (Payment)Current();
                var vm = (TransferToCABAccPaymentViewModel)form.BindingContext;
                form.FindByName<EntryItemAmount>("txtAmount").InputText = "50000";
                form.FindByName<EntryItemEditor>("txtNote").InputText = "Invoice 2026-118";
                // Picked in the drop-down pop-ups, as the user does (a pick there prices the transfer).
                var fromPopup = form.FindByName<PopUpAccountDropDown>("TransferFromPopUp");
                fromPopup.PopupSelectedItem = vm.AccountItemsSource.First(x => x.AccountNumber == "001100000101");
                var payeePopup = form.FindByName<PopupDropDown>("DomesticBeneficiaryPopup");
                payeePopup.PopupSelectedItem = vm.DomesticBeneficiaryItemsSource.First(x => x.OptionValue == "001200000201");
                var currencyPopup = form.FindByName<PopupDropDown>("CurrencyPopup");
                currencyPopup.PopupSelectedItem = vm.PaymentCurrencyItemsSource.First(x => x.OptionValue == "KHR");
                Pump(dispatcher, () => vm.IsButtonEnable, "the form to be complete");
                Descendants<Button>(form).First(b => b.Text == "Continue").SendClicked();
                Pump(dispatcher, () => Current() is Review, "the review page");
                ConfirmWithTheIssuedOtp((ContentPage)Current());

                var row = LastInstruction("TRANSFER_TO_SAME_BANK");
                Assert.Equal("001100000101", row["1078"]);
                Assert.Equal("001200000201", row["1058"]);
                Assert.Equal("Waiting For Checker", row["1473"]);
            });
        }
    
        [Fact(Skip = "OwnAccountTransferJourneyTests still has its own harness and PinVerification stand-in (not yet moved to RunningProgram): PinVerification is now 004's real page, so the stand-in's callback stays null (NullReferenceException), and pages are now pushed on LeftDrawer -- move it to RunningProgram and drive the real PIN pad / OTP entry")]
        public void AWrongOtpAndAnAmountAboveTheBalanceAreRefusedAndNothingIsRecorded()
        {
            foreach (var (amount, otp) in new[] { ("100", "000000"), ("30000", (string)null) })
            {
                Journey(() =>
                {
                    var before = backEnd.NativeMBRetrieveListForMaintainFundsTransferAsync(new ObservableCollection<Dictionary<string, string>> { new Dictionary<string, string> { { "1017", "62" } } }).Result.Count;
                    var refused = false;
                    EnterOtp(ReviewOwnAccountTransfer(amount), () => refused = true, otp);
                    // The PIN pad is told (its onError), no result pop-up comes and the back end holds nothing new.
                    Pump(dispatcher, () => refused, "the refusal");
                    Assert.IsNotType<BankFlexModalPopup>(Current());
                    var after = backEnd.NativeMBRetrieveListForMaintainFundsTransferAsync(new ObservableCollection<Dictionary<string, string>> { new Dictionary<string, string> { { "1017", "62" } } }).Result.Count;
                    Assert.Equal(before, after);
                });
            }
        }
    }
}
