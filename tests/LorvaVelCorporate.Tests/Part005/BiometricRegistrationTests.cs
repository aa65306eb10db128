using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.BiometricRegistration;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part005
{
    /// <summary>Job 1.10: the user registers the fingerprint with the password and the SMS code; the bank then offers it.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class BiometricRegistrationTests
    {
        [Fact]
        public void TheUserRegistersTheFingerprintWithPasswordAndSmsCode()
        {
            var sensor = (Plugin.Maui.Biometric.BiometricAuthenticationService)Plugin.Maui.Biometric.BiometricAuthenticationService.Default;
            var status = sensor.Status;
            try
            {
                using var program = RunningProgram.LoggedOn();
                sensor.Status = Plugin.Maui.Biometric.BiometricHwStatus.Success;
                program.Do(() => AppUtility.BankflexUtilityImpl.NavigateToBiometricRegistration("maker01", (byte)LorvaVel.Shared.Enum.BiometricType.Fingerprint));
                var page = program.WaitFor<BiometricRegistration>();
                program.Do(() => RunningProgram.Private<EntryItemTextTransparent>(page, "txtPassword").FindByName<Entry>("customText").Text = "Maker#2026");
                program.Do(() => RunningProgram.Private<Button>(page, "btnRegister").SendClicked());
                program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);

                program.WaitFor<BiometricRegistrationCompletion>();
                var mechanisms = RunningProgram.Call(RunningProgram.Bank.NativeMBGetAuthorisationMechanismAsync, new Dictionary<string, string> { ["1253"] = "AUTHORIZATION_INSTRUCTIONS" })
                    .First(r => r.ContainsKey("1237"))["1237"];
                Assert.Contains("FP", mechanisms.Split(';'));
            }
            finally
            {
                sensor.Status = status;
            }
        }
    }
}
