/*
 * Checks the overdraft view for account 001100000102. The test fetches that account's overdraft
 * rows from the bank, takes the one row it needs, adds the one key the view reads, and pushes it
 * through the utility's overdraft navigation. It then reads the account number, limit, rate and
 * expiry from the view model.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.OverDraftAccount;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 3.6: an account's overdraft facility, as AccountDetails fetches it and opens it.</summary>
    [Collection(nameof(StartCollection))]
    public class OverdraftTests
    {
        [Fact]
        public void TheOverdraftFacilityOfTheKhrAccountIsShown()
        {
            using var program = RunningProgram.LoggedOn();
            // AccountDetails: the account's overdraft row (128), its name copied to 1435, then the overdraft tap.
            var ema = RunningProgram.Call(RunningProgram.Bank.NativeMBGetOverDraftAccountDetailsAsync, new Dictionary<string, string> { ["1031"] = "001100000102" }).Single(r => r["1017"] == "128");
            Assert.Equal("Y", ema["1586"]);
            // Dictionary.Add throws if "1435" is already present, so the fetched row must not
            // carry that key yet.
            ema.Add("1435", ema["1297"]);
            program.Do(() => AppUtility.DrarariaUtilityImpl.PushOpenOverDraftView(ema));

            var page = program.WaitFor<OverdraftAccountView>();
            var vm = (OverdraftAccountViewModel)page.BindingContext;
            Assert.Equal("001100000102", vm.AccountNumber);
            // The limit is shown with thousands separators, two decimals and the currency code
            // after it.
            Assert.Equal("20,000,000.00 KHR", vm.OverdraftLimit);
            Assert.Equal("12.50", vm.interestrate);
            Assert.Equal("2027-12-31", vm.ExpiryDate);
        }
    }
}
