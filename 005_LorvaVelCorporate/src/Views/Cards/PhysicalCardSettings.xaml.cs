/**
 * @file physical_card_settings.cs
 * Implementation of the @c physical_card_settings class.
 */
using LorvaVel.Corporate.ViewModel.Cards;

namespace LorvaVel.Corporate.Views.Cards;
/*
|--------------------------------------------------------------------------
| Cards/PhysicalCardSettings.xaml.cs
|--------------------------------------------------------------------------
|
| This view, PhysicalCardSettings, coordinates the actions and display of the
| corresponding viewmodel, PhysicalCardsViewModel.
*/


public partial class PhysicalCardSettings : ContentPage, IQueryAttributable
{
    /**
     * @brief Constructor of object.
     */
    public PhysicalCardSettings()
    {
        // Builds the controls declared in the XAML and assigns their named fields; it must run
        // first, because BackButton is null until then.
        InitializeComponent();

        // The back button image is set from code rather than XAML.
        this.BackButton.Source = ReusableButtonClass.GetButtonImageFile();


    }

    /// <summary>
    /// The card chosen on PhysicalCard: its view model ("viewmodel", the settings it holds) and
    /// whether it is the physical card ("202"); only that card's settings show.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue("viewmodel", out var cards) && cards is PhysicalCardsViewModel vm)
        {
            BindingContext = vm;
        }
        var isPhysicalCard = query.TryGetValue("202", out var physical) && physical is true;
        stackPhysicalCardSettings.IsVisible = isPhysicalCard;
        stackVirtualCardSettings.IsVisible = !isPhysicalCard;
    }
}
