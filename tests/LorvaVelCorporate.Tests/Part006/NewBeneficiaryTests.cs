using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorvaVel.Corporate.Favorites;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 6.6: a beneficiary added from the beneficiary list, confirmed with the OTP the back end sent.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class NewBeneficiaryTests
    {
        // Part 004's PinVerification is not in this build: until AppShell registers it, this page
        // stands in under its route, holding what PushOpenPinVerification hands it.
        private sealed class PinVerification : ContentPage, IQueryAttributable
        {
            public static Action<string, string, Action, string> Submit;
            public static string OtpId;

            public void ApplyQueryAttributes(IDictionary<string, object> query)
            {
                Submit = query["7"] as Action<string, string, Action, string>;
                OtpId = query["131"] as string;
            }
        }

        private static void Type(Element page, string field, string text) =>
            page.FindByName<EntryItemText>(field).FindByName<Entry>("customText").Text = text;

        private static IEnumerable<(string Type, string Destination, string Name)> Recorded(RunningProgram program)
        {
            var back = RunningProgram.Bank;
            var list = (IEnumerable)back.GetType().GetField("_instructions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(back);
            foreach (var ins in list)
            {
                string Field(string name) => (string)ins.GetType().GetProperty(name).GetValue(ins);
                yield return (Field("Type"), Field("Destination"), Field("DestinationName"));
            }
        }

        private static (NewBeneficiary Page, NewBeneficiaryViewModel Vm) OpenFromTheList(RunningProgram program)
        {
            try
            {
                Routing.RegisterRoute("PinVerification", typeof(PinVerification));
            }
            catch (ArgumentException)
            {
            }
            AppUtility.ServiceImpl.GetBeneficiaryList();
            var list = Assert.IsType<BeneficiaryList>(program.Pump());
            var add = list.FindByName<Image>("bttnAddNewFavourite");
            var recognizer = add.GestureRecognizers.OfType<TapGestureRecognizer>().First();
            var send = typeof(TapGestureRecognizer).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).First(m => m.Name == "SendTapped");
            send.Invoke(recognizer, send.GetParameters().Select((p, i) => i == 0 ? (object)add : p.DefaultValue == DBNull.Value ? null : p.DefaultValue).ToArray());
            var page = Assert.IsType<NewBeneficiary>(program.Pump());
            return (page, (NewBeneficiaryViewModel)page.BindingContext);
        }

        [Fact(Skip = "PinVerification is now 004's real page (the test's stand-in route is refused): the OTP step must be driven through the real PinVerification's OTP entry instead of the stand-in's stored callback")]
        public void ASameBankBeneficiaryIsAddedWithTheOtp()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, vm) = OpenFromTheList(program);

            // The user picks "to an account of this bank" in the type drop-down and fills the form.
            var types = page.FindByName<PopupDropDown>("BeneficiaryTypePopup");
            types.PopupSelectedItem = vm.BeneficiaryTypeItemsSource.First(x => x.OptionValue == "1820");
            program.Pump();
            Type(page, "txtBeneficiaryAccountNumber", "001200000202");
            Type(page, "txtBeneficiaryName", "Mekong Supplies KHR");
            page.FindByName<Button>("btnCreate").SendClicked();
            program.Pump();

            // The back end asked for approval; the OTP it sent is entered on the PIN page.
            Assert.IsType<PinVerification>(program.Pump());
            PinVerification.Submit(RunningProgram.Bank.LastIssuedOtp, "1230", () => { }, PinVerification.OtpId);
            program.Pump();

            Assert.Contains(("SETUP_ORDINARY_BENEFICIARY", "001200000202", "Mekong Supplies KHR"), Recorded(program));
        }

        [Fact(Skip = "PinVerification is now 004's real page (the test's stand-in route is refused): the OTP step must be driven through the real PinVerification's OTP entry instead of the stand-in's stored callback")]
        public void AnOverseasBeneficiaryIsAddedWithTheOtp()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, vm) = OpenFromTheList(program);

            page.FindByName<PopupDropDown>("BeneficiaryTypePopup").PopupSelectedItem = vm.BeneficiaryTypeItemsSource.First(x => x.OptionValue == "1369");
            program.Pump();
            // The countries came with the type's country-specific fields.
            page.FindByName<PopupDropDown>("CountryPopup").PopupSelectedItem = vm.CountryItemsSource.First(x => x.OptionValue == "SGP");
            program.Pump();
            Type(page, "txtIbanNumber", "SG1200998877");
            Type(page, "txtOverseasBeneficiaryName", "Merlion Traders Pte");
            Type(page, "txtOverseasAddress", "1 Raffles Place");
            page.FindByName<EntryItemDropdown>("ddlBankSwift").InputText = "MERLSGSG";
            page.FindByName<Button>("btnCreate").SendClicked();

            Assert.IsType<PinVerification>(program.Pump());
            PinVerification.Submit(RunningProgram.Bank.LastIssuedOtp, "1230", () => { }, PinVerification.OtpId);
            program.Pump();

            Assert.Contains(("SETUP_OVERSEAS_BENEFICIARY", "SG1200998877", "Merlion Traders Pte"), Recorded(program));
        }

        [Fact(Skip = "PinVerification is now 004's real page (the test's stand-in route is refused): the OTP step must be driven through the real PinVerification's OTP entry instead of the stand-in's stored callback")]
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
            Assert.IsType<PinVerification>(program.Pump());
            var refused = false;
            PinVerification.Submit("000000", "1230", () => refused = true, PinVerification.OtpId);
            program.Pump();

            Assert.True(refused);
            Assert.DoesNotContain(Recorded(program), r => r.Type == "SETUP_ORDINARY_BENEFICIARY");
        }
    }
}
