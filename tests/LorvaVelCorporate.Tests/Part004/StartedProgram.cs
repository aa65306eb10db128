using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Service;
using Microsoft.Maui.Controls;
using Start;

namespace LorvaVelCorporate.Tests.Part004
{
    /// <summary>
    /// The program started as examples/Start starts it (a fresh install), with the back-end stand-in
    /// behind AppUtility.WebServiceManager; a page of a part not in the build yet stands in under its
    /// route, as StartTests does for SetupGuide.
    /// </summary>
    internal sealed class StartedProgram : IDisposable
    {
        /// <summary>A page of a part still out of the build, shown under the route the code navigates to.</summary>
        internal sealed class StandInPage : ContentPage, IQueryAttributable
        {
            public IDictionary<string, object> Query { get; private set; }

            public void ApplyQueryAttributes(IDictionary<string, object> query) => Query = new Dictionary<string, object>(query);
        }

        /// <summary>007's SetupGuide, where a fresh install starts, under its own name (as StartTests has it).</summary>
        private sealed class SetupGuide : ContentPage
        {
        }

        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private readonly string _dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly StandInDispatcher _dispatcher;
        private readonly ValtaVik.Mobile.MainActivity _activity;

        public StartedProgram(params string[] standInRoutes)
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "p4-" + Guid.NewGuid().ToString("N")));
            AppUtility.PublicKey = null;
            _dispatcher = StandInDispatcher.Install();
            var application = new ValtaVik.Mobile.MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            application.OnCreate();
            try
            {
                Routing.RegisterRoute("SetupGuide", typeof(SetupGuide));
            }
            catch (ArgumentException)
            {
                // Registered already (007's page, or StartTests' stand-in).
            }
            foreach (var route in standInRoutes)
            {
                try
                {
                    Routing.RegisterRoute(route, typeof(StandInPage));
                }
                catch (ArgumentException)
                {
                    // Registered already (the real page, or an earlier test's stand-in).
                }
            }
            _activity = new ValtaVik.Mobile.MainActivity();
            _activity.PerformCreate(new Android.OS.Bundle());
            Run();
        }

        public Window Window => _activity.MauiWindow as Window;

        /// <summary>The back-end stand-in the program talks to.</summary>
        public SoapService Bank => (SoapService)typeof(WebClientProxy).GetField("_dService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppUtility.WebServiceManager);

        /// <summary>The page the user sees now.</summary>
        public Page Shown => PagePrinter.Shown(Window);

        /// <summary>Runs the program until it has been quiet for a while; the pages it showed, in order.</summary>
        public List<Page> Run(double quietSeconds = 1.5) =>
            PagePrinter.Follow(_dispatcher, () => Window, TextWriter.Null, TimeSpan.FromSeconds(quietSeconds), TimeSpan.FromSeconds(30));

        /// <summary>Runs the program until the condition holds (or ten seconds have passed); whether it holds.</summary>
        public bool RunUntil(Func<bool> done)
        {
            var end = DateTime.UtcNow.AddSeconds(10);
            while (!done() && DateTime.UtcNow < end)
            {
                Run(0.2);
            }
            return done();
        }

        /// <summary>Runs the work on the program's thread (the dispatcher), then lets the program go on.</summary>
        public List<Page> Do(Action action, double quietSeconds = 1.5)
        {
            _dispatcher.Dispatch(action);
            return Run(quietSeconds);
        }

        /// <summary>Logs on as the Login page does, through Utility.InvokeLogon; the error, if the bank refused.</summary>
        public Request LogOn(string user, string secret)
        {
            Request error = null;
            // The secret goes in the clear: this branch's back-end stand-in predates next's aadd77e,
            // which reads the secrets the app encrypts with the hello's key (plain ones it reads as they are).
            AppUtility.PublicKey = null;
            Do(() => Utility.InvokeLogon("1231", user, null, secret, null, null, null, null, 0, null, r => error = r, null, "CORP100200"));
            return error;
        }

        /// <summary>Taps the view as a finger would: its first tap recognizer's command and Tapped handlers run.</summary>
        public static void Tap(View view)
        {
            var recognizer = view.GestureRecognizers.OfType<TapGestureRecognizer>().First();
            var send = typeof(TapGestureRecognizer).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == "SendTapped");
            send.Invoke(recognizer, send.GetParameters().Select((p, i) => i == 0 ? (object)view : p.DefaultValue == DBNull.Value ? null : p.DefaultValue).ToArray());
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(_context);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        }
    }
}
