using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVelCorporate.Tests.Shared;
using Microsoft.Maui.Controls;
using Start;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>
    /// The program started as examples/Start starts it (MainApplication, MainActivity, the window),
    /// on a fresh data folder; the pages it then shows are followed on the stand-in dispatcher.
    /// </summary>
    internal sealed class ProgramRun : IDisposable
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private readonly string _dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly ValtaVik.Mobile.MainActivity _activity;

        public StandInDispatcher Dispatcher { get; }

        /// <summary>The pages shown so far, in order.</summary>
        public List<Page> Shown { get; } = new List<Page>();

        public ProgramRun()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "p007-" + Guid.NewGuid().ToString("N")));
            AppUtility.PublicKey = null;
            // As in a new process: the start makes its proxy on another task, and the hello waits for it,
            // so the proxy of an earlier run must not answer the hello.
            AppUtility.WebServiceManager = null;
            AppUtility.IsUserLoggedIn = false;
            Dispatcher = StandInDispatcher.Install();
            var application = new ValtaVik.Mobile.MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            application.OnCreate();
            _activity = new ValtaVik.Mobile.MainActivity();
            _activity.PerformCreate(new Android.OS.Bundle());
            Follow();
        }

        /// <summary>The page the user sees now.</summary>
        public Page Current => PagePrinter.Shown(_activity.MauiWindow as Window);

        /// <summary>Runs the program until it is quiet; returns the page then shown.</summary>
        public Page Follow()
        {
            Shown.AddRange(PagePrinter.Follow(Dispatcher, () => _activity.MauiWindow as Window, TextWriter.Null, TimeSpan.FromSeconds(2), TimeSpan.FromSeconds(30)));
            return Current;
        }

        /// <summary>Logs on as the seed's maker through the code the Login page itself calls.</summary>
        public void LogOn(string userName = "maker01", string password = "Maker#2026")
        {
            string refused = null;
            LorvaVel.Corporate.Common.Utility.InvokeLogon(string.Empty, userName, string.Empty, string.Empty, password, string.Empty, string.Empty,
                string.Empty, 0, null, r => refused = r.ErrorMessage, Current);
            Follow();
            Xunit.Assert.Null(refused);
        }

        /// <summary>A device with a SIM card: the platform stand-in answers as before, bar IsSimAvailable.</summary>
        public static void UseDeviceWithSim()
        {
            var real = AppUtility.AppImpl;
            var (app, recorder) = RecordingProxy.Create<IApp>();
            recorder.Answer = (method, args) => method.Name == nameof(IApp.IsSimAvailable)
                ? System.Threading.Tasks.Task.FromResult(true)
                : method.Invoke(real, args);
            AppUtility.AppImpl = app;
        }

        /// <summary>A tap on the view, as the platform sends it to the view's tap recognizer.</summary>
        public static void Tap(View view)
        {
            var recognizer = view.GestureRecognizers.OfType<TapGestureRecognizer>().First();
            var send = typeof(TapGestureRecognizer).GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                .First(m => m.Name == "SendTapped");
            send.Invoke(recognizer, send.GetParameters().Select((p, i) => i == 0 ? (object)view : p.DefaultValue == DBNull.Value ? null : p.DefaultValue).ToArray());
        }

        /// <summary>The elements of type T under the root, depth first.</summary>
        public static IEnumerable<T> Descendants<T>(Element root) where T : Element =>
            ((IElementController)root).LogicalChildren.SelectMany(child => (child is T t ? new[] { t } : Array.Empty<T>()).Concat(Descendants<T>(child)));

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(_context);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        }
    }
}
