/*
 * Wraps the app's service calls, and each public entry point follows the same path. It shows the
 * loader, builds a request of numbered keys, awaits a web service call and hands the returned rows
 * to a matching result method. Most result methods gate on CheckForException before opening a
 * screen, usually by posting the navigation to the main thread. The terms-and-conditions flow
 * first searches locally stored rows and falls back to the web service; it keeps _parent,
 * fromScreen and productList in fields between the request and its result. Balance handling either
 * opens the summary with balances already held or fetches them on a background task first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace ValtaVik.Mobile.Services
{
    public class CommonServiceImpl : LorvaVel.Shared.Contracts.IServiceCalls
    {
        /// <summary>
        /// Set only by GetTermsAndConditionsDetails and read by both terms result methods, so
        /// GetSubTermsAndConditionsDetails run on its own passes an empty string, and otherwise the
        /// screen from the latest terms call.
        /// </summary>
        private string fromScreen = string.Empty;
        /// <summary>
        /// Set by both terms entry points before any await and read later by their result methods,
        /// so a second call made before the first response arrives decides which page both results
        /// open from.
        /// </summary>
        private Microsoft.Maui.Controls.ContentPage _parent;
        byte[] ImageBackground;

        /// <summary>
        /// Replaced only when GetTermsAndConditionsDetails receives a non-null list, so a later
        /// call without rows keeps the list from an earlier call; the terms result methods pass it
        /// to the terms page and may rewrite its 143 and 144 rows.
        /// </summary>
        IList<LorvaVel.Shared.BFDictionary<string, string>> productList;
        IList<LorvaVel.Shared.BFDictionary<string, string>> SchoolList;
        /// <summary>
        /// With no rows the home routine runs on a thread-pool task; with rows, home is opened with
        /// them on the main thread. A null list is also how
        /// UpdateBalanceAfterAccountCallAccountService falls back to home when no balance is
        /// available.
        /// </summary>
        public void CallAccountService(IList<LorvaVel.Shared.BFDictionary<string, string>> dictLst = null, bool maskingRequired = false)
        {
            var currentPage = App.GetLeftDrawerPage() as Microsoft.Maui.Controls.Shell;
            if (dictLst == null)
            {
                System.Threading.Tasks.Task.Run(() =>
                {
                    LorvaVel.Corporate.Common.Utility.InvokeHome();
                });
            }
            else
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenHome(dictLst, false, false);
                });
            }
        }
        public void CallAccountServiceMore(IList<LorvaVel.Shared.BFDictionary<string, string>> dictLst = null, bool maskingRequired = false)
        {
        }
        /// <summary>
        /// When balance fetching is not allowed, the summary opens with the balance list AppUtility
        /// already holds. Otherwise a value read from the local database is sent to the balance
        /// fetch on a background task, and UpdateBalanceAfterAccountCallAccountService decides what
        /// opens.
        /// </summary>
        public void AccountCallAccountService()
        {
            if (!LorvaVel.Shared.AppUtility.IsGetAccountWithBalanceAllowed())
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenAccountSummary(LorvaVel.Shared.AppUtility.AccountBalanceResponseList);
                });
            }
            else
            {
                // Waits here for the database so the property value is known before the background
                // task is queued; the second and third arguments are passed through as given.
                var tableDetailResult = LorvaVel.Shared.AppUtility.GetDatabaseAsync("AccountCallAccountService", 56).Result;
                LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
                // The value stored under property 2302 is what the balance fetch receives as its
                // argument.
                string userName = tableDetailResult.CheckAndRetrieveAppProperty("2302", "AccountCallAccountService", 58);
                // The call runs off the calling thread. Once it completes, the balance result is
                // shown; a failure is logged and the loader is hidden.
                System.Threading.Tasks.Task.Run(async () =>
                {
                    try
                    {
                        await LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(userName);
                        // Reached only when the fetch did not throw; this method hides the loader
                        // itself, so the catch block's HideLoader covers only the failure path.
                        UpdateBalanceAfterAccountCallAccountService();
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Debug.WriteLine(ex);
                        LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.HideLoader();
                    }
                });
            }
        }
        /// <summary>
        /// Opens the account summary when the shared balance list reports balances, otherwise falls
        /// back to home through CallAccountService(null). The loader is hidden as soon as the
        /// navigation is queued, not after it completes, because BeginInvokeOnMainThread returns at
        /// once.
        /// </summary>
        private void UpdateBalanceAfterAccountCallAccountService()
        {
            if (LorvaVel.Shared.AppUtility.IsAccountBalanceAvailable(LorvaVel.Shared.AppUtility.AccountBalanceResponseList) && LorvaVel.Shared.AppUtility.IsAccountBalanceAvailable(LorvaVel.Shared.AppUtility.AccountBalanceResponseList))
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenAccountSummary(LorvaVel.Shared.AppUtility.AccountBalanceResponseList);
                });
            }
            else {
                CallAccountService(null);
            }
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.HideLoader();
        }
        /// <summary>
        /// Pops one page on the main thread. The drawer page is cast to Shell; if that Shell's
        /// current page is itself a Shell, the nested Shell's current page is popped, otherwise the
        /// app shell's own navigation stack is popped.
        /// </summary>
        public void goBackPopUp()
        {
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
            {
                var currentPage = ((Microsoft.Maui.Controls.Shell)App.GetLeftDrawerPage()).CurrentPage as Microsoft.Maui.Controls.Shell;
                if (currentPage != null)
                {
                    await currentPage.CurrentPage.Navigation.PopAsync();
                }
                else
                {
                    await LorvaVel.Shared.AppUtility.AppShell.Navigation.PopAsync();
                }
            });
        }
        public void goBackPopUpNew()
        {
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl.GoBack();
        }
        // Below Method has been added for Retrieving TransferStandingOrder and Execute - MaintainTransferStandingOrder call.
        public async void CallTransferOrderService()
        {
            // On success the loader stays up, because the result method hides it only when the
            // response check fails.
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> requestDict2 = new Dictionary<string, string>();
            requestDict2.Add("1017", "TRANSFER_STANDING_ORDER");
            requestDict2.Add("1253", "MAINTAIN_TRANSFER_SI");
            request.Add(requestDict2);
            var rList = await LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBGetTransferStandingOrdersforCustomerAsync(request);
            NativeMBPrepareTransferStandingOrderScreenResult(rList);
        }
        /// <summary>
        /// Receives the awaited rows; when CheckForException passes they go to the standing-order
        /// screen on the main thread, otherwise only the loader is hidden.
        /// </summary>
        public void NativeMBPrepareTransferStandingOrderScreenResult(IList<LorvaVel.Shared.BFDictionary<string, string>> rList)
        {
            IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse = rList;
            if (LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenTransferStandingOrder(parsedResponse);
                });
            }
            else
            {
                LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.HideLoader();
            }
        }

        /// <summary>
        /// Finds the terms for a product type and service name. Locally stored TERMS_AND_CONDITION
        /// rows are searched for a current main entry and its matching sub entry. The web service
        /// is called when no local rows exist or either entry is missing. On a local hit the terms
        /// page opens at once, without showing the loader.
        /// </summary>
        public void GetTermsAndConditionsDetails(Microsoft.Maui.Controls.ContentPage parent, string productType, string serviceName, string fromScreen, bool userMode = false, IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse = null)
        {
            this.fromScreen = fromScreen;
            if (parsedResponse != null)
            {
                // Because productList now refers to the caller's list, the 143/144 replacement
                // further down also changes productList.
                productList = parsedResponse;
            }
            _parent = parent;
            // Getting Local TAC and Based on Result (Matching TAC then getting SubTAC from DB else webservice call) if No match then webservice call.
            var TermsAndCondition = LorvaVel.Shared.AppUtility.GetDeviceServiceResponseFromLocalDatabase("TERMS_AND_CONDITION", true);
            // Null or empty local data goes straight to the web service.
            if (TermsAndCondition == null || (TermsAndCondition != null && TermsAndCondition.Count == 0))
            {
                RetrieveTermsAndConditionDetails(productType, serviceName, userMode);
            }
            else
            {
                // Comparison runs on DateTime ticks at midnight today against the stored 2151 and
                // 2152 values, which are parsed with Convert.ToInt64.
                var date = DateTime.Now;
                date = date.Date; // <== Fix for if multiple dates in same day
                var currentDate = date.Ticks;
                // A main entry needs 1017 = 143, serviceName on 1253, productType on 1081, a 2151
                // at or before today, and either 2152 = 0 (no upper limit) or a 2152 not before
                // today. The latest 2151 wins: with today at T, rows starting at T-10 and T-5 both
                // match and the T-5 row is chosen. A non-numeric 2151 or 2152 makes
                // Convert.ToInt64 throw.
                var mainTAC = TermsAndCondition.Where(x => "143".Equals(x["1017"]) && (serviceName.Equals(x["1253"]) && productType.Equals(x["1081"]) && (currentDate >= Convert.ToInt64(x["2151"])) && ((Convert.ToInt64(x["2152"]) == 0) || (Convert.ToInt64(x["2152"]) != 0 && !(currentDate > Convert.ToInt64(x["2152"])))))).OrderByDescending(x => Convert.ToInt64(x["2151"])).FirstOrDefault();
                if (mainTAC != null)
                {
                    // The sub entry is the first 144 row sharing the main entry's 1148 value.
                    // Without one, the local data counts as incomplete and the web service is
                    // asked instead.
                    var mainSubTAC = TermsAndCondition.Where(x => "144".Equals(x["1017"]) && mainTAC["1148"].Equals(x["1148"])).FirstOrDefault();
                    if (mainSubTAC != null)
                    {
                        if (parsedResponse == null)
                        {
                            parsedResponse = new List<LorvaVel.Shared.BFDictionary<string, string>>();
                        }
                        else
                        {
                            // Only the first 143 row and the first 144 row are removed before the
                            // new pair is appended, so the list ends with the local main and sub
                            // entries; any further 143 or 144 rows stay.
                            if (parsedResponse.Any(x => "143".Equals(x["1017"])))
                            {
                                parsedResponse.Remove(parsedResponse.First(x => "143".Equals(x["1017"])));
                            }
                            if (parsedResponse.Any(x => "144".Equals(x["1017"])))
                            {
                                parsedResponse.Remove(parsedResponse.First(x => "144".Equals(x["1017"])));
                            }
                        }
                        parsedResponse.Add(mainTAC);
                        parsedResponse.Add(mainSubTAC);
                        LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenTAC(_parent, fromScreen, parsedResponse, productList);
                    }
                    else
                    {
                        RetrieveTermsAndConditionDetails(productType, serviceName, userMode);
                    }
                }
                else
                {
                    RetrieveTermsAndConditionDetails(productType, serviceName, userMode);
                }
            }
        }
        /// <summary>
        /// As an async void method, it returns to its caller before the response arrives. The
        /// result method then uses _parent and fromScreen as they stand at that moment. userMode is
        /// sent as the bool's text, "True" or "False".
        /// </summary>
        private async void RetrieveTermsAndConditionDetails(string productType, string serviceName, bool userMode)
        {
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> requestDict2 = new Dictionary<string, string>();
            requestDict2.Add("1017", "62");
            requestDict2.Add("1081", productType);
            requestDict2.Add("1253", serviceName);
            requestDict2.Add("1728", userMode.ToString());
            request.Add(requestDict2);
            var rList = await LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBGetTermsAndConditionsDetailsAsync(request);
            NativeMBGetTermsAndConditionsDetailsResult(rList);
        }

        /// <summary>
        /// When CheckForException passes, the terms page opens with the web service rows and the
        /// possibly updated productList.
        /// </summary>
        public void NativeMBGetTermsAndConditionsDetailsResult(IList<LorvaVel.Shared.BFDictionary<string, string>> rList)
        {
            IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse = rList;
            if (LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                // As from the local cache above: the terms travel in the product list, which the
                // terms page shows and hands on.
                if (productList != null && !ReferenceEquals(productList, parsedResponse))
                {
                    // ToList copies the matches first because rows are removed from productList
                    // during the loop. Every 143 and 144 row goes, then each such row from the
                    // response is appended. For example, one old 143 row plus a response holding
                    // 143 and 144 leaves the two new rows at the end. The ReferenceEquals guard
                    // keeps this from running when both lists are one object, where the removal
                    // would delete the rows the second loop copies.
                    foreach (var row in productList.Where(x => "143".Equals(x["1017"]) || "144".Equals(x["1017"])).ToList()) productList.Remove(row);
                    foreach (var row in parsedResponse.Where(x => "143".Equals(x["1017"]) || "144".Equals(x["1017"]))) productList.Add(row);
                }
                LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenTAC(_parent, fromScreen, parsedResponse, productList);
            }
        }
        /// <summary>
        /// Always asks the web service, with the same request shape as
        /// RetrieveTermsAndConditionDetails. It sets _parent but leaves fromScreen and productList
        /// as they are; its result opens the sub-terms page.
        /// </summary>
        public async void GetSubTermsAndConditionsDetails(Microsoft.Maui.Controls.ContentPage parent, string productType, string serviceName, string fromScreen, bool userMode = false, IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse = null)
        {
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> requestDict2 = new Dictionary<string, string>();
            requestDict2.Add("1017", "62");
            requestDict2.Add("1081", productType);
            requestDict2.Add("1253", serviceName);
            requestDict2.Add("1728", userMode.ToString());
            request.Add(requestDict2);
            // Set before the await so the result method, which runs afterwards, opens the
            // sub-terms page from this parent.
            _parent = parent;
            var rList = await LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBGetTermsAndConditionsDetailsAsync(request);
            SubNativeMBGetTermsAndConditionsDetailsResult(rList);
        }

        /// <summary>
        /// Opens the sub-terms page with the response rows, and with whatever fromScreen the last
        /// GetTermsAndConditionsDetails call left, when CheckForException passes.
        /// </summary>
        public void SubNativeMBGetTermsAndConditionsDetailsResult(IList<LorvaVel.Shared.BFDictionary<string, string>> rList)
        {
            IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse = rList;
            if (LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenSubTAC(_parent, fromScreen, parsedResponse);
            }
        }
        /// <summary>
        /// Returns a Task, unlike the async void entry points, so a caller can await both the
        /// request and its result handling.
        /// </summary>
        public async Task GetAllFixedDepositProductType()
        {
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> requestDict2 = new Dictionary<string, string>();
            requestDict2.Add("1017", "62");
            requestDict2.Add("1253", "OPEN_FIXED_DEPOSIT");
            request.Add(requestDict2);
            var rList = await LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBGetAllFixedDepositProductTypeAsync(request);
            NativeMBGetAllFixedDepositProductTypeResult(rList);
        }
        /// <summary>
        /// Navigates by route with the rows under argument key "2", the same key the authorization
        /// and template routes receive.
        /// </summary>
        public void NativeMBGetAllFixedDepositProductTypeResult(IList<LorvaVel.Shared.BFDictionary<string, string>> rList)
        {
            IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse = rList;
            if (LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    Dictionary<string, object> args = new Dictionary<string, object> { { "2", parsedResponse } };
                    LorvaVel.Shared.AppUtility.BankflexUtilityImpl.NavigateToAsync("FDNewForm01", args);
                });
            }
        }
        private void NavigateToFixedDepositScreen(IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse)
        {
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
            {
                LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenFDNewForm01(parsedResponse);
            });
        }
        /// <summary>
        /// Asks the bank for its promotional banners and keeps them in the local database, where
        /// the promotions list and Help read them, before opening the list.
        /// </summary>
        public async void GetPromotionalBannerDetails()
        {
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            // The request holds a single dictionary with only 1017 = 62, the base entry most
            // requests here start with.
            ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>() { new Dictionary<string, string> { { "1017", "62" } } };
            var rList = await LorvaVel.Shared.AppUtility.WebServiceManager.NativMBRetrievePromotionalBannersAsync(request);
            NativMBRetrievePromotionalBannersResult(rList);
        }
        /// <summary>
        /// Each banner (138) with its details (137, the same 1148): the validity dates (1643, 1131)
        /// as ticks and the header style by the name's length, as the guest home builds them.
        /// </summary>
        public async void NativMBRetrievePromotionalBannersResult(IList<LorvaVel.Shared.BFDictionary<string, string>> rList)
        {
            IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse = rList;
            // Hidden before the check, so the loader goes away whether the response passes or
            // fails.
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.HideLoader();
            if (LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                // Detail rows are collected once, so each banner's lookup scans only them rather
                // than the whole response.
                var details = parsedResponse.Where(r => Com.DraraRia.Common.Utils.DeviceConstants.PROMOTIONAL_BANNERS_DETAILS_DATA_BUNDLE.Equals(r.GetValueOrDefault("1017"))).ToList();
                var banners = parsedResponse.Where(r => Com.DraraRia.Common.Utils.DeviceConstants.PROMOTIONAL_BANNERS_DATA_BUNDLE.Equals(r.GetValueOrDefault("1017"))).Select(b =>
                {
                    // A banner with no detail row sharing its 1148 value falls back to its own
                    // row, so its image and text fields come from that row or default to empty
                    // strings.
                    var d = details.FirstOrDefault(x => x.GetValueOrDefault("1148") == b["1148"]) ?? b;
                    // For example, a 30-character name gets promotional_header_style_25, while one
                    // of exactly 25 characters keeps the plain style. A non-numeric 1643 or 1131
                    // makes Convert.ToInt64 throw and no banners are stored.
                    return new LorvaVel.Shared.Data.PromotionalBanner
                    {
                        ID = b["1148"],
                        FrameID = b["1148"],
                        BannerName = b["1149"],
                        ImageSourceString = d.GetValueOrDefault("BANNER_IMAGE", string.Empty),
                        BannerDetailImage = d.GetValueOrDefault("BANNER_DETAILS_IMAGE", string.Empty),
                        BannerDetailsButtonText = d.GetValueOrDefault("BANNER_DETAILS_BUTTON_TEXT", string.Empty),
                        BannerDetailsButtonUrl = d.GetValueOrDefault("BANNER_DETAILS_BUTTON_URL", string.Empty),
                        BannerDetailsHeaderText = d.GetValueOrDefault("BANNER_DETAILS_HEADER_TEXT", string.Empty),
                        BannerDetailsHeaderTextStyle = b["1149"].Length > 25 ? "promotional_header_style_25" : "promotional_header_style",
                        BannerDetailsText = d.GetValueOrDefault("BANNER_DETAILS_TEXT", string.Empty),
                        EffectiveFrom = new DateTime(Convert.ToInt64(b["1643"])),
                        ExpiredOn = new DateTime(Convert.ToInt64(b["1131"])),
                    };
                }).ToList();
                (await LorvaVel.Shared.AppUtility.GetDatabaseAsync(nameof(NativMBRetrievePromotionalBannersResult))).Add(banners);
                // The promotions screen gets the raw response rows, not the built banner objects;
                // it opens after the banners have been handed to the local database.
                LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenPromotion(parsedResponse);
            }
        }
        /// <summary>
        /// Sends an empty request collection; the result method decides from the row count alone
        /// whether the rate screen opens.
        /// </summary>
        public async Task GetFixedDepositRate()
        {
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
            var rList = await LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBGetFixedDepositRateAsync(request);
            NativeMBGetFixedDepositRateResult(rList);
        }
        public void NativeMBGetFixedDepositRateResult(IList<LorvaVel.Shared.BFDictionary<string, string>> rList)
        {
            IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse = rList;
            // Here the only test is that rows came back, not CheckForException, and the screen
            // opens on the main thread.
            if (parsedResponse.Count > 0)
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenFixedDepositInterestRate(parsedResponse);
                });
            }
        }
        /// <summary>
        /// Follows the same pattern as GetFixedDepositRate with an empty request, but the result
        /// must pass CheckForException before the exchange-rate screen opens.
        /// </summary>
        public async Task GetExchangeRate()
        {
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
            var rList = await LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBGetExchangeRateAsync(request);
            NativeMBGetExchangeRateResult(rList);
        }
        public void NativeMBGetExchangeRateResult(IList<LorvaVel.Shared.BFDictionary<string, string>> rList)
        {
            IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse = rList;
            if (LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenExchangeRate(parsedResponse);
                });
            }
        }
        /// <summary>
        /// Asks for recurring payments with 1105 = Authorised, 2313 = OWN and an empty 1582; the
        /// result method decides whether the schedule list opens.
        /// </summary>
        public async void GetScheduleList()
        {
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> requestDict2 = new Dictionary<string, string>();
            requestDict2.Add("1017", "62");
            requestDict2.Add("1105", "Authorised");
            requestDict2.Add("2313", "OWN");
            requestDict2.Add("1582", string.Empty);
            request.Add(requestDict2);
            var rList = await LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBGetRecurringPaymentsForMaintenanceAsync(request);
            NativeMBGetRecurringPaymentsForMaintenanceResult(rList);
        }
        public void NativeMBGetRecurringPaymentsForMaintenanceResult(IList<LorvaVel.Shared.BFDictionary<string, string>> rList)
        {
            IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse = rList;
            // When the check passes, the list opens. When it fails, the list still opens if some
            // row has 1017 = 39 and 1331 = 20339, so that response shows the list screen instead
            // of stopping. Any other failure opens nothing.
            var NoRecordFoundFlag = LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse);
            if ((NoRecordFoundFlag == true) || NoRecordFoundFlag == false && parsedResponse.Any(x => x["1017"].Equals("39") && x["1331"].Equals("20339")))
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenScheduleList(parsedResponse);
                });
            }
        }

        /// <summary>
        /// Null status and type default to All and ALL_INSTRUCTION. Field 1035 carries a date range
        /// from one month before AppUtility.CurrentDate up to that date, both as ddMMyyyy, joined
        /// by the "|±|" separator with the earlier date first.
        /// </summary>
        public async void RetreiveAuthorizationList(string instructionStatus = null, string instructionType = null)
        {
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> requestDict2 = new Dictionary<string, string>();
            requestDict2.Add("1017", "62");
            requestDict2.Add("1473", instructionStatus == null ? "All" : instructionStatus);
            requestDict2.Add("1444", instructionType == null ? "ALL_INSTRUCTION" : instructionType);
            requestDict2.Add("2313", "OWN");
            requestDict2.Add("1107", string.Empty);
            requestDict2.Add("1108", string.Empty);
            // CurrentDate is read as yyyyMMdd with the invariant culture. AddMonths clamps the
            // day, so day 31 in a month after a 30-day month gives day 30 as the start, while the
            // end keeps day 31.
            var result = DateTime.TryParseExact(LorvaVel.Shared.AppUtility.CurrentDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime date);
            String dateLast30 = date.ToString("ddMMyyyy");
            string oneMonthAgo = date.AddMonths(-1).ToString("ddMMyyyy");
            requestDict2.Add("1035", oneMonthAgo + "|±|" + dateLast30);
            request.Add(requestDict2);
            var rList = await LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBRetrieveListForMaintainFundsTransferAsync(request);
            NativeMBGetAllInstructionsToAuthorizeCompleted(rList);
        }
        /// <summary>
        /// Navigates to the MaintainAuthorization route with the rows under argument key "2" when
        /// CheckForException passes.
        /// </summary>
        public void NativeMBGetAllInstructionsToAuthorizeCompleted(IList<LorvaVel.Shared.BFDictionary<string, string>> rList)
        {
            IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse = rList;
            if (LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    Dictionary<string, object> args = new Dictionary<string, object> { { "2", parsedResponse } };
                    LorvaVel.Shared.AppUtility.BankflexUtilityImpl.NavigateToAsync("MaintainAuthorization", args);
                });
            }
        }


        public async void RetreivePaymentTemplate()
        {
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> requestDict2 = new Dictionary<string, string>();
            requestDict2.Add("1017", "62");
            request.Add(requestDict2);
            var rList = await LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBRetreiveTemplatesAsync(request);
            NativeMBRetreiveTemplatesCompleted(rList);
        }
        /// <summary>
        /// Navigates to the PaymentTemplate route with the rows under argument key "2" when
        /// CheckForException passes.
        /// </summary>
        public void NativeMBRetreiveTemplatesCompleted(IList<LorvaVel.Shared.BFDictionary<string, string>> rList)
        {
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse = rList;
            if (LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    Dictionary<string, object> args = new Dictionary<string, object> { { "2", parsedResponse } };
                    LorvaVel.Shared.AppUtility.BankflexUtilityImpl.NavigateToAsync("PaymentTemplate", args);
                });
            }
        }
        /// <summary>
        /// Type goes out as 1284, defaulting to ALL, with 2353 fixed at Y.
        /// </summary>
        public async void GetBeneficiaryList(string Type = "ALL")
        {
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> requestDict2 = new Dictionary<string, string>();
            requestDict2.Add("1017", "62");
            requestDict2.Add("1284", Type);
            requestDict2.Add("2353", "Y");
            request.Add(requestDict2);
            var rList = await LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBSearchBeneficiaryAsync(request);
            NativeMBSearchBeneficiaryCompleted(rList);
        }
        /// <summary>
        /// The beneficiary list opens without a main-thread post, on whatever context the caller's
        /// await resumed on.
        /// </summary>
        public void NativeMBSearchBeneficiaryCompleted(IList<LorvaVel.Shared.BFDictionary<string, string>> rList)
        {
            IList<LorvaVel.Shared.BFDictionary<string, string>> parsedResponse = rList;
            if (LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenBeneficiaryList(parsedResponse);
            }
        }
        /// <summary>
        /// Requests linked users with an empty 1628; the result method chooses between an alert and
        /// the swap-contract login.
        /// </summary>
        public async void GetCorporateUserList()
        {
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("1017", "62");
            dict.Add("1628", string.Empty);
            request.Add(dict);
            var rsList = await LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBLinkedUserListForSwapContractAsync(request);
            NativeMBLinkedUserListForSwapContractResult(rsList);
        }
        public void NativeMBLinkedUserListForSwapContractResult(IList<LorvaVel.Shared.BFDictionary<string, string>> rsList)
        {
            IList<LorvaVel.Shared.BFDictionary<string, string>> model = rsList;
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl.HideLoader();
            // Checked before CheckForException: any row with 1017 = 39 shows the
            // no_deposit_available alert and stops, even when other rows are present. Otherwise a
            // passing check launches the swap-contract login with all rows. The loader is already
            // hidden on both paths.
            if (model.Any(x => "39".Equals(x["1017"])))
            {
                LorvaVel.Shared.AppUtility.BankflexUtilityImpl.ShowBankflexAlert(LorvaVel.Shared.AppUtility.GetResouceValueForChannel("bankflex"), LorvaVel.Shared.Resources.BankFlexResx.no_deposit_available, LorvaVel.Shared.Resources.BankFlexResx.btnCancel);
                return;
            }
            if (LorvaVel.Corporate.Common.Utility.CheckForException(model))
            {
                LorvaVel.Shared.AppUtility.BankflexUtilityImpl.LaunchLoginSwapContract(model);
            }
        }
    }
}
