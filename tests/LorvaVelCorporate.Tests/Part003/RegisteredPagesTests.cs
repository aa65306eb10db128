/*
 * Opens a series of registered routes in one logged-on session and checks that each comes up as
 * the expected page type, with the expected heading or view-model data. Each route goes through
 * the app's navigation utility inside program.Do, and Open then waits for the page of the given
 * type. Some routes get a query dictionary, and the test checks that the objects passed in reach
 * the page's label or its view model.
 */
using System.Collections.Generic;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part003
{
    /// <summary>The pages that were absent from the tree and are only registered (AppShell's routes): each opens on its route and shows its view model.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class RegisteredPagesTests
    {
        /// <summary>
        /// Navigates inside program.Do and returns what WaitFor&lt;T&gt; gives for that page type.
        /// The query is passed through as given and stays null for routes that need none.
        /// </summary>
        private static T Open<T>(RunningProgram program, string route, Dictionary<string, object> query = null) where T : Page
        {
            program.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync(route, query));
            return program.WaitFor<T>();
        }

        /// <summary>
        /// Each checked page names its heading label lblHeader. FindByName returns null when no
        /// element has that name, so on a page without one the Text access throws.
        /// </summary>
        private static string Header(Page page) => page.FindByName<Label>("lblHeader").Text;

        [Fact]
        public void EachWrittenPageOpensOnItsRouteAndShowsItsViewModel()
        {
            using var program = RunningProgram.LoggedOn();

            // The expected texts come from the resource classes rather than literals, so these
            // checks follow whatever the current resources hold.
            Assert.Equal(BankFlexResx.label_future_payment_schedule, Header(Open<LorvaVel.Corporate.Views.BillPayment.BillPaymentFPSchedule>(program, "BillPaymentFPSchedule")));
            Assert.Equal(DraraRiaResx.label_secret_question, Header(Open<LorvaVel.Corporate.EWallet.EWalletSecretQuestion>(program, "EWalletSecretQuestion")));
            Assert.Equal(BankFlexResx.label_exchange_rate_new, Header(Open<LorvaVel.Corporate.Rates.ExchangeRateNew>(program, "ExchangeRateNew")));
            Assert.Equal(DraraRiaResx.label_phone_top_up, Header(Open<LorvaVel.Corporate.Views.TopUp.TopUpOther>(program, "TopUpOther")));
            Assert.Equal(DraraRiaResx.label_welcome, Header(Open<LorvaVel.Corporate.Views.Welcome.WelcomeOne>(program, "WelcomeOne")));
            Assert.Equal(DraraRiaResx.label_new_STO, Header(Open<LorvaVel.Corporate.Views.Transfer.TransferStandingOrder.TransferStandingOrderOptionList>(program, "TransferStandingOrderOptionList")));

            // The terms' Next for "open instant account" hands the informational screen its content under "139".
            var information = new OIAInformationalModel { MainHeading = BankFlexResx.OIA_welcome_to_dalnevan, InstantAccountList = new List<InstantAccountModel>() };
            // The information object goes in under the key this page reads. Only its MainHeading
            // is checked, as the text of lblHeading.
            var online = Open<LorvaVel.Corporate.Views.Welcome.OnlineAccountView>(program, "OnlineAccountView", new Dictionary<string, object> { ["139"] = information });
            Assert.Equal(BankFlexResx.OIA_welcome_to_dalnevan, online.FindByName<Label>("lblHeading").Text);

            // The overseas pages brought into the build: TransferOverseas hands its query to its view model.
            var answer = new List<BFDictionary<string, string>> { new() { ["1017"] = "44", ["1031"] = "001100000101" } };
            var overseas = Open<LorvaVel.Corporate.Views.Transfer.Transfer_Overseas.TransferOverseas>(program, "TransferOverseas", new Dictionary<string, object> { ["2"] = answer });
            // Assert.Same requires the view model to hold the very list passed under key "2", not
            // an equal copy.
            Assert.Same(answer, ((TransferOverseaViewModel)overseas.BindingContext).ParsedResponse);
            // These two pages are only opened. The test passes here as long as WaitFor gives a
            // page of each type; their content is not checked.
            Open<LorvaVel.Corporate.Views.Transfer.Transfer_Overseas.TransferOversea01>(program, "TransferOversea01");
            Open<LorvaVel.Corporate.Views.Transfer.Transfer_Overseas.TransferOversea03>(program, "TransferOversea03");
        }
    }
}
