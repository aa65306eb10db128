/*
 * Handles the taps and server replies of a page that lists saved transfer and payment templates.
 * The two tab buttons set Mode, restyle the tabs and reload the list from the server, whose reply
 * fills vm.FavoriteListDataSource and may also store a list of biller categories. Tapping a row
 * records the template number and transfer label on vm and gathers the matching rows. For
 * transfers it maps the label to a service name and opens the matching transfer page, using cached
 * customer data or a server call; for payments it loads biller data. Mode, vm.SelectedTemplate,
 * vm.SelectedTransfer and TemplateName are shared state, so the tap handlers must set them before
 * PushOpenRespectivePage reads them.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
using static LorvaVel.Shared.AppUtility;

using LorvaVel.Corporate.Views.UserControls;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using LorvaVel.Shared.Resources;
using Device = Microsoft.Maui.Controls.Device;



namespace LorvaVel.Corporate.Views.Favorites;

public partial class FavoritesList : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Switches to the transfer tab. The handler goes on only when EventDebouncer.ShouldBounce
    /// returns true for this button's Id; otherwise the tap is ignored.
    /// </summary>
    private void bttnTransfer_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce((sender as Button).Id.ToString()))
        {
            return;
        }
        // Clears the search text so the reloaded list is not filtered by the previous tab's
        // search.
        vm.searchValue = String.Empty;
        Mode = "TRANSFER";
        // Highlights the transfer tab with the "orangeyRed" colour from the merged "Colors"
        // dictionary and resets the payment tab, which GetPaymentTemplate mirrors in the opposite
        // direction.
        bttnTransfer.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["orangeyRed"];
        frameTransfer.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["orangeyRed"];

        bttnPayment.TextColor = Microsoft.Maui.Graphics.Colors.Black;
        framePayment.Stroke = Microsoft.Maui.Graphics.Colors.Transparent;
         // Passes Mode, now "TRANSFER", so the request and the later PopulateList call agree on
         // the tab.
         GetFavoriteList(Mode);
    }
    /// <summary>
    /// Opens the new-favourite page for the current tab. The debounce key is the tapped Image's Id,
    /// so the sender must be an Image.
    /// </summary>
    private async void bttnAddNewFavourite_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce((sender as Image).Id.ToString()))
        {
            return;
        }
        // The loader is shown here with an empty message and is not hidden in this method.
        AppUtility.DrarariaUtilityImpl.ShowLoader("");
        // Mode travels under key "16" so the navigation target gets the active tab ("TRANSFER" or
        // "PAYMENT"); the keys are used as they stand.
        Dictionary<string, object> queryParameters = new()
        {
            { "16", Mode },
            { "6", "CONSTRUCTOR_TYPE_1" }
        };
        // The navigation is not awaited, so the handler returns as soon as it starts.
        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("NewFavourite", queryParameters);
        


    }


   
    /// <summary>
    /// Switches to the payment tab after the same Id-based debounce check as the transfer button.
    /// </summary>
    private void bttnPayment_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce((sender as Button).Id.ToString()))
        {
            return;
        }
        GetPaymentTemplate();
    }

    /// <summary>
    /// Resets search and bill information, sets Mode to "PAYMENT", swaps the tab colours and
    /// reloads the payment list.
    /// </summary>
    private void GetPaymentTemplate()
    {

        vm.searchValue = String.Empty;
        // Clears bill information held on vm before the payment list is fetched again.
        vm.RemoveFromBillInfo();
        Mode = "PAYMENT";

        bttnTransfer.TextColor = Microsoft.Maui.Graphics.Colors.Black;

        frameTransfer.Stroke = Microsoft.Maui.Graphics.Colors.Transparent;
        bttnPayment.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["orangeyRed"];
        framePayment.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["orangeyRed"];

        GetFavoriteList("PAYMENT");

        
    }

    /// <summary>
    /// Requests the favourites of one type and hands the reply to NativeMBGetFavoriteListResult.
    /// The loader shown here is hidden by that handler.
    /// </summary>
    private async void GetFavoriteList(String Type)
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        // The request is a single dictionary; Type goes under key "1284", so a call with "PAYMENT"
        // sends that exact string.
        ObservableCollection<Dictionary<String, String>> requestParam = new ObservableCollection<Dictionary<string, string>>
        {
                new Dictionary<string, string>()
                {
                    { "1017", "62" },
                    { "1284", Type }
                }
        };

        // Execution resumes after the await, so the result handler runs once the service call
        // completes.
        NativeMBGetFavoriteListResult(await AppUtility.WebServiceManager.NativeMBGetFavoriteListAsync(requestParam));
    }
    /// <summary>
    /// Processes the favourites reply. When Utility.CheckForException returns true, the list is
    /// populated; otherwise the list is replaced by an empty collection.
    /// </summary>
    public void NativeMBGetFavoriteListResult(IList<BFDictionary<String, String>> rList)
     {
         IList<BFDictionary<String, String>> responses = rList;

         AppUtility.DrarariaUtilityImpl?.HideLoader();

         // The flag drives the branch below: true fills the list, false empties it.
         bool NoResultsFound = Utility.CheckForException(responses, this);

       


            if (NoResultsFound)
        {
            // Picks the first row whose "1017" value is "52" as configurationDB, and reads the
            // biller categories from it only when that key is present.
            if (responses.Any(x => x["1017"].Equals("52")))
            {
                configurationDB = responses.First(x => x["1017"].Equals("52"));
                if (configurationDB.ContainsKey("BILLER_CATEGORIES_NOT_REQUIRE_TEMPLATE"))
                {
                    // Splits on commas and drops empty parts, so "A,,B," yields ["A", "B"].
                    billerCategoriesNotRequireTemplate = configurationDB["BILLER_CATEGORIES_NOT_REQUIRE_TEMPLATE"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                }
            }

            AppUtility.DrarariaUtilityImpl?.HideLoader();

             // Uses the current Mode rather than the requested type; the tab handlers keep both
             // the same.
             PopulateList(Mode,responses, NoResultsFound);
           
        }
        else
        {
            // A new empty collection is assigned and bound on the main thread, so a failed reload
            // clears rows from the previous tab.
            vm.FavoriteListDataSource = new ObservableCollection<FavoriteListModel>();
            MainThread.BeginInvokeOnMainThread(() =>
            {
                FavoriteList.ItemsSource = vm.FavoriteListDataSource;

            });
        }
    }
    /// <summary>
    /// Opens the options menu for the row whose button was tapped. The two named labels are found
    /// from the button's grandparent, so the row template must keep that nesting.
    /// </summary>
    private void ListItem_Tapped(object sender, EventArgs e)
    {
        if (sender is Button)
        {
            AppUtility.AppImpl.HideKeyboard();
            Button b = sender as Button;
            var parent = (sender as Button).Parent.Parent;
            var template = parent.FindByName("labelTemplateNumber") as Label;
           
            // Spaces are removed from the template number, so "12 34" becomes "1234";
            // TransferFromTemplate compares this value with ToTransferType.
            vm.SelectedTemplate = template.Text.Replace(" ", "");
            var transfertype = parent.FindByName("labelTagType") as Label;

            vm.SelectedTransfer = transfertype.Text;
            if (b != null)
            {


                IsASmallDevice();

                // Toggles the menu. The add-new button is shown only while the menu is hidden, and
                // the blur layer follows the menu's visibility.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    Menuoption.IsTopVisibleArrow = true;
                    Menuoption.IsBottomVisibleArrow = false;
                    Menuoption.IsVisible = !Menuoption.IsVisible;
                    vm.IsAddNewButtonVisible = !Menuoption.IsVisible;
                    blurbackground.IsVisible = Menuoption.IsVisible;
                });
            }

        }
    }
    /// <summary>
    /// Returns the screen height in device-independent units: height in pixels divided by density,
    /// so 2400 px at density 3 gives 800.
    /// </summary>
    public static double IsASmallDevice()
    {
        var mainDisplayInfo = DeviceDisplay.MainDisplayInfo;


        double Height = mainDisplayInfo.Height;
        double Density = mainDisplayInfo.Density;

        double platformSpecificScreenHeight = Height / Density;
        return platformSpecificScreenHeight;
    }
    /// <summary>
    /// Image tap in a row. It records the template number like ListItem_Tapped but toggles only the
    /// menu, leaving the blur layer and add-new button unchanged.
    /// </summary>
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        var img = sender as Microsoft.Maui.Controls.Image;
        var parent = img.Parent.Parent;
        var template = parent.FindByName("labelTemplateNumber") as Label;

        vm.SelectedTemplate = template.Text.Replace(" ", "");
        if (img != null)
        {
            Menuoption.IsVisible = !Menuoption.IsVisible;
        }
    }
    /// <summary>
    /// Menu action that opens the selected template for editing (FavType "Edit"), copying every row
    /// whose upper-cased ToTransferType equals the selected template number.
    /// </summary>
    private void TransferFromTemplate()
    {
        vm.FavoriteListDataSourceTransfer.Clear();
        vm.FavType = "Edit";
        foreach (FavoriteListModel item in vm.FavoriteListDataSource.Where(x => x.ToTransferType.ToUpper().Equals(vm.SelectedTemplate)))
        {
            vm.FavoriteListDataSourceTransfer.Add(item);
        }
        // Relies on at least one row matching SelectedTemplate; the first match supplies the name
        // passed to the next page.
        TemplateName = vm.FavoriteListDataSourceTransfer[0].Name;
        if (Mode == "TRANSFER")
        {
            String SERVICE_TYPE = string.Empty;
            // Branches are tested in order and the first match wins. The same-bank label is looked
            // up through the channel helper, while the others are compared directly with resource
            // strings.
            if (vm.SelectedTransfer == AppUtility.GetResouceValueForChannel(nameof(DraraRiaResx.Tag_name_template_dalnevan)))
            {
                SERVICE_TYPE = "TRANSFER_TO_SAME_BANK";
            }
            else if (vm.SelectedTransfer == DraraRiaResx.label_to_dom_bank)
            {
                SERVICE_TYPE = "DOMESTIC_PAYMENT_SINGLE";
            }
            else if (vm.SelectedTransfer == DraraRiaResx.Tag_name_template_Overseas)
            {
                SERVICE_TYPE = "INTERNATIONAL_PAYMENTS";
            }
            else if (vm.SelectedTransfer == DraraRiaResx.label_SendMoneyToWesternUnion)
            {
                SERVICE_TYPE = "SEND_MONEY_TO_WESTERN_UNION";
            }
            else if (vm.SelectedTransfer == DraraRiaResx.label_ReceiveMoneyWesternUnion)
            {
                SERVICE_TYPE = "RECEIVE_MONEY_FROM_WESTERN_UNION";
            }
            else if (vm.SelectedTransfer == DraraRiaResx.label_PhillipinesTransfer)
            {
                SERVICE_TYPE = "PHILLIPINES_TRANSFER";
            }
            else if (vm.SelectedService == "TRANSFER_LOCAL_WALLET")
            {
                // The wallet case depends on SelectedService, not the label, so it is reached only
                // when none of the six labels above match.
                SERVICE_TYPE = "TRANSFER_LOCAL_WALLET";
                // Finds the stored row whose "1440" value equals the template number; if there is
                // none, nothing opens and the method still returns.
                TransBundle = responseDB.Where(x => x["1440"].Equals(vm.SelectedTemplate)).FirstOrDefault();
                if (TransBundle != null)
                {
                    LorvaVelDatabase database = AppUtility.GetDatabaseAsync().Result;
                    // Stores two app properties before GetAllWallet. TapGestureRecognizer_Tapped_1
                    // calls GetAllWallet without writing them.
                    database.CheckAndCreateOrUpdateAppProperty("To EWallet", "Edit");
                    database.CheckAndCreateOrUpdateAppProperty("1436", TransBundle["1436"]);
                    GetAllWallet();
                }

                // Returns early, so the wallet path skips hiding the blur layer and the
                // page-opening steps below.
                return;
            }
            else if (vm.SelectedTransfer == DraraRiaResx.Tag_name_template_IAT)
            {
                SERVICE_TYPE = "INTER_ACCOUNT_TRANSFER";
            }
            blurbackground.IsVisible = false;

            // These four service types always go to the server. Any other value, including one
            // from a label that matched nothing, takes the cache path.
            if ("INTERNATIONAL_PAYMENTS".Equals(SERVICE_TYPE) || "PHILLIPINES_TRANSFER".Equals(SERVICE_TYPE)
                 || "RECEIVE_MONEY_FROM_WESTERN_UNION".Equals(SERVICE_TYPE) || "SEND_MONEY_TO_WESTERN_UNION".Equals(SERVICE_TYPE))
            {
                PrepareTransferScreen(SERVICE_TYPE);
            }
            else
            {
                ProcessDataFromCacheIfAvailable(SERVICE_TYPE);
            }
        }
        else if (Mode == "PAYMENT")
        {
            // Payment templates are pushed with FavType "Edit" and the matched rows. The merchant
            // values are then taken from the first row.
            AppUtility.DrarariaUtilityImpl?.PushOpenNewFavourite(vm.FavType, Mode, vm.FavoriteListDataSourceTransfer);
            MerchantCategoryId = vm.FavoriteListDataSourceTransfer[0].MERCHANT_CATEGORY;
            // Convert.ToInt32 throws FormatException when MERCHANT_ID is not a whole number.
            MerchantId = Convert.ToInt32(vm.FavoriteListDataSourceTransfer[0].MERCHANT_ID);
            GetBillerData();
        }
    }
    /// <summary>
    /// Row tap that opens a template. It repeats the mapping in TransferFromTemplate, but it also
    /// takes SelectedService from the row's model.
    /// Keep both mappings in step when adding a transfer type.
    /// </summary>
    private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
    {

        AppUtility.AppImpl.HideKeyboard();
         // Clears the previous selection and sets FavType to empty, unlike the "Edit" used by
         // TransferFromTemplate.
         vm.FavoriteListDataSourceTransfer.Clear();
         vm.FavType = "";

         var sd = sender as StackLayout;
         // The tapped StackLayout's BindingContext gives the row model; the template number and
         // label are read from named labels inside it.
         var model = ((StackLayout)sender).BindingContext as FavoriteListModel;
         var template = sd.FindByName("labelTemplateNumber") as Label;

         vm.SelectedTemplate = template.Text.Replace(" ", "");
         var transfertype = sd.FindByName("labelTagType") as Label;

         vm.SelectedTransfer = transfertype.Text;
         if (model != null)
         {
             // SelectedService is updated only when the binding context is a FavoriteListModel;
             // otherwise the previous value stays and may steer the wallet branch below.
             vm.SelectedService = model.serviceType;
         }
         foreach (FavoriteListModel item in vm.FavoriteListDataSource.Where(x => x.ToTransferType.ToUpper().Equals(vm.SelectedTemplate)))

         {

             vm.FavoriteListDataSourceTransfer.Add(item);
         }
         TemplateName = vm.FavoriteListDataSourceTransfer[0].Name;
         if (Mode == "TRANSFER")
         {
             String SERVICE_TYPE = string.Empty;
             if (vm.SelectedTransfer == AppUtility.GetResouceValueForChannel(nameof(DraraRiaResx.Tag_name_template_dalnevan)))
             {
                 SERVICE_TYPE = "TRANSFER_TO_SAME_BANK";
             }
             else if (vm.SelectedTransfer == DraraRiaResx.label_to_dom_bank)
             {
                 SERVICE_TYPE = "DOMESTIC_PAYMENT_SINGLE";
             }
             else if (vm.SelectedTransfer == DraraRiaResx.Tag_name_template_Overseas)
             {
                 SERVICE_TYPE = "INTERNATIONAL_PAYMENTS";
             }
             else if (vm.SelectedTransfer == DraraRiaResx.label_SendMoneyToWesternUnion)
             {
                 SERVICE_TYPE = "SEND_MONEY_TO_WESTERN_UNION";
             }
             else if (vm.SelectedTransfer == DraraRiaResx.label_ReceiveMoneyWesternUnion)
             {
                 SERVICE_TYPE = "RECEIVE_MONEY_FROM_WESTERN_UNION";
             }
             else if (vm.SelectedTransfer == DraraRiaResx.label_PhillipinesTransfer)
             {
                 SERVICE_TYPE = "PHILLIPINES_TRANSFER";
             }
             else if (vm.SelectedService == "TRANSFER_LOCAL_WALLET")
             {
                 SERVICE_TYPE = "TRANSFER_LOCAL_WALLET";
                 TransBundle = responseDB.Where(x => x["1440"].Equals(vm.SelectedTemplate)).FirstOrDefault();
                 if (TransBundle != null)
                 {
                     // Calls GetAllWallet without first writing the app properties that
                     // TransferFromTemplate stores.
                     GetAllWallet();
                 }

                 return;
             }
             else if (vm.SelectedTransfer == DraraRiaResx.Tag_name_template_IAT)
             {
                 SERVICE_TYPE = "INTER_ACCOUNT_TRANSFER";
             }
             blurbackground.IsVisible = false;





             if ("INTERNATIONAL_PAYMENTS".Equals(SERVICE_TYPE) || "PHILLIPINES_TRANSFER".Equals(SERVICE_TYPE)
                  || "RECEIVE_MONEY_FROM_WESTERN_UNION".Equals(SERVICE_TYPE) || "SEND_MONEY_TO_WESTERN_UNION".Equals(SERVICE_TYPE))
             {
                 PrepareTransferScreen(SERVICE_TYPE);
             }
             else
             {
                 ProcessDataFromCacheIfAvailable(SERVICE_TYPE);
             }
         }
         else if (Mode == "PAYMENT")
         {
             MerchantCategoryId = vm.FavoriteListDataSourceTransfer[0].MERCHANT_CATEGORY;
             MerchantId = Convert.ToInt32(vm.FavoriteListDataSourceTransfer[0].MERCHANT_ID);
             // The flag is set before GetBillerData, so code reading it can tell that a row tap
             // started the payment flow. Unlike TransferFromTemplate, this path does not call
             // PushOpenNewFavourite.
             IsTemplateTapped = true;
             GetBillerData();
         }
    }




    /// <summary>
    /// Waits without blocking, polling every 100 ms for up to 51 checks (about 5.1 s) until
    /// customer data is in the local database. Once the wait ends, the cached screen is used if the
    /// data arrived, otherwise the server is asked.
    /// </summary>
    private async void ProcessDataFromCacheIfAvailable(String serviceName)
    {
        // The loader is shown only when waiting is needed; it is hidden afterwards either way.
        if (!AppUtility.IsCustomerDataLoadedInLocalDB)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            });
            int counter = 0;
            do
            {
                await System.Threading.Tasks.Task.Delay(100);
                counter++;
            } while (!AppUtility.IsCustomerDataLoadedInLocalDB && counter <= 50);
        }
            MainThread.BeginInvokeOnMainThread(() =>
            {
                AppUtility.DrarariaUtilityImpl?.HideLoader();

            });
            // The flag is checked again after the wait because the loop also ends when the count
            // runs out.
            if (!AppUtility.IsCustomerDataLoadedInLocalDB)
            {
                PrepareTransferScreen(serviceName);
            }
            else
            {
                // Builds the transfer-screen reply from local data instead of calling the service.
                IList<BFDictionary<String, String>> cachedResponse = Utility.PrepareTransferScreenFromCache(serviceName, this, false, false);

                // Looks for the row whose "1017" value is "154". The page opens only when that
                // row's "2164" value equals bool.FalseString ("False"). Otherwise nothing opens
                // and the loader is already hidden.
                if (cachedResponse.Any(x => "154".Equals(x["1017"])))
                {
                    BFDictionary<String, String> methodMetaInfo = cachedResponse.First(x => "154".Equals(x["1017"]));
                    if (bool.FalseString.Equals(methodMetaInfo["2164"]))
                    {
                        PushOpenRespectivePage(cachedResponse);
                    }

                }

            }
    }
    /// <summary>
    /// Server path for a transfer screen: sends the service name under "1253" and passes the reply
    /// to NativeMBPrepareTransferScreenResult.
    /// </summary>
    private async void PrepareTransferScreen(String serviceName)
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<String, String>> requestParam = new ObservableCollection<Dictionary<string, string>>
        {
            new Dictionary<string, string>()
            {
                { "1017", "62" },
                { "1253", serviceName }

            }
        };

        NativeMBPrepareTransferScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(requestParam));



    }
    /// <summary>
    /// Hides the loader shown by PrepareTransferScreen and opens the page for the selected transfer
    /// type.
    /// </summary>
    private void NativeMBPrepareTransferScreenResult(IList<BFDictionary<String, String>> rlist)
    {
        IList<BFDictionary<String, String>> ParsedResponse = rlist;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        PushOpenRespectivePage(ParsedResponse);
    }
    /// <summary>
    /// Chooses the page from vm.SelectedTransfer using the same labels and order as the tap
    /// handlers, and passes TemplateName, the matched rows and FavType. The wallet type has no
    /// branch here because the tap handlers send it to GetAllWallet instead.
    /// </summary>
    private void PushOpenRespectivePage(IList<BFDictionary<String, String>> ParsedResponse)
    {
        if (vm.SelectedTransfer == AppUtility.GetResouceValueForChannel(nameof(DraraRiaResx.Tag_name_template_dalnevan)))
        {
            AppUtility.DrarariaUtilityImpl?.PushOpenCABTransfer(ParsedResponse, TemplateName, vm.FavoriteListDataSourceTransfer, vm.FavType);
        }
        else if (vm.SelectedTransfer == DraraRiaResx.label_to_dom_bank)
        {
            AppUtility.DrarariaUtilityImpl?.PushOpenDomesticTransferFromFavourite(ParsedResponse, TemplateName, vm.FavoriteListDataSourceTransfer, null, vm.FavType);
        }
        else if (vm.SelectedTransfer == DraraRiaResx.Tag_name_template_Overseas)
        {
             AppUtility.DrarariaUtilityImpl?.PushOpenOverSeasTransfer(ParsedResponse, TemplateName, vm.FavoriteListDataSourceTransfer, vm.FavType);
        }
        else if (vm.SelectedTransfer.Equals(DraraRiaResx.label_SendMoneyToWesternUnion))
        {
            AppUtility.DrarariaUtilityImpl?.PushOpenWUSendTransfer(ParsedResponse, TemplateName, vm.FavoriteListDataSourceTransfer, vm.FavType);
        }
        else if (vm.SelectedTransfer.Equals(DraraRiaResx.label_ReceiveMoneyWesternUnion))
        {
            AppUtility.DrarariaUtilityImpl?.PushOpenWUReceiveTransfer(ParsedResponse, TemplateName, vm.FavoriteListDataSourceTransfer, vm.FavType);
        }
        else if (vm.SelectedTransfer.Equals(DraraRiaResx.label_PhillipinesTransfer))
        {
            AppUtility.DrarariaUtilityImpl?.PushOpenPhillipinesTransfer(ParsedResponse, TemplateName, vm.FavoriteListDataSourceTransfer, vm.FavType);
        }
        else if(vm.SelectedTransfer.Equals(DraraRiaResx.Tag_name_template_IAT))
        {
            AppUtility.DrarariaUtilityImpl?.PushOpenIATTransfer(ParsedResponse, null, TemplateName, vm.FavoriteListDataSourceTransfer, vm.FavType);
        }
    }

    /// <summary>
    /// Hides the blur layer, restores the status bar colour and asks the server to delete the
    /// selected template, identified under "1440".
    /// </summary>
    private async void DeleteTemplate()
    {
        blurbackground.IsVisible = false;
        vm.SetColorForStatusBarOnBlur("#0a3b7d");

        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<String, String>> requestParam = new ObservableCollection<Dictionary<string, string>>
        {
                new Dictionary<string, string>()
                {
                    { "1017", "62" },
                    { "1440", vm.SelectedTemplate }
                }
        };
        NativeMBDeleteTemplateFavoriteResult(await AppUtility.WebServiceManager.NativeMBDeleteTemplateFavoriteAsync(requestParam));
    }


    /// <summary>
    /// On success, shows an information alert on the main thread and reloads the list for the
    /// current Mode after the alert is dismissed. On failure, the list is left as it is.
    /// </summary>
    public void NativeMBDeleteTemplateFavoriteResult(IList<BFDictionary<String, String>> rlist)
    {

        if (Utility.CheckForException(rlist, this))
        {

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                

                    await AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert(DraraRiaResx.Information_header_box, DraraRiaResx.template_Deleted_information, DraraRiaResx.btnOk, null, null, true, true);
                    GetFavoriteList(Mode);
              
            });
        }
        
        // Runs whatever CheckForException returns, and usually before the alert is closed, because
        // the alert runs in the queued main-thread action.
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }
    /// <summary>
    /// Filters the bound list by name without case, so "pay" matches "Rent Payment". Nothing is
    /// filtered while the source list is empty.
    /// </summary>
    private void SearchBar_TextChanged(object sender, Microsoft.Maui.Controls.TextChangedEventArgs e)
    {
        var searchbar = (SearchBar)sender;
        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (vm.FavoriteListDataSource.Count > 0)
            {
                // The filter is applied to the full data source each time, so deleting text widens
                // the result again.
                FavoriteList.ItemsSource = vm.FavoriteListDataSource.Where(x => x.Name.ToUpper().Contains(searchbar.Text.ToUpper()));
            }
        });
    }

    /// <summary>
    /// Tapping the blur layer toggles the menu after the Id-based debounce. Blur visibility follows
    /// the menu, and the add-new button shows only while the menu is hidden.
    /// </summary>
    private async void blurbackground_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce((sender as StackLayout).Id.ToString()))
        {
            return;
        }
        Menuoption.IsVisible = !Menuoption.IsVisible;
        blurbackground.IsVisible = Menuoption.IsVisible;
        vm.IsAddNewButtonVisible = !Menuoption.IsVisible;
    }

}
