using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorvaVel.Corporate.Favorites;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Part007;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 6.6: a beneficiary added from the beneficiary list, confirmed with the OTP the back end sent.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class NewBeneficiaryTests
    {
        private static void Type(Element page, string field, string text) =>
            page.FindByName<EntryItemText>(field).FindByName<Entry>("customText").Text = text;

        /// <summary>The instructions the bank holds, as it recorded them.</summary>
        private static IEnumerable<object> Instructions() =>
            ((IEnumerable)RunningProgram.Bank.GetType().GetField("_instructions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(RunningProgram.Bank)).Cast<object>();

        private static IEnumerable<(string Type, string Destination, string Name)> Recorded(RunningProgram program)
        {
            foreach (var ins in Instructions())
            {
                string Field(string name) => (string)ins.GetType().GetProperty(name).GetValue(ins);
                yield return (Field("Type"), Field("Destination"), Field("DestinationName"));
            }
        }

        private static (NewBeneficiary Page, NewBeneficiaryViewModel Vm) OpenFromTheList(RunningProgram program)
        {
            // The side menu's Beneficiaries row (2363).
            var menu = (Layout)((LorvaVel.Corporate.LeftDrawer)program.Window.Page).FlyoutContent;
            program.Do(() => RunningProgram.Tap(menu.Children.OfType<StackLayout>().Single(r => r.ClassId == "2363")));
            var list = program.WaitFor<BeneficiaryList>();
            var add = list.FindByName<Image>("bttnAddNewFavourite");
            var recognizer = add.GestureRecognizers.OfType<TapGestureRecognizer>().First();
            var send = typeof(TapGestureRecognizer).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).First(m => m.Name == "SendTapped");
            send.Invoke(recognizer, send.GetParameters().Select((p, i) => i == 0 ? (object)add : p.DefaultValue == DBNull.Value ? null : p.DefaultValue).ToArray());
            var page = Assert.IsType<NewBeneficiary>(program.Pump());
            return (page, (NewBeneficiaryViewModel)page.BindingContext);
        }

        [Fact]
        public void ASameBankBeneficiaryIsAddedWithTheOtp()
        {
            // Added by a user who may authorise, the bank sets it up at once (a maker's waits for the checker).
            using var program = RunningProgram.LoggedOn("checker01", "Checker#2026");
            var (page, _) = OpenFromTheList(program);

            // The user taps the type field and picks "to an account of this bank", then fills the form.
            TransferForms.Pick(program, page, "ddlBeneficiaryType", "BeneficiaryTypePopup", x => x.OptionValue == "1820");
            Type(page, "txtBeneficiaryAccountNumber", "001200000202");
            Type(page, "txtBeneficiaryName", "Mekong Supplies KHR");
            page.FindByName<Button>("btnCreate").SendClicked();
            program.Pump();

            // The back end asked for approval; the OTP it sent is entered on the PIN pad.
            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);
            program.Pump();

            Assert.Contains(("SETUP_ORDINARY_BENEFICIARY", "001200000202", "Mekong Supplies KHR"), Recorded(program));

            // The bank's message on the pad; its OK returns to the list, which shows the new payee.
            var pad = Assert.IsType<LorvaVel.Corporate.Views.PinPad.PinVerification>(program.Shown);
            program.Until(() => RunningProgram.Descendants<DraraRiaAlertPopUp>(pad).Any(a => a.IsVisible));
            Assert.Equal(LorvaVel.Shared.Resources.BankFlexResx.beneficiary_success, RunningProgram.Descendants<DraraRiaAlertPopUp>(pad).First(a => a.IsVisible).PopupContent);
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Frame>(RunningProgram.Descendants<DraraRiaAlertPopUp>(pad).First(a => a.IsVisible)).First()));
            var list = program.WaitFor<BeneficiaryList>();
            Assert.Contains(((BeneficiaryListViewModel)list.BindingContext).BeneficiaryListDataSource, b => b.BeneficiaryName == "Mekong Supplies KHR");
        }

        [Fact]
        public void AnOverseasBeneficiaryIsAddedWithTheOtp()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, _) = OpenFromTheList(program);

            // Type, country and bank are picked by tapping their fields; the countries came with the type's country-specific fields.
            TransferForms.Pick(program, page, "ddlBeneficiaryType", "BeneficiaryTypePopup", x => x.OptionValue == "1369");
            TransferForms.Pick(program, page, "ddlCountry", "CountryPopup", x => x.OptionValue == "SGP");
            Type(page, "txtIbanNumber", "SG1200998877");
            Type(page, "txtOverseasBeneficiaryName", "Merlion Traders Pte");
            Type(page, "txtOverseasAddress", "1 Raffles Place");
            // The SWIFT/BIC pop-up asks the bank for the country's banks whose BIC starts with what is typed in its search.
            program.Do(() => RunningProgram.Tap(page.FindByName<View>("ddlBankSwift")));
            var swift = page.FindByName<PopupDropDown>("BankSwiftPopup");
            program.Until(() => swift.IsVisible);
            program.Do(() => swift.FindByName<EntryItemSearch>("searchBar").FindByName<SearchBar>("searchBar").Text = "MERL");
            TransferForms.Choose(program, page, "BankSwiftPopup", x => x.OptionValue == "MERLSGSG");
            page.FindByName<Button>("btnCreate").SendClicked();

            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);
            program.Pump();

            Assert.Contains(("SETUP_OVERSEAS_BENEFICIARY", "SG1200998877", "Merlion Traders Pte"), Recorded(program));
            // It is sent with the picked BIC and its bank.
            var made = Instructions().Last();
            var sent = (Dictionary<string, string>)made.GetType().GetProperty("Map").GetValue(made);
            Assert.Equal(("MERLSGSG", "Merlion Bank"), (sent["1460"], sent["1459"]));
        }

        /// <summary>The first pick of "to a local bank" lists the local banks; the one tapped fills the bank field.</summary>
        [Fact]
        public void TheFirstPickOfALocalBankListsTheBanks()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, vm) = OpenFromTheList(program);

            TransferForms.Pick(program, page, "ddlBeneficiaryType", "BeneficiaryTypePopup", x => x.OptionValue == "2037");
            TransferForms.Pick(program, page, "ddlBeneficiaryBank", "BeneficiaryBankPopup", b => b.OptionValue == "TSB");

            Assert.Equal("Tonle Sap Bank", vm.BeneficiaryBank.Value);
        }

        [Fact]
        public void AnEmptyFormOrAWrongOtpCreatesNothing()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, vm) = OpenFromTheList(program);

            page.FindByName<PopupDropDown>("BeneficiaryTypePopup").PopupSelectedItem = vm.BeneficiaryTypeItemsSource.First(x => x.OptionValue == "1820");
            program.Pump();
            page.FindByName<Button>("btnCreate").SendClicked();
            program.Pump();
            Assert.True(vm.BeneficiaryAccountNumber.IsNotValid);
            Assert.True(vm.BeneficiaryName.IsNotValid);
            Assert.IsType<NewBeneficiary>(program.Pump());

            Type(page, "txtBeneficiaryAccountNumber", "001200000202");
            Type(page, "txtBeneficiaryName", "Mekong Supplies KHR");
            page.FindByName<Button>("btnCreate").SendClicked();
            var wrong = RunningProgram.Bank.LastIssuedOtp == "000000" ? "111111" : "000000";
            program.EnterOnPad(wrong);
            program.Pump();

            Assert.DoesNotContain(Recorded(program), r => r.Type == "SETUP_ORDINARY_BENEFICIARY");
        }
    }
}
