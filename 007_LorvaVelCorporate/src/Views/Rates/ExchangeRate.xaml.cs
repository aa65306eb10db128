/*
 * Shows exchange rates taken from a parsed response that arrives as a navigation query value. The
 * page shares a single view model, whose IsLoadedFirstTime flag limits the query parsing and list
 * building to the first load. ApplyQueryAttributes stores the response and fills the list, but
 * only OnNavigatedTo sets the flag, so every query that arrives before the first navigation
 * rebuilds the list.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Rates;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using Com.DraraRia.Common.Utils;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.Views.Rates
{

	public partial class ExchangeRate : ContentPage, IQueryAttributable
	{
		ExchangeRateViewModel vm;

		public ExchangeRate(ExchangeRateViewModel _vm)
		{
			InitializeComponent();

			vm = _vm;
			vm.RemoveSafeAreaInset(this);

			vm.ContentPage = this;

			BindingContext = vm;
		}

		public void ApplyQueryAttributes(IDictionary<string, object> query)
		{
			if (!vm.IsLoadedFirstTime)
			{
				// The response is replaced only when key "5" holds this list type; otherwise the
				// earlier ParsedResponse is kept and the list is still built from it.
				if (query != null && query.ContainsKey("5") && query["5"] is IList<BFDictionary<string, string>>)
				{
					vm.ParsedResponse = query["5"] as IList<BFDictionary<string, string>>;
				}
				InitializeUIElement();
			}
			// This runs on every query, including those after the first load.
			RestoreOriginalStatusBarColor();
		}

	
		protected override void OnNavigatedTo(NavigatedToEventArgs args)
		{
			base.OnNavigatedTo(args);
			if (!vm.IsLoadedFirstTime)
			{
				vm.IsLoadedFirstTime = true;
				AppUtility.BankflexUtilityImpl.HideLoader("D:\\N\\Northbay\\PBr1\\App001\\CMaui\\Bank-SeldaVel.ViewsQZ\\Rates\\ExchangeRate.xaml.cs", nameof(OnNavigatedTo), 52);
			}
		}


		private void RestoreOriginalStatusBarColor()
		{
			try
			{
				// A missing "Colors" dictionary or "lipstick" key, or a value that is not a Color,
				// is swallowed so the page keeps working.
				statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
			}
			catch { }
		}

		public void InitializeUIElement()
		{
			List<ExchangeRates> rates = new List<ExchangeRates>();
			ObservableCollection<ExchangeRates> ratesCollection = new ObservableCollection<ExchangeRates>();
			// If this check fails, rates stays empty and the list is bound to an empty collection.
			if (Utility.CheckForException(vm.ParsedResponse, this))
			{
				if (vm.ParsedResponse.Any(x => "46".Equals(x["1017"])))
				{
					int i = 0;
					foreach (Dictionary<string, string> currency in vm.ParsedResponse.Where(x => "46".Equals(x["1017"])))
					{
						// The order number starts at 1 and follows the response order of the "46"
						// rows only.
						i++;
						rates.Add(new ExchangeRates { Buy = currency["2517"], Sell = currency[DeviceConstants.SELL_RATE_DISPLAY_DASHBOARD], Currency = currency["1043"], order = i});
					}
				}
				if (vm.ParsedResponse.Any(x => "62".Equals(x["1017"])))
				{
					// Each matching row overwrites the date, so the last "62" row wins.
					foreach (Dictionary<string, string> currency in vm.ParsedResponse.Where(x => "62".Equals(x["1017"])))
					{
						vm.Amount = BankFlexResx.label_currency;
						vm.LastUpdatedDate = currency["1046"];
					}
				}
			}
			AppUtility.BankflexUtilityImpl?.HideLoader("D:\\N\\Northbay\\PBr1\\App001\\CMaui\\Bank-SeldaVel.ViewsQZ\\Rates\\ExchangeRate.xaml.cs", nameof(InitializeUIElement), 120);
			ratesCollection = new ObservableCollection<ExchangeRates>(rates);
			IntRate.ItemsSource = ratesCollection;
		}


		protected override void OnAppearing()
		{
			base.OnAppearing();
		}

		private string FormatAmount(string rate)
		{
			int temp = 0;
			int.TryParse((AppUtility.TryCastToDouble(rate) * 10000).ToString(System.Globalization.CultureInfo.InvariantCulture), out temp);
			// For example, "1.5" gives 15000, which parses and matches, so the text is returned
			// as-is. "1.23456" gives 12345.6, which fails to parse, leaving temp 0, so the value
			// is returned as "1.2346".
			if (temp != AppUtility.TryCastToDouble(rate) * 10000)
				return string.Format("{0:N4}", AppUtility.TryCastToDouble(rate));
			else
				return rate;
		}

		private void ProcessBackPress()
		{
			Navigation.PopAsync();
		}
	}
}
