/*
 * Code-behind for the first loan application form page, where the applicant enters title, names,
 * date of birth, nationality, occupation and an optional email. On first arrival,
 * ApplyQueryAttributes takes the shared response rows, InitializeUIElement splits them into title,
 * country, loan-type and currency lists plus the date-of-birth limits, and Populate fills the two
 * popup dropdowns. Each field's textChanged event re-runs OnTextChange, which enables the continue
 * button only when the six required values are filled. Button_Clicked validates, then passes the
 * same response rows to LoanForm02. The view model holds all form state and flags shared with
 * these handlers.
 */
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core.Extensions;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using Microsoft.Maui.Controls.Xaml;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.Views.UserControls;
using Microsoft.Maui.Devices;

namespace LorvaVel.Corporate.Views.Loan
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoanForm01 : ContentPage, IQueryAttributable
    {
        private LoanForm01ViewModel vm;
        public LoanForm01(LoanForm01ViewModel _vm)
        {
            InitializeComponent();
            vm = _vm; 
            vm.RemoveSafeAreaInset(this);
            // The page reference set here is replaced if the navigation query carries a page under
            // key "1".
            vm.ContentPage = this;       
            BindingContext = vm;
        }
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // IsLoadedFirstTime is set only in OnNavigatedTo, so a call before that reads the
            // query, rebuilds the lists and subscribes the handlers, while a later call only
            // resets the status bar colour.
            if (!vm.IsLoadedFirstTime)
            {
                if (query != null) // deep link case 
                {

                    // Key "2" carries the response rows that InitializeUIElement filters;
                    // Button_Clicked forwards them to the next page under the same key.
                    if (query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
                        vm.parsedResponse = query ["2"] as IList<BFDictionary<string, string>>;
                    if (query.ContainsKey("1") && query["1"] is ContentPage)
                        vm.ContentPage = query["1"] as ContentPage;
                }
                InitializeUIElement();
            }
           
            RestoreOriginalStatusBarColor();
        }
        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            base.OnNavigatedTo(args);
            // Marks the first load as done so that later ApplyQueryAttributes calls skip
            // initialisation, and hides the loader shown before navigation.
            if (!vm.IsLoadedFirstTime)
            {
                vm.IsLoadedFirstTime = true;
                AppUtility.BankflexUtilityImpl.HideLoader();
            }          
        }
        private void RestoreOriginalStatusBarColor()
        {
            try
            {
                // Any exception, such as a missing "Colors" dictionary or "lipstick" key, is
                // swallowed and leaves the current colour in place.
                statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["lipstick"]; ;
            }
            catch { }
        }
        public void InitializeUIElement()
        {

            // Back actions routed through the view model run ProcessBackPress, so an open popup
            // closes before the page is popped.
            vm.NavigationAction = ProcessBackPress;
            vm.IsButtonEnable = false;
            vm.isAmount = true;

            if (vm.parsedResponse != null)
            {
                // Rows are grouped by their "1017" value: "99" gives titles, "97" loan types, "96"
                // countries, "98" loan type currencies and "1890" the row holding the
                // date-of-birth limits.
                vm.TitleList = vm.parsedResponse.Where(x => "99".Equals(x["1017"])).ToList();
                vm.LoanTypeList = vm.parsedResponse.Where(x => "97".Equals(x["1017"])).ToList();
                var countryRows = vm.parsedResponse.Where(x => "96".Equals(x["1017"])).ToList();
                string minDob = vm.parsedResponse.Where(x => "1890".Equals(x["1017"])).Select(x => x["1155"]).FirstOrDefault();
                string maxDob = vm.parsedResponse.Where(x => "1890".Equals(x["1017"])).Select(x => x["1156"]).FirstOrDefault();
                vm.LoanTypeCurrencyList = vm.parsedResponse.Where(x => "98".Equals(x["1017"])).ToList();
                // ParseExact throws when no "1890" row exists or the text is not in "MMM dd, yyyy"
                // form, for example "Jan 01, 1950".
                vm.MinDOB = DateTime.ParseExact(minDob, "MMM dd, yyyy", CultureInfo.InvariantCulture);
                vm.MaxDOB = DateTime.ParseExact(maxDob, "MMM dd, yyyy", CultureInfo.InvariantCulture);

                foreach (var countryRow in countryRows)
                {
                    var country = new CountryModel();
                    // A name such as "UNITED STATES " is lowered, trimmed at the end and split,
                    // and FirstCharToUpper turns it into " United States", keeping a leading
                    // space.
                    var countryWords = countryRow["1735"].ToLower().TrimEnd().Split(' ');
                    country.COUNTRY_NAME = FirstCharToUpper(countryWords);
                    country.TWO_LETTER_COUNTRY_CODE = countryRow["1733"];
                    country.NUMERIC_COUNTRY_CODE = countryRow["1736"];
                    vm.CountryList.Add(country);
                }
                // Populate reads CountryList, so it must run after the loop above has filled it.
                Populate();
            }
            
            var TitleEntry = ddlTitle.FindByName<CustomEntry>("customDropdown");
            var customDateIssue = ddlTitle.FindByName<CustomDatePicker>("customDate");

            // The date picker checked is DOB's; it is hidden while no title has been selected.
            customDateIssue = DOB.FindByName<CustomDatePicker>("customDate");
            if (customDateIssue != null)
            {
                if (string.IsNullOrEmpty(vm.TitleItemSelected.OptionText))
                    customDateIssue.IsVisible = false;
            }
             
            // Each inner entry below is hidden while its bound value is empty; only the IsVisible
            // assignment sits under the if, so EmptyEntryBehaviorNew is added whether or not the
            // entry was hidden.
            if (TitleEntry != null)
            {
                 
                if (string.IsNullOrEmpty(vm.TitleItemSelected.OptionText))
                    TitleEntry.IsVisible = false; 
                TitleEntry.Behaviors.Add(new EmptyEntryBehaviorNew()); 
            }

             
            var FamilyNameEntry = FamilyName.FindByName<CustomEntry>("customText");
            if (FamilyNameEntry != null)
            {
                if (string.IsNullOrEmpty(vm.txtFamilyName.Value))
                    FamilyNameEntry.IsVisible = false; 
                    FamilyNameEntry.Behaviors.Add(new EmptyEntryBehaviorNew()); 
            }

            var GivenNameEntry = GivenName.FindByName<CustomEntry>("customText");
            if (GivenNameEntry != null)
            {
                if (string.IsNullOrEmpty(vm.txtGivenName.Value))
                    GivenNameEntry.IsVisible = false;
                    GivenNameEntry.Behaviors.Add(new EmptyEntryBehaviorNew());
            }
            var MiddleNameEntry = MiddleName.FindByName<CustomEntry>("customText");
            if (MiddleNameEntry != null)
            {
                if (string.IsNullOrEmpty(vm.txtMiddleName.Value))
                    MiddleNameEntry.IsVisible = false;
                MiddleNameEntry.Behaviors.Add(new EmptyEntryBehaviorNew());
            }


            var Nationalityentry = Nationality.FindByName<CustomEntry>("customDropdown");
            if (Nationalityentry != null)
            {
                if (string.IsNullOrEmpty(vm.CountryFromItemSelected.OptionText))
                    Nationalityentry.IsVisible = false;
                Nationalityentry.Behaviors.Add(new EmptyEntryBehaviorNew());
            }
            var occupationEntry = occupation.FindByName<CustomEntry>("customText");
            if (occupationEntry != null)
            {
                if (string.IsNullOrEmpty(vm.txtOccupation.Value))
                    occupationEntry.IsVisible = false;
                occupationEntry.Behaviors.Add(new EmptyEntryBehaviorNew());
            }

            var emailEntry = email.FindByName<CustomEntry>("customText");
            if (emailEntry != null)
            {
                if (string.IsNullOrEmpty(vm.txtEmail.Value))
                    emailEntry.IsVisible = false;
                emailEntry.Behaviors.Add(new EmptyEntryBehaviorNew());
            }

            // Every field change re-evaluates the continue button; these handlers are attached
            // only during first initialisation, so they are not added twice.
            this.ddlTitle.textChanged += new EventHandler(NoteEntry_textChanged);
            this.FamilyName.textChanged += new EventHandler(NoteEntry_textChanged);
            this.GivenName.textChanged += new EventHandler(NoteEntry_textChanged);
            this.MiddleName.textChanged += new EventHandler(NoteEntry_textChanged);
            this.email.textChanged += new EventHandler(NoteEntry_textChanged);
            this.Nationality.textChanged += new EventHandler(NoteEntry_textChanged);
            this.occupation.textChanged += new EventHandler(NoteEntry_textChanged);
            // The date field goes through OnDateChange, which copies the picked date into txtDOB
            // before the same check.
            this.DOB.textChanged += new EventHandler(OnDateChange);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (vm != null)
            {
                // Clears the input block that Button_Clicked sets before navigating, so the form
                // accepts input again when the user returns.
                vm.IsInputTransparent = false;
            }
            //Need to resize frame when keyboard opened
            
            Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
        }

        protected override void OnDisappearing()
        {
            // Resets the Android soft-input mode to Pan so pages shown after this one do not
            // inherit Resize.
            base.OnDisappearing();
            //Need to change back the config when changing to another page.
            Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Pan);
        }

        /// <summary>
        /// Capitalises the first character of each non-blank word and keeps the rest as given,
        /// prefixing each kept word with a space; callers lowercase beforehand. For ["mr"] it
        /// returns " Mr"; an array of only blank words gives an empty string.
        /// </summary>
        public static string FirstCharToUpper(string[] input)
        {
            string lowerString= string.Empty;
            foreach (var word in input)
            {
                if(!string.IsNullOrWhiteSpace(word)){
                    lowerString +=" "+ word.First().ToString().ToUpper() + string.Join("", word.Skip(1));
                }
            }
           return lowerString;
        }
        
        private async void GetLoanDetails()
        {

            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> reqList = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> dMap = new Dictionary<string, string>();
            // Builds a single-row request with "1017" set to "62" and "1728" set to "TRUE".
            dMap["1017"] = "62";
            dMap["1728"] = "TRUE";
            reqList.Add(dMap);
            var keyValuePairs = await AppUtility.WebServiceManager.NativeMBGetLoanApplicationDetailsAsync(reqList);
            NativeMBGetLoanApplicationDetailsResult(keyValuePairs);
        }
        public void NativeMBGetLoanApplicationDetailsResult(IList<BFDictionary<string, string>> rList)
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            MainThread.BeginInvokeOnMainThread(() =>
            {
            });
        }

        protected override bool OnBackButtonPressed()
        {
            // The hardware back key first closes whichever popup is open and consumes the press;
            // with no popup open the platform handles it.
            if (TitlePopUp.IsVisible || 
                NationalityPopUp.IsVisible)
            {
                TitlePopUp.IsVisible = NationalityPopUp.IsVisible = false;
                return true; // Prevent default back button press behavior
            }
            else
            {
                
                return false; // Allow default back button press behavior
            }
        
        } 
        private void ProcessBackPress()
        {

            // Same popup check as OnBackButtonPressed, used for back actions routed through the
            // view model; with no popup open the page is popped.
            if (TitlePopUp.IsVisible || 
                NationalityPopUp.IsVisible)
            {
                TitlePopUp.IsVisible = NationalityPopUp.IsVisible = false;
                return; // Prevent default back button press behavior
            }
            Navigation.PopAsync();
        }
        private void NoteEntry_textChanged(object sender, EventArgs e)
        {
            // Text events from the custom controls arrive as plain EventArgs, so they are
            // forwarded with null event arguments, which OnTextChange never reads.
            OnTextChange(sender, null);
        } 
        private void OnDateChange(object sender, EventArgs e)
        {

            // The picked date is stored in the same "MMM dd, yyyy" form that createpaymentMap
            // later parses, for example "Mar 05, 1990".
            var widgetby = sender as DatePicker;
            vm.txtDOB.Value = widgetby.Date?.ToString("MMM dd, yyyy");
            OnTextChange(sender, null);

        }
        private void OnTextChange(object sender, TextChangedEventArgs e)
        {
            // Middle name and email are optional and do not affect the button; the other six
            // values must all be non-empty.
            vm.IsButtonEnable= ( 
                              !string.IsNullOrEmpty(vm.txtTitle.Value) &&
                                !string.IsNullOrEmpty(vm.txtFamilyName.Value) &&
                                !string.IsNullOrEmpty(vm.txtGivenName.Value) &&
                                !string.IsNullOrEmpty(vm.txtDOB.Value) &&
                                !string.IsNullOrEmpty(vm.Nationality.Value) && 
                                !string.IsNullOrEmpty(vm.txtOccupation.Value)
                                );
             
        }

        private void btnOpenPopup_Clicked(object sender, EventArgs e)
        {
            // The frame's ClassId decides which popup opens, and the other one is closed so at
            // most one is visible; a sender that is not a Frame closes both.
            if (sender is Frame frameextenstion)
            {
                switch (frameextenstion.ClassId)
                {
                    case "TitleDropDown":
                        TitlePopUp.IsVisible = true;
                        NationalityPopUp.IsVisible = false;
                        vm.IsPopUpDropDownOpen = true;
                        break;

                    case "ddNationality":
                        TitlePopUp.IsVisible = false;
                        NationalityPopUp.IsVisible = true; ;
                        vm.IsPopUpDropDownOpen = true;
                        break;
                    default:
                        break;
                }
            } 
            else
            {
                vm.IsPopUpDropDownOpen = false;
                NationalityPopUp.IsVisible = false;    
                TitlePopUp.IsVisible = false; 
            }
        }
        private void Populate()
        {

            foreach (var item in vm.TitleList)
            {
                // The title-cased title text is used as both display text and value of each popup
                // item.
                var word = item["1198"].ToLower().TrimEnd().Split(' ');
                vm.TitleItemsSource.Add(new Shared.Models.PopupDropDownModel(FirstCharToUpper(word), FirstCharToUpper(word)));
            }

            foreach (var itemCountry in vm.CountryList)
            {
                // Countries show their formatted name and carry the two-letter code as the item
                // value.
                vm.CountryItemsSource.Add(new Shared.Models.PopupDropDownModel(itemCountry.COUNTRY_NAME, itemCountry.TWO_LETTER_COUNTRY_CODE));
            }

        }
        private async void Button_Clicked(object sender, EventArgs e)
        {

            // Blocks further input while validation and navigation run, so repeated taps cannot
            // start a second navigation; it is lifted again on validation failure or in
            // OnAppearing.
            vm.IsInputTransparent = true;
            if (ValidateForm())
            {

                BFDictionary<string, string> dMap = createpaymentMap();                
     
                var dictionary = new Dictionary<string, object>
                {
                    { "2", vm.parsedResponse }
                };
                // Only the response rows are passed on, under key "2".
                AppUtility.BankflexUtilityImpl?.NavigateToAsync("LoanForm02", dictionary);  
            }else                
                vm.IsInputTransparent = false;
        }

        private BFDictionary<string, string> createpaymentMap()
        {
                return new BFDictionary<string, string>()
                {
                    { "1198", vm.txtTitle.Value },
                    { "1887", vm.txtFamilyName.Value },
                    { "1905", vm.txtMiddleName.Value },
                    { "1888", vm.txtGivenName.Value },
                    { "1889", vm.txtOccupation.Value },
                    { "1890", DateTime.ParseExact(vm.txtDOB.Value, "MMM dd, yyyy", CultureInfo.InvariantCulture).ToString("yyyyMMdd")},
                    { "1671", vm.Countrycode },
                    { "1240", vm.txtEmail.Value },

                };
        }
        private bool ValidateForm()
        {
            // Required fields are flagged one by one so every empty field shows a red border at
            // once, not just the first one found.
            bool status = false;
            //If required dictionary contains empty values then mark IsNotValid true for Red colour border
            vm.txtTitle.IsNotValid = (string.IsNullOrEmpty(vm.txtTitle.Value));            
            vm.txtFamilyName.IsNotValid = (string.IsNullOrEmpty(vm.txtFamilyName.Value));
            vm.txtGivenName.IsNotValid = (string.IsNullOrEmpty(vm.txtGivenName.Value));
            vm.Nationality.IsNotValid = (string.IsNullOrEmpty(vm.Nationality.Value));
            vm.txtOccupation.IsNotValid = (string.IsNullOrEmpty(vm.txtOccupation.Value));
            // The date of birth is required for success but has no IsNotValid flag, so an empty
            // date fails without a highlighted border.
            status = !vm.txtTitle.IsNotValid &&
                    !vm.txtFamilyName.IsNotValid &&
                    !vm.txtGivenName.IsNotValid &&
                    !string.IsNullOrEmpty(vm.txtDOB.Value) &&
                    !vm.Nationality.IsNotValid &&
                    !vm.txtOccupation.IsNotValid;

            // Email is optional: an empty value skips the check and leaves its IsNotValid flag as
            // it was.
            if (!string.IsNullOrEmpty(vm.txtEmail.Value))
            {

                // The case-insensitive pattern accepts local parts of letters, digits and listed
                // symbols separated by single dots, an "@", and one or more dot-terminated domain
                // labels that neither start nor end with a hyphen.
                vm.txtEmail.IsNotValid = !Regex.IsMatch(vm.txtEmail.Value, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z", RegexOptions.IgnoreCase);
                status = status && !vm.txtEmail.IsNotValid;
            }

            return status;
        }      
     

       
    
        /// <summary>
        /// A tap outside the dropdowns closes both popups and clears the view model's open-dropdown
        /// flag.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e) { 
            
            var titleDropDown = this.FindByName<PopupDropDown>("TitlePopUp");
            var nationalityDropDown = this.FindByName<PopupDropDown>("NationalityPopUp");
            if (titleDropDown != null)
            {
                titleDropDown.IsVisible = false;
            }
            if (nationalityDropDown != null)
            {
                nationalityDropDown.IsVisible = false;
            }
            vm.IsPopUpDropDownOpen = false;
            // The keyboard is hidden explicitly on iOS only; other platforms leave the keyboard as
            // it is.
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                AppUtility.AppImpl.HideKeyboard();
            }
        }
    }
}
