/*
 * Holds the state behind an overseas transfer form and drives its dropdown popups and entry focus.
 * Navigation data arrives through ApplyQueryAttributes. EntryTappedCommand passes the tapped
 * control's name to ProcessKeyTapped, which either captures the screen and opens a popup or
 * reveals and focuses an entry, calling ResetPopups for the rest. Each dropdown (source account,
 * country, purpose, who pays fees, bank and intermediary SWIFT) pairs an items-source setter that
 * recomputes popup height with a selected-item setter that writes the choice into a PropertyBase
 * and rebuilds the list so only the chosen item is visible. Choosing a source account also sets
 * the currency fields; choosing a bank SWIFT code fills BankName and BankAddress from
 * SwiftCodesList.
 */
using System.Collections.Generic;
using Microsoft.Maui.Graphics;
using Color = Microsoft.Maui.Graphics.Color;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared.Models;
using Microsoft.Maui.ApplicationModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using System.Linq;
using LorvaVel.Corporate.CustomControl;
using CommunityToolkit.Maui.Core.Extensions;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferOversea
{
    public class TransferOverseaViewModel : ViewModelBase
    {
         BFDictionary<string, string> _TranBundle;
         /// <summary>
         /// Starts as an empty dictionary, so PaymentMap reads as an empty map rather than null
         /// until something assigns a different value.
         /// </summary>
         BFDictionary<string, string> _paymentMap = new BFDictionary<string, string>();
         IList<BFDictionary<string, string>> _ParsedResponse;
         BFDictionary<string, string> _dictval;
         IList<FavoriteListModel> _favList;
         string _FavType;
         string _templateName;
         string _sourceFundlist;

        string _BankName;
        string _BankAddress;
        /// <summary>
        /// The PropertyBase fields start as real instances, so setters such as
        /// TransferFromItemSelected and CountryItemSelected can write to .Value without first
        /// assigning the object.
        /// </summary>
        PropertyBase _debitAmount = new PropertyBase();
        string _transferAmount;
        string _transferAmountDisplay;
        string _transferFee;
        string _commissionFee;
        string _commissionFeeDisplay;
        string _cableFees;
        string _cableFeesDisplay;
        string _hashData;
        string _lowPriorityCurr;
        string _highPriorityCurr;
        bool _IsDocumentUpload;
        string _equivalentAmount;
        bool _isSendDebitAdvise;
        bool _isTermsAndConditionAccepted;
        bool _isCrossCurr;
        bool _serviceLimitError;
        bool _isShowRate;
        string _TotalAmountDisplay;
        string _rateConversion;
        PropertyBase _beneficiaryAccountName = new PropertyBase();
        PropertyBase _beneficiaryAddress = new PropertyBase();
        /// <summary>
        /// Plain auto-property starting at "0"; assigning it raises no PropertyChanged, unlike most
        /// properties in this class, so a bound view is not told about later changes.
        /// </summary>
        public string TotalAmount { get; set; } = "0";
        /// <summary>
        /// Starts as an empty collection, so imageCollection is never null before the first
        /// assignment.
        /// </summary>
        ObservableCollection<ImageUploadModel> _imageCollection = new ObservableCollection<ImageUploadModel>();
        /// <summary>
        /// SelectedFileList and FilePlaceHolderList store a new list in their setters without
        /// raising PropertyChanged, so replacing either list is not announced to bindings.
        /// </summary>
        IList<FileDataModel> _SelectedFileList = new List<FileDataModel>();
        IList<string> _filePlaceHolderList = new List<string>();
         bool _IsDocumentUploaded;
         /// <summary>
         /// _SupportDoc and _DocFileName are public fields as well as the backing stores of
         /// SupportDoc and DocFileName; writing the field directly skips the change notification
         /// that the property setter raises.
         /// </summary>
         public string _SupportDoc = string.Empty;
         ImageSource _DocImage;
         public string _DocFileName = string.Empty;
         string _displayRateConversion;
         string _equiamount;
         string _transferFeeAmount;
         string _transferFeeAmountDisplay;
        /// <summary>
        /// Starts as an empty string rather than null, so ExchangeRate reads as empty before its
        /// first assignment.
        /// </summary>
        string _exchangeRate = "";
        bool _isFromTransfer;
        bool _isBankDetailVisible;
        PropertyBase _accountIbanNumber = new PropertyBase();

        /// <summary>
        /// The command parameter is a control name, the same name that ProcessKeyTapped passes to
        /// FindByName in most branches, so renaming a control in the page means changing the
        /// matching string there.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }
        public List<BFDictionary<String, String>> AllAccountList = new List<BFDictionary<string, string>>();

        /// <summary>
        /// Connects EntryTappedCommand to ProcessKeyTapped and shows the favourite icon; no form
        /// data is loaded here, it arrives later through ApplyQueryAttributes and the property
        /// setters.
        /// </summary>
        public TransferOverseaViewModel()
        {
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            string invalidCharErrorMsg = string.Format(DraraRiaResx.overseas_input_validation_error, AppUtility.AllowedSpecialSymbols);
            IsFavouriteIconVisible = true;
        }

        /// <summary>
        /// What PushOpenOverSeasTransfer hands the TransferOverseas page: "2" the account list
        /// answer, "5" the template name, "20" the favourites and "21" their type. A key that is
        /// missing or of another type leaves its value as it was.
        /// </summary>
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // Each key below is checked on its own, so a later key is still applied when an
            // earlier one is absent or fails its type test.
            if (query == null)
            {
                return;
            }
            // IList<T> is invariant, so a list whose element type is anything other than
            // BFDictionary<string, string> fails this pattern match and ParsedResponse keeps its
            // old value.
            if (query.TryGetValue("2", out var parsed) && parsed is IList<BFDictionary<string, string>> response)
            {
                ParsedResponse = response;
            }
            if (query.TryGetValue("5", out var template) && template is string name)
            {
                templateName = name;
            }
            if (query.TryGetValue("20", out var favourites) && favourites is IList<FavoriteListModel> list)
            {
                favList = list;
            }
            if (query.TryGetValue("21", out var type) && type is string favType)
            {
                FavType = favType;
            }
        }

        /// <summary>
        /// This setter and most others in this class raise PropertyChanged on every assignment,
        /// even when the new value equals the old one, because no comparison is made before
        /// notifying.
        /// </summary>
        public BFDictionary<string, string> TranBundle
        {
            get
            { return _TranBundle; }

            set
            {
                _TranBundle = value;
                OnPropertyChanged();
            }
        }

        public IList<BFDictionary<string, string>> ParsedResponse
        {
            get
            { return _ParsedResponse; }

            set
            {
                _ParsedResponse = value;
                OnPropertyChanged();
            }
        }

        public BFDictionary<string, string> dictval
        {
            get
            { return _dictval; }
            set
            {
                _dictval = value;
                OnPropertyChanged();
            }
        }

        public IList<FavoriteListModel> favList
        {
            get
            { return _favList; }

            set
            {
                _favList = value;
                OnPropertyChanged();
            }
        }

        public string FavType
        {
            get
            {
                return _FavType;
            }

            set
            {
                _FavType = value;
                OnPropertyChanged();
            }
        }

        public string templateName
        {
            get
            {
                return _templateName;
            }

            set
            {
                _templateName = value;
                OnPropertyChanged();
            }
        }

        public string sourceFundlist
        {
            get
            {
                return _sourceFundlist;
            }

            set
            {
                _sourceFundlist = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A null or empty key does nothing at all, and a key not listed below only calls
        /// ResetPopups. The four popups are looked up at the start of every call, whether or not
        /// the chosen branch uses them. The ddl branches open a popup and never call ResetPopups;
        /// every txt branch ends by calling it.
        /// </summary>
        async void ProcessKeyTapped(string k)
        {
            // FindByName gives null when the page has no element of that name; the null checks
            // before each popup is shown rely on this.
            PopUpAccountDropDown _TransferFromPopUp = ContentPage.FindByName<PopUpAccountDropDown>("TransferFromPopUp");
            PopupDropDown countryPopUp = ContentPage.FindByName<PopupDropDown>("CountyListPopup");
            PopupDropDown purposeTranferPopUp = ContentPage.FindByName<PopupDropDown>("PurposeTransferPopup");
            PopupDropDown WhoShallPayPopUp = ContentPage.FindByName<PopupDropDown>("WhoShallPayPopup");

            if (!string.IsNullOrEmpty(k))
            {
                if (k == "ddlTransferFrom")
                {
                    if (_TransferFromPopUp != null)
                    {
                        // The screen capture is awaited before IsVisible is set, so the bytes
                        // given to ImgBAr show the page without this popup on top. Unlike the
                        // other three popups, this one does not set BlurImage.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {

                            byte[] barr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            _TransferFromPopUp.ImgBAr = barr;
                            _TransferFromPopUp.IsVisible = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlBankCountry")
                {
                    // The dropdown control's inner entry named customDropdown is made visible, and
                    // Focus is posted to the main-thread queue, so it runs after this handler
                    // returns rather than inline.
                    EntryItemDropdown ddI = ContentPage.FindByName<EntryItemDropdown>(k);
                    CustomEntry ct = ddI.FindByName<CustomEntry>("customDropdown");
                    StackLayout sl = ddI.FindByName<StackLayout>("SLCustomEntry");
                    if (ct != null)
                    {
                        ct.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ct.Focus();
                        });
                    }
                    if (countryPopUp != null)
                    {
                        // Same capture-then-show order as the source-account popup, with BlurImage
                        // also switched on; this branch leaves IsPopUpDropDownOpen true, while the
                        // txt branches and the fallback clear it through ResetPopups.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] barr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            countryPopUp.ImgBAr = barr;
                            countryPopUp.IsVisible = true;
                            countryPopUp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }

                }
                else if (k == "ddlPurpose")
                {
                    // Same sequence as the ddlBankCountry branch, applied to the purpose dropdown
                    // and its popup.
                    EntryItemDropdown ddI = ContentPage.FindByName<EntryItemDropdown>(k);
                    CustomEntry ct = ddI.FindByName<CustomEntry>("customDropdown");
                    StackLayout sl = ddI.FindByName<StackLayout>("SLCustomEntry");
                    if (ct != null)
                    {
                        ct.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ct.Focus();
                        });
                    }
                    if (purposeTranferPopUp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] barr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            purposeTranferPopUp.ImgBAr = barr;
                            purposeTranferPopUp.IsVisible = true;
                            purposeTranferPopUp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }

                }
                else if (k == "ddlWhoShallPayTransferFees")
                {
                    // Same sequence again, applied to the who-pays-fees dropdown and its popup.
                    EntryItemDropdown ddI = ContentPage.FindByName<EntryItemDropdown>(k);
                    CustomEntry ct = ddI.FindByName<CustomEntry>("customDropdown");
                    StackLayout sl = ddI.FindByName<StackLayout>("SLCustomEntry");
                    if (ct != null)
                    {
                        ct.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ct.Focus();
                        });
                    }
                    if (WhoShallPayPopUp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] barr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            WhoShallPayPopUp.ImgBAr = barr;
                            WhoShallPayPopUp.IsVisible = true;
                            WhoShallPayPopUp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }

                }
                else if (k == "txtBeneficiaryBankSwift")
                {
                    EntryItemText ti = ContentPage.FindByName<EntryItemText>(k);
                    // Text controls expose their inner entry under the name customText, while
                    // amount and dropdown controls use customAmount and customDropdown.
                    CustomEntry ct = ti.FindByName<CustomEntry>("customText");

                    if (ct != null)
                    {
                        // This branch and the txtBenefAccountNumber and txtBenficiaryAddress
                        // branches set a top margin of -10 and make the entry visible before
                        // focusing it. The bank-address, purpose, relationship, account-name and
                        // txtBeneficiaryAccountNumber branches only focus the entry.
                        ct.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                        ct.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ct.Focus();
                        });
                    }
                    // ResetPopups hides the popup named TransferPopUp and clears
                    // IsPopUpDropDownOpen, so moving into a text entry marks any dropdown as
                    // closed.
                    ResetPopups();
                }
                else if (k == "txtBenefAccountNumber")
                {
                    EntryItemText ti = ContentPage.FindByName<EntryItemText>(k);
                    CustomEntry ct = ti.FindByName<CustomEntry>("customText");
                    if (ct != null)
                    {
                        ct.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                        ct.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ct.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "txtBenefBankAddress")
                {
                    EntryItemText ti = ContentPage.FindByName<EntryItemText>(k);
                    CustomEntry ct = ti.FindByName<CustomEntry>("customText");
                    if (ct != null)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ct.Focus();
                        });
                    }
                    ResetPopups();
                    // Only this branch sets IsBeingEdited, and nothing in this class sets it back
                    // to false.
                    IsBeingEdited = true;
                }
                else if (k == "txtDebitAmount")
                {
                    EntryItemAmount dI = ContentPage.FindByName<EntryItemAmount>(k);
                    CustomEntry cE = dI.FindByName<CustomEntry>("customAmount");

                    if (cE != null)
                    {
                        // The platform string is compared exactly with "iOS": that platform gets a
                        // left margin of 2, and any other value gets a top margin of -15.
                        cE.Margin = AppUtility.CurrentDevicePlatform.Equals("iOS") ? new Microsoft.Maui.Thickness(2, 0, 0, 0) : new Microsoft.Maui.Thickness(0, -15, 0, 0);
                        cE.IsVisible = true;

                        // The Border is reached by climbing four parents up from the entry, so
                        // this line depends on the nesting inside EntryItemAmount. Its stroke is
                        // switched to the softBlue colour from the merged Colors dictionary.
                        Border dd = cE.Parent.Parent.Parent.Parent as Border;
                        Label lb = (Label)(cE.Parent.Parent as StackLayout).Children[0];
                        dd.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            cE.Focus();
                        });
                    }

                    // The currency-symbol label gets its own platform margin, -5.5 on iOS and -7
                    // elsewhere, and this runs whether or not the amount entry was found.
                    Label lb1 = dI.FindByName<Label>("lblCurrencySymbol");

                    if (lb1 != null)
                    {
                        lb1.Margin = AppUtility.CurrentDevicePlatform.Equals("iOS") ? new Microsoft.Maui.Thickness(0, -5.5, 0, 0) : new Microsoft.Maui.Thickness(0, -7, 0, 0);
                    }
                    ResetPopups();
                }
                else if (k == "txtPurposeOfTransfer")
                {
                    EntryItemText ti = ContentPage.FindByName<EntryItemText>(k);
                    CustomEntry ct = ti.FindByName<CustomEntry>("customText");

                    if (ct != null)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ct.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "txtRelwithReceiver")
                {
                    EntryItemText ti = ContentPage.FindByName<EntryItemText>(k);
                    CustomEntry ct = ti.FindByName<CustomEntry>("customText");

                    if (ct != null)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ct.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "txtBenficiaryAddress")
                {
                    EntryItemText ti = ContentPage.FindByName<EntryItemText>(k);
                    CustomEntry ct = ti.FindByName<CustomEntry>("customText");

                    if (ct != null)
                    {
                        ct.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                        ct.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ct.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "txtBeneficiaryAccountName")
                {
                    EntryItemText ti = ContentPage.FindByName<EntryItemText>(k);
                    CustomEntry ct = ti.FindByName<CustomEntry>("customText");

                    if (ct != null)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ct.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "txtBeneficiaryAccountNumber")
                {
                    EntryItemText ti = ContentPage.FindByName<EntryItemText>(k);
                    CustomEntry ct = ti.FindByName<CustomEntry>("customText");

                    if (ct != null)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ct.Focus();
                        });
                    }

                    ResetPopups();

                }
                else
                {
                    // Any key not matched above, such as a control with no special handling, only
                    // closes the popups.
                    ResetPopups();
                }
            }

        }
        /// <summary>
        /// Only the popup named TransferPopUp is hidden. The country, purpose, who-pays and
        /// source-account popups are found under other names and are left as they are, although
        /// IsPopUpDropDownOpen is cleared regardless.
        /// </summary>
        public void ResetPopups()
        {
            PopupDropDown _TransferPopUp = ContentPage.FindByName<PopupDropDown>("TransferPopUp");
            IsPopUpDropDownOpen = false;
            if (_TransferPopUp != null) _TransferPopUp.IsVisible = false;
        }

        /// <summary>
        /// Here and in several later properties the name is passed to OnPropertyChanged as a
        /// string, so renaming the property also means updating that string.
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

        public PropertyBase BeneficiaryAccountName
        {
            get
            {
                return _beneficiaryAccountName;
            }
            set
            {
                _beneficiaryAccountName = value;
                OnPropertyChanged("BeneficiaryAccountName");
            }
        }

        public BFDictionary<string, string> PaymentMap
        {
            get
            {
                return _paymentMap;
            }
            set
            {
                _paymentMap = value;
                OnPropertyChanged("PaymentMap");
            }
        }
        public PropertyBase BeneficiaryAddress
        {
            get
            {
                return _beneficiaryAddress;
            }
            set
            {
                _beneficiaryAddress = value;
                OnPropertyChanged("BeneficiaryAddress");
            }
        }


        public PropertyBase AccountIbanNumber
        {
            get
            {
                return _accountIbanNumber;
            }
            set
            {
                _accountIbanNumber = value;
                OnPropertyChanged("AccountIbanNumber");
            }
        }

        public string BankName
        {
            get
            { return _BankName; }

            set
            {
                _BankName = value;
                OnPropertyChanged();
            }
        }

        public string BankAddress
        {
            get
            { return _BankAddress; }

            set
            {
                _BankAddress = value;
                OnPropertyChanged();
            }
        }

        public string TransferAmount
        {
            get
            { return _transferAmount; }

            set
            {
                _transferAmount = value;
                OnPropertyChanged();
            }
        }

        public string TransferAmountDisplay
        {
            get
            { return _transferAmountDisplay; }

            set
            {
                _transferAmountDisplay = value;
                OnPropertyChanged();
            }
        }

        public string TransferFee
        {
            get
            { return _transferFee; }

            set
            {
                _transferFee = value;
                OnPropertyChanged();
            }
        }
        public string CommissionFee
        {
            get
            { return _commissionFee; }

            set
            {
                _commissionFee = value;
                OnPropertyChanged();
            }
        }
        public string CommissionFeeDisplay
        {
            get
            { return _commissionFeeDisplay; }

            set
            {
                _commissionFeeDisplay = value;
                OnPropertyChanged();
            }
        }
        public string CableFees
        {
            get
            { return _cableFees; }

            set
            {
                _cableFees = value;
                OnPropertyChanged();
            }
        }
        public string CableFeesDisplay
        {
            get
            { return _cableFeesDisplay; }

            set
            {
                _cableFeesDisplay = value;
                OnPropertyChanged();
            }
        }
        public string HashData
        {
            get
            { return _hashData; }

            set
            {
                _hashData = value;
                OnPropertyChanged();
            }
        }
        public string LowPriorityCurr
        {
            get
            { return _lowPriorityCurr; }

            set
            {
                _lowPriorityCurr = value;
                OnPropertyChanged("LowPriorityCurr");
            }
        }

        public string HighPriorityCurr
        {
            get
            { return _highPriorityCurr; }

            set
            {
                _highPriorityCurr = value;
                OnPropertyChanged();
            }
        }

        public bool IsDocumentUpload
        {
            get
            { return _IsDocumentUpload; }

            set
            {
                _IsDocumentUpload = value;
                OnPropertyChanged();
            }
        }

        public string EquivalentAmount
        {
            get
            { return _equivalentAmount; }

            set
            {
                _equivalentAmount = value;
                OnPropertyChanged();
            }
        }

        public bool IsSendDebitAdvise
        {
            get
            { return _isSendDebitAdvise; }

            set
            {
                _isSendDebitAdvise = value;
                OnPropertyChanged();
            }
        }

        public bool IsTermsAndConditionAccepted
        {
            get
            { return _isTermsAndConditionAccepted; }

            set
            {
                _isTermsAndConditionAccepted = value;
                OnPropertyChanged();
            }
        }

        public bool isCrossCurr
        {
            get
            { return _isCrossCurr; }

            set
            {
                _isCrossCurr = value;
                OnPropertyChanged();
            }
        }

        public bool ServiceLimitError
        {
            get
            { return _serviceLimitError; }

            set
            {
                _serviceLimitError = value;
                OnPropertyChanged();
            }
        }

        public bool isShowRate
        {
            get
            { return _isShowRate; }

            set
            {
                _isShowRate = value;
                OnPropertyChanged();
            }
        }

        public string TotalAmountDisplay
        {
            get
            { return _TotalAmountDisplay; }

            set
            {
                _TotalAmountDisplay = value;
                OnPropertyChanged();
            }
        }

        public string RateConversion
        {
            get
            { return _rateConversion; }

            set
            {
                _rateConversion = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<ImageUploadModel> imageCollection
        {
            get { return _imageCollection; }
            set
            {
                _imageCollection = value;
                OnPropertyChanged("imageCollection");
            }
        }

        public IList<FileDataModel> SelectedFileList
        {
            get { return _SelectedFileList; }
            set
            {
                _SelectedFileList = value;
            }
        }

        public IList<string> FilePlaceHolderList
        {
            get { return _filePlaceHolderList; }
            set
            {
                _filePlaceHolderList = value;
            }
        }

        public bool IsDocumentUploaded
        {
            get
            { return _IsDocumentUploaded; }

            set
            {
                _IsDocumentUploaded = value;
                OnPropertyChanged();
            }
        }
        public string SupportDoc
        {
            get
            {
                return _SupportDoc;
            }

            set
            {
                _SupportDoc = value;
                OnPropertyChanged();
            }
        }
        public ImageSource DocImage
        {
            get
            { return _DocImage; }

            set
            {
                _DocImage = value;
                OnPropertyChanged();
            }
        }

        public string DocFileName
        {
            get
            {
                return _DocFileName;
            }

            set
            {
                _DocFileName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Builds a placeholder tile for one document slot, with the glyph shown and the remove
        /// button hidden. The colour is parsed from hexValue by Color.FromArgb, and the style comes
        /// from the key upload_image_preview in the Styles dictionary. For example,
        /// createCameraIcon("ID", 2, icon, "#FF0000") gives a red tile with FrameID 2 and
        /// docplaceHolder "ID". The tile is returned to the caller and is not added to
        /// imageCollection here.
        /// </summary>
        public ImageUploadModel createCameraIcon(string pH, int i, string iconValue, string hexValue)
        {
            return new ImageUploadModel
            {
                iconUnicode = iconValue,
                boxColor = Color.FromArgb(hexValue),
                boxStyle = AppUtility.MergedDictionaries["Styles"]["upload_image_preview"] as Style,
                isGlyphVisible = true,
                isremoveBtnVisible = false,
                FrameID = i,
                docplaceHolder = pH
            };
        }

        public string DisplayRateConversion
        {
            get
            { return _displayRateConversion; }

            set
            {
                _displayRateConversion = value;
                OnPropertyChanged();
            }
        }
       
        public string EquiAmount
        {
            get
            { return _equiamount; }

            set
            {
                _equiamount = value;
                OnPropertyChanged();
            }
        }
       
        public string TransferFeeAmount
        {
            get
            { return _transferFeeAmount; }

            set
            {
                _transferFeeAmount = value;
                OnPropertyChanged();
            }
        }

        public string TransferFeeAmountDisplay
        {
            get
            { return _transferFeeAmountDisplay; }

            set
            {
                _transferFeeAmountDisplay = value;
                OnPropertyChanged();
            }
        }
       
        public bool IsFromTransfer
        {
            get
            { return _isFromTransfer; }

            set
            {
                _isFromTransfer = value;
                OnPropertyChanged();
            }
        }

        public bool IsBankDetailVisible
        {
            get
            { return _isBankDetailVisible; }

            set
            {
                _isBankDetailVisible = value;
                OnPropertyChanged();
            }
        }
      
        public string ExchangeRate
        {
            get
            {
                return _exchangeRate;
            }

            set
            {
                _exchangeRate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Auto-property with no change notification; in this class only the txtBenefBankAddress
        /// tap writes it.
        /// </summary>
        public bool IsBeingEdited { get; set; }

        bool _isFromTemplate;
        public bool IsFromTemplate
        {
            get
            {
                return _isFromTemplate;
            }

            set
            {
                _isFromTemplate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts as an empty string, so SwiftBicMaxCharacter reads empty until it is set.
        /// </summary>
        string _swiftBicMaxCharacter = string.Empty;

        public string SwiftBicMaxCharacter
        {
            get
            {
                return _swiftBicMaxCharacter;
            }

            set
            {
                _swiftBicMaxCharacter = value;
                OnPropertyChanged("SwiftBicMaxCharacter");
            }
        }

        private PropertyBase _transferFrom = new PropertyBase();
        public PropertyBase TransferFrom { get { return _transferFrom; } set { _transferFrom = value; OnPropertyChanged("TransferFrom"); } }

        private ObservableCollection<PopupDropDownModel> _transferFromItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> TransferFromItemsSource
        {
            get { return _transferFromItemsSource; }
            set
            {
                _transferFromItemsSource = value;
                // Assigning a new collection recomputes TransferFromPopupHeight, using the key
                // POPUP_ACCOUNT_DROPDOWN, before the list change is raised. Adding items to the
                // existing collection does not run this setter, so the height is then not
                // recomputed.
                TransferFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts as an empty PopupDropDownModel rather than null, so reading
        /// TransferFromItemSelected before any choice returns an object.
        /// </summary>
        private PopupDropDownModel _TransferFromItemSelected = new PopupDropDownModel();
        public PopupDropDownModel TransferFromItemSelected
        {
            get
            {
                return _TransferFromItemSelected;
            }
            // The list is rebuilt first, and the display and currency fields are updated only when
            // OptionValue yields at least one piece; notification comes last.
            set
            {
                _TransferFromItemSelected = value;
                UpdateTransferFromList(value);
                // OptionValue is split on '|' with empty pieces dropped, and the pieces serve only
                // to check that OptionValue holds more than separators. A null selection, a null
                // OptionValue, or a value such as "||" gives an empty array and leaves the display
                // and currency fields as they were.
                String[] selectedAccount = value?.OptionValue?.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries) ?? new String[0];
                if (selectedAccount.Length > 0)
                {
                    // The first three characters of OptionCurrency are taken as the currency code:
                    // an OptionCurrency of "ABCD" gives "ABC", while TransferCurrency.Value keeps
                    // the whole string.
                    var accountCurrency = value.OptionCurrency.Substring(0, 3);
                    // "(main)" is cut out before the display number is added. With OptionText "Ops
                    // (main)" and AccountNumberForDisplay "**12", the result is "Ops (**12) ". In
                    // the else branch, OptionText "Ops" gives "Ops(**12) " with no space before
                    // the bracket. Both branches leave a trailing space.
                    if (value.OptionText.Contains("(main)"))
                    {
                        TransferFrom.Value = value.OptionText.Replace("(main)", "") + "(" + value.AccountNumberForDisplay + ") ";
                    }
                    else
                    {
                        TransferFrom.Value = value.OptionText + "(" + value.AccountNumberForDisplay + ") ";
                    }
                    TransferCurrency.Value = value.OptionCurrency;
                    AccountCurrency = accountCurrency;
                    // The symbol comes from CurrencySymbolMap when the three-letter code is a key
                    // and is empty otherwise; CurrencySymbolToShow is true only when the symbol is
                    // non-empty.
                    SourceAccountCurrency = CurrencySymbolMap.ContainsKey(accountCurrency) ? CurrencySymbolMap[accountCurrency] : string.Empty;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                    // This uses AccountCurrency, so it must come after the assignment two lines
                    // above. The result of decimalPlacesRequiredFn is stored on AppUtility rather
                    // than on this view model.
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(AccountCurrency);
                }


                // Raised after TransferFrom, TransferCurrency and the currency fields are updated,
                // so a listener reacting to the change already sees the new account's values.
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Holds the full OptionCurrency string of the chosen source account, written by
        /// TransferFromItemSelected.
        /// </summary>
        private PropertyBase _TransferCurrency = new PropertyBase();
        public PropertyBase TransferCurrency { get { return _TransferCurrency; } set { _TransferCurrency = value; OnPropertyChanged("TransferCurrency"); } }
       
        /// <summary>
        /// Does nothing for a null selection or one whose OptionValue does not appear in
        /// TransferFromItemsSource, so an unknown choice leaves every visibility flag as it was.
        /// </summary>
        void UpdateTransferFromList(PopupDropDownModel ci)
        {
            if (ci != null && TransferFromItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {

                // A new collection is built and assigned, rather than only editing IsVisible in
                // place, so that the TransferFromItemsSource setter runs: it recomputes the popup
                // height and raises PropertyChanged for the list.
                ObservableCollection<PopupDropDownModel> _backUpCollection = new ObservableCollection<PopupDropDownModel>(TransferFromItemsSource);
                foreach (PopupDropDownModel value in _backUpCollection)
                {
                    // Example: for items with OptionValue A, B and C and a selection of B, only B
                    // ends with IsVisible true. Items that share the selected OptionValue all
                    // become visible.
                    value.IsVisible = ci.OptionValue.Equals(value.OptionValue);
                }
                TransferFromItemsSource = _backUpCollection;
            }
        }
       
        private PropertyBase _countyName = new PropertyBase();
        public PropertyBase CountyName { get { return _countyName; } set { _countyName = value; OnPropertyChanged("CountyName"); } }

        private ObservableCollection<PopupDropDownModel> _countyItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> CountyItemsSource
        {
            get { return _countyItemsSource; }
            set
            {
                _countyItemsSource = value;
                // Uses the key POPUP_DROPDOWN, as do all the other dropdowns except the
                // source-account list.
                CountyListPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged();
            }
        }

        private PopupDropDownModel _countryItemSelected = new PopupDropDownModel();
        public PopupDropDownModel CountryItemSelected
        {
            get
            {
                return _countryItemSelected;
            }
            // The list is rebuilt before CountyName changes. CountyName.Value takes OptionText
            // only when a selection with a non-null OptionValue arrives, so assigning null keeps
            // the previous country text shown.
            set
            {
                _countryItemSelected = value;
                UpdateCountryFromList(value);
                if (value != null && value.OptionValue != null)
                {
                    CountyName.Value = value.OptionText;
                }
                    OnPropertyChanged();
            }
        }
        /// <summary>
        /// Same rebuild as UpdateTransferFromList: matching items become visible, the rest hidden,
        /// and the new collection goes through CountyItemsSource so that CountyListPopupHeight is
        /// recomputed.
        /// </summary>
        void UpdateCountryFromList(PopupDropDownModel ci)
        {

            if (ci != null && CountyItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {

                ObservableCollection<PopupDropDownModel> _backUpCollection = new ObservableCollection<PopupDropDownModel>(CountyItemsSource);
                foreach (PopupDropDownModel value in _backUpCollection)
                {
                    value.IsVisible = ci.OptionValue.Equals(value.OptionValue);
                }
                CountyItemsSource = _backUpCollection;
            }
        }

        /// <summary>
        /// Written by the CountyItemsSource setter each time a new list is assigned, and raised so
        /// the popup can resize.
        /// </summary>
        private double _CountyListPopupHeight;
        public double CountyListPopupHeight
        {
            get { return _CountyListPopupHeight; }
            set
            {
                _CountyListPopupHeight = value;
                OnPropertyChanged();
            }
        }

       

        private PropertyBase _whoShallPay = new PropertyBase();
        /// <summary>
        /// Receives the OptionText of WhoShallPayItemSelected when that selection has a non-null
        /// OptionValue.
        /// </summary>
        public PropertyBase WhoShallPay { get { return _whoShallPay; } set { _whoShallPay = value; OnPropertyChanged("WhoShallPay"); } }

        private ObservableCollection<PopupDropDownModel> _whoShallPayItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> WhoShallPayItemsSource
        {
            get { return _whoShallPayItemsSource; }
            set
            {
                _whoShallPayItemsSource = value;
                WhoShallPayListPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged();
            }
        }

        private PopupDropDownModel _whoShallPayItemSelected = new PopupDropDownModel();
        public PopupDropDownModel WhoShallPayItemSelected
        {
            get
            {
                return _whoShallPayItemSelected;
            }
            // Same order as the country setter: rebuild the list, then copy OptionText into
            // WhoShallPay.Value only for a selection with a non-null OptionValue, then notify.
            set
            {
                _whoShallPayItemSelected = value;
                UpdateWhoShallPayList(value);
                if (value != null && value.OptionValue != null)
                {
                    WhoShallPay.Value = value.OptionText;
                }
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Same visibility rebuild as the other dropdowns; it goes through WhoShallPayItemsSource
        /// so that WhoShallPayListPopupHeight follows the new list.
        /// </summary>
        void UpdateWhoShallPayList(PopupDropDownModel ci)
        {

            if (ci != null && WhoShallPayItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {

                ObservableCollection<PopupDropDownModel> _backUpCollection = new ObservableCollection<PopupDropDownModel>(WhoShallPayItemsSource);
                foreach (PopupDropDownModel value in _backUpCollection)
                {
                    value.IsVisible = ci.OptionValue.Equals(value.OptionValue);
                }
                WhoShallPayItemsSource = _backUpCollection;
            }
        }

        private double _whoShallPayListPopupHeight;
        public double WhoShallPayListPopupHeight
        {
            get { return _whoShallPayListPopupHeight; }
            set
            {
                _whoShallPayListPopupHeight = value;
                OnPropertyChanged();
            }
        }

        private PropertyBase _purposeTransfer = new PropertyBase();
        public PropertyBase PurposeTransfer { get { return _purposeTransfer; } set { _purposeTransfer = value; OnPropertyChanged("PurposeTransfer"); } }

        private ObservableCollection<PopupDropDownModel> _purposeTransferItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> PurposeTransferItemsSource
        {
            get { return _purposeTransferItemsSource; }
            set
            {
                _purposeTransferItemsSource = value;
                PurposeTransferListPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged();
            }
        }

        private PopupDropDownModel _purposeTransferItemSelected = new PopupDropDownModel();
        public PopupDropDownModel PurposeTransferItemSelected
        {
            get
            {
                return _purposeTransferItemSelected;
            }
            // Same order as the country setter, writing OptionText into PurposeTransfer.Value; a
            // null selection leaves the earlier purpose text in place.
            set
            {
                _purposeTransferItemSelected = value;
                UpdatePurposeTransferList(value);
                if (value != null && value.OptionValue != null)
                {
                    PurposeTransfer.Value = value.OptionText;
                }
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Same visibility rebuild, reassigned through PurposeTransferItemsSource so that
        /// PurposeTransferListPopupHeight is recomputed.
        /// </summary>
        void UpdatePurposeTransferList(PopupDropDownModel ci)
        {

            if (ci != null && PurposeTransferItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {

                ObservableCollection<PopupDropDownModel> _backUpCollection = new ObservableCollection<PopupDropDownModel>(PurposeTransferItemsSource);
                foreach (PopupDropDownModel value in _backUpCollection)
                {
                    value.IsVisible = ci.OptionValue.Equals(value.OptionValue);
                }
                PurposeTransferItemsSource = _backUpCollection;
            }
        }


        private double _purposeTransferListPopupHeight;
        public double PurposeTransferListPopupHeight
        {
            get { return _purposeTransferListPopupHeight; }
            set
            {
                _purposeTransferListPopupHeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Public field that starts empty and is set only when a bank SWIFT selection matches a row
        /// in SwiftCodesList; a failed match does not clear it.
        /// </summary>
        public string LastSelectedSwiftCode = string.Empty;

        private PropertyBase _bankSwiftCode = new PropertyBase();
        public PropertyBase BankSwiftCode { get { return _bankSwiftCode; } set { _bankSwiftCode = value; OnPropertyChanged("BankSwiftCode"); } }

        private ObservableCollection<PopupDropDownModel> _bankSwiftCodeItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> BankSwiftCodeItemsSource
        {
            get { return _bankSwiftCodeItemsSource; }
            set
            {
                _bankSwiftCodeItemsSource = value;
                BankSwiftCodeListPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The rows are matched on their "1315" entry, and BankSwiftCodeItemSelected reads the
        /// "1316", "1283", "1469", "1470" and "2264" entries of the matching row.
        /// </summary>
        private IList<BFDictionary<string, string>> _swiftCodesList = new List<BFDictionary<string, string>>();

        public IList<BFDictionary<string, string>> SwiftCodesList
        {
            get { return _swiftCodesList; }
            set
            {
                _swiftCodesList = value;
                OnPropertyChanged("SwiftCodesList");
            }
        }

        private PopupDropDownModel _bankSwiftCodeItemSelected = new PopupDropDownModel();
        public PopupDropDownModel BankSwiftCodeItemSelected
        {
            get
            {
                return _bankSwiftCodeItemSelected;
            }
            set
            {
                // The bank fields are filled only for a selection with non-empty OptionText that
                // matches a row; the list rebuild and notification happen in every case.
                _bankSwiftCodeItemSelected = value;
                BFDictionary<string, string> d;

                // A selection with empty OptionText counts as no selection even when OptionValue
                // is set, although the lookup itself compares OptionValue.
                if (value != null && !string.IsNullOrEmpty(value.OptionText))
                {
                    // FirstOrDefault returns the first row whose "1315" entry equals OptionValue,
                    // so when codes are duplicated the earlier row supplies the bank details.
                    d = SwiftCodesList.FirstOrDefault(x => x["1315"].Equals(value.OptionValue));

                    if (d != null)
                    {
                        BankName = d["1316"];
                        // The four address parts are joined with single spaces and then trimmed.
                        // Parts "A", "B", "C" and an empty fourth part give "A B C", but an empty
                        // middle part leaves a double space inside the result.
                        BankAddress = $"{d["1283"]} {d["1469"]} {d["1470"]} {d["2264"]}";
                        BankAddress = BankAddress.Trim();
                        BankSwiftCode.Value = value.OptionValue;
                        LastSelectedSwiftCode = value.OptionValue;
                        IsBankDetailVisible = true;
                    }
                    else
                    {
                        // On a failed lookup only IsBankDetailVisible changes; BankName,
                        // BankAddress, BankSwiftCode and LastSelectedSwiftCode keep their earlier
                        // values.
                        IsBankDetailVisible = false;
                    }
                }
                else
                {
                    IsBankDetailVisible = false;
                }

                // Runs for every outcome, after the bank fields, and does nothing for a null
                // selection or one not present in BankSwiftCodeItemsSource.
                UpdateBankSwiftCodeList(value);

                OnPropertyChanged("BankSwiftCodeItemSelected");
            }

        }
        void UpdateBankSwiftCodeList(PopupDropDownModel ci)
        {

            if (ci != null && BankSwiftCodeItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {

                ObservableCollection<PopupDropDownModel> _backUpCollection = new ObservableCollection<PopupDropDownModel>(BankSwiftCodeItemsSource);
                foreach (PopupDropDownModel value in _backUpCollection)
                {
                    value.IsVisible = ci.OptionValue.Equals(value.OptionValue);
                }
                BankSwiftCodeItemsSource = _backUpCollection;
            }
        }
        /// <summary>
        /// Written by the BankSwiftCodeItemsSource setter each time a new list is assigned.
        /// </summary>
        private double _bankSwiftCodeListPopupHeight;
        public double BankSwiftCodeListPopupHeight
        {
            get { return _bankSwiftCodeListPopupHeight; }
            set
            {
                _bankSwiftCodeListPopupHeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Public field that starts empty and is set only when an intermediary selection matches a
        /// row in IntermediarySwiftCodesList.
        /// </summary>
        public string LastSelectedIntermediarySwiftCode = string.Empty;
        private PropertyBase _intermediaryBankSwiftCode = new PropertyBase();
        public PropertyBase IntermediaryBankSwiftCode { get { return _intermediaryBankSwiftCode; } set { _intermediaryBankSwiftCode = value; OnPropertyChanged("IntermediaryBankSwiftCode"); } }

        private ObservableCollection<PopupDropDownModel> _intermediaryBankSwiftCodeItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> IntermediaryBankSwiftCodeItemsSource
        {
            get { return _intermediaryBankSwiftCodeItemsSource; }
            set
            {
                _intermediaryBankSwiftCodeItemsSource = value;
                IntermediaryBankSwiftCodeListPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Searched on the "1315" entry like SwiftCodesList; here only whether a match exists
        /// matters, and no other entry of the row is read.
        /// </summary>
        private IList<BFDictionary<string, string>> _intermediarySwiftCodesList = new List<BFDictionary<string, string>>();

        public IList<BFDictionary<string, string>> IntermediarySwiftCodesList
        {
            get { return _intermediarySwiftCodesList; }
            set
            {
                _intermediarySwiftCodesList = value;
                OnPropertyChanged("IntermediarySwiftCodesList");
            }
        }

        private PopupDropDownModel _intermediaryBankSwiftCodeItemSelected = new PopupDropDownModel();
        public PopupDropDownModel IntermediaryBankSwiftCodeItemSelected
        {
            get
            {
                return _intermediaryBankSwiftCodeItemSelected;
            }
            set
            {
                // Unlike the bank SWIFT setter, no bank name, address or visibility flag is
                // touched. A selection with no matching row leaves IntermediaryBankSwiftCode.Value
                // and LastSelectedIntermediarySwiftCode as they were.
                _intermediaryBankSwiftCodeItemSelected = value;

                if (value != null && !string.IsNullOrEmpty(value.OptionText))
                {
                    BFDictionary<string, string> d = IntermediarySwiftCodesList.FirstOrDefault(x => x["1315"].Equals(value.OptionValue));

                    if (d != null)
                    {
                        IntermediaryBankSwiftCode.Value = value.OptionValue;
                        LastSelectedIntermediarySwiftCode = value.OptionValue;
                    }
                }

                UpdateIntermediaryBankSwiftCodeList(value);

                OnPropertyChanged("IntermediaryBankSwiftCodeItemSelected");
            }

        }
        /// <summary>
        /// Same visibility rebuild as the other dropdowns, reassigned through
        /// IntermediaryBankSwiftCodeItemsSource so that IntermediaryBankSwiftCodeListPopupHeight is
        /// recomputed.
        /// </summary>
        void UpdateIntermediaryBankSwiftCodeList(PopupDropDownModel ci)
        {

            if (ci != null && IntermediaryBankSwiftCodeItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {

                ObservableCollection<PopupDropDownModel> _backUpCollection = new ObservableCollection<PopupDropDownModel>(IntermediaryBankSwiftCodeItemsSource);
                foreach (PopupDropDownModel value in _backUpCollection)
                {
                    value.IsVisible = ci.OptionValue.Equals(value.OptionValue);
                }
                IntermediaryBankSwiftCodeItemsSource = _backUpCollection;
            }
        }
        private double _intermediaryBankSwiftCodeListPopupHeight;
        public double IntermediaryBankSwiftCodeListPopupHeight
        {
            get { return _intermediaryBankSwiftCodeListPopupHeight; }
            set
            {
                _intermediaryBankSwiftCodeListPopupHeight = value;
                OnPropertyChanged();
            }
        }
    }
}
