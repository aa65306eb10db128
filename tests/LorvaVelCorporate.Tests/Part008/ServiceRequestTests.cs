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
        public void TheServiceRequestTileOpensMyRequestsUnderTheirOwnTitle()
        {
            using var program = RunningProgram.LoggedOn();
            // The user's More menu, as the personalisation page saves it with the bank; the next log-on brings it.
            RunningProgram.Call(RunningProgram.Bank.NativeMBSavePersonalizationSettingsAsync, new Dictionary<string, string> { ["1971"] = "SERVICE_REQUEST" });
            Assert.Null(program.LogOn());
            program.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("More", new Dictionary<string, object> { ["2"] = AppUtility.AccountBalanceResponseList }));
            var more = Assert.IsType<More>(program.Shown);
            var tile = ((MoreViewModel)more.BindingContext).ItemCollectionOfPrivileges.Single(t => t.FrameID == "1959");
            program.Do(() => RunningProgram.Private<CollectionView>(more, "privilegeCollection").SelectedItem = tile);

            var menu = program.WaitFor<LorvaVel.Corporate.Views.ServiceRequest.ServiceRequest>();
            program.Do(() => menu.FindByName<Button>("btnMyRequests").SendClicked());
            Assert.Equal(DraraRiaResx.label_view_all_request, program.WaitFor<MaintainServiceList>().Title);
        }
    }
}
