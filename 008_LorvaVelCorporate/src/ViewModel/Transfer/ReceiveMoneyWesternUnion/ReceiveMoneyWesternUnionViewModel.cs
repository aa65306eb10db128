/*
 * Holds the state of a form for receiving an incoming transfer into one of the user's accounts:
 * the receiving account, five pick-list fields, the MTCN, the sender's names, the amount, rate and
 * fee strings, and consent flags, each exposed as a bindable property. Taps arrive through
 * EntryTappedCommand as control names. ProcessKeyTapped finds the matching controls by name on
 * ContentPage and either opens a drop-down popup over a captured screen image, or focuses a typed
 * entry and closes every popup through ResetPopups. A drop-down choice then goes through its
 * ItemSelected setter, which rebuilds that list with only the chosen item visible, copies the
 * chosen text into the field's PropertyBase value and refreshes the shared IsFieldLabelVisible
 * flag.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using Microsoft.Maui.Layouts;
using System.Collections.ObjectModel;
using System.Windows.Input;



namespace LorvaVel.Corporate.ViewModel.Transfer.ReceiveMoneyWesternUnion;
/// <summary>
/// Every property with a hand-written setter raises PropertyChanged under its own name, except
/// HighPriorityCurrency, LowPriorityCurrency, TransferFeeAmount and TransferAmount.
/// IsPopUpDropDownOpen, IsFieldLabelVisible, TransferFromPopupHeight, SourceAccountCurrency,
/// CurrencySymbolToShow and AccountNumberforDisplay are written here but declared in the base class
/// chain.
/// </summary>
public class ReceiveMoneyWesternUnionViewModel : ViewModelBase
{
	/// <summary>
	/// Bound as the tap command of the page's fields. The command parameter is the tapped control's
	/// name, and ProcessKeyTapped matches it against fixed names.
	/// </summary>
	public ICommand EntryTappedCommand { get; private set; }
	/// <summary>
	/// Auto-property with no change notification, so a bound view sees a new bundle only when it
	/// reads the property again.
	/// </summary>
	public BFDictionary<string, string> TranBundle { get; set; }
	/// <summary>
	/// AllAccountList and CommissionAndExchangeRateBundle are public fields rather than properties,
	/// so nothing notifies a view when they are replaced. Both start as empty instances rather than
	/// null.
	/// </summary>
	public List<BFDictionary<string, string>> AllAccountList = new();
	public BFDictionary<string, string> CommissionAndExchangeRateBundle = new();

	IList<BFDictionary<string, string>> _ParsedResponse;
	IList<FavoriteListModel> _favList;
	string _templateName = string.Empty;
	string _favType = string.Empty;
	/// <summary>
	/// Each PropertyBase field starts as its own instance. The selection setters write into its
	/// Value instead of replacing the instance, so the matching property setter's notification
	/// fires only when a whole new PropertyBase is assigned.
	/// </summary>
	PropertyBase _ReceivingTo = new PropertyBase();
	ObservableCollection<PopupDropDownModel> _accountItemsSource = new ObservableCollection<PopupDropDownModel>();
	/// <summary>
	/// The ItemSelected fields start as empty models rather than null, so their getters return a
	/// non-null model until something else is assigned.
	/// </summary>
	PopupDropDownModel _ReceivingToItemSelected = new PopupDropDownModel();
	PropertyBase _ReceivingToAccountNumber = new PropertyBase();
	private string _SourceCurrency = "";
	private string _TransferCurrency = "";
	/// <summary>
	/// Symbol shown with the amount. It starts as "$" and is replaced whenever a receiving account
	/// is applied, becoming empty if TransferCurrency has no entry in CurrencySymbolMap.
	/// </summary>
	private string _TransferCurrencySymbol = "$";
	PropertyBase _OriginatingCountry = new PropertyBase();
	string _OriginatingCountryCode = string.Empty;
	ObservableCollection<PopupDropDownModel> _OriginatingCountryItemsSource = new ObservableCollection<PopupDropDownModel>();
	PopupDropDownModel _OriginatingCountryItemSelected = new PopupDropDownModel();
	PropertyBase _ExpectedCurrency = new PropertyBase();
	string _ExpectedCurrencyCode = string.Empty;
	ObservableCollection<PopupDropDownModel> _ExpectedCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>();
	PopupDropDownModel _ExpectedCurrencyItemSelected = new PopupDropDownModel();
	PropertyBase _PurposeOfTransaction = new PropertyBase();
	ObservableCollection<PopupDropDownModel> _PurposeOfTransactionItemsSource = new ObservableCollection<PopupDropDownModel>();
	PopupDropDownModel _PurposeOfTransactionItemSelected = new PopupDropDownModel();
	PropertyBase _ReceiverRelationship = new PropertyBase();
	ObservableCollection<PopupDropDownModel> _ReceiverRelationshipItemsSource = new ObservableCollection<PopupDropDownModel>();
	PopupDropDownModel _ReceiverRelationshipItemSelected = new PopupDropDownModel();
	PropertyBase _ReceiverOccupation = new PropertyBase();
	ObservableCollection<PopupDropDownModel> _ReceiverOccupationItemsSource = new ObservableCollection<PopupDropDownModel>();
	PopupDropDownModel _ReceiverOccupationItemSelected = new PopupDropDownModel();
	PropertyBase _MTCN = new PropertyBase();
	PropertyBase _SenderFirstName = new PropertyBase();
	PropertyBase _SenderMiddleName = new PropertyBase();
	PropertyBase _SenderLastName = new PropertyBase();
	PropertyBase _Amount = new PropertyBase();
	string _ExchangeRate = string.Empty;
	string _DisplayExchangeRate = string.Empty;
	string _HighPriorityCurrency = string.Empty;
	string _LowPriorityCurrency = string.Empty;
	string _TransferFeeAmount = string.Empty;
	string _EquivalentAmount = string.Empty;
	string _EquivalentAmountForReceiver = string.Empty;
	string _TransferAmount = string.Empty;
	/// <summary>
	/// Popup heights stay 0 until the matching items source is assigned, because only those setters
	/// compute them.
	/// </summary>
	double _OriginatingCountryPopupHeight = 0.0;
	double _ExpectedCurrencyPopupHeight = 0.0;
	double _PurposeOfTransactionPopupHeight = 0.0;
	double _ReceiverRelationshipPopupHeight = 0.0;
	double _ReceiverOccupationPopupHeight = 0.0;
	bool _IsCrossCurrency = false;
	bool _IsTermsAndConditionsChecked = false;
	bool _IsAcceptPrivacyPolicyChecked = false;
	bool _isFromTemplate = false;
	bool _isFromTransfer = false;
	bool _isFromFavorite = false;


	public ReceiveMoneyWesternUnionViewModel()
	{
		NavigationBackgroundColor = "#0a3b7d";
		NavigationTextColor = "#ffffff";
		// Command<string> passes the binding's command parameter straight to ProcessKeyTapped, so
		// that string must equal one of the control names tested there.
		EntryTappedCommand = new Command<string>(ProcessKeyTapped);
	}
	/// <summary>The "template created" alert's answer: the payment templates are fetched and shown again.</summary>
	public void RetreiveTemplate(Request r)
	{
		// The null-conditional call does nothing when no service implementation is set. The
		// Request argument is not read.
		AppUtility.ServiceImpl?.RetreivePaymentTemplate();
	}

	public IList<BFDictionary<string, string>> ParsedResponse
	{
		get { return _ParsedResponse; }
		set
		{
			_ParsedResponse = value;
			OnPropertyChanged(nameof(ParsedResponse));
		}
	}
	public string TemplateName
	{
		get { return _templateName; }
		set
		{
			_templateName = value;
			OnPropertyChanged(nameof(TemplateName));
		}
	}
	public string FavType
	{
		get { return _favType; }
		set
		{
			_favType = value;
			OnPropertyChanged(nameof(FavType));
		}
	}
	public IList<FavoriteListModel> FavList
	{
		get { return _favList; }
		set
		{
			_favList = value;
			OnPropertyChanged(nameof(FavList));
		}
	}

	/// <summary>
	/// Dispatches one tap by control name. A null or empty name is ignored entirely. The six
	/// drop-down names open their popup, and the amount, MTCN and three sender-name entries are
	/// focused and then all popups are closed. Any other name only closes popups. Example:
	/// "txtMTCN" finds the EntryItemText named "txtMTCN", shows and focuses its inner "customText"
	/// entry, then calls ResetPopups.
	/// </summary>
	private void ProcessKeyTapped(string k)
	{
		if (!string.IsNullOrEmpty(k))
		{
			// All six popups are looked up on every tap, even though a branch uses at most one of
			// them. FindByName gives null for a name not on the page, and each popup use below is
			// guarded by a null check.
			var receivingToPopup = ContentPage.FindByName<PopUpAccountDropDown>("ReceivingToPopUp");
			var originatingCountryPopup = ContentPage.FindByName<PopupDropDown>("OriginatingCountryPopup");
			var expectedCurrencyPopup = ContentPage.FindByName<PopupDropDown>("ExpectedCurrencyPopup");
			var purposeOfTransactionPopup = ContentPage.FindByName<PopupDropDown>("PurposeOfTransactionPopup");
			var receiverRelationshipPopup = ContentPage.FindByName<PopupDropDown>("ReceiverRelationshipPopup");
			var receiverOccupationPopup = ContentPage.FindByName<PopupDropDown>("ReceiverOccupationPopup");

			if (k == "ddlReceivingTo")
			{
				if (receivingToPopup != null)
				{
					// Queued on the main thread as one async step. The screen is captured with
					// argument true, and the bytes go to the popup's ImgBAr before it is made
					// visible, so the popup already has its background image when it appears.
					// IsPopUpDropDownOpen is raised only after the capture completes.
					MainThread.BeginInvokeOnMainThread(async () =>
					{
						// Unlike the five single-value drop-downs, this branch neither sets
						// BlurImage nor focuses an entry inside the control.
						byte[] res;
						res = await AppUtility.AppImpl?.CaptureScreenAsync(true);
						receivingToPopup.ImgBAr = res;
						receivingToPopup.IsVisible = true;
						IsPopUpDropDownOpen = true;
					});
				}
			}
			else if (k == "ddlOriginatingCountry")
			{
				// The drop-down control has the same name as the tap key, and its inner
				// "customDropdown" entry is shown and focused. The calls on dd assume a control
				// named k exists on the page. The lookup of "SLCustomEntry" is kept in a local
				// that nothing reads.
				var dd = ContentPage.FindByName<EntryItemDropdown>(k);
				var ce = dd.FindByName<CustomEntry>("customDropdown");
				var sl = dd.FindByName<StackLayout>("SLCustomEntry");

				if (ce != null)
				{
					ce.IsVisible = true;
					// Focus goes through MainThread.BeginInvokeOnMainThread because UI calls must
					// run on the main thread.
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ce.Focus();
					});
				}

				// Same capture-then-show sequence as the receiving-account popup, with BlurImage
				// also set before the open flag is raised.
				if (originatingCountryPopup != null)
				{
					MainThread.BeginInvokeOnMainThread(async () =>
					{
						byte[] res;
						res = await AppUtility.AppImpl?.CaptureScreenAsync(true);
						originatingCountryPopup.ImgBAr = res;
						originatingCountryPopup.IsVisible = true;
						originatingCountryPopup.BlurImage = true;
						IsPopUpDropDownOpen = true;

					});
				}
			}
			else if (k == "ddlExpectedCurrency")
			{
				// Repeats the originating-country steps for the expected-currency drop-down and
				// its popup.
				var dd = ContentPage.FindByName<EntryItemDropdown>(k);
				var ce = dd.FindByName<CustomEntry>("customDropdown");
				var sl = dd.FindByName<StackLayout>("SLCustomEntry");

				if (ce != null)
				{
					ce.IsVisible = true;
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ce.Focus();
					});
				}

				if (expectedCurrencyPopup != null)
				{
					MainThread.BeginInvokeOnMainThread(async () =>
					{
						byte[] res;
						res = await AppUtility.AppImpl?.CaptureScreenAsync(true);
						expectedCurrencyPopup.ImgBAr = res;
						expectedCurrencyPopup.IsVisible = true;
						expectedCurrencyPopup.BlurImage = true;
						IsPopUpDropDownOpen = true;
					});
				}
			}
			else if (k == "ddlPurposeOfTransaction")
			{
				// Repeats the originating-country steps for the purpose-of-transaction drop-down
				// and its popup.
				var dd = ContentPage.FindByName<EntryItemDropdown>(k);
				var ce = dd.FindByName<CustomEntry>("customDropdown");
				var sl = dd.FindByName<StackLayout>("SLCustomEntry");

				if (ce != null)
				{
					ce.IsVisible = true;
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ce.Focus();
					});
				}

				if (purposeOfTransactionPopup != null)
				{
					MainThread.BeginInvokeOnMainThread(async () =>
					{
						byte[] res;
						res = await AppUtility.AppImpl?.CaptureScreenAsync(true);
						purposeOfTransactionPopup.ImgBAr = res;
						purposeOfTransactionPopup.IsVisible = true;
						purposeOfTransactionPopup.BlurImage = true;
						IsPopUpDropDownOpen = true;
					});
				}
			}
			else if (k == "ddlReceiverRelationship")
			{
				// Repeats the originating-country steps for the receiver-relationship drop-down
				// and its popup.
				var dd = ContentPage.FindByName<EntryItemDropdown>(k);
				var ce = dd.FindByName<CustomEntry>("customDropdown");
				var sl = dd.FindByName<StackLayout>("SLCustomEntry");

				if (ce != null)
				{
					ce.IsVisible = true;
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ce.Focus();
					});
				}

				if (receiverRelationshipPopup != null)
				{
					MainThread.BeginInvokeOnMainThread(async () =>
					{
						byte[] res;
						res = await AppUtility.AppImpl?.CaptureScreenAsync(true);
						receiverRelationshipPopup.ImgBAr = res;
						receiverRelationshipPopup.IsVisible = true;
						receiverRelationshipPopup.BlurImage = true;
						IsPopUpDropDownOpen = true;
					});
				}
			}
			else if (k == "ddlReceiverOccupation")
			{
				// Repeats the originating-country steps for the receiver-occupation drop-down and
				// its popup.
				var dd = ContentPage.FindByName<EntryItemDropdown>(k);
				var ce = dd.FindByName<CustomEntry>("customDropdown");
				var sl = dd.FindByName<StackLayout>("SLCustomEntry");

				if (ce != null)
				{
					ce.IsVisible = true;
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ce.Focus();
					});
				}

				if (receiverOccupationPopup != null)
				{
					MainThread.BeginInvokeOnMainThread(async () =>
					{
						byte[] res;
						res = await AppUtility.AppImpl?.CaptureScreenAsync(true);
						receiverOccupationPopup.ImgBAr = res;
						receiverOccupationPopup.IsVisible = true;
						receiverOccupationPopup.BlurImage = true;
						IsPopUpDropDownOpen = true;
					});
				}
			}
			else if (k == "txtAmount")
			{
				// The amount control keeps its entry under "customAmount". Besides focusing that
				// entry, this branch recolours the border around it.
				var amt = ContentPage.FindByName<EntryItemAmount>(k);
				var ce = amt.FindByName<CustomEntry>("customAmount");
				var label = amt.FindByName<Label>("lblCurrencySymbol");

				if (ce != null)
				{
					ce.IsVisible = true;
					// The border is reached by walking four Parent levels up from the entry, and
					// its stroke becomes the "softBlue" colour from the "Colors" merged
					// dictionary. This depends on the exact nesting of the amount control's
					// layout, since the as cast yields null when that ancestor is not a Border.
					var border = ce.Parent.Parent.Parent.Parent as Border;
					var fl = (Label)(ce.Parent.Parent as StackLayout).Children[0];
					border.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ce.Focus();
					});
				}

				// Closing popups after focusing hides any drop-down left open once the user moves
				// to a typed field.
				ResetPopups();
			}
			else if (k == "txtMTCN")
			{
				// The MTCN and the three sender-name entries share this pattern: the control named
				// k wraps a "customText" entry, which is shown and focused before all popups are
				// closed.
				var text = ContentPage.FindByName<EntryItemText>(k);
				var ce = text.FindByName<CustomEntry>("customText");

				if (ce != null)
				{
					ce.IsVisible = true;
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ce.Focus();
					});
				}
				ResetPopups();
			}
			else if (k == "txtSenderFirstName")
			{
				var text = ContentPage.FindByName<EntryItemText>(k);
				var ce = text.FindByName<CustomEntry>("customText");

				if (ce != null)
				{
					ce.IsVisible = true;
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ce.Focus();
					});
				}
				ResetPopups();
			}
			else if (k == "txtSenderLastName")
			{
				var text = ContentPage.FindByName<EntryItemText>(k);
				var ce = text.FindByName<CustomEntry>("customText");

				if (ce != null)
				{
					ce.IsVisible = true;
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ce.Focus();
					});
				}
				ResetPopups();
			}
			else if (k == "txtSenderMiddleName")
			{
				var text = ContentPage.FindByName<EntryItemText>(k);
				var ce = text.FindByName<CustomEntry>("customText");

				if (ce != null)
				{
					ce.IsVisible = true;
					MainThread.BeginInvokeOnMainThread(() =>
					{
						ce.Focus();
					});
				}
				ResetPopups();
			}
			else
			{
				// Any other non-empty name only clears the open flag and hides every popup.
				IsPopUpDropDownOpen = false;
				ResetPopups();
			}
		}
	}

	/// <summary>
	/// Hides whichever of the six popups exist on the page and clears IsPopUpDropDownOpen. It
	/// leaves ImgBAr and BlurImage as they are, and a reopened popup gets a fresh capture from
	/// ProcessKeyTapped anyway.
	/// </summary>
	public void ResetPopups()
	{
		var receivingToPopup = ContentPage.FindByName<PopUpAccountDropDown>("ReceivingToPopUp");
		var originatingCountryPopup = ContentPage.FindByName<PopupDropDown>("OriginatingCountryPopup");
		var expectedCurrencyPopup = ContentPage.FindByName<PopupDropDown>("ExpectedCurrencyPopup");
		var purposeOfTransactionPopup = ContentPage.FindByName<PopupDropDown>("PurposeOfTransactionPopup");
		var receiverRelationshipPopup = ContentPage.FindByName<PopupDropDown>("ReceiverRelationshipPopup");
		var receiverOccupationPopup = ContentPage.FindByName<PopupDropDown>("ReceiverOccupationPopup");

		IsPopUpDropDownOpen = false;
		if (receivingToPopup != null)
		{
			receivingToPopup.IsVisible = false;
		}
		if (originatingCountryPopup != null)
		{
			originatingCountryPopup.IsVisible = false;
		}
		if (expectedCurrencyPopup != null)
		{
			expectedCurrencyPopup.IsVisible = false;
		}
		if (purposeOfTransactionPopup != null)
		{
			purposeOfTransactionPopup.IsVisible = false;
		}
		if (receiverRelationshipPopup != null)
		{
			receiverRelationshipPopup.IsVisible = false;
		}
		if (receiverOccupationPopup != null)
		{
			receiverOccupationPopup.IsVisible = false;
		}
	}

	public PropertyBase ReceivingTo
	{
		get { return _ReceivingTo; }
		set
		{
			_ReceivingTo = value;
			OnPropertyChanged(nameof(ReceivingTo));
		}
	}
	/// <summary>
	/// Assigning a collection recomputes TransferFromPopupHeight through
	/// AppUtility.GetDropDownHeight with the account-dropdown key. Adding to or removing from the
	/// current collection in place does not resize the popup. UpdateTransferFromList assigns a new
	/// collection, which goes through this setter.
	/// </summary>
	public ObservableCollection<PopupDropDownModel> AccountItemsSource
	{
		get { return _accountItemsSource; }
		set
		{
			_accountItemsSource = value;
			TransferFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
			OnPropertyChanged(nameof(AccountItemsSource));
		}
	}
	/// <summary>
	/// Applies a chosen receiving account: it sets the displayed text, the stored account number,
	/// the source currency fields, the symbol and the decimal places used by the amount editor.
	/// </summary>
	public PopupDropDownModel ReceivingToItemSelected
	{
		get { return _ReceivingToItemSelected; }
		set
		{
			_ReceivingToItemSelected = value;
			// UpdateTransferFromList runs before the null check below and itself ignores null.
			UpdateTransferFromList(value);
			// The account is applied only when OptionValue holds something other than '|'
			// characters. "|" splits into zero parts and is skipped, while "1234|" gives one part
			// and goes ahead. OptionValue must be non-null here.
			if (value != null && value.OptionValue.Split(new char[] { '|' },
					StringSplitOptions.RemoveEmptyEntries).Length > 0)
			{
				// Only the first three characters of OptionCurrency are taken as the currency
				// code, so OptionCurrency needs at least three characters or Substring throws.
				var sourceCurr = value.OptionCurrency.Substring(0, 3);
				// Main accounts show their text with "(main)" removed and the display number in
				// brackets. For example, "Current (main)" with "**1234" becomes "Current (**1234)
				// ", including the trailing space. Other accounts show "holder: number |
				// currency".
				if (value.OptionText.Contains("(main)"))
				{
					ReceivingTo.Value = value.OptionText.Replace("(main)", "") + "(" + value.AccountNumberForDisplay + ") ";
				}
				else
				{
					ReceivingTo.Value = $"{value.AccountHolderName}: {value.AccountNumberForDisplay} | {value.OptionCurrency}";
				}

				SourceCurrency = value.OptionCurrency;
				// The stored account number is OptionValue with every '|' removed and the ends
				// trimmed, so "1234|" gives "1234" and "12|34" gives "1234".
				ReceivingToAccountNumber.Value = value.OptionValue.Replace("|", "").Trim();
				SourceAccountCurrency = sourceCurr;
				// The symbol is looked up by TransferCurrency, not by the currency of the account
				// just chosen. A code missing from CurrencySymbolMap gives an empty symbol, and
				// CurrencySymbolToShow then turns false.
				TransferCurrencySymbol = CurrencySymbolMap.ContainsKey(TransferCurrency) ? CurrencySymbolMap[TransferCurrency] : string.Empty;
				CurrencySymbolToShow = (!string.IsNullOrWhiteSpace(TransferCurrencySymbol));

				//setup destination amount editor based on selected currency code
				AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(sourceCurr);

				AccountNumberforDisplay = value.AccountNumberForDisplay;
			}
			// Evaluated even when the account was not applied, so it then reflects whatever
			// ReceivingTo already held. Every selection setter writes this shared flag, so it
			// describes the field chosen last.
			IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_ReceivingTo.Value);
			OnPropertyChanged(nameof(ReceivingToItemSelected));
		}
	}
	/// <summary>
	/// Marks the chosen account as the only visible entry, matching by OptionValue. If ci is null
	/// or no entry matches, nothing changes. The entries are copied into a new collection,
	/// IsVisible is set on those same item objects, and the copy is assigned back through
	/// AccountItemsSource so bindings and the popup height refresh. If several entries share the
	/// chosen OptionValue, all of them stay visible.
	/// </summary>
	private void UpdateTransferFromList(PopupDropDownModel ci)
	{
		if (ci != null)
		{
			if (AccountItemsSource.Any(x => x.OptionValue == ci.OptionValue))
			{
				var ItemsSource = new ObservableCollection<PopupDropDownModel>(AccountItemsSource);

				foreach (PopupDropDownModel pdm in ItemsSource)
				{
					if (ci.OptionValue.Equals(pdm.OptionValue))
					{
						pdm.IsVisible = true;
					}
					else
					{
						pdm.IsVisible = false;
					}
				}
				AccountItemsSource = ItemsSource;
			}
		}
	}
	public PropertyBase ReceivingToAccountNumber
	{
		get { return _ReceivingToAccountNumber; }
		set
		{
			_ReceivingToAccountNumber = value;
			OnPropertyChanged(nameof(ReceivingToAccountNumber));
		}
	}
	public string SourceCurrency
	{
		get { return _SourceCurrency; }
		set
		{
			_SourceCurrency = value;
			OnPropertyChanged(nameof(SourceCurrency));
		}
	}
	public string TransferCurrency
	{
		get { return _TransferCurrency; }
		set
		{
			_TransferCurrency = value;
			OnPropertyChanged(nameof(TransferCurrency));
		}
	}
	public string TransferCurrencySymbol
	{
		get { return _TransferCurrencySymbol; }
		set
		{
			_TransferCurrencySymbol = value;
			OnPropertyChanged(nameof(TransferCurrencySymbol));
		}
	}
	public PropertyBase OriginatingCountry
	{
		get { return _OriginatingCountry; }
		set
		{
			_OriginatingCountry = value;
			OnPropertyChanged(nameof(OriginatingCountry));
		}
	}
	public string OriginatingCountryCode
	{
		get { return _OriginatingCountryCode; }
		set
		{
			_OriginatingCountryCode = value;
			OnPropertyChanged(nameof(OriginatingCountryCode));
		}
	}
	public ObservableCollection<PopupDropDownModel> OriginatingCountryItemsSource
	{
		get { return _OriginatingCountryItemsSource; }
		set
		{
			_OriginatingCountryItemsSource = value;
			// The five single-value lists size their popups with the "POPUP_DROPDOWN" key, while
			// the account list uses its own key.
			OriginatingCountryPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
			OnPropertyChanged(nameof(OriginatingCountryItemsSource));
		}
	}
	/// <summary>
	/// Unlike the receiving-account setter, this one reads members of value unconditionally, so it
	/// expects a non-null item. The field shows MaidenName, while OriginatingCountryCode keeps
	/// OptionValue.
	/// </summary>
	public PopupDropDownModel OriginatingCountryItemSelected
	{
		get { return _OriginatingCountryItemSelected; }
		set
		{
			_OriginatingCountryItemSelected = value;
			UpdateDestinationCountryList(value);
			OriginatingCountry.Value = value.MaidenName;
			OriginatingCountryCode = value.OptionValue;
			IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_OriginatingCountry.Value);
			OnPropertyChanged(nameof(OriginatingCountryItemSelected));
		}
	}
	/// <summary>
	/// Same visibility rebuild as UpdateTransferFromList, applied to OriginatingCountryItemsSource
	/// and matched on OptionValue.
	/// </summary>
	private void UpdateDestinationCountryList(PopupDropDownModel ci)
	{
		if (ci != null)
		{
			if (OriginatingCountryItemsSource.Any(x => x.OptionValue == ci.OptionValue))
			{
				var ItemsSource = new ObservableCollection<PopupDropDownModel>(OriginatingCountryItemsSource);

				foreach (PopupDropDownModel pdm in ItemsSource)
				{
					if (ci.OptionValue.Equals(pdm.OptionValue))
					{
						pdm.IsVisible = true;
					}
					else
					{
						pdm.IsVisible = false;
					}
				}
				OriginatingCountryItemsSource = ItemsSource;
			}
		}
	}
	public double OriginatingCountryPopupHeight
	{
		get { return _OriginatingCountryPopupHeight; }
		set
		{
			_OriginatingCountryPopupHeight = value;
			OnPropertyChanged(nameof(OriginatingCountryPopupHeight));
		}
	}
	public PropertyBase ExpectedCurrency
	{
		get { return _ExpectedCurrency; }
		set
		{
			_ExpectedCurrency = value;
			OnPropertyChanged(nameof(ExpectedCurrency));
		}
	}
	public string ExpectedCurrencyCode
	{
		get { return _ExpectedCurrencyCode; }
		set
		{
			_ExpectedCurrencyCode = value;
			OnPropertyChanged(nameof(ExpectedCurrencyCode));
		}
	}
	public ObservableCollection<PopupDropDownModel> ExpectedCurrencyItemsSource
	{
		get { return _ExpectedCurrencyItemsSource; }
		set
		{
			_ExpectedCurrencyItemsSource = value;
			ExpectedCurrencyPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
			OnPropertyChanged(nameof(ExpectedCurrencyItemsSource));
		}
	}
	/// <summary>
	/// Mirrors the originating-country setter: it shows MaidenName, stores OptionValue in
	/// ExpectedCurrencyCode and expects a non-null item.
	/// </summary>
	public PopupDropDownModel ExpectedCurrencyItemSelected
	{
		get { return _ExpectedCurrencyItemSelected; }
		set
		{
			_ExpectedCurrencyItemSelected = value;
			UpdateReceivingCurrencyList(value);
			ExpectedCurrency.Value = value.MaidenName;
			ExpectedCurrencyCode = value.OptionValue;
			IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_ExpectedCurrency.Value);
			OnPropertyChanged(nameof(ExpectedCurrencyItemSelected));
		}
	}
	/// <summary>
	/// Same visibility rebuild as UpdateTransferFromList, applied to ExpectedCurrencyItemsSource.
	/// </summary>
	private void UpdateReceivingCurrencyList(PopupDropDownModel ci)
	{
		if (ci != null)
		{
			if (ExpectedCurrencyItemsSource.Any(x => x.OptionValue == ci.OptionValue))
			{
				var ItemsSource = new ObservableCollection<PopupDropDownModel>(ExpectedCurrencyItemsSource);

				foreach (PopupDropDownModel pdm in ItemsSource)
				{
					if (ci.OptionValue.Equals(pdm.OptionValue))
					{
						pdm.IsVisible = true;
					}
					else
					{
						pdm.IsVisible = false;
					}
				}
				ExpectedCurrencyItemsSource = ItemsSource;
			}
		}
	}
	public double ExpectedCurrencyPopupHeight
	{
		get { return _ExpectedCurrencyPopupHeight; }
		set
		{
			_ExpectedCurrencyPopupHeight = value;
			OnPropertyChanged(nameof(ExpectedCurrencyPopupHeight));
		}
	}
	public PropertyBase PurposeOfTransaction
	{
		get { return _PurposeOfTransaction; }
		set
		{
			_PurposeOfTransaction = value;
			OnPropertyChanged(nameof(PurposeOfTransaction));
		}
	}
	public ObservableCollection<PopupDropDownModel> PurposeOfTransactionItemsSource
	{
		get { return _PurposeOfTransactionItemsSource; }
		set
		{
			_PurposeOfTransactionItemsSource = value;
			PurposeOfTransactionPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
			OnPropertyChanged(nameof(PurposeOfTransactionItemsSource));
		}
	}
	/// <summary>
	/// Purpose, relationship and occupation show OptionText and keep no separate code, whereas
	/// country and currency show MaidenName and store OptionValue. This setter also expects a
	/// non-null item.
	/// </summary>
	public PopupDropDownModel PurposeOfTransactionItemSelected
	{
		get { return _PurposeOfTransactionItemSelected; }
		set
		{
			_PurposeOfTransactionItemSelected = value;
			UpdatePurposeOfTransactionList(value);
			PurposeOfTransaction.Value = value.OptionText;
			IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_PurposeOfTransaction.Value);
			OnPropertyChanged(nameof(PurposeOfTransactionItemSelected));
		}
	}
	/// <summary>
	/// Same visibility rebuild as UpdateTransferFromList, applied to
	/// PurposeOfTransactionItemsSource.
	/// </summary>
	private void UpdatePurposeOfTransactionList(PopupDropDownModel ci)
	{
		if (ci != null)
		{
			if (PurposeOfTransactionItemsSource.Any(x => x.OptionValue == ci.OptionValue))
			{
				var ItemsSource = new ObservableCollection<PopupDropDownModel>(PurposeOfTransactionItemsSource);

				foreach (PopupDropDownModel pdm in ItemsSource)
				{
					if (ci.OptionValue.Equals(pdm.OptionValue))
					{
						pdm.IsVisible = true;
					}
					else
					{
						pdm.IsVisible = false;
					}
				}
				PurposeOfTransactionItemsSource = ItemsSource;
			}
		}
	}
	public double PurposeOfTransactionPopupHeight
	{
		get { return _PurposeOfTransactionPopupHeight; }
		set
		{
			_PurposeOfTransactionPopupHeight = value;
			OnPropertyChanged(nameof(PurposeOfTransactionPopupHeight));
		}
	}
	public PropertyBase ReceiverRelationship
	{
		get { return _ReceiverRelationship; }
		set
		{
			_ReceiverRelationship = value;
			OnPropertyChanged(nameof(ReceiverRelationship));
		}
	}
	public ObservableCollection<PopupDropDownModel> ReceiverRelationshipItemsSource
	{
		get { return _ReceiverRelationshipItemsSource; }
		set
		{
			_ReceiverRelationshipItemsSource = value;
			ReceiverRelationshipPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
			OnPropertyChanged(nameof(ReceiverRelationshipItemsSource));
		}
	}
	/// <summary>
	/// Shows OptionText in ReceiverRelationship after rebuilding the list. It reads value without a
	/// null check.
	/// </summary>
	public PopupDropDownModel ReceiverRelationshipItemSelected
	{
		get { return _ReceiverRelationshipItemSelected; }
		set
		{
			_ReceiverRelationshipItemSelected = value;
			UpdateReceiverRelationshipList(value);
			ReceiverRelationship.Value = value.OptionText;
			IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_ReceiverRelationship.Value);
			OnPropertyChanged(nameof(ReceiverRelationshipItemSelected));
		}
	}
	/// <summary>
	/// Same visibility rebuild as UpdateTransferFromList, applied to
	/// ReceiverRelationshipItemsSource.
	/// </summary>
	private void UpdateReceiverRelationshipList(PopupDropDownModel ci)
	{
		if (ci != null)
		{
			if (ReceiverRelationshipItemsSource.Any(x => x.OptionValue == ci.OptionValue))
			{
				var ItemsSource = new ObservableCollection<PopupDropDownModel>(ReceiverRelationshipItemsSource);

				foreach (PopupDropDownModel pdm in ItemsSource)
				{
					if (ci.OptionValue.Equals(pdm.OptionValue))
					{
						pdm.IsVisible = true;
					}
					else
					{
						pdm.IsVisible = false;
					}
				}
				ReceiverRelationshipItemsSource = ItemsSource;
			}
		}
	}
	public double ReceiverRelationshipPopupHeight
	{
		get { return _ReceiverRelationshipPopupHeight; }
		set
		{
			_ReceiverRelationshipPopupHeight = value;
			OnPropertyChanged(nameof(ReceiverRelationshipPopupHeight));
		}
	}
	public PropertyBase ReceiverOccupation
	{
		get { return _ReceiverOccupation; }
		set
		{
			_ReceiverOccupation = value;
			OnPropertyChanged(nameof(ReceiverOccupation));
		}
	}
	public ObservableCollection<PopupDropDownModel> ReceiverOccupationItemsSource
	{
		get { return _ReceiverOccupationItemsSource; }
		set
		{
			_ReceiverOccupationItemsSource = value;
			ReceiverOccupationPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
			OnPropertyChanged(nameof(ReceiverOccupationItemsSource));
		}
	}
	/// <summary>
	/// Shows OptionText in ReceiverOccupation after rebuilding the list through
	/// UpdateSenderOccupationList. It reads value without a null check.
	/// </summary>
	public PopupDropDownModel ReceiverOccupationItemSelected
	{
		get { return _ReceiverOccupationItemSelected; }
		set
		{
			_ReceiverOccupationItemSelected = value;
			UpdateSenderOccupationList(value);
			ReceiverOccupation.Value = value.OptionText;
			IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_ReceiverOccupation.Value);
			OnPropertyChanged(nameof(ReceiverOccupationItemSelected));
		}
	}
	/// <summary>
	/// Same visibility rebuild as UpdateTransferFromList, applied to ReceiverOccupationItemsSource
	/// despite the method's name.
	/// </summary>
	private void UpdateSenderOccupationList(PopupDropDownModel ci)
	{
		if (ci != null)
		{
			if (ReceiverOccupationItemsSource.Any(x => x.OptionValue == ci.OptionValue))
			{
				var ItemsSource = new ObservableCollection<PopupDropDownModel>(ReceiverOccupationItemsSource);

				foreach (PopupDropDownModel pdm in ItemsSource)
				{
					if (ci.OptionValue.Equals(pdm.OptionValue))
					{
						pdm.IsVisible = true;
					}
					else
					{
						pdm.IsVisible = false;
					}
				}
				ReceiverOccupationItemsSource = ItemsSource;
			}
		}
	}
	public double ReceiverOccupationPopupHeight
	{
		get { return _ReceiverOccupationPopupHeight; }
		set
		{
			_ReceiverOccupationPopupHeight = value;
			OnPropertyChanged(nameof(ReceiverOccupationPopupHeight));
		}
	}
	public PropertyBase MTCN
	{
		get { return _MTCN; }
		set
		{
			_MTCN = value;
			OnPropertyChanged(nameof(MTCN));
		}
	}
	public PropertyBase SenderFirstName
	{
		get { return _SenderFirstName; }
		set
		{
			_SenderFirstName = value;
			OnPropertyChanged(nameof(SenderFirstName));
		}
	}
	public PropertyBase SenderMiddleName
	{
		get { return _SenderMiddleName; }
		set
		{
			_SenderMiddleName = value;
			OnPropertyChanged(nameof(SenderMiddleName));
		}
	}
	public PropertyBase SenderLastName
	{
		get { return _SenderLastName; }
		set
		{
			_SenderLastName = value;
			OnPropertyChanged(nameof(SenderLastName));
		}
	}
	public PropertyBase Amount
	{
		get { return _Amount; }
		set
		{
			_Amount = value;
			OnPropertyChanged(nameof(Amount));
		}
	}
	/// <summary>
	/// The raw and display forms of the rate are kept separately, and nothing in this class derives
	/// one from the other.
	/// </summary>
	public string ExchangeRate
	{
		get { return _ExchangeRate; }
		set
		{
			_ExchangeRate = value;
			OnPropertyChanged(nameof(ExchangeRate));
		}
	}
	public string DisplayExchangeRate
	{
		get { return _DisplayExchangeRate; }
		set
		{
			_DisplayExchangeRate = value;
			OnPropertyChanged(nameof(DisplayExchangeRate));
		}
	}
	/// <summary>
	/// This setter raises no PropertyChanged, so a bound view does not refresh when the value
	/// changes. LowPriorityCurrency, TransferFeeAmount and TransferAmount behave the same way.
	/// </summary>
	public string HighPriorityCurrency
	{
		get { return _HighPriorityCurrency; }
		set
		{
			_HighPriorityCurrency = value;
		}
	}
	public string LowPriorityCurrency
	{
		get { return _LowPriorityCurrency; }
		set
		{
			_LowPriorityCurrency = value;
		}
	}
	public string TransferFeeAmount
	{
		get { return _TransferFeeAmount; }
		set
		{
			_TransferFeeAmount = value;
		}
	}
	public string EquivalentAmount
	{
		get { return _EquivalentAmount; }
		set
		{
			_EquivalentAmount = value;
			OnPropertyChanged(nameof(EquivalentAmount));
		}
	}
	public string EquivalentAmountForReceiver
	{
		get { return _EquivalentAmountForReceiver; }
		set
		{
			_EquivalentAmountForReceiver = value;
			OnPropertyChanged(nameof(EquivalentAmountForReceiver));
		}
	}
	public string TransferAmount
	{
		get { return _TransferAmount; }
		set
		{
			_TransferAmount = value;
		}
	}
	public bool IsCrossCurrency
	{
		get { return _IsCrossCurrency; }
		set
		{
			_IsCrossCurrency = value;
			OnPropertyChanged(nameof(IsCrossCurrency));
		}
	}
	public bool IsTermsAndConditionsChecked
	{
		get { return _IsTermsAndConditionsChecked; }
		set
		{
			_IsTermsAndConditionsChecked = value;
			OnPropertyChanged(nameof(IsTermsAndConditionsChecked));
		}
	}
	public bool IsAcceptPrivacyPolicyChecked
	{
		get { return _IsAcceptPrivacyPolicyChecked; }
		set
		{
			_IsAcceptPrivacyPolicyChecked = value;
			OnPropertyChanged(nameof(IsAcceptPrivacyPolicyChecked));
		}
	}
	/// <summary>
	/// IsFromTemplate, IsFromTransfer and IsFromFavorite are only stored and notified here. No
	/// member of this class branches on them.
	/// </summary>
	public bool IsFromTemplate
	{
		get { return _isFromTemplate; }
		set
		{
			_isFromTemplate = value;
			OnPropertyChanged(nameof(IsFromTemplate));
		}
	}
	public bool IsFromTransfer
	{
		get { return _isFromTransfer; }
		set
		{
			_isFromTransfer = value;
			OnPropertyChanged(nameof(IsFromTransfer));
		}
	}
	public bool IsFromFavorite
	{
		get { return _isFromFavorite; }
		set
		{
			_isFromFavorite = value;
			OnPropertyChanged(nameof(IsFromFavorite));
		}
	}
}
