/*
 * Holds what a domestic transfer review screen shows, and a small holder class carries one file's
 * name, bytes and image source. Each setter stores the value and raises a change notification
 * named after its property. Two read-only properties build text from stored fields:
 * DisplayExchangeRate adds the rate label to the raw rate, and DisplayFee formats the fee in the
 * current currency. The constructor sets the header and the navigation colours, and callers assign
 * everything else.
 */
using Microsoft.Maui.Controls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Models;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;

/// <summary>
/// Plain auto-properties with no change notification, so a view showing an instance does not see
/// later edits to it.
/// </summary>
public class FileDataModel
{
    public string FileName { get; set; }
    public byte[] FileContent { get; set; }
    public ImageSource ImgSrc { get; set; }
}

public class VMTransferDomesticReview : ViewModelBase
{
    /// <summary>The supporting documents sent with the instruction, listed on the review.</summary>
    public IList<BFDictionary<string, string>> UploadedFileList { get; set; }
    /// <summary>The bytes of the form's picture the review shows behind its panel.</summary>
    public byte[] dimgBAr { get; set; }


    /// <summary>
    /// The priority currency strings start empty.
    /// </summary>
    string _lowprioritycurr = string.Empty;
    string _highprioritycurr = string.Empty;
    /// <summary>
    /// Starts as "0.00", so before any rate is set DisplayExchangeRate gives the rate label
    /// followed by " 0.00".
    /// </summary>
    string _exchangeRate = "0.00";
    string _currency = string.Empty;
    string _sourceAccountNumber = string.Empty;
    string _destinationAccountNumber = string.Empty;
    string _notes = string.Empty;
    string _amount = string.Empty;
    string _Receiver = string.Empty;
    VMPaymentConfirmation _detail;
    ReviewDataModel _ReviewDataModel;
    bool _isShowRate;
    bool _isFromFavorite;
    BFDictionary<string, string> _paymentMap;
    /// <summary>
    /// These two fields have no initializer, so they start null, unlike the other strings, which
    /// start empty.
    /// </summary>
    string _status;
    string _fee;

    /// <summary>
    /// The colours are assigned as hex strings to the base class's navigation properties.
    /// </summary>
    public VMTransferDomesticReview()
    {
        this.HeaderText = DraraRiaResx.label_review;

        this.NavigationBackgroundColor = "#0a3b7d";
        this.NavigationCircleBackgroundColor = "#0a3b7d";
        this.NavigationCircleOutlineColor = "#FFFFFF";
        this.NavigationTextColor = "#FFFFFF";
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
    public string ExchangeRate
    {
        get { return _exchangeRate; }
        set
        {
            _exchangeRate = value;
            OnPropertyChanged("ExchangeRate");
        }
    }
    public VMPaymentConfirmation detail
    {
        get
        {
            return _detail;
        }
        set
        {
            _detail = value;
            OnPropertyChanged("detail");
        }
    }
    public ReviewDataModel ReviewDataModel
    {
        get
        {
            return _ReviewDataModel;
        }
        set
        {
            _ReviewDataModel = value;
            OnPropertyChanged("ReviewDataModel");
        }
    }
    /// <summary>
    /// Built on every read as the rate label, one space and the raw rate text. For example, with
    /// ExchangeRate set to "1.25" it reads the label followed by " 1.25". It raises no notification
    /// of its own, and the ExchangeRate setter notifies only "ExchangeRate".
    /// </summary>
    public string DisplayExchangeRate
    {
        get { return DraraRiaResx.label_rate + " " + _exchangeRate; }
    }
    public string Currency
    {
        get { return _currency; }
        set
        {
            _currency = value;
            OnPropertyChanged("Currency");
        }
    }
    public string SourceAccountNumber
    {
        get
        {
            return _sourceAccountNumber;
        }
        set
        {
            _sourceAccountNumber = value;
            OnPropertyChanged("SourceAccountNumber");
        }
    }
    public string DestinationAccountNumber
    {
        get
        {
            return _destinationAccountNumber;
        }
        set
        {
            _destinationAccountNumber = value;
            OnPropertyChanged("DestinationAccountNumber");
        }
    }
    public string Notes
    {
        get
        {
            return _notes;
        }
        set
        {
            _notes = value;
            OnPropertyChanged("Notes");
        }
    }
    public string Amount
    {
        get
        {
            return _amount;
        }
        set
        {
            _amount = value;
            OnPropertyChanged("Amount");
        }
    }
    public string Receiver
    {
        get
        {
            return _Receiver;
        }
        set
        {
            _Receiver = value;
            OnPropertyChanged("Receiver");
        }
    }
    /// <summary>
    /// The lower-case name is repeated exactly in the notification string, so bindings must match
    /// that spelling.
    /// </summary>
    public bool isShowRate
    {
        get
        {
            return _isShowRate;
        }
        set
        {
            _isShowRate = value;
            OnPropertyChanged("isShowRate");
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
    public string Status
    {
        get
        {
            return _status;
        }
        set
        {
            _status = value;
            OnPropertyChanged("Status");
        }
    }
    /// <summary>
    /// Built on every read by passing the raw fee and the current Currency, with three fixed flags,
    /// to AppUtility.ConvertAmountToCurrencyWithRoundOff, then prefixing the fee label and a space.
    /// Setting Fee or Currency raises only those names, not "DisplayFee".
    /// </summary>
    public string DisplayFee
    {
        get
        {
            return DraraRiaResx.label_transfer_fee + " " + AppUtility.ConvertAmountToCurrencyWithRoundOff(_fee, _currency,false,true,false);
        }
    }
    /// <summary>
    /// Stores the unformatted fee text, and DisplayFee formats it only when it is read.
    /// </summary>
    public string Fee
    {
        get { return _fee; }
        set
        {
            _fee = value;
            OnPropertyChanged("Fee");
        }
    }
}
