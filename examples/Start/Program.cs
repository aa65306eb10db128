// The start example: does Android's part in starting the program and prints each page it shows.
// Usage: dotnet run --project examples/Start [-- seconds]   (stops after that many quiet seconds, default 5)
using Start;

var quiet = TimeSpan.FromSeconds(args.Length > 0 && double.TryParse(args[0], out var s) ? s : 5);
var dispatcher = StandInDispatcher.Install();

var application = new ValtaVik.Mobile.MainApplication(IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer);
application.OnCreate();                       // calls CreateMauiApp()
var activity = new ValtaVik.Mobile.MainActivity();
activity.PerformCreate(new Android.OS.Bundle()); // MainActivity.OnCreate opens the App's window
Func<Window> window = () => activity.MauiWindow as Window;

PagePrinter.Follow(dispatcher, window, Console.Out, quiet, TimeSpan.FromMinutes(2));
