/*
 * Shows an overdraft account's figures by copying values from a string dictionary, passed as a
 * navigation query parameter, into the view model. On the first visit, ApplyQueryAttributes takes
 * the dictionary and fills the view model. OnNavigatedTo then sets IsLoadedFirstTime, so later
 * query applications skip the refill and only reset the status bar color.
 */
namespace LorvaVel.Corporate.OverDraftAccount;

using static LorvaVel.Shared.AppUtility;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Shared;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls.Xaml;
using System.Collections.Generic;
using System.Resources;


[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OverdraftAccountView : ContentPage, IQueryAttributable
{
	OverdraftAccountViewModel vm;
	/// <summary>
	/// Starts empty and is replaced only when the query holds a value of this exact type under key
	/// "122".
	/// </summary>
	BFDictionary<string, string> ema = new BFDictionary<string, string>();
	public OverdraftAccountView(OverdraftAccountViewModel _vm)
	{
		InitializeComponent();

		vm = _vm;
		vm.RemoveSafeAreaInset(this);
		vm.ContentPage = this;
		BindingContext = vm;
	}

	public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
		if (vm.IsLoadedFirstTime == false)
		{
			// If the key is missing or holds another type, ema keeps its previous value and
			// InitializeUIElement still runs with it.
			if (query != null && query.ContainsKey("122") && query["122"] is BFDictionary<string, string>)
			{
				this.ema = query["122"] as BFDictionary<string, string>;
			}

			InitializeUIElement();
		}

		RestoreOriginalStatusBarColor();
	}

	protected override void OnNavigatedTo(NavigatedToEventArgs args)
	{
		base.OnNavigatedTo(args);

		if (vm.IsLoadedFirstTime == false)
		{
			vm.IsLoadedFirstTime = true;
			AppUtility.BankflexUtilityImpl.HideLoader();
		}
	}

	private void RestoreOriginalStatusBarColor()
	{
		try
		{
		  // A missing dictionary or key, or a value that is not a Color, throws here, and the
		  // status bar keeps its current color.
		  var primaryColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
			this.statusBar.StatusBarColor = primaryColor;
		}
		catch
		{
			// Handle errors gracefully if resources are missing
		}
	}
	public void InitializeUIElement()
	{
		if(ema is not null)
		{
			vm.IsVisible = !"BFBBF".Equals(AppUtility.FinancialInstitutionId);
			// Each amount is formatted with the value under "1043" as the second argument.
			vm.OverdraftLimit = AppUtility.ConvertAmountToCurrencySpecific(ema["1338"], ema["1043"]);
			vm.Utilzation = AppUtility.ConvertAmountToCurrencySpecific(ema["2454"], ema["1043"]);
			vm.AccruedInterest = AppUtility.ConvertAmountToCurrencySpecific(ema["2455"], ema["1043"]);
			vm.ExcessAmount = AppUtility.ConvertAmountToCurrencySpecific(ema["2456"], ema["1043"]);
			vm.ExpiryDate = ema["1710"] ;
			vm.interestrate = ema["1290"];
			vm.CommitmentFees = ema["2453"];
			vm.AccountName = ema["1435"];
			vm.AccountNumber = ema["1031"];

		}
	}

	private void Button_Clicked(object sender, EventArgs e)
	{
	}

	private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
	{

	}
}
