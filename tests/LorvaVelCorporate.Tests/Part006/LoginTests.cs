using System;
using System.IO;
using System.Linq;
using System.Threading;
using LorvaVel.Corporate.ViewModel.Login;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Start;
using Xunit;
using LoginPage = LorvaVel.Corporate.Views.Login.Login;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 1.8: a registered user starts the program, reaches Login and logs on with user id and password.</summary>
    [Collection(nameof(StartCollection))]
    public class LoginTests
    {
        /// <summary>Starts the program as examples/Start does for a user registered on this device and returns the Login page it reaches.</summary>
        private static (StandInDispatcher dispatcher, Func<Window> window, LoginPage login) StartAsRegisteredUser()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "login-" + Guid.NewGuid().ToString("N")));
            AppUtility.PublicKey = null;
            AppUtility.Database = null;
            AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("2302", "maker01");

            var dispatcher = StandInDispatcher.Install();
            var application = new ValtaVik.Mobile.MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            application.OnCreate();
            var activity = new ValtaVik.Mobile.MainActivity();
            activity.PerformCreate(new Android.OS.Bundle());
            Func<Window> window = () => activity.MauiWindow as Window;

            var shown = PagePrinter.Follow(dispatcher, window, TextWriter.Null, TimeSpan.FromSeconds(5), TimeSpan.FromMinutes(1));
            var login = shown.OfType<LoginPage>().LastOrDefault();
            Assert.True(login != null, $"pages shown: {string.Join(", ", shown.Select(p => p.GetType().Name))}");
            return (dispatcher, window, login);
        }

        private static void Type(LoginPage page, string name, string text)
        {
            page.FindByName<EntryItemTextTransparent>(name).InputText = text;
        }

        [Fact]
        public void RightPasswordLogsOnAndAWrongOneIsRefused()
        {
            var context = SynchronizationContext.Current;
            var dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try
            {
                var (dispatcher, window, login) = StartAsRegisteredUser();
                var vm = (LoginViewModel)login.BindingContext;
                var button = login.FindByName<Button>("btnLogin");

                // An empty password keeps the button off.
                Type(login, "txtUsername", "MAKER01");
                Assert.False(vm.IsButtonEnable);

                // A wrong password: the back end refuses it, the user stays logged off and is told why.
                AppUtility.IsUserLoggedIn = false;
                Type(login, "txtPassword", "Wrong#2026");
                Assert.True(vm.IsButtonEnable);
                button.SendClicked();
                PagePrinter.Follow(dispatcher, window, TextWriter.Null, TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(30));
                Assert.False(AppUtility.IsUserLoggedIn);

                // The right password logs maker01 on.
                Type(login, "txtPassword", "Maker#2026");
                button.SendClicked();
                PagePrinter.Follow(dispatcher, window, TextWriter.Null, TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(30));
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
