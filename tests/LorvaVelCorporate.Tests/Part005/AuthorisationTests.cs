using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using LorvaVel.Corporate.Authorization;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Service;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part005
{
    /// <summary>
    /// Part 005's authorisation of instructions (jobs 9.1, 9.2, 9.6): what the maker created waits
    /// for the checker, who opens the approvals page, picks the instruction and approves it with
    /// the OTP the bank sent; the back end then moves the money.
    /// </summary>
    [Collection(nameof(StartCollection))]
    public class AuthorisationTests
    {
        /// <summary>
        /// Part 004's PIN pad is not in this build yet: until it is, this page stands in under its
        /// route and keeps what PushOpenPinVerification hands it (the callback and the OTP id).
        /// </summary>
        private sealed class PinVerification : ContentPage, IQueryAttributable
        {
            public static Action<string, string, Action, string> Callback;
            public static string OtpId;

            public void ApplyQueryAttributes(IDictionary<string, object> query)
            {
                Callback = query["7"] as Action<string, string, Action, string>;
                OtpId = query["131"] as string;
            }
        }

        private sealed class SetupGuide : ContentPage
        {
        }

#pragma warning disable CS0612, CS0618 // named sizes (FontSize="Small"...) still go through this obsolete service, which the Android host provides
        private sealed class NamedSizes : Microsoft.Maui.Controls.Internals.IFontNamedSizeService
        {
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                return size switch { NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Large => 20, _ => 14 };
            }
        }
#pragma warning restore CS0612, CS0618

        private static StandInDispatcher _dispatcher;
        private static ValtaVik.Mobile.MainActivity _activity;

        /// <summary>Starts the program as examples/Start does (once for these tests) and waits for the start to settle.</summary>
        private static void StartProgram()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "p5a-" + Guid.NewGuid().ToString("N")));
            AppUtility.PublicKey = null;
            AppUtility.WebServiceManager = null; // a fresh back end: the start greets the one it makes
            _dispatcher = StandInDispatcher.Install();
#pragma warning disable CS0612, CS0618
            DependencyService.RegisterSingleton<Microsoft.Maui.Controls.Internals.IFontNamedSizeService>(new NamedSizes());
#pragma warning restore CS0612, CS0618
            var application = new ValtaVik.Mobile.MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            application.OnCreate();
            foreach (var (route, type) in new[] { ("SetupGuide", typeof(SetupGuide)), ("PinVerification", typeof(PinVerification)) })
            {
                try
                {
                    Routing.RegisterRoute(route, type);
                }
                catch (ArgumentException)
                {
                    // The route is taken (the real page is in the build, or an earlier test registered it).
                }
            }
            _activity = new ValtaVik.Mobile.MainActivity();
            _activity.PerformCreate(new Android.OS.Bundle());
            Settle();
        }

        /// <summary>Runs the program's queued work until it has been quiet for a moment; the pages shown meanwhile.</summary>
        private static List<Page> Settle()
        {
            return PagePrinter.Follow(_dispatcher, () => _activity.MauiWindow as Window, TextWriter.Null, TimeSpan.FromSeconds(1.5), TimeSpan.FromSeconds(30));
        }

        private static Page Shown()
        {
            return PagePrinter.Shown(_activity.MauiWindow as Window);
        }

        private static ISoapService BackEnd()
        {
            var field = typeof(WebClientProxy).GetField("_dService", BindingFlags.Instance | BindingFlags.NonPublic);
            return (ISoapService)field.GetValue(AppUtility.WebServiceManager);
        }

        /// <summary>Logs on as the code's log-on does (Utility.InvokeLogon: user id, password, company).</summary>
        private static void LogOn(string user, string password)
        {
            Request failure = null;
            Utility.InvokeLogon("1231", user, "", password, "", "", "en", "1231", 0, null, r => failure = r, null, "acme");
            Settle();
            Assert.Null(failure?.ErrorMessage);
        }

        private static IList<BFDictionary<string, string>> Call(Func<ObservableCollection<Dictionary<string, string>>, System.Threading.Tasks.Task<IList<BFDictionary<string, string>>>> call, params string[] fields)
        {
            var row = new Dictionary<string, string> { ["1017"] = "62" };
            for (var i = 0; i < fields.Length; i += 2)
            {
                row[fields[i]] = fields[i + 1];
            }
            return call(new ObservableCollection<Dictionary<string, string>> { row }).GetAwaiter().GetResult();
        }

        private static decimal Balance(string account)
        {
            var rows = Call(BackEnd().NativeMBGetAccountWithBalanceAsync);
            return decimal.Parse(rows.First(r => r.TryGetValue("1031", out var n) && n == account)["1584"], System.Globalization.CultureInfo.InvariantCulture);
        }

        private static IEnumerable<T> Descendants<T>(Element root) where T : Element
        {
            foreach (var child in ((Microsoft.Maui.IVisualTreeElement)root).GetVisualChildren().OfType<Element>())
            {
                if (child is T found)
                {
                    yield return found;
                }
                foreach (var inner in Descendants<T>(child))
                {
                    yield return inner;
                }
            }
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// The checker (who has already paid something of his own today, so that his own list is not
        /// empty) opens the approvals from the menu's call and turns the switch to others' instructions;
        /// the page, its view model and the row of the instruction the maker made.
        /// </summary>
        private static (MaintainAuthorization, MaintainAuthorizationViewModel, AuthorisationIntructionModel) CheckerOpensOthersInstructions(string instructionId)
        {
            LogOn("checker01", "Checker#2026");
            Call(BackEnd().NativeMBPerformInterAccountTransferForCreateAsync, "2522", "2", "1233", "1827", "1084", "246800",
                "1078", "001100000101", "1058", "001100000102", "1036", "10", "1216", "USD");
            // The bank's authorisation groups: the home's account loader keeps them after log-on
            // (Utility.LoadAccountWithBalanceResponse, not in the tree yet); set as it would.
            AppUtility.AuthorizationTypes = "AUTHORISATION_TYPE_TRANSFERS,AUTHORISATION_TYPE_PAYMENTS,AUTHORISATION_TYPE_PAYROLL,AUTHORISATION_TYPE_OTHERS";
            AppUtility.ServiceImpl.RetreiveAuthorizationList();
            Settle();
            var page = Assert.IsType<MaintainAuthorization>(Shown());
            var vm = (MaintainAuthorizationViewModel)page.BindingContext;

            // Others' instructions: the switch the checker's privilege shows.
            var toggle = Field<StackLayout>(page, "toggleInst");
            Assert.True(toggle.IsVisible);
            Descendants<Switch>(toggle).First().IsToggled = true;
            Settle();
            var waiting = Assert.Single(vm.AuthorisationIntructionList, i => vm.AllInstructionsBundle.Any(r => r["1547"] == i.SelectedMenu && r["1439"] == instructionId));
            return (page, vm, waiting);
        }

        [Fact(Skip = "AuthorisationTests still has its own harness (not yet moved to RunningProgram): after log-on the main page is 004's LeftDrawer with no item (006's Home out of the build), so MaintainAuthorization is never shown -- move it to RunningProgram (which gives the drawer a Home stand-in)")]
        public void CheckerOpensTheMakersBillPaymentAndItsAuthorisationHistory()
        {
            var context = SynchronizationContext.Current;
            try
            {
                StartProgram();
                LogOn("maker01", "Maker#2026");
                var made = Call(BackEnd().NativeMBMaintainInstructionCreateBillPaymentAsync, "2522", "2", "1233", "1827", "1084", "135790",
                    "1078", "001100000101", "1126", "EDC", "1171", "120", "1216", "USD", "1991", "INV-778");
                var instructionId = made.First(r => r.ContainsKey("1439"))["1439"];
                var (list, vm, waiting) = CheckerOpensOthersInstructions(instructionId);

                // A tap on the row opens the bill payment's own view.
                vm.SingleTapCommand.Execute(waiting);
                Settle();
                var view = Assert.IsType<LorvaVel.Corporate.BillPayment.BillPaymentView>(Shown());
                var shownTexts = PagePrinter.Texts(view).ToList();
                Assert.Contains(shownTexts, t => t.Contains("Electricite du Cambodge"));

                // Its history: made by the maker, still waiting.
                Field<Button>(view, "btnHistory").SendClicked();
                Settle();
                var history = Assert.IsType<InstructionAuthorisationHistory>(Shown());
                var historyTexts = PagePrinter.Texts(history).ToList();
                Assert.Contains("Created", historyTexts);
                var made_by = Assert.Single(((InstructionAuthorisationHistoryViewModel)history.BindingContext).InstructionAuthorisationHistoryItemsSource);
                Assert.Equal("Sok Dara", made_by.MakeOrAuthoriser);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        [Fact(Skip = "AuthorisationTests still has its own harness (not yet moved to RunningProgram): after log-on the main page is 004's LeftDrawer with no item (006's Home out of the build), so MaintainAuthorization is never shown -- move it to RunningProgram (which gives the drawer a Home stand-in)")]
        public void AnApprovalWithAWrongOtpLeavesTheInstructionWaitingAndTheMoneyWhereItIs()
        {
            var context = SynchronizationContext.Current;
            try
            {
                StartProgram();
                LogOn("maker01", "Maker#2026");
                var made = Call(BackEnd().NativeMBPerformInterAccountTransferForCreateAsync, "2522", "2", "1233", "1827", "1084", "135790",
                    "1078", "001100000101", "1058", "001100000102", "1036", "300", "1216", "USD");
                var instructionId = made.First(r => r.ContainsKey("1439"))["1439"];
                var (page, vm, waiting) = CheckerOpensOthersInstructions(instructionId);
                var sourceBefore = Balance("001100000101");

                vm.LongPressCommand.Execute(waiting);
                Field<Button>(page, "btnApprove").SendClicked();
                Settle();
                Field<AuthorisationMechanismPopup>(page, "authorisationMechanism").PerformOTPInvoke("1230");
                Settle();
                var sent = ((SoapService)BackEnd()).LastIssuedOtp;
                PinVerification.Callback(sent == "000000" ? "111111" : "000000", "1230", () => { }, PinVerification.OtpId);
                Settle();

                Assert.Same(page, Shown());
                var status = Call(BackEnd().NativeMBRetrieveSingleInstructionDetailAsync, "1439", instructionId).First(r => r.ContainsKey("1439"))["1105"];
                Assert.Equal("Waiting For Checker", status);
                Assert.Equal(sourceBefore, Balance("001100000101"));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        [Fact(Skip = "AuthorisationTests still has its own harness (not yet moved to RunningProgram): after log-on the main page is 004's LeftDrawer with no item (006's Home out of the build), so MaintainAuthorization is never shown -- move it to RunningProgram (which gives the drawer a Home stand-in)")]
        public void CheckerRevertsTheInstructionToTheMakerWithTheReasonHeTyped()
        {
            var context = SynchronizationContext.Current;
            try
            {
                StartProgram();
                LogOn("maker01", "Maker#2026");
                var made = Call(BackEnd().NativeMBPerformInterAccountTransferForCreateAsync, "2522", "2", "1233", "1827", "1084", "135790",
                    "1078", "001100000101", "1058", "001100000102", "1036", "75", "1216", "USD");
                var instructionId = made.First(r => r.ContainsKey("1439"))["1439"];
                var (page, vm, waiting) = CheckerOpensOthersInstructions(instructionId);
                var sourceBefore = Balance("001100000101");

                // Revert: the reason pop-up; "Other" and a typed reason; Submit; the OTP way and its code.
                vm.LongPressCommand.Execute(waiting);
                Field<Button>(page, "btnRevert").SendClicked();
                Settle();
                var reasons = Field<RevertDeclinePopup>(page, "PopupRevertDeclinePopup");
                Assert.True(reasons.IsVisible);
                vm.DeclineRevertTypeItemSelected = vm.DeclineRevertTypeList.First(r => r.OptionValue == "REVERTBACK_REASON_OTHER");
                reasons.FindByName<EntryItemEditor>("txtDeclineReason").FindByName<Editor>("customText").Text = "Wrong invoice attached";
                Descendants<Button>(reasons).First(b => b.Text == LorvaVel.Shared.Resources.BankFlexResx.btnSubmit).SendClicked();
                Settle();
                Field<AuthorisationMechanismPopup>(page, "authorisationMechanism").PerformOTPInvoke("1230");
                Settle();
                PinVerification.Callback(((SoapService)BackEnd()).LastIssuedOtp, "1230", () => { }, PinVerification.OtpId);
                Settle();

                var row = Call(BackEnd().NativeMBRetrieveSingleInstructionDetailAsync, "1439", instructionId).First(r => r.ContainsKey("1439"));
                Assert.Equal("Deauthorised", row["1105"]);
                Assert.Equal("Wrong invoice attached", row["1392"]);
                Assert.Equal(sourceBefore, Balance("001100000101"));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        /// <summary>Job 1.10: after log-on the user registers the fingerprint with the password and the SMS code.</summary>
        [Fact(Skip = "PinVerification is now 004's real page (the test's stand-in route is refused): the SMS-code step must be driven through the real PinVerification's OTP entry; the test's own harness must also move to RunningProgram")]
        public void UserRegistersTheFingerprintWithPasswordAndSmsCode()
        {
            var context = SynchronizationContext.Current;
            var sensor = (Plugin.Maui.Biometric.BiometricAuthenticationService)Plugin.Maui.Biometric.BiometricAuthenticationService.Default;
            var sensorStatus = sensor.Status;
            try
            {
                StartProgram();
                sensor.Status = Plugin.Maui.Biometric.BiometricHwStatus.Success;
                AppUtility.BankflexUtilityImpl.NavigateToBiometricRegistration("maker01", (byte)LorvaVel.Shared.Enum.BiometricType.Fingerprint);
                Settle();
                var page = Assert.IsType<LorvaVel.Corporate.BiometricRegistration.BiometricRegistration>(Shown());

                Field<EntryItemTextTransparent>(page, "txtPassword").FindByName<Entry>("customText").Text = "Maker#2026";
                Field<Button>(page, "btnRegister").SendClicked();
                Settle();
                Assert.IsType<PinVerification>(Shown());
                // The code pad hands back no new OTP id (no code was re-sent): the page keeps the bank's.
                PinVerification.Callback(((SoapService)BackEnd()).LastIssuedOtp, "1230", () => { }, "");
                Settle();

                Assert.IsType<LorvaVel.Corporate.BiometricRegistration.BiometricRegistrationCompletion>(Shown());
                LogOn("maker01", "Maker#2026");
                var mechanisms = Call(BackEnd().NativeMBGetAuthorisationMechanismAsync, "1253", "AUTHORIZATION_INSTRUCTIONS").First(r => r.ContainsKey("1237"))["1237"];
                Assert.Contains("FP", mechanisms.Split(';'));
            }
            finally
            {
                sensor.Status = sensorStatus;
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        [Fact(Skip = "AuthorisationTests still has its own harness (not yet moved to RunningProgram): after log-on the main page is 004's LeftDrawer with no item (006's Home out of the build), so MaintainAuthorization is never shown -- move it to RunningProgram (which gives the drawer a Home stand-in)")]
        public void CheckerApprovesWithTheOtpWhatTheMakerCreatedAndTheMoneyMoves()
        {
            var context = SynchronizationContext.Current;
            try
            {
                StartProgram();

                // The maker pays 1,250 USD from the company's current account to its KHR account: it waits for the checker.
                LogOn("maker01", "Maker#2026");
                var made = Call(BackEnd().NativeMBPerformInterAccountTransferForCreateAsync, "2522", "2", "1233", "1827", "1084", "135790",
                    "1078", "001100000101", "1058", "001100000102", "1036", "1250", "1216", "USD", "1067", "Supplier advance");
                var instructionId = made.First(r => r.ContainsKey("1439"))["1439"];
                var sourceBefore = Balance("001100000101");

                var (page, vm, waiting) = CheckerOpensOthersInstructions(instructionId);
                var sourceBeforeApproval = Balance("001100000101");

                // A long press picks it; Approve; the OTP way; the code the bank sent.
                vm.LongPressCommand.Execute(waiting);
                Field<Button>(page, "btnApprove").SendClicked();
                Settle();
                var mechanism = Field<AuthorisationMechanismPopup>(page, "authorisationMechanism");
                Assert.True(mechanism.IsVisible);
                mechanism.PerformOTPInvoke("1230");
                Settle();
                Assert.IsType<PinVerification>(Shown());
                PinVerification.Callback(((SoapService)BackEnd()).LastIssuedOtp, "1230", () => { }, PinVerification.OtpId);
                Settle();

                // The page tells the checker; the bank carried the transfer out.
                Assert.Same(page, Shown());
                var alert = Field<AuthorizationAlert>(page, "authorizationAlertPopUp");
                Assert.True(alert.IsVisible);
                var status = Call(BackEnd().NativeMBRetrieveSingleInstructionDetailAsync, "1439", instructionId).First(r => r.ContainsKey("1439"))["1105"];
                Assert.Equal("Processed", status);
                Assert.True(Balance("001100000101") <= sourceBeforeApproval - 1250m);
                Assert.True(sourceBefore > sourceBeforeApproval);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
