/*
 * Builds the exchange-rate page from compiled XAML and accepts Shell navigation query parameters
 * through IQueryAttributable.
 */
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.Rates;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ExchangeRate: IQueryAttributable
{
    public ExchangeRate()
    {
        // Creates the XAML-declared controls; named elements stay null until this runs.
        InitializeComponent();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
    }
}
