using System;
using System.Threading;
using LorvaVel.Corporate.ViewModel.Login;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 1.8: a registered user starts the program, reaches Login and logs on with user id and password.</summary>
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
                var session = Session.Start();
                AppUtility.IsUserLoggedIn = false;
                var vm = (LoginViewModel)session.Login.BindingContext;
                var button = session.Login.FindByName<Button>("btnLogin");

                // An empty password keeps the button off.
                session.Type("txtUsername", "MAKER01");
                Assert.False(vm.IsButtonEnable);

                // A wrong password: the back end refuses it and the user stays logged off.
                session.Type("txtPassword", "Wrong#2026");
                Assert.True(vm.IsButtonEnable);
                button.SendClicked();
                session.Settle();
                Assert.False(AppUtility.IsUserLoggedIn);

                // The right password logs maker01 on.
                session.Type("txtPassword", "Maker#2026");
                button.SendClicked();
                session.Settle();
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
    }
}
