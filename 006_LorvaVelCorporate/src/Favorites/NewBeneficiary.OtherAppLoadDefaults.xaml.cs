/*
 * Page that creates its own NewBeneficiaryViewModel as binding context. Each time the navigated-to
 * handler runs, it reloads the view model's defaults and sets the cancel button to Back when the
 * beneficiary list passes IsNotNullOrAny. Query parameters passed to the page are accepted but
 * ignored.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Common.Helpers;
using LorvaVel.Corporate.Resources.Strings;
using LorvaVel.Corporate.Views.Base;
using LorvaVel.Corporate.ViewModel.ManageBeneficiary;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.ManagePayment;
using LorvaVel.Corporate.Views.ManagePayment.SelfAccount;

namespace LorvaVel.Corporate.Favorites;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class NewBeneficiary : ContentPage, IQueryAttributable
{

#pragma warning disable CS8774 // Member must have a non-null value when exiting.
	public NewBeneficiary()
	{
		InitializeComponent();
		_viewModel = new NewBeneficiaryViewModel();
		BindingContext = _viewModel;
	}
#pragma warning restore CS8774 // Member must have a non-null value when exiting.

	protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
	{
		base.OnNavigatedFrom(args);
	}

	private void OnNavigatedTo(object sender, NavigatedToEventArgs e)
	{
		// Defaults are loaded first so the beneficiary check below reads the refreshed list.
		_viewModel.LoadDefaults();
		if (_viewModel.Beneficiaries.IsNotNullOrAny())
		{
			CancelButton.Text = AppStrings.Back;
		}

	}
	
	#region Implementation of IQueryAttributable
	/// <summary>
	/// The empty body discards any navigation query values.
	/// </summary>
	public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
	}
	#endregion
}
