using System;
using System.Linq;
using LorvaVel.Corporate.Views.UserControls;
using System.Threading;
using LorvaVel.Corporate.ViewModel.Login;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;
using LoginPage = LorvaVel.Corporate.Views.Login.Login;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 1.8: a registered user starts the program, reaches Login and logs on with user id and password; job 1.9: the contract chooser.</summary>
    [Collection(nameof(StartCollection))]
    public class LoginTests
    {
        [Fact]
        public void RightPasswordLogsOnAndAWrongOneIsRefused()
        {
            var context = SynchronizationContext.Current;
            var dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try
            {
                // maker01 registered on this device: the start goes to Login.
                using var session = new RunningProgram(() => AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("2302", "maker01"));
                session.Run(5);
                var login = session.Pages.OfType<LoginPage>().LastOrDefault();
                Assert.True(login != null, $"pages shown: {string.Join(", ", session.Pages.Select(p => p.GetType().Name))}");
                void Type(string name, string text) => login.FindByName<EntryItemTextTransparent>(name).InputText = text;
                var vm = (LoginViewModel)login.BindingContext;
                var button = login.FindByName<Button>("btnLogin");

                // An empty password keeps the button off.
                Type("txtUsername", "MAKER01");
                Assert.False(vm.IsButtonEnable);

                // A wrong password: the back end refuses it and the user stays logged off.
                Type("txtPassword", "Wrong#2026");
                Assert.True(vm.IsButtonEnable);
                button.SendClicked();
                session.Run(2);
                Assert.False(AppUtility.IsUserLoggedIn);

                // The right password logs maker01 on.
                Type("txtPassword", "Maker#2026");
                button.SendClicked();
                session.Run(2);
                Assert.True(AppUtility.IsUserLoggedIn);
                Assert.Equal("maker01", AppUtility.UserName);
                Assert.Equal("MAKER01", AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("DISPLAY_USER_NAME"));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            }
        }

        [Fact]
        public void TheContractChooserListsTheUsersContractsAndTheCurrentOneKeepsTheSession()
        {
            using var program = RunningProgram.LoggedOn();
            // The side menu's "switch contract" (LeftDrawer 2571) asks the bank for the user's contracts.
            program.Do(() => AppUtility.ServiceImpl.GetCorporateUserList());
            var page = program.WaitFor<LorvaVel.Corporate.Views.Login.LoginSwapContract>();
            var vm = (LoginViewModel)page.BindingContext;
            var contract = Assert.Single(vm.loginContractUserObs);
            Assert.Equal("Acme Trading Co., Ltd.", contract.Name);
            Assert.True(contract.existingUser);

            // Choosing the contract already in use goes back without logging on again.
            var list = page.FindByName<CollectionView>("LoginAccountList");
            var row = (View)list.ItemTemplate.CreateContent();
            row.BindingContext = contract;
            program.Do(() => RunningProgram.Tap(row));
            Assert.True(program.RunUntil(() => program.Shown is not LorvaVel.Corporate.Views.Login.LoginSwapContract));
            Assert.True(AppUtility.IsUserLoggedIn);
            Assert.Equal("maker01", AppUtility.UserName);
        }
    }
}
