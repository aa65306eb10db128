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
    /// <summary>Jobs 1.5 and 1.6: from the welcome guide, activating the app by account number and phone, then the phone by SMS OTP and the new PIN.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class ActivationTests
    {
        private static void Type(EntryItemText field, string text) => field.FindByName<CustomEntry>("customText").Text = text;

        private static Button Continue(Page page) => page.GetVisualTreeDescendants().OfType<Button>().First(b => b.IsEnabled && b.IsVisible);

        /// <summary>English on the first start's language page, the welcome guide's "by account" button, the subscription terms accepted, then the account number.</summary>
        private static VerifyAccount ReachVerifyAccount(RunningProgram app)
        {
            var language = app.WaitFor<LorvaVel.Corporate.Welcome.SelectLanguage>();
            app.Do(() => language.FindByName<Button>("btnEnglish").SendClicked());
            var guide = app.WaitFor<LorvaVel.Corporate.Views.Welcome.SetupGuide>();
            RunningProgram.UseDeviceWithSim();
            guide.FindByName<Button>("btnByAccount").SendClicked();
            var terms = app.WaitFor<LorvaVel.Corporate.Views.TermsAndConditions.TermsAndConditions>();
            RunningProgram.Tap(terms.FindByName<Image>("radioUnSelect").Parent as View);
            terms.FindByName<Button>("bttnTermsAndCondition").SendClicked();
            return app.WaitFor<VerifyAccount>();
        }

        private static VerifyContact ReachVerifyContact(RunningProgram app)
        {
            var account = ReachVerifyAccount(app);
            Type(account.FindByName<EntryItemText>("txtAccountNo"), "001100000101");
            app.Pump(System.TimeSpan.FromMilliseconds(300));
            Continue(account).SendClicked();
            return app.WaitFor<VerifyContact>();
        }

        private static VerifyPhone ReachVerifyPhone(RunningProgram app)
        {
            var contact = ReachVerifyContact(app);
            Type(contact.FindByName<EntryItemText>("txtPhoneNumber"), "012345601");
            app.Pump(System.TimeSpan.FromMilliseconds(300));
            Continue(contact).SendClicked();
            return app.WaitFor<VerifyPhone>();
        }

        /// <summary>The code the bank sent typed, the new PIN 975310 chosen on the pad: the pad that asks to confirm it.</summary>
        private static LorvaVel.Corporate.Views.PinPad.PinVerification ReachConfirmPad(RunningProgram app)
        {
            EnterCode(app, ReachVerifyPhone(app), RunningProgram.Bank.LastIssuedOtp);
            var choose = app.WaitFor<LorvaVel.Corporate.Views.PinPad.PinVerification>();
            app.EnterOnPad("975310");
            app.Until(() => app.Shown is LorvaVel.Corporate.Views.PinPad.PinVerification pad && pad != choose);
            return (LorvaVel.Corporate.Views.PinPad.PinVerification)app.Shown;
        }

        private static void EnterCode(RunningProgram app, VerifyPhone page, string code) =>
            app.Dispatcher.Dispatch(() => { for (int i = 0; i < 6; i++) page.FindByName<Entry>("txtCode" + i).Text = code[i].ToString(); });

        /// <summary>1.5: a digit deleted just before a space of the typed account number: the number is grouped anew, one space apart.</summary>
        [Fact]
        public void TheAccountNumberIsGroupedAnewAfterADigitIsDeleted()
        {
            using var app = new RunningProgram();
            var entry = ReachVerifyAccount(app).FindByName<EntryItemText>("txtAccountNo").FindByName<CustomEntry>("customText");
            app.Do(() => entry.Text = "001100000101");
            Assert.Equal("001 100 000 101", entry.Text);
            app.Do(() => entry.Text = "00 100 000 101");
            Assert.Equal("001 000 001 01", entry.Text);
        }

        [Fact]
        public void ANewDeviceIsActivatedByAccountAndPhoneAndTheNewPinLogsOnThenTheNextStartShowsLogin()
        {
            using var app = new RunningProgram();
            // The new PIN, then again on the confirming pad.
            ReachConfirmPad(app);
            app.EnterOnPad("975310");

            // The bank registered the new PIN: the log-on that follows is made with it.
            app.Until(() => AppUtility.IsUserLoggedIn);
            Assert.Equal("maker01", AppUtility.UserName);
            Assert.IsType<LorvaVel.Corporate.LeftDrawer>(app.Window.Page);
            app.Dispose();

            // The device remembers the activation: the next start shows Login, and the log-on there opens the home with the total.
            using var next = new RunningProgram(dataHome: app.DataHome);
            var login = next.WaitFor<LorvaVel.Corporate.Views.Login.Login>();
            login.FindByName<EntryItemTextTransparent>("txtUsername").InputText = "maker01";
            login.FindByName<EntryItemTextTransparent>("txtPassword").InputText = "Maker#2026";
            next.Do(() => login.FindByName<Button>("btnLogin").SendClicked());
            var balance = RunningProgram.Private<Label>(next.WaitFor<LorvaVel.Corporate.Views.Home.Home>(), "BottomBalance");
            next.Until(() => !string.IsNullOrEmpty(balance.Text));
            // USD 25,000 and KHR 40,000,000 at the bank's rate.
            Assert.Equal("34,803.92 USD", balance.Text);
        }

        [Fact]
        public void AConfirmationOtherThanTheNewPinIsRefusedOnThePadAndTheSamePinGoesOn()
        {
            using var app = new RunningProgram();
            var confirm = ReachConfirmPad(app);

            // Another PIN: refused on the confirming pad, which is cleared; the bank registers nothing.
            app.EnterOnPad("975311");
            app.Until(() => confirm.GetVisualTreeDescendants().OfType<LorvaVel.Corporate.UserControls.DraraRiaAlertPopUp>().Any(a => a.IsVisible));
            var refusal = confirm.GetVisualTreeDescendants().OfType<LorvaVel.Corporate.UserControls.DraraRiaAlertPopUp>().Single(a => a.IsVisible);
            Assert.Equal(LorvaVel.Shared.Resources.BankFlexResx.msg_confirm_new_pin_error_msg, refusal.PopupContent);
            app.Until(() => ((LorvaVel.Corporate.ViewModel.Pin.PinVerificationViewModel)confirm.BindingContext).Pin.Count == 0);
            Assert.False(AppUtility.IsUserLoggedIn);

            // The same PIN again: the bank registers it and the user is logged on.
            app.Do(() => RunningProgram.Tap(refusal.GetVisualTreeDescendants().OfType<Frame>().First()));
            app.EnterOnPad("975310");
            app.Until(() => AppUtility.IsUserLoggedIn);
            Assert.Equal("maker01", AppUtility.UserName);
        }

        [Fact]
        public void AnEmptyAccountAnUnknownPhoneAndAWrongSmsCodeAreRefused()
        {
            using var app = new RunningProgram();
            var account = ReachVerifyAccount(app);
            Assert.DoesNotContain(account.GetVisualTreeDescendants().OfType<Button>(), b => b.IsEnabled && b.IsVisible);

            Type(account.FindByName<EntryItemText>("txtAccountNo"), "001100000101");
            app.Pump(System.TimeSpan.FromMilliseconds(300));
            Continue(account).SendClicked();
            var contact = app.WaitFor<VerifyContact>();
            Type(contact.FindByName<EntryItemText>("txtPhoneNumber"), "099999999");
            app.Pump(System.TimeSpan.FromMilliseconds(300));
            Continue(contact).SendClicked();
            app.Pump();
            Assert.Same(contact, app.Shown);
            Assert.Contains(contact.GetVisualTreeDescendants().OfType<LorvaVel.Corporate.UserControls.DraraRiaAlertPopUp>(), a => a.PopupContent == "No user of this company has that phone number.");

            Type(contact.FindByName<EntryItemText>("txtPhoneNumber"), "012345601");
            app.Pump(System.TimeSpan.FromMilliseconds(300));
            Continue(contact).SendClicked();
            var phone = app.WaitFor<VerifyPhone>();
            EnterCode(app, phone, RunningProgram.Bank.LastIssuedOtp == "000000" ? "111111" : "000000");
            app.Until(() => phone.FindByName<Label>("lblWrongOTP").IsVisible);
            Assert.Equal("The code you entered is not correct.", phone.FindByName<Label>("lblWrongOTP").Text);
            Assert.Same(phone, app.Shown);
        }
    }
}
