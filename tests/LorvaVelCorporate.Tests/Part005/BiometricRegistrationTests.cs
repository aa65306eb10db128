/*
 * Drives the log-on page and the biometric registration page through a RunningProgram host to
 * check that fingerprint registration works end to end. BiometricAuthenticationService.Default is
 * one shared sensor object. Each test that sets its Status to Success puts it back to NotEnrolled
 * in a finally block, so the next test in the collection starts with nothing enrolled. The first
 * test follows the full path: the fingerprint tap, the password, the one-time code the bank last
 * issued, and then a bank logon made with the stored hash. The second test checks that a sensor
 * refusal and a bank refusal both leave no new code issued and no hash stored.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.BiometricRegistration;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Plugin.Maui.Biometric;
using Xunit;

namespace LorvaVelCorporate.Tests.Part005
{
    /// <summary>Job 1.10: registering biometric log-on from the log-on page.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class BiometricRegistrationTests
    {
        [Fact]
        public void AnEnrolledFingerIsRegisteredWithThePasswordAndTheSmsCode()
        {
            // The cast exposes a settable Status. Because Default is shared, the value set here is
            // seen by the program under test and stays in place until it is reset.
            var sensor = (BiometricAuthenticationService)BiometricAuthenticationService.Default;
            sensor.Status = BiometricHwStatus.Success;
            try
            {
                // maker01 registered on a device with a fingerprint sensor: the start goes to Login.
                using var app = new RunningProgram(() =>
                {
                    // The delegate given to RunningProgram stores the app property keyed 2302 as
                    // maker01 and gives the device a fingerprint sensor, before the test waits for
                    // the Login page.
                    AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("2302", "maker01");
                    RunningProgram.UseDeviceWithFingerprint();
                });
                var login = app.WaitFor<LorvaVel.Corporate.Views.Login.Login>();
                // The log-on page offers the fingerprint (the bank applies it); with none registered yet, its button registers one.
                var fingerprint = login.FindByName<Border>("btnBiometric");
                Assert.True(fingerprint.IsVisible);
                Assert.Contains(LorvaVel.Shared.Resources.DraraRiaResx.login_with_fingerprint, global::Start.PagePrinter.Texts(fingerprint));
                // The user name is typed before the tap. The stored hash checked later is keyed by
                // this same user name.
                login.FindByName<EntryItemTextTransparent>("txtUsername").InputText = "maker01";
                app.Do(() => RunningProgram.Tap(fingerprint));

                var register = app.WaitFor<BiometricRegistration>();
                register.FindByName<EntryItemTextTransparent>("txtPassword").InputText = "Maker#2026";
                app.Do(() => register.FindByName<Button>("btnRegister").SendClicked());
                // Registering makes the bank issue a one-time code. The test reads it back from
                // Bank.LastIssuedOtp and types it on the pad, so no code has to be known in
                // advance.
                app.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);

                app.WaitFor<BiometricRegistrationCompletion>();
                // The device keeps the fingerprint's secret, and the bank now logs maker01 on with it.
                var hash = AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_maker01");
                Assert.False(string.IsNullOrEmpty(hash));
                // The stored hash is sent under 1496 in a bank logon request. The test passes only
                // if some response row has 1017 equal to 21 and 2302 equal to maker01.
                var logon = RunningProgram.Call(q => RunningProgram.Bank.NativeMBLogonAsync(q, false),
                    new Dictionary<string, string> { { "1025", "maker01" }, { "1233", "1332" }, { "1496", hash } });
                Assert.Contains(logon, r => r["1017"] == "21" && r["2302"] == "maker01");
            }
            finally
            {
                // Resetting here, even when an assertion fails, keeps the shared sensor from
                // leaking Success into later tests.
                sensor.Status = BiometricHwStatus.NotEnrolled;
            }
        }

        [Fact]
        public void ANotEnrolledSensorAndAWrongPasswordRegisterNothing()
        {
            var sensor = (BiometricAuthenticationService)BiometricAuthenticationService.Default;
            // Unlike the first test, there is no fingerprint device set-up and no Status change,
            // so the sensor stays NotEnrolled for the first half.
            using var app = new RunningProgram(() => AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("2302", "maker01"));
            app.WaitFor<LorvaVel.Corporate.Views.Login.Login>();
            // Opens the registration page directly for maker01 with the fingerprint type, without
            // going through the log-on page's button.
            AppUtility.BankflexUtilityImpl.NavigateToBiometricRegistration("maker01", (byte)LorvaVel.Shared.Enum.BiometricType.Fingerprint);
            var register = app.WaitFor<BiometricRegistration>();
            // Snapshot of the last issued code. Comparing against it later shows whether either
            // register attempt made the bank issue a new one.
            var issued = RunningProgram.Bank.LastIssuedOtp;
            register.FindByName<EntryItemTextTransparent>("txtPassword").InputText = "Maker#2026";

            // Nothing enrolled on the device: the sensor's refusal is shown, the bank is not asked.
            app.Do(() => register.FindByName<Button>("btnRegister").SendClicked());
            Assert.Contains(global::Start.PagePrinter.Texts(register), t => t == LorvaVel.Shared.Resources.DraraRiaResx.fingerprint_not_activated_enrolled);
            // An unchanged LastIssuedOtp is how the test proves the bank was not asked.
            Assert.Equal(issued, RunningProgram.Bank.LastIssuedOtp);

            // Enrolled, but a wrong password: the bank refuses it and issues no code.
            sensor.Status = BiometricHwStatus.Success;
            try
            {
                // The same page instance is reused: its password is replaced rather than the page
                // being reopened.
                register.FindByName<EntryItemTextTransparent>("txtPassword").InputText = "Wrong#2026";
                app.Do(() => register.FindByName<Button>("btnRegister").SendClicked());
                // Assert.Same shows the registration page is still the one shown, so there was no
                // move to the completion page.
                Assert.Same(register, app.Shown);
                Assert.Contains("The user id or password is not correct.", global::Start.PagePrinter.Texts(register));
                Assert.Equal(issued, RunningProgram.Bank.LastIssuedOtp);
                // Null rather than empty: no entry was ever written under this key.
                Assert.Null(AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_maker01"));
            }
            finally
            {
                sensor.Status = BiometricHwStatus.NotEnrolled;
            }
        }
    }
}
