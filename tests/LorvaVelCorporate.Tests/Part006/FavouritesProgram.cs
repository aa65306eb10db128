using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Service;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Start;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>
    /// The program started as examples/Start does, logged on as maker01 of CORP100200 through the
    /// code the Login page calls (Utility.InvokeLogon; Login is not in this build), and the
    /// back-end stand-in behind AppUtility.WebServiceManager.
    /// </summary>
    internal sealed class FavouritesProgram : IDisposable
    {
        private sealed class SetupGuide : ContentPage
        {
        }

#pragma warning disable CS0612, CS0618 // named font sizes ("Small"...) are the phone's answer; MAUI still asks this service
        private sealed class NamedSizes : IFontNamedSizeService
        {
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
                size switch { NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Large => 20, _ => 14 };
        }
#pragma warning restore CS0612, CS0618

        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private readonly string _dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly StandInDispatcher _dispatcher;
        private readonly ValtaVik.Mobile.MainActivity _activity;

        public FavouritesProgram()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "p006-" + Guid.NewGuid().ToString("N")));
            AppUtility.PublicKey = null;
            _dispatcher = StandInDispatcher.Install();
#pragma warning disable CS0612, CS0618
            DependencyService.RegisterSingleton<IFontNamedSizeService>(new NamedSizes());
#pragma warning restore CS0612, CS0618
            var application = new ValtaVik.Mobile.MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
            application.OnCreate();
            try
            {
                Routing.RegisterRoute("SetupGuide", typeof(SetupGuide));
            }
            catch (ArgumentException)
            {
            }
            _activity = new ValtaVik.Mobile.MainActivity();
            _activity.PerformCreate(new Android.OS.Bundle());
            Pump();

            // The stand-in hands out a public key at the greeting but compares 1080 as sent (it
            // decrypts nothing), so the secret goes unencrypted, as before the greeting.
            AppUtility.PublicKey = null;
            LorvaVel.Shared.Models.Request refused = null;
            Utility.InvokeLogon("1231", "maker01", "", "Maker#2026", null, null, null, null, 0, null, r => refused = r, null, "CORP100200");
            Pump();
            if (refused != null || !AppUtility.IsUserLoggedIn)
                throw new InvalidOperationException("log-on refused: " + refused?.ErrorMessage);
        }

        public SoapService Back => (SoapService)typeof(WebClientProxy).GetField("_dService", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppUtility.WebServiceManager);

        /// <summary>Runs the program's queued work until it has been quiet for a second; returns the page shown.</summary>
        public Page Pump()
        {
            PagePrinter.Follow(_dispatcher, () => _activity.MauiWindow as Window, TextWriter.Null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(30));
            return PagePrinter.Shown(_activity.MauiWindow as Window);
        }

        public static IList<BFDictionary<string, string>> Call(Func<ObservableCollection<Dictionary<string, string>>, System.Threading.Tasks.Task<IList<BFDictionary<string, string>>>> call, Dictionary<string, string> request)
        {
            request["1017"] = "62";
            return call(new ObservableCollection<Dictionary<string, string>> { request }).Result;
        }

        public static T Private<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        public void Dispose()
        {
            AppUtility.IsUserLoggedIn = false;
            SynchronizationContext.SetSynchronizationContext(_context);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        }
    }
}
