/*
 * Code-behind half of a loan-application page that shows an existing loan transaction. The
 * properties defined here pass every get and set through to the ApplyForLoanViewViewModel held in
 * BindingContext. When the page receives navigation query data, ApplyQueryAttributes replaces that
 * view model and fills it from a TransactionsModel. ViewIsAppearing then runs SetStatus, which
 * turns the stored transaction status into display text and colors. Button clicks are routed by
 * button name either to document attachment or to page navigation.
 */
namespace LorvaVel.Corporate.Loan;

using System;
using System.Collections.Generic;
using System.Dynamic;
using LorvaVel.Corporate.ViewModel.Loan;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;

public partial class ApplyForLoanView : ContentPage, IQueryAttributable
{
    #region Bindables
    /// <summary>
    /// Like the properties below it, the getter casts BindingContext directly. It returns null when
    /// there is no context but throws InvalidCastException if the context is another type. The
    /// setter uses a type test and drops the value in that case.
    /// </summary>
    public string Amount
    {
        get => ((ApplyForLoanViewViewModel)this.BindingContext)?.Amount ?? null;
        set
        {
            if (this.BindingContext is ApplyForLoanViewViewModel inst)
            {
                inst.Amount = value;
            }
        }
    }

    public string TransactionDate
    {
        get => ((ApplyForLoanViewViewModel)this.BindingContext)?.TransactionDate ?? null;
        set
        {
            if (this.BindingContext is ApplyForLoanViewViewModel inst)
            {
                inst.TransactionDate = value;
            }
        }
    }

    public string TransactionStatusDisplay
    {
        get => ((ApplyForLoanViewViewModel)this.BindingContext)?.TransactionStatusDisplay ?? null;
        set
        {
            if (this.BindingContext is ApplyForLoanViewViewModel inst)
            {
                inst.TransactionStatusDisplay = value;
            }
        }
    }

    public string InstructionStatusColor
    {
        get => ((ApplyForLoanViewViewModel)this.BindingContext)?.InstructionStatusColor ?? null;
        set
        {
            if (this.BindingContext is ApplyForLoanViewViewModel inst)
            {
                inst.InstructionStatusColor = value;
            }
        }
    }

    public string InstructionProcessingStatus
    {
        get => ((ApplyForLoanViewViewModel)this.BindingContext)?.InstructionProcessingStatus ?? null;
        set
        {
            if (this.BindingContext is ApplyForLoanViewViewModel inst)
            {
                inst.InstructionProcessingStatus = value;
            }
        }
    }

    public string TransactionSStatusColor
    {
        get => ((ApplyForLoanViewViewModel)this.BindingContext)?.TransactionSStatusColor ?? null;
        set
        {
            if (this.BindingContext is ApplyForLoanViewViewModel inst)
            {
                inst.TransactionSStatusColor = value;
            }
        }
    }

    public string LoanType
    {
        get => ((ApplyForLoanViewViewModel)this.BindingContext)?.LoanType ?? null;
        set
        {
            if (this.BindingContext is ApplyForLoanViewViewModel inst)
            {
                inst.LoanType = value;
            }
        }
    }

    public string Rate
    {
        get => ((ApplyForLoanViewViewModel)this.BindingContext)?.Rate ?? null;
        set
        {
            if (this.BindingContext is ApplyForLoanViewViewModel inst)
            {
                inst.Rate = value;
            }
        }
    }

    public string Duration
    {
        get => ((ApplyForLoanViewViewModel)this.BindingContext)?.Duration ?? null;
        set
        {
            if (this.BindingContext is ApplyForLoanViewViewModel inst)
            {
                inst.Duration = value;
            }
        }
    }

    public string Comment
    {
        get => ((ApplyForLoanViewViewModel)this.BindingContext)?.Comment ?? null;
        set
        {
            if (this.BindingContext is ApplyForLoanViewViewModel inst)
            {
                inst.Comment = value;
            }
        }
    }

    public bool IsSupportingDocuemnt
    {
        // Boolean properties fall back to false instead of null when no view model is set.
        get => ((ApplyForLoanViewViewModel)this.BindingContext)?.IsSupportingDocuemnt ?? false;
        set
        {
            if (this.BindingContext is ApplyForLoanViewViewModel inst)
            {
                inst.IsSupportingDocuemnt = value;
            }
        }
    }

    public bool IsRefreshSupportingDocuemnt
    {
        get => ((ApplyForLoanViewViewModel)this.BindingContext)?.IsSupportingDocuemnt ?? false;
        set
        {
            if (this.BindingContext is ApplyForLoanViewViewModel inst)
            {
                inst.IsSupportingDocuemnt = value;
            }
        }
    }

    public string SupportingDocumentName
    {
        get => ((ApplyForLoanViewViewModel)this.BindingContext)?.SupportingDocumentName ?? null;
        set
        {
            if (this.BindingContext is ApplyForLoanViewViewModel inst)
            {
                inst.SupportingDocumentName = value;
            }
        }
    }
    #endregion

    #region Public Methods
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // A fresh view model is created on every call, so values from an earlier navigation are
        // discarded before the new transaction is read.
        this.BindingContext = new ApplyForLoanViewViewModel();

        try
        {
            // Indexing throws KeyNotFoundException when no Parameters entry was passed; the catch
            // below logs it and the page keeps the empty view model. A value of another type skips
            // the block.
            if (query["Parameters"] is TransactionsModel transaction)
            {
                // Assignments run in order, so if the date conversion throws, none of the later
                // fields are set.
                this.TransactionDate = Convert.ToDateTime(transaction.Field103).ToString(DateFormat);
                // The raw field text is shown after a KES prefix with no number formatting, e.g.
                // 2500 becomes "KES 2500".
                this.Amount = $"KES {transaction.Field1476}";
                this.Rate = transaction.Field1707;
                this.Duration = transaction.Field1727;
                // The lookup key joins the two fields with no separator, so values "A" and "12"
                // give the key "A12".
                this.LoanType = BFDictionaryOfDB.Instance.LoanTypeDict.GetByReverseKey($"{transaction.Field1721}{transaction.Field1261}");
                this.Comment = transaction.Field1706;
                // These statuses are what SetStatus reads when the view appears.
                this.TxnInstrnStatus = transaction.Field117;
                this.TransactionStatus = transaction.Field105;

            }

        }
        catch(Exception exc)
        {
            FLogger.Exception(exc);
        }
    }

    public void ViewIsAppearing()
    {
        try
        {
            // SetStatus works from the values ApplyQueryAttributes stored, and anything it throws
            // is shown through Error rather than logged.
            this.SetStatus();
        }
        catch (Exception exc)
        {
            // show error
            this.Error = exc.Message;
        }

    }
    #endregion

    #region Overrides
    #endregion

    #region Event Handlers
    void btnTask_Clicked(object sender, EventArgs e)
    {
        // Only BFButton senders are handled, and button names not listed below are ignored.
        if(sender is  BFButton btn)
        {
            switch(btn.Name)
            {
                case "btnImg": this.AttachDoc(); break;

                // btnCheck and btnOneOffCheck open the same page. The navigation tasks are not
                // awaited, so the handler returns before the push or pop finishes.
                case "btnCheck": Navigation.PushAsync(new ApplyForLoanPersonalView()); break;

                case "btnCancel":Navigation.PopAsync(); break;

                case "btnOneOffCheck": Navigation.PushAsync(new ApplyForLoanPersonalView()); break;

                case "btnOneOffCancel":Navigation.PopAsync(); break;
            }
        }
    }
    void delTask_Clicked(object sender, EventArgs e)
    {
    }
    #endregion

    #region Protected Internal Methods
    #endregion

    #region Protected Methods
    #endregion

    #region Private Methods
    /// <summary>
    /// Derives the status display fields from TransactionStatus. A status matching none of the
    /// branches updates only the status color, leaving the display text, instruction color and
    /// processing status as they were.
    /// </summary>
    private void SetStatus()
    {
        this.TransactionStatus = this.TransactionStatus;
        this.TxnInstrnStatus = this.TxnInstrnStatus;
        this.TxnProcessStatus = this.TxnProcessStatus;
        this.DefaultLoanAccount = this.DefaultLoanAccount;
        this.AlteRel = this.AlteRel;
        // Falls back to the pending color when the status has no entry in TranStatusColorResponse.
        this.TransactionSStatusColor = this.TranStatusColorResponse.ContainsKey(this.TransactionStatus) ? this.TranStatusColorResponse[this.TransactionStatus] : Constants.TranStatusPendingColor;

        // Both pending statuses use a fixed instruction color instead of a
        // TransactionStatusColorDict lookup.
        if ((this.TransactionStatus == Constants.TRAN_STATUS_PENDINGAUTHORIZATION) || (this.TransactionStatus == Constants.TRAN_STATUS_PENDINGCANCELLATION))
        {
            // ??= keeps display text that is already set, so the default for the status is applied
            // only when the display is null.
            this.TransactionStatusDisplay ??= Constants.PENDING_APPROVAL_POSTING_STATUS;
            this.InstructionStatusColor = Constants.TRAN_POSTING_STATUS_STAGECOLOR_SUBCORP;
            this.InstructionProcessingStatus = Constants.TRAN_PROCESSING_STATUS_TRANGENERATED;
        }
        else if (this.TransactionStatus == Constants.TRAN_STATUS_AUTHORIZED)
        {
            this.TransactionStatusDisplay ??= Constants.PROCESSING_POSTING_STATUS;
            // The color dictionary is indexed without a key check; anything this throws reaches
            // the catch in ViewIsAppearing.
            this.InstructionStatusColor = this.TransactionStatusColorDict[this.TransactionStatus];
            this.InstructionProcessingStatus = Constants.TRAN_PROCESSING_STATUS_TRANGENERATED;
        }
        else if (this.TransactionStatus == Constants.TRAN_STATUS_COMPLETED)
        {
            this.TransactionStatusDisplay ??= Constants.PROCESSED_POSTING_STATUS;
            this.InstructionStatusColor = this.TransactionStatusColorDict[this.TransactionStatus];
            this.InstructionProcessingStatus = Constants.TRAN_PROCESSING_STATUS_TRANGENERATED;
        }
        else if (this.TransactionStatus == Constants.TRAN_STATUS_ERROR)
        {
            this.TransactionStatusDisplay ??= Constants.ERROR_POSTING_STATUS;
            this.InstructionStatusColor = this.TransactionStatusColorDict[this.TransactionStatus];
            // Error is the only status with its own processing status. Rejected and cancelled
            // share the rejected one, while the pending, authorized and completed cases report the
            // generated status.
            this.InstructionProcessingStatus = Constants.TRAN_PROCESSING_STATUS_ERROR;
        }
        else if (this.TransactionStatus == Constants.TRAN_STATUS_REJECTED)
        {
            this.TransactionStatusDisplay ??= Constants.REJECT_POSTING_STATUS;
            this.InstructionStatusColor = this.TransactionStatusColorDict[this.TransactionStatus];
            this.InstructionProcessingStatus = Constants.TRAN_PROCESSING_STATUS_REJECTED;
        }
        else if (this.TransactionStatus == Constants.TRAN_STATUS_CANCELLED)
        {
            this.TransactionStatusDisplay ??= Constants.CANCELLED_POSTING_STATUS;
            this.InstructionStatusColor = this.TransactionStatusColorDict[this.TransactionStatus];
            this.InstructionProcessingStatus = Constants.TRAN_PROCESSING_STATUS_REJECTED;
        }
    }
    #endregion
}
