/*
 * Validates a beneficiary held in the shared BeneficiaryViewViewModel.Instance before
 * confirmation. Without an email address, IsEmailNotEmpty is cleared for three seconds and then
 * restored; otherwise the page navigates to the confirmation route, passing the beneficiary along.
 */
using LorvaVel.Corporate.ViewModel.Favourite;
using System.Threading.Tasks;

namespace LorvaVel.Corporate.Favorites;

public partial class BeneficiaryView : ContentPage, IQueryAttributable
{
	public BeneficiaryView()
	{
		InitializeComponent();
	}

    private async void Submit_Beneficiary(object sender, EventArgs e)
    {
        try
        {
            // Built before the email check, but used only by the navigation branch.
            var parameters = new Dictionary<string, object>
            {
                { "beneficiaryItem", LorvaVel.Corporate.ViewModel.Favourite.BeneficiaryViewViewModel.Instance!.FirstBindingContext! }
            };

            if (string.IsNullOrEmpty((LorvaVel.Corporate.ViewModel.Favourite.BeneficiaryViewViewModel.Instance!.FirstBindingContext! as BeneficiaryDisplayFields)!.EmailAddress))
            {

                LorvaVel.Corporate.ViewModel.Favourite.BeneficiaryViewViewModel.Instance!.IsEmailNotEmpty = false;
                // nameof yields just "IsEmailNotEmpty", so the notification is raised on this page
                // under that name.
                OnPropertyChanged(nameof(LorvaVel.Corporate.ViewModel.Favourite.BeneficiaryViewViewModel.Instance!.IsEmailNotEmpty));

                // The flag stays false for 3000 ms, then resets with no further input.
                await Task.Delay(3000);

                LorvaVel.Corporate.ViewModel.Favourite.BeneficiaryViewViewModel.Instance!.IsEmailNotEmpty = true;
                OnPropertyChanged(nameof(LorvaVel.Corporate.ViewModel.Favourite.BeneficiaryViewViewModel.Instance!.IsEmailNotEmpty));

            }
            else
            {
                await MainThread.InvokeOnMainThreadAsync(async () =>
                {
                    // The route is the ConfirmSubmit_Beneficiaries type name; the target page
                    // receives the beneficiary under the "beneficiaryItem" key.
                    await Shell.Current.GoToAsync($"{nameof(ConfirmSubmit_Beneficiaries)}", true, parameters);
                });
            }


        }
        catch (Exception ex)
        {

        }
    }
}
