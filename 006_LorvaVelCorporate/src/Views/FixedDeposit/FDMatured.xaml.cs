/*
 * Shows the details of a matured fixed deposit. Navigation parameters arrive through
 * ApplyQueryAttributes, which stores a result string, a product name and a string dictionary of
 * deposit fields, sets the header, and then calls InitializeUIElement to copy those fields into
 * the view model. The view model's IsLoadedFirstTime flag gates that setup. Once OnNavigatedTo has
 * set the flag, later query deliveries skip reinitialisation and only reset the status bar colour.
 */
using CommunityToolkit.Maui.Behaviors;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using Microsoft.Maui.Controls;
using LorvaVel.Shared;
using static LorvaVel.Shared.AppUtility;

namespace LorvaVel.Corporate.Views.FixedDeposit;

public partial class FDMatured : ContentPage, IQueryAttributable

{
    #region Members

    /// <summary>
    /// Created in the constructor and used as the binding context; its IsLoadedFirstTime flag is
    /// shared state between navigation and query handling.
    /// </summary>
    FDMaturedViewModel vm;

    /// <summary>
    /// Starts empty and is replaced only when the query carries a BFDictionary under key "122".
    /// </summary>
    BFDictionary<string, string> modelData = new BFDictionary<string, string>();

    string productName = string.Empty ;

    string res = string.Empty;

    #endregion Members

    #region Constructor

    public FDMatured()
    {
        InitializeComponent();

        vm = new FDMaturedViewModel();

        // Removing Space Buttom Of Iphone
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;

        BindingContext = vm;



    }

    #endregion Constructor

    #region Overrided Methods

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        // The flag flips here, so later navigations to the same page neither hide the loader again
        // nor let ApplyQueryAttributes rerun setup.
        if (vm.IsLoadedFirstTime == false)
        {
            vm.IsLoadedFirstTime = true;
           
            DrarariaUtilityImpl.HideLoader();

        }
    }


    void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Any failure, such as a missing Colors dictionary, a missing key or a non-Color
            // value, is swallowed and the current colour stays.
            statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
           
        }
    }

    /// <summary>
    /// To Initialize UI Element 
    /// </summary>
    public void InitializeUIElement()
    {
        // A non-empty result string disables the navigation action, while an empty one, the
        // default, routes it to GoToHome.
        if (!string.IsNullOrEmpty(res))
        {
            vm.NavigationAction = vm.doNothing;
        }
        else
        {
            vm.NavigationAction = vm.GoToHome;
        }

        if (modelData is not null)
        {
            // Each view model property is filled from the dictionary entry whose key matches the
            // property name.
            vm.Amount = modelData["Amount"];
            vm.WithHTax = modelData["WithHTax"];
            vm.TotalATax = modelData["TotalATax"];
            vm.DepositFrom = modelData["DepositFrom"];
            vm.DepositTerm = modelData["DepositTerm"];
            vm.IntRate = modelData["IntRate"];
            vm.MaturityOpt = modelData["MaturityOpt"];
            vm.IntAfterTax = modelData["IntAfterTax"];
            vm.MatureAmount = modelData["MatureAmount"];
            vm.MatureDate = modelData["MatureDate"];
            vm.DepositDate = modelData["DepositDate"];
            vm.CustomerName = modelData["CustomerName"];
        }
        // The null-conditional call skips hiding the progress bar when no utility instance exists.
        DrarariaUtilityImpl?.HideProgressBarAfterDelay();
    }

    /// <summary>
    /// To Handing on Screen Appearing
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    /// <summary>
    /// To Handling On Screen Disappearing
    /// </summary>
    protected override void OnDisappearing()
    {
       
    }

    void option_Tapped(object sender, System.EventArgs e)
    {

    }

    #endregion Overrided Methods

    #region Handling Navigation Data


    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (vm.IsLoadedFirstTime == false)
        {
            if (query is not null)
            {
                // Each value is taken only when its key is present and holds the expected type, so
                // absent or mistyped entries keep the field's previous value.
                if (query.ContainsKey("120") && query["120"] is string)
                

                    res = query["120"] as string;

                if (query.ContainsKey("121") && query["121"] is string)


                    productName = query["121"] as string;

                if (query.ContainsKey("122") && query["122"] is LorvaVel.Shared.BFDictionary<string, string>)


                    modelData = query["122"] as BFDictionary<string, string>;

                // With no product name, for example an empty or whitespace "121" entry, the header
                // falls back to the fixed deposit details label.
                vm.HeaderText = string.IsNullOrWhiteSpace(productName) == true ? LorvaVel.Shared.Resources.DraraRiaResx.label_fixed_deposit_dtls : productName;


            }
            InitializeUIElement();
        }

        
        // Runs on every query delivery, even when first-load setup is skipped.
        RestoreOriginalStatusBarColor();

    }

    #endregion Handling Navigation Data
}
