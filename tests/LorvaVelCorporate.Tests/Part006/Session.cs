using System;
using System.IO;
using System.Linq;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Start;
using Xunit;
using LoginPage = LorvaVel.Corporate.Views.Login.Login;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>The program started as examples/Start does, for a user registered on this device.</summary>
    internal sealed class Session
    {
        // The program is started once for these tests: its state is static, as on a phone.
        private static Session _started;

        public StandInDispatcher Dispatcher { get; private init; }
        public Func<Window> Window { get; private init; }
        public LoginPage Login { get; private init; }

        /// <summary>Starts the program with maker01 registered on the device and returns at the Login page it reaches.</summary>
        public static Session Start()
        {
            if (_started != null)
            {
                Assert.Same(_started.Login, _started.Shown);
                return _started;
            }
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "p006-" + Guid.NewGuid().ToString("N")));
            AppUtility.PublicKey = null;
            AppUtility.Database = null;
            AppUtility.IsUserLoggedIn = false;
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
            return _started = new Session { Dispatcher = dispatcher, Window = window, Login = login };
        }

        /// <summary>Starts and logs maker01 on through the Login page (once).</summary>
        public static Session LoggedOn()
        {
            var session = Start();
            if (AppUtility.IsUserLoggedIn)
            {
                return session;
            }
            session.Type("txtUsername", "maker01");
            session.Type("txtPassword", "Maker#2026");
            session.Login.FindByName<Button>("btnLogin").SendClicked();
            session.Settle();
            Assert.True(AppUtility.IsUserLoggedIn);
            return session;
        }

        public void Type(string name, string text) => Login.FindByName<EntryItemTextTransparent>(name).InputText = text;

        /// <summary>Runs the program's queued work until it has been quiet for two seconds.</summary>
        public void Settle() => PagePrinter.Follow(Dispatcher, Window, TextWriter.Null, TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(30));

        /// <summary>The page the user now sees.</summary>
        public Page Shown => PagePrinter.Shown(Window());
    }
}
