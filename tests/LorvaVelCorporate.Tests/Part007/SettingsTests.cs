using System.Linq;
using LorvaVel.Corporate.Views.Setting;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Corporate.Welcome;
using LorvaVel.Corporate.Views.Welcome;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    [Collection(nameof(StartCollection))]
    public class SettingsTests
    {
        /// <summary>1.2: the first start, with no language stored, asks for one; the user picks Khmer, the
        /// choice is kept and the welcome guide follows.</summary>
        [Fact]
        public void TheFirstStartAsksForTheLanguageKeepsItAndOpensTheWelcomeGuide()
        {
            var (culture, ui) = (AppUtility.DEVICE_CULTURE, System.Globalization.CultureInfo.CurrentUICulture);
            try
            {
                using var run = new RunningProgram();
                var page = run.WaitFor<SelectLanguage>();

                run.Do(() => page.FindByName<Button>("btnKhmer").SendClicked());

                run.WaitFor<SetupGuide>();
                Assert.Equal("km", AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName);
                Assert.StartsWith("km", AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("APP_UI_CULTURE"));
            }
            finally
            {
                AppUtility.SetLocale(culture);
                System.Globalization.CultureInfo.CurrentUICulture = ui;
            }
        }

        /// <summary>Taps the page's Language row, picks Khmer in the list it opens, then English again; the cultures the device kept.</summary>
        private static (string, string) PickKhmerThenEnglish(RunningProgram run, Page page, string row)
        {
            var (culture, ui) = (AppUtility.DEVICE_CULTURE, System.Globalization.CultureInfo.CurrentUICulture);
            try
            {
                string Pick(string locale)
                {
                    run.Choose(RunningProgram.Descendants<StackLayout>(page).Single(r => r.ClassId == row), page.FindByName<PopupDropDown>("LanguagePopUp"),
                        o => ((LorvaVel.Shared.Models.PopupDropDownModel)o).OptionValue == locale);
                    return AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("APP_UI_CULTURE");
                }
                return (Pick("km"), Pick("en"));
            }
            finally
            {
                AppUtility.SetLocale(culture);
                System.Globalization.CultureInfo.CurrentUICulture = ui;
            }
        }

        /// <summary>The signed-on settings, from the side menu's row (1964).</summary>
        private static Settings OpenFromTheSideMenu(RunningProgram run)
        {
            var menu = (Layout)((LorvaVel.Corporate.LeftDrawer)run.Window.Page).FlyoutContent;
            run.Do(() => RunningProgram.Tap(menu.Children.OfType<StackLayout>().Single(r => r.ClassId == "1964")));
            return run.WaitFor<Settings>();
        }

        /// <summary>13.1: the signed-on settings change the language from their Language row.</summary>
        [Fact]
        public void TheSettingsLanguageRowChangesTheLanguage()
        {
            using var run = RunningProgram.LoggedOn();
            Assert.Equal(("km-KH", "en-US"), PickKhmerThenEnglish(run, OpenFromTheSideMenu(run), "Language"));
        }

        /// <summary>13.1: on a phone whose fingerprint sensor has no finger enrolled, the fingerprint switched on is
        /// refused with the message (and its OK) on the settings page, and the switch goes back off; with a finger
        /// enrolled it is recorded, and the next start's "Login with fingerprint" logs on.</summary>
        [Fact]
        public void TheFingerprintSwitchedOnIsRefusedWithNoFingerEnrolledAndOnceEnrolledLogsOn()
        {
            using var run = new RunningProgram(Part006.LoginTests.DeviceWithFingerprint);
            run.WaitFor<LorvaVel.Corporate.Views.Login.Login>();
            run.LogOnOrFail();
            var settings = OpenFromTheSideMenu(run);
            var toggle = settings.FindByName<Switch>("biometricToggle");

            run.Do(() => toggle.IsToggled = true);

            Assert.Equal(LorvaVel.Shared.Resources.DraraRiaResx.fingerprint_not_activated_enrolled, Part005.AuthorisationTests.Message(run, settings));
            Assert.Equal(LorvaVel.Shared.Resources.DraraRiaResx.btnOk, RunningProgram.Descendants<LorvaVel.Corporate.UserControls.DraraRiaAlertPopUp>(settings).First(a => a.IsVisible).PopupButtonText);
            Assert.False(toggle.IsToggled);

            var sensor = (Plugin.Maui.Biometric.BiometricAuthenticationService)Plugin.Maui.Biometric.BiometricAuthenticationService.Default;
            sensor.Status = Plugin.Maui.Biometric.BiometricHwStatus.Success;
            try
            {
                run.Do(() => toggle.IsToggled = true);
                run.Until(() => !string.IsNullOrEmpty(AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_maker01")));
                using var next = Part006.LoginTests.StartAgain(run);
                Part006.LoginTests.LogOnWithFingerprint(next);
                next.WaitFor<LorvaVel.Corporate.Views.Home.Home>();
                Assert.Equal("maker01", AppUtility.UserName);
            }
            finally
            {
                sensor.Status = Plugin.Maui.Biometric.BiometricHwStatus.NotEnrolled;
            }
        }

        /// <summary>2.5 and 13.3: from the start, the welcome guide's guest mode opens the guest home, whose settings change
        /// the language from their Language row.</summary>
        [Fact]
        public void TheSignedOutSettingsLanguageRowChangesTheLanguage()
        {
            using var run = new RunningProgram();
            var language = run.WaitFor<SelectLanguage>();
            run.Do(() => language.FindByName<Button>("btnEnglish").SendClicked());
            run.Do(() => run.WaitFor<SetupGuide>().FindByName<Button>("btnGuestMode").SendClicked());
            var home = run.WaitFor<LorvaVel.Corporate.Views.Home.HomeGuest>();
            run.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Image>(home).First(i => (i.Source as FileImageSource)?.File == "settings.png")));
            Assert.Equal(("km-KH", "en-US"), PickKhmerThenEnglish(run, run.WaitFor<SettingsSignedOut>(), "SetLanguage"));
        }

        /// <summary>13.1: a signed-on user opens the settings, sees the profile, and picks an auto-log-out
        /// time, which the back end keeps for the next log-on.</summary>
        [Fact]
        public void ChosenAutoLogoutTimeIsKeptByTheBackEnd()
        {
            using var run = new RunningProgram();
            run.LogOnOrFail();
            Assert.True(AppUtility.IsUserLoggedIn);

            AppUtility.BankflexUtilityImpl.PushMenuSetting();
            var settings = Assert.IsType<Settings>(run.Follow());
            Assert.Contains(((LorvaVel.Corporate.ViewModel.Setting.SettingViewModel)settings.BindingContext).ROCollection, row => row.ROLabel == AppUtility.UserContext["1022"]);

            var popup = settings.FindByName<PopupDropDown>("AutoLogoutPopUp");
            popup.PopupSelectedItem = popup.PopupItemsSource.Single(o => o.OptionText.StartsWith("5 "));
            run.Follow();

            run.LogOnOrFail();
            Assert.Equal("300", AppUtility.UserContext["1945"]);
        }
    

        /// <summary>13.5: from the settings the user opens the contact details, shown masked: the
        /// e-mail keeps its domain, the mobile number only its last digits.</summary>
        [Fact]
        public void ContactDetailsShowTheUsersAddressMasked()
        {
            using var run = new RunningProgram();
            run.LogOnOrFail();
            AppUtility.BankflexUtilityImpl.PushMenuSetting();
            var settings = Assert.IsType<Settings>(run.Follow());

            RunningProgram.Tap(RunningProgram.Descendants<StackLayout>(settings).Single(row => row.ClassId == "ContactDetails"));

            var contact = Assert.IsType<LorvaVel.Corporate.Setting.ContactDetails>(run.Follow());
            var texts = global::Start.PagePrinter.Texts(contact).ToList();
            Assert.Contains(texts, t => t.EndsWith("@acme.example") && t.StartsWith("*"));
            Assert.DoesNotContain(texts, t => t.Contains("dara.sok"));
        }
    

        /// <summary>13.6: each security tip opens its advice.</summary>
        [Fact]
        public void SecurityTipsOpenEachAdvice()
        {
            using var run = new RunningProgram();
            AppUtility.BankflexUtilityImpl.NavigateToAsync("SecurityTipsList");
            var tips = Assert.IsType<LorvaVel.Corporate.SecurityTips.SecurityTipsList>(run.Follow());

            foreach (var (row, page, advice) in new[]
            {
                ("Password/PIN", typeof(LorvaVel.Corporate.SecurityTips.PasswordPIN), "1. Do not share your password"),
                ("Device/Phone", typeof(LorvaVel.Corporate.SecurityTips.DevicePhone), "1. Do not connect or download"),
                ("Log Off", typeof(LorvaVel.Corporate.SecurityTips.LogOff), "1. Always log off"),
            })
            {
                RunningProgram.Tap(RunningProgram.Descendants<Frame>(tips).Single(f => global::Start.PagePrinter.Texts(f).Contains(row)));
                var shown = run.Follow();
                Assert.IsType(page, shown);
                Assert.Contains(global::Start.PagePrinter.Texts(shown), t => t.StartsWith(advice));
                run.Do(() => shown.Navigation.PopAsync(false));
            }
        }
    

        /// <summary>13.3: a guest's settings show the app's version and languages, and "activate" leads to
        /// the welcome guide.</summary>
        [Fact]
        public void SignedOutSettingsLeadToActivation()
        {
            using var run = new RunningProgram();
            AppUtility.BankflexUtilityImpl.PushOpenGuestSetting();
            var settings = Assert.IsType<SettingsSignedOut>(run.Follow());
            var vm = (LorvaVel.Corporate.ViewModel.Setting.SettingViewModel)settings.BindingContext;
            Assert.Equal("English", vm.Language);
            Assert.NotEmpty(vm.LanguagesItemsSource);

            var activate = RunningProgram.Descendants<StackLayout>(settings).Single(row => row.GestureRecognizers.OfType<TapGestureRecognizer>().Any()
                && global::Start.PagePrinter.Texts(row).Contains(LorvaVel.Shared.Resources.DraraRiaResx.label_activate_account));
            RunningProgram.Tap(activate);

            Assert.IsType<SetupGuide>(run.Follow());
        }
    }
}
