/*
 * Shows a sortable list of fixed deposit interest rates, each row holding a term, a currency and a
 * rate. The view model is injected through the constructor. Navigation query data fills its
 * ParsedResponse, and InitializeUIElement turns those rows into the bound collection. The view
 * model's IsLoadedFirstTime flag, set in OnNavigatedTo, limits that setup to the first arrival.
 * Tapping one of three header buttons highlights it in red, resets the other two and re-sorts the
 * rows by that column.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.ViewModel.Rates;
using LorvaVel.Shared;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Graphics;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;

namespace LorvaVel.Corporate.Views.Rates;

public partial class FixedDepositInterestRate : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Shared with the XAML bindings; holds the parsed rows and the first-load flag.
    /// </summary>
    FixedDepositInterestRateViewModel vm;
    /// <summary>
    /// Rows currently shown; each header tap replaces it with a freshly sorted collection rather
    /// than sorting it in place.
    /// </summary>
    ObservableCollection<InterestRates> interestRates;

    public FixedDepositInterestRate(FixedDepositInterestRateViewModel _vm)
    {
        // Runs first so the named XAML elements exist before the view model and bindings touch the
        // page.
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        // Gives the view model a reference back to this page.
        vm.ContentPage = this;
        this.BindingContext = vm;

    }

    /// <summary>
    /// Recieving Parameter
    /// </summary>
    /// <param name="query"> recieveing query</param>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The flag is only set in OnNavigatedTo, so query data and UI setup are applied on the
        // first arrival only; later calls only restore the status bar colour and hide the loader.
        if (!vm.IsLoadedFirstTime)
        {
            // Rows are taken only when key "5" (PushOpenFixedDepositInterestRate's) holds an
            // IList<BFDictionary<string, string>>; otherwise ParsedResponse keeps whatever value it already had.
            if (query != null && query.ContainsKey("5") && query["5"] is IList<BFDictionary<string, string>>)
            {
                vm.ParsedResponse = query["5"] as IList<BFDictionary<string, string>>;
            }

            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }
    #region "Events"

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }

    }
    /// <summary>
    /// Restore Original Status Bar Color
    /// </summary>
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing "Colors" dictionary, a missing key or a non-Color value is swallowed,
            // leaving the bar colour unchanged.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["white"];
        }
        catch
        { }
    }
    #endregion "Events"


    /// <summary>
    /// Method to Initialize the UI elements
    /// </summary>
    public void InitializeUIElement()
    {
        // Term starts as the highlighted column, in the same red that lbl_Tapped gives a selected
        // header.
        frameterm.Stroke = Color.FromHex("#FFEF3A36");
        termbtn.TextColor = Color.FromHex("#FFEF3A36");
        currencyBtn.TextColor = Colors.Black;
        intRateBtn.TextColor = Colors.Black;


        interestRates = new();

        // When the check returns false no rows are added, so the list binds empty.
        if (Utility.CheckForException(vm.ParsedResponse, this))
        {
            foreach (var item in vm.ParsedResponse)
            {
                // Each response row's fields under "1569", "1043" and "1290" fill Term, Currency
                // and InterestRate.
                interestRates.Add(new InterestRates { Term = item["1569"], Currency = item["1043"], InterestRate = item["1290"] });
            }
        }

        // Binding the list and hiding the loader are posted to the main thread.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            IntRate.ItemsSource = interestRates;
        });
        this.BindingContext = vm;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    private void ProcessBackNavigation()
    {
        vm.goBack();
    }

    private void lbl_Tapped(object sender, EventArgs e)
    {
        // The tap is ignored when ShouldBounce returns false for this button's Id.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }
        Button lbl = sender as Button;

        // The button's text, not its identity, picks the column, so each branch runs only if its
        // resource string matches the button label.
        if (lbl.Text == BankFlexResx.label_term)
        {
            frameterm.Stroke = Color.FromHex("#FFEF3A36");
            lbl.TextColor = Color.FromHex("#FFEF3A36");
            frameCurrency.Stroke = Colors.Transparent;
            currencyBtn.TextColor = Colors.Black;
            frameIntRate.Stroke = Colors.Transparent;
            intRateBtn.TextColor = Colors.Black;
            // Sorting starts from the order currently shown, and OrderBy is stable. For example,
            // two rows with the same term keep their earlier currency order after sorting by term.
            interestRates = new ObservableCollection<InterestRates>(interestRates.ToList().OrderBy(x => x.Term));


        }
        if (lbl.Text == BankFlexResx.label_currency)
        {
            frameCurrency.Stroke =  Color.FromHex("#FFEF3A36");
            lbl.TextColor = Color.FromHex("#FFEF3A36");
            frameterm.Stroke = Colors.Transparent;
            termbtn.TextColor = Colors.Black;
            frameIntRate.Stroke = Colors.Transparent;
            intRateBtn.TextColor = Colors.Black;
            interestRates = new ObservableCollection<InterestRates>(interestRates.OrderBy(x => x.Currency));

        }
        if (lbl.Text == BankFlexResx.label_interest_rate)
        {
            frameIntRate.Stroke =  Color.FromHex("#FFEF3A36");
            lbl.TextColor = Color.FromHex("#FFEF3A36");
            frameCurrency.Stroke = Colors.Transparent;
            termbtn.TextColor = Colors.Black;
            frameterm.Stroke = Colors.Transparent;
            currencyBtn.TextColor = Colors.Black;
            interestRates = new ObservableCollection<InterestRates>(interestRates.OrderBy(x => x.InterestRate));

        }

        // Clearing first makes the list release the old collection before it binds the newly built
        // one.
        IntRate.ItemsSource = null;
        IntRate.ItemsSource = interestRates;

    }

}
