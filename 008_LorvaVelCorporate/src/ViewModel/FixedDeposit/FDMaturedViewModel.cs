/*
 * Holds the display state for one screen of a .NET MAUI app and defines three plain data classes
 * beside it. FDMaturedViewModel exposes its values as bindable properties. Most are strings whose
 * setters call OnPropertyChanged from ViewModelBase, so bound views refresh. The
 * PropertyBase-typed properties raise no notification of their own. fdModel is the item type of
 * DepositTransactions, while StandardFD and jrAccount are plain carriers that nothing in this
 * class reads. The only action, doNothing, pops the current page from the navigation stack.
 */
using System.Collections.Generic;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.ViewModel.FixedDeposit
{
    /// <summary>
    /// Has two kinds of property. String and list setters notify the view on every assignment.
    /// PropertyBase setters only swap the reference, so a view bound before the swap is not told of
    /// it and keeps showing the old instance. Code that changes those values should change members
    /// of the existing instance rather than assign a new one.
    /// </summary>
    public class FDMaturedViewModel : ViewModelBase
    {
        /// <summary>
        /// Every string field starts as string.Empty, so bound labels show blank text rather than
        /// null before anything is assigned. The setters still accept null.
        /// </summary>
        private string _amount = string.Empty;
        /// <summary>
        /// Starts as an empty List, so a view can bind to it before any data arrives. Adding to or
        /// removing from this List raises no notification because List&lt;T&gt; is not observable.
        /// Only assigning a new list through the setter makes a bound view re-read it.
        /// </summary>
        private IList<fdModel> _depositTransactions = new List<fdModel>();
        private string _customerName = string.Empty;
        private string _promoCode = string.Empty;
        private string _intAmount = string.Empty;
        private string _depositDate = string.Empty;
        private string _StartDate = string.Empty;
        private string _matureDate = string.Empty;
        private string _withHTax = string.Empty;
        private string _totalATax = string.Empty;
        private string _maturityOpt = string.Empty;
        private string _depositTerm = string.Empty;
        private string _DepositFrom = string.Empty;
        private string _intRate = string.Empty;
        private string _intAfterTax = string.Empty;
        private string _InterestAtMaturity = string.Empty;
        private string _matureAmount = string.Empty;
        /// <summary>
        /// Each PropertyBase field is created up front, so its getter returns an instance even if
        /// no caller ever sets it. It returns null only if null is assigned explicitly.
        /// </summary>
        private PropertyBase _maturedAmt = new PropertyBase();
        private PropertyBase _principalAmt = new PropertyBase();
        private PropertyBase _principalDate = new PropertyBase();
        private PropertyBase _AccountNumber = new PropertyBase();
        private PropertyBase _custName = new PropertyBase();
        private PropertyBase _maturityOption = new PropertyBase();
        private PropertyBase _withHoldingTax = new PropertyBase();
        private PropertyBase _iATax = new PropertyBase();
        private PropertyBase _TATax = new PropertyBase();
        private string _ContraPartyName=string.Empty;
        private string _transactionId = string.Empty;

        /// <summary>
        /// Adds no logic, so all initial state comes from the field initializers above. Callers
        /// fill the properties after construction.
        /// </summary>
        public FDMaturedViewModel()
        {

        }

        /// <summary>
        /// Passes false as the animated argument, so the page is removed without a transition. The
        /// returned Task is not awaited, so this method returns before the pop has finished.
        /// </summary>
        public void doNothing()
        {
            // Navigation is not declared in this class, so it comes from ViewModelBase.
            Navigation.PopAsync(false);
        }
        public string Amount
        {
            get
            {
                return this._amount;
            }
            set
            {
                this._amount = value;
                // The string literal must match the property name exactly. Renaming the property
                // without renaming the literal leaves the binding unaware of later changes. The
                // same rule holds for every notifying setter below.
                OnPropertyChanged("Amount");
            }
        }
        public IList<fdModel> DepositTransactions
        {
            get
            {
                return this._depositTransactions;
            }
            set
            {
                // The setter does not compare old and new values. Assigning the same list again
                // still raises the event and makes a bound view reload its items.
                this._depositTransactions = value;
                OnPropertyChanged("DepositTransactions");
            }
        }

        public string CustomerName
        {
            get
            {
                return this._customerName;
            }
            set
            {
                this._customerName = value;
                OnPropertyChanged("CustomerName");
            }
        }
        public string PromoCode
        {
            get
            {
                return this._promoCode;
            }
            set
            {
                this._promoCode = value;
                OnPropertyChanged("PromoCode");
            }
        }
        public string IntAmount
        {
            get
            {
                return this._intAmount;
            }
            set
            {
                this._intAmount = value;
                OnPropertyChanged("IntAmount");
            }
        }

        public string DepositDate
        {
            get
            {
                return this._depositDate;
            }
            set
            {
                this._depositDate = value;
                OnPropertyChanged("DepositDate");
            }
        }

        public string StartDate
        {
            get
            {
                return this._StartDate;
            }
            set
            {
                this._StartDate = value;
                OnPropertyChanged("StartDate");
            }
        }
        public string MatureDate
        {
            get
            {
                return this._matureDate;
            }
            set
            {
                this._matureDate = value;
                OnPropertyChanged("MatureDate");
            }
        }
        public string WithHTax
        {
            get
            {
                return this._withHTax;
            }
            set
            {
                this._withHTax = value;
                OnPropertyChanged("WithHTax");
            }
        }
        public string TotalATax
        {
            get
            {
                return this._totalATax;
            }
            set
            {
                this._totalATax = value;
                OnPropertyChanged("TotalATax");
            }
        }
        public string MaturityOpt
        {
            get
            {
                return this._maturityOpt;
            }
            set
            {
                this._maturityOpt = value;
                OnPropertyChanged("MaturityOpt");
            }
        }
        public string DepositTerm
        {
            get
            {
                return this._depositTerm;
            }
            set
            {
                this._depositTerm = value;
                OnPropertyChanged("DepositTerm");
            }
        }

        public string DepositFrom
        {
            get
            {
                return this._DepositFrom;
            }
            set
            {
                this._DepositFrom = value;
                OnPropertyChanged("DepositFrom");
            }
        }

        public string IntRate
        {
            get
            {
                return this._intRate;
            }
            set
            {
                this._intRate = value;
                OnPropertyChanged("IntRate");
            }
        }

        public string IntAfterTax
        {
            get
            {
                return this._intAfterTax;
            }
            set
            {
                this._intAfterTax = value;
                // IntAfterTax and InterestAtMaturity are separate properties with their own
                // fields. Setting one leaves the other unchanged, and nothing in this class
                // derives one from another.
                OnPropertyChanged("IntAfterTax");
            }
        }
        public string InterestAtMaturity
        {
            get
            {
                return this._InterestAtMaturity;
            }
            set
            {
                this._InterestAtMaturity = value;
                OnPropertyChanged("InterestAtMaturity");
            }
        }

        public string MatureAmount
        {
            get
            {
                return this._matureAmount;
            }
            set
            {
                this._matureAmount = value;
                // MatureAmount is set independently of Amount and IntAmount. The class does no
                // arithmetic, so any total shown is whatever the caller assigns.
                OnPropertyChanged("MatureAmount");
            }
        }
        public PropertyBase MaturedAmt
        {
            get
            {
                return this._maturedAmt;
            }
            set
            {
                // Unlike the string setters, this one calls no OnPropertyChanged. The same is true
                // of all the PropertyBase setters down to TATax.
                this._maturedAmt = value;
            }
        }
        public PropertyBase PrincipalAmt
        {
            get
            {
                return this._principalAmt;
            }
            set
            {
                this._principalAmt = value;
            }
        }

        public PropertyBase PrincipalDate
        {
            get
            {
                return this._principalDate;
            }
            set
            {
                this._principalDate = value;
            }
        }
        public PropertyBase AccountNumber
        {
            get
            {
                return this._AccountNumber;
            }
            set
            {
                this._AccountNumber = value;
            }
        }

        public PropertyBase CustName
        {
            get
            {
                return this._custName;
            }
            set
            {
                this._custName = value;
            }
        }
        public PropertyBase MaturityOption
        {
            get
            {
                return this._maturityOption;
            }
            set
            {
                this._maturityOption = value;
            }
        }

        public PropertyBase WithHoldingTax
        {
            get
            {
                return this._withHoldingTax;
            }
            set
            {
                this._withHoldingTax = value;
            }
        }
        public PropertyBase IATax
        {
            get
            {
                return this._iATax;
            }
            set
            {
                this._iATax = value;
            }
        }
        public PropertyBase TATax
        {
            get
            {
                return this._TATax;
            }
            set
            {
                this._TATax = value;
            }
        }
        public string ContraPartyName
        {
            get
            {
                return this._ContraPartyName;
            }
            set
            {
                this._ContraPartyName = value;
                // Raises the notification under the name ContraPartyName. fdModel stores a similar
                // value under ContraPartyNameA, and no code here copies one into the other.
                OnPropertyChanged("ContraPartyName");
            }
        }
        public string TransactionId
        {
            get
            {
                return this._transactionId;
            }
            set
            {
                this._transactionId = value;
                OnPropertyChanged("TransactionId");
            }
        }
    }

    /// <summary>
    /// Plain auto-properties with no change notification. Every value is text except Matured, so
    /// amounts, rates and dates are kept as given and never parsed here. Unassigned string
    /// properties stay null, unlike the view model's fields, which start empty.
    /// </summary>
    public class StandardFD
    {
        public string Term { get; set; }
        /// <summary>
        /// Matured is a bool and defaults to false when not set. It is independent of MatureDate,
        /// which is never compared with the current date here.
        /// </summary>
        public bool Matured { get; set; }
        public string MatureDate { get; set; }
        public string fdAmount { get; set; }
        public string Currency { get; set; }
        public string Alias { get; set; }
        public string interestAmount { get; set; }
        public string accountNumber { get; set; }
        public string withHTax { get; set; }
        public string TotalATax { get; set; }
        public string availableBalance { get; set; }
        public string openDate { get; set; }
        public string intrestRate { get; set; }
        public string repaymentAccount { get; set; }
        public string depositProductId { get; set; }
        public string maturityAmount { get; set; }
        public string rollOverOption { get; set; }
        public string taxAmount { get; set; }
        public string interestAfterTax { get; set; }
        public string totalInterest { get; set; }
    }


    /// <summary>
    /// Item type of DepositTransactions. It holds the raw amount text and the display text as two
    /// separate strings, and this class never converts between them.
    /// </summary>
    public class fdModel
    {
        public string ContraPartyNameA { get; set; }
        public string TAmount { get; set; }
        public string AmountToDisplay { get; set; }
        public string Currency { get; set; }
        public string TransactionID { get; set; }
        public string Date { get; set; }
        /// <summary>
        /// Uses the MAUI Graphics Color type, so an item can carry its own text color. It stays
        /// null unless a caller sets it.
        /// </summary>
        public Microsoft.Maui.Graphics.Color AmountColor { get; set; }
    }

    /// <summary>
    /// Carries four of StandardFD's properties under the same names and types: Alias, MatureDate,
    /// fdAmount and Currency. No code here converts between the two classes, and all four default
    /// to null.
    /// </summary>
    public class jrAccount
    {
        public string Alias { get; set; }
        public string MatureDate { get; set; }
        public string fdAmount { get; set; }
        public string Currency { get; set; }
    }
}
