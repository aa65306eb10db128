using System;
using System.IO;
using System.Linq;
using System.Threading;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Start;

namespace LorvaVelCorporate.Tests.Part005
{
    /// <summary>
    /// The program started as examples/Start starts it (fresh data folder), with the stand-in
    /// dispatcher pumped on the test's thread; pages are reached through the app's own navigation.
    /// </summary>
    internal sealed class ViewsHarness : IDisposable
    {
        // Part 007's SetupGuide, where a new device goes first: until it is in the build this page
        // stands in under its route (as in StartTests).
        private sealed class SetupGuide : ContentPage
        {
        }

        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private readonly string _dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        public StandInDispatcher Dispatcher { get; }
        public ValtaVik.Mobile.MainActivity Activity { get; }

        public ViewsHarness()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "p5b-" + Guid.NewGuid().ToString("N")));
            AppUtility.PublicKey = null;
            Dispatcher = StandInDispatcher.Install();
            var application = new ValtaVik.Mobile.MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            application.OnCreate();
            try
            {
                Routing.RegisterRoute("SetupGuide", typeof(SetupGuide));
            }
            catch (ArgumentException)
            {
                // AppShell registered the real page (part 007 is in).
            }
            Activity = new ValtaVik.Mobile.MainActivity();
            Activity.PerformCreate(new Android.OS.Bundle());
            Pump(TimeSpan.FromSeconds(2));
        }

        public Page Shown => PagePrinter.Shown(Activity.MauiWindow as Window);

        /// <summary>Runs the program's queued work until nothing has come for <paramref name="idle"/>.</summary>
        public void Pump(TimeSpan idle)
        {
            var end = DateTime.UtcNow + TimeSpan.FromSeconds(30);
            var quiet = DateTime.UtcNow;
            while (DateTime.UtcNow < end && DateTime.UtcNow - quiet < idle)
            {
                if (Dispatcher.RunOnce(TimeSpan.FromMilliseconds(20)))
                    quiet = DateTime.UtcNow;
            }
        }

        /// <summary>Runs the queued work until the page shown is a <typeparamref name="T"/>.</summary>
        public T WaitFor<T>(int seconds = 20) where T : Page
        {
            var end = DateTime.UtcNow + TimeSpan.FromSeconds(seconds);
            while (DateTime.UtcNow < end)
            {
                if (Shown is T page)
                {
                    Pump(TimeSpan.FromMilliseconds(300));
                    return page;
                }
                Dispatcher.RunOnce(TimeSpan.FromMilliseconds(20));
            }
            throw new TimeoutException($"{typeof(T).Name} not shown; shown: {Shown?.GetType().Name}");
        }

        /// <summary>Runs the queued work until the condition holds.</summary>
        public void Until(Func<bool> condition, int seconds = 20)
        {
            var end = DateTime.UtcNow + TimeSpan.FromSeconds(seconds);
            while (!condition())
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("condition not met; shown: " + Shown?.GetType().Name);
                Dispatcher.RunOnce(TimeSpan.FromMilliseconds(20));
            }
        }

        /// <summary>Logs on as the seed's maker (company CORP100200) through the code the Login page calls.</summary>
        public void LogOnAsMaker()
        {
            // The stand-in compares the secret (1080) as sent and does not undo EncryptForTransport,
            // so the key the greeting handed out is dropped before logging on.
            AppUtility.PublicKey = null;
            string error = null;
            LorvaVel.Corporate.Common.Utility.InvokeLogon("1231", "maker01", null, "Maker#2026", null, null, "en", null, 0, null, r => error = r.ErrorNumber + " " + r.ErrorMessage, Shown, "CORP100200");
            Until(() => AppUtility.IsUserLoggedIn || error != null);
            if (error != null)
                throw new InvalidOperationException("log-on refused: " + error);
            Pump(TimeSpan.FromMilliseconds(500));
        }

        /// <summary>The back-end stand-in behind the program's web client.</summary>
        public static LorvaVel.Shared.Service.SoapService Server =>
            (LorvaVel.Shared.Service.SoapService)typeof(LorvaVel.Shared.Service.WebClientProxy)
                .GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Select(f => f.GetValue(AppUtility.WebServiceManager)).First(v => v is LorvaVel.Shared.Service.SoapService);


        /// <summary>Taps the view as a finger does: its first tap recognizer fires.</summary>
        public static void Tap(View view)
        {
            var recognizer = view.GestureRecognizers.OfType<TapGestureRecognizer>().First();
            var send = typeof(TapGestureRecognizer).GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                .First(m => m.Name == "SendTapped");
            send.Invoke(recognizer, send.GetParameters().Select((p, i) => i == 0 ? (object)view : p.DefaultValue == DBNull.Value ? null : p.DefaultValue).ToArray());
        }

        /// <summary>
        /// Taps the row of <paramref name="list"/> that shows the item <paramref name="pick"/> finds: the
        /// row is made from the list's item template as the list makes it (headless lists make none)
        /// and its tappable part is tapped.
        /// </summary>
        public static void TapRow(ListView list, Func<object, bool> pick)
        {
            var item = ((System.Collections.IEnumerable)list.ItemsSource).Cast<object>().First(pick);
            var cell = (ViewCell)list.ItemTemplate.CreateContent();
            cell.Parent = list;
            cell.BindingContext = item;
            var tappable = Microsoft.Maui.VisualTreeElementExtensions.GetVisualTreeDescendants(cell.View).OfType<View>()
                .First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
            Tap(tappable);
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(_context);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        }
    }
}
