using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Service;
using LorvaVelCorporate.Tests.Shared;
using Microsoft.Maui.Controls;
using Start;

namespace LorvaVelCorporate.Tests
{
    /// <summary>
    /// The program started as Android starts it (MainApplication, OnCreate, MainActivity.PerformCreate,
    /// the App's window) on a fresh data folder, with examples/Start's stand-in dispatcher pumped on the
    /// test's thread. Each run starts the program anew in this process: the statics a new process would
    /// not have (logged-on flag, database, web client) are cleared first.
    /// </summary>
    internal sealed class RunningProgram : IDisposable
    {
        public const string Company = "CORP100200";

        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private readonly string _dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly ValtaVik.Mobile.MainActivity _activity;

        public StandInDispatcher Dispatcher { get; }

        /// <summary>Every page shown so far, in order.</summary>
        public List<Page> Pages { get; } = new List<Page>();

        /// <summary>The data folder the program runs on (the device's local database).</summary>
        public string DataHome { get; }

        /// <param name="prepare">Runs on the data folder once the application is made, before it starts (e.g. a user registered on the device, the device's answers).</param>
        /// <param name="dataHome">The data folder of an earlier run, to start again on the same device; a fresh one when null.</param>
        public RunningProgram(Action prepare = null, string dataHome = null)
        {
            DataHome = dataHome ?? Path.Combine(Path.GetTempPath(), "run-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            AppUtility.IsUserLoggedIn = false;
            AppUtility.Database = null;
            // No key from an earlier greeting: the start greets the new back end for its own.
            AppUtility.PublicKey = null;
            // As in a new process: the start makes its web client, and the greeting waits for it.
            AppUtility.WebServiceManager = null;
            AppUtility.AccountBalanceResponseList = null;
            // The bank's own BIC, which the log-on learns: none yet, as in a new process.
            AppUtility.BankBranchBIC = string.Empty;
            // No idle countdown left running by an earlier run, which would end this one's session.
            LorvaVel.Shared.SessionManager.SessionManager.Instance.EndTrackSession();
            AppUtility.IsSessionExpiredPopupOpned = false;
            Dispatcher = StandInDispatcher.Install();
            var application = new ValtaVik.Mobile.MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            prepare?.Invoke();
            application.OnCreate();
            _activity = new ValtaVik.Mobile.MainActivity();
            _activity.PerformCreate(new Android.OS.Bundle());
            var first = Shown;
            if (first != null)
                Pages.Add(first);
            Run(2);
        }

        public Window Window => _activity.MauiWindow as Window;

        /// <summary>The page the user sees now.</summary>
        public Page Shown => PagePrinter.Shown(Window);

        /// <summary>The back-end stand-in the program talks to.</summary>
        public static SoapService Bank =>
            (SoapService)typeof(WebClientProxy).GetField("_dService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppUtility.WebServiceManager);

        /// <summary>Runs the program until it has been quiet for a while; the pages it showed meanwhile, in order.</summary>
        public List<Page> Run(double quietSeconds = 1.5)
        {
            var shown = PagePrinter.Follow(Dispatcher, () => Window, TextWriter.Null, TimeSpan.FromSeconds(quietSeconds), TimeSpan.FromSeconds(30));
            Pages.AddRange(shown.Where(p => !ReferenceEquals(p, Pages.LastOrDefault())));
            return shown;
        }

        /// <summary>Runs the program until it has been quiet for a second; the page then shown.</summary>
        public Page Pump()
        {
            Run(1);
            return Shown;
        }

        /// <summary>Runs the program's queued work until nothing has come for <paramref name="idle"/>.</summary>
        public void Pump(TimeSpan idle) => Run(idle.TotalSeconds);

        /// <summary>Runs the program until it is quiet for two seconds; the page then shown.</summary>
        public Page Follow()
        {
            Run(2);
            return Shown;
        }

        /// <summary>A new run logged on as the seed's maker.</summary>
        public static RunningProgram LoggedOn(string user = "maker01", string secret = "Maker#2026")
        {
            var program = new RunningProgram();
            program.LogOnOrFail(user, secret);
            return program;
        }

        /// <summary>Runs the program until the condition holds (or <paramref name="seconds"/> have passed); whether it holds.</summary>
        public bool RunUntil(Func<bool> done, int seconds = 20)
        {
            var end = DateTime.UtcNow.AddSeconds(seconds);
            while (!done() && DateTime.UtcNow < end)
            {
                Dispatcher.RunOnce(TimeSpan.FromMilliseconds(20));
            }
            return done();
        }

        /// <summary>As RunUntil, but a condition still false at the end is an error.</summary>
        public void Until(Func<bool> done, int seconds = 20)
        {
            if (!RunUntil(done, seconds))
                throw new TimeoutException("condition not met; shown: " + Shown?.GetType().Name);
        }

        /// <summary>Runs until the page shown is a <typeparamref name="T"/>, then lets the page settle.</summary>
        public T WaitFor<T>(int seconds = 20) where T : Page
        {
            if (!RunUntil(() => Shown is T, seconds))
                throw new TimeoutException($"{typeof(T).Name} not shown; shown: {Shown?.GetType().Name}");
            Run(0.3);
            return (T)Shown;
        }

        /// <summary>Runs the work on the program's thread (the dispatcher), then lets the program go on.</summary>
        public List<Page> Do(Action action, double quietSeconds = 1.5)
        {
            Dispatcher.Dispatch(action);
            return Run(quietSeconds);
        }

        /// <summary>Logs on as the Login page does, through Utility.InvokeLogon; the bank's refusal, if it refused.</summary>
        public Request LogOn(string user = "maker01", string secret = "Maker#2026", string company = Company)
        {
            Request refused = null;
            var done = false;
            Do(() => Utility.InvokeLogon("1231", user, null, secret, null, null, "en", null, 0, null, r => { refused = r; done = true; }, Shown, company), 0.2);
            RunUntil(() => AppUtility.IsUserLoggedIn || done);
            Run();
            return refused;
        }

        /// <summary>Logs on; a refusal is an error.</summary>
        public void LogOnOrFail(string user = "maker01", string secret = "Maker#2026")
        {
            var refused = LogOn(user, secret);
            if (refused != null || !AppUtility.IsUserLoggedIn)
                throw new InvalidOperationException("log-on refused: " + refused?.ErrorNumber + " " + refused?.ErrorMessage);
        }

        /// <summary>Taps the view as a finger would: its first tap recognizer's command and Tapped handlers run.</summary>
        public static void Tap(View view)
        {
            var recognizer = view.GestureRecognizers.OfType<TapGestureRecognizer>().First();
            var send = typeof(TapGestureRecognizer).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == "SendTapped");
            send.Invoke(recognizer, send.GetParameters().Select((p, i) => i == 0 ? (object)view : p.DefaultValue == DBNull.Value ? null : p.DefaultValue).ToArray());
        }

        /// <summary>Types the digits (a PIN or the OTP the bank issued) on 004's PIN pad, shown now, key by key.</summary>
        public void EnterOnPad(string digits)
        {
            var pad = WaitFor<LorvaVel.Corporate.Views.PinPad.PinVerification>();
            foreach (var key in digits)
                Do(() => Tap(pad.FindByName<Border>("i_" + key)), 0.3);
        }

        /// <summary>
        /// Taps the row of <paramref name="list"/> that shows the item <paramref name="pick"/> finds: the row is
        /// made from the list's item template as the list makes it (headless lists make none) and its tappable part is tapped.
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

        /// <summary>
        /// Types the amount into an amount field as a finger does: the field's entry gets the handler MauiProgram maps to it
        /// (FormattedAmountEntryRenderer), its Android text field takes the focus, the keys are typed, and the focus leaves,
        /// which is when the renderer has the page shown price the amount.
        /// </summary>
        public void TypeAmount(LorvaVel.Corporate.Views.UserControls.EntryItemAmount field, string amount)
        {
            var entry = field.FindByName<LorvaVel.Corporate.CustomControl.FormattedAmountEntry>("customAmount");
            Do(() =>
            {
                var text = (Android.Widget.EditText)Microsoft.Maui.Platform.ElementExtensions.ToHandler(entry, Window.Handler.MauiContext).PlatformView;
                text.RequestFocus();
                text.Text = amount;
                text.ClearFocus();
            });
        }

        /// <summary>Taps the drop-down field, then, in the pop-up it opened, the row of the item <paramref name="pick"/> finds.</summary>
        public void Choose(View field, ContentView popup, Func<object, bool> pick)
        {
            Do(() => Tap(field), 0.5);
            Until(() => popup.IsVisible);
            Do(() => TapRow(popup.FindByName<ListView>("popUpList"), pick));
        }

        /// <summary>The elements of type T under the root, depth first.</summary>
        public static IEnumerable<T> Descendants<T>(Element root) where T : Element =>
            ((IElementController)root).LogicalChildren.SelectMany(child => (child is T t ? new[] { t } : Array.Empty<T>()).Concat(Descendants<T>(child)));

        /// <summary>A private field of the owner.</summary>
        public static T Private<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>Calls a service of the program with one request row (client type 62) and waits for its answer.</summary>
        public static IList<BFDictionary<string, string>> Call(Func<ObservableCollection<Dictionary<string, string>>, System.Threading.Tasks.Task<IList<BFDictionary<string, string>>>> call, Dictionary<string, string> request)
        {
            request["1017"] = "62";
            return call(new ObservableCollection<Dictionary<string, string>> { request }).Result;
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

        /// <summary>A device with an enrolled fingerprint sensor: the platform stand-in answers as before, bar the biometric kind.</summary>
        public static void UseDeviceWithFingerprint()
        {
            var real = AppUtility.AppImpl;
            var (app, recorder) = RecordingProxy.Create<IApp>();
            recorder.Answer = (method, args) => method.Name switch
            {
                nameof(IApp.IsBiometricSupported) => true,
                nameof(IApp.IphoneBiometric) => LorvaVel.Shared.Enum.BiometricType.Fingerprint,
                _ => method.Invoke(real, args),
            };
            AppUtility.AppImpl = app;
        }

        public void Dispose()
        {
            AppUtility.IsUserLoggedIn = false;
            SynchronizationContext.SetSynchronizationContext(_context);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        }
    }
}
