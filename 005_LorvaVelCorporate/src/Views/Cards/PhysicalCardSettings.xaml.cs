/**
 * @file physical_card_settings.cs
 * Implementation of the @c physical_card_settings class.
 */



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

    // The page takes no navigation parameters.
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
    }
}
