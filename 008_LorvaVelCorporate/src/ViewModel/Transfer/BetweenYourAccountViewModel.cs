/*
 * Drives the own-account transfer form. The page binds to these properties and sends the tapped
 * control's name through EntryTappedCommand to ProcessKeyTapped, which focuses and restyles
 * editors or opens account, contract, frequency and currency popups over a screen capture. Picking
 * a source account sets its currency, number and USD equivalent. It also rebuilds the destination
 * list without that account and the contract list for the currency pair, and picking a destination
 * does the same for its side. Choosing a contract fills amount, rates, equivalent and hash from
 * its AllContractDBList row, while "Indicative" or a cleared choice empties them again. Several
 * setters, and the PaymentCurrency getter, write the global AppUtility.DecimalPlacesRequired, so
 * the last one to run sets the amount format.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Transfer
{

    /// <summary>
    /// SetProperty, OnPropertyChanged, ContentPage, ToAccountList, CurrencySymbolMap,
    /// IsPopUpDropDownOpen and the other members used but not declared here are inherited from
    /// ViewModelBase, the only base type.
    /// </summary>
    public class BetweenYourAccountViewModel : ViewModelBase
    {
      private bool _isRecurringTransfer;
      /// <summary>The transfer repeats (frequency "1307" from FrequencyItemSelected).</summary>
      public bool IsRecurringTransfer { get => _isRecurringTransfer; set => SetProperty(ref _isRecurringTransfer, value); }

      private bool _isFutureDated;
      /// <summary>The transfer runs once on a later date (frequency "70").</summary>
      public bool IsFutureDated { get => _isFutureDated; set => SetProperty(ref _isFutureDated, value); }

      private PropertyBase _frequency = new PropertyBase();
      /// <summary>The frequency field of a recurring transfer, with its validation state.</summary>
      public PropertyBase Frequency { get => _frequency; set => SetProperty(ref _frequency, value); }

      /// <summary>The frequency picked shows in its field, as the standing order's does.</summary>
      public override PopupDropDownModel FrequencyItemSelected { get => base.FrequencyItemSelected; set { base.FrequencyItemSelected = value; Frequency.Value = value?.OptionText; } }

      private bool _isDailyLimitApplicable;
      /// <summary>The service-limit record ("6") says a daily limit applies ("1635" = "Y").</summary>
      public bool IsDailyLimitApplicable { get => _isDailyLimitApplicable; set => SetProperty(ref _isDailyLimitApplicable, value); }

      private string _serviceLimit = string.Empty;
      /// <summary>The daily limit shown under the amount, e.g. "50,000.00 USD".</summary>
      public string ServiceLimit { get => _serviceLimit; set => SetProperty(ref _serviceLimit, value); }

      private BFDictionary<string, string> _transResponse;
      private IList<FavoriteListModel> _favList;
      private IList<BFDictionary<string, string>> _parsedResponse;
      private IList<BFDictionary<string, string>> _editInstructionData;
      /// <summary>
      /// Takes the tapped control's name as its string parameter; ProcessKeyTapped compares it with
      /// fixed control names and also uses it for FindByName.
      /// </summary>
      public ICommand EntryTappedCommand { get; private set; }
      /// <summary>
      /// Contract rows filtered by FilterContractNumberList and read by ContractNumberItemSelected.
      /// "1127" is the number used as the option value, "2373" and "2374" the from and to
      /// currencies, "1045" the figure shown as available amount, "1071" the rate and "2376" the
      /// validity text. "1044", "1591", "1592", "2492", "2493" and "1554" are copied into the
      /// summary fields when a contract is chosen.
      /// </summary>
      public IList<BFDictionary<string, string>> AllContractDBList = new List<BFDictionary<string, string>>();
      public List<BFDictionary<string, string>> AllAccountList = new List<BFDictionary<string, string>>();
      // The "142" rows of the account list response (USD equivalent "1036" per currency "1043"), set by the page that loads the accounts.
      public List<BFDictionary<string, string>> EquivalentDataBundle = new List<BFDictionary<string, string>>();

      #region "Properties"
      private bool _isFromTemplate;
      private bool _isFromFavorite;
      private bool _isFromTransfer;
      private bool _HasContractNumber;
      private double _ContractNumberPopupHeight;
      private string _TransferAmount;
      private string _TotalDebitAmount;
      private bool _isCrossCurr;
      private bool _isShowSummary;
      private bool _isShowRate;
      private bool _IsCrossCurrency;
      private bool _IsContractLimitExceed;
      private bool _ShowNotesMandatoryMsg;
      private string _hashdata;
      #endregion
      private bool _servicelimerror;
      private bool _isPromoCode;
      private string _TransactionCurrency;
      private bool _IsConractNoInfoTextVisible;
      private bool _IsContractNumberToShow;

      private PropertyBase _TransferFrom = new PropertyBase();



        /// <summary>
        /// Sets the header text and navigation colours, binds EntryTappedCommand to
        /// ProcessKeyTapped, gives each validated field its message and loads the purpose label.
        /// None of this reads account or contract data, so it holds before the page supplies any.
        /// </summary>
        public BetweenYourAccountViewModel()
        {

            HeaderText = DraraRiaResx.lblOwnAccountTransfer;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationTextColor = "#ffffff";

            #region Validation Message Set
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            TransferFrom.ValidationMessage = DraraRiaResx.validation_transfer_from_account;
            TransferTo.ValidationMessage = DraraRiaResx.validation_transfer_to_account;
            DebitAmount.ValidationMessage = DraraRiaResx.validation_transfer_amount;
            Notes.ValidationMessage = DraraRiaResx.validation_transfer_note;
            PromoCode.ValidationMessage = DraraRiaResx.promo_code_validation;
            #endregion
            HeaderText = DraraRiaResx.lblOwnAccountTransfer;
            PaymentPurposeLabel = AppUtility.GetResource("label_Purpose_of_transfer");
            
            
        }

      public BFDictionary<string, string> TransResponse
      {
          get { return _transResponse; }
          set
          {
              _transResponse = value;
              OnPropertyChanged("TransResponse");
          }
      }

      public IList<FavoriteListModel> FavList
      {
          get { return _favList; }
          set
          {
              _favList = value;
              OnPropertyChanged("FavList");
          }
      }

      public IList<BFDictionary<string, string>> ParsedResponse
      {
          get { return _parsedResponse; }
          set
          {
              _parsedResponse = value;
              OnPropertyChanged("ParsedResponse");
          }
      }

      public IList<BFDictionary<string, string>> editInstructionData
      {
          get { return _editInstructionData; }
          set
          {
              _editInstructionData = value;
              OnPropertyChanged("editInstructionData");
          }
      }



        /// <summary>
        /// Routes a tap by control name. Editor keys show and focus their editor, colour its border
        /// and label, and close the account popups. Popup keys capture the screen, hand the bytes
        /// to the popup and show it. Any other name closes the account and contract popups. It is
        /// async void, so a throw inside it is not returned to the command.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            // A null or empty name does nothing and leaves every popup and the open flag as they
            // are.
            if (!string.IsNullOrEmpty(k))
            {
                // All five controls are looked up on every tap, whatever the key; with no
                // ContentPage each is null and the branches that need one skip their work.
                var pFrom = ContentPage?.FindByName<PopUpAccountDropDown>("TransferFromPopUp");
                var pTo = ContentPage?.FindByName<PopUpAccountDropDown>("TransferToPopUp");
                var cn = ContentPage?.FindByName<PopupDropDown>("ContractNumberPopup");
                var pfreq = ContentPage?.FindByName<PopupDropDown>("FrequencyPopup");
                var cp = ContentPage?.FindByName<PopupDropDown>("CurrencyPopup");
                // This test stands apart from the else-if chain below, so a "txtTransferPurpose"
                // tap also reaches that chain's final else, which hides the contract popup too.
                if (k == "txtTransferPurpose")
                {
                    EntryItemEditor entry = ContentPage?.FindByName<EntryItemEditor>(k);
                    CustomControl.CustomEditor control = entry?.FindByName<CustomControl.CustomEditor>("customText");
                    if (control != null)
                    {
                        control.IsVisible = true;
                        // The editor's fourth ancestor must be a Border, and its grandparent a
                        // StackLayout whose first child is the field label. If the template nests
                        // differently the casts give null and the next two lines throw.
                        Microsoft.Maui.Controls.Border borderEntry = control.Parent.Parent.Parent.Parent as Microsoft.Maui.Controls.Border;
                        Microsoft.Maui.Controls.Label labelEntry = (control.Parent.Parent as StackLayout).Children[0] as Microsoft.Maui.Controls.Label;
                        // The "softBlue" entry of the merged "Colors" dictionary marks the active
                        // field, and the label turns grey while it is edited.
                        borderEntry.Stroke = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                        labelEntry.TextColor = Microsoft.Maui.Graphics.Color.FromArgb("#808080");
                        // Focus is queued through MainThread, so it comes after the editor has
                        // been made visible.
                        MainThread.BeginInvokeOnMainThread(() => control.Focus());
                    }
                    // Opening an editor closes both account popups and clears the open flag, so
                    // the keyboard stays up at the end of the method.
                    IsPopUpDropDownOpen = false;
                    if (pFrom != null) pFrom.IsVisible = false;
                    if (pTo != null) pTo.IsVisible = false;
                }
                // Same show, restyle and focus steps as the purpose editor, for the narration
                // editor. This is the head of the else-if chain every other key goes through.
                if (k == "txtNarration")
                {
                    EntryItemEditor entry = ContentPage?.FindByName<EntryItemEditor>(k);
                    CustomControl.CustomEditor control = entry?.FindByName<CustomControl.CustomEditor>("customText");
                    if (control != null)
                    {
                        control.IsVisible = true;
                        Microsoft.Maui.Controls.Border borderEntry = control.Parent.Parent.Parent.Parent as Microsoft.Maui.Controls.Border;
                        Microsoft.Maui.Controls.Label labelEntry = (control.Parent.Parent as StackLayout).Children[0] as Microsoft.Maui.Controls.Label;
                        borderEntry.Stroke = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                        labelEntry.TextColor = Microsoft.Maui.Graphics.Color.FromArgb("#808080");
                        MainThread.BeginInvokeOnMainThread(() => control.Focus());
                    }
                    IsPopUpDropDownOpen = false;
                    if (pFrom != null) pFrom.IsVisible = false;
                    if (pTo != null) pTo.IsVisible = false;
                }

               else if (k == "ddlFrequency")
                {                   
                    if (pfreq != null)
                    {
                        // The screen is captured first and passed to the popup's ImgBAr, and only
                        // after that await is the popup shown and the open flag set.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] capturedImageBytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            pfreq.ImgBAr = capturedImageBytes;
                            pfreq.IsVisible = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                 else if (k == "ddlContractNumber")
                {
                    if (cn != null)
                    {
                        // Same capture-then-show steps as the frequency popup, for the contract
                        // number popup.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] capturedImageBytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            cn.ImgBAr = capturedImageBytes;
                            cn.IsVisible = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlTransferFrom")
                {
                    if (pFrom != null)
                    {
                        // Same capture-then-show steps, for the source account popup.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] capturedImageBytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            pFrom.ImgBAr = capturedImageBytes;
                            pFrom.IsVisible = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlTransferTo")
                {
                    if (pTo != null)
                    {
                        // Same capture-then-show steps, for the destination account popup.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] capturedImageBytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            pTo.ImgBAr = capturedImageBytes;
                            pTo.IsVisible = true;
                            pTo.IsVisible = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "PromoCode")
                {
                    // The promo entry sits in a Frame rather than a Border, so its colour goes on
                    // BorderColor. Its top margin is pulled up by 10, and unlike the editors this
                    // branch leaves the account popups and the open flag as they are.
                    EntryItemText entry = ContentPage?.FindByName<EntryItemText>(k);
                    CustomControl.CustomEntry control = entry?.FindByName<CustomControl.CustomEntry>("customText");
                    if (control != null)
                    {
                        control.Margin=new Microsoft.Maui.Thickness(0.00, -10.00, 0.00, 0.00);
                        control.IsVisible = true;
                        Microsoft.Maui.Controls.Frame borderEntry = control.Parent.Parent.Parent.Parent as Microsoft.Maui.Controls.Frame;
                        Microsoft.Maui.Controls.Label labelEntry = (control.Parent.Parent as StackLayout).Children[0] as Microsoft.Maui.Controls.Label;
                        borderEntry.BorderColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                        labelEntry.TextColor = Microsoft.Maui.Graphics.Color.FromArgb("#808080");
                        MainThread.BeginInvokeOnMainThread(() => control.Focus());
                    }
    }
                else if (k == "txtDebitAmount")
                {
                    // The amount field's border turns transparent rather than soft blue, and the
                    // account popups close as for the editors.
                    EntryItemAmount entry = ContentPage?.FindByName<EntryItemAmount>(k);
                    CustomControl.FormattedAmountEntry control = entry?.FindByName<CustomControl.FormattedAmountEntry>("customAmount");
                    if (control != null)
                    {
                        control.IsVisible = true;
                        Microsoft.Maui.Controls.Border borderEntry = control.Parent.Parent.Parent.Parent as Microsoft.Maui.Controls.Border;
                        Microsoft.Maui.Controls.Label labelEntry = (control.Parent.Parent as StackLayout).Children[0] as Microsoft.Maui.Controls.Label;
                        borderEntry.Stroke = Colors.Transparent;
                        MainThread.BeginInvokeOnMainThread(() => control.Focus());

                    }
                    IsPopUpDropDownOpen = false;
                    if (pFrom != null) pFrom.IsVisible = false;
                    if (pTo != null) pTo.IsVisible = false;
    }
                else if (k == "ddlCurrency")
                {
                    // The currency field is both an entry and a popup. When the entry and its
                    // "SLCustomEntry" layout exist, the entry is shown and focused with its
                    // prefilled label hidden, and the currency popup opens as well.
                    EntryItemDropdown control = ContentPage?.FindByName<EntryItemDropdown>(k);
                    CustomControl.CustomEntry entry = control?.FindByName<CustomControl.CustomEntry>("customDropdown");
                    if (control?.FindByName<StackLayout>("SLCustomEntry") != null && entry != null)
                    {
                        entry.IsVisible = true;
                        control.PrefilledLabelTextVisible = false;
                        MainThread.BeginInvokeOnMainThread(() => entry.Focus());
                    }

                    if (cp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] capturedImageBytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            cp.ImgBAr = capturedImageBytes;
                            cp.IsVisible = true;
                            cp.IsVisible = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "txtCurrency")
                {
                    // Shows and focuses the text currency entry; no popup or flag changes.
                    EntryItemText entry = ContentPage?.FindByName<EntryItemText>(k);
                    CustomControl.CustomEntry control = entry?.FindByName<CustomControl.CustomEntry>("customText");
                    if (control != null)
                    {
                        control.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() => control.Focus());
                    }
                }
                else
                {
                    // Any unmatched key closes the two account popups and the contract popup. The
                    // frequency and currency popups stay as they are.
                    IsPopUpDropDownOpen = false;
                    if (pFrom != null) pFrom.IsVisible = false;
                    if (pTo != null) pTo.IsVisible = false;
                    if (cn != null) cn.IsVisible = false;
                }
               
                
                // Reads the flag as it stands when this line runs. The popup branches set it only
                // after their awaited capture, and the editor branches have just cleared it.
                if (IsPopUpDropDownOpen)
                {
                    AppUtility.AppImpl.HideKeyboard();
                }
            }
        }

        public PropertyBase TransferFrom
        {
            get { return _TransferFrom; }
            set
            {
                _TransferFrom = value;
                OnPropertyChanged("TransferFrom");
            }
        }

        private PropertyBase _TransferCurrency = new PropertyBase();

        public PropertyBase TransferCurrency
        {
            get { return _TransferCurrency; }
            set
            {
                _TransferCurrency = value;
                OnPropertyChanged("TransferCurrency");
            }
        }

        private ObservableCollection<PopupDropDownModel> _transferFromItemsSource = new ObservableCollection<PopupDropDownModel>();

        /// <summary>
        /// The list of source accounts offered in the "from" popup.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> TransferFromItemsSource
        {
            get { return _transferFromItemsSource; }
            set
            {
                _transferFromItemsSource = value;
                // Assigning a new list recomputes the popup height with the account-dropdown
                // sizing key; adding to the existing collection does not.
                TransferFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged("TransferFromItemsSource");
            }
        }

        private PopupDropDownModel _TransferFromItemSelected = new PopupDropDownModel();

        /// <summary>
        /// A source choice drives most of the form. It marks the item in the list and fills the
        /// source text, currency, USD equivalent, decimals and symbol. It then rebuilds the
        /// contracts for the new pair and the destination list without this account, and hides the
        /// cross-currency summary.
        /// </summary>
        public PopupDropDownModel TransferFromItemSelected
        {
            get { return _TransferFromItemSelected; }
            set
            {
                _TransferFromItemSelected = value;
                // Marks this item as the chosen one and reassigns the list, which recomputes its
                // popup height.
                UpdateTransferFromList(value);
                // OptionValue is split on '|' with empty parts dropped. An option value that is
                // only bars gives an empty array and skips the block that fills currency and
                // account number.
                string[] cuffstrArray = value.OptionValue.Split(new[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);               
                if (cuffstrArray.Length > 0)
                {                    
                    // Every base currency takes the default case.
                    switch (AppUtility.BaseCurrency)
                    {
                    
                        default:
                            // e.g. "Savings (main)" with display number "12-345" becomes "Savings
                            // (12-345) ": the "(main)" marker is dropped, the display number is
                            // appended, and a trailing space is kept.
                            if(value.OptionText.Contains("(main)"))
                            {
                                TransferFrom.Value = (value.OptionText).Replace("(main)", "") + "(" + value.AccountNumberForDisplay + ") ";
                            }
                            else
                            {
                                TransferFrom.Value = value.OptionText + "(" + value.AccountNumberForDisplay + ") ";
                            }                            
                            break;
                    }

                    // TransferCurrency and TransactionCurrency both take the account currency. The
                    // lookups below use its first three characters, so the currency must be at
                    // least three long.
                    TransferCurrency.Value = value.Currency;
                    TransactionCurrency = value.Currency;
                    // Looks for the EquivalentDataBundle row whose "1043" equals the currency
                    // code. SingleOrDefault throws if two rows share a code, and with no match
                    // both USD fields keep their earlier values.
                    if (EquivalentDataBundle.Any(x => x["1043"].Equals(TransferCurrency.Value.Substring(0, 3))))
                    {
                        EquiUSDAmount = EquivalentDataBundle
                        .Where(x => x["1043"].Equals(TransferCurrency.Value.Substring(0, 3)))
                        .Select(m => m["1036"]).SingleOrDefault();

                        EquiUSDCurrency = EquivalentDataBundle
                        .Where(x => x["1043"].Equals(TransferCurrency.Value.Substring(0, 3)))
                        .Select(m => m["1043"]).SingleOrDefault();
                    }

                    if (value != null && !string.IsNullOrEmpty(value.Currency))
                    {
                        string currency = value.Currency;

                        // DecimalPlacesRequired is global in AppUtility, so this sets the amount
                        // format for every later reader until another setter or the
                        // PaymentCurrency getter changes it.
                        AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(currency);

                        // The symbol is looked up only when the option value had a second part
                        // after splitting. A currency missing from CurrencySymbolMap gives an
                        // empty symbol, which hides it.
                        SourceAccountCurrency = cuffstrArray.Length > 1 ?
                            (CurrencySymbolMap.ContainsKey(currency) ?
                                CurrencySymbolMap[currency] : string.Empty) : string.Empty;
                        CurrencySymbolToShow = SourceAccountCurrency.Length > 0;

                        ContractsNumber.Value = string.Empty;
                        ContractNumberItemSelected = null;
                    }

                    // e.g. an option value "123 | " becomes "123"; the destination filters leave
                    // out the account whose number equals this.
                    AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
                }

                // The contract selection is reset before and after filtering, so a contract chosen
                // for the old account pair never survives a source change. Setting the selection
                // to null also clears the amounts, rate and hash a chosen contract filled in.
                ContractsNumber.Value = string.Empty;

                // Matches contracts against the current destination's currency. Before any
                // destination is picked, that is the Currency of the initial empty model.
                FilterContractNumberList(value.Currency, TransferToItemSelected.Currency);
                // Contracts are offered only for a cross-currency pair with at least one matching
                // contract. e.g. USD to USD gives false even when rows exist, and false re-enables
                // the amount field.
                HasContractNumber = value != null && TransferToItemSelected != null &&
                    value.Currency != TransferToItemSelected.Currency && ContractNumberItemsSource.Count > 0;

                ContractsNumber.Value = string.Empty;
                ContractNumberItemSelected = null;

                // The destination list is rebuilt only when a source account number was found.
                if (value != null && !string.IsNullOrWhiteSpace(AccntNumberFrom.Value))
                {
                    // For the "BFBFL" institution the destination list depends on the source
                    // currency. A base-currency source limits destinations to base-currency
                    // accounts, THB allows base or THB, and any other currency takes the plain
                    // filter. The Lak and Thb flags say which description shows.
                    if ("BFBFL".Equals(AppUtility.FinancialInstitutionId, StringComparison.OrdinalIgnoreCase))
                    {
                        // TransferCurrency.Value must equal BaseCurrency in full, ignoring case; a
                        // value with anything more takes the THB test or the plain filter.
                        if (AppUtility.BaseCurrency.Equals(TransferCurrency.Value, StringComparison.OrdinalIgnoreCase))
                        {
                            ShowLakCurrencyDescription = true;
                            ShowThbCurrencyDescription = false;
                            FilterTransferToListForLaosCurrency(value, TransferCurrency.Value);
                           
                        }
                        else if ("THB".Equals(TransferCurrency.Value, StringComparison.OrdinalIgnoreCase))
                        {
                            ShowLakCurrencyDescription = false;
                            ShowThbCurrencyDescription = true;
                            FilterTransferToListForLaosCurrency(value, TransferCurrency.Value);
                        }
                        else
                        {
                            ShowLakCurrencyDescription = false;
                            ShowThbCurrencyDescription = false;
                            FilterTransferToList(value);
                        }
                    }
                    else
                    {
                        ShowLakCurrencyDescription = false;
                        ShowThbCurrencyDescription = false;
                        FilterTransferToList(value);
                    }
                    
                }

                // Any source change hides the cross-currency summary; only choosing a contract
                // sets these true again.
                IsCrossCurrency = false;
                IsShowSummary = false;

                OnPropertyChanged("TransferFromItemSelected");
            }
        }
        public bool IsFromTemplate
        {
            get
            {
                return _isFromTemplate;
            }
            set
            {
                _isFromTemplate = value;
                OnPropertyChanged("IsFromTemplate");           
            }
        }

        public bool isFromFavorite
        {
            get
            {
                return _isFromFavorite;
            }
            set
            {
                _isFromFavorite = value;
                OnPropertyChanged("isFromFavorite");
            }
        }

        public bool IsFromTransfer
        {
            get
            {
                return _isFromTransfer;
            }
            set
            {
                _isFromTransfer = value;
                OnPropertyChanged("IsFromTransfer");
            }
        }

        /// <summary>
        /// Rebuilds TransferToItemsSource in place from ToAccountList, leaving out the source
        /// account. Each entry shows the holder name (empty when null), number, currency with
        /// amount, and the display-formatted number.
        /// </summary>
        private void FilterTransferToList(PopupDropDownModel value)
        {
            TransferToItemsSource.Clear();

            // Exclusion is exact, case-sensitive string equality with AccntNumberFrom.Value, so
            // only the account stored under that same number is left out.
            foreach (DropDownAccountModel keyPair in ToAccountList
                .Where(s => !s.AccountNumber.Equals(AccntNumberFrom.Value))
                .Select(s => s).ToList())
            {
                TransferToItemsSource.Add(new PopupDropDownModel(
                  keyPair.AccountHolderName ?? "",
                  keyPair.AccountNumber + " | ",
                  keyPair.Currency + " " + keyPair.Amount  + " ",
                  keyPair.AccountNumber,
                  keyPair.Currency,AppUtility.FormatAccountNumberForDisplay(keyPair.AccountNumber),""));
            }

            // Adding to the existing collection bypasses the setter, so the popup height is
            // recomputed here by hand.
            TransferToPopupHeight = AppUtility.GetDropDownHeight(TransferToItemsSource, "POPUP_ACCOUNT_DROPDOWN");
            // Only the shown destination text and currency are cleared; TransferToItemSelected
            // keeps its previous model until the user picks again.
            TransferTo.Value = string.Empty;
            TransferToCurrency.Value = string.Empty;
            
        }

        /// <summary>
        /// Same rebuild as FilterTransferToList, with a currency filter first. A base-currency
        /// source keeps only base-currency destinations, a THB source keeps base and THB ones, and
        /// any other currency passed here keeps all.
        /// </summary>
        private void FilterTransferToListForLaosCurrency(PopupDropDownModel value,string currency)
        {
            TransferToItemsSource.Clear();
            IList<DropDownAccountModel> toaccountList = ToAccountList
                
                .Where(s => !s.AccountNumber.Equals(AccntNumberFrom.Value))
                .Select(s => s).ToList();
            // The currency argument is compared with BaseCurrency and "THB" case-sensitively,
            // while account currencies are compared ignoring case.
            if(currency.Equals(AppUtility.BaseCurrency))
            {
                toaccountList = toaccountList.Where(x => x.Currency.Equals(AppUtility.BaseCurrency, StringComparison.OrdinalIgnoreCase)).ToList();
            }
            else if(currency.Equals("THB"))
            {
                toaccountList = toaccountList.Where(x => x.Currency.Equals(AppUtility.BaseCurrency, StringComparison.OrdinalIgnoreCase) 
                || x.Currency.Equals("THB", StringComparison.OrdinalIgnoreCase)).ToList();
            }
            foreach (DropDownAccountModel keyPair in toaccountList)
            {
                TransferToItemsSource.Add(new PopupDropDownModel(
                  keyPair.AccountHolderName ?? "",
                  keyPair.AccountNumber + " | ",
                  keyPair.Currency + " " + keyPair.Amount + " ",
                  keyPair.AccountNumber,
                  keyPair.Currency, AppUtility.FormatAccountNumberForDisplay(keyPair.AccountNumber), ""));
            }

            TransferToPopupHeight = AppUtility.GetDropDownHeight(TransferToItemsSource, "POPUP_ACCOUNT_DROPDOWN");
            TransferTo.Value = string.Empty;
            TransferToCurrency.Value = string.Empty;

        }
        /// <summary>
        /// Lists the contracts usable for a from/to pair. A row qualifies when its "1045" reads
        /// above zero, its "2373" equals fromCurrency and its "2374" equals toCurrency, compared
        /// exactly. Each becomes an option valued by its "1127" number, with text joining number,
        /// available amount, pair, rate and validity.
        /// </summary>
        private void FilterContractNumberList(string fromCurrency, string toCurrency)
        {
            // Clearing the current collection first means no match leaves an empty list.
            // ContractNumberPopupHeight is recomputed only when a new list replaces it below, so
            // after an empty result it keeps its old value.
            ContractNumberItemsSource.Clear();
            var tempPopupItems = new ObservableCollection<PopupDropDownModel>();

            if (AllContractDBList != null && AllContractDBList.Count > 0)
            {
                if (AllContractDBList.Any(x => AppUtility.TryCastToDouble(x["1045"]) > 0.00 && x["2373"].Equals(fromCurrency) && x["2374"].Equals(toCurrency)))
                {
                    var tempSymbol = AllContractDBList.Where(x => AppUtility.TryCastToDouble(x["1045"]) > 0.00 && x["2373"].Equals(fromCurrency) && x["2374"].Equals(toCurrency)).ToList();
                    if (tempSymbol != null && tempSymbol.Count > 0)
                    {
                        foreach (var item in tempSymbol)
                        {
                            // The available amount is formatted in the destination currency "2374"
                            // of the same row.
                            string availableAmount = $@"{DraraRiaResx.available_amount} : {AppUtility.ConvertAmountToCurrencySpecific(item["1045"], item["2374"])}";
                            string BSCurrency = item["2373"] + " to " + item["2374"];
                            // Gives "<one unit of 1591, formatted> = <1071> <1592>", the same
                            // pattern DisplayRateConversion uses once a contract is chosen.
                            string ConRate = string.Format("{0} = {1} {2}", AppUtility.ConvertAmountToCurrencySpecific("1", item["1591"]), item["1071"], item["1592"]);
                            string validThru = $@"{DraraRiaResx.valid_until} : {item["2376"]}";
                            var tmpContractNo = $@"{item["1127"]}, {availableAmount}, {BSCurrency}, {ConRate}, {validThru}";
                            tempPopupItems.Add(new PopupDropDownModel(tmpContractNo, item["1127"]));

                        }
                    }
                }
            }

            // The "Indicative" option is appended only after at least one contract, so a pair
            // without contracts offers no list. Assigning through the setter recomputes the popup
            // height, and ShowCurrency goes false until "Indicative" is chosen.
            if (tempPopupItems.Count > 0)
            {
                tempPopupItems.Add(new PopupDropDownModel(DraraRiaResx.standard_indicative_rate,"Indicative"));
                ContractNumberItemsSource = tempPopupItems;
                ShowCurrency = false;
            }
        }

        /// <summary>
        /// Marks the chosen item by setting IsVisible true on it and false on every other, matched
        /// on OptionValue; a null or unknown choice leaves the list alone. The copy holds the same
        /// item objects, and assigning it through the setter raises change notification and
        /// recomputes the height.
        /// </summary>
        private void UpdateTransferFromList(PopupDropDownModel ci)
        {
            if (ci != null && TransferFromItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var pdc = new ObservableCollection<PopupDropDownModel>(TransferFromItemsSource);
                foreach (var pd in pdc)
                    pd.IsVisible = ci.OptionValue.Equals(pd.OptionValue);
                TransferFromItemsSource = pdc;
            }
        }

        private PropertyBase _AccntNumberFrom = new PropertyBase();

        /// <summary>
        /// Source account number with bars and outer spaces removed; both destination filters
        /// compare against it.
        /// </summary>
        public PropertyBase AccntNumberFrom
        {
            get { return _AccntNumberFrom; }
            set
            {
                _AccntNumberFrom = value;
                OnPropertyChanged("AccntNumberFrom");
            }
        }

        private PropertyBase _AccntNumberTo = new PropertyBase();

        /// <summary>
        /// Destination account number, stripped of bars and outer spaces the same way as the
        /// source.
        /// </summary>
        public PropertyBase AccntNumberTo
        {
            get { return _AccntNumberTo; }
            set
            {
                _AccntNumberTo = value;
                OnPropertyChanged("AccntNumberTo");
            }
        }

        private PropertyBase _TransferTo = new PropertyBase();

        public PropertyBase TransferTo
        {
            get { return _TransferTo; }
            set
            {
                _TransferTo = value;
                OnPropertyChanged("TransferTo");
            }
        }

        private PropertyBase _TransferToCurrency = new PropertyBase();

        public PropertyBase TransferToCurrency
        {
            get { return _TransferToCurrency; }
            set
            {
                _TransferToCurrency = value;
                OnPropertyChanged("TransferToCurrency");
            }
        }

        private ObservableCollection<PopupDropDownModel> _transferToItemsSource = new ObservableCollection<PopupDropDownModel>();

        /// <summary>
        /// Assigning a new list recomputes TransferToPopupHeight; the filters add to the existing
        /// collection and set the height themselves.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> TransferToItemsSource
        {
            get { return _transferToItemsSource; }
            set
            {
                _transferToItemsSource = value;
                TransferToPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged("TransferToItemsSource");
            }
        }

        private PopupDropDownModel _TransferToItemSelected = new PopupDropDownModel();

        /// <summary>
        /// A destination choice fills its text, currency and number and decides whether a rate is
        /// shown. It refreshes decimals and symbol from the source currency, rebuilds the contracts
        /// for the pair and drops any chosen contract.
        /// </summary>
        public PopupDropDownModel TransferToItemSelected
        {
            get { return _TransferToItemSelected; }
            set
            {
                _TransferToItemSelected = value;
                UpdateTransferToList(value);

                // Split like the source value. The first part is the account number passed to
                // FormatAccountNumberForDisplay, e.g. "123 | " gives "123 ".
                string[] cufftoArray = value.OptionValue.Split(new[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (cufftoArray.Length > 0)
                {
                    TransferTo.Value = value.OptionText + "("+ AppUtility.FormatAccountNumberForDisplay(cufftoArray[0]) +") ";
                    TransferToCurrency.Value = value.Currency;
                    AccntNumberTo.Value = value.OptionValue.Replace("|", "").Trim();

                    // The rate shows when the first three characters of source and destination
                    // currency differ, e.g. "USD" and "EUR". Substring needs at least three
                    // characters in each.
                    if (TransferCurrency.Value.Length >= 2 && TransferCurrency.Value.Substring(0, 3) != TransferToCurrency.Value.Substring(0, 3))
                    {
                        isShowRate = true;
                    }
                    else
                    {
                        isShowRate = false;
                    }
                }

                IsCrossCurrency = false;
                IsShowSummary = false;              

                // Decimals and symbol follow the source currency, not the destination. Whether the
                // symbol is looked up still depends on this destination's option value having
                // split into more than one part.
                if (TransferFromItemSelected != null && !string.IsNullOrEmpty(TransferFromItemSelected.Currency))
                {
                    string currency = TransferFromItemSelected.Currency;

                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(currency);

                    SourceAccountCurrency = cufftoArray.Length > 1 ?
                        (CurrencySymbolMap.ContainsKey(currency) ?
                            CurrencySymbolMap[currency] : string.Empty) : string.Empty;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                }              

                // Rebuilds contracts for the new pair; HasContractNumber follows the same rule as
                // in the source setter.
                FilterContractNumberList(TransferFromItemSelected.Currency, value.Currency);
                HasContractNumber = value != null && TransferFromItemSelected != null &&
                    value.Currency != TransferFromItemSelected.Currency && ContractNumberItemsSource.Count > 0;


                // Any chosen contract is dropped once the list changes. Setting null clears its
                // amounts only if one was being shown.
                ContractsNumber.Value = string.Empty;
                ContractNumberItemSelected = null;

                OnPropertyChanged("TransferToItemSelected");

            }
        }

        /// <summary>
        /// Same selection marking as UpdateTransferFromList, applied to the destination list.
        /// </summary>
        private void UpdateTransferToList(PopupDropDownModel ci)
        {
            if (ci != null && TransferToItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var pdc = new ObservableCollection<PopupDropDownModel>(TransferToItemsSource);
                foreach (var pd in pdc)
                    pd.IsVisible = ci.OptionValue.Equals(pd.OptionValue);
                TransferToItemsSource = pdc;
            }
        }

        private bool _IsAmountEnable = true;
        /// <summary>
        /// Starts true. The indicative choice and HasContractNumber turning false set it true
        /// again.
        /// </summary>
        public bool IsAmountEnable
        {
            get { return _IsAmountEnable; }
            set
            {
                _IsAmountEnable = value;
                OnPropertyChanged("IsAmountEnable");
            }
        }

        /// <summary>
        /// Turning contracts off always re-enables the amount field; turning them on leaves
        /// IsAmountEnable as it was.
        /// </summary>
        public bool HasContractNumber
        {
            get { return _HasContractNumber; }
            set
            {
                _HasContractNumber = value;
                if (!value)
                {
                    IsAmountEnable = true;
                }
                OnPropertyChanged("HasContractNumber");
            }
        }

        private PropertyBase _ContractsNumber = new PropertyBase();

        /// <summary>
        /// Text of the contract field: the chosen option value, or empty after any account change.
        /// </summary>
        public PropertyBase ContractsNumber
        {
            get { return _ContractsNumber; }
            set
            {
                _ContractsNumber = value;
                OnPropertyChanged("ContractsNumber");
            }
        }

        private ObservableCollection<PopupDropDownModel> _ContractNumberItemsSource = new ObservableCollection<PopupDropDownModel>();

        /// <summary>
        /// Assigning a new list recomputes ContractNumberPopupHeight with the plain dropdown sizing
        /// key.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> ContractNumberItemsSource
        {
            get { return _ContractNumberItemsSource; }
            set
            {
                _ContractNumberItemsSource = value;
                ContractNumberPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged("ContractNumberItemsSource");
            }
        }

        private PopupDropDownModel _ContractNumberItemSelected = new PopupDropDownModel();

        /// <summary>
        /// A contract number fills amount, rates, equivalent and hash from its row and shows the
        /// summary. "Indicative" empties them and goes back to an amount entered in the source
        /// currency. Null or an empty value clears them only when a contract was shown. The list
        /// marks are then updated for every choice.
        /// </summary>
        public PopupDropDownModel ContractNumberItemSelected
        {
            get { return _ContractNumberItemSelected; }
            set
            {
                _ContractNumberItemSelected = value;
                if (value != null && !string.IsNullOrEmpty(value.OptionValue))
                {                    
                    // ContractsNumber shows the raw option value, so for the indicative entry it
                    // reads "Indicative".
                    ContractsNumber.Value = value.OptionValue;

                    if (value.OptionValue.Equals("Indicative"))
                    {
                        ShowCurrency = true;
                        // With the indicative rate the transaction runs in the source currency, so
                        // decimals and symbol follow it, with no check that the option value split
                        // into parts.
                        string currency = TransferFromItemSelected.Currency;
                        TransactionCurrency = currency;
                        AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(currency);

                        SourceAccountCurrency = CurrencySymbolMap.ContainsKey(currency) ?
                            CurrencySymbolMap[currency] : string.Empty;
                        CurrencySymbolToShow = SourceAccountCurrency.Length > 0;

                        DisplayRateLabel = DraraRiaResx.label_IndicativeExchangeRate;
                        IsRecurringVisible = true;
                        IsAmountEnable = true;
                        DebitAmount.Value = String.Empty;
                        // Resets the payment currency choice to an empty model.
                        // UpdatePaymentCurrencyList then reassigns the currency list, and its
                        // setter hides the cross-currency summary as well.
                        PaymentCurrencyItemSelected = new PopupDropDownModel();
                        BuyRate = String.Empty;
                        SellRate = String.Empty;
                        BuyRateCurrency = String.Empty;
                        SellRateCurrency = String.Empty;
                        EquivalentAmount = String.Empty;
                        ExchangeRate = String.Empty;
                        HighPriorityCurr = String.Empty;
                        LowPriorityCurr = String.Empty;
                        TransferAmount = String.Empty;
                        TotalDebitAmount = String.Empty;
                        EquiAmount = String.Empty;
                        DisplayRateConversion = string.Empty;
                        IsCrossCurrency = false;
                        IsShowSummary = false;
                        IsConractNoInfoTextVisible = false;
                        HashData = String.Empty;
                        IsContractNumberToShow = false;
                    }
                    else
                    {
                        ShowCurrency = false;
                        // The row is matched by "1127" against the option value, so the chosen
                        // contract must still be in AllContractDBList.
                        BFDictionary<string, string> tmpContractData = AllContractDBList.FirstOrDefault(x => value.OptionValue.Equals(x["1127"] ?? ""));

                        // Get transaction currency
                        string currency = TransferToItemSelected.Currency;
                        // A contract transfer runs in the destination currency, so the decimals
                        // and symbol below follow it.
                        TransactionCurrency = currency;

                        AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(currency);

                        SourceAccountCurrency = CurrencySymbolMap.ContainsKey(currency) ?
                            CurrencySymbolMap[currency] : string.Empty;
                        CurrencySymbolToShow = SourceAccountCurrency.Length > 0;

                        DisplayRateLabel = DraraRiaResx.label_exchange_rate;
                        IsRecurringVisible = false;
                        // DebitAmount and SellRate both take "1045", the figure listed as the
                        // available amount. IsAmountEnable is not changed on this path.
                        DebitAmount.Value = tmpContractData["1045"];
                        BuyRate = tmpContractData["1044"];
                        SellRate = tmpContractData["1045"];
                        BuyRateCurrency = tmpContractData["2373"];
                        SellRateCurrency = tmpContractData["2374"];
                        EquivalentAmount = tmpContractData["1044"];
                        ExchangeRate = tmpContractData["1071"];
                        HighPriorityCurr = tmpContractData["1592"];
                        LowPriorityCurr = tmpContractData["1591"];
                        // TransferAmount is that amount formatted in "2374"; an empty SellRate
                        // gives "0.00" instead.
                        TransferAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(SellRate) ? "0.00" : DebitAmount.Value, SellRateCurrency);
                        CC1Priority = tmpContractData["2492"];
                        CC2Priority = tmpContractData["2493"];

                        // When "2492" is lower than "2493" the amount is divided by the rate,
                        // otherwise multiplied. e.g. amount 1000 and rate 4 give 250 with
                        // priorities 1 and 2, and 4000 with priorities 2 and 1. Both priorities
                        // must parse as integers. An empty amount or rate leaves the equivalent at
                        // 0.
                        double amount = 0.0;
                        if (!string.IsNullOrEmpty(DebitAmount.Value) && !string.IsNullOrEmpty(ExchangeRate))
                        {
                            if (Convert.ToInt32(CC1Priority) < Convert.ToInt32(CC2Priority))
                            {
                                amount = AppUtility.TryCastToDouble(DebitAmount.Value) / AppUtility.TryCastToDouble(ExchangeRate);
                            }
                            else
                            {
                                amount = AppUtility.TryCastToDouble(DebitAmount.Value) * AppUtility.TryCastToDouble(ExchangeRate);
                            }
                        }

                        // The double is written with the invariant culture, so the formatter
                        // always gets a '.' decimal point, and it is formatted in "2373". The
                        // total debit is set equal to this equivalent.
                        EquiAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(amount.ToString(CultureInfo.InvariantCulture)) ? "0.00" : amount.ToString(CultureInfo.InvariantCulture), BuyRateCurrency);
                        TotalDebitAmount = EquiAmount;

                        // Shows the cross-currency summary; the account setters, the
                        // payment-currency list and the indicative choice hide it again.
                        IsCrossCurrency = true;
                        IsShowSummary = true;
                        DisplayRateConversion = string.Format("{0} = {1} {2}", AppUtility.ConvertAmountToCurrencySpecific("1",LowPriorityCurr), ExchangeRate, HighPriorityCurr);
                        IsConractNoInfoTextVisible = true;

                        // HashData takes the row's "1554" value along with the rest of the
                        // contract data; the indicative and cleared paths set it empty.
                        HashData = tmpContractData["1554"];

                        IsContractNumberToShow = true;
                    }
                }
                else if (IsContractNumberToShow)
                {
                    // Clearing a chosen contract also clears every value that contract filled in.
                    TransactionCurrency = TransferFromItemSelected?.Currency;
                    // Recurring entry is offered again, having been hidden by the contract path.
                    // This path leaves ShowCurrency, IsCrossCurrency and IsShowSummary unchanged.
                    IsRecurringVisible = true;
                    DebitAmount.Value = String.Empty;
                    BuyRate = String.Empty;
                    SellRate = String.Empty;
                    BuyRateCurrency = String.Empty;
                    SellRateCurrency = String.Empty;
                    EquivalentAmount = String.Empty;
                    ExchangeRate = String.Empty;
                    HighPriorityCurr = String.Empty;
                    LowPriorityCurr = String.Empty;
                    TransferAmount = String.Empty;
                    TotalDebitAmount = String.Empty;
                    EquiAmount = String.Empty;
                    DisplayRateConversion = string.Empty;
                    IsConractNoInfoTextVisible = false;
                    HashData = String.Empty;
                    IsContractNumberToShow = false;
                }
                
                // Runs for every choice. A null choice, or one not in the list, leaves the marks
                // as they are.
                UpdateContractNumberList(value);

                OnPropertyChanged("ContractNumberItemSelected");
            }
        }

        /// <summary>
        /// Same selection marking as the account lists, for contract options; reassigning
        /// recomputes the contract popup height.
        /// </summary>
        private void UpdateContractNumberList(PopupDropDownModel ci)
        {
            if (ci != null && ContractNumberItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var pdc = new ObservableCollection<PopupDropDownModel>(ContractNumberItemsSource);
                foreach (var pd in pdc)
                    pd.IsVisible = ci.OptionValue.Equals(pd.OptionValue);
                ContractNumberItemsSource = pdc;
            }
        }

        public double ContractNumberPopupHeight
        {
            get { return _ContractNumberPopupHeight; }
            set
            {
                _ContractNumberPopupHeight = value;
                OnPropertyChanged("ContractNumberPopupHeight");
            }
        }

        private PropertyBase _debitAmount = new PropertyBase();

        /// <summary>
        /// Amount field. A contract fills it with "1045", and the indicative or cleared paths empty
        /// it.
        /// </summary>
        public PropertyBase DebitAmount
        {
            get
            {
                return _debitAmount;
            }
            set
            {
                _debitAmount = value;
                OnPropertyChanged("DebitAmount");
            }
        }

        public string TransferAmount
        {
            get { return _TransferAmount; }
            set
            {
                _TransferAmount = value;
                OnPropertyChanged("TransferAmount");
            }
        }

        public string TotalDebitAmount
        {
            get { return _TotalDebitAmount; }
            set
            {
                _TotalDebitAmount = value;
                OnPropertyChanged("TotalDebitAmount");
            }
        }

        private PropertyBase _Notes = new PropertyBase();

        public PropertyBase Notes
        {
            get { return _Notes; }
            set
            {
                _Notes = value;
                OnPropertyChanged("Notes");
            }
        }
        private PropertyBase _Narration = new PropertyBase();

        public PropertyBase Narration
        {
            get { return _Narration; }
            set
            {
                _Narration = value;
                OnPropertyChanged("Narration");
            }
        }

        /// <summary>
        /// Starts at "0.00". A contract sets it to "1071", and the indicative or cleared paths set
        /// it empty.
        /// </summary>
        private string _exchangeRate = "0.00";

        public string ExchangeRate
        {
            get { return _exchangeRate; }
            set
            {
                _exchangeRate = value;
                OnPropertyChanged("ExchangeRate");
            }
        }

        private string _exchangecurrency = string.Empty;

        public string ExchangeCurrency
        {
            get { return _exchangecurrency; }
            set
            {
                _exchangecurrency = value;
                OnPropertyChanged("ExchangeCurrency");
            }
        }

        private string _transferFee = string.Empty;

        public string TransferFee
        {
            get { return _transferFee; }
            set
            {
                _transferFee = value;
                OnPropertyChanged("TransferFee");
            }
        }

        public bool isCrossCurr
        {
            get { return _isCrossCurr; }
            set
            {
                _isCrossCurr = value;
                OnPropertyChanged("isCrossCurr");
            }
        }

        public bool IsShowSummary
        {
            get { return _isShowSummary; }
            set
            {
                _isShowSummary = value;
                OnPropertyChanged("IsShowSummary");
            }
        }

        private string _AccountHolder = string.Empty;

        public string AccountHolder
        {
            get { return _AccountHolder; }
            set
            {
                _AccountHolder = value;
                OnPropertyChanged("AccountHolder");
            }
        }

        /// <summary>
        /// True when the source currency's first three characters differ from the destination's, or
        /// from the chosen payment currency.
        /// </summary>
        public bool isShowRate
        {
            get { return _isShowRate; }
            set
            {
                _isShowRate = value;
                OnPropertyChanged("isShowRate");
            }
        }

        private string _equiamount = string.Empty;

        public string EquiAmount
        {
            get { return _equiamount; }
            set
            {
                _equiamount = value;
                OnPropertyChanged("EquiAmount");
            }
        }

        /// <summary>
        /// True only after a contract is chosen; set false by both account setters, the
        /// payment-currency list setter and the indicative choice.
        /// </summary>
        public bool IsCrossCurrency
        {
            get { return _IsCrossCurrency; }
            set
            {
                _IsCrossCurrency = value;
                OnPropertyChanged("IsCrossCurrency");
            }
        }

        public bool IsContractLimitExceed
        {
            get { return _IsContractLimitExceed; }
            set
            {
                _IsContractLimitExceed = value;
                OnPropertyChanged("IsContractLimitExceed");
            }
        }
        public bool ShowNotesMandatoryMsg
        {
            get { return _ShowNotesMandatoryMsg; }
            set
            {
                _ShowNotesMandatoryMsg = value;
                OnPropertyChanged("ShowNotesMandatoryMsg");
            }
        }
        #region Propert used for Payment Purpose
        private string _PaymentPurposeRequiredErrorMsg = "";
        public string PaymentPurposeRequiredErrorMsg
        {
            get
            {
                return _PaymentPurposeRequiredErrorMsg;
            }
            set
            {
                _PaymentPurposeRequiredErrorMsg = value;
                OnPropertyChanged("PaymentPurposeRequiredErrorMsg");
            }
        }
        #endregion
        private string _equivalentamount = string.Empty;

       
        public string EquivalentAmount
        {
            get { return _equivalentamount; }
            set
            {
                _equivalentamount = value;
                OnPropertyChanged("EquivalentAmount");
            }
        }

        private string _equivalentAmountForReceiver = string.Empty;

        public string EquivalentAmountForReceiver
        {
            get { return _equivalentAmountForReceiver; }
            set
            {
                _equivalentAmountForReceiver = value;
                OnPropertyChanged("EquivalentAmountForReceiver");
            }
        }

        private string destinationbranchcode = string.Empty;

        public string DestinationBranchCode
        {
            get { return destinationbranchcode; }
            set
            {
                destinationbranchcode = value;
                OnPropertyChanged("DestinationBranchCode");
            }
        }

        private string _transferfeeamount = string.Empty;

        public string TransferFeeAmount
        {
            get { return _transferfeeamount; }
            set
            {
                _transferfeeamount = value;
                OnPropertyChanged("TransferFeeAmount");
            }
        }

        private string _lowprioritycurr = string.Empty;

        /// <summary>
        /// Set from "1591"; one unit of it, formatted, is the left side of DisplayRateConversion.
        /// </summary>
        public string LowPriorityCurr
        {
            get { return _lowprioritycurr; }
            set
            {
                _lowprioritycurr = value;
                OnPropertyChanged("LowPriorityCurr");
            }
        }

        private string _highprioritycurr = string.Empty;

        /// <summary>
        /// Set from "1592"; it is the currency named on the right side of DisplayRateConversion.
        /// </summary>
        public string HighPriorityCurr
        {
            get { return _highprioritycurr; }
            set
            {
                _highprioritycurr = value;
                OnPropertyChanged("HighPriorityCurr");
            }
        }

        private string _BuyRate = string.Empty;

        /// <summary>
        /// Set from "1044", the same value EquivalentAmount gets, when a contract is chosen.
        /// </summary>
        public string BuyRate
        {
            get { return _BuyRate; }
            set
            {
                _BuyRate = value;
                OnPropertyChanged("BuyRate");
            }
        }

        private string _BuyRateCurrency = string.Empty;

        /// <summary>
        /// Set from "2373"; the equivalent amount is formatted in this currency.
        /// </summary>
        public string BuyRateCurrency
        {
            get { return _BuyRateCurrency; }
            set
            {
                _BuyRateCurrency = value;
                OnPropertyChanged("BuyRateCurrency");
            }
        }

        private string _SellRate = string.Empty;

        /// <summary>
        /// Set from "1045", like DebitAmount; an empty value makes TransferAmount "0.00".
        /// </summary>
        public string SellRate
        {
            get { return _SellRate; }
            set
            {
                _SellRate = value;
                OnPropertyChanged("SellRate");
            }
        }

        private string _SellRateCurrency = string.Empty;

        /// <summary>
        /// Set from "2374"; TransferAmount is formatted in this currency.
        /// </summary>
        public string SellRateCurrency
        {
            get { return _SellRateCurrency; }
            set
            {
                _SellRateCurrency = value;
                OnPropertyChanged("SellRateCurrency");
            }
        }

        private string _CC1Priority = string.Empty;

        /// <summary>
        /// Set from "2492" and compared as an integer with CC2Priority to choose between dividing
        /// and multiplying by the rate.
        /// </summary>
        public string CC1Priority
        {
            get { return _CC1Priority; }
            set
            {
                _CC1Priority = value;
                OnPropertyChanged("CC1Priority");
            }
        }

        /// <summary>
        /// Set from "2493"; the other side of that comparison.
        /// </summary>
        private string _CC2Priority = string.Empty;

        public string CC2Priority
        {
            get { return _CC2Priority; }
            set
            {
                _CC2Priority = value;
                OnPropertyChanged("CC2Priority");
            }
        }

        public string HashData
        {
            get
            {
                return _hashdata;
            }
            set
            {
                _hashdata = value;
                OnPropertyChanged("HashData");
            }
        }

        private string _displayrateconversion = string.Empty;

        /// <summary>
        /// Set for a chosen contract as "&lt;one unit of LowPriorityCurr&gt; = &lt;rate&gt;
        /// &lt;HighPriorityCurr&gt;"; emptied by the indicative and cleared paths.
        /// </summary>
        public string DisplayRateConversion
        {
            get { return _displayrateconversion; }
            set
            {
                _displayrateconversion = value;
                OnPropertyChanged("DisplayRateConversion");
            }
        }

        public bool ServiceLimitError
        {
            get { return _servicelimerror; }
            set
            {
                _servicelimerror = value;
                OnPropertyChanged("ServiceLimitError");
            }
        }

        public bool IsPromoCode
        {
            get
            {
                return _isPromoCode;
            }
            set
            {
                _isPromoCode = value;
                OnPropertyChanged("IsPromoCode");
            }
        }

        private PropertyBase _promoCode = new PropertyBase();

        public PropertyBase PromoCode
        {
            get
            {
                return _promoCode;
            }
            set
            {
                _promoCode = value;
                OnPropertyChanged("PromoCode");
            }
        }

        private string _DisplayRateLabel = DraraRiaResx.label_exchange_rate;

        /// <summary>
        /// Starts as the exchange-rate label. The indicative choice switches it to the indicative
        /// label, and a contract switches it back.
        /// </summary>
        public string DisplayRateLabel
        {
            get
            {
                return _DisplayRateLabel;
            }
            set
            {
                _DisplayRateLabel = value;
                OnPropertyChanged("DisplayRateLabel");
            }
        }

        /// <summary>
        /// Currency the amount is entered in. It is the source currency after an account choice,
        /// the indicative choice or a cleared contract, and the destination currency for a
        /// contract.
        /// </summary>
        public string TransactionCurrency
        {
            get
            {
                return _TransactionCurrency;
            }
            set
            {
                _TransactionCurrency = value;
                OnPropertyChanged("TransactionCurrency");
            }
        }
        #region "Property added for Empty screen to show Contract No."

        public bool IsConractNoInfoTextVisible
        {
            get
            {
                return _IsConractNoInfoTextVisible;
            }
            set
            {
                _IsConractNoInfoTextVisible = value;
                OnPropertyChanged("IsConractNoInfoTextVisible");
            }
        }

        /// <summary>
        /// True only while a contract's values fill the form. The null branch of
        /// ContractNumberItemSelected checks it to decide whether anything needs clearing.
        /// </summary>
        public bool IsContractNumberToShow
        {
            get
            {
                return _IsContractNumberToShow;
            }
            set
            {
                _IsContractNumberToShow = value;
                OnPropertyChanged("IsContractNumberToShow");
            }
        }
        #endregion

        public void GoToTransferList()
        {
            // Navigation goes through DrarariaUtilityImpl; nothing happens when it is null.
            AppUtility.DrarariaUtilityImpl?.PushOpenTransferList();
        }

        /// <summary>The "template created" alert's answer: the payment templates are fetched and shown again.</summary>
        public void RetreiveTemplate(Request r)
        {
            AppUtility.ServiceImpl?.RetreivePaymentTemplate();
        }

        #region Property for successpage

        private string _InstructionId = string.Empty;

        public string InstructionId
        {
            get
            {
                return _InstructionId;
            }
            set
            {
                _InstructionId = value;
                OnPropertyChanged("InstructionId");
            }
        }

        private string _AdhocInstructionId = string.Empty;

        public string AdhocInstructionId
        {
            get
            {
                return _AdhocInstructionId;
            }
            set
            {
                _AdhocInstructionId = value;
                OnPropertyChanged("AdhocInstructionId");
            }
        }


        private string _InstructionStatus = string.Empty;

        public string InstructionStatus
        {
            get
            {
                return _InstructionStatus;
            }
            set
            {
                _InstructionStatus = value;
                OnPropertyChanged("InstructionStatus");
            }
        }
        #endregion

        #region Transfer Purpose

        private string _PaymentPurposeLabel = "";
        public string PaymentPurposeLabel
        {
            get
            {
                return _PaymentPurposeLabel;
            }
            set
            {
                _PaymentPurposeLabel = value;
                OnPropertyChanged("PaymentPurposeLabel");
            }
        }
        #endregion

        #region LAD property

        private bool _ShowLakCurrencyDescription;

        /// <summary>
        /// Set by the source setter for "BFBFL" when the source is in the base currency; its other
        /// branches set it false.
        /// </summary>
        public bool ShowLakCurrencyDescription
        {
            get { return _ShowLakCurrencyDescription; }
            set
            {
                _ShowLakCurrencyDescription = value;
                OnPropertyChanged("ShowLakCurrencyDescription");
            }
        }

        private bool _ShowThbCurrencyDescription;
        /// <summary>
        /// Set by the source setter for "BFBFL" when the source is THB; its other branches set it
        /// false.
        /// </summary>
        public bool ShowThbCurrencyDescription
        {
            get { return _ShowThbCurrencyDescription; }
            set
            {
                _ShowThbCurrencyDescription = value;
                OnPropertyChanged("ShowThbCurrencyDescription");
            }
        }
        #endregion

        #region Payment Currency
        public List<PopupDropDownModel> OriginalTransferCurrencyList = new List<PopupDropDownModel>();

        private PropertyBase _PaymentCurrency = new PropertyBase();
        /// <summary>
        /// Each read has side effects when a currency is held. It recomputes CurrencySymbol, which
        /// is empty for a one-character value or one missing from CurrencySymbolMap, sets the
        /// global DecimalPlacesRequired and copies the symbol into SourceAccountCurrency. Any
        /// binding or code that reads PaymentCurrency can therefore change amount formatting.
        /// </summary>
        public PropertyBase PaymentCurrency
        {
            get
            {
                if (!string.IsNullOrEmpty(_PaymentCurrency.Value))
                {
                    CurrencySymbol = _PaymentCurrency.Value.Length > 1 ?
                (CurrencySymbolMap.ContainsKey(_PaymentCurrency.Value) ?
                    CurrencySymbolMap[_PaymentCurrency.Value] : string.Empty) : string.Empty;
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(_PaymentCurrency.Value);


                    SourceAccountCurrency = CurrencySymbol;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                }
                return _PaymentCurrency;
            }
            set
            {
                _PaymentCurrency = value;
                OnPropertyChanged("PaymentCurrency");
            }
        }

        private bool _ShowCurrency;
        public bool ShowCurrency
        {
            get { return _ShowCurrency; }
            set
            {
                _ShowCurrency = value;
                OnPropertyChanged("ShowCurrency");
            }
        }

        private double _CurrencyPopupHeight;

        public double CurrencyPopupHeight
        {
            get { return _CurrencyPopupHeight; }
            set
            {
                _CurrencyPopupHeight = value;
                OnPropertyChanged("CurrencyPopupHeight");
            }
        }

        private ObservableCollection<PopupDropDownModel> _PaymentCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>();
        /// <summary>
        /// Every assignment, including the reassignment in UpdatePaymentCurrencyList, recomputes
        /// the popup height and hides the cross-currency summary.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> PaymentCurrencyItemsSource
        {
            get { return _PaymentCurrencyItemsSource; }
            set
            {
                _PaymentCurrencyItemsSource = value;

                CurrencyPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                IsCrossCurrency = false;
                IsShowSummary = false;
                OnPropertyChanged("PaymentCurrencyItemsSource");
            }
        }

        private PopupDropDownModel _PaymentCurrencyItemSelected = new PopupDropDownModel();
        /// <summary>
        /// A payment currency choice marks the item, shows its OptionText as PaymentCurrency,
        /// refreshes the USD equivalent and decides whether a rate is shown against the source
        /// currency.
        /// </summary>
        public PopupDropDownModel PaymentCurrencyItemSelected
        {
            get { return _PaymentCurrencyItemSelected; }
            set
            {
                _PaymentCurrencyItemSelected = value;

                UpdatePaymentCurrencyList(value);
                // The PaymentCurrency getter runs before this assignment, so its formatting side
                // effects first use the old value. The read on the next line repeats them with the
                // new one.
                PaymentCurrency.Value = value.OptionText;

                // Same single-row lookup as for the source currency, keyed on the payment
                // currency's first three characters; an empty payment currency skips it.
                if (!string.IsNullOrEmpty(PaymentCurrency.Value) && EquivalentDataBundle.Any(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))))
                {
                    EquiUSDAmount = EquivalentDataBundle
                        .Where(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3)))
                        .Select(m => m["1036"]).SingleOrDefault();

                    EquiUSDCurrency = EquivalentDataBundle
                        .Where(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3)))
                        .Select(m => m["1043"]).SingleOrDefault();
                }

                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_PaymentCurrency.Value);

                if (!string.IsNullOrEmpty(TransferCurrency.Value))
                {   
                    // The source currency's first three characters are compared with the whole
                    // payment currency. e.g. "USD" against "USD" hides the rate and against "EUR"
                    // shows it; an empty payment currency shows it.
                    if (TransferCurrency.Value.Substring(0, 3)!= PaymentCurrency.Value )
                    {
                        isShowRate = true;
                    }
                    else
                    {
                        isShowRate = false;
                    }
                }

                OnPropertyChanged("PaymentCurrencyItemSelected");
            }
        }

        /// <summary>
        /// Unlike the other Update methods, a null or unmatched choice hides every option. Both
        /// paths reassign through the setter, so the cross-currency summary is hidden either way.
        /// </summary>
        private void UpdatePaymentCurrencyList(PopupDropDownModel ci)
        {
            if (ci != null && PaymentCurrencyItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var pdc = new ObservableCollection<PopupDropDownModel>(PaymentCurrencyItemsSource);
                foreach (var pd in pdc)
                    pd.IsVisible = ci.OptionValue.Equals(pd.OptionValue);
                PaymentCurrencyItemsSource = pdc;
            }
            else
            {
                var pdc = new ObservableCollection<PopupDropDownModel>(PaymentCurrencyItemsSource);
                foreach (var pd in pdc)
                {
                    pd.IsVisible = false;
                }
                PaymentCurrencyItemsSource = pdc;
            }
        }
        #endregion
    }
}
