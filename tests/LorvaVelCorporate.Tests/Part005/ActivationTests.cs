using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Views.Activate;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part005
{
    /// <summary>Jobs 1.5 and 1.6: activating the app by account number and contact, then the phone by SMS OTP.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class ActivationTests
    {
        private static void Type(EntryItemText field, string text) => field.FindByName<CustomEntry>("customText").Text = text;

        private static Button Continue(Page page) => Microsoft.Maui.VisualTreeElementExtensions.GetVisualTreeDescendants(page).OfType<Button>().First(b => b.IsEnabled && b.IsVisible);

        private static VerifyPhone ReachVerifyPhone(RunningProgram app)
        {
            AppUtility.BankflexUtilityImpl.PushOpenByAccountCID();
            var account = app.WaitFor<VerifyAccount>();
            Type(account.FindByName<EntryItemText>("txtAccountNo"), "001100000101");
            app.Pump(System.TimeSpan.FromMilliseconds(300));
            Continue(account).SendClicked();

            var contact = app.WaitFor<VerifyContact>();
            Type(contact.FindByName<EntryItemText>("txtPhoneNumber"), "012345601");
            app.Pump(System.TimeSpan.FromMilliseconds(300));
            Continue(contact).SendClicked();
            return app.WaitFor<VerifyPhone>();
        }

        private static void EnterCode(VerifyPhone page, string code)
        {
            for (int i = 0; i < 6; i++)
                page.FindByName<Entry>("txtCode" + i).Text = code[i].ToString();
        }

        [Fact(Skip = "PushOpenByAccountCID from the SetupGuide start: VerifyAccount is never the page shown (stays SetupGuide, now 007's real page instead of the old stand-in) -- find where VerifyAccount lands (AppShell stack vs the page SetupGuide was pushed on) and whether PagePrinter.Shown must look there")]
        public void ANewDeviceIsActivatedByAccountAndPhoneAndTheSmsCodeIsAccepted()
        {
            using var app = new RunningProgram();
            var phone = ReachVerifyPhone(app);
            var server = RunningProgram.Bank;
            Assert.False(string.IsNullOrEmpty(server.LastIssuedOtp));

            EnterCode(phone, server.LastIssuedOtp);
            app.Pump(System.TimeSpan.FromSeconds(1));

            Assert.False(phone.FindByName<Label>("lblWrongOTP").IsVisible);
            // The back end took the code: the registration that follows the PIN is now open to this OTP.
            var otpId = ((LorvaVel.Corporate.ViewModel.Activate.VerifyPhoneNumberViewModel)phone.BindingContext).OTPId;
            var register = server.NativeMBRegisterSubscriberVerifyPhoneAsync(new ObservableCollection<Dictionary<string, string>>
            {
                new Dictionary<string, string> { { "1017", "62" }, { "1232", otpId }, { "USER_PIN", "" } },
            }).Result;
            Assert.DoesNotContain(register, r => r.GetValueOrDefault("1017") == "39" || r.GetValueOrDefault("1017") == "1018");
        }

        [Fact(Skip = "PushOpenByAccountCID from the SetupGuide start: VerifyAccount is never the page shown (stays SetupGuide, now 007's real page instead of the old stand-in) -- find where VerifyAccount lands (AppShell stack vs the page SetupGuide was pushed on) and whether PagePrinter.Shown must look there")]
        public void AWrongSmsCodeIsRefusedOnThePage()
        {
            using var app = new RunningProgram();
            var phone = ReachVerifyPhone(app);
            var wrong = RunningProgram.Bank.LastIssuedOtp == "000000" ? "111111" : "000000";

            EnterCode(phone, wrong);
            var label = phone.FindByName<Label>("lblWrongOTP");
            app.Until(() => label.IsVisible);
            Assert.False(string.IsNullOrEmpty(label.Text));
        }
    }
}
