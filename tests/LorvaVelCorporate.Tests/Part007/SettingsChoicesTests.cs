/*
 * Covers two settings choices against the running bank: the biometric switch and the language
 * pop-up. Each test saves the static values it changes and restores them in finally, because later
 * tests in the collection see the same values. For the biometric test these are the sensor status
 * and the supported biometric type; for the language test they are the cultures. Mechanisms asks
 * the bank for the authorisation mechanisms and returns the 1237 value of the first row that has
 * one; the biometric test uses it to tell whether the fingerprint was registered.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Views.Setting;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Plugin.Maui.Biometric;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    [Collection(nameof(StartCollection))]
    public class SettingsChoicesTests
    {
        /// <summary>13.1 (biometric): on a device whose fingerprint sensor is not enrolled the switch falls back off and
        /// nothing is registered; once enrolled, switching it on registers the fingerprint with the bank.</summary>
        [Fact]
        public void BiometricSwitchRegistersOnlyWithAnEnrolledSensor()
        {
            // Status is set below, so Default is cast to the concrete service; both values are
            // captured before any change so finally can put them back.
            var sensor = (BiometricAuthenticationService)BiometricAuthenticationService.Default;
            var (status, deviceType) = (sensor.Status, AppUtility.DeviceSupportedBiometricType);
            using var run = RunningProgram.LoggedOn();
            try
            {
                // The supported type is set before the settings page is pushed, so the page is
                // built with fingerprint as the device's type.
                AppUtility.DeviceSupportedBiometricType = ((int)LorvaVel.Shared.Enum.BiometricType.Fingerprint).ToString();
                run.Do(() => AppUtility.BankflexUtilityImpl.PushMenuSetting());
                var settings = run.WaitFor<Settings>();
                var toggle = settings.FindByName<Switch>("biometricToggle");

                sensor.Status = BiometricHwStatus.NotEnrolled;
                // With NotEnrolled, the switch must fall back off and the bank's list must stay
                // exactly OTP;PIN.
                run.Do(() => toggle.IsToggled = true);
                Assert.False(toggle.IsToggled);
                Assert.Equal("OTP;PIN", Mechanisms());

                sensor.Status = BiometricHwStatus.Success;
                run.Do(() => toggle.IsToggled = true);
                // Until waits because registration reaches the bank after the toggle; any value
                // other than OTP;PIN counts as registered.
                run.Until(() => Mechanisms() != "OTP;PIN");
                Assert.True(toggle.IsToggled);
            }
            finally
            {
                (sensor.Status, AppUtility.DeviceSupportedBiometricType) = (status, deviceType);
            }
        }

        /// <summary>13.1 (language): the language picked in the settings is kept as the app's culture.</summary>
        [Fact]
        public void LanguagePickedInTheSettingsIsKept()
        {
            // The cultures are captured before LoggedOn, so finally restores the state that held
            // before this test.
            var (culture, ui) = (AppUtility.DEVICE_CULTURE, System.Globalization.CultureInfo.CurrentUICulture);
            using var run = RunningProgram.LoggedOn();
            try
            {
                // The offered languages are the bank's, from the greeting.
                run.Do(() => AppUtility.BankflexUtilityImpl.PushMenuSetting());
                var settings = run.WaitFor<Settings>();
                var popup = settings.FindByName<LorvaVel.Corporate.Views.UserControls.PopupDropDown>("LanguagePopUp");

                // Choosing km in the pop-up alone must apply and store the language; nothing else
                // is pressed.
                run.Do(() => popup.PopupSelectedItem = popup.PopupItemsSource.Single(o => o.OptionValue == "km"));

                Assert.Equal("km", AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName);
                // The stored property is checked as well as the live culture, so the choice must
                // be kept in the database; StartsWith accepts a region suffix such as km-KH.
                Assert.StartsWith("km", AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("APP_UI_CULTURE"));
            }
            finally
            {
                // DEVICE_CULTURE is restored through SetLocale, and the UI culture is set back
                // separately.
                AppUtility.SetLocale(culture);
                System.Globalization.CultureInfo.CurrentUICulture = ui;
            }
        }

        private static string Mechanisms() =>
            RunningProgram.Call(AppUtility.WebServiceManager.NativeMBGetAuthorisationMechanismAsync, new Dictionary<string, string> { ["1253"] = "AUTHORIZATION_INSTRUCTIONS" })
                .First(r => r.ContainsKey("1237"))["1237"];
    }
}
