/*
 * Builds several pages from their XAML in-process and drives them by calling tap recognizers and
 * button clicks directly, with no platform window. Each test must run UseApplication first so the
 * merged styles, colours and named font sizes the XAML refers to can resolve. Service calls from
 * the pages go to RecordingProxy objects swapped into AppUtility's static implementations. Each
 * test restores the previous implementations in finally so later tests see the originals, and
 * Descendants walks logical children to find controls that have no x:Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.BankFlexModalPopup;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVelCorporate.Tests.Shared;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part008
{
    /// <summary>
    /// Part 008's pages of jobs 1.11 (session timeout), 4.13 (transaction result) and 11.1
    /// (service-request menu): each page is built from its XAML and driven as a user would.
    /// </summary>
    public class ResultAndTimeoutPageTests
    {
        static ResultAndTimeoutPageTests()
        {
            // Installs the dispatcher once for the class, before any page is created.
            StandInDispatcher.Install();
        }

        /// <summary>
        /// An application whose resources are those App merges: 002's shared styles and 003's
        /// Colors.xaml (read from its file while 003 is out of the build), with a named-size
        /// service like the one the Android host provides (the controls' FontSize="Small"...).
        /// </summary>
        private static void UseApplication()
        {
            var app = new Application();
            app.Resources.MergedDictionaries.Add(new LorvaVel.Shared.Resources.Styles.SharedStyles());
            var root = new DirectoryInfo(AppContext.BaseDirectory);
            // Walks up from the test output folder until the project file is found. If it is never
            // found, Parent eventually becomes null and the next FullName access throws.
            while (!File.Exists(Path.Combine(root.FullName, "LorvaVelCorporate.csproj")))
            {
                root = root.Parent;
            }
            var colors = File.ReadAllText(Path.Combine(root.FullName, "003_ValtaVikMobile/src/Bank_SeldaVel/Mobile/Resources/Styles/Colors.xaml"));
            // The x:Class attribute is stripped so the file loads as a plain ResourceDictionary
            // without its code-behind type.
            app.Resources.MergedDictionaries.Add(new ResourceDictionary().LoadFromXaml(Regex.Replace(colors, "\\s+x:Class=\"[^\"]+\"", "")));
            DependencyService.RegisterSingleton<IFontNamedSizeService>(new NamedSizes());
            // Setting Application.Current last makes these resources reachable from every page
            // built afterwards.
            Application.Current = app;
        }

#pragma warning disable CS0612, CS0618 // the named-size service is obsolete in MAUI, yet named sizes still go through it
        private sealed class NamedSizes : IFontNamedSizeService
        {
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                // Micro maps to 10, Small to 12 and Large to 20, and every other named size maps
                // to 14.
                return size switch { NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Large => 20, _ => 14 };
            }
        }
#pragma warning restore CS0612, CS0618

        private static void Tap(View view)
        {
            var recognizer = view.GestureRecognizers.OfType<TapGestureRecognizer>().First();
            // SendTapped is searched for by name among both public and non-public instance
            // methods, and the first match is used.
            var send = typeof(TapGestureRecognizer).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == "SendTapped");
            // The tapped view is passed as the first argument. Every other parameter gets its
            // declared default, and a parameter with no default (DBNull) gets null.
            send.Invoke(recognizer, send.GetParameters().Select((p, i) => i == 0 ? (object)view : p.DefaultValue == DBNull.Value ? null : p.DefaultValue).ToArray());
        }

        private static IEnumerable<T> Descendants<T>(Element root) where T : Element
        {
            // Depth first: each child comes before its own descendants, and the root itself is
            // never included.
            return ((IElementController)root).LogicalChildren.SelectMany(child => (child is T t ? new[] { t } : Array.Empty<T>()).Concat(Descendants<T>(child)));
        }

        [Fact]
        public void TimeoutAlertButtonClosesTheSessionOrGoesHome()
        {
            UseApplication();
            var (app, appCalls) = RecordingProxy.Create<IApp>();
            var (utility, utilityCalls) = RecordingProxy.Create<IBankflexUtility>();
            var (beforeApp, beforeUtility) = (AppUtility.AppImpl, AppUtility.BankflexUtilityImpl);
            AppUtility.AppImpl = app;
            AppUtility.BankflexUtilityImpl = utility;
            try
            {
                var alert = new TimeOutAlert { PopupHeaderText = "Session expired", PopupButtonText = "OK", CallForTimeout = true };
                // The alert's button is the only Frame with a tap recognizer, and Single fails if
                // there are none or several.
                var button = Descendants<Frame>(alert).Single(f => f.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
                Assert.Contains(Descendants<Label>(alert), l => l.Text == "Session expired");

                Tap(button);
                // With CallForTimeout set to true, the tap closes the app and does not navigate
                // home.
                Assert.Contains(appCalls.Calls, c => c.Name == nameof(IApp.CloseApp));
                Assert.DoesNotContain(utilityCalls.Calls, c => c.Name == nameof(IBankflexUtility.NavigateToHome));

                // Turning the flag off on the same alert makes the next tap navigate home instead.
                alert.CallForTimeout = false;
                Tap(button);
                Assert.Contains(utilityCalls.Calls, c => c.Name == nameof(IBankflexUtility.NavigateToHome));
            }
            finally
            {
                AppUtility.AppImpl = beforeApp;
                AppUtility.BankflexUtilityImpl = beforeUtility;
            }
        }

        [Fact]
        public void TransactionResultShowsTheReceiptAndSavesItAsFavourite()
        {
            UseApplication();
            var (utility, utilityCalls) = RecordingProxy.Create<IBankflexUtility>();
            var before = AppUtility.BankflexUtilityImpl;
            AppUtility.BankflexUtilityImpl = utility;
            try
            {
                var rows = new BFDictionary<string, string> { ["From account"] = "001100000101", ["Amount"] = "USD 150.00", ["Note"] = "" };
                var instruction = new BFDictionary<string, string> { ["1473"] = "Processed", ["1444"] = "TRANSFER_BETWEEN_OWN_ACCOUNTS" };
                var vm = new BankFlexModalPopupViewModel();
                var page = new BankFlexModalPopup(vm);
                // Passes the rows, the instruction and the texts as navigation would, through
                // ApplyQueryAttributes.
                page.ApplyQueryAttributes(new Dictionary<string, object>
                {
                    ["67"] = rows, ["34"] = instruction, ["70"] = "Own account transfer", ["72"] = "USD 150.00",
                    ["73"] = "Completed", ["81"] = true, ["82"] = true, ["33"] = "TRANSFER_BETWEEN_OWN_ACCOUNTS",
                });

                var labels = Descendants<Label>(page).Select(l => l.Text).ToList();
                Assert.Contains("Own account transfer", labels);
                Assert.Contains("USD 150.00", labels);
                Assert.Contains("Completed", labels);
                // The receipt's rows: one key and one value label per non-empty value.
                var grid = page.FindByName<Grid>("TabularData");
                // The labels appear in row order, with each key before its value.
                Assert.Equal(new[] { "From account", "001100000101", "Amount", "USD 150.00" }, grid.Children.OfType<Label>().Select(l => l.Text));
                Assert.Equal("u", vm.StatusIcon);

                var star = Descendants<Frame>(page).Single(f => f.ClassId == "Favourites");
                Tap(star);
                var favourite = utilityCalls.Calls.Single(c => c.Name == nameof(IBankflexUtility.PushOpenFavourite));
                // The favourite receives the same rows instance, followed by the amount text and
                // the transaction type.
                Assert.Same(rows, favourite.Args[0]);
                Assert.Equal("USD 150.00", favourite.Args[1]);
                Assert.Equal("TRANSFER_BETWEEN_OWN_ACCOUNTS", favourite.Args[2]);
                // A second tap on the star makes no further PushOpenFavourite call.
                Tap(star);
                Assert.Single(utilityCalls.Calls, c => c.Name == nameof(IBankflexUtility.PushOpenFavourite));
            }
            finally
            {
                AppUtility.BankflexUtilityImpl = before;
            }
        }

        [Fact]
        public void ServiceRequestMenuOpensChequeBookRequestAndMyRequests()
        {
            UseApplication();
            var (utility, utilityCalls) = RecordingProxy.Create<IBankflexUtility>();
            var before = AppUtility.BankflexUtilityImpl;
            AppUtility.BankflexUtilityImpl = utility;
            try
            {
                var menu = new LorvaVel.Corporate.Views.ServiceRequest.ServiceRequest();
                menu.FindByName<Button>("btnChequeBookRequest").SendClicked();
                menu.FindByName<Button>("btnMyRequests").SendClicked();
                // Each button asks the navigation service for its route, in the order the buttons
                // were clicked.
                Assert.Equal(new[] { "ChequeBookRequest", "MaintainServiceList" },
                    utilityCalls.Calls.Where(c => c.Name == nameof(IBankflexUtility.NavigateToAsync)).Select(c => (string)c.Args[0]));

                var myRequests = new LorvaVel.Corporate.ServiceRequest.MaintainServiceList();
                // The My Requests page is only built and checked for its services list; the test
                // does not navigate to it.
                Assert.NotNull(myRequests.FindByName<CollectionView>("lstServices"));
            }
            finally
            {
                AppUtility.BankflexUtilityImpl = before;
            }
        }

        [Fact]
        public void ScannedCodePagePicksThePayingAccountFromItsPopup()
        {
            UseApplication();
            var (app, _) = RecordingProxy.Create<IApp>();
            ((RecordingProxy)(object)app).Answer = (method, args) => method.Name == nameof(IApp.CaptureScreenAsync)
                ? System.Threading.Tasks.Task.FromResult(new byte[0])
                : null;
            var before = AppUtility.AppImpl;
            AppUtility.AppImpl = app;
            try
            {
                var page = new LorvaVel.Corporate.Views.QRCode.ScanQRTransferResult("0");
                var account = new LorvaVel.Shared.Models.PopupDropDownModel
                {
                    OptionText = "Current account", OptionValue = "001100000101|USD", OptionCurrency = "USD", AccountNumberForDisplay = "001 100 000 101",
                };
                // Gives the page a single account to choose from.
                page.ViewModel.TransferFromItemsSource = new System.Collections.ObjectModel.ObservableCollection<LorvaVel.Shared.Models.PopupDropDownModel> { account };
                var popup = page.FindByName<PopUpAccountDropDown>("TransferFromPopUp");
                Assert.False(popup.IsVisible);

                // Tapping the drop-down opens the popup, and choosing an item closes it again.
                Tap(page.FindByName<EntryItemDropdown>("ddlTransferFrom"));
                Assert.True(popup.IsVisible);

                popup.PopupSelectedItem = account;
                Assert.False(popup.IsVisible);
                // The display text is the option text, then the display account number in
                // brackets, then a trailing space. The number kept for the transfer is the option
                // value's parts joined without the bar: 001100000101USD.
                Assert.Equal("Current account(001 100 000 101) ", page.FindByName<EntryItemDropdown>("ddlTransferFrom").InputText);
                Assert.Equal("001100000101USD", page.ViewModel.AccntNumberFrom.Value);
            }
            finally
            {
                AppUtility.AppImpl = before;
            }
        }
    }
}
