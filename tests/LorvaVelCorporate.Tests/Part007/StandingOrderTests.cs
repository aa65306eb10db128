using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder;
using LorvaVel.Corporate.Views.Transfer.TransferStandingOrder;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>4.11: the standing orders listed, one opened and cancelled (the create form is reached by no navigation).</summary>
    [Collection(nameof(StartCollection))]
    public class StandingOrderTests
    {
        [Fact]
        public void StandingOrderIsListedOpenedAndCancelled()
        {
            using var run = RunningProgram.LoggedOn();
            // A monthly order (on the 5th) the maker set up earlier, PIN-confirmed at the bank.
            RunningProgram.Call(RunningProgram.Bank.NativeMBPerformInterAccountTransferForCreateAsync, new Dictionary<string, string>
            {
                { "1078", "001100000101" }, { "1058", "001100000102" }, { "1036", "150.00" }, { "1063", "Recurring" }, { "1307", "M05" },
                { "1070", "20270105" }, { "1067", "Rent" }, { "1626", "135790" },
            });

            run.Do(() => AppUtility.ServiceImpl.CallTransferOrderService());
            var rows = run.WaitFor<TransferStandingOrder>().FindByName<ListView>("StandingOrderList");
            var order = Assert.Single(rows.ItemsSource.Cast<TransferStandingOrderModel>());
            Assert.Equal(("001100000101", "001100000102", "05"), (order.DEBIT_ACCOUNT_NUMBER, order.CREDIT_ACCOUNT, order.FREQUENCY_BY_MONTH));

            run.Do(() => RunningProgram.TapRow(rows, _ => true));
            var details = run.WaitFor<OrderDetails>();
            Assert.Equal("Rent", ((VMOrderDetails)details.BindingContext).Note);

            run.Do(() => RunningProgram.Tap(details.FindByName<Image>("option")));
            var menu = details.FindByName<OptionMenu_StandingOrder>("Menuoption");
            Assert.True(menu.IsVisible);
            run.Do(() => RunningProgram.Tap(RunningProgram.Descendants<StackLayout>(menu).First(s => s.GestureRecognizers.Count > 0)));
            run.Run(2);

            var left = RunningProgram.Call(RunningProgram.Bank.NativeMBGetTransferStandingOrdersforCustomerAsync, new Dictionary<string, string>());
            Assert.DoesNotContain(left, r => r["1017"] == "TRANSFER_STANDING_ORDER");
        }
    }
}
