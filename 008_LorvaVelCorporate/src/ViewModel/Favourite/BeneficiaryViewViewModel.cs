/*
 * Backs a beneficiary setup screen with bindable state for local and overseas payee details, and
 * routes taps on its input rows to the matching on-screen control. EntryTappedCommand passes the
 * tapped element's name to ProcessKeyTapped, which looks up controls by name on ContentPage. A
 * dropdown row name reveals and focuses the row's inner entry, then opens the matching
 * PopupDropDown over a screen capture. A listed text row name scrolls that row into view and
 * focuses it, and any other name clears the popup state through ResetPopups. Every property setter
 * stores the value and then calls OnPropertyChanged with the property's name, with no equality
 * check, so an unchanged value is announced again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;


namespace LorvaVel.Corporate.ViewModel.Favourite
{
    /// <summary>
    /// Every control lookup below goes through the inherited ContentPage member by name, so the
    /// names used here must match names on the page; FindByName gives null for a name that is not
    /// found.
    /// </summary>
    public class BeneficiaryViewViewModel : ViewModelBase
    {
        #region Variables

        /// <summary>
        /// String fields start as string.Empty, so bindings read an empty value rather than null;
        /// the four bank name and address fields and the status fields further down have no
        /// initializer and stay null until assigned.
        /// </summary>
        private string _EmailAddress = string.Empty;
        private bool _IsEmailNotEmpty;
        private string _BeneficiaryType = string.Empty;
        private bool _IsLocalTypeSelected;
        private bool _IsTypeSelected;
        private bool _IsOverseasTypeSelected;
        private string _OverseasBeneficiaryName = string.Empty;
        private string _IbanNumber = string.Empty;
        private string _OverseasAddress = string.Empty;
        private bool _IsEdit;
        private bool _IsLocalBankType;
        private bool _IsEmailTransactionDetailChecked;
        private string _ForReference = string.Empty;
        private bool _IsReferenceNotEmpty;
        private string _BeneficiaryAccountNumber = string.Empty;
        private string _BeneficiaryName = string.Empty;
        /// <summary>
        /// _PaymentMap starts as an empty dictionary; entries added to it in place raise no change
        /// notification, only assigning a new dictionary through PaymentMap does.
        /// </summary>
        private Dictionary<string, string> _PaymentMap = new Dictionary<string, string>();
        private string _beneficiaryBank = string.Empty;
        private string _country = string.Empty;
        private string _bankswift = string.Empty;
        private string _IntermediaryBankswift = string.Empty;
        private bool _IsIntermediaryNotEmpty;
        private string _IntermediaryBankAddress;
        private string _BeneficiaryBankAddress;
        private string _IntermediaryBankName;
        private string _BeneficiaryBankName;
        private bool _IsEmailChecked;
        /// <summary>
        /// The setter is private and only the constructor assigns it, so the command instance the
        /// view binds to stays the same for the life of the view model.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set;}
        /// <summary>
        /// The status texts and colours are plain strings with no initializer, so they read as null
        /// until set.
        /// </summary>
        private string _TransactionStatusDisplay;
        private string _InstructionProcessingStatus;
        private string _InstructionStatusColor;
        private string _TransactionSStatusColor;
        #endregion Variables

        #region Constructor
        /// <summary>
        /// Wires the tap command and sets the header text from the shared resources before the view
        /// binds to anything.
        /// </summary>
        public BeneficiaryViewViewModel()
        {
            // The command's string parameter is the control name that ProcessKeyTapped switches
            // on; a null or empty parameter makes that method do nothing.
            EntryTappedCommand = new Command<string>(parameter => ProcessKeyTapped(parameter));
            HeaderText = BankFlexResx.SETUP_ORDINARY_BENEFICIARY;
        }
        #endregion Constructor

        #region Properties
        public string EmailAddress
        {
            // Setting EmailAddress does not update IsEmailNotEmpty; that flag is a separate
            // property that changes only when assigned.
            get => _EmailAddress; set
            {
                _EmailAddress = value;
                OnPropertyChanged(nameof(EmailAddress));
            }
        }

        public bool IsEmailNotEmpty
        {
            get => _IsEmailNotEmpty; set
            {
                _IsEmailNotEmpty = value;
                OnPropertyChanged(nameof(IsEmailNotEmpty));
            }
        }

        public string BeneficiaryType
        {
            get => _BeneficiaryType; set
            {
                _BeneficiaryType = value;
                OnPropertyChanged(nameof(BeneficiaryType));
            }
        }

        /// <summary>
        /// Runs as async void from the command, so the command returns at the first await and no
        /// exception reaches the caller. Example: k = "ddlCountry" finds the EntryItemDropdown
        /// named ddlCountry, shows and focuses its customDropdown entry, then opens the popup held
        /// in cp (CountryPopup) over a new screen capture.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            // One local per dropdown popup; each is looked up again on every tap, so nothing is
            // cached between taps.
            PopupDropDown? bt;
            PopupDropDown? ibsp;
            PopupDropDown? bsp;
            PopupDropDown? cp;
            PopupDropDown? bb;
            // A null or empty key skips everything, including ResetPopups, so the popup state
            // stays as it was.
            if (!string.IsNullOrEmpty(k))
            {
                // All five popups and the ScrollBeneficiary scroll view are fetched before
                // branching; each branch then uses only the control it needs.
                bt = ContentPage.FindByName<PopupDropDown>("BeneficiaryTypePopup");
                bb = ContentPage.FindByName<PopupDropDown>("BeneficiaryBankPopup");
                cp = ContentPage.FindByName<PopupDropDown>("CountryPopup");
                bsp = ContentPage.FindByName<PopupDropDown>("BankSwiftPopup");
                ibsp = ContentPage.FindByName<PopupDropDown>("IntermediaryBankSwiftPopup");
                var c = ContentPage.FindByName<ScrollView>("ScrollBeneficiary");

                // The five dropdown branches have the same steps and differ only in the row name
                // and the popup they open: ddlBeneficiaryType with bt, ddlIntermediaryBankSwift
                // with ibsp, ddlBankSwift with bsp, ddlCountry with cp and ddlBeneficiaryBank with
                // bb.
                if (k == "ddlBeneficiaryType")
                {
                    // The row's inner entry is found by the fixed name customDropdown inside the
                    // EntryItemDropdown whose name equals k.
                    var eit = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = eit.FindByName<CustomEntry>("customDropdown");
                    var sl = eit.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        // Visibility is set at once, while Focus is posted to the main thread
                        // through MainThread.BeginInvokeOnMainThread.
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    // The popup opens only when it exists on the page; if it is missing, the entry
                    // above is still shown and focused.
                    if (bt != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // The screen is captured before the popup is made visible, so the
                            // bytes handed to ImgBAr are taken while the popup is not yet shown;
                            // BlurImage is then set on the popup and IsPopUpDropDownOpen records
                            // that a dropdown is open.
                            byte[]? bytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            bt.ImgBAr = bytes;
                            bt.IsVisible = true;
                            bt.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlIntermediaryBankSwift")
                {
                    // Same steps as the beneficiary type branch, opening ibsp, the popup named
                    // IntermediaryBankSwiftPopup.
                    var eit = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = eit.FindByName<CustomEntry>("customDropdown");
                    var sl = eit.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (ibsp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[]? bytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            ibsp.ImgBAr = bytes;
                            ibsp.IsVisible = true;
                            ibsp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlBankSwift")
                {
                    // Same steps again, opening bsp, the popup named BankSwiftPopup.
                    var eit = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = eit.FindByName<CustomEntry>("customDropdown");
                    var sl = eit.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (bsp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[]? bytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            bsp.ImgBAr = bytes;
                            bsp.IsVisible = true;
                            bsp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlCountry")
                {
                    var eit = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = eit.FindByName<CustomEntry>("customDropdown");
                    var sl = eit.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (cp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[]? bytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            cp.ImgBAr = bytes;
                            cp.IsVisible = true;
                            cp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlBeneficiaryBank")
                {
                    // Same steps again, opening bb, the popup named BeneficiaryBankPopup.
                    var eit = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = eit.FindByName<CustomEntry>("customDropdown");
                    var sl = eit.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (bb != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[]? bytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            bb.ImgBAr = bytes;
                            bb.IsVisible = true;
                            bb.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else
                {
                    // These nine text row names take this path; each names an EntryItemText whose
                    // inner entry is called customText.
                    if (k == "txtBeneficiaryAccountNumber" || k == "txtEmails" || k == "txtBeneficiaryName" || k == "txtForReference" || k == "txtBankSwift"
                    || k == "txtIbanNumber" || k == "txtOverseasBeneficiaryName" || k == "txtOverseasAddress" || k == "txtIntermediaryBankSwift")
                    {
                        var eit = ContentPage.FindByName<EntryItemText>(k);
                        var ce = eit.FindByName<CustomEntry>("customText");
                        if (ce != null)
                        {

                            ce.IsVisible = true;
                            // The scroll is awaited before focus is posted, so the row is scrolled
                            // into view before it is focused; ScrollToPosition.End places the
                            // entry at the end of the visible area of ScrollBeneficiary, with
                            // animation.
                            await c.ScrollToAsync(ce, ScrollToPosition.End, true);
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                ce.Focus();
                            });
                        }
                        // Moving to a text row also clears the dropdown state through ResetPopups.
                        ResetPopups();
                    }
                    else
                    {
                        // Any other non-empty key only resets the popup state.
                        ResetPopups();
                    }
                }
            }
        }
        /// <summary>
        /// Sets IsPopUpDropDownOpen to false and hides only the popup named BeneficiaryTypePopup;
        /// the other four popups that ProcessKeyTapped can open keep their current visibility. It
        /// is public, so code outside the view model can call it.
        /// </summary>
        public void ResetPopups()
        {
            var bt = ContentPage.FindByName<PopupDropDown>("BeneficiaryTypePopup");
            IsPopUpDropDownOpen = false;

            if (bt != null)
            {
                bt.IsVisible = false;
            }
        }
        public string OverseasBeneficiaryName
        {
            get => _OverseasBeneficiaryName; set
            {
                _OverseasBeneficiaryName = value;
                OnPropertyChanged(nameof(OverseasBeneficiaryName));
            }
        }

        public string IbanNumber
        {
            get => _IbanNumber; set
            {
                _IbanNumber = value;

                OnPropertyChanged(nameof(IbanNumber));
            }
        }

        public string OverseasAddress
        {
            get => _OverseasAddress; set
            {
                _OverseasAddress = value;
                OnPropertyChanged(nameof(OverseasAddress));
            }
        }

        /// <summary>
        /// IsLocalTypeSelected, IsTypeSelected and IsOverseasTypeSelected are independent flags;
        /// setting one leaves the others unchanged, so callers set each one they need.
        /// </summary>
        public bool IsLocalTypeSelected
        {
            get => _IsLocalTypeSelected; set
            {
                _IsLocalTypeSelected = value;
                OnPropertyChanged(nameof(IsLocalTypeSelected));
            }
        }
        public bool IsTypeSelected
        {
            get => _IsTypeSelected; set
            {
                _IsTypeSelected = value;
                OnPropertyChanged(nameof(IsTypeSelected));
            }
        }
        public bool IsOverseasTypeSelected
        {
            get => _IsOverseasTypeSelected; set
            {
                _IsOverseasTypeSelected = value;
                OnPropertyChanged(nameof(IsOverseasTypeSelected));
            }
        }

        public bool IsEdit
        {
            get => _IsEdit; set
            {
                _IsEdit = value;
                OnPropertyChanged(nameof(IsEdit));
            }
        }
        public bool IsLocalBankType
        {
            get => _IsLocalBankType; set
            {
                _IsLocalBankType = value;
                OnPropertyChanged(nameof(IsLocalBankType));
            }
        }

        public bool IsEmailTransactionDetailChecked
        {
            get => _IsEmailTransactionDetailChecked; set
            {
                _IsEmailTransactionDetailChecked = value;

                OnPropertyChanged(nameof(IsEmailTransactionDetailChecked));
            }
        }

        public string ForReference
        {
            get => _ForReference; set
            {
                _ForReference = value;
                OnPropertyChanged(nameof(ForReference));
            }
        }
        /// <summary>
        /// IsReferenceNotEmpty is not computed from ForReference; it changes only when assigned.
        /// </summary>
        public bool IsReferenceNotEmpty
        {
            get => _IsReferenceNotEmpty; set
            {
                _IsReferenceNotEmpty = value;
                OnPropertyChanged(nameof(IsReferenceNotEmpty));
            }
        }


        public string BeneficiaryAccountNumber
        {
            get => _BeneficiaryAccountNumber; set
            {
                _BeneficiaryAccountNumber = value;
                OnPropertyChanged(nameof(BeneficiaryAccountNumber));
            }
        }

        public string BeneficiaryName
        {
            get => _BeneficiaryName; set
            {
                _BeneficiaryName = value;
                OnPropertyChanged(nameof(BeneficiaryName));
            }
        }

        /// <summary>
        /// Assigning a new dictionary raises the notification; the same dictionary assigned again
        /// is announced again as well.
        /// </summary>
        public Dictionary<string, string> PaymentMap
        {
            get => _PaymentMap; set
            {
                _PaymentMap = value;
                OnPropertyChanged(nameof(PaymentMap));
            }
        }
        public string BeneficiaryBank
        {
            get => _beneficiaryBank; set
            {
                _beneficiaryBank = value;
                OnPropertyChanged(nameof(BeneficiaryBank));
            }
        }
        public string Country
        {
            get => _country; set
            {
                _country = value;
                OnPropertyChanged(nameof(Country));

            }
        }


        public string BankSwift
        {
            get => _bankswift; set
            {
                _bankswift = value;
                OnPropertyChanged(nameof(BankSwift));

            }
        }

        public string IntermediaryBankswift
        {
            get => _IntermediaryBankswift; set
            {
                _IntermediaryBankswift = value;
                OnPropertyChanged(nameof(IntermediaryBankswift));

            }
        }

        /// <summary>
        /// IsIntermediaryNotEmpty is not computed from IntermediaryBankswift; it changes only when
        /// assigned.
        /// </summary>
        public bool IsIntermediaryNotEmpty
        {
            get => _IsIntermediaryNotEmpty; set
            {
                _IsIntermediaryNotEmpty = value;
                OnPropertyChanged(nameof(IsIntermediaryNotEmpty));
            }
        }
        /// <summary>
        /// The bank name and address properties can return null until first set, unlike the
        /// account, SWIFT and country properties, which start empty.
        /// </summary>
        public string IntermediaryBankAddress
        {
            get => _IntermediaryBankAddress; set
            {
                _IntermediaryBankAddress = value;
                OnPropertyChanged(nameof(IntermediaryBankAddress));
            }
        }
        public string BeneficiaryBankAddress
        {
            get => _BeneficiaryBankAddress; set
            {
                _BeneficiaryBankAddress = value;
                OnPropertyChanged(nameof(BeneficiaryBankAddress));
            }
        }
        public string IntermediaryBankName
        {
            get => _IntermediaryBankName; set
            {
                _IntermediaryBankName = value;
                OnPropertyChanged(nameof(IntermediaryBankName));
            }
        }
        public string BeneficiaryBankName
        {
            get => _BeneficiaryBankName; set
            {
                _BeneficiaryBankName = value;
                OnPropertyChanged(nameof(BeneficiaryBankName));
            }
        }
        public bool IsEmailChecked
        {
            get => _IsEmailChecked; set
            {
                _IsEmailChecked = value;
                OnPropertyChanged(nameof(IsEmailChecked));
            }
        }
        /// <summary>
        /// The status and colour values are stored and passed to bindings as they are given;
        /// nothing here parses or checks them.
        /// </summary>
        public string TransactionStatusDisplay
        {
            get => _TransactionStatusDisplay; set
            {
                _TransactionStatusDisplay = value;
                OnPropertyChanged(nameof(TransactionStatusDisplay));
            }
        }
        public string InstructionProcessingStatus
        {
            get => _InstructionProcessingStatus; set
            {
                _InstructionProcessingStatus = value;
                OnPropertyChanged(nameof(InstructionProcessingStatus));
            }
        }
        public string InstructionStatusColor
        {
            get => _InstructionStatusColor; set
            {
                _InstructionStatusColor = value;
                OnPropertyChanged(nameof(InstructionStatusColor));
            }
        }
        public string TransactionSStatusColor
        {
            get => _TransactionSStatusColor; set
            {
                _TransactionSStatusColor = value;
                OnPropertyChanged(nameof(TransactionSStatusColor));
            }
        }
        #endregion Properties
    }
}
