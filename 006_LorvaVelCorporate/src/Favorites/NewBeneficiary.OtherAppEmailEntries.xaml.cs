/*
 * Shell page that binds a NewBeneficiaryViewModel, creating one when the binding context holds
 * none. On each arrival it sets the model's transaction type to Biller and calls NavigatedTo. Four
 * email-related entries raise UnFocusEntry, and all of them route through UnFocusEntry, which runs
 * the BddBeneficiarty CIF and account unfocus steps and then waits 200 ms before dropping focus.
 * Query attributes that carry a Beneficiary under BENEFICIARY_KEY copy its favourite-app type into
 * the view model while a loader popup is shown.
 */
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Utilities;
using DraraRiaMobileApp.Corporate.Utilities;
using DraraRiaMobileApp.Utilities;
using CommunityToolkit.Maui.Core.Extensions;

namespace LorvaVel.Corporate.Favorites;

public partial class NewBeneficiary : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Cached view model, reassigned from the binding context on every navigation.
    /// </summary>
    private NewBeneficiaryViewModel? model;
    public NewBeneficiary()
    {
        InitializeComponent();
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        // Read again because the binding context may have been replaced since OnNavigatedTo.
        model = this.BindingContext as NewBeneficiaryViewModel;
        model?.Logic?.GetCurrentTransactionFavouriteApp();

        base.OnNavigatedFrom(args);
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        model = this.BindingContext as NewBeneficiaryViewModel;

        if (model is not null)
        {
            model.TransactionFavouriteAppType = DraraRiaEnum.TransactionType.Biller;

            model.NavigatedTo();

            Shell.SetNavBarIsVisible(this, true);
        }
        else
        {
            model = new NewBeneficiaryViewModel();

            this.BindingContext = model;

            model.TransactionFavouriteAppType = DraraRiaEnum.TransactionType.Biller;

            model.NavigatedTo();
            Shell.SetNavBarIsVisible(this, true);
        }

        // Removing each handler before adding it keeps it attached only once, since this code runs
        // on every visit to the page.
        CIFEmailAddressEntry.UnFocusEntry -= CIFEmailAddressEntry_UnFocusEntry;
        CIFEmailAddressEntry.UnFocusEntry += CIFEmailAddressEntry_UnFocusEntry;
        EmailAccountEntry.UnFocusEntry -= EmailAccountEntry_UnFocusEntry;
        EmailAccountEntry.UnFocusEntry += EmailAccountEntry_UnFocusEntry;
        EmailGuideBookEntry.UnFocusEntry -= EmailGuideBookEntry_UnFocusEntry;
        EmailGuideBookEntry.UnFocusEntry += EmailGuideBookEntry_UnFocusEntry;
        EmailCIFEntry.UnFocusEntry -= EmailCIFEntry_UnFocusEntry;
        EmailCIFEntry.UnFocusEntry += EmailCIFEntry_UnFocusEntry;

        base.OnNavigatedTo(args);
    }

    /// <summary>
    /// Does nothing unless the entry currently has focus, so the view model steps run while the
    /// entry still holds focus and before Unfocus is called.
    /// </summary>
    public async void UnFocusEntry(MaterialEntry? materialEntry)
    {
        if (materialEntry is not null)
        {
            if (materialEntry.IsFocused)
            {
                // MaterialEntry_Unfocused never reads its event args, so null is passed.
                MaterialEntry_Unfocused(materialEntry, null!);
                await Task.Delay(millisecondsDelay: 200);
                materialEntry.Unfocus();
            }
        }
    }

    private void MaterialEntry_Unfocused(object sender, FocusEventArgs e)
    {
        // Acts only when the entry's binding context is this view model type, and the CIF step
        // always runs before the account step.
        if ((sender as MaterialEntry)!.BindingContext is NewBeneficiaryViewModel model)
        {
            BddBeneficiarty.UnFocusCIFEntry(model);

            BddBeneficiarty.UnFocusAccountEntry(model);
        }
    }

    private void CIFEmailAddressEntry_UnFocusEntry(object? sender, EventArgs e)
    {
        if (sender is MaterialEntry entry)
        {
            UnFocusEntry(entry);
        }
    }

    private void EmailAccountEntry_UnFocusEntry(object? sender, EventArgs e)
    {
        if (sender is MaterialEntry entry)
        {
            UnFocusEntry(entry);
        }
    }
    private void EmailGuideBookEntry_UnFocusEntry(object? sender, EventArgs e)
    {
        if (sender is MaterialEntry entry)
        {
            UnFocusEntry(entry);
        }
    }

    private void EmailCIFEntry_UnFocusEntry(object? sender, EventArgs e)
    {
        if (sender is MaterialEntry entry)
        {
            UnFocusEntry(entry);
        }
    }

    async void IQueryAttributable.ApplyQueryAttributes(IDictionary<string, object> query)
    {
        PopUpLoader.Instance.ShowPopUpLoader();

        // Any other query, including an empty one, only shows and then hides the loader.
        if (query.Count > 0 && query.TryGetValue(Constants.BENEFICIARY_KEY, out object? value) && value is not null && value is Beneficiary transaction)
        {
            await Task.Delay(300);

            // Creates and binds a view model here when none is bound yet.
            if (this.BindingContext is not NewBeneficiaryViewModel model)
            {
                model = new NewBeneficiaryViewModel();

                this.BindingContext = model;
            }

            model.SetTransactionFavouriteAppType(transaction.TransactionFavouriteAppType);
        }

        // Reached on both paths, so the loader is hidden whether or not a beneficiary was found.
        PopUpLoader.Instance.HidePopUpLoader();
    }
}
