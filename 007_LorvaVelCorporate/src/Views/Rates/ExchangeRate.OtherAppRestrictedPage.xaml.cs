/*
 * Sets up the exchange-rate page around its injected view model, hides the tab bar and builds the
 * grid rows in code. The view model gets this page as its Content and as the view of its
 * restricted control, and data loading starts once the page has loaded.
 */
using System.Text.Json;
using LorvaVel.Corporate.Base;
using LorvaVel.Corporate.Common.Constants;
using LorvaVel.Corporate.Models.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.ViewsFP;
using LorvaVel.ViewsAD;
using LorvaVel.Corporate.Utilities;
using LorvaVel.Corporate.Models.Rates;
using LorvaVel.Corporate.ViewModel.Rates;

namespace LorvaVel.Corporate.Views.Rates;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ExchangeRate : ContentPage, IQueryAttributable
{
    public ExchangeRate(ExchangeRateViewModel exchangeRateViewModel)
    {
        // Must run first, because the later steps use headerGrid, servicesGrid, tableGrid and
        // heightLbl from the XAML.
        InitializeComponent();
        Shell.SetTabBarIsVisible(this, false);
        BindingContext = exchangeRateViewModel;
        exchangeRateViewModel.Content = this;
        exchangeRateViewModel.RestrictedControlViewModel.View = this;
        this.BaseModel = exchangeRateViewModel;
        this.Loaded += ExchangeRate_Loaded;
        InitialGridSetup();
        // A State of 2 gives a 150-unit label, and any other state gives 100.
        heightLbl.HeightRequest = exchangeRateViewModel.State == 2 ? 150 : 100;

    }

    private void ExchangeRate_Loaded(object sender, EventArgs e)
    {
        (BindingContext as ExchangeRateViewModel).SetExchangeData();
    }

    public async void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The query must hold the OP_CODE key, or the indexer throws; a value that isn't a string
        // is passed on as null.
        await (BindingContext as ExchangeRateViewModel).OnPageNaviagtion(query[Constants.OP_CODE] as string);
    }


    void InitialGridSetup()
    {
        headerGrid.ClearDynamicRowDefinitions();
        headerGrid.AddDynamicRowDefinitions([.. Enumerable.Repeat("55", 1)]);

        servicesGrid.ClearDynamicRowDefinitions();
        servicesGrid.AddDynamicRowDefinitions([.. Enumerable.Repeat("0.1*", 11)]);

        tableGrid.ClearDynamicRowDefinitions();
        tableGrid.AddDynamicRowDefinitions([.. Enumerable.Repeat("0.05*", 40)]);


        // Each table row from 1 to 39 gets a transparent BoxView, and row 0 gets none.
        for (int i = 1; i < 40; i++)
        {
            tableGrid.AddSubview(new BoxView()
            {
                Color = Colors.Transparent
            }, 0, 10, i, i + 1);
        }
        tableGrid.ForceLayoutComp();
    }
}
