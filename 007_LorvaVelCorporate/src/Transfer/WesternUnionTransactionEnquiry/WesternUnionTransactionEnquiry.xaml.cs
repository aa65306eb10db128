/*
 * A MAUI page that collects an MTCN and a receiver's first and last name, and sends them to the
 * Western Union transaction enquiry service. The continue button is enabled only while all three
 * fields hold non-blank text. The injected view model is the binding context and holds the field
 * values, the button state and an IsLoadedFirstTime flag. Until OnNavigatedTo sets that flag,
 * ApplyQueryAttributes wires the field behaviors and text handlers. A response record with code
 * "128" is passed to the "Completion" route, and error responses go to Utility.CheckForException.
 */
using CommunityToolkit.Maui.Behaviors;
using LorvaVel.Corporate.ViewModel.Transfer.WesternUnionTransactionEnquiry;
using LorvaVel.Shared;
using LorvaVel.Corporate.Common;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.Transfer.WesternUnionTransactionEnquiry;

public partial class WesternUnionTransactionEnquiry : ContentPage, IQueryAttributable
{
    WesternUnionTransactionEnquiryViewModel vm;
    public WesternUnionTransactionEnquiry(WesternUnionTransactionEnquiryViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        // The view model keeps a reference back to this page.
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Wiring happens only while the flag is still false. OnNavigatedTo sets it to true, so
        // later query applications do not add the behaviors or handlers again.
        if (!vm.IsLoadedFirstTime)
        {
            InitializeUIElement();           
        }
        // Runs on every query application, whether or not the page was wired this time.
        RestoreOriginalStatusBarColor();
    }
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            if (statusBar != null)
            {
                // Any failure in the lookup or the cast, such as a missing "Colors" dictionary or
                // "white" key, is caught and ignored, and the bar keeps its current color.
                statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["white"];
            }
        }
        catch
        {

        }
    }

    public void InitializeUIElement()
    {
        //txtMTCN
        InitialiizeControls();
        // All three fields share one handler, so editing any of them revalidates the whole form.
        txtMTCN.textChanged += txtControl_textChanged;
        //txtReceiverFirstName
        txtReceiverFirstName.textChanged += txtControl_textChanged;
        //txtReceiverLastName
        txtReceiverLastName.textChanged += txtControl_textChanged;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
    /// <summary>
    /// Initialize Controls
    /// </summary>
    private void InitialiizeControls()
    {
        // Each custom control is searched for an inner entry named "customText". If none is found,
        // that control gets no behavior.
        CustomControl.CustomEntry entry = txtMTCN.FindByName<CustomControl.CustomEntry>("customText");
        if (entry != null)
        {
            entry.Behaviors.Add(new Behaviors.EmptyEntryBehaviorNew());
        }
        entry = txtReceiverFirstName.FindByName<CustomControl.CustomEntry>("customText");
        if (entry != null)
        {
            entry.Behaviors.Add(new Behaviors.EmptyEntryBehaviorNew());
        }
        entry = txtReceiverLastName.FindByName<CustomControl.CustomEntry>("customText");
        if (entry != null)
        {
            entry.Behaviors.Add(new Behaviors.EmptyEntryBehaviorNew());
        }
    }
    /// <summary>
    /// textcontrol validation check
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void txtControl_textChanged(object? sender, EventArgs e)
    {
        // The button state is recomputed from all three fields on every change, not just from the
        // field that changed.
        vm.IsButtonEnable = ValidateForm();
    }

    /// <summary>
    /// Form Validation
    /// </summary>
    /// <returns></returns>
    private bool ValidateForm()
    {
        //MTCN
        vm.MTCN.IsNotValid = string.IsNullOrWhiteSpace(vm.MTCN.Value);
        //ReceiverFirstName
        vm.ReceiverFirstName.IsNotValid = string.IsNullOrWhiteSpace(vm.ReceiverFirstName.Value); ;
        //ReceiverLastName
        vm.ReceiverLastName.IsNotValid = string.IsNullOrWhiteSpace(vm.ReceiverLastName.Value);

        // For example, MTCN "123", first name "Ann" and last name "  " mark the last name invalid,
        // so this returns false and the button stays disabled.
        return !vm.MTCN.IsNotValid && !vm.ReceiverFirstName.IsNotValid && !vm.ReceiverLastName.IsNotValid;

    }
    /// <summary>
    /// Continue Button Click
    /// </summary>
    private async void Button_Clicked(object sender, EventArgs e)
    {
        // The enable flag is checked again here, so a click while the form is invalid does
        // nothing.
        if(vm.IsButtonEnable)
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(Shared.Resources.DraraRiaResx.loading_msg);

            // The request is a one-element collection holding a dictionary of numeric field keys.
            // Per the comments below, key 1017 with value 62 selects the enquiry service.
            var requestDictionary = new ObservableCollection<Dictionary<string, string>>();
            var dic = new Dictionary<string, string>();
            dic.Add("1017", "62");                                                      //key as Service id and value as 62 (Perform Western Union Transaction Enquiry service id)          
            dic.Add("2230", vm.MTCN.Value);                                             //key as Receive MTCN  and value as Text in MTCN
            dic.Add("1489", vm.ReceiverFirstName.Value);                                //key as Receiver First Name  and value as Text in Receive First Name
            dic.Add("1490", vm.ReceiverLastName.Value);                                 //key as Receiver Last Name  and value as Text in Receiver Last Name        
            requestDictionary.Add(dic);
            // The awaited response list is handed straight to the result handler, which hides the
            // loader.
            NativeMBPerformWesternUnionTransactionEnquiryResult(await AppUtility.WebServiceManager.NativeMBPerformWesternUnionTransactionEnquiryAsync(requestDictionary));
        }
    }
    public void NativeMBPerformWesternUnionTransactionEnquiryResult(IList<Shared.BFDictionary<string, string>> rlist)
    {
        IList<Shared.BFDictionary<string, string>> responseList = rlist;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // On the success path, the first record whose "1017" value is "128" is passed to
        // "Completion" under key "2". If no record matches, the page stays put with the loader
        // hidden.
        if (!vm.HasException(responseList))
        {
            //Response is succesful and continue to successfull page
            if (responseList.Any(x => x["1017"].Equals("128")))  //1017 is succeful message service id present validation equal with given value
            {
                //Successful Response - "128"
                var emadb = responseList.First(x => x["1017"].Equals("128"));
                //Navigate To Completion page
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var param = new Dictionary<string, object>
                        {
                            { "2", emadb},
                        };
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("Completion", param);
                    });
                });

            }
        }
        //check if null or exception message
        if (vm.HasException(responseList))
        {
            // The error path shows the exception through the shared utility with this page and two
            // empty strings. It then re-derives the button state from the current field values and
            // hides the loader.
            Utility.CheckForException(responseList, this, "", "");
            vm.IsButtonEnable = ValidateForm();
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
    }

    /// <summary>
    /// hide keyboard
    /// </summary>
    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // The keyboard is dismissed on a tap only on iOS.
        if (DeviceInfo.Current.Platform == DevicePlatform.iOS)
            AppUtility.AppImpl.HideKeyboard();
    }
}
