/*
 * Holds the values a review screen binds to before a transfer to a CAB account is confirmed. Each
 * property setter stores its value and raises OnPropertyChanged with the property's name written
 * as a string, so bound views refresh. The constructor sets the header text and navigation
 * colours. DisplayFee is the one computed value: it is rebuilt from Fee and TransferCurrency on
 * every read. FilesDataModel is a separate plain holder for one file's name, bytes and image.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Media;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.ViewModel.TransferToCABAcc;

/// <summary>
/// Carries one file as a name, its raw bytes and an ImageSource for showing it; none of its
/// properties raise change notifications.
/// </summary>
public class FilesDataModel
{
    public string FileName { get; set; }
    public byte[] FileContent { get; set; }
    public ImageSource ImgSrc { get; set; }
}

public class TransferToCABAccReviewViewModel : ViewModelBase
{
    /// <summary>The supporting documents sent with the instruction, listed on the review.</summary>
    public IList<BFDictionary<string, string>> UploadedFileList { get; set; }


    #region Private Fields
    private double _exchangeRate;
    private bool _isShowRate;
    private string _sourceAccountNumber; 
    private string _destinationAccountNumber;
    private string _note; 
    private string _amount;
    private string _receiverName;
    /// <summary>
    /// A public auto-property placed among the private fields, defaulting to true; its setter
    /// raises no change notification, so changing it after the view has bound is not picked up.
    /// </summary>
    public bool DestinationAccountNumberToShow { get; set; } = true;
    private string _headerTextV = string.Empty;
    private string _lowprioritycurr = string.Empty;
    private string _highprioritycurr = string.Empty;
    private string _fee;
    private string _TransferCurrency;
    private BFDictionary<string, string> _paymentMap;
    private string _status;
    private string _DisplayAmount = string.Empty;
    private string _DisplayRate = string.Empty;
    private bool _isFromFavorite;
    private bool _IsTransferFeeVisible;
    private bool _IsFeeRateBoxVisible;
    private string _TransactionStatusDisplay;
    private string _InstructionProcessingStatus;
    private string _InstructionStatusColor;
    private string _TransactionSStatusColor;

    #endregion

    #region Public Fields
    /// <summary>
    /// A public field rather than a property, so assigning it raises no change notification.
    /// </summary>
    public ReviewDataModel ReviewDataModel;
    #endregion

    /// <summary>
    /// Initializes a new instance of the <see cref="TransferToCABAccReviewViewModel"/> class.
    /// </summary>
    public TransferToCABAccReviewViewModel()
    {
        this.HeaderText = BankFlexResx.label_review;

        // Colours are given as hex strings and assigned to the base class properties here, so the
        // screen opens with these colours before any caller changes them.
        NavigationBackgroundColor = "#0a3b7d";
        NavigationCircleBackgroundColor = "#0a3b7d";
        NavigationCircleOutlineColor = "#FFFFFF";
        NavigationTextColor = "#FFFFFF";

    }

    public string HeaderTextV
    {
        get { return _headerTextV; }
        set
        {
            _headerTextV = value;
            // The string passed to OnPropertyChanged must match the property name exactly, or
            // bound views will not refresh; renaming a property means updating this literal too.
            OnPropertyChanged("HeaderTextV");
        }
    }
    public string LowPriorityCurr
    {
        get { return _lowprioritycurr; }
        set
        {
            _lowprioritycurr = value;
            OnPropertyChanged("LowPriorityCurr");
        }
    }
    public string HighPriorityCurr
    {
        get { return _highprioritycurr; }
        set
        {
            _highprioritycurr = value;
            OnPropertyChanged("HighPriorityCurr");
        }
    }
    /// <summary>
    /// Kept as a double starting at 0, while DisplayRate holds separate display text; setting one
    /// never updates the other, so a caller must set both.
    /// </summary>
    public double ExchangeRate
    {
        get { return _exchangeRate; }
        set
        {
            _exchangeRate = value;
            OnPropertyChanged("ExchangeRate");
        }
    }

    /// <summary>
    /// Gets or sets the is show rate.
    /// </summary>
    /// <value>The is show rate.</value>
    public bool isShowRate
    {
        get { return _isShowRate; }
        set
        {
            _isShowRate = value;
            OnPropertyChanged("isShowRate");
        }
    }
    /// <summary>
    /// Gets or sets the source account number.
    /// </summary>
    /// <value>The source account number.</value>
    public string SourceAccountNumber
    {
        get { return _sourceAccountNumber; }
        set
        {
            _sourceAccountNumber = value;
            OnPropertyChanged("SourceAccountNumber");
        }
    }
    /// <summary>
    /// Gets or sets the destination account number.
    /// </summary>
    /// <value>The destination account number.</value>
    public string DestinationAccountNumber
    {
        get { return _destinationAccountNumber; }
        set
        {
            _destinationAccountNumber = value;
            OnPropertyChanged("DestinationAccountNumber");
        }
    }
    /// <summary>
    /// Gets or sets the note.
    /// </summary>
    /// <value>The note.</value>
    public string Note
    {
        get { return _note; }
        set
        {
            _note = value;
            OnPropertyChanged("Note");
        }
    }
    /// <summary>
    /// Gets or sets the amount.
    /// </summary>
    /// <value>The amount.</value>
    public string Amount
    {
        get { return _amount; }
        set
        {
            _amount = value;
            OnPropertyChanged("Amount");
        }
    }
    /// <summary>
    /// Gets or sets the receiver name.
    /// </summary>
    /// <value>The receiver name.</value>
    public string ReceiverName
    {
        get { return _receiverName; }
        set
        {
            _receiverName = value;
            OnPropertyChanged("ReceiverName");
        }
    }
    public string DisplayAmount
    {
        get { return _DisplayAmount; }
        set
        {
            _DisplayAmount = value;
            OnPropertyChanged("DisplayAmount");
        }
    }
    public string DisplayFee
    {
        // Joins the fee label, a space, and the result of ConvertAmountToCurrencyWithRoundOff for
        // _fee in _TransferCurrency. Both fields start null, so what shows before they are set
        // depends on that utility. No change is raised for DisplayFee itself, so a view reads a
        // new value only when it reads the property again.
        get { return BankFlexResx.label_transfer_fee + " " + AppUtility.ConvertAmountToCurrencyWithRoundOff(_fee,_TransferCurrency); }
    }
    /// <summary>
    /// Gets or sets the fee.
    /// </summary>
    /// <value>The fee.</value>
    public string Fee
    {
        get { return _fee; }
        set
        {
            // Only "Fee" is raised here, not "DisplayFee", so a view bound to DisplayFee does not
            // refresh when the fee changes.
            _fee = value;
            OnPropertyChanged("Fee");
        }
    }
    public string DisplayRate
    {
        get { return _DisplayRate; }
        set
        {
            _DisplayRate = value;
            OnPropertyChanged("DisplayRate");
        }
    }
    public string TransferCurrency
    {
        get { return _TransferCurrency; }
        set
        {
            // As with Fee, changing the currency raises no change for DisplayFee, even though
            // DisplayFee formats the fee with this currency.
            _TransferCurrency = value;
            OnPropertyChanged("TransferCurrency");
        }
    }
    /// <summary>
    /// Gets or sets the payment map.
    /// </summary>
    /// <value>The payment map.</value>
    public BFDictionary<string, string> PaymentMap
    {
        get { return _paymentMap; }
        set
        {
            _paymentMap = value;
            OnPropertyChanged("PaymentMap");
        }
    }
    public string Status
    {
        get { return _status; }
        set
        {
            _status = value;
            OnPropertyChanged("Status");
        }
    }
    public bool isFromFavorite
    {
        get { return _isFromFavorite; }
        set
        {
            _isFromFavorite = value;
            OnPropertyChanged("isFromFavorite");
        }
    }

    /// <summary>
    /// This flag and IsFeeRateBoxVisible are independent; nothing in this class sets them from Fee
    /// or ExchangeRate, so the caller decides both.
    /// </summary>
    public bool IsTransferFeeVisible
    {
        get { return _IsTransferFeeVisible; }
        set
        {
            _IsTransferFeeVisible = value;
            OnPropertyChanged("IsTransferFeeVisible");
        }
    }

    public bool IsFeeRateBoxVisible
    {
        get { return _IsFeeRateBoxVisible; }
        set
        {
            _IsFeeRateBoxVisible = value;
            OnPropertyChanged("IsFeeRateBoxVisible");
        }
    }
    /// <summary>
    /// The status text and its colour are stored separately, and nothing here links them, so a
    /// caller that changes a status must also set the matching colour property.
    /// </summary>
    public string TransactionStatusDisplay
    {
        get { return _TransactionStatusDisplay; }
        set
        {
            _TransactionStatusDisplay = value;
            OnPropertyChanged("TransactionStatusDisplay");
        }
    }
    public string InstructionProcessingStatus
    {
        get { return _InstructionProcessingStatus; }
        set
        {
            _InstructionProcessingStatus = value;
            OnPropertyChanged("InstructionProcessingStatus");
        }
    }
    public string InstructionStatusColor
    {
        get { return _InstructionStatusColor; }
        set
        {
            _InstructionStatusColor = value;
            OnPropertyChanged("InstructionStatusColor");
        }
    }
    public string TransactionSStatusColor
    {
        get { return _TransactionSStatusColor; }
        set
        {
            _TransactionSStatusColor = value;
            OnPropertyChanged("TransactionSStatusColor");
        }
    }
    /// <summary>
    /// An auto-property with no change notification, so it should be assigned before the view
    /// binds.
    /// </summary>
    public VMPaymentConfirmation PaymentConfirmationModel { get; set; }
}
