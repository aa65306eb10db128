/*
 * Carries out the app's shared UI and transport chores behind IBankflexUtility: posting business
 * API calls over HTTP and decoding the reply into rows, moving between Shell routes, and showing
 * or hiding loaders, alert overlays and the pin pad. Most navigation methods pack their arguments
 * into a Dictionary<string, object> keyed by short numeric strings and hand it to NavigateToAsync.
 * NavigateToAsync logs the call and posts Shell.Current.GoToAsync to the main thread, so the route
 * change happens after the caller returns. Server-backed screens mostly follow one chain: show the
 * loader, await a WebServiceManager request, pass the reply to a result method that checks the
 * rows with Utility.CheckForException, then navigate. State shared across calls lives in the
 * one-shot post-authentication callback fields and in AppUtility globals, chiefly IsFakeEnabled,
 * whose moves among -1, 0 and 1 order the login, home refresh and post-authentication steps.
 */
using Acr.UserDialogs;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Setting;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.Activate;
using LorvaVel.Corporate.Views.FixedDeposit;
using LorvaVel.Corporate.Views.FixedDepositSavings;
using LorvaVel.Corporate.Views.Loan;
using LorvaVel.Corporate.Views.PinPad;
using LorvaVel.Corporate.Views.Transfer;
using LorvaVel.Corporate.Views.Welcome;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.Json;
using System.Threading.Tasks;

namespace ValtaVik.Mobile.Services
{
    public class BankflexUtilityImpl : IBankflexUtility
    {
        /// <summary>
        /// The class name doubles as the tag handed to every AppUtility.LoggingInfo call, so log
        /// lines from all methods here group under one tag; renaming the class changes that tag in
        /// the logs.
        /// </summary>
        private static readonly string TAG = typeof(BankflexUtilityImpl).Name;
        private static IList<BFDictionary<string, string>> quickPaymentparsedResponse = new List<BFDictionary<string, string>>();

        internal static bool isLoaderActive = false;
        internal Page _pv;

        /// <summary>
        /// One-shot callback slot. SetPostAuthenticationInvokeFunction fills it, and
        /// InvokePostAuthenticationInvokeFunction runs it with the first parameter and then empties
        /// it. UpdateHomeModel triggers the run when IsFakeEnabled moves from 0 to 1, and
        /// SetWelcomeScreenAsMainPage clears the slot by storing nulls.
        /// </summary>
        private object[] _postAuthenticationInvokeParameters;
        private Action<object> _postAuthenticationInvokeFunction;

        /// <summary>
        /// Posts one JSON body to the business API endpoint and returns the decoded rows. It
        /// returns null when the request throws, when the status is not a success, or when the body
        /// is empty. The steps run in this order: build a dictionary of session, locale and
        /// payload; serialize it into a memory stream; post it; read the whole body as text; unwrap
        /// the first property of the returned JSON object; give that text to
        /// AppUtility.DeserializeRestApiResponse. Parsing lives in the finally block, so it runs
        /// after both the normal path and the catch.
        /// </summary>
        public async Task<ObservableCollection<Dictionary<string, string>>> InvokeBusinessApiAsync(string businessApi, string sessionId, string locale, string dataForTransport, string keyForTransport, int receiveTimeoutInMinutes = 5, int sendTimeoutInMinutes = 5)
        {
            // Starts as null so every path that never reaches DeserializeRestApiResponse returns
            // null to the caller.
            ObservableCollection<Dictionary<string, string>>? businessApiResponse = null;
            string businessApiRetValue = string.Empty;
            AppUtility.LoggingInfo($"1. businessApi: {businessApi}, " +
                $"sessionId: {(string.IsNullOrEmpty(sessionId) ? -1 : sessionId.Length)}, " +
                $"locale: {locale}, " +
                $"dataForTransport: {(string.IsNullOrEmpty(dataForTransport) ? -1 : dataForTransport.Length)}, " +
                $"keyForTransport: {(string.IsNullOrEmpty(keyForTransport) ? -1 : keyForTransport.Length)}", TAG, "InvokeBusinessApiAsync");
            try
            {
                // This dictionary becomes the request body; the session id and locale entries are
                // written on every call.
                IDictionary<string, string> businessApiDict = new Dictionary<string, string>();
                businessApiDict["bankflex.wallet.session.id"] = sessionId;
                businessApiDict["bankflex.wallet.locale"] = locale;
                // The body takes one of two shapes. With no transport key, the payload goes under
                // "bankflex.wallet.parameter" alone; otherwise the payload goes under
                // "bankflex.wallet.header" and the key under "bankflex.wallet.info". An empty key
                // is treated the same as a null one.
                if (string.IsNullOrEmpty(keyForTransport))
                {
                    businessApiDict["bankflex.wallet.parameter"] = dataForTransport;
                }
                else
                {
                    businessApiDict["bankflex.wallet.header"] = dataForTransport;
                    businessApiDict["bankflex.wallet.info"] = keyForTransport;
                }

                // The stream has to outlive the request because StreamContent reads from it while
                // SendAsync runs, which is why the request is built inside this using block.
                using (MemoryStream ms = new MemoryStream())
                {
                    await JsonSerializer.SerializeAsync(ms, businessApiDict);

                    // Reset the stream position to the beginning
                    ms.Seek(0, SeekOrigin.Begin);

                    AppUtility.LoggingInfo($"2. businessApi: {businessApi}, " +
                        $"sessionId: {(string.IsNullOrEmpty(sessionId) ? -1 : sessionId.Length)}, " +
                        $"locale: {locale}, " +
                        $"dataForTransport: {(string.IsNullOrEmpty(dataForTransport) ? -1 : dataForTransport.Length)}, " +
                        $"keyForTransport: {(string.IsNullOrEmpty(keyForTransport) ? -1 : keyForTransport.Length)}", TAG, "InvokeBusinessApiAsync");

                    // The URL is the upload base URI plus a slash plus the API name, so
                    // businessApi must be a bare path segment; for a name "Accounts" the post goes
                    // to FileUploadUri + "/Accounts".
                    using (HttpRequestMessage hrqm = new HttpRequestMessage(HttpMethod.Post, AppUtility.FileUploadUri + "/" + businessApi))
                    {
                        hrqm.Content = new StreamContent(ms);
                        // With ResponseHeadersRead, SendAsync completes once the headers arrive,
                        // and the body is pulled afterwards through ReadAsStreamAsync. The
                        // HttpClient comes from AppUtility.AppImpl rather than being created here.
                        var response = await AppUtility.AppImpl.GetHttpClient().SendAsync(hrqm, HttpCompletionOption.ResponseHeadersRead);
                        AppUtility.LoggingInfo($"3. businessApi: {businessApi}, " +
                            $"sessionId: {(string.IsNullOrEmpty(sessionId) ? -1 : sessionId.Length)}, " +
                            $"locale: {locale}, " +
                            $"dataForTransport: {(string.IsNullOrEmpty(dataForTransport) ? -1 : dataForTransport.Length)}, " +
                            $"keyForTransport: {(string.IsNullOrEmpty(keyForTransport) ? -1 : keyForTransport.Length)}, " +
                            $"IsSuccessStatusCode: {response.IsSuccessStatusCode}", TAG, "InvokeBusinessApiAsync");
                        // A non-success status leaves businessApiRetValue empty, so the finally
                        // block skips parsing and the method returns null without throwing.
                        if (response.IsSuccessStatusCode)
                        {
                            using (Stream stream = await response.Content.ReadAsStreamAsync())
                            using (StreamReader streamReader = new StreamReader(stream))
                            {
                                businessApiRetValue = await streamReader.ReadToEndAsync();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, not rethrown; callers learn of the
                // failure only through a null result.
                AppUtility.LoggingInfo($"4. businessApi: {businessApi}, " +
                    $"sessionId: {(string.IsNullOrEmpty(sessionId) ? -1 : sessionId.Length)}, " +
                    $"locale: {locale}, " +
                    $"dataForTransport: {(string.IsNullOrEmpty(dataForTransport) ? -1 : dataForTransport.Length)}, " +
                    $"keyForTransport: {(string.IsNullOrEmpty(keyForTransport) ? -1 : keyForTransport.Length)}, " +
                    $"Exception: {ex.Message}{Environment.NewLine}" +
                    $"{ex.StackTrace}", TAG, "InvokeBusinessApiAsync");
                // The discard starts the device log upload without awaiting it, so this catch
                // block finishes at once and no outcome of that upload is observed here.
                _ = AppUtility.WebServiceManager.LogFromDeviceAsync("Exception at InvokeBusinessApiAsync2", AppUtility.CurrentDevicePlatform, false, false, false);
            }
            finally
            {
                // Runs on every path, including after the catch, and is the place where the reply
                // text becomes rows.
                AppUtility.LoggingInfo($"5. businessApi: {businessApi}, " +
                        $"sessionId: {(string.IsNullOrEmpty(sessionId) ? -1 : sessionId.Length)}, " +
                        $"locale: {locale}, " +
                        $"dataForTransport: {(string.IsNullOrEmpty(dataForTransport) ? -1 : dataForTransport.Length)}, " +
                        $"keyForTransport: {(string.IsNullOrEmpty(keyForTransport) ? -1 : keyForTransport.Length)}, " +
                        $"businessApiRetValue: {(string.IsNullOrEmpty(businessApiRetValue) ? -1 : businessApiRetValue.Length)}", TAG, "InvokeBusinessApiAsync");

                // Only a non-empty body is parsed; an empty one falls straight through to the
                // final log and a null return.
                if (!string.IsNullOrEmpty(businessApiRetValue))
                {
                    // The reply is read as a JSON object, and only its first property matters:
                    // that value, taken as a string, replaces businessApiRetValue and the loop
                    // stops. For a body {"d":"payload"} the text handed on is "payload"; a
                    // non-string first value becomes null through the as cast. This parse sits
                    // outside the try above, so an exception it raises reaches the caller.
                    foreach (var item in Newtonsoft.Json.JsonConvert.DeserializeObject<System.Dynamic.ExpandoObject>(businessApiRetValue))
                    {
                        try
                        {
                            businessApiRetValue = item.Value as string;
                            break;
                        }
                        catch (Exception ex)
                        {
                            AppUtility.LoggingInfo($"6. businessApi: {businessApi}, " +
                                $"sessionId: {(string.IsNullOrEmpty(sessionId) ? -1 : sessionId.Length)}, " +
                                $"locale: {locale}, " +
                                $"dataForTransport: {(string.IsNullOrEmpty(dataForTransport) ? -1 : dataForTransport.Length)}, " +
                                $"keyForTransport: {(string.IsNullOrEmpty(keyForTransport) ? -1 : keyForTransport.Length)}, " +
                                $"Exception: {ex.Message}{Environment.NewLine}" +
                                $"{ex.StackTrace}", TAG, "InvokeBusinessApiAsync");
                        }

                    }
                    AppUtility.LoggingInfo($"7. businessApi: {businessApi}, " +
                        $"sessionId: {(string.IsNullOrEmpty(sessionId) ? -1 : sessionId.Length)}, " +
                        $"locale: {locale}, " +
                        $"dataForTransport: {(string.IsNullOrEmpty(dataForTransport) ? -1 : dataForTransport.Length)}, " +
                        $"keyForTransport: {(string.IsNullOrEmpty(keyForTransport) ? -1 : keyForTransport.Length)}, " +
                        $"businessApiRetValue: {(string.IsNullOrEmpty(businessApiRetValue) ? -1 : businessApiRetValue.Length)}", TAG, "InvokeBusinessApiAsync");
                    // Receives the unwrapped inner text together with the API name and session id;
                    // its result is what the method returns.
                    businessApiResponse = AppUtility.DeserializeRestApiResponse(businessApi, sessionId, businessApiRetValue);
                }
                AppUtility.LoggingInfo($"8. businessApi: {businessApi}, " +
                    $"sessionId: {(string.IsNullOrEmpty(sessionId) ? -1 : sessionId.Length)}, " +
                    $"locale: {locale}, " +
                    $"dataForTransport: {(string.IsNullOrEmpty(dataForTransport) ? -1 : dataForTransport.Length)}, " +
                    $"keyForTransport: {(string.IsNullOrEmpty(keyForTransport) ? -1 : keyForTransport.Length)}, " +
                    $"businessApiResponse: {(businessApiResponse == null ? -1 : businessApiResponse.Count)}", TAG, "InvokeBusinessApiAsync");
            }
            return businessApiResponse;
        }

        /// <summary>
        /// Stores a callback and its arguments to run once after authentication completes. Storing
        /// null for either one makes InvokePostAuthenticationInvokeFunction a no-op until a new
        /// pair is set.
        /// </summary>
        public void SetPostAuthenticationInvokeFunction(Action<object> showBalanceFunction, object[] showBalanceParameters)
        {
            _postAuthenticationInvokeFunction = showBalanceFunction;
            _postAuthenticationInvokeParameters = showBalanceParameters;
        }

        public void InvokePostAuthenticationInvokeFunction()
        {
            // Both halves must be set. Only element 0 of the parameter array is passed on, so
            // callers must supply at least one element, and later elements are not read.
            if (_postAuthenticationInvokeFunction != null && _postAuthenticationInvokeParameters != null)
            {
                _postAuthenticationInvokeFunction(_postAuthenticationInvokeParameters[0]);
                // Clearing both fields after the call makes the callback one-shot: a second
                // invocation does nothing until SetPostAuthenticationInvokeFunction is called
                // again.
                _postAuthenticationInvokeFunction = null;
                _postAuthenticationInvokeParameters = null;
            }
        }

        // CQOPS:Added to Bug 650 Fix
        public void ResetLeftDrawerLabels()
        {
            // Re-applies localized text to the drawer's labels; when no drawer page exists yet
            // there is nothing to update and the call returns quietly.
            LeftDrawer leftDrawerPage = App.GetLeftDrawerPage();
            if (leftDrawerPage != null)
            {
                leftDrawerPage.SetLabelLocalizedText();
            }
        }

        /// <summary>
        /// Hands the bytes to AppUtility.Deserialize and copies the resulting rows into an array;
        /// the null-conditional makes the result null, rather than throwing, when that helper
        /// returns null.
        /// </summary>
        public BFDictionary<string, string>[] Deserialize(byte[] rawDataAr) => AppUtility.Deserialize(rawDataAr)?.ToArray();

        /// <summary>
        /// Writes value with BinaryFormatter into an in-memory buffer and returns its bytes;
        /// DeserializeDeviceServiceResponse reads the same format back. BinaryFormatter throws
        /// SerializationException for a value whose type is not marked serializable.
        /// </summary>
        public byte[] Serialize<T>(T value)
        {
            using (var memoryStream = new MemoryStream())
            {
                var binaryFormatter = new BinaryFormatter();
                binaryFormatter.Serialize(memoryStream, value);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Sends the user to the Login route with "145" set to false.
        /// LaunchPinVerificationOnSessionOut, PopupAuthenticationAtLogout,
        /// OpenPinVerificationScreenOnAppLaunch, SetPinVerificationAsMainPage and NavigateToLogin
        /// route to Login with that same single parameter, so all of them land on the same screen
        /// in the same state.
        /// </summary>
        public void LaunchPageAfterInstall(bool launchAuthenticationPage = false)
        {
            AppUtility.LoggingInfo("AppImpl-LaunchPageAfterInstall...1", TAG, "LaunchPageAfterInstall");
            // Wrapping in BeginInvokeOnMainThread adds a hop before NavigateToAsync, which posts
            // the navigation to the main thread again, so the route change happens some time after
            // this method returns.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                var param = new Dictionary<string, object>
            {
                { "145", false }
            };

                NavigateToAsync("Login", param, "LaunchPageAfterInstall");
            });
        }

        /// <summary>
        /// Routes to TermsAndConditions with the same keys and values as PushOpenTAC, including "6"
        /// set to "CONSTRUCTOR_TYPE_1". PushOpenTermsAndConditions uses "CONSTRUCTOR_TYPE_2" and
        /// sends a single data dictionary under "5" instead.
        /// </summary>
        public async void NavigateToTermsAndConditions(ContentPage ParentPage, string fromScreen, IList<BFDictionary<string, string>>? parsedResponse = null, IList<BFDictionary<string, string>>? productList = null)
        {
            AppUtility.LoggingInfo("AppImpl-NavigateToTermsAndConditions...1", TAG, "NavigateToTermsAndConditions");

            var param = new Dictionary<string, object>
            {
                { "1", ParentPage },
                { "2", parsedResponse },
                { "3", fromScreen },
                { "4", productList },
                { "6", "CONSTRUCTOR_TYPE_1" }
            };

            NavigateToAsync("TermsAndConditions", param, "NavigateToTermsAndConditions");
        }

        /// <summary>
        /// Single funnel for Shell route navigation: it logs who asked, then schedules
        /// Shell.Current.GoToAsync and returns without waiting. Callers here pass their own method
        /// name as the third argument, which fills callerMemberName, while the compiler still fills
        /// callerLineNumber. A call from LaunchPageAfterInstall therefore logs
        /// "LaunchPageAfterInstall(216) - route: Login". Because the navigation runs later,
        /// exceptions from GoToAsync do not reach the caller.
        /// </summary>
        public void NavigateToAsync(string route, IDictionary<string, object>? parameters = null,
            [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = "",
            [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0)
        {
            if (parameters != null)
            {
                string logMessage = string.Empty;
                // Only key "5" is expanded into the log, and only when it holds a BFDictionary;
                // each entry becomes "key: value" on its own line. When "5" holds a list, as
                // SetMoreAsMainPage and PushOpenExchangeRate pass, or when "5" is absent, the
                // message stays empty and the log shows "parameters: -".
                if (parameters.ContainsKey("5") && parameters["5"] is BFDictionary<string, string>)
                {
                    foreach (var kvp in parameters["5"] as BFDictionary<string, string>)
                    {
                        logMessage += $"{kvp.Key}: {kvp.Value}{Environment.NewLine}";
                    }
                }
                if (string.IsNullOrEmpty(logMessage))
                {
                    AppUtility.LoggingInfo($"1.0 - {callerMemberName}({callerLineNumber}) - route: {route}, parameters: -", TAG, "NavigateToAsync");
                }
                else
                {
                    AppUtility.LoggingInfo($"1.0 - {callerMemberName}({callerLineNumber}) - route: {route}, parameters: {logMessage}", TAG, "NavigateToAsync");
                }
            }
            else
            {
                AppUtility.LoggingInfo($"1.0 - {callerMemberName}({callerLineNumber}) - route: {route}, parameters: null", TAG, "NavigateToAsync");
            }
            // Task.Run moves the scheduling off the caller's thread, and BeginInvokeOnMainThread
            // brings GoToAsync back to the UI thread, which Shell navigation needs. With no
            // parameters, the GoToAsync overload without a dictionary is used.
            if (parameters != null)
            {
                Task.Run(() => MainThread.BeginInvokeOnMainThread(async () => await Shell.Current.GoToAsync(route, parameters)));
            }
            else
            {
                Task.Run(() => MainThread.BeginInvokeOnMainThread(async () => await Shell.Current.GoToAsync(route)));
            }
        }

        /// <summary>
        /// Shows an alert as an overlay inside the page rather than as a modal. The page is cp when
        /// given, otherwise the current content page, and it needs an AbsoluteLayout named
        /// "AbsoluteMainLayout"; without one, nothing is shown. When no page can be found at all,
        /// the alert is retried from the main thread through AppUtility.BankflexUtilityImpl with
        /// the channel title and the OK button text.
        /// </summary>
        public async Task ShowBankflexAlert(string headerText, string contentText, string? buttonText = null, Request? r = null, Action<Request> methodToCall = null, bool blur = true, bool isLightDismissEnabled = true, ContentPage? cp = null, string fromScreen = "")
        {
            ContentPage? page = cp == null ? AppUtility.GetCurrentPageAsContentPage() : cp;
            if (page != null)
            {
                AbsoluteLayout al = page.FindByName("AbsoluteMainLayout") as AbsoluteLayout;
                if (al != null)
                {
                    // The popup receives the callback and the request up front so its button can
                    // call methodToCall with r.
                    DraraRiaAlertPopUp ap = new DraraRiaAlertPopUp(methodToCall, r);

                    // Blurring sets a translucent black background from the "Colors" dictionary
                    // and captures the current screen as the image behind the popup. The capture
                    // is awaited before the popup is added, so it shows the page without the
                    // popup.
                    if (blur)
                    {
                        ap.BGColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                        ap.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(blur);
                        ap.BlurImage = blur;
                    }

                    ap.PopupHeaderText = headerText;
                    ap.PopupContent = contentText;
                    // Null and empty button text both become string.Empty.
                    ap.PopupButtonText = !string.IsNullOrEmpty(buttonText) ? buttonText : string.Empty;
                    ap.FromScreen = fromScreen;
                    // A status bar behavior named "statusBar" is recoloured when the page has one;
                    // a failure here is logged and the popup is still shown.
                    try
                    {
                        StatusBarBehavior sb = page.FindByName("statusBar") as StatusBarBehavior;
                        if (sb != null)
                        {
                            sb.StatusBarColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["bluelabel"];
                        }
                    }
                    catch (Exception ex)
                    {
                        AppUtility.LoggingError("General", TAG, ex, "ShowBankflexAlert");
                    }

                    // Bounds (0,0,1,1) with AbsoluteLayoutFlags.All are proportional, so the popup
                    // covers the whole layout whatever its size.
                    AbsoluteLayout.SetLayoutBounds(ap, new Rect(0.0, 0.0, 1.0, 1.0));
                    AbsoluteLayout.SetLayoutFlags(ap, AbsoluteLayoutFlags.All);

                    // Added as the last child, the popup draws above the page content. Each call
                    // adds a new popup, and HideBankflexAlert hides these popups by visibility
                    // rather than removing them.
                    al.Children.Add(ap);

                    ap.IsVisible = true;
                }
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // The fallback uses the channel resource as the title and BankFlexResx.btnOk
                    // as the button in place of headerText and buttonText; the request and
                    // callback are passed on only when a callback exists.
                    if (methodToCall == null)
                    {
                        await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), contentText, BankFlexResx.btnOk);
                    }
                    else
                    {
                        await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), contentText, BankFlexResx.btnOk, r, methodToCall);
                    }

                    // This one message also resets the app to the setup guide after the alert has
                    // been shown.
                    if (contentText.Equals(BankFlexResx.CUSTOMER_NOT_FOUND_FOR_CHANNEL))
                    {
                        SetWelcomeScreenAsMainPage();
                    }
                });
            }
        }

        /// <summary>
        /// Hides every alert popup on every page of the current navigation stack. Each page is
        /// handled in its own main-thread callback; because p is declared inside the loop body,
        /// each callback keeps its own page rather than the last one. The popups stay among the
        /// layout's children with IsVisible false.
        /// </summary>
        public void HideBankflexAlert()
        {
            int total = Shell.Current.CurrentPage.Navigation.NavigationStack.Count();

            if (total > 0)
            {
                for (int i = 0; i < total; i++)
                {
                    Microsoft.Maui.Controls.Page p = Shell.Current.CurrentPage.Navigation.NavigationStack[i];
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // Entries of the navigation stack can be null, and those are skipped.
                        if (p != null)
                        {
                            AbsoluteLayout ap = p.FindByName("AbsoluteMainLayout") as AbsoluteLayout;

                            if (ap != null)
                            {
                                foreach (var item in ap.Children)
                                {
                                    if (item is DraraRiaAlertPopUp)
                                    {
                                        (item as DraraRiaAlertPopUp).IsVisible = false;
                                    }
                                }
                            }
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Application.Current.Quit ends the app; CloseApplicationOnError routes here after the
        /// error alert.
        /// </summary>
        public void CloseApp()
        {
            Application.Current.Quit();
        }

        /// <summary>
        /// Shows a modal loading dialog with a black mask through Acr.UserDialogs, falling back to
        /// BankFlexResx.loading_msg for an empty message. Any exception is caught and dropped, so a
        /// caller never learns that the loader failed to appear.
        /// </summary>
        public void ShowLoader(string message = "", [System.Runtime.CompilerServices.CallerFilePath] string? callerFilePath = "",
						[System.Runtime.CompilerServices.CallerMemberName] string? callerMemberName = "",
						[System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0)
        {
            try
            {
                message = string.IsNullOrEmpty(message) ? BankFlexResx.loading_msg : message;
                Acr.UserDialogs.UserDialogs.Instance.ShowLoading(message, Acr.UserDialogs.MaskType.Black);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Hides the Acr.UserDialogs loading dialog; exceptions are swallowed as in ShowLoader, so
        /// a failure here never reaches the caller.
        /// </summary>
        public void HideLoader([System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = "",
						[System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = "",
						[System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0)
        {
            try
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
            }
            catch (Exception ex)
            {
            }
        }

        public string GetIPAddress()
        {
            AppUtility.LoggingInfo("AppImpl-GetIPAddress...1", TAG, "GetIPAddress");
            string PublicCurrentIP = "0.0.0.0";

            try
            {
                IPAddress[] ipv4Addresses = Dns.GetHostAddresses(Dns.GetHostName());

                if (ipv4Addresses != null && ipv4Addresses[0] != null)
                {
                    return ipv4Addresses[0].ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
            }

            return PublicCurrentIP;
        }

        /// <summary>
        /// Finds the Home page, flags it as updating when updateTotal is set, and loads the balance
        /// rows through Utility.LoadAccountWithBalanceResponse. Home is looked for first as the
        /// current page, then as the current page of a nested Shell, then anywhere in the
        /// navigation stack. The search runs on the caller's thread; flag setting and loading are
        /// posted to the main thread.
        /// </summary>
        public void ParseAccountBalanceResponse(IList<BFDictionary<string, string>> parsedResponse, bool updateTotal)
        {
            AppUtility.LoggingInfo("AppImpl-ParseAccountBalanceResponse...1", TAG, "ParseAccountBalanceResponse");
            Shell sp = Shell.Current.CurrentPage as Shell;
            LorvaVel.Corporate.Views.Home.Home h = Shell.Current.CurrentPage as LorvaVel.Corporate.Views.Home.Home;
            if (h == null && sp != null)
            {
                h = sp.CurrentPage as LorvaVel.Corporate.Views.Home.Home;
            }

            // The stack scan runs only when the current page is itself a Shell, and the first Home
            // found wins.
            if (h == null && sp != null)
            {
                int total = Shell.Current.CurrentPage.Navigation.NavigationStack.Count();
                for (int i = 0; i < total; i++)
                {
                    AppUtility.LoggingInfo($"AppImpl-ParseAccountBalanceResponse...{Shell.Current.CurrentPage.Navigation.NavigationStack[i]}", TAG, "ParseAccountBalanceResponse");
                    if (Shell.Current.CurrentPage.Navigation.NavigationStack[i] is LorvaVel.Corporate.Views.Home.Home)
                    {
                        h = Shell.Current.CurrentPage.Navigation.NavigationStack[i] as LorvaVel.Corporate.Views.Home.Home;
                        break;
                    }
                }
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (h != null)
                {
                    if (updateTotal)
                    {
                        h.IsBeingUpdated = true;
                    }
                }

                // Both flags are raised before loading, so anything reading them during
                // Utility.LoadAccountWithBalanceResponse sees an update in progress; with
                // updateTotal false they keep their previous values.
                // UpdateHomePopulateTotalBalance and UpdateHomeModel later clear the Home page's
                // flag.
                if (updateTotal)
                    AppUtility.IsBeingUpdated = true;

                Utility.LoadAccountWithBalanceResponse(parsedResponse, updateTotal);

                AppUtility.LoggingInfo("AppImpl-ParseAccountBalanceResponse...3", TAG, "ParseAccountBalanceResponse");
            });
        }

        public void SetLocale(CultureInfo ci)
        {
        }

        public string AppName()
        {
            return string.Empty;
        }

        public void ResetiOSStatusBarColor()
        {
            AppUtility.LoggingInfo("AppImpl-ResetiOSStatusBarColor...1", TAG, "ResetiOSStatusBarColor");
        }

        /// <summary>
        /// Fire-and-forget fetch of one deposit's details. The loader is shown, a one-row request
        /// carrying the account number is sent, and the reply goes to
        /// NativeMBRetrieveDepositDetailsResult, which hides the loader and picks the screen. Being
        /// async void, it cannot be awaited, and an exception after the await does not return to
        /// the caller.
        /// </summary>
        public async void RetrieveFixedDepositDetails(string accountNumber)
        {
            AppUtility.LoggingInfo("AppImpl-RetrieveFixedDepositDetails...1", TAG, "RetrieveFixedDepositDetails");
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> determinedOBS = new ObservableCollection<Dictionary<string, string>>();
            var determined1 = new Dictionary<string, string>();
            // Only the account number varies between calls; the other two entries of the request
            // row are fixed values.
            determined1.Add("1017", "62");
            determined1.Add("1253", "OPEN_FIXED_DEPOSIT");
            determined1.Add("1031", accountNumber);
            determinedOBS.Add(determined1);
            var response = await AppUtility.WebServiceManager.NativeMBRetrieveDepositDetailsAsync(determinedOBS);

            NativeMBRetrieveDepositDetailsResult(response);
        }
        /// <summary>
        /// Routes to Login with "145" false, the same as LaunchPageAfterInstall; no pin
        /// verification page is opened here.
        /// </summary>
        public void LaunchPinVerificationOnSessionOut(byte flavour = 1, string pinCode = "")
        {
            AppUtility.LoggingInfo($"AppImpl-LaunchPinVerificationOnSessionOut...1", TAG, "LaunchPinVerificationOnSessionOut");
            var param = new Dictionary<string, object>
            {
                { "145", false}
            };

            NavigateToAsync("Login", param, "LaunchPinVerificationOnSessionOut");
        }

        /// <summary>
        /// Makes the same account service call as SetHomeAsMainPage(string, string, Action): null
        /// and true, on the main thread. No route change happens here, and nothing happens when
        /// AppUtility.ServiceImpl is null.
        /// </summary>
        public void NavigateToHome()
        {
            AppUtility.LoggingInfo("AppImpl-NavigateToHome...1", TAG, "NavigateToHome");
            MainThread.BeginInvokeOnMainThread(() =>
            {
                AppUtility.ServiceImpl?.CallAccountService(null, true);
            });
        }

        /// <summary>
        /// Logout path: hides any popup box recorded in AppUtility.PopupBoxShown, closes the
        /// flyout, empties AppUtility.CorporateUserList, then goes to Login. The first three steps
        /// happen synchronously before the navigation is queued, so the Login screen starts with
        /// the list already empty and the flyout closed.
        /// </summary>
        public void PopupAuthenticationAtLogout(Action<string, string, Action> methodToCall, byte flavour = 1, string pinCode = "")
        {
            AppUtility.LoggingInfo($"AppImpl-PopupAuthenticationAtLogout...1", TAG, "PopupAuthenticationAtLogout");
            if (AppUtility.PopupBoxShown != null)
            {
                AppUtility.PopupBoxShown.IsVisible = false;
            }
            var param = new Dictionary<string, object>
            {
                { "145", false}
            };

            SetLeftDrawerPresented(false);
            AppUtility.CorporateUserList.Clear();

            NavigateToAsync("Login", param, "PopupAuthenticationAtLogout");
        }

        /// <summary>
        /// Opens the PinVerification route with the callback under "7", the flavour under "8" and
        /// the pin code under "9". It calls GoToAsync itself on the main thread instead of going
        /// through NavigateToAsync, and it logs every key with the pin masked.
        /// </summary>
        public void NavigateToPinVerification(Action<string, string, Action> methodToCall, byte flavour = 1, string pinCode = "",
           [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = "",
           [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0)
        {
            AppUtility.LoggingInfo("1.0", TAG, "NavigateToPinVerification");

            var param = new Dictionary<string, object>
             {
                {"7", methodToCall},
                {"8", flavour},
                {"9", pinCode}
            };

            if (param != null)
            {
                string logMessage = string.Empty;
                foreach (var kvp in param)
                {
                    // The pin value is never written: a pin "1234" logs as "9: ***", while the
                    // callback logs through its ToString, which for a delegate is its type name.
                    logMessage += $"{kvp.Key}: {(kvp.Key == "9" ? "***" : kvp.Value)}{Environment.NewLine}";
                }
                if (string.IsNullOrEmpty(logMessage))
                {
                    AppUtility.LoggingInfo($"1.0 - {callerMemberName}({callerLineNumber}) - parameters: -", TAG, "NavigateToPinVerification");
                }
                else
                {
                    AppUtility.LoggingInfo($"1.0 - {callerMemberName}({callerLineNumber}) - parameters: {logMessage}", TAG, "NavigateToPinVerification");
                }
            }
            else
            {
                AppUtility.LoggingInfo($"1.0 - {callerMemberName}({callerLineNumber}) - parameters: null", TAG, "NavigateToPinVerification");
            }
            MainThread.BeginInvokeOnMainThread(async () => await Shell.Current.GoToAsync("PinVerification", param));
        }

        /// <summary>
        /// Walks the modal stack from the bottom and resolves each entry to a page: a Shell entry
        /// gives that Shell's current page, and any other entry gives the entry itself. Each page
        /// is logged, and the walk stops at the first PinVerification, so pages above it are not
        /// logged.
        /// </summary>
        public void RefreshPinVerificationAfterDisplayAlert()
        {
            AppUtility.LoggingInfo("AppImpl-RefreshPinVerificationAfterDisplayAlert...1", TAG, "RefreshPinVerificationAfterDisplayAlert");
            MainThread.BeginInvokeOnMainThread(() =>
                {
                    int total = AppUtility.AppShell.Navigation.ModalStack.Count();
                    for (int i = 0; i < total; i++)
                    {
                        Shell sp = AppUtility.AppShell.Navigation.ModalStack[i] as Shell;
                        Microsoft.Maui.Controls.Page p = null;
                        if (sp != null)
                        {
                            p = sp.CurrentPage;
                            AppUtility.LoggingInfo($"AppImpl-RefreshPinVerificationAfterDisplayAlert...{p}", TAG, "RefreshPinVerificationAfterDisplayAlert");
                        }
                        else if (sp == null)
                        {
                            p = AppUtility.AppShell.Navigation.ModalStack[i];
                            AppUtility.LoggingInfo($"AppImpl-RefreshPinVerificationAfterDisplayAlert...{p}", TAG, "RefreshPinVerificationAfterDisplayAlert");
                        }
                        if (p is PinVerification)
                        {
                            break;
                        }
                    }
                });
        }

        /// <summary>
        /// Hides the loader immediately; no delay is applied here.
        /// </summary>
        public void HideProgressBarAfterDelay()
        {
            HideLoader();
        }

        /// <summary>
        /// Returns true only when IsFakeEnabled is -1 and invokeLaunchPageAfterInstall is true; in
        /// that case it moves IsFakeEnabled to 0 and opens Login. Traces: (-1, true) gives 0 and
        /// true; (-1, false) gives false with no change; 0 or 1 give false. The &amp; on two bools
        /// evaluates both sides but gives the same result as &amp;&amp;.
        /// </summary>
        public bool IsAuthenticationPending(bool invokeLaunchPageAfterInstall = true)
        {
            bool invokeLaunchAuthenticationPage = false;
            if (AppUtility.IsFakeEnabled == -1 || AppUtility.IsFakeEnabled == 0)
            {
                if (AppUtility.IsFakeEnabled == -1 & invokeLaunchPageAfterInstall)
                {
                    // Moving to 0 before launching makes the check one-shot, so a second call
                    // returns false; UpdateHomeModel later takes 0 to 1 and runs the stored
                    // post-authentication callback.
                    AppUtility.IsFakeEnabled = 0;
                    LaunchPageAfterInstall(true);
                    invokeLaunchAuthenticationPage = true;
                }
            }

            return invokeLaunchAuthenticationPage;
        }

        /// <summary>
        /// Hides the drawer's logout button exactly when IsFakeEnabled is -1: with -1,
        /// IsLogoutNotVisible becomes true; with 0 or 1, it becomes false. Nothing changes when no
        /// drawer page exists, and the drawer's binding context must be a LeftDrawerViewModel.
        /// </summary>
        public void UpdateLogoutButtonStatus()
        {
            AppUtility.LoggingInfo("AppImpl-UpdateLogoutButtonStatus...1", TAG, "UpdateLogoutButtonStatus");
            LeftDrawer leftDrawerPage = App.GetLeftDrawerPage();
            if (leftDrawerPage != null)
            {
                (leftDrawerPage.BindingContext as LeftDrawerViewModel).IsLogoutNotVisible = AppUtility.IsFakeEnabled == -1;
            }
        }

        /// <summary>
        /// When showProgressBarMessage is true, it waits 100 ms on the main thread and then shows
        /// the standard loading message; await Task.Delay yields, so the UI thread is not blocked
        /// during the wait. With false, nothing is shown.
        /// </summary>
        public void DisplayProgressBarAfterDelay(string message, MaskType maskType = MaskType.Black, bool showProgressBarMessage = true)
        {
            AppUtility.LoggingInfo("AppImpl-DisplayProgressBarAfterDelay...1", TAG, "DisplayProgressBarAfterDelay");

            if (showProgressBarMessage)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(100);
                    AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
                });
            }
        }

        /// <summary>
        /// Forwards the tap to the drawer page on the main thread; the drawer page must exist by
        /// the time the callback runs.
        /// </summary>
        public void PushHomeTopIconBarTapped(object sender, EventArgs e)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenPhysicalCard...1", TAG, "PushHomeTopIconBarTapped");
            MainThread.BeginInvokeOnMainThread(async () =>
                {
                    App.GetLeftDrawerPage().InvokeHomeTopBarMenuTapped(sender, e);
                });
        }

        /// <summary>
        /// Builds a timeout alert page over a blurred screenshot and pushes it. The screenshot is
        /// captured before the push, so it shows the screen being covered. The page is pushed onto
        /// the current page of the drawer's Shell when the drawer's current page is a Shell, and
        /// otherwise onto AppUtility.AppShell's navigation.
        /// </summary>
        public void TimeoutAlert()
        {
            AppUtility.LoggingInfo("AppImpl-TimeoutAlert...1", TAG, "TimeoutAlert");
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                var ab = new LorvaVel.Corporate.UserControls.TimeOutAlert();
                ab.PopupHeaderText = BankFlexResx.label_timeout;
                ab.PopupContent = BankFlexResx.autologout_message;
                ab.ImgBAr = await AppUtility.CaptureScreenAsync();
                ab.BlurImage = true;
                ab.IsVisible = true;
                ab.PopupButtonText = BankFlexResx.label_okay;
                Shell sp = App.GetLeftDrawerPage().CurrentPage as Shell;
                if (sp != null)
                {
                    await sp.CurrentPage.Navigation.PushAsync(ab);
                }
                else
                {
                    await AppUtility.AppShell.Navigation.PushAsync(ab);
                }
            });
        }

        /// <summary>
        /// Sets IsMenuTapped on the Home page, found as the main page, as the current page of the
        /// main Shell, or anywhere in AppUtility.AppShell's stack. The search runs on the caller's
        /// thread and only the property set is posted to the main thread; nothing happens when no
        /// Home page is found.
        /// </summary>
        public void UpdateHomeMenuTapped(bool isMenuTapped)
        {
            AppUtility.LoggingInfo("AppImpl-UpdateHomeMenuTapped...1", TAG, "UpdateHomeMenuTapped");
            Shell sp = Application.Current.MainPage as Shell;
            LorvaVel.Corporate.Views.Home.Home h = Application.Current.MainPage as LorvaVel.Corporate.Views.Home.Home;
            if (h == null && sp != null)
            {
                h = sp.CurrentPage as LorvaVel.Corporate.Views.Home.Home;
            }

            if (h == null && sp != null)
            {
                int total = AppUtility.AppShell.Navigation.NavigationStack.Count();
                for (int i = 0; i < total; i++)
                {
                    AppUtility.LoggingInfo($"AppImpl-UpdateHomeMenuTapped...{AppUtility.AppShell.Navigation.NavigationStack[i]}", TAG, "UpdateHomeMenuTapped");
                    if (AppUtility.AppShell.Navigation.NavigationStack[i] is LorvaVel.Corporate.Views.Home.Home)
                    {
                        h = AppUtility.AppShell.Navigation.NavigationStack[i] as LorvaVel.Corporate.Views.Home.Home;
                        break;
                    }
                }
            }

            if (h != null)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    h.IsMenuTapped = isMenuTapped;
                });
            }
        }

        /// <summary>
        /// Opens OverdraftAccountView from the main thread with the account dictionary under "122".
        /// </summary>
        public void PushOpenOverDraftView(BFDictionary<string, string> ema = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenOverDraftView...1", TAG, "PushOpenOverDraftView");
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (App.GetLeftDrawerPage().CurrentPage is Shell)
                {
                    var param = new Dictionary<string, object>
                {
                    { "122", ema },
                };

                    NavigateToAsync("OverdraftAccountView", param, "PushOpenOverDraftView");
                }
                else
                {
                    var param = new Dictionary<string, object>
                 {
                    { "122", ema },
                 };

                    NavigateToAsync("OverdraftAccountView", param, "PushOpenOverDraftView");
                }
            });
        }

        /// <summary>
        /// Sends a one-row request to NativeMBFakeServerCallAsync and hands the reply to
        /// Utility.NativeMBFakeServerCallCompletedResult; as async void, the caller cannot wait for
        /// it.
        /// </summary>
        public async void MakeFakeServiceCall()
        {
            ObservableCollection<Dictionary<string, string>> determinedOBS = new ObservableCollection<Dictionary<string, string>>();
            var determined1 = new Dictionary<string, string>(2);
            determined1.Add("1017", "62");
            determinedOBS.Add(determined1);

            var response = await AppUtility.WebServiceManager.NativeMBFakeServerCallAsync(determinedOBS);

            Utility.NativeMBFakeServerCallCompletedResult(response);
        }

        /// <summary>
        /// Opens the More route with the data under "5" and the stored-response flag under "12".
        /// Since "5" holds a list here rather than a BFDictionary, NavigateToAsync logs the
        /// parameters as "-".
        /// </summary>
        public void SetMoreAsMainPage(IList<BFDictionary<string, string>> data, bool usingStoredLogonResponse)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                App.GetLeftDrawerPage();
                var param = new Dictionary<string, object>
                {
                    { "5", data },
                    { "12", usingStoredLogonResponse }
                };

                NavigateToAsync("More", param, "SetMoreAsMainPage");
            });
        }

        /// <summary>
        /// Returns the current page of the drawer's Shell, or null when the drawer's current page
        /// is not a Shell.
        /// </summary>
        public Page GetCurrentNavigationPage()
        {
            Page cp = null;
            Shell sp = App.GetLeftDrawerPage().CurrentPage as Shell;
            if (sp != null)
            {
                cp = sp.CurrentPage;
            }

            return cp;
        }

        /// <summary>
        /// On the main thread, finds the Home page through the drawer, lets it fill its total
        /// balance from data, and clears its IsBeingUpdated flag, which ParseAccountBalanceResponse
        /// raised. The global AppUtility.IsBeingUpdated is set to true here; UpdateHomeModel is
        /// where it returns to false.
        /// </summary>
        public void UpdateHomePopulateTotalBalance(IList<BFDictionary<string, string>> data)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                LeftDrawer ld = App.GetLeftDrawerPage();
                Shell sp = null;
                LorvaVel.Corporate.Views.Home.Home h = null;
                if (ld != null)
                {
                    sp = ld.CurrentPage as Shell;
                    h = ld.CurrentPage as LorvaVel.Corporate.Views.Home.Home;
                }
                if (h == null && sp != null)
                {
                    h = sp.CurrentPage as LorvaVel.Corporate.Views.Home.Home;
                }

                // Unlike ParseAccountBalanceResponse, this scan walks AppUtility.AppShell's stack
                // rather than the current page's stack.
                if (h == null && sp != null)
                {
                    int total = AppUtility.AppShell.Navigation.NavigationStack.Count();
                    for (int i = 0; i < total; i++)
                    {
                        AppUtility.LoggingInfo($"AppImpl-UpdateHomePopulateTotalBalance...{AppUtility.AppShell.Navigation.NavigationStack[i]}", TAG, "UpdateHomePopulateTotalBalance");
                        if (AppUtility.AppShell.Navigation.NavigationStack[i] is LorvaVel.Corporate.Views.Home.Home)
                        {
                            h = AppUtility.AppShell.Navigation.NavigationStack[i] as LorvaVel.Corporate.Views.Home.Home;
                            break;
                        }
                    }
                }

                if (h != null)
                {
                    h.PopulateTotalBalance(data);
                    h.IsBeingUpdated = false;
                }

                AppUtility.IsBeingUpdated = true;
            });
        }

        /// <summary>
        /// Reuses an open More page when one is current, calling UpdateModel with the new data;
        /// only when none is current does it route to More with the data under "2". This keeps a
        /// second More page from being stacked. The direct cast requires the drawer page to be a
        /// Shell and throws InvalidCastException otherwise.
        /// </summary>
        public void PushOpenMore(IList<BFDictionary<string, string>>? data = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenMore...1", TAG, "PushOpenMore");
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                Microsoft.Maui.Controls.Shell backNavigationPage = (Microsoft.Maui.Controls.Shell)App.GetLeftDrawerPage();
                Shell sp = backNavigationPage.CurrentPage as Shell;
                More m = backNavigationPage.CurrentPage as More;
                if (m == null && sp != null)
                {
                    m = sp.CurrentPage as More;
                }

                if (m == null)
                {
                    var param = new Dictionary<string, object>
                {
                    { "2", data },
                };

                    NavigateToAsync("More", param, "PushOpenMore");
                }
                else if (m != null)
                {
                    m.UpdateModel(data);
                }
            });
        }

        /// <summary>
        /// Routes to Login with "145" false, like the other launch and logout helpers.
        /// </summary>
        public void OpenPinVerificationScreenOnAppLaunch(Action<string, string, Action> methodToCall, byte flavour = 1, string pinCode = "")
        {
            AppUtility.LoggingInfo($"AppImpl-OpenPinVerificationScreenOnAppLaunch...1", TAG, "OpenPinVerificationScreenOnAppLaunch");
            var param = new Dictionary<string, object>
            {
                { "145", false}
            };

            NavigateToAsync("Login", param, "OpenPinVerificationScreenOnAppLaunch");
        }

        /// <summary>
        /// Replaces the drawer's current item with a fresh Home page built from data and flagged as
        /// updating from the start. Assigning a page to Shell.CurrentItem wraps it in a new shell
        /// item through MAUI's implicit conversion.
        /// </summary>
        public void SetHomeAsMainPage(IList<BFDictionary<string, string>> data, bool usingStoredLogonResponse)
        {
            AppUtility.LoggingInfo("AppImpl-SetHomeAsMainPage...1", TAG, "SetHomeAsMainPage");
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                var leftDrawerPage = App.GetLeftDrawerPage();
                leftDrawerPage.CurrentItem = new LorvaVel.Corporate.Views.Home.Home(data, usingStoredLogonResponse)
                {
                    IsBeingUpdated = true
                };
            });
        }

        /// <summary>
        /// Makes the same account service call as NavigateToHome on the main thread; no route
        /// change happens here.
        /// </summary>
        public void SetHomeAsMainPage(string otp, string authenticationType, Action onError)
        {
            AppUtility.LoggingInfo("AppImpl-SetHomeAsMainPage...1", TAG, "SetHomeAsMainPage");
            MainThread.BeginInvokeOnMainThread(() =>
            {
                AppUtility.ServiceImpl?.CallAccountService(null, true);
            });
        }

        /// <summary>
        /// Routes to Login with "145" false, like LaunchPageAfterInstall.
        /// </summary>
        public void SetPinVerificationAsMainPage(Action<string, string, Action> methodToCall, byte flavour = 1, string pinCode = "",
            bool pinIconToShow = false)
        {
            AppUtility.LoggingInfo("AppImpl-SetPinVerificationAsMainPage...1", TAG, "SetPinVerificationAsMainPage");
            var param = new Dictionary<string, object>
            {
                { "145", false}
            };

            NavigateToAsync("Login", param, "SetPinVerificationAsMainPage");
        }

        /// <summary>
        /// Resets authentication state before showing the setup guide. The authentication-page flag
        /// goes false, and IsFakeEnabled returns to -1, so the next IsAuthenticationPending call
        /// launches Login and UpdateLogoutButtonStatus hides logout. Any pending
        /// post-authentication callback is dropped. All of this happens before the navigation is
        /// queued.
        /// </summary>
        public void SetWelcomeScreenAsMainPage()
        {
            AppUtility.LoggingInfo("AppImpl-SetWelcomeScreenAsMainPage...1", TAG, "SetWelcomeScreenAsMainPage");
            AppUtility.IsAuthenticationPageDisplayed = false;
            AppUtility.IsFakeEnabled = -1;
            AppUtility.BankflexUtilityImpl?.SetPostAuthenticationInvokeFunction(null, null);
            NavigateToAsync("SetupGuide");
        }

        public void NavigateToMore()
        {
        }

        /// <summary>
        /// True only for a PinVerification instance; null gives false.
        /// </summary>
        public bool isPinVerificationPageOpen(ContentPage cp)
        {
            if (cp is PinVerification)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Holds the page last assigned; the setter logs the value's ToString before storing it,
        /// and the getter returns it unchanged.
        /// </summary>
        public Page SetPinVerification
        {
            get { return _pv; }
            set
            {
                AppUtility.LoggingInfo($"PinVerification...1 - value: {value}", TAG, "SetPinVerification");
                _pv = value;
            }
        }

        /// <summary>
        /// Chooses what to show after a deposit-details reply. A row whose "1017" is "39" leads to
        /// the no-deposit alert and nothing else. Otherwise, when Utility.CheckForException accepts
        /// the rows, the first row whose "1017" is "109" becomes a StandardFD and then a 12-entry
        /// display dictionary. The user then goes to FDMatured or FDOnGoing, depending on the
        /// computed matured flag. When CheckForException rejects the rows, no screen is opened.
        /// </summary>
        public void NativeMBRetrieveDepositDetailsResult(IList<BFDictionary<string, string>> resp)
        {
            var parsedResponse = resp;
            // The loader is hidden first so it is gone whichever branch follows.
            AppUtility.BankflexUtilityImpl?.HideLoader();
            LeftDrawer leftDrawerPage = App.GetLeftDrawerPage();
            if (parsedResponse.Any(x => "39".Equals(x["1017"])))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.BankflexUtilityImpl?.HideLoader();
                    AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(
                    AppUtility.GetResouceValueForChannel("bankflex"),
                    BankFlexResx.no_deposit_available,
                    BankFlexResx.btnCancel);
                });

                return;
            }

            if (Utility.CheckForException(parsedResponse))
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    StandardFD sd = new StandardFD();

                    // First requires such a row and throws InvalidOperationException when none
                    // exists; this runs inside the main-thread callback, not in the caller.
                    var depDetails = parsedResponse.First(x => "109".Equals(x["1017"]));

                    if (depDetails.Count > 0)
                    {
                        System.DateTime openDT;
                        // Both "1570" and "1809" are expected in the "MM/dd/yyyy HH:mm:ss"
                        // pattern. TryParseExact puts DateTime.MinValue in the out value when the
                        // text doesn't match, and the bool result is not read, so a bad or empty
                        // text becomes DateTime.MinValue.
                        System.DateTime.TryParseExact(depDetails["1570"], "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out openDT);

                        System.DateTime trxnDT;
                        System.DateTime.TryParseExact(depDetails["1809"], "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out trxnDT);

                        System.DateTime curDT;
                        // AppUtility.CurrentDate is read with the compact "yyyyMMdd" pattern, so
                        // it parses to midnight of that day.
                        System.DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out curDT);

                        var matured = false;

                        // Matured means the current date is strictly after the "1570" value; equal
                        // timestamps are not matured. With "1570" unparseable, openDT is
                        // DateTime.MinValue and any valid current date counts as matured. With
                        // CurrentDate unparseable as well, both are MinValue and the deposit
                        // counts as not matured.
                        if (curDT > openDT)
                        {
                            matured = true;
                        }

                        sd.Alias = depDetails["1264"];
                        sd.Currency = depDetails["1043"];
                        sd.Matured = matured;
                        // The "1570" value drives both the matured check and MatureDate. An empty
                        // value gives an empty MatureDate, while openDate from "1809" is always
                        // formatted, so an unparseable value there shows DateTime.MinValue in "MMM
                        // dd,yyyy" form.
                        sd.MatureDate = !String.IsNullOrEmpty(depDetails["1570"]) ? openDT.ToString("MMM dd,yyyy") : String.Empty;
                        sd.Term = depDetails["1818"];
                        sd.fdAmount = depDetails["1539"];
                        sd.depositProductId = depDetails["1789"];
                        sd.accountNumber = depDetails["1031"];
                        // The balance goes through AppUtility.TryCastToDecimal and the "N" format,
                        // which uses the current culture's group separator and two decimals; under
                        // an en-US culture, 1234.5 becomes "1,234.50".
                        sd.availableBalance = String.Format("{0:N}", AppUtility.TryCastToDecimal(depDetails["1097"]));
                        sd.openDate = trxnDT.ToString("MMM dd,yyyy");
                        sd.interestAmount = depDetails["1539"];
                        sd.intrestRate = depDetails["1798"];
                        sd.repaymentAccount = depDetails["1810"];
                        sd.maturityAmount = AppUtility.FormatAmountForDisplay(depDetails["1816"]);
                        sd.rollOverOption = depDetails["1817"];
                        sd.taxAmount = depDetails["1819"];
                        sd.interestAfterTax = depDetails["1820"];
                        sd.totalInterest = depDetails["1821"];
                    }

                    if (sd != null)
                    {
                        // Both branches fill the same 12 keys in the same way; they differ in the
                        // route, FDMatured against FDOnGoing, and in an extra HideLoader in the
                        // matured branch.
                        if (sd.Matured)
                        {
                            BFDictionary<string, string> modelData = new BFDictionary<string, string>();
                            // Every amount passes through
                            // AppUtility.ConvertAmountToCurrencySpecific with the deposit's
                            // currency, so the display follows that currency.
                            modelData["Amount"] = AppUtility.ConvertAmountToCurrencySpecific(sd.availableBalance, sd.Currency);
                            modelData["WithHTax"] = AppUtility.ConvertAmountToCurrencySpecific(sd.taxAmount, sd.Currency);
                            modelData["TotalATax"] = AppUtility.ConvertAmountToCurrencySpecific(sd.totalInterest, sd.Currency);
                            modelData["DepositFrom"] = AppUtility.FormatAccountNumberForDisplay(sd.accountNumber);
                            // Term and rate get fixed suffixes: a term "12" displays as "12M" and
                            // a rate "4.5" as "4.5 % p.a".
                            modelData["DepositTerm"] = sd.Term + "M";
                            modelData["IntRate"] = sd.intrestRate + " % p.a";
                            modelData["MaturityOpt"] = sd.rollOverOption;
                            modelData["IntAfterTax"] = AppUtility.ConvertAmountToCurrencySpecific(sd.interestAfterTax, sd.Currency);

                            // An empty maturity amount is shown as the currency-formatted "0.0"
                            // rather than left blank.
                            modelData["MatureAmount"] = !String.IsNullOrEmpty(sd.maturityAmount) ? AppUtility.ConvertAmountToCurrencySpecific(sd.maturityAmount, sd.Currency) : AppUtility.ConvertAmountToCurrencySpecific("0.0", sd.Currency);
                            modelData["MatureDate"] = sd.MatureDate;
                            modelData["DepositDate"] = sd.openDate;
                            modelData["CustomerName"] = sd.Alias;

                            // This posts again from inside a main-thread callback, so the
                            // navigation runs after the current callback finishes.
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                AppUtility.BankflexUtilityImpl?.HideLoader();
                                var param = new Dictionary<string, object>()
                                {
                                { "121", string.Empty},
                                { "120", string.Empty},
                                { "122", modelData}
                                };

                                // Keys "121" and "120" are sent as empty strings here;
                                // PushOpenFDOnGoing instead sets "120" to "AccountSummary" and
                                // leaves out "121".
                                AppUtility.BankflexUtilityImpl?.NavigateToAsync("FDMatured", param);
                            });
                        }
                        else
                        {
                            BFDictionary<string, string> modelData = new BFDictionary<string, string>();
                            modelData["Amount"] = AppUtility.ConvertAmountToCurrencySpecific(sd.availableBalance, sd.Currency);
                            modelData["WithHTax"] = AppUtility.ConvertAmountToCurrencySpecific(sd.taxAmount, sd.Currency);
                            modelData["TotalATax"] = AppUtility.ConvertAmountToCurrencySpecific(sd.totalInterest, sd.Currency);
                            modelData["DepositFrom"] = AppUtility.FormatAccountNumberForDisplay(sd.accountNumber);
                            modelData["DepositTerm"] = sd.Term + "M";
                            modelData["IntRate"] = sd.intrestRate + " % p.a";
                            modelData["MaturityOpt"] = sd.rollOverOption;
                            modelData["IntAfterTax"] = AppUtility.ConvertAmountToCurrencySpecific(sd.interestAfterTax, sd.Currency);
                            modelData["MatureAmount"] = !String.IsNullOrEmpty(sd.maturityAmount) ? AppUtility.ConvertAmountToCurrencySpecific(sd.maturityAmount, sd.Currency) : AppUtility.ConvertAmountToCurrencySpecific("0.0", sd.Currency);
                            modelData["MatureDate"] = sd.MatureDate;
                            modelData["DepositDate"] = sd.openDate;
                            modelData["CustomerName"] = sd.Alias;

                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                var param = new Dictionary<string, object>()
                                {
                                { "120", string.Empty},
                                { "121", string.Empty},
                                { "122", modelData}
                                };

                                NavigateToAsync("FDOnGoing", param);
                            });
                        }
                    }
                });
            }
        }

#region Send To technology To Publish list: When setting is Tapped
        public void PushMenuSetting()
        {
            AppUtility.LoggingInfo("AppImpl-PushMenuSetting...1", TAG, "PushMenuSetting");
            NavigateToAsync("Settings");
        }
#endregion Send To technology To Publish list: When setting is Tapped

#region Send To technology To Publish list: When an account is Selected - to check transaction history
        /// <summary>
        /// Sends the transaction rows under "2" and the origin label under "45" to AccountDetails.
        /// </summary>
        public void PushOpenAccountDetails(object accsummry, IList<BFDictionary<string, string>> transBundle, string from)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenAccountDetails...1", TAG, "PushOpenAccountDetails");
            var param = new Dictionary<string, object>
                {
                    { "2", transBundle },
                    { "45", from}
                };
            NavigateToAsync("AccountDetails", param, "PushOpenAccountDetails");
        }
#endregion Send To technology To Publish list: When an account is Selected - to check transaction history

#region Send To technology To Publish list: When an account is selected - to check account summary/balances
        /// <summary>
        /// AccountSummary receives the rows under "2", or null when none are given; the key is
        /// present either way.
        /// </summary>
        public void PushOpenAccountSummary(IList<BFDictionary<string, string>>? data = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenAccountSummary...1", TAG, "PushOpenAccountSummary");
            var param = new Dictionary<string, object>
                {
                    { "2", data },
                };
            NavigateToAsync("AccountSummary", param, "PushOpenAccountSummary");
        }
#endregion Send To technology To Publish list: When an account is selected - to check account summary/balances

#region Send To technology To Publish list: When QuickPay is selected
        /// <summary>
        /// BillPaymentMerchantList receives the rows under "2", a string under "23" and the
        /// favourites under "20".
        /// </summary>
        public void PushOpenBillPayment(IList<BFDictionary<string, string>> parsedResponse, string data = null, IList<FavoriteListModel>? favlist = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenBillPayment...1", TAG, "PushOpenBillPayment");
            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse },
                    { "23", data},
                    { "20", favlist }
                };
            NavigateToAsync("BillPaymentMerchantList", param, "PushOpenBillPayment");
        }
#endregion Send To technology To Publish list: When QuickPay is selected

#region QuickPay-BillPayment
        /// <summary>
        /// Runs the cache lookup on a thread-pool thread so that reading the local database does
        /// not hold up the caller. The discarded task means the caller does not wait, and any
        /// navigation is posted back to the main thread.
        /// </summary>
        public void PushOpenBillPaymentList()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenBillPaymentList...1", TAG, "PushOpenBillPaymentList");

            _ = Task.Run(async () =>
            {
                PushOpenBillPayementFromLocalDatabase();
            });
        }

        /// <summary>
        /// Opens the bill payment list from the local cache when three conditions hold: the loaded
        /// flag is set, a "BILL_PAYMENTS_CACHED_DATA" cache exists, and Utility.CheckForException
        /// accepts the cached rows. If any condition fails, the biller categories are fetched from
        /// the server instead. NativeMBRetrieveBillerCategoryResult then opens the same
        /// BillPaymentList route with the same "2" key, so the page sees no difference between the
        /// two sources.
        /// </summary>
        private void PushOpenBillPayementFromLocalDatabase()
        {
            if (AppUtility.IsBillPaymentDataLoadedInLocalDB && Utility.AppLocalCacheExists("BILL_PAYMENTS_CACHED_DATA"))
            {
                var parsedResponse = AppUtility.GetDeviceServiceResponseFromLocalDatabase("BILL_PAYMENTS_CACHED_DATA", true);

                if (Utility.CheckForException(parsedResponse))
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var param = new Dictionary<string, object>
                        {
                            { "2", parsedResponse }
                        };

                        NavigateToAsync("BillPaymentList", param, "PushOpenBillPayementFromLocalDatabase");
                    });

                    return;
                }
                else
                {
                    InvokeNativeMBRetrieveBillerCategory();
                }
            }
            else
            {
                InvokeNativeMBRetrieveBillerCategory();
            }
        }

        /// <summary>
        /// Shows the loader, sends a one-row request to NativeMBRetrieveBillerCategoryAsync, and
        /// passes the reply to NativeMBRetrieveBillerCategoryResult, which hides the loader.
        /// Reached through PushOpenBillPayementFromLocalDatabase on a thread-pool thread, so
        /// ShowLoader is called from that thread.
        /// </summary>
        private async void InvokeNativeMBRetrieveBillerCategory()
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

            ObservableCollection<Dictionary<string, string>> determinedOBS = new ObservableCollection<Dictionary<string, string>>();
            var determined1 = new Dictionary<string, string>();
            determined1.Add("1017", "62");
            determinedOBS.Add(determined1);
            var response = await AppUtility.WebServiceManager.NativeMBRetrieveBillerCategoryAsync(determinedOBS);

            NativeMBRetrieveBillerCategoryResult(response);
        }
#endregion QuickPay-BillPayment
        /// <summary>
        /// Opens Promotion from the main thread with no parameters.
        /// </summary>
        public void PushOpenPromotion(IList<BFDictionary<string, string>>? parsedResponse = null)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                NavigateToAsync("Promotion", null, "PushOpenPromotion");
            });
        }

#region NativeMBRetrieveBillerCategory
        /// <summary>
        /// Hides the loader, then stops when AppUtility.IsTransactionFacilityLockedIndicator
        /// reports a lock for these rows. Otherwise it opens BillPaymentList with the rows under
        /// "2" when Utility.CheckForException accepts them, and opens nothing when it does not.
        /// </summary>
        public void NativeMBRetrieveBillerCategoryResult(IList<BFDictionary<string, string>> rsList)
        {
            AppUtility.LoggingInfo("AppImpl-NativeMBRetrieveBillerCategoryResult...1", TAG, "NativeMBRetrieveBillerCategoryResult");
            #region Bug 944 Fix
            var parsedResponse1 = rsList;
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (AppUtility.IsTransactionFacilityLockedIndicator(parsedResponse1)) return;
            #endregion Bug 944 Fix
            var parsedResponse = rsList;
            if (Utility.CheckForException(parsedResponse))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var param = new Dictionary<string, object>
                    {
                        { "2", parsedResponse }
                    };

                    NavigateToAsync("BillPaymentList", param, "NativeMBRetrieveBillerCategoryResult");
                });
            }
        }
#endregion NativeMBRetrieveBillerCategory

#region Send To technology To Publish list: When QuickPay-BillPayment is selected - utility bills
        /// <summary>
        /// BillPaymentMerchantInfo receives an object dictionary under "50", plus "23", "20" and
        /// "21". RepeatBillPayment uses the same route and keys, sets the last three to null, and
        /// adds the previous transaction under "34".
        /// </summary>
        public void PushOpenBillPaymentMerchantInfo(Dictionary<string, object> parsedResponse, string data = null, IList<FavoriteListModel>? favlist = null, string FavType = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenBillPaymentMerchantInfo...1", TAG, "PushOpenBillPaymentMerchantInfo");
            var param = new Dictionary<string, object>
                {
                    { "50", parsedResponse },
                    { "23", data},
                    { "20", favlist },
                    { "21", FavType }
                };
            NavigateToAsync("BillPaymentMerchantInfo", param, "PushOpenBillPaymentMerchantInfo");
        }
#endregion Send To technology To Publish list: When QuickPay-BillPayment is selected - utility bills

#region Send To technology To Publish list: When Service Branch is Selected
        public void PushOpenBranch()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenBranch...1", TAG, "PushOpenBranch");
            NavigateToAsync("Locate2");
        }
#endregion Send To technology To Publish list: When Service Branch is Selected

#region Send To technology To Publish list: When Apply Account/CID is Selected
        public void PushOpenByAccountCID()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenByAccountCID...1", TAG, "PushOpenByAccountCID");
            NavigateToAsync("VerifyAccount");
        }
#endregion Send To technology To Publish list: When Apply Account/CID is Selected

#region Send To technology To Publish list: When Apply Physical Card is Selected
        public void PushOpenByCard()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenByCard...1", TAG, "PushOpenByCard");
        }
#endregion Send To technology To Publish list: When Apply Physical Card is Selected

#region Send To technology To Publish list: When IAT Transfer is Selected
        /// <summary>
        /// TransferBetweenYourAccount reads the rows from "2" and an optional BFDictionary from
        /// "5"; when "5" is set, NavigateToAsync writes each of its entries to the log.
        /// RepeatinterAccountTransfer and PushOpenInterAccountTransfer reach the same route with
        /// "138" and "199" instead.
        /// </summary>
        public void PushOpenIATTransfer(IList<BFDictionary<string, string>> parsedResponse, BFDictionary<string, string> data = null, string templateName = null, IList<FavoriteListModel>? favlist = null, string favType = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenIATTransfer...1", TAG, "PushOpenIATTransfer");
            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse },
                    { "5", data},
                    { "23", templateName},
                    { "20", favlist},
                    { "21", favType}
                };
            NavigateToAsync("TransferBetweenYourAccount", param, "PushOpenIATTransfer");
        }
#endregion Send To technology To Publish list: When IAT Transfer is Selected

#region Send To technology To Publish list: When CAB Transfer is Selected
        /// <summary>
        /// This overload and the next both open Payment. This one passes a string under "5" with
        /// favourites under "20" and "21". The next passes beneficiary, exchange-rate and
        /// instruction data under "198", "158" and "199", and posts from the main thread first.
        /// RepeatCABTransfer also opens Payment, with the transaction under "138".
        /// </summary>
        public void PushOpenCABTransfer(IList<BFDictionary<string, string>> parsedResponse, string data = null, IList<FavoriteListModel>? favlist = null, string FavType = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenCABTransfer...1", TAG, "PushOpenCABTransfer");
            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse },
                    { "5", data},
                    { "20", favlist},
                    { "21", FavType}
                };
            NavigateToAsync("Payment", param, "PushOpenCABTransfer");
        }
#endregion Send To technology To Publish list: When CAB Transfer is Selected

#region Send To technology To Publish list: When CAB Transfer is Selected To Provide Data (Used From Favourite)
        public void PushOpenCABTransfer(IList<BFDictionary<string, string>> parsedResponse, Dictionary<string, string> beneficiaryData = null, IList<BFDictionary<string, string>> CommertialExchangeRates = null, IList<BFDictionary<string, string>> EditInstructionData = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenCABTransfer...1", TAG, "PushOpenCABTransfer");
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                var param = new Dictionary<string, object>
                {
                { "2", parsedResponse },
                    { "198", beneficiaryData},
                    { "158", CommertialExchangeRates},
                    { "199", EditInstructionData},

                };

                NavigateToAsync("Payment", param, "PushOpenCABTransfer");
            });
        }
#endregion Send To technology To Publish list: When CAB Transfer is Selected To Provide Data (Used From Favourite)

#region Send To technology To Publish list: When In International Transfer is Selected To Provide Data
        /// <summary>
        /// Opens InternationalTransfer with the same beneficiary, rate and instruction keys as the
        /// second PushOpenCABTransfer; PushOpenOverSeasTransfer opens the same route with the
        /// string and favourite keys instead.
        /// </summary>
        public void PushOpenOverseasPaymentBeneficiary(IList<BFDictionary<string, string>> parsedResponse, Dictionary<string, string> beneficiaryData = null, IList<BFDictionary<string, string>> CommertialExchangeRates = null, IList<BFDictionary<string, string>> EditInstructionData = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenCABTransfer...1", TAG, "PushOpenOverseasPaymentBeneficiary");
            var param = new Dictionary<string, object>
                {
                { "2", parsedResponse },
                { "198", beneficiaryData},
                { "158", CommertialExchangeRates},
                { "199", EditInstructionData},

                };

            NavigateToAsync("InternationalTransfer", param, "PushOpenOverseasPaymentBeneficiary");
        }
#endregion Send To technology To Publish list: When In International Transfer is Selected To Provide Data

#region Send To technology To Publish list: When Fixed Deposit is Selected
        /// <summary>
        /// Same route and key as NavigateToFixedDepositScreen, so the OpenDeposit page takes its
        /// rows from "2" on either path.
        /// </summary>
        public void PushOpenDepositAccount(IList<BFDictionary<string, string>> data)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenDepositAccount...1", TAG, "PushOpenDepositAccount");
            var param = new Dictionary<string, object>
                {
                    { "2", data }
                };
            NavigateToAsync("OpenDeposit", param, "PushOpenDepositAccount");
        }
#endregion Send To technology To Publish list: When Fixed Deposit is Selected

#region Send To technology To Publish list: When Domestic Transfer is Selected
        /// <summary>
        /// TransferDomesticBank receives the string data under "5" here. The favourite overload
        /// taking a string puts it under "23", with the type under "21". The overload taking a
        /// beneficiary dictionary uses "198", "158" and "199", and RepeatDomesticTransfer uses
        /// "138", so the same page is reached with four different key sets.
        /// </summary>
        public void PushOpenDomesticTransfer(IList<BFDictionary<string, string>> parsedResponse, string data = null,
                                             IList<FavoriteListModel>? favlist = null,
                                             DomesticPaymentDestModel? dlist = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenDomesticTransfer...1", TAG, "PushOpenDomesticTransfer");
            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse },
                    { "5", data},
                    { "20", favlist},
                    { "27", dlist}
                };
            NavigateToAsync("TransferDomesticBank", param, "PushOpenDomesticTransfer");
        }
        /// <summary>
        /// Chosen when a beneficiary dictionary is the second argument; the other
        /// PushOpenDomesticTransferFromFavourite takes a string there and sends favourite keys
        /// instead.
        /// </summary>
        public void PushOpenDomesticTransferFromFavourite(IList<BFDictionary<string, string>> parsedResponse, Dictionary<string, string> beneficiaryData, IList<BFDictionary<string, string>> CommertialExchangeRates = null, IList<BFDictionary<string, string>> EditInstructionData = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenDomesticTransfer...1", TAG, "PushOpenDomesticTransferFromFavourite");
            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse },
                    { "198", beneficiaryData},
                    { "158", CommertialExchangeRates},
                    { "199", EditInstructionData},

                };

            NavigateToAsync("TransferDomesticBank", param, "PushOpenDomesticTransferFromFavourite");
        }
#endregion Send To technology To Publish list: When Domestic Transfer is Selected

#region Send To technology To Publish list: When Exchange Rate is Selected
        /// <summary>
        /// ExchangeRate takes a list under "5", which NavigateToAsync logs as "-" because only a
        /// BFDictionary under that key is expanded.
        /// </summary>
        public void PushOpenExchangeRate(IList<BFDictionary<string, string>> data)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenExchangeRate...1", TAG, "PushOpenExchangeRate");
            var param = new Dictionary<string, object>
                {
                    { "5", data }
                };
            NavigateToAsync("ExchangeRate", param, "PushOpenExchangeRate");
        }
#endregion Send To technology To Publish list: When Exchange Rate is Selected

#region Send To technology To Publish list: When Schedule is Selected
        public void PushOpenScheduleList(IList<BFDictionary<string, string>> parsedResponse)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenScheduleList...1", TAG, "PushOpenScheduleList");
            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse }
                };
            NavigateToAsync("Schedule", param, "PushOpenScheduleList");
        }
#endregion Send To technology To Publish list: When Schedule is Selected

#region Send To technology To Publish list: When Beneficiary List is Selected
        public void PushOpenBeneficiaryList(IList<BFDictionary<string, string>> parsedResponse)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenBeneficiaryList...1", TAG, "PushOpenBeneficiaryList");
            var param = new Dictionary<string, object>
                {
                   { "2", parsedResponse }
                };
            NavigateToAsync("BeneficiaryList", param, "PushOpenBeneficiaryList");
        }
#endregion Send To technology To Publish list: When Beneficiary List is Selected

#region Send To technology To Publish list: When Fixed Deposit Interest Rate is Populated
        /// <summary>
        /// FixedDepositInterestRate also takes its list under "5", so its log line shows "-" as
        /// well.
        /// </summary>
        public void PushOpenFixedDepositInterestRate(IList<BFDictionary<string, string>> data)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenFixedDepositInterestRate...1", TAG, "PushOpenFixedDepositInterestRate");
            var param = new Dictionary<string, object>
                {
                    { "5", data }
                };
            NavigateToAsync("FixedDepositInterestRate", param, "PushOpenFixedDepositInterestRate");
        }
#endregion Send To technology To Publish list: When Fixed Deposit Interest Rate is Populated

#region Send To technology To Publish list: When Loan Summary is Selected
        /// <summary>
        /// LoanSummary gets the rows under "2" and the name to show under "207".
        /// </summary>
        public void PushOpenLoanSummary(IList<BFDictionary<string, string>> data, string displayName)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenLoanSummary...1", TAG, "PushOpenLoanSummary");
            var param = new Dictionary<string, object>
                {
                   { "2", data },
                    { "207", displayName }
                };
            NavigateToAsync("LoanSummary", param, "PushOpenLoanSummary");
        }
#endregion Send To technology To Publish list: When Loan Summary is Selected

#region Send To technology To Publish list: When Loan Transaction is Selected
        /// <summary>
        /// LoanTransactions gets the rows under "2" and the selected loan's details under "164",
        /// null when not given.
        /// </summary>
        public void PushOpenLoanTransaction(IList<BFDictionary<string, string>> data, BFDictionary<string, string>? loanDetails = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenLoanTransaction...1", TAG, "PushOpenLoanTransaction");
            var param = new Dictionary<string, object>
                {
                    { "2", data },
                    { "164", loanDetails }
                };
            NavigateToAsync("LoanTransactions", param, "PushOpenLoanTransaction");
        }
#endregion Send To technology To Publish list: When Loan Transaction is Selected

#region Send To technology To Publish list: When Loan Schedule is Selected
        public void PushOpenLoanSchedule(IList<BFDictionary<string, string>> data)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenLoanSchedule...1", TAG, "PushOpenLoanSchedule");
            var param = new Dictionary<string, object>
                {
                    { "2", data }
                };
            NavigateToAsync("LoanSchedule", param, "PushOpenLoanSchedule");
        }
#endregion Send To technology To Publish list: When Loan Schedule is Selected

#region Send To technology To Publish list: When History is selected from settings
        public void PushOpenInstructionAuthorisationHistory(IList<BFDictionary<string, string>> data)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenInstructionAuthorisationHistory...1", TAG, "PushOpenInstructionAuthorisationHistory");
            var param = new Dictionary<string, object>
                {
                    { "2", data }
                };
            NavigateToAsync("InstructionAuthorisationHistory", param, "PushOpenInstructionAuthorisationHistory");
        }
#endregion Send To technology To Publish list: When History is selected from settings

#region Send To technology To Publish list: When Login is Successful (Account or Home Screen is Launched)
        /// <summary>
        /// Moves into the logged-in shell and loads balances. For a fresh logon response, a new
        /// LeftDrawer built from data becomes the main page and IsFakeEnabled becomes 1. For a
        /// stored response, the current shell is kept, the stored rows are parsed at once, and
        /// IsFakeEnabled is set to -1. The home page is also marked for a binding-context refresh
        /// through an app property that UpdateHomeModel later removes.
        /// </summary>
        public void PushOpenHome(IList<BFDictionary<string, string>> data, bool usingStoredLogonResponse, bool isFromLogout = false)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenHome...1", TAG, "PushOpenHome");
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (!usingStoredLogonResponse)
                {
                    // Both branches end the same way, because the else condition is the exact
                    // negation of this one. Whenever usingStoredLogonResponse is false, the drawer
                    // is rebuilt and IsFakeEnabled is set to 1, whatever the authentication-page
                    // flag and the previous IsFakeEnabled.
                    if (AppUtility.IsAuthenticationPageDisplayed && AppUtility.IsFakeEnabled == -1)
                    {
                        if (!usingStoredLogonResponse)
                        {
                            AppUtility.IsFakeEnabled = 1;
                            LeftDrawer leftDrawerPage = new LeftDrawer(data, usingStoredLogonResponse);
                            // SetMainPage is posted again rather than run inline, so it runs after
                            // this whole callback, including the database calls and the start of
                            // the balance wait below.
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                Utility.SetMainPage<LeftDrawer>(leftDrawerPage);
                            });
                        }
                    }
                    else
                    {
                        if (!AppUtility.IsAuthenticationPageDisplayed || AppUtility.IsFakeEnabled != -1)
                        {
                            AppUtility.IsFakeEnabled = 1;
                            LeftDrawer leftDrawerPage = new LeftDrawer(data, usingStoredLogonResponse);
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                Utility.SetMainPage<LeftDrawer>(leftDrawerPage);
                            });
                        }
                    }
                }

                AppUtility.LoggingInfo("AppImpl-PushOpenHome...1", TAG, "PushOpenHome");
                ObservableCollection<Dictionary<string, string>> determinedOBS = new ObservableCollection<Dictionary<string, string>>();
                var determined1 = new Dictionary<string, string>(2);
                determined1.Add("1017", "62");
                determined1.Add("1615", "month");
                determinedOBS.Add(determined1);

                // .Result waits synchronously, here on the UI thread, until the database task
                // completes.
                LorvaVelDatabase db = AppUtility.GetDatabaseAsync().Result;
                // Removing "APP_PAGE_NAME" and setting "UPDATE_HOME_BINDING_CONTEXT_2" to "1"
                // happen on every call; UpdateHomeModel removes the second property once the home
                // model has been refreshed.
                db.CheckAndRemoveAppProperty("APP_PAGE_NAME");

                db.CheckAndCreateOrUpdateAppProperty("UPDATE_HOME_BINDING_CONTEXT_2", "1");

                // A stored response is parsed right away with updateTotal false, so no updating
                // flags are raised, and IsFakeEnabled goes back to -1.
                if (usingStoredLogonResponse)
                {
                    ParseAccountBalanceResponse(data, false);
                    AppUtility.IsFakeEnabled = -1;
                }
                else
                {
                    // For a fresh response the balances may not have arrived yet, so a background
                    // task polls AppUtility.AccountBalanceResponseList every 100 ms until it holds
                    // rows. The counter test runs only while the list is still empty; checks 0
                    // through 1000 each allow another delay, so the wait ends after 1001 delays,
                    // roughly 100 seconds. If the list is still empty then, nothing is parsed.
                    _ = Task.Factory.StartNew(async () =>
                    {
                        int waitCount = 0;
                        while ((AppUtility.AccountBalanceResponseList == null || (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Count == 0)) && waitCount++ <= 1000)
                        {
                            await Task.Delay(100);
                        }

                        // Rows found in time are parsed with updateTotal true, which raises the
                        // updating flags on the Home page and globally.
                        if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Count > 0)
                        {
                            ParseAccountBalanceResponse(AppUtility.AccountBalanceResponseList, true);
                        }
                    });
                }
                AppUtility.LoggingInfo("AppImpl-PushOpenHome...2", TAG, "PushOpenHome");
            });
        }

        /// <summary>
        /// HomeGuest receives the rows under "2", or null; the key is present either way.
        /// </summary>
        public void PushOpenHomeGuest(IList<BFDictionary<string, string>>? parsedResponse = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenHomeGuest...1", TAG, "PushOpenHomeGuest");
            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse }
                };
            NavigateToAsync("HomeGuest", param, "PushOpenHomeGuest");
        }
#endregion Send To technology To Publish list: When Login is Successful (Account or Home Screen is Launched)

#region Send To technology To Publish list: When rename template is tapped
        /// <summary>
        /// RenameTemplate receives the favourites under "20"; the extra main-thread hop runs before
        /// NavigateToAsync's own scheduling.
        /// </summary>
        public void PushOpenRenameTemplate(IList<FavoriteListModel>? FavList = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenRenameTemplate...1", TAG, "PushOpenRenameTemplate");
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                var param = new Dictionary<string, object>
                {
                    { "20", FavList },
                };

                NavigateToAsync("RenameTemplate", param, "PushOpenRenameTemplate");
            });
        }
#endregion Send To technology To Publish list: When rename template is tapped

#region Send To technology To Publish list: When Side Menu is Tapped and Service Branch is Launched (Contact Details)
        public void PushOpenContactDetails()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenContactDetails...1", TAG, "PushOpenContactDetails");
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                NavigateToAsync("ContactDetails", null, "PushOpenContactDetails");
            });
        }
#endregion Send To technology To Publish list: When Side Menu is Tapped and Service Branch is Launched (Contact Details)

#region Send To technology To Publish list: When Side Bar menu Physical Card is Tapped and Apply for Physical Card is Launched
        public void PushOpenPhysicalCard()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenPhysicalCard...1", TAG, "PushOpenPhysicalCard");
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                NavigateToAsync("PhysicalCard", null, "PushOpenPhysicalCard");
            });
        }
#endregion Send To technology To Publish list: When Side Bar menu Physical Card is Tapped and Apply for Physical Card is Launched

#region Send To technology To Publish list: When Interaccount Transfer is selected from View
        /// <summary>
        /// The "View" screens below share one key layout: the instruction under "138", the origin
        /// screen under "194", the search key under "195", supporting documents under "196",
        /// schedule data under "197", bulk rows under "201" and the limit bundle under "113". Each
        /// method passes only the keys its screen takes, and a null argument still appears as its
        /// key with a null value.
        /// </summary>
        public void PushOpenInterAccountTransferView(Dictionary<string, string> data, string fromScreen, string searchKey,
            BFDictionary<string, string>? scheduleData)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenInterAccountTransferView...1", TAG, "PushOpenInterAccountTransferView");
            var param = new Dictionary<string, object>
                {
                    { "138", data },
                    { "194", fromScreen },
                    { "195", searchKey },
                    { "197", scheduleData }
                };

            NavigateToAsync("InterAccountTransferView", param, "PushOpenInterAccountTransferView");
        }
        /// <summary>
        /// RequestChequeBookView takes only the first three keys of the view layout.
        /// </summary>
        public void PushRequestChequeBookView(Dictionary<string, string> data, string fromScreen, string searchKey)
        {
            AppUtility.LoggingInfo("AppImpl-RequestChequeBookView...1", TAG, "PushRequestChequeBookView");
            var param = new Dictionary<string, object>
                {
                    { "138", data },
                    { "194", fromScreen },
                    { "195", searchKey }
                };
            NavigateToAsync("RequestChequeBookView", param, "PushRequestChequeBookView");
        }
#endregion Send To technology To Publish list: When Interaccount Transfer is selected from View

#region Send To technology To Publish list: When Domestic Transfer is selected from View
        /// <summary>
        /// TransferDomesticView adds the limit bundle under "113", the documents under "196" and
        /// the schedule under "197" to the three common keys.
        /// </summary>
        public void PushOpenDomesticTransferView(Dictionary<string, string> data, string fromScreen, string searchKey, Dictionary<string,string> actorServiceLimitDataBundle, IList<BFDictionary<string, string>>? supportingDocs,
            BFDictionary<string, string>? scheduleData)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenDomesticTransferView...1", TAG, "PushOpenDomesticTransferView");
            var param = new Dictionary<string, object>
                {
                    { "138", data },
                    { "194", fromScreen },
                    { "195", searchKey },
                    { "113", actorServiceLimitDataBundle },
                    { "196", supportingDocs },
                    { "197", scheduleData }
                };

            NavigateToAsync("TransferDomesticView", param, "PushOpenDomesticTransferView");
        }

        /// <summary>
        /// DomesticPaymentBulkView carries the bulk rows under "201" alongside documents and
        /// schedule.
        /// </summary>
        public void PushOpenDomesticPaymentBulkView(Dictionary<string, string> data, string fromScreen, string searchKey, IList<BFDictionary<string, string>> bulkList, IList<BFDictionary<string, string>>? supportingDocs,
            BFDictionary<string, string>? scheduleData)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenDomesticPaymentBulkView...1", TAG, "PushOpenDomesticPaymentBulkView");
            var param = new Dictionary<string, object>
                {
                    { "138", data },
                    { "194", fromScreen },
                    { "195", searchKey },
                    { "201", bulkList },
                    { "196", supportingDocs },
                    { "197", scheduleData }
                };

            NavigateToAsync("DomesticPaymentBulkView", param, "PushOpenDomesticPaymentBulkView");
        }

        /// <summary>
        /// InternationalPaymentBulkView takes exactly the same key set as the domestic bulk view.
        /// </summary>
        public void PushOpenInternationalPaymentBulkView(Dictionary<string, string> data, string fromScreen, string searchKey, IList<BFDictionary<string, string>> bulkList, IList<BFDictionary<string, string>>? supportingDocs,
            BFDictionary<string, string>? scheduleData)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenInternationalPaymentBulkView...1", TAG, "PushOpenInternationalPaymentBulkView");
            var param = new Dictionary<string, object>
                {
                    { "138", data },
                    { "194", fromScreen },
                    { "195", searchKey },
                    { "201", bulkList },
                    { "196", supportingDocs },
                    { "197", scheduleData }
                };

            NavigateToAsync("InternationalPaymentBulkView", param, "PushOpenInternationalPaymentBulkView");
        }
#endregion Send To technology To Publish list: When Domestic Transfer is selected from View

#region Send To technology To Publish list: When Bill Payment launch/input Screen is selected from View
        /// <summary>
        /// BillPaymentView carries the schedule under "197" and no documents.
        /// </summary>
        public void PushOpenBillPaymentView(Dictionary<string, string> data, string fromScreen, string searchKey,
            BFDictionary<string, string> scheduleData)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenBillPaymentView...1", TAG, "PushOpenBillPaymentView");
            var param = new Dictionary<string, object>
                {
                    { "138", data },
                    { "194", fromScreen },
                    { "195", searchKey },
                    { "197", scheduleData }
                };

            NavigateToAsync("BillPaymentView", param, "PushOpenBillPaymentView");
        }
#endregion Send To technology To Publish list: When Bill Payment launch/input Screen is selected from View

#region Send To technology To Publish list: When Payroll Screen is selected from View
        /// <summary>
        /// PayrollView carries bulk rows under "201" and the schedule under "197", with no
        /// documents key.
        /// </summary>
        public void PushOpenPayrollView(Dictionary<string, string> data, string fromScreen, string searchKey,
            IList<BFDictionary<string, string>> bulkList, BFDictionary<string, string> scheduleData)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenPayrollView...1", TAG, "PushOpenPayrollView");
            var param = new Dictionary<string, object>
                {
                    { "138", data },
                    { "194", fromScreen },
                    { "195", searchKey },
                    { "201", bulkList },
                    { "197", scheduleData }
                };

            NavigateToAsync("PayrollView", param, "PushOpenPayrollView");
        }
#endregion Send To technology To Publish list: When Payroll Screen is selected from View

#region Send To technology To Publish list: When Beneficiary Screen is selected from View
        /// <summary>
        /// BeneficiaryView departs from the view layout: the data goes under "2" and the origin
        /// screen under "3", with only the search key on "195".
        /// </summary>
        public void PushOpenBeneficiaryView(Dictionary<string, string> data, string fromScreen, string searchKey)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenBeneficiaryView...1", TAG, "PushOpenBeneficiaryView");
            var param = new Dictionary<string, object>
                {
                    { "2", data },
                    { "3", fromScreen },
                    { "195", searchKey }
                };

            NavigateToAsync("BeneficiaryView", param, "PushOpenBeneficiaryView");
        }
#endregion Send To technology To Publish list: When Beneficiary Screen is selected from View

#region Send To technology To Publish list: When Loan Apply Screen is selected from View
        /// <summary>
        /// ApplyForLoanView carries documents under "196" and no schedule key.
        /// </summary>
        public void PushOpenApplyForLoanView(Dictionary<string, string> data, string fromScreen, string searchKey,
            IList<BFDictionary<string, string>>? supportingDocs)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenApplyForLoanView...1", TAG, "PushOpenApplyForLoanView");
            var param = new Dictionary<string, object>
                {
                    { "138", data },
                    { "194", fromScreen },
                    { "195", searchKey },
                    { "196", supportingDocs }
                };

            NavigateToAsync("ApplyForLoanView", param, "PushOpenApplyForLoanView");
        }
#endregion Send To technology To Publish list: When Loan Apply Screen is selected from View

#region Send To technology To Publish list: When Bio Screen is selected from View
        /// <summary>
        /// TransferToDalnevanView takes a BFDictionary under "138" rather than a plain Dictionary,
        /// plus documents and schedule under "196" and "197".
        /// </summary>
        public void PushOpenTransferToDalnevanView(BFDictionary<string, string> data, string fromScreen, string searchKey,
            IList<BFDictionary<string, string>>? supportingDocs, BFDictionary<string, string>? scheduleData)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenTransferToDalnevanView...1", TAG, "PushOpenTransferToDalnevanView");
            var param = new Dictionary<string, object>
                {
                    { "138", data },
                    { "194", fromScreen },
                    { "195", searchKey },
                    { "196", supportingDocs },
                    { "197", scheduleData }
                };

            NavigateToAsync("TransferToDalnevanView", param, "PushOpenTransferToDalnevanView");
        }
#endregion Send To technology To Publish list: When Bio Screen is selected from View

#region Send To technology To Publish list: When Overseas Transfer Screen is selected from View
        /// <summary>
        /// TransferOverseasView uses the same key set as TransferDomesticView, including the limit
        /// bundle under "113".
        /// </summary>
        public void PushOpenOverseasTransferView(Dictionary<string, string> data, string fromScreen, string searchKey,
                    Dictionary<string,string> actorServiceLimitDataBundle, IList<BFDictionary<string, string>> supportingDoc,
            BFDictionary<string, string>? scheduleData)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenOverseasTransferView...1", TAG, "PushOpenOverseasTransferView");
            var param = new Dictionary<string, object>
                {
                    { "138", data },
                    { "194", fromScreen },
                    { "195", searchKey },
                    { "113", actorServiceLimitDataBundle },
                    { "197", scheduleData },
                    { "196", supportingDoc }
                };

            NavigateToAsync("TransferOverseasView", param, "PushOpenOverseasTransferView");
        }
#endregion Send To technology To Publish list: When Overseas Transfer Screen is selected from View

#region Send To technology To Publish list: When Beneficiary Screen is selected from View
        public void PushLinkScreen()
        {
            AppUtility.LoggingInfo("AppImpl-PushLinkScreen...1", TAG, "PushLinkScreen");

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                NavigateToAsync("EWalletInput", null, "PushLinkScreen");
            });
        }
#endregion Send To technology To Publish list: When Beneficiary Screen is selected from View

#region Send To technology To Publish list: When Node in Favorite List was Tapped
        /// <summary>
        /// Favourite variant for domestic transfer: the string goes under "23" rather than under
        /// "5" as in PushOpenDomesticTransfer, and the favourite type goes under "21".
        /// </summary>
        public void PushOpenDomesticTransferFromFavourite(IList<BFDictionary<string, string>> parsedResponse,
                                                                  string? data = null,
                                                                  IList<FavoriteListModel>? favlist = null,
                                                                  DomesticPaymentDestModel? dlist = null,
                                                                  string? FavType = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenDomesticTransferFromFavourite...1", TAG, "PushOpenDomesticTransferFromFavourite");
            var param = new Dictionary<string, object>
            {
                { "2", parsedResponse },
                { "23", data},
                { "20", favlist },
                { "27", dlist},
                { "21", FavType }
            };
            NavigateToAsync("TransferDomesticBank", param, "PushOpenDomesticTransferFromFavourite");
        }

        /// <summary>
        /// BakongTransfer from a favourite; unlike the domestic favourite overload, the string goes
        /// under "5".
        /// </summary>
        public void PushOpenBakongFromFavourite(IList<BFDictionary<string, string>> parsedResponse,
                                                                 string data = null,
                                                                 IList<FavoriteListModel>? favlist = null,
                                                                 DomesticPaymentDestModel? dlist = null,
                                                                 string FavType = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenBakongFromFavourite...1", TAG, "PushOpenBakongFromFavourite");
            var param = new Dictionary<string, object>
            {
                  { "2", parsedResponse },
                    { "5", data},
                    { "20", favlist },
                    { "27", dlist},
                    { "21", FavType }
            };
            NavigateToAsync("BakongTransfer", param, "PushOpenBakongFromFavourite");
        }
        #endregion Send To technology To Publish list: When Node in Favorite List was Tapped

        #region Send To technology To Publish list: When Saved is Tapped
        /// <summary>
        /// NewFavourite receives the tabular data under "67", the amount under "72", the
        /// instruction type under "33" and optional instruction data under "34".
        /// PushOpenNewFavourite reaches the same route with a different key set: "16", "21", "20"
        /// and "6".
        /// </summary>
        public void PushOpenFavourite(BFDictionary<string, string> modalTabularData, string modalAmount, string instructionType, BFDictionary<string, string>? InstructionData = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenFavourite...1", TAG, "PushOpenFavourite");
            var param = new Dictionary<string, object>
            {
                { "67", modalTabularData },
                { "72", modalAmount },
                { "33", instructionType },
                { "34", InstructionData}

            };

            NavigateToAsync("NewFavourite", param, "PushOpenFavourite");
        }
#endregion Send To technology To Publish list: When Saved is Tapped

#region Send To technology To Publish list: When FavouriteList is Tapped
        /// <summary>
        /// FavoritesList always receives "TRANSFER" under "37" and false under "38". The single
        /// stat flag is copied to "18", "36" and "35", and the rows go under "2".
        /// </summary>
        public void PushOpenFavouriteList(string Type, bool status, IList<BFDictionary<string, string>> parsedResponse,
            bool stat = false, bool fromOverSeas = false, string fromPage = "")
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenFavouriteList...1", TAG, "PushOpenFavouriteList");
            var param = new Dictionary<string, object>
            {
                { "37", "TRANSFER" },
                { "38", false },
                { "2", parsedResponse },
                { "18", stat },
                { "36", stat },
                { "35", stat }
            };

            NavigateToAsync("FavoritesList", param, "PushOpenFavouriteList");
        }

        #endregion Send To technology To Publish list: When FavouriteList is Tapped

        #region Send To technology To Publish list: When FixedDepositNew is Tapped

        /// <summary>
        /// FDNewForm01 takes the rows under "2".
        /// </summary>
        public void PushOpenFDNewForm01(IList<BFDictionary<string, string>> data)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenFDNewForm01...1", TAG, "PushOpenFDNewForm01");
            var param = new Dictionary<string, object>
                {
                    { "2", data }
                };

            NavigateToAsync("FDNewForm01", param, "PushOpenFDNewForm01");
        }
        #endregion Send To technology To Publish list: When FixedDepositNew is Tapped

        #region Send To technology To Publish list: When Send WestermUnion  is Tapped
        /// <summary>
        /// SendMoneyWesternUnion receives the rows under "2", the string under "5", and the
        /// favourites and their type under "20" and "21".
        /// </summary>
        public void PushOpenWUSendTransfer(IList<BFDictionary<string, string>> parsedResponse, string data = null,
                                               IList<FavoriteListModel>? favList = null, string? FavType = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenWUSendTransfer...1", TAG, "PushOpenWUSendTransfer");
            var param = new Dictionary<string, object>
            {
                { "2", parsedResponse },
                { "5", data},
                { "20", favList },
                { "21", FavType }
            };
            NavigateToAsync("SendMoneyWesternUnion", param, "PushOpenWUSendTransfer");
        }
        #endregion Send To technology To Publish list: When Send WestermUnion  is Tapped

        #region Send To technology To Publish list: When Receive WestermUnion is tapped
        /// <summary>
        /// ReceiveMoneyWesternUnion takes the same key set as the send screen.
        /// </summary>
        public void PushOpenWUReceiveTransfer(IList<BFDictionary<string, string>> parsedResponse, string data = null,
                                                    IList<FavoriteListModel>? favList = null, string? FavType = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenWUReceiveTransfer...1", TAG, "PushOpenWUReceiveTransfer");
            var param = new Dictionary<string, object>
            {
                { "2", parsedResponse },
                { "5", data},
                { "20", favList },
                { "21", FavType }
            };
            NavigateToAsync("ReceiveMoneyWesternUnion", param, "PushOpenWUReceiveTransfer");
        }
        #endregion Send To technology To Publish list: When Receive WestermUnion is tapped
        
        #region Send To technology To Publish list: When Receive WestermUnion is tapped
        /// <summary>
        /// PhillipinesTransfer takes the send-screen key set plus the transaction bundle under
        /// "19".
        /// </summary>
        public void PushOpenPhillipinesTransfer(IList<BFDictionary<string, string>> parsedResponse, string data = null,
                                                    IList<FavoriteListModel>? favList = null, string? FavType = null, BFDictionary<string, string>? transBundle = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenWUReceiveTransfer...1", TAG, "PushOpenPhillipinesTransfer");
            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse },
                    { "5", data},
                    { "20", favList },
                    { "21", FavType },
                    { "19", transBundle }
                };
            NavigateToAsync("PhillipinesTransfer", param, "PushOpenPhillipinesTransfer");
        }
#endregion Send To technology To Publish list: When Receive WestermUnion is tapped

#region Send To technology To Publish list: When Side Menu is Tapped and Deposit List is Launched
        public void PushOpenDepositList()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenDepositList...1", TAG, "PushOpenDepositList");

            NavigateToAsync("DepositList");
        }
#endregion Send To technology To Publish list: When Side Menu is Tapped and Deposit List is Launched

#region Send To technology To Publish list: When Activate is selected from Welcome Page
        /// <summary>
        /// VerifyPhone takes a BFDictionary under "5", so NavigateToAsync writes every entry of it
        /// to the log.
        /// </summary>
        public void PushOpenVerifyPhone(BFDictionary<string, string> data)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenVerifyPhone...1", TAG, "PushOpenVerifyPhone");
            var param = new Dictionary<string, object>
            {
                    { "5", data }
            };
            NavigateToAsync("VerifyPhone", param, "PushOpenVerifyPhone");
        }
#endregion Send To technology To Publish list: When Activate is selected from Welcome Page

#region Send To technology To Publish list: When GuestSettings is Tapped
        public void PushOpenGuestSetting()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenGuestSetting...1", TAG, "PushOpenGuestSetting");

            NavigateToAsync("SettingsSignedOut");
        }

#endregion Send To technology To Publish list: When GuestSettings is Tapped

#region Send To technology To Publish list: When LoanForm02 Screen from Link is requested
        /// <summary>
        /// LoanForm02 receives the guest-mode flag under "39" and the rows under "2".
        /// </summary>
        public void PushOpenLoanForm02(bool isGuestMode, IList<BFDictionary<string, string>>? parsedResponse = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenLoanForm02...1", TAG, "PushOpenLoanForm02");
            var param = new Dictionary<string, object>
                {
                    { "39", isGuestMode },
                    { "2", parsedResponse }
                };

            NavigateToAsync("LoanForm02", param, "PushOpenLoanForm02");
        }

#endregion Send To technology To Publish list: When LoanForm02 Screen from Link is requested

#region Send To technology To Publish list: When New Favourite List Tapped
        /// <summary>
        /// NewFavourite is opened with mode "16", type "21", favourites "20", and
        /// "CONSTRUCTOR_TYPE_1" under "6".
        /// </summary>
        public void PushOpenNewFavourite(string FavType, string mode, IList<FavoriteListModel>? FavList = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenNewFavourite...1", TAG, "PushOpenNewFavourite");
            var param = new Dictionary<string, object>
            {
                { "16", mode },
                { "21", FavType },
                { "20", FavList },
                { "6", "CONSTRUCTOR_TYPE_1" }
            };

            NavigateToAsync("NewFavourite", param, "PushOpenNewFavourite");
        }

        #endregion Send To technology To Publish list: When New Favourite List Tapped

        #region Send To technology To Publish list: When Notification is requested/invoking load notifications
        /// <summary>
        /// Shows the loader before routing to Notifications with isLoader under "40". Nothing in
        /// this method hides the loader, so it stays until a later HideLoader call.
        /// </summary>
        public void PushOpenNotifications(bool isLoader = false)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenNotifications...1", TAG, "PushOpenNotifications");
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            
            var param = new Dictionary<string, object>
            {
                { "40", isLoader }
            };

            NavigateToAsync("Notifications", param, "PushOpenNotifications");
        }

        #endregion Send To technology To Publish list: When Notification is requested/invoking load notifications

        #region Send To technology To Publish list: Foreign Transfer related
        /// <summary>
        /// InternationalTransfer receives the rows under "2", the string under "5", and the
        /// favourites and their type under "20" and "21".
        /// </summary>
        public void PushOpenOverSeasTransfer(IList<BFDictionary<string, string>> parsedResponse, string data = null,
                                                    IList<FavoriteListModel>? favlist = null, string FavType = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenOverSeasTransfer...1", TAG, "PushOpenOverSeasTransfer");
            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse },
                    { "5", data},
                    { "20", favlist },
                    { "21", FavType }
                };
            NavigateToAsync("InternationalTransfer", param, "PushOpenOverSeasTransfer");
        }

#endregion Send To technology To Publish list: Foreign Transfer related

#region Send To technology To Publish list: When Personalization is selected
        public void PushOpenPersonalization()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenPersonalization...1", TAG, "PushOpenPersonalization");
            NavigateToAsync("Personalization");
        }
#endregion Send To technology To Publish list: When Personalization is selected

#region Send To technology To Publish list: When PinVerification is displayed
        /// <summary>
        /// Builds the pin pad parameters, with the one-time id under "131" defaulting to "1230",
        /// and opens the pad through OpenPinVerification, returning the page instance. This
        /// overload and the next differ only in the callback type, so the value under "7" can be
        /// either delegate shape.
        /// </summary>
        public ContentPage PushOpenPinVerification(Action<string, string, Action> methodToCall, byte flavour = 1, string pinCode = "", string otpId = "1230")
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenPinVerification...1", TAG, "PushOpenPinVerification");

            var param = new Dictionary<string, object>
             {
                {"7", methodToCall},
                {"8", flavour},
                {"9", pinCode},
                {"131", otpId }
             };

            return OpenPinVerification(param);
        }
#endregion Send To technology To Publish list: When PinVerification is displayed

#region Send To technology To Publish list: When PinVerification is displayed (2 params)
        /// <summary>
        /// Same keys and defaults as the overload above; here "7" holds the four-argument callback.
        /// </summary>
        public ContentPage PushOpenPinVerification(Action<string, string, Action, string> methodToCall, byte flavour = 1, string pinCode = "", string otpId = "1230")
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenPinVerification...1", TAG, "PushOpenPinVerification");
            var param = new Dictionary<string, object>
             {
                {"7", methodToCall},
                {"8", flavour},
                {"9", pinCode},
                {"131", otpId }
             };

            return OpenPinVerification(param);
        }

        /// <summary>Opens the pad with the query as its route would, and hands it back: the caller lays the bank's refusals on it.</summary>
        private ContentPage OpenPinVerification(Dictionary<string, object> param)
        {
            // The page is built on the calling thread, and its query values are applied before it
            // is pushed, so they are in place before it appears. The push is posted to the main
            // thread, and the page is returned without waiting for it.
            var page = new PinVerification();
            page.ApplyQueryAttributes(param);
            MainThread.BeginInvokeOnMainThread(async () => await Shell.Current.Navigation.PushAsync(page));
            return page;
        }

#endregion Send To technology To Publish list: When PinVerification is displayed (2 params)

#region Authentication Related
        /// <summary>
        /// Replaces the main page on the main thread with a Home page built with no data and false
        /// for the stored-response flag.
        /// </summary>
        public void OpenHomeScreenOnAppLaunch()
        {
            MainThread.BeginInvokeOnMainThread(() =>
                {
                    Utility.SetMainPage<LorvaVel.Corporate.Views.Home.Home>(new LorvaVel.Corporate.Views.Home.Home(null, false));
                });
        }

        /// <summary>
        /// Reads BinaryFormatter bytes back into rows. With isBFDictionary true, the object graph
        /// must already be a list of BFDictionary. Otherwise a list of plain dictionaries is read
        /// and each one is wrapped in a new BFDictionary. A graph of any other type gives null
        /// through the as casts, and so does an empty or null list in the second mode, so callers
        /// get null rather than an empty list.
        /// </summary>
        public IList<BFDictionary<string, string>>? DeserializeDeviceServiceResponse(byte[] rawDataAr, bool isBFDictionary = true)
        {
            AppUtility.LoggingInfo($"AppImpl-DeserializeDeviceServiceResponse...1", TAG, "DeserializeDeviceServiceResponse");
            IList<BFDictionary<string, string>>? parsedResponse = null;
            using (var memoryStream = new MemoryStream(rawDataAr))
            {
                var formatter = new BinaryFormatter();
                if (isBFDictionary)
                {
                    parsedResponse = formatter.Deserialize(memoryStream) as IList<BFDictionary<string, string>>;
                }
                else
                {
                    IList<Dictionary<string, string>>? responseToConvert = formatter.Deserialize(memoryStream) as IList<Dictionary<string, string>>;
                    if (responseToConvert != null && responseToConvert.Count > 0)
                    {
                        parsedResponse = new List<BFDictionary<string, string>>();
                        foreach (var item in responseToConvert)
                        {
                            parsedResponse.Add(new BFDictionary<string, string>(item));
                        }
                    }
                }
            }

            return parsedResponse;
        }

        /// <summary>
        /// On the main thread, hands the message to an EmptyPageToStart when it is the current page
        /// of the main AppShell. Otherwise a non-blank message is shown in an information alert
        /// whose callback closes the app; a blank message with no such page does nothing.
        /// </summary>
        public void SetEmptyPageToStartAsMain(string alertMessage, bool openStore = false)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppShell sp = Application.Current.MainPage as AppShell;
                EmptyPageToStart epts = null;
                if (epts == null && sp != null)
                {
                    epts = sp.CurrentPage as EmptyPageToStart;
                }

                if (epts != null)
                {
                    epts.PopulateDetails(alertMessage, openStore);
                }
                else if (!string.IsNullOrWhiteSpace(alertMessage))
                {
                    await Utility.DisplayAlert(null, BankFlexResx.label_information, alertMessage, BankFlexResx.btnOk,
                        null, CloseApplicationOnError);
                }
            });
        }

		/// <summary>
		/// Quits through CloseApp whatever request the alert passes in.
		/// </summary>
		private void CloseApplicationOnError(Request r)
        {
            CloseApp();
        }

#endregion Authentication Related

#region OpenModality
        /// <summary>
        /// FDSavingsNew receives its list under "5", which NavigateToAsync logs as "-".
        /// </summary>
        public void PushOpenSavingAccount(IList<BFDictionary<string, string>> data)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenSavingAccount...1", TAG, "PushOpenSavingAccount");
            var param = new Dictionary<string, object>
                {
                    { "5", data }
                };
            NavigateToAsync("FDSavingsNew", param, "PushOpenSavingAccount");
        }

        public void PushOpenSetupGuide()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenSetupGuide...1", TAG, "PushOpenSetupGuide");
            NavigateToAsync("SetupGuide");
        }

        public void PushOpenSelectLanguage()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenSetupGuide...1", TAG, "PushOpenSelectLanguage");
            NavigateToAsync("SelectLanguage");
        }

        /// <summary>
        /// TermsAndConditions receives the parent page under "1", the origin under "3", the rows
        /// under "2", the product list under "4" and "CONSTRUCTOR_TYPE_1" under "6";
        /// NavigateToTermsAndConditions sends the same set.
        /// </summary>
        public void PushOpenTAC(ContentPage ParentPage, string fromScreen,
                    IList<BFDictionary<string, string>>? parsedResponse = null,
                    IList<BFDictionary<string, string>>? productList = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenTAC...1", TAG, "PushOpenTAC");
            var param = new Dictionary<string, object>
                {
                    { "1", ParentPage },
                    { "3", fromScreen },
                    { "2", parsedResponse },
                    { "4", productList },
                    { "6", "CONSTRUCTOR_TYPE_1" }
                };

            NavigateToAsync("TermsAndConditions", param, "PushOpenTAC");
        }

        /// <summary>
        /// TermsAndConditionInstantAccount receives the parent page, the origin and the rows, with
        /// no "6" entry.
        /// </summary>
        public void PushOpenSubTAC(ContentPage ParentPage, string fromScreen,
                   IList<BFDictionary<string, string>>? parsedResponse = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenSubTAC...1", TAG, "PushOpenSubTAC");
            var param = new Dictionary<string, object>
                {
                    { "1", ParentPage },
                    { "3", fromScreen },
                    { "2", parsedResponse }
                };

            NavigateToAsync("TermsAndConditionInstantAccount", param, "PushOpenSubTAC");
        }

        /// <summary>
        /// The data under "5" is a BFDictionary, so NavigateToAsync writes its entries to the log.
        /// Here "6" is "CONSTRUCTOR_TYPE_2", against "CONSTRUCTOR_TYPE_1" for the other two
        /// TermsAndConditions callers.
        /// </summary>
        public void PushOpenTermsAndConditions(ContentPage parentPage, BFDictionary<string, string>? data,
                    IList<BFDictionary<string, string>>? parsedResponse = null, string? FromScreen = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenTermsAndConditions...1", TAG, "PushOpenTermsAndConditions");
            var param = new Dictionary<string, object>
                {
                    { "1", parentPage },
                    { "5", data },
                    { "2", parsedResponse },
                    { "3", FromScreen },
                    { "6", "CONSTRUCTOR_TYPE_2" }
                };

            NavigateToAsync("TermsAndConditions", param, "PushOpenTermsAndConditions");
        }

        public void PushOpenTopUpList()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenTopUpList...1", TAG, "PushOpenTopUpList");
            NavigateToAsync("TopUpList");
        }

        /// <summary>
        /// TopUp01 receives the string list under "5" and the request type under "132";
        /// RepeatTopUpMobile opens the same route with "137" and "42" instead.
        /// </summary>
        public void PushOpenTopUpScreen(IList<string> data, string requesttype)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenTopUpScreen...1", TAG, "PushOpenTopUpScreen");
            var param = new Dictionary<string, object>
                {
                    { "5", data },
                    { "132", requesttype }
                };

            NavigateToAsync("TopUp01", param, "PushOpenTopUpScreen");
        }

        public void PushOpenTransferList()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenTransferList...1", TAG, "PushOpenTransferList");
            NavigateToAsync("TransferList");
        }

        /// <summary>
        /// TransferStandingOrder takes the rows under "2".
        /// </summary>
        public void PushOpenTransferStandingOrder(IList<BFDictionary<string, string>> parsedResponse)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenTransferStandingOrder...1", TAG, "PushOpenTransferStandingOrder");
            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse }
                };

            NavigateToAsync("TransferStandingOrder", param, "PushOpenTransferStandingOrder");
        }

        /// <summary>
        /// Wallet receives the rows under "2", the template name under "23" and the favourites
        /// under "20".
        /// </summary>
        public void PushOpenWallet(IList<BFDictionary<string, string>> parsedResponse, string? templateName = null, IList<FavoriteListModel>? favList = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenWallet...1", TAG, "PushOpenWallet");
            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse },
                    { "23", templateName},
                    { "20", favList}
                };
            NavigateToAsync("Wallet", param, "PushOpenWallet");
        }

        /// <summary>
        /// BakongTransferDestination takes the same three keys as Wallet.
        /// </summary>
        public void PushOpenBakongTransfer(IList<BFDictionary<string, string>> parsedResponse, string? templateName = null, IList<FavoriteListModel>? favList = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenBakongTransfer...1", TAG, "PushOpenBakongTransfer");
            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse },
                    { "23", templateName},
                    { "20", favList}
                   
                };
            NavigateToAsync("BakongTransferDestination", param, "PushOpenBakongTransfer");
        }

        /// <summary>
        /// Fetches helpline numbers and opens Help: it shows the loader, sends a request whose
        /// "1284" is "HELPLINE", and passes the reply to NativeMBGetHelplineNumbersResult, which
        /// hides the loader. The other PushOpenHelp overload skips the request and passes a ready
        /// dictionary under "127".
        /// </summary>
        public async void PushOpenHelp()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenHelp...1", TAG, "PushOpenHelp");
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

            ObservableCollection<Dictionary<string, string>> determinedOBS = new ObservableCollection<Dictionary<string, string>>();
            var determined1 = new Dictionary<string, string>();
            determined1.Add("1017", "62");
            determined1.Add("1284", "HELPLINE");
            determinedOBS.Add(determined1);
            var response = await AppUtility.WebServiceManager.NativeMBGetHelplineNumbersAsync(determinedOBS);

            NativeMBGetHelplineNumbersResult(response);
        }

        /// <summary>
        /// Hides the loader first. Then, when Utility.CheckForException accepts the rows and one of
        /// them has "1017" equal to "136", it opens Help with the first such row under "5". With no
        /// such row, the loader is gone and no screen opens. Because "5" holds a BFDictionary, its
        /// entries are logged.
        /// </summary>
        public async void NativeMBGetHelplineNumbersResult(IList<BFDictionary<string, string>> _parsedResponse)
        {
            AppUtility.LoggingInfo($"AppImpl-NativeMBGetHelplineNumbersResult...1", TAG, "NativeMBGetHelplineNumbersResult");
            var parsedResponse = _parsedResponse;
            HideLoader();
            if (Utility.CheckForException(parsedResponse))
            {
                BFDictionary<string, string> dictData = new BFDictionary<string, string>();
                if (parsedResponse.Any(x => x["1017"].Equals("136")))
                {
                    dictData = parsedResponse.Where(x => x["1017"].Equals("136")).First();
                    var param = new Dictionary<string, object>
                    {
                        { "5", dictData }
                    };

                    NavigateToAsync("Help", param, "NativeMBGetHelplineNumbersResult");
                }
            }
        }

        /// <summary>
        /// Same server path as PushOpenFixedDeposit without cached data: fetch the product types,
        /// then open OpenDeposit.
        /// </summary>
        public void PushSavingDeposit()
        {
            AppUtility.LoggingInfo("AppImpl-PushSavingDeposit...1", TAG, "PushSavingDeposit");
            GetAllFixedDepositProductType();
        }

        /// <summary>
        /// Requests products with "1253" set to "OPEN_SAVING_ACCOUNT" and sends the reply to
        /// NativeMBGetAllSavingAccountProductTypeResult; as async void, callers continue at once.
        /// </summary>
        private async void GetAllFixedDepositProductType()
        {
            AppUtility.LoggingInfo("AppImpl-GetAllFixedDepositProductType...1", TAG, "GetAllFixedDepositProductType");
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

            ObservableCollection<Dictionary<string, string>> determinedOBS = new ObservableCollection<Dictionary<string, string>>();
            var determined1 = new Dictionary<string, string>();
            determined1.Add("1017", "62");
            determined1.Add("1253", "OPEN_SAVING_ACCOUNT");
            determinedOBS.Add(determined1);
            var response = await AppUtility.WebServiceManager.NativeMBGetAllFixedDepositProductTypeAsync(determinedOBS);

            NativeMBGetAllSavingAccountProductTypeResult(response);
        }

        /// <summary>
        /// Opens the deposit screen only when Utility.CheckForException accepts the rows.
        /// </summary>
        public void NativeMBGetAllSavingAccountProductTypeResult(IList<BFDictionary<string, string>> rsList)
        {
            AppUtility.LoggingInfo($"AppImpl-NativeMBGetAllFixedDepositProductTypeResult...1", TAG, "NativeMBGetAllSavingAccountProductTypeResult");
            var parsedResponse = rsList;
            if (Utility.CheckForException(parsedResponse)) NavigateToFixedDepositScreen(parsedResponse);
        }

        /// <summary>
        /// Chooses between cache and server. Without customer data in the local database, the
        /// product types are fetched. With it, the cached "OPEN_SAVING_ACCOUNT" rows are used when
        /// a row whose "1017" is "154" has "2164" equal to "False"; any other value there triggers
        /// a fetch. When the cache has no "154" row, neither path runs.
        /// </summary>
        public void PushOpenFixedDeposit()
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenFixedDeposit...1", TAG, "PushOpenFixedDeposit");
            if (!AppUtility.IsCustomerDataLoadedInLocalDB)
            {
                GetAllFixedDepositProductType();
            }
            else
            {
                var parsedResponse = Utility.PrepareTransferScreenFromCache("OPEN_SAVING_ACCOUNT", (ContentPage)null);

                if (parsedResponse.Any(x => "154".Equals(x["1017"])))
                {
                    BFDictionary<string, string> determinedBFDictionary = parsedResponse.First(x => "154".Equals(x["1017"]));
                    // bool.FalseString is "False" and string.Equals compares ordinally and
                    // case-sensitively, so a cached "false" does not match and leads to a server
                    // fetch.
                    if (bool.FalseString.Equals(determinedBFDictionary["2164"]))
                    {
                        NavigateToFixedDepositScreen(parsedResponse);
                    }
                    else
                    {
                        GetAllFixedDepositProductType();
                    }
                }
            }
        }

        /// <summary>
        /// Shared end point for cached and fetched product rows: OpenDeposit with the rows under
        /// "2".
        /// </summary>
        private void NavigateToFixedDepositScreen(IList<BFDictionary<string, string>> parsedResponse)
        {
            AppUtility.LoggingInfo("AppImpl-NavigateToFixedDepositScreen...1", TAG, "NavigateToFixedDepositScreen");
            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse }
                };
            NavigateToAsync("OpenDeposit", param, "NavigateToFixedDepositScreen");
        }

        /// <summary>
        /// Copies the model into the same 12 display keys that NativeMBRetrieveDepositDetailsResult
        /// builds, then opens FDOnGoing with "120" set to "AccountSummary" and no "121".
        /// Parentheses are stripped from DepositFrom, so "(0012-34)" becomes "0012-34"; the other
        /// values pass through unchanged.
        /// </summary>
        public void PushOpenFDOnGoing(INavigation navigation, ContentPage contentPage, FDOnGoingModel fdom)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenFDOnGoing...1", TAG, "PushOpenFDOnGoing");
            BFDictionary<string, string> modelData = new BFDictionary<string, string>();
            modelData["Amount"] = fdom.Amount;
            modelData["WithHTax"] = fdom.WithHTax;
            modelData["TotalATax"] = fdom.TotalATax;
            modelData["DepositFrom"] = fdom.DepositFrom.Replace("(", "").Replace(")", "");
            modelData["DepositTerm"] = fdom.DepositTerm;
            modelData["IntRate"] = fdom.IntRate;
            modelData["MaturityOpt"] = fdom.MaturityOpt;
            modelData["IntAfterTax"] = fdom.IntAfterTax;


            modelData["MatureAmount"] = fdom.MatureAmount;

            modelData["MatureDate"] = fdom.MatureDate;
            modelData["DepositDate"] = fdom.DepositDate;
            modelData["CustomerName"] = fdom.CustomerName;
            var param = new Dictionary<string, object>()
                {
                { "120", "AccountSummary"},
                { "122", modelData}
                };
            NavigateToAsync("FDOnGoing", param, "PushOpenFDOnGoing");
        }

        /// <summary>
        /// Prepares a repeated e-wallet payment. The wallet id is set from the bundle's "1975"
        /// before anything else, so a null bundle throws in the caller. The rest runs on the main
        /// thread and only when ewalletResponse is given. It copies "2005" from the matching "124"
        /// row into the bundle, gathers the first "6" row, all "93" rows, all "84" rows and the
        /// matching "124" row, and opens WalletPayment. A "124" row matches when its "1126" equals
        /// the bundle's "1126".
        /// </summary>
        public void RepeatEWalletTransfer(IList<BFDictionary<string, string>>? parsedResponse = null, BFDictionary<string, string> transactionBundle = null, IList<BFDictionary<string, string>>? ewalletResponse = null)
        {
            AppUtility.LoggingInfo("AppImpl-RepeatEWalletTransfer...1", TAG, "RepeatEWalletTransfer");
            LorvaVel.Corporate.SharedBehaviour.walletID.Value = transactionBundle["1975"];
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (ewalletResponse != null)
                {
                    if (ewalletResponse.Any(x => x["1017"].Equals("124") && x["1126"].Equals(transactionBundle["1126"])))
                    {
                        transactionBundle["2005"] = ewalletResponse.Where(x => x["1017"].Equals("124") && x["1126"].Equals(transactionBundle["1126"])).First()["2005"];
                    }
                }
                if (ewalletResponse != null)
                {
                    IList<BFDictionary<string, string>>? repeatTransactionDomesticAccountResponseMap = null;
                    IList<BFDictionary<string, string>>? repeatTransactionCurrencyResponseMap = null;
                    BFDictionary<string, string>? repeatTransactionPaymentTypeResponseMap = null;
                    // Starts as an empty dictionary rather than null, so "118" carries an empty
                    // dictionary when no "124" row matches.
                    BFDictionary<string, string>? repeatTransactionOverseasGetInformationResponsemap = new BFDictionary<string, string>();

                    if (ewalletResponse.Any(x => x["1017"].Equals("6")))
                    {
                        repeatTransactionPaymentTypeResponseMap = ewalletResponse.Where(x => x["1017"].Equals("6")).First();
                    }
                    if (ewalletResponse.Any(x => x["1017"].Equals("93")))
                    {
                        repeatTransactionDomesticAccountResponseMap = ewalletResponse.Where(x => x["1017"].Equals("93")).ToList();
                    }
                    if (ewalletResponse.Any(x => x["1017"].Equals("84")))
                    {
                        repeatTransactionCurrencyResponseMap = ewalletResponse.Where(x => x["1017"].Equals("84")).ToList();
                    }

                    if (ewalletResponse.Any(x => x["1017"].Equals("124") && x["1126"].Equals(transactionBundle["1126"])))
                    {
                        repeatTransactionOverseasGetInformationResponsemap = ewalletResponse.Where(x => x["1017"].Equals("124") && x["1126"].Equals(transactionBundle["1126"])).First();
                    }
                    // The "93" rows are appended to the caller's own parsedResponse list, so the
                    // caller sees them afterwards; Add on a fixed-size list such as an array
                    // throws NotSupportedException.
                    if (parsedResponse != null && repeatTransactionDomesticAccountResponseMap != null)
                    {
                        foreach (var rtdarm in repeatTransactionDomesticAccountResponseMap)
                        {
                            parsedResponse.Add(rtdarm);
                        }
                    }
                    var param = new Dictionary<string, object>
                        {
                            { "2", parsedResponse },
                            { "138", transactionBundle },
                            { "6", "CONSTRUCTOR_TYPE_2" },
                            { "113", repeatTransactionCurrencyResponseMap },
                            { "114", repeatTransactionPaymentTypeResponseMap },
                            { "118", repeatTransactionOverseasGetInformationResponsemap }
                        };
                    NavigateToAsync("WalletPayment", param, "RepeatEWalletTransfer");
                }
            });
        }

        /// <summary>
        /// TopUp01 receives the stored parameter list under "137" and the service name under "42".
        /// </summary>
        public void RepeatTopUpMobile(IList<string> _paramList, string serviceName)
        {
            AppUtility.LoggingInfo("AppImpl-RepeatTopUpMobile...1", TAG, "RepeatTopUpMobile");
            var param = new Dictionary<string, object>
                {
                    { "137", _paramList },
                    { "42", serviceName },
                };
            NavigateToAsync("TopUp01", param, "RepeatTopUpMobile");
        }

        /// <summary>
        /// TransferOverseas receives the rows under "2" and the previous transaction under "138";
        /// this is a different route from InternationalTransfer.
        /// </summary>
        public void RepeatOverSeasTransfer(IList<BFDictionary<string, string>> parsedResponse, BFDictionary<string, string> transactionBundle)
        {
            AppUtility.LoggingInfo("AppImpl-RepeatOverSeasTransfer...1", TAG, "RepeatOverSeasTransfer");

            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse },
                    { "138", transactionBundle },
                };

            NavigateToAsync("TransferOverseas", param, "RepeatOverSeasTransfer");
        }

        /// <summary>
        /// TransferBetweenYourAccount receives the accounts under "2" and the transaction to repeat
        /// under "138".
        /// </summary>
        public void RepeatinterAccountTransfer(IList<BFDictionary<string, string>> accountBundle, BFDictionary<string, string> transactionBundle)
        {
            AppUtility.LoggingInfo("AppImpl-RepeatinterAccountTransfer...1", TAG, "RepeatinterAccountTransfer");
            var param = new Dictionary<string, object>
                {
                    { "2", accountBundle },
                    { "138", transactionBundle },
                };

            NavigateToAsync("TransferBetweenYourAccount", param, "RepeatinterAccountTransfer");
        }

        /// <summary>
        /// BlockedTransactions receives the rows under "2" and an optional payment map under "153".
        /// </summary>
        public void PushOpenBlockedTransactions(IList<BFDictionary<string, string>> parsedResponse, BFDictionary<string, string>? paymentMap = null)
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenBlockedTransactions...1", TAG, "PushOpenBlockedTransactions");

            var param = new Dictionary<string, object>
                 {
                    { "2", parsedResponse },
                    { "153", paymentMap },
                 };

            NavigateToAsync("BlockedTransactions", param, "PushOpenBlockedTransactions");
        }

        /// <summary>
        /// TransferDomesticBank is opened with the transaction to repeat under "138".
        /// </summary>
        public void RepeatDomesticTransfer(IList<BFDictionary<string, string>> accountBundle,
            BFDictionary<string, string> transactionBundle)
        {
            AppUtility.LoggingInfo("AppImpl-RepeatDomesticTransfer...1", TAG, "RepeatDomesticTransfer");
            var param = new Dictionary<string, object>
                {
                    { "2", accountBundle },
                    { "138", transactionBundle },
                };
            NavigateToAsync("TransferDomesticBank", param, "RepeatDomesticTransfer");
        }

        /// <summary>
        /// Payment is opened with the transaction to repeat under "138", the same route the
        /// PushOpenCABTransfer overloads use.
        /// </summary>
        public void RepeatCABTransfer(IList<BFDictionary<string, string>> accountBundle,
            BFDictionary<string, string> transactionBundle)
        {
            AppUtility.LoggingInfo("AppImpl-RepeatCABTransfer...1", TAG, "RepeatCABTransfer");
            var param = new Dictionary<string, object>
                {
                    { "2", accountBundle },
                    { "138", transactionBundle },
                };

            NavigateToAsync("Payment", param, "RepeatCABTransfer");
        }

        /// <summary>
        /// The null values under "23", "20" and "21" keep those keys present, so the page finds
        /// them with null values rather than missing; "34" carries the transaction to repeat.
        /// </summary>
        public void RepeatBillPayment(Dictionary<string, object> accountBundle,
            BFDictionary<string, string> transactionBundle)
        {
            AppUtility.LoggingInfo("AppImpl-RepeatBillPayment...1", TAG, "RepeatBillPayment");
            var param = new Dictionary<string, object>
                {
                    { "50", accountBundle },
                    { "23", null },
                    { "20", null },
                    { "21", null },
                    { "34", transactionBundle }
                };

            NavigateToAsync("BillPaymentMerchantInfo", param, "RepeatBillPayment");
        }

        /// <summary>
        /// Opens Help directly with the given dictionary under "127", without the helpline request
        /// the parameterless overload makes.
        /// </summary>
        public void PushOpenHelp(BFDictionary<string, string> helpDB)
        {
            var param = new Dictionary<string, object>
                {
                    { "127", helpDB }
                };

            NavigateToAsync("Help", param, "PushOpenHelp");
        }

#endregion OpenModality

#region OtherFields
        /// <summary>
        /// Checks Shell.Current's current page, whereas isPinVerificationPageOpen checks the page
        /// passed in.
        /// </summary>
        public bool IsCurrentPagePinVerification()
        {
            Microsoft.Maui.Controls.Page currentPage = Shell.Current.CurrentPage;
            if (currentPage != null && currentPage is PinVerification)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets IsFlyoutPresented on the drawer's view model, so the default true opens the flyout
        /// and false closes it; PopupAuthenticationAtLogout passes false. Nothing happens without a
        /// drawer page, and the binding context must be a LeftDrawerViewModel.
        /// </summary>
        public void SetLeftDrawerPresented(bool isPresented = true)
        {
            LeftDrawer leftDrawerPage = App.GetLeftDrawerPage();
            if (leftDrawerPage != null)
            {
                (leftDrawerPage.BindingContext as LeftDrawerViewModel).IsFlyoutPresented = isPresented;
            }
        }

        /// <summary>
        /// ".." is Shell's relative route for going back one page; it runs on the main thread.
        /// </summary>
        public void GoBack()
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await Shell.Current.GoToAsync("..");
            });
        }

        /// <summary>
        /// Maps the calling page, and for some pages the origin screen, to a code for the SMS send
        /// call; 255 (byte.MaxValue) means no match. The branches are tried in order:
        /// FixedDepositNew gives 1 when its DepositID is "6600" and 2 otherwise, then VerifyPhone
        /// 4, SetupGuide 5, 6 or 7 by FromScreen, FDSavingsNew 2, TransferList with
        /// "SEND_MONEY_TO_WESTERN_UNION" 8, and LoanForm02 with "APPLY_FOR_LOAN" 9.
        /// </summary>
        public byte IsFixedDepositNewOrVerifyPhone(ContentPage parentPage, string FromScreen = null)
        {
            byte InvokeSendSMSCallFrom = byte.MaxValue; //NOT_SET = 255
            if (parentPage is FixedDepositNew)
            {
                // Convert.ToString(6600) yields "6600", so the ID is compared as text.
                if ((parentPage as FixedDepositNew).vm.DepositID == Convert.ToString(6600))
                {
                    InvokeSendSMSCallFrom = 1;
                }
                else
                {
                    InvokeSendSMSCallFrom = 2;
                }
            }
            else
            if (parentPage is VerifyPhone)
            {
                InvokeSendSMSCallFrom = 4;
            }
            else
            if (parentPage is SetupGuide && FromScreen.Equals("ByAccount"))
            {
                // FromScreen.Equals is called on FromScreen itself, so a SetupGuide parent needs a
                // non-null FromScreen; the later branches call Equals on the literal and accept
                // null.
                InvokeSendSMSCallFrom = 5;
            }
            else if (parentPage is SetupGuide && FromScreen.Equals("ByCard"))
            {
                InvokeSendSMSCallFrom = 6;
            }
            else if (parentPage is FDSavingsNew)
            {
                InvokeSendSMSCallFrom = 2;
            }
            else if (parentPage is SetupGuide && FromScreen.Equals("OpenInstantAccount"))
            {
                InvokeSendSMSCallFrom = 7;
            }
            else if (parentPage is TransferList && "SEND_MONEY_TO_WESTERN_UNION".Equals(FromScreen))
            {
                InvokeSendSMSCallFrom = 8;
            }
            else if (parentPage is LoanForm02 && "APPLY_FOR_LOAN".Equals(FromScreen))
            {
                InvokeSendSMSCallFrom = 9;
            }

            return InvokeSendSMSCallFrom;
        }

        public void NavigateToPinChange()
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                NavigateToAsync("ChangePassword");
            });
        }

        /// <summary>
        /// TransferBetweenYourAccount receives the rows under "2" and the instruction rows under
        /// "199".
        /// </summary>
        public void PushOpenInterAccountTransfer(IList<BFDictionary<string, string>> parsedResponse, IList<BFDictionary<string, string>> instructionData)
        {

            var param = new Dictionary<string, object>
                {
                    { "2", parsedResponse },
                    { "199", instructionData}
                };

            NavigateToAsync("TransferBetweenYourAccount", param, "PushOpenInterAccountTransfer");
        }

        /// <summary>
        /// LoginSwapContract takes the rows under "2".
        /// </summary>
        public void LaunchLoginSwapContract(IList<BFDictionary<string, string>> parsedResponse)
        {
            var param = new Dictionary<string, object>
            {
                { "2", parsedResponse }
            };

            NavigateToAsync("LoginSwapContract", param, "LaunchLoginSwapContract");
        }

        /// <summary>
        /// True only for a ChangePassword page from LorvaVel.Corporate.Setting.
        /// </summary>
        public bool IsChangePassword(ContentPage cp)
        {
            if (cp is LorvaVel.Corporate.Setting.ChangePassword)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// BiometricRegistration gets the user name under "206" and the biometric type, a byte,
        /// under "131"; the pin pad methods use "131" for a string id instead.
        /// </summary>
        public void NavigateToBiometricRegistration(string username, byte biometricAuthType)
        {
            var param = new Dictionary<string, object>
                {
                    { "206", username },
                    { "131", biometricAuthType }
                };

            NavigateToAsync("BiometricRegistration", param, "NavigateToBiometricRegistration");
        }

        /// <summary>
        /// The completion route takes the same two keys as BiometricRegistration.
        /// </summary>
        public void NavigateToBiometricRegistrationCompletion(string username, byte biometricAuthType)
        {
            var param = new Dictionary<string, object>
                {
                    { "206", username },
                    { "131", biometricAuthType }
                };
            NavigateToAsync("BiometricRegistrationCompletion", param, "NavigateToBiometricRegistrationCompletion");
        }

        /// <summary>
        /// Opens PinVerification by route, not by instance as PushOpenPinVerification does. It adds
        /// the biometric type under "11", the rows under "2" and "BIOMETRIC_REGISTRATION" as the
        /// origin under "3"; here "131" holds the authentication type string.
        /// </summary>
        public void NavigateToBiometricOTPVerification(Action<string, string, Action, string> methodToCall, IList<BFDictionary<string, string>>
                            parsedResponse, byte biometricAuthType, byte flavour = 1, string pinCode = "", string authenticationType = "1230")
        {
            AppUtility.LoggingInfo("AppImpl-PushOpenPinVerification...1", TAG, "NavigateToBiometricOTPVerification");
            var param = new Dictionary<string, object>
                {
                    { "7", methodToCall },
                    { "8", flavour },
                    { "9", pinCode },
                    { "131", authenticationType },
                    { "11", biometricAuthType },
                    { "2", parsedResponse },
                    { "3", "BIOMETRIC_REGISTRATION" }
                 
                            };

            NavigateToAsync("PinVerification", param, "NavigateToBiometricOTPVerification");
        }

        /// <summary>
        /// Routes to Login with "145" false through two main-thread hops and calls GoToAsync
        /// directly, so NavigateToAsync's log line is not written.
        /// </summary>
        public void NavigateToLogin(bool launchAuthenticationPage = false)
        {
            AppUtility.LoggingInfo("AppImpl-LaunchPageAfterInstall...1", TAG, "NavigateToLogin");
            MainThread.BeginInvokeOnMainThread(() =>
            {
                var param = new Dictionary<string, object>
            {
                { "145", false }
            };

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await Shell.Current.GoToAsync("Login", param);
                });
            });
        }
        public void PushOpenTestPage()
        {
            var param = new Dictionary<string, object>
                {
                    { "2", null }
                };
            NavigateToAsync("TestPage", param, "PushOpenTestPage");
        }

#endregion OtherFields

#region Replacing Code in Reactivity
        /// <summary>
        /// Refreshes the Home page's model and advances the post-login state, all in one
        /// main-thread callback. The Home page is found as in UpdateHomePopulateTotalBalance,
        /// except that the stack scanned is Application.Current.MainPage's. Both updating flags are
        /// true only while UpdateModel and the property removal run, and both are false when the
        /// callback ends.
        /// </summary>
        public void UpdateHomeModel(IList<BFDictionary<string, string>> data, bool updateTotal)
        {
            AppUtility.LoggingInfo($"## {DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.FFF", CultureInfo.InvariantCulture)} ######## AppImpl-UpdateHomeModel...1", TAG, "UpdateHomeModel");
            MainThread.BeginInvokeOnMainThread(() =>
            {
                LeftDrawer ld = App.GetLeftDrawerPage();
                Shell sp = null;
                LorvaVel.Corporate.Views.Home.Home h = null;
                if (ld != null)
                {
                    sp = ld.CurrentPage as Shell;
                    h = ld.CurrentPage as LorvaVel.Corporate.Views.Home.Home;
                }
                if (h == null && sp != null)
                {
                    h = sp.CurrentPage as LorvaVel.Corporate.Views.Home.Home;
                }

                if (h == null && sp != null)
                {
                    int total = Application.Current.MainPage.Navigation.NavigationStack.Count();
                    for (int i = 0; i < total; i++)
                    {
                        AppUtility.LoggingInfo($"## {DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.FFF", CultureInfo.InvariantCulture)} ######## AppImpl-UpdateHomeModel...{Application.Current.MainPage.Navigation.NavigationStack[i]}", TAG, "UpdateHomeModel");
                        if (Application.Current.MainPage.Navigation.NavigationStack[i] is LorvaVel.Corporate.Views.Home.Home)
                        {
                            h = Application.Current.MainPage.Navigation.NavigationStack[i] as LorvaVel.Corporate.Views.Home.Home;
                            break;
                        }
                    }
                }

                if (h != null)
                {
                    h.IsBeingUpdated = true;
                    // UpdateModel runs with the page already flagged as updating, so anything it
                    // triggers on the page sees IsBeingUpdated true.
                    h.UpdateModel(data, updateTotal);
                }

                AppUtility.IsBeingUpdated = true;

                // Removes the property PushOpenHome set to "1"; .Result blocks the UI thread until
                // the database task completes.
                AppUtility.GetDatabaseAsync().Result.CheckAndRemoveAppProperty("UPDATE_HOME_BINDING_CONTEXT_2", "UpdateHomeModel", 2514);

                if (h != null)
                {
                    h.IsBeingUpdated = false;
                }

                AppUtility.IsBeingUpdated = false;

                // Final state step. With IsFakeEnabled 1 and the authentication page shown, only
                // the loader is hidden. With 0, as set by IsAuthenticationPending, the value
                // becomes 1 and the stored post-authentication callback runs once. Any other
                // combination does nothing further, so a first-run sequence goes -1, then 0 when
                // Login is launched, then 1 here with the callback fired.
                if (AppUtility.IsFakeEnabled == 1 && AppUtility.IsAuthenticationPageDisplayed)
                {
                    AppUtility.BankflexUtilityImpl?.HideLoader();
                }
                else if (AppUtility.IsFakeEnabled == 0)
                {
                    AppUtility.IsFakeEnabled = 1;
                    InvokePostAuthenticationInvokeFunction();
                }
            });
        }
#endregion Replacing Code in Reactivity
    }
}
