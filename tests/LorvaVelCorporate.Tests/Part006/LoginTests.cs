using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Views.Home;
using LorvaVel.Corporate.Views.UserControls;
using System.Threading;
using LorvaVel.Corporate.ViewModel.Login;
using LorvaVel.Shared;
using LorvaVel.Shared.Service;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Plugin.Maui.Biometric;
using Xunit;
using LoginPage = LorvaVel.Corporate.Views.Login.Login;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 1.8: a registered user starts the program, reaches Login and logs on with user id and password; job 1.9: the contract chooser; job 1.11: the idle time-out.</summary>
    [Collection(nameof(StartCollection))]
    public class LoginTests
    {
        [Fact]
        public void RightPasswordLogsOnAndAWrongOneIsRefused()
        {
            var context = SynchronizationContext.Current;
            var dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try
            {
                // maker01 registered on this device: the start goes to Login.
                using var session = new RunningProgram(() => AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("2302", "maker01"));
                session.Run(5);
                var login = session.Pages.OfType<LoginPage>().LastOrDefault();
                Assert.True(login != null, $"pages shown: {string.Join(", ", session.Pages.Select(p => p.GetType().Name))}");
                void Type(string name, string text) => login.FindByName<EntryItemTextTransparent>(name).InputText = text;
                var vm = (LoginViewModel)login.BindingContext;
                var button = login.FindByName<Button>("btnLogin");

                // An empty password keeps the button off.
                Type("txtUsername", "MAKER01");
                Assert.False(vm.IsButtonEnable);

                // A wrong password: the back end refuses it and the user stays logged off.
                Type("txtPassword", "Wrong#2026");
                Assert.True(vm.IsButtonEnable);
                button.SendClicked();
                session.Run(2);
                Assert.False(AppUtility.IsUserLoggedIn);

                // The right password logs maker01 on.
                Type("txtPassword", "Maker#2026");
                button.SendClicked();
                session.Run(2);
                Assert.True(AppUtility.IsUserLoggedIn);
                Assert.Equal("maker01", AppUtility.UserName);
                Assert.Equal("MAKER01", AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("DISPLAY_USER_NAME"));

                // The home shows the accounts' total; the side menu's header the user and this log-on's date.
                var balance = RunningProgram.Private<Label>(session.WaitFor<Home>(), "BottomBalance");
                session.Until(() => !string.IsNullOrEmpty(balance.Text));
                Assert.Equal("34,803.92 USD", balance.Text);
                var header = global::Start.PagePrinter.Texts((Layout)((LeftDrawer)session.Window.Page).FlyoutContent).ToList();
                Assert.Contains("Sok Dara", header);
                Assert.Contains(header, t => t.Contains(DateTime.Today.ToString("MMM dd, yyyy", AppUtility.DEVICE_CULTURE)));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            }
        }

        /// <summary>maker01 registered on a device with a fingerprint sensor.</summary>
        internal static void DeviceWithFingerprint()
        {
            AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("2302", "maker01");
            RunningProgram.UseDeviceWithFingerprint();
            // As in a new process: no hash held from an earlier log-on.
            AppUtility.UserFingerprintHashKey = null;
        }

        /// <summary>The log-on page's "Login with fingerprint" tapped for maker01.</summary>
        internal static void LogOnWithFingerprint(RunningProgram run)
        {
            var login = run.WaitFor<LoginPage>();
            login.FindByName<EntryItemTextTransparent>("txtUsername").InputText = "maker01";
            run.Do(() => RunningProgram.Tap(login.FindByName<Border>("btnBiometric")));
        }

        /// <summary>A new start of the same device: the bank outlives the app, so the new start's log-on goes to the bank the fingerprint was registered with.</summary>
        internal static RunningProgram StartAgain(RunningProgram app)
        {
            var bank = RunningProgram.Bank;
            app.Dispose();
            var next = new RunningProgram(DeviceWithFingerprint, app.DataHome);
            typeof(WebClientProxy).GetField("_dService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(AppUtility.WebServiceManager, bank);
            return next;
        }

        /// <summary>1.8 with the fingerprint: once registered (1.10), "Login with fingerprint" logs the user on and opens the home, in the same run and after a new start.</summary>
        [Fact]
        public void AfterRegisteringTheFingerprintItLogsOnInTheSameRunAndAfterANewStart()
        {
            var sensor = (BiometricAuthenticationService)BiometricAuthenticationService.Default;
            sensor.Status = BiometricHwStatus.Success;
            try
            {
                using var app = new RunningProgram(DeviceWithFingerprint);
                LogOnWithFingerprint(app);
                var register = app.WaitFor<LorvaVel.Corporate.BiometricRegistration.BiometricRegistration>();
                register.FindByName<EntryItemTextTransparent>("txtPassword").InputText = "Maker#2026";
                app.Do(() => register.FindByName<Button>("btnRegister").SendClicked());
                app.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);
                var done = app.WaitFor<LorvaVel.Corporate.BiometricRegistration.BiometricRegistrationCompletion>();
                app.Do(() => done.FindByName<Button>("btnHome").SendClicked());

                LogOnWithFingerprint(app);
                app.WaitFor<Home>();
                Assert.True(AppUtility.IsUserLoggedIn);

                using var next = StartAgain(app);
                LogOnWithFingerprint(next);
                next.WaitFor<Home>();
                Assert.True(AppUtility.IsUserLoggedIn);
                Assert.Equal("maker01", AppUtility.UserName);
            }
            finally
            {
                sensor.Status = BiometricHwStatus.NotEnrolled;
            }
        }

        [Fact]
        public void TheContractChooserListsTheUsersContractsAndTheCurrentOneKeepsTheSession()
        {
            using var program = RunningProgram.LoggedOn();
            // The side menu's "switch contract" (LeftDrawer 2571) asks the bank for the user's contracts.
            program.Do(() => AppUtility.ServiceImpl.GetCorporateUserList());
            var page = program.WaitFor<LorvaVel.Corporate.Views.Login.LoginSwapContract>();
            var vm = (LoginViewModel)page.BindingContext;
            // Sok Dara's two log-ons with the company, the one in use marked.
            Assert.Equal(2, vm.loginContractUserObs.Count);
            var contract = vm.loginContractUserObs.Single(c => c.existingUser);
            Assert.Equal("Acme Trading Co., Ltd. (maker01)", contract.Name);

            // Choosing the contract already in use goes back without logging on again.
            var list = page.FindByName<CollectionView>("LoginAccountList");
            var row = (View)list.ItemTemplate.CreateContent();
            row.BindingContext = contract;
            program.Do(() => RunningProgram.Tap(row));
            Assert.True(program.RunUntil(() => program.Shown is not LorvaVel.Corporate.Views.Login.LoginSwapContract));
            Assert.True(AppUtility.IsUserLoggedIn);
            Assert.Equal("maker01", AppUtility.UserName);
        }

        [Fact]
        public void ChoosingTheOtherContractLogsOnToItAndKeepsTheUserLoggedOn()
        {
            using var program = RunningProgram.LoggedOn();
            var drawer = (LeftDrawer)program.Window.Page;
            program.Do(() => RunningProgram.Tap(((Layout)drawer.FlyoutContent).Children.OfType<StackLayout>().Single(r => r.ClassId == "2571")));
            var page = program.WaitFor<LorvaVel.Corporate.Views.Login.LoginSwapContract>();
            var other = ((LoginViewModel)page.BindingContext).loginContractUserObs.Single(c => !c.existingUser);
            Assert.Equal("payroll01", other.LoginKey);

            var row = (View)page.FindByName<CollectionView>("LoginAccountList").ItemTemplate.CreateContent();
            row.BindingContext = other;
            program.Do(() => RunningProgram.Tap(row));

            // The bank logs the same person on to that contract, without asking again; its home opens.
            program.Until(() => AppUtility.IsUserLoggedIn && program.Window.Page != drawer);
            Assert.Equal("payroll01", AppUtility.UserName);
            Assert.Equal("payroll01", AppUtility.UserContext["2302"]);
            program.WaitFor<Home>();
        }

        [Fact]
        public void AShortIdleSettingLogsTheUserOut()
        {
            using var program = RunningProgram.LoggedOn();
            // The user's auto-logout kept by the bank (as the settings page saves it): ten seconds, in force from the next log-on.
            RunningProgram.Call(RunningProgram.Bank.NativeMBSetAutoLogoutDetailsAsync, new Dictionary<string, string> { ["1945"] = "10" });
            Assert.Null(program.LogOn());
            program.WaitFor<Home>();

            // Idle: the time-out notice comes; its OK ends the session and Login opens.
            var notice = program.WaitFor<LorvaVel.Shared.Controls.IdleSessionTimeout>(30);
            program.Do(() => RunningProgram.Descendants<Button>(notice).Single().SendClicked());
            program.WaitFor<LoginPage>();
            Assert.False(AppUtility.IsUserLoggedIn);
        }
    }
}
