using System;
using System.IO;
using System.Linq;
using System.Threading;
using LorvaVel.Corporate.Views;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Start
{
    [CollectionDefinition(nameof(StartCollection), DisableParallelization = true)]
    public class StartCollection
    {
    }

    /// <summary>Starts the program as examples/Start does: MainApplication, CreateMauiApp, MainActivity.OnCreate, the App's window.</summary>
    [Collection(nameof(StartCollection))]
    public class StartTests
    {
        [Fact]
        public void NewUserSeesTheStartPageThenTheLanguageChoice()
        {
            var context = SynchronizationContext.Current;
            var dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            // A fresh install: an empty data folder (the local database) and no key from an earlier greeting.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N")));
            AppUtility.PublicKey = null;
            try
            {
                var dispatcher = StandInDispatcher.Install();
                var application = new ValtaVik.Mobile.MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
                application.OnCreate();
                var activity = new ValtaVik.Mobile.MainActivity();
                activity.PerformCreate(new Android.OS.Bundle());

                // The page the window opens with, seen before the dispatcher runs: once the process is warm,
                // the first work item the dispatcher runs may already move on from it.
                var first = PagePrinter.Shown(activity.MauiWindow as Window);
                var shown = PagePrinter.Follow(dispatcher, () => activity.MauiWindow as Window, TextWriter.Null, TimeSpan.FromSeconds(5), TimeSpan.FromMinutes(1));
                if (first != null && !ReferenceEquals(first, shown.FirstOrDefault()))
                {
                    shown.Insert(0, first);
                }

                Assert.True(shown.Count >= 2, $"pages shown: {string.Join(", ", shown)}");
                Assert.IsType<EmptyPageToStart>(shown[0]);
                Assert.IsType<LorvaVel.Corporate.Welcome.SelectLanguage>(shown[1]);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            }
        }
    }
}
