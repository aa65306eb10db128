using System;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Views.Home;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;
using Xunit.Abstractions;

namespace LorvaVelCorporate.Tests.Part006
{
    [Collection(nameof(StartCollection))]
    public class HomeTests
    {
        private readonly ITestOutputHelper _out;
        public HomeTests(ITestOutputHelper o) { _out = o; }

        [Fact]
        public void Probe()
        {
            using var program = RunningProgram.LoggedOn();
            var drawer = Assert.IsType<LeftDrawer>(program.Window.Page);
            _out.WriteLine("shown " + program.Shown?.GetType().FullName);
            _out.WriteLine("current " + drawer.CurrentItem?.GetType().FullName + " " + drawer.CurrentPage?.GetType().FullName);
            var home = program.WaitFor<Home>();
            program.RunUntil(() => !string.IsNullOrEmpty(RunningProgram.Private<Label>(home, "BottomBalance").Text), 20);
            _out.WriteLine("balance " + RunningProgram.Private<Label>(home, "BottomBalance").Text);
            var vm = (LorvaVel.Corporate.ViewModel.Home.HomeViewModel)home.BindingContext;
            _out.WriteLine("tiles " + string.Join(",", vm.ItemCollectionOfPrivileges.Select(t => t.FrameID)));
            _out.WriteLine("accounts " + vm.TotalNumbersOfAccounts);
            _out.WriteLine("pref " + AppUtility.ActorPreferences["1971"]);
        }
    }
}
