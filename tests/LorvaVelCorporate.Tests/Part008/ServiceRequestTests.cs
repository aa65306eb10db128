/*
 * Drives a logged-on run from the More page's service-request tile to the user's own request list,
 * then checks the page title, how requests are grouped by status and ordered, and what one row
 * shows. The More menu is first saved with the bank's personalisation call, and a second log-on
 * brings it back. Every step after that runs on the program's dispatcher through Do. WaitFor and
 * Until pump the dispatcher until the next page, or the list's items, appear.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.ServiceRequest;
using LorvaVel.Corporate.ViewModel.More;
using LorvaVel.Corporate.Views;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part008
{
    /// <summary>Job 11.1: the More page's service requests, and my requests under their own title.</summary>
    [Collection(nameof(StartCollection))]
    public class ServiceRequestTests
    {
        [Fact]
        public void TheServiceRequestTileOpensMyRequestsUnderTheirOwnTitleGroupedByStatus()
        {
            using var program = RunningProgram.LoggedOn();
            // The user's More menu, as the personalisation page saves it with the bank; the next log-on brings it.
            RunningProgram.Call(RunningProgram.Bank.NativeMBSavePersonalizationSettingsAsync, new Dictionary<string, string> { ["1971"] = "SERVICE_REQUEST" });
            // A null result means the bank accepted this second log-on, and it is this log-on that
            // loads the menu just saved.
            Assert.Null(program.LogOn());
            program.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("More", new Dictionary<string, object> { ["2"] = AppUtility.AccountBalanceResponseList }));
            var more = Assert.IsType<More>(program.Shown);
            // Single fails the test if the loaded menu holds no tile with frame ID "1959", or more
            // than one.
            var tile = ((MoreViewModel)more.BindingContext).ItemCollectionOfPrivileges.Single(t => t.FrameID == "1959");
            // Setting SelectedItem on the private collection view stands in for the user tapping
            // the tile.
            program.Do(() => RunningProgram.Private<CollectionView>(more, "privilegeCollection").SelectedItem = tile);

            var menu = program.WaitFor<LorvaVel.Corporate.Views.ServiceRequest.ServiceRequest>();
            program.Do(() => menu.FindByName<Button>("btnMyRequests").SendClicked());
            var requests = program.WaitFor<MaintainServiceList>();
            Assert.Equal(DraraRiaResx.label_view_all_request, requests.Title);

            // The company's requests, under their status; each row drawn with what was asked and when.
            var list = requests.FindByName<CollectionView>("lstServices");
            // The list fills asynchronously, so the dispatcher is pumped until the source holds at
            // least one group before it is read.
            program.Until(() => ((System.Collections.IEnumerable)list.ItemsSource).Cast<object>().Any());
            var groups = ((IEnumerable<LorvaVel.Corporate.ViewModel.ServiceRequest.MaintainRequest.MaintainServiceListDetail>)list.ItemsSource).ToList();
            Assert.Equal(new[] { "Processed", "Waiting For Checker" }, groups.Select(g => g.Heading));
            Assert.Equal(new[] { "SR1003", "SR1001", "SR1002" }, groups.SelectMany(g => g).Select(r => r.ServiceId));
            // The row is built from the item template by hand and bound to a single request, so
            // its drawn texts can be read.
            var row = (View)list.ItemTemplate.CreateContent();
            row.BindingContext = groups.SelectMany(g => g).Single(r => r.ServiceId == "SR1002");
            var shown = global::Start.PagePrinter.Texts(row).ToList();
            Assert.Contains("Cheque book, 25 leaves", shown);
            // The expected date is worked out from today in dd/MM/yyyy, so the check holds on
            // whatever day the test runs.
            Assert.Contains(shown, t => t.StartsWith(System.DateTime.Today.AddDays(-3).ToString("dd/MM/yyyy")));
        }
    }
}
