/*
 * Bindable form state for paying a biller by consumer number, extending
 * BillPaymentFixedAmountDetailViewModel with the fields this page reads and writes, with no
 * methods beyond its constructor. Each property pairs a field with the base's SetProperty, and
 * every string starts empty and every collection, PropertyBase and dropdown item starts as a fresh
 * instance, so none of them is null at first. Two members hide base members with new, so which one
 * a caller reaches depends on the static type of its reference.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.ViewModel.BillPayment
{
    /// <summary>
    /// Screen state of BillPaymentMerchantInfo (absent from the tree): the bill's form of
    /// BillPaymentFixedAmountDetailViewModel (pay-from account, notes, rates, fees, the consumer
    /// fields and the key handling of its entries), with the consumer number, amount, currency,
    /// invoice validation, schedule and template fields the page reads and writes. The consumer
    /// currency is an editable field here (PropertyBase), not the plain text of the base, and HashData
    /// the commission's hash, not a flag.
    /// </summary>
    public class BillPaymentMerchantInfoViewModel : BillPaymentFixedAmountDetailViewModel
    {
        /// <summary>
        /// Passes null for both of the base constructor's parameters, so whatever the base keeps
        /// from them is null for this page.
        /// </summary>
        public BillPaymentMerchantInfoViewModel() : base(null, null)
        {
        }

        /// <summary>
        /// Hides the base's ConsumerCurrency rather than overriding it: through a
        /// BillPaymentMerchantInfoViewModel reference this editable field is read, but code holding
        /// the object as BillPaymentFixedAmountDetailViewModel still reaches the base's member.
        /// </summary>
        PropertyBase _consumerCurrency = new PropertyBase();
        // The commission's tamper hash (1554) the page keeps; the base's HashData is a flag.
        string _hashData = string.Empty;
        /// <summary>
        /// Also hidden with new: vm.HashData yields this string, while
        /// ((BillPaymentFixedAmountDetailViewModel)vm).HashData yields the base's value, and
        /// neither setter updates the other.
        /// </summary>
        public new string HashData { get => _hashData; set => SetProperty(ref _hashData, value); }
        public new PropertyBase ConsumerCurrency { get => _consumerCurrency; set => SetProperty(ref _consumerCurrency, value); }
        string _billReferenceNo = string.Empty;
        public string BillReferenceNo { get => _billReferenceNo; set => SetProperty(ref _billReferenceNo, value); }
        string _buyRate = string.Empty;
        public string BuyRate { get => _buyRate; set => SetProperty(ref _buyRate, value); }
        string _buyRateCurrency = string.Empty;
        public string BuyRateCurrency { get => _buyRateCurrency; set => SetProperty(ref _buyRateCurrency, value); }
        string _consumerLabelText = string.Empty;
        public string ConsumerLabelText { get => _consumerLabelText; set => SetProperty(ref _consumerLabelText, value); }
        /// <summary>
        /// PropertyBase values pass through this setter only when replaced whole; changes made
        /// inside the current instance do not.
        /// </summary>
        PropertyBase _consumerNumber = new PropertyBase();
        public PropertyBase ConsumerNumber { get => _consumerNumber; set => SetProperty(ref _consumerNumber, value); }
        /// <summary>
        /// Starts as a default-constructed PopupDropDownModel, not null, so reading it before a
        /// currency is picked gives that default item.
        /// </summary>
        PopupDropDownModel _currencyItemSelected = new PopupDropDownModel();
        public PopupDropDownModel CurrencyItemSelected { get => _currencyItemSelected; set => SetProperty(ref _currencyItemSelected, value); }
        ObservableCollection<PopupDropDownModel> _currencyItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> CurrencyItemsSource { get => _currencyItemsSource; set => SetProperty(ref _currencyItemsSource, value); }
        PropertyBase _debitAmount = new PropertyBase();
        public PropertyBase DebitAmount { get => _debitAmount; set => SetProperty(ref _debitAmount, value); }
        string _equivalentAmountForReceiver = string.Empty;
        public string EquivalentAmountForReceiver { get => _equivalentAmountForReceiver; set => SetProperty(ref _equivalentAmountForReceiver, value); }
        PropertyBase _frequency = new PropertyBase();
        public PropertyBase Frequency { get => _frequency; set => SetProperty(ref _frequency, value); }
        /// <summary>
        /// Holds items of the type ScreenFlowCacheModes.GetFrequLookup yields, each built there
        /// from a label and a frequency code; nothing in this class fills the list.
        /// </summary>
        ObservableCollection<PopupDropDownModel> _frequencyItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> FrequencyItemsSource { get => _frequencyItemsSource; set => SetProperty(ref _frequencyItemsSource, value); }
        /// <summary>
        /// InputMaxChar is text while InputMaxCharacter and InputMinCharacter are ints starting at
        /// 0; none is derived from another, so a caller changing one limit must set the matching
        /// one itself.
        /// </summary>
        string _inputMaxChar = string.Empty;
        public string InputMaxChar { get => _inputMaxChar; set => SetProperty(ref _inputMaxChar, value); }
        int _inputMaxCharacter;
        public int InputMaxCharacter { get => _inputMaxCharacter; set => SetProperty(ref _inputMaxCharacter, value); }
        int _inputMinCharacter;
        public int InputMinCharacter { get => _inputMinCharacter; set => SetProperty(ref _inputMinCharacter, value); }
        IList<BillPaymentMerchantFieldInputPrefixListModel> _inputPrefixList = new List<BillPaymentMerchantFieldInputPrefixListModel>();
        public IList<BillPaymentMerchantFieldInputPrefixListModel> InputPrefixList { get => _inputPrefixList; set => SetProperty(ref _inputPrefixList, value); }
        /// <summary>
        /// The validation code is kept as text, for example "3", so comparing it with the
        /// enumInvoiceValidationActions or InvoiceValidation values needs a conversion; inside this
        /// class the bare name InvoiceValidation means this property, not the enum.
        /// </summary>
        string _invoiceValidation = string.Empty;
        public string InvoiceValidation { get => _invoiceValidation; set => SetProperty(ref _invoiceValidation, value); }
        string _invoiceValidationText = string.Empty;
        public string InvoiceValidationText { get => _invoiceValidationText; set => SetProperty(ref _invoiceValidationText, value); }
        /// <summary>
        /// The bool flags all start false and none is derived from another here, so showing the
        /// amount field and marking the amount as being edited are separate assignments.
        /// </summary>
        bool _isAmountBeingEdited;
        public bool IsAmountBeingEdited { get => _isAmountBeingEdited; set => SetProperty(ref _isAmountBeingEdited, value); }
        bool _isAmountFieldVisible;
        public bool IsAmountFieldVisible { get => _isAmountFieldVisible; set => SetProperty(ref _isAmountFieldVisible, value); }
        bool _isCalendarCancelButtonClicked;
        public bool IsCalendarCancelButtonClicked { get => _isCalendarCancelButtonClicked; set => SetProperty(ref _isCalendarCancelButtonClicked, value); }
        bool _isDailyLimitApplicable;
        public bool IsDailyLimitApplicable { get => _isDailyLimitApplicable; set => SetProperty(ref _isDailyLimitApplicable, value); }
        bool _isInvoiceValidWithPrefix;
        public bool IsInvoiceValidWithPrefix { get => _isInvoiceValidWithPrefix; set => SetProperty(ref _isInvoiceValidWithPrefix, value); }
        bool _isInvoiceValidationVisibile;
        public bool IsInvoiceValidationVisibile { get => _isInvoiceValidationVisibile; set => SetProperty(ref _isInvoiceValidationVisibile, value); }
        bool _isReadOnlyFP;
        public bool IsReadOnlyFP { get => _isReadOnlyFP; set => SetProperty(ref _isReadOnlyFP, value); }
        bool _isRecurringControlVisible;
        public bool IsRecurringControlVisible { get => _isRecurringControlVisible; set => SetProperty(ref _isRecurringControlVisible, value); }
        /// <summary>
        /// Starts false; TemplateName holds the template name independently of this flag.
        /// </summary>
        bool _isSaveTemplate;
        public bool IsSaveTemplate { get => _isSaveTemplate; set => SetProperty(ref _isSaveTemplate, value); }
        bool _isShowSummary;
        public bool IsShowSummary { get => _isShowSummary; set => SetProperty(ref _isShowSummary, value); }
        bool _isTransLimitVisible;
        public bool IsTransLimitVisible { get => _isTransLimitVisible; set => SetProperty(ref _isTransLimitVisible, value); }
        string _keyBoardType = string.Empty;
        public string KeyBoardType { get => _keyBoardType; set => SetProperty(ref _keyBoardType, value); }
        /// <summary>
        /// OverpaidAmount and OverpaidAmountVisible are separate; setting the amount does not make
        /// it visible.
        /// </summary>
        string _overpaidAmount = string.Empty;
        public string OverpaidAmount { get => _overpaidAmount; set => SetProperty(ref _overpaidAmount, value); }
        bool _overpaidAmountVisible;
        public bool OverpaidAmountVisible { get => _overpaidAmountVisible; set => SetProperty(ref _overpaidAmountVisible, value); }
        string _predefinedAmountCurrency = string.Empty;
        public string PredefinedAmountCurrency { get => _predefinedAmountCurrency; set => SetProperty(ref _predefinedAmountCurrency, value); }
        /// <summary>
        /// Collections can be replaced through the setter or changed in place; as
        /// ObservableCollections, in-place adds and removes raise collection events without passing
        /// the setter.
        /// </summary>
        ObservableCollection<PopupDropDownModel> _predefinedAmountItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> PredefinedAmountItemsSource { get => _predefinedAmountItemsSource; set => SetProperty(ref _predefinedAmountItemsSource, value); }
        string _selectedDebitCurrency = string.Empty;
        public string SelectedDebitCurrency { get => _selectedDebitCurrency; set => SetProperty(ref _selectedDebitCurrency, value); }
        /// <summary>
        /// Rates and their currencies are plain text pairs; nothing here converts amounts with
        /// them, so EquivalentAmountForReceiver must be set by whoever computes it.
        /// </summary>
        string _sellRate = string.Empty;
        public string SellRate { get => _sellRate; set => SetProperty(ref _sellRate, value); }
        string _sellRateCurrency = string.Empty;
        public string SellRateCurrency { get => _sellRateCurrency; set => SetProperty(ref _sellRateCurrency, value); }
        string _serviceLimit = string.Empty;
        public string ServiceLimit { get => _serviceLimit; set => SetProperty(ref _serviceLimit, value); }
        PropertyBase _standingOrderName = new PropertyBase();
        public PropertyBase StandingOrderName { get => _standingOrderName; set => SetProperty(ref _standingOrderName, value); }
        PropertyBase _templateName = new PropertyBase();
        public PropertyBase TemplateName { get => _templateName; set => SetProperty(ref _templateName, value); }
        /// <summary>
        /// TotalDebitAmount, TransferAmount and TransferAmountDisplay are independent strings:
        /// changing the amount does not refresh its display text or the total.
        /// </summary>
        string _totalDebitAmount = string.Empty;
        public string TotalDebitAmount { get => _totalDebitAmount; set => SetProperty(ref _totalDebitAmount, value); }
        string _transLimit = string.Empty;
        public string TransLimit { get => _transLimit; set => SetProperty(ref _transLimit, value); }
        string _transferAmount = string.Empty;
        public string TransferAmount { get => _transferAmount; set => SetProperty(ref _transferAmount, value); }
        string _transferAmountDisplay = string.Empty;
        public string TransferAmountDisplay { get => _transferAmountDisplay; set => SetProperty(ref _transferAmountDisplay, value); }
    }
}
