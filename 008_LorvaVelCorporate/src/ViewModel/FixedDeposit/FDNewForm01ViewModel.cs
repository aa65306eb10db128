/*
 * Backs a form for opening a fixed deposit. It holds bindable fields for the amount, the source
 * account, the term, the maturity option and the interest and tax figures, and each setter raises
 * a change notification. EntryTappedCommand sends a key string to ProcessKeyTapped, which finds
 * named controls on ContentPage and then either opens one of three popup dropdowns over a fresh
 * screen capture or focuses an entry, with ResetPopups hiding the popups again. Picking an item in
 * a dropdown rebuilds that dropdown's list so only the chosen item is marked visible, which also
 * recomputes the list height, and then copies the choice into the matching field. A term choice is
 * parsed for a rate and a tenure, and a source-account choice sets the currency, the account
 * number and the decimal places.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Common;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;

namespace LorvaVel.Corporate.ViewModel.FixedDeposit;

public class FDNewForm01ViewModel : ViewModelBase
{
	public List<BFDictionary<string, string>> AllAccountList = new List<BFDictionary<string, string>>();
	public List<BFDictionary<string, string>> allAccountDict = new List<BFDictionary<string, string>>();

	private bool _IsDetailsShow = true;
	private string _strwithHTax = string.Empty;
	private string _strCurrency = string.Empty; 
	private string _strtotalATax = string.Empty;
	private string _strintAmount = string.Empty;

	private PropertyBase _amount = new PropertyBase();
	private PropertyBase _accountHolderName = new PropertyBase();
	private PropertyBase _promoCode = new PropertyBase();
	private PropertyBase _depositDate = new PropertyBase();
	private PropertyBase _matureDate = new PropertyBase();
	private PropertyBase _withHTax = new PropertyBase();
	private PropertyBase _totalATax = new PropertyBase();
	private PropertyBase _intAmount = new PropertyBase();
	private PropertyBase _intRate = new PropertyBase();
	private PropertyBase _intAfterTax = new PropertyBase();
	private PropertyBase _matureAmount = new PropertyBase();
	private string _tenure, _intrestApplied, _hash;
	private decimal _minBal;
	private double _selectedRate;
	private string _displayBonusRate;
	private double _bonusRate;
	private string _fees, _intAmountToDisplay, _totalAmountToDisplay, _TenureToDisplay, _vatApplied, _MaturityDays,_TotalAmount, _WithholdingTax;

	private decimal _maxBal;
	private List<BFDictionary<string, string>> _maturityOption = new List<BFDictionary<string, string>>();
	private bool _promoEnable;
	private bool _isAmount;
	private bool _IsFieldLabelVisible;
	public ICommand EntryTappedCommand { get; private set; }
	private bool _isPromoCode;
	private bool _IsPopUpDropDownOpen;
	private bool _IsDepositPopUpOpen;
	private bool _IsMaturityPopUpOpen;
	private bool _isPurposeOfTransfer;
	private string _taxRate;
	private double _maturityOptionHeight;
	private double _DepositTermDropdownHeight;
	private double _MaturityDropdownHeight;
	private List<string> _depositTerms = new List<string>();
	private PropertyBase _maturityOpt = new PropertyBase();
	private ObservableCollection<PopupDropDownModel> _maturityItemsSource = new ObservableCollection<PopupDropDownModel>();
	private int _maturityOptPoistion;
	private PopupDropDownModel _maturityItemSelected = new PopupDropDownModel();
	private PropertyBase _depositTerm = new PropertyBase();
	private ObservableCollection<PopupDropDownModel> _depositTermItemsSource = new ObservableCollection<PopupDropDownModel>();
	private PopupDropDownModel _depositTermItemSelected = new PopupDropDownModel();
	private PropertyBase _DepositFrom = new PropertyBase();
	private ObservableCollection<PopupDropDownModel> _depositItemsSource = new ObservableCollection<PopupDropDownModel>();
	private PopupDropDownModel _depositItemSelected = new PopupDropDownModel();
	private PropertyBase _AccntNumberFrom = new PropertyBase();
	private PropertyBase _TransferCurrency = new PropertyBase();
	private bool _IsAgreementChecked;
	private BFDictionary<string, string> _paymentMap;

	/// <summary>
	/// Sets the header text, the navigation colours and the promo-code validation message, then
	/// binds EntryTappedCommand to ProcessKeyTapped so a view passes a control key as the command
	/// parameter.
	/// </summary>
	public FDNewForm01ViewModel()
	{
		HeaderText = BankFlexResx.open_fixed_deposit;
		NavigationCircleOutlineColor = "#FFD9D9D9";
		NavigationTextColor = "#ffffff";
		NavigationBackgroundColor = "#0a3b7d";
		PromoCode.ValidationMessage = BankFlexResx.promo_code_validation;
		EntryTappedCommand = new Command<string>(ProcessKeyTapped);
	}

	/// <summary>
	/// Forwards to the shared Bankflex alert, passing the page and the blur flag. As an async void
	/// method it cannot be awaited by callers, so they continue before the alert is dismissed.
	/// </summary>
	public async void ShowPopUp(string headertest, string contenttext, string buttontext, bool blur = false)
	{
		await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(headertest, contenttext, buttontext, null, null, blur, true, ContentPage, "1664");
	}

	/// <summary>
	/// Each key is the name of a control on ContentPage, so renaming a control in the view means
	/// changing the matching string here. A null or empty key does nothing. The three popups are
	/// looked up on every call instead of being cached.
	/// </summary>
	private async void ProcessKeyTapped(string k)
	{
		if (!string.IsNullOrEmpty(k))
		{
			PopUpAccountDropDown? dp = ContentPage.FindByName<PopUpAccountDropDown>("DepositPopUp");
			PopupDropDown? dtp = ContentPage.FindByName<PopupDropDown>("DepositTermPopUp");
			PopupDropDown? mp = ContentPage.FindByName<PopupDropDown>("MaturityPopUp");
			// For the source-account popup, the screen is captured on the main thread and assigned
			// to ImgBAr before the popup is made visible. IsPopUpDropDownOpen is set only after
			// that, inside the same callback.
			if (k == "ddlDepositfrom")
			{
				if (dp != null)
				{
					MainThread.BeginInvokeOnMainThread(async () =>
					{
						var d = await AppUtility.AppImpl?.CaptureScreenAsync(true);
						dp.ImgBAr = d;
						dp.IsVisible = true;						
						dp.IsVisible = true;
						IsPopUpDropDownOpen = true;
					});
				}
			}
			else if (k == "ddlDepositTerm")
			{
				// The term popup opens the same way as the source-account popup. This branch also
				// hides the dropdown's prefilled label and focuses its inner customDropdown entry.
				if ((dtp != null))
				{
					MainThread.BeginInvokeOnMainThread(async () =>
					{
						var d = await AppUtility.AppImpl?.CaptureScreenAsync(true);
						dtp.ImgBAr = d;
						dtp.IsVisible = true;
						dtp.IsVisible = true;
						IsPopUpDropDownOpen = true;
					});
				}
				EntryItemDropdown? itemDropdown = ContentPage.FindByName<EntryItemDropdown>(k);
				itemDropdown.PrefilledLabelTextVisible = false;
				CustomEntry? entry = itemDropdown.FindByName<CustomEntry>("customDropdown");
				if (entry != null)
				{
					entry.IsVisible = true;
					MainThread.BeginInvokeOnMainThread(() => { entry.Focus(); });
				}
			}
			else if (k == "ddlMaturityOption")
			{
				// For the maturity option, the inner entry is focused first. The popup then opens
				// with BlurImage set, which the other two popups do not set here.
				EntryItemDropdown itemDropdown = ContentPage.FindByName<EntryItemDropdown>(k);
				CustomEntry? entry = itemDropdown.FindByName<CustomEntry>("customDropdown");
				var newValue = itemDropdown.FindByName<StackLayout>("SLCustomEntry");
				if (entry != null)
				{
					entry.IsVisible = true;
					MainThread.BeginInvokeOnMainThread(() => { entry.Focus(); });
				}

				if ((mp != null))
				{
					MainThread.BeginInvokeOnMainThread(async () =>
					{
						var d = await AppUtility.AppImpl?.CaptureScreenAsync(true);
						mp.ImgBAr = d;
						mp.IsVisible = true;
						mp.BlurImage = true;
						IsPopUpDropDownOpen = true;
					});
				}
			}
			else if (k == "AmountEntry")
			{
				// Marks the amount field as active. The border is reached four parents above the
				// inner entry, and the label is the first child of the StackLayout two parents up.
				// Both casts depend on the exact nesting of the EntryItemAmount template and fail
				// if it changes.
				EntryItemAmount itemDropdown = ContentPage.FindByName<EntryItemAmount>(k);
				CustomEntry? entry = itemDropdown.FindByName<CustomEntry>("customAmount");
				if (entry != null)
				{
					entry.IsVisible = true;
					var valueBorder = entry.Parent.Parent.Parent.Parent as Border;
					var label = (Label)(((StackLayout)entry.Parent.Parent).Children[0]);
					// The stroke colour is read from the "Colors" merged dictionary under
					// "softBlue", and the label text is set to black.
					valueBorder.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
					label.TextColor = Color.FromArgb("#000000");
					MainThread.BeginInvokeOnMainThread(() => { entry.Focus(); });
				}

				Label? currencyTextBlock = itemDropdown.FindByName<Label>("lblCurrencySymbol");
				// Focusing the amount closes any open dropdown popup. The promo-code branch and
				// every unknown key do the same.
				ResetPopups();
			}
			else if (k == "PromoCode")
			{
				EntryItemText itemDropdown = ContentPage.FindByName<EntryItemText>(k);
				CustomEntry? entry = itemDropdown.FindByName<CustomEntry>("customText");
				if (entry != null)
				{
					entry.IsVisible = true;
					MainThread.BeginInvokeOnMainThread(() => { entry.Focus(); });
				}

				ResetPopups();
			}
			else
			{
				// Any key not matched above only closes the popups.
				ResetPopups();
			}
		}
	}

	/// <summary>
	/// Hides all three popups and clears IsPopUpDropDownOpen. A popup missing from the page is
	/// skipped, so this can be called on any page without failing.
	/// </summary>
	public void ResetPopups()
	{
		PopUpAccountDropDown? dp = ContentPage.FindByName<PopUpAccountDropDown>("DepositPopUp");
		PopupDropDown? dtp = ContentPage.FindByName<PopupDropDown>("DepositTermPopUp");
		PopupDropDown? mp = ContentPage.FindByName<PopupDropDown>("MaturityPopUp");
		IsPopUpDropDownOpen = false;
		if (dp != null)
		{
			dp.IsVisible = false;
		}
		if (dtp != null)
		{
			dtp.IsVisible = false;
		}
		if (mp != null)
		{
			mp.IsVisible = false;
		}
	}

	public string strWithHTax
	{
		get => _strwithHTax;
		set
		{
			_strwithHTax = value;
			OnPropertyChanged(nameof(strWithHTax));
		}
	}

	public string strCurrency
	{
		get => _strCurrency;
		set
		{
			_strCurrency = value;
			OnPropertyChanged(nameof(strCurrency));
		}
	}

	public string strTotalATax
	{
		get => _strtotalATax;
		set
		{
			_strtotalATax = value;
			OnPropertyChanged(nameof(strTotalATax));
		}
	}

	public string strIntAmount
	{
		get => _strintAmount;
		set
		{
			_strintAmount = value;
			OnPropertyChanged(nameof(strIntAmount));
		}
	}

	public bool IsDetailsShow
	{
		get => _IsDetailsShow;
		set
		{
			_IsDetailsShow = value;
			OnPropertyChanged(nameof(IsDetailsShow));
		}
	}

	public bool isAmount
	{
		get => _isAmount;
		set
		{
			_isAmount = value;
			OnPropertyChanged(nameof(isAmount));
		}
	}

	/// <summary>
	/// Shared by all three dropdown selections: each selection setter overwrites it based only on
	/// its own field, so the last selection made decides the value.
	/// </summary>
	public bool IsFieldLabelVisible
	{
		get { return _IsFieldLabelVisible; }
		set
		{
			_IsFieldLabelVisible = value;
			OnPropertyChanged(nameof(IsFieldLabelVisible));
		}
	}

	public bool IsPromoCode
	{
		get { return _isPromoCode; }
		set
		{
			_isPromoCode = value;
			OnPropertyChanged(nameof(IsPromoCode));
		}
	}

	/// <summary>
	/// Set to true by ProcessKeyTapped after a popup is shown, and cleared by ResetPopups.
	/// </summary>
	public bool IsPopUpDropDownOpen
	{
		get { return _IsPopUpDropDownOpen; }
		set
		{
			_IsPopUpDropDownOpen = value;
			OnPropertyChanged(nameof(IsPopUpDropDownOpen));
		}
	}

	public bool IsDepositPopUpOpen
	{
		get { return _IsDepositPopUpOpen; }
		set
		{
			_IsDepositPopUpOpen = value;
			OnPropertyChanged(nameof(IsDepositPopUpOpen));
		}
	}

	public bool IsMaturityPopUpOpen
	{
		get { return _IsMaturityPopUpOpen; }
		set
		{
			_IsMaturityPopUpOpen = value;
			OnPropertyChanged(nameof(IsMaturityPopUpOpen));
		}
	}

	public bool isPurposeOfTransfer
	{
		get { return _isPurposeOfTransfer; }
		set
		{
			_isPurposeOfTransfer = value;
			OnPropertyChanged(nameof(isPurposeOfTransfer));
		}
	}

	public PropertyBase Amount
	{
		get { return _amount; }
		set
		{
			_amount = value;
			OnPropertyChanged(nameof(Amount));
		}
	}

	public PropertyBase AccountHolderName
	{
		get { return _accountHolderName; }
		set
		{
			_accountHolderName = value;
			OnPropertyChanged(nameof(AccountHolderName));
		}
	}

	public PropertyBase PromoCode
	{
		get { return _promoCode; }
		set
		{
			_promoCode = value;
			OnPropertyChanged(nameof(PromoCode));
		}
	}

	public PropertyBase DepositDate
	{
		get { return _depositDate; }
		set
		{
			_depositDate = value;
			OnPropertyChanged(nameof(DepositDate));
		}
	}

	public PropertyBase MatureDate
	{
		get { return _matureDate; }
		set
		{
			_matureDate = value;
			OnPropertyChanged(nameof(MatureDate));
		}
	}

	public PropertyBase WithHTax
	{
		get { return _withHTax; }
		set
		{
			_withHTax = value;
			OnPropertyChanged(nameof(WithHTax));
		}
	}

	public PropertyBase TotalATax
	{
		get { return _totalATax; }
		set
		{
			_totalATax = value;
			OnPropertyChanged(nameof(TotalATax));
		}
	}

	public PropertyBase IntAmount
	{
		get { return _intAmount; }
		set
		{
			_intAmount = value;
			OnPropertyChanged(nameof(IntAmount));
		}
	}

	public PropertyBase IntRate
	{
		get { return _intRate; }
		set
		{
			_intRate = value;
			OnPropertyChanged(nameof(IntRate));
		}
	}

	public PropertyBase IntAfterTax
	{
		get { return _intAfterTax; }
		set
		{
			_intAfterTax = value;
			OnPropertyChanged(nameof(IntAfterTax));
		}
	}

	public PropertyBase MatureAmount
	{
		get { return _matureAmount; }
		set
		{
			_matureAmount = value;
			OnPropertyChanged(nameof(MatureAmount));
		}
	}

	public string Tenure
	{
		get { return _tenure; }
		set
		{
			_tenure = value;
			OnPropertyChanged(nameof(Tenure));
		}
	}
	public string IntrestApplied
	{
		get { return _intrestApplied; }
		set
		{
			_intrestApplied = value;
			OnPropertyChanged(nameof(IntrestApplied));
		}
	}

	public string TaxRate
	{
		get { return _taxRate; }
		set
		{
			_taxRate = value;
			OnPropertyChanged(nameof(TaxRate));
		}
	}
	public string Hash
	{
		get { return _hash; }
		set
		{
			_hash = value;
			OnPropertyChanged(nameof(Hash));
		}
	}
	public decimal MinBal
	{
		get { return _minBal; }
		set
		{
			_minBal = value;
			OnPropertyChanged(nameof(MinBal));
		}
	}
	public double SelectedRate
	{
		get { return _selectedRate; }
		set
		{
			_selectedRate = value;
			OnPropertyChanged(nameof(SelectedRate));
		}
	}
	public string DisplayBonusRate
	{
		get { return _displayBonusRate; }
		set
		{
			_displayBonusRate = value;
			OnPropertyChanged(nameof(DisplayBonusRate));
		}
	}
	/// <summary>
	/// Also refreshes DisplayBonusRate by appending "% p.a." to the number, so 1.5 becomes "1.5%
	/// p.a." The number is formatted with the current culture.
	/// </summary>
	public double BonusRate
	{
		get { return _bonusRate; }
		set
		{
			_bonusRate = value;
            DisplayBonusRate = value + "% p.a.";
			OnPropertyChanged(nameof(BonusRate));
		}
	}

	public string Fees
	{
		get { return _fees; }
		set
		{
			_fees = value;
			OnPropertyChanged(nameof(Fees));
		}
	}
	public string IntAmountToDisplay
	{
		get { return _intAmountToDisplay; }
		set
		{
			_intAmountToDisplay = value;
			OnPropertyChanged(nameof(IntAmountToDisplay));
		}
	}
	public string TotalAmountToDisplay
	{
		get { return _totalAmountToDisplay; }
		set
		{
			_totalAmountToDisplay = value;
			OnPropertyChanged(nameof(TotalAmountToDisplay));
		}
	}
	public string TenureToDisplay
	{
		get { return _TenureToDisplay; }
		set
		{
			_TenureToDisplay = value;
			OnPropertyChanged(nameof(TenureToDisplay));
		}
	}
	public string VatApplied
	{
		get { return _vatApplied; }
		set
		{
			_vatApplied = value;
			OnPropertyChanged(nameof(VatApplied));
		}
	}

	public string MaturityDays
	{
		get { return _MaturityDays; }
		set
		{
			_MaturityDays = value;
			OnPropertyChanged(nameof(MaturityDays));
		}
	}

	public string TotalAmount
	{
		get { return _TotalAmount; }
		set
		{
			_TotalAmount = value;
			OnPropertyChanged(nameof(TotalAmount));
		}
	}

	public string WithholdingTax
	{
		get { return _WithholdingTax; }
		set
		{
			_WithholdingTax = value;
			OnPropertyChanged(nameof(WithholdingTax));
		}
	}
	public decimal MaxBal
	{
		get { return _maxBal; }
		set
		{
			_maxBal = value;
			OnPropertyChanged(nameof(MaxBal));
		}
	}
	public bool PromoEnable
	{
		get { return _promoEnable; }
		set
		{
			_promoEnable = value;
			OnPropertyChanged(nameof(PromoEnable));
		}
	}
	public List<BFDictionary<string, string>> MaturityOption
	{
		get { return _maturityOption; }
		set
		{
			_maturityOption = value;
			OnPropertyChanged(nameof(MaturityOption));
		}
	}
	public double maturityOptionHeight
	{
		get { return _maturityOptionHeight; }
		set
		{
			_maturityOptionHeight = value;
			OnPropertyChanged(nameof(maturityOptionHeight));
		}
	}
	public double DepositTermDropdownHeight
	{
		get { return _DepositTermDropdownHeight; }
		set
		{
			_DepositTermDropdownHeight = value;
			OnPropertyChanged(nameof(DepositTermDropdownHeight));
		}
	}
	
	public double MaturityDropdownHeight
	{
		get { return _MaturityDropdownHeight; }
		set
		{
			_MaturityDropdownHeight = value;
			OnPropertyChanged(nameof(MaturityDropdownHeight));
		}
	}
	public List<string> DepositTerms
	{
		get { return _depositTerms; }
		set
		{
			_depositTerms = value;
			OnPropertyChanged(nameof(DepositTerms));
		}
	}

	public PropertyBase MaturityOpt
	{
		get { return _maturityOpt; }
		set
		{
			_maturityOpt = value;
			OnPropertyChanged(nameof(MaturityOpt));
		}
	}

	public int MaturityOptPosition
	{
		get { return _maturityOptPoistion; }
		set
		{
			_maturityOptPoistion = value;
			OnPropertyChanged(nameof(MaturityOptPosition));
		}
	}


	/// <summary>
	/// Assigning a new collection recomputes MaturityDropdownHeight through GetDropDownHeight with
	/// the "POPUP_DROPDOWN" key. UpdateMaturityList relies on this by assigning a fresh collection
	/// after every selection.
	/// </summary>
	public ObservableCollection<PopupDropDownModel> MaturityItemsSource
	{
		get => _maturityItemsSource;
		set
		{
			_maturityItemsSource = value;
			MaturityDropdownHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
			OnPropertyChanged(nameof(MaturityItemsSource));
		}
	}

	/// <summary>
	/// The order matters: the list is rebuilt first, then the option text is copied into
	/// MaturityOpt. The setter reads value.OptionText, so it expects a non-null item.
	/// </summary>
	public PopupDropDownModel MaturityItemSelected
	{
		get => _maturityItemSelected;
		set
		{
			_maturityItemSelected = value; 
			UpdateMaturityList(value);
			MaturityOpt.Value = value.OptionText;
			IsFieldLabelVisible = !(string.IsNullOrWhiteSpace(_maturityOpt.Value));
			OnPropertyChanged(nameof(MaturityItemSelected));
		}
	}

	/// <summary>
	/// Does nothing when the item is null or when no list entry has the same OptionValue. Otherwise
	/// it copies the entries into a new collection and sets IsVisible to true only on the entry
	/// whose OptionValue matches. For options A, B and C with B chosen, that gives false, true,
	/// false.
	/// </summary>
	private void UpdateMaturityList(PopupDropDownModel ci)
	{
		if (ci == null || !MaturityItemsSource.Any(x => x.OptionValue == ci.OptionValue))
			return;

		// The new collection holds the same item objects, so the IsVisible changes also apply to
		// the old list. Assigning the new collection is what fires the change notification and the
		// height update.
		var newItems = new ObservableCollection<PopupDropDownModel>(MaturityItemsSource);
		foreach (var element in newItems)
		{
			element.IsVisible = ci.OptionValue.Equals(element.OptionValue);
		}
		MaturityItemsSource = newItems;
	}

	public PropertyBase DepositTerm
	{
		get { return _depositTerm; }
		set
		{
			_depositTerm = value;
			OnPropertyChanged(nameof(DepositTerm));
		}
	}
	public ObservableCollection<PopupDropDownModel> DepositTermItemsSource
	{
		get => _depositTermItemsSource;
		set
		{
			_depositTermItemsSource = value;
			DepositTermDropdownHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
			OnPropertyChanged(nameof(DepositTermItemsSource));
		}
	}

	/// <summary>
	/// Copies the chosen text into DepositTerm and enables MaturityOpt whenever a term is picked.
	/// When the text is not empty, it also derives the rate and the tenure from that text.
	/// </summary>
	public PopupDropDownModel DepositTermItemSelected
	{
		get => _depositTermItemSelected;
		set
		{
			_depositTermItemSelected = value;
			UpdateDepositTermList(value);
			DepositTerm.Value = value.OptionText;
			MaturityOpt.IsEnabled = true;
			if (!string.IsNullOrEmpty(value.OptionText))
			{
				// The rate is the text between the last "term" and the first "%". For "12 term
				// 4.25%", the start is 3 + 4 = 7 and the end is 12, so Substring(7, 5) gives "
				// 4.25", which trims to 4.25. The text must contain "term" before a "%" for this
				// to work.
				var startPosition = DepositTerm.Value.LastIndexOf("term") + 4;
				var endPosition = DepositTerm.Value.IndexOf("%");
				SelectedRate = AppUtility.TryCastToDouble(DepositTerm.Value.Substring(startPosition, endPosition - startPosition).Trim());
				IntrestApplied = SelectedRate.ToString();
				// Tenure is the first two characters, trimmed, so "12 term..." gives "12" and "6
				// term..." gives "6". A tenure longer than two digits would be cut short.
				Tenure = Convert.ToString(DepositTerm.Value.Substring(0, 2).Trim());
			}
			IsFieldLabelVisible = !(string.IsNullOrWhiteSpace(_depositTerm.Value));
			OnPropertyChanged(nameof(DepositTermItemSelected));
		}
	}

	/// <summary>
	/// Uses the same rule as UpdateMaturityList: only the entry matching on OptionValue stays
	/// visible. The new collection is assigned so that DepositTermDropdownHeight is recomputed.
	/// </summary>
	private void UpdateDepositTermList(PopupDropDownModel ci)
	{
		if (ci == null || !DepositTermItemsSource.Any(x => x.OptionValue == ci.OptionValue))
			return;

		var newItems = new ObservableCollection<PopupDropDownModel>(DepositTermItemsSource);
		foreach (var element in newItems)
		{
			element.IsVisible = ci.OptionValue.Equals(element.OptionValue);
		}

		DepositTermItemsSource = newItems;
	}

	public PropertyBase DepositFrom
	{
		get { return _DepositFrom; }
		set
		{
			_DepositFrom = value;
			OnPropertyChanged(nameof(DepositFrom));
		}
	}
	/// <summary>
	/// The height computed here goes to PayFromPopupHeight, which is defined outside this class,
	/// not to a field of its own.
	/// </summary>
	public ObservableCollection<PopupDropDownModel> DepositItemsSource
	{
		get => _depositItemsSource;
		set
		{
			_depositItemsSource = value;
			PayFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
			OnPropertyChanged(nameof(DepositItemsSource));
		}
	}

	/// <summary>
	/// OptionValue is split on '|' with empty parts dropped, and the first part is taken as the
	/// account number. When the split yields no parts, the currency, account and name fields keep
	/// their old values, but IsFieldLabelVisible is still recomputed.
	/// </summary>
	public PopupDropDownModel DepositFromItemSelected
	{
		get => _depositItemSelected;
		set
		{
			_depositItemSelected = value;
			UpdateDepositFromList(value);
			var selectedItemValue = value.OptionValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			if (selectedItemValue.Length != 0)
			{
				// The currency code is the first three characters of OptionCurrency, so
				// OptionCurrency needs at least three characters. That code is used as the key for
				// the symbol lookup and for the decimal-place lookup.
				var strResults = value.OptionCurrency.Substring(0, 3);
				strCurrency = strResults;

				// A "(main)" marker is removed from the display name, then the formatted account
				// number is appended in parentheses followed by a space. For example, "Savings
				// (main)" becomes "Savings (" + formatted number + ") ".
				if (value.OptionText.Contains("(main)"))
				{
					DepositFrom.Value = value.OptionText.Replace("(main)", "").ToString() + "(" + AppUtility.FormatAccountNumberForDisplay(selectedItemValue[0]) + ") ";
				}
				else
				{
					DepositFrom.Value = value.OptionText.ToString() + "(" + AppUtility.FormatAccountNumberForDisplay(selectedItemValue[0]) + ") ";
				}
				TransferCurrency.Value = value.OptionCurrency;
				// The account number stored is the first '|'-separated part of the value.
				AccntNumberFrom.Value = selectedItemValue[0].Trim();
				// A symbol is shown only when OptionValue has more than one part and
				// CurrencySymbolMap holds the code. In every other case the symbol is empty and
				// CurrencySymbolToShow becomes false.
				SourceAccountCurrency = selectedItemValue.Length > 1 ? (CurrencySymbolMap.ContainsKey(strResults) ? CurrencySymbolMap[strResults] : string.Empty) : string.Empty;
				CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
				// DecimalPlacesRequired is set on AppUtility rather than on this view model.
				// Choosing an account therefore changes how many decimal places are used wherever
				// AppUtility reads that value.
				AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(strResults);
				AccountHolderName.Value = value.AccountHolderName;
			}
			IsFieldLabelVisible = !(string.IsNullOrWhiteSpace(_DepositFrom.Value));
			OnPropertyChanged(nameof(DepositFromItemSelected));
		}

	}
	public PropertyBase AccntNumberFrom
	{
		get { return _AccntNumberFrom; }
		set
		{
			_AccntNumberFrom = value;
			OnPropertyChanged(nameof(AccntNumberFrom));
		}
	}
	public PropertyBase TransferCurrency
	{
		get { return _TransferCurrency; }
		set
		{
			_TransferCurrency = value;
			OnPropertyChanged(nameof(TransferCurrency));
		}
	}

	public bool IsAgreementChecked
	{
		get { return _IsAgreementChecked; }
		set
		{
			_IsAgreementChecked = value;
			OnPropertyChanged(nameof(IsAgreementChecked));
		}
	}
	/// <summary>
	/// Uses the same visibility rule as the other two update methods. Assigning the result to
	/// DepositItemsSource recomputes PayFromPopupHeight and notifies the view.
	/// </summary>
	private void UpdateDepositFromList(PopupDropDownModel ci)
	{
		if (ci == null || !DepositItemsSource.Any(x => x.OptionValue == ci.OptionValue))
			return;

		var newItems = new ObservableCollection<PopupDropDownModel>(DepositItemsSource);
		foreach (var element in newItems)
		{
			element.IsVisible = ci.OptionValue.Equals(element.OptionValue);
		}

		DepositItemsSource = newItems;
	}

	public BFDictionary<string, string> PaymentMap
	{
		get { return _paymentMap; }
		set
		{
			_paymentMap = value;
			OnPropertyChanged(nameof(PaymentMap));
		}
	}
}
