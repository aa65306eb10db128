/*
 * A MAUI page for a Bakong transfer that displays a VMBakongTransferBank view model. The
 * view-model constructor loads the XAML, links the view model back to this page and binds it. On
 * Shell navigation, ApplyQueryAttributes copies typed query values into the view model and calls
 * InitializeUIElement, but only until the view model's IsLoadedFirstTime flag is set. Every
 * navigation call then resets the status bar colour.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System;
using System.Collections;
using System.Collections.Generic;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.ApplicationModel;
using LorvaVel.Corporate.ViewModel.Transfer.BakongTransfer;
using System.Linq.Expressions;

namespace LorvaVel.Corporate.Views.Transfer.BakongTransfer;

[global::Microsoft.Maui.Controls.Xaml.XamlCompilation(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
public partial class BakongTransfer : ContentPage, IQueryAttributable
{
    public bool IsFormDisappearing { get; set; }

    string paymentType = string.Empty;
    string domesticPaymentTransferType = string.Empty;

    BFDictionary<string, string> BakongBenefDetails = new BFDictionary<string, string>();
    Dictionary<string, string> configDB = new Dictionary<string, string>();
    string baseCurrency = string.Empty;
    bool isContinueClicked;
    string TemplateName = string.Empty;
    string tempName = string.Empty;
    string destinationBankName = string.Empty;
    string BankLogo = string.Empty;
    BFDictionary<string, string> paymentMap;
    string paymentTypeD = string.Empty;
    string favType = string.Empty;
    bool feeIndicator = false;
    string AdhocInstructionId = string.Empty;
    string destinationSwiftBIC = string.Empty;
    internal bool _isInitialised;
    internal VMBakongTransferBank _vm;
    internal bool isCommissionBeingRetrieved;
    internal bool isAmountBeingEdited;
    internal bool isBeneficiaryValidated = false;
    internal int counterValidateForm = 0;
    /// <summary>
    /// Creates the page without loading XAML or assigning a view model.
    /// </summary>
    public BakongTransfer()
    {
    }

    public BakongTransfer(VMBakongTransferBank vm)
    {
        InitializeComponent();

        _vm = vm;

        _vm.RemoveSafeAreaInset(this);
        // Gives the view model a reference back to this page.
        _vm.ContentPage = this;
        BindingContext = _vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!_vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // Each key is copied only if it is present and holds the expected type; otherwise
                // the view model property keeps its current value.
                if (query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
                { _vm.ParsedResponse = query["2"] as IList<BFDictionary<string, string>>; }

                if (query.ContainsKey("23") && query["23"] is string)
                { _vm.TemplatesName = query["23"] as string; }

                if (query.ContainsKey("21") && query["21"] is string)
                { _vm.FavType = query["21"] as string; }

                if (query.ContainsKey("20") && query["20"] is IList<FavoriteListModel>)
                { _vm.FavList = query["20"] as IList<FavoriteListModel>; }

                // The value is already known to be a bool here, so the conversion just unboxes it.
                if (query.ContainsKey("30") && query["30"] is bool)
                { _vm.IsFromFavorite = Convert.ToBoolean(query["30"]); }

                if (query.ContainsKey("138") && query["138"] is BFDictionary<string, string>)
                { _vm.TransBundle = query["138"] as BFDictionary<string, string>; }

                if (query.ContainsKey("27") && query["27"] is DomesticPaymentDestModel)
                { _vm.DestList = query["27"] as DomesticPaymentDestModel; }

            }

            InitializeUIElement();
            // Set after initialisation so that later navigations skip parsing and UI setup. If
            // InitializeUIElement throws, the flag stays false and the next call retries.
            _vm.IsLoadedFirstTime = true;
        }

        // Sits outside the first-load guard, so it runs on every navigation.
        RestoreOriginalStatusBarColor();
    }

    void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Throws if the resource key is missing or is not a Color. The empty catch then leaves
            // the status bar unchanged.
            statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }
}
