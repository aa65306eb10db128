/*
 * Fills the inter-account transfer page from a navigation query that comes in one of two shapes. A
 * query with key "138" carries a whole instruction and goes to ShowInstruction in the page's other
 * partial, which loads it only once. Any other query is read as a flat set of named values that
 * are copied into the view model, which is the page's BindingContext. The constructor only runs
 * InitializeComponent, so all data arrives afterwards through the query.
 */
using LorvaVel.Corporate.ViewModel.Transfer;
using System;
using System.Collections.Generic;

namespace LorvaVel.Corporate.Transfer.BetweenYourAccount;

public partial class InterAccountTransferView : ContentPage, IQueryAttributable
{
	/// <summary>
	/// The page is filled from query parameters after construction, so nothing here depends on
	/// navigation data.
	/// </summary>
	public InterAccountTransferView()
	{
		// This must run before ApplyQueryAttributes, which reads BindingContext. If the context is
		// not assigned by the markup, it has to be assigned after this call and before navigation
		// delivers the query.
		InitializeComponent();
	}

    /// <summary>
    /// This is reached only through IQueryAttributable. In the flat form, every name read below
    /// must be in the query, because the dictionary indexer throws KeyNotFoundException for a
    /// missing key. A null value keeps the view model's current value; for example,
    /// "AmountInNumber" set to null with "TransactionDate" set to "x" leaves AmountInNumber
    /// unchanged and sets TransactionDate to "x". String fields are cast directly, so a non-null
    /// non-string throws InvalidCastException. ReceiverAccountNumber goes through Convert.ToString,
    /// so a number is accepted there. If BindingContext is not this view model, "as" gives null and
    /// the first line throws; the "!" only silences the compiler.
    /// </summary>
    void IQueryAttributable.ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // PushOpenInterAccountTransferView hands the instruction itself under "138", not the values below.
        if (query.ContainsKey("138"))
        {
            // ShowInstruction returns at once if the view model is already marked as loaded, so a
            // later query with "138" does not refill the page.
            ShowInstruction(query);
            // The early return matters because an instruction query does not carry the flat names,
            // and reading them would throw on the first missing key.
            return;
        }
        (BindingContext as InterAccountTransferViewViewModel)!.AmountInNumber = query["AmountInNumber"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.AmountInNumber : (string)query["AmountInNumber"];
        (BindingContext as InterAccountTransferViewViewModel)!.TransactionDate = query["TransactionDate"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.TransactionDate : (string)query["TransactionDate"];
        (BindingContext as InterAccountTransferViewViewModel)!.ReceiverAccountName = query["ReceiverAccountName"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.ReceiverAccountName : (string)query["ReceiverAccountName"];
        (BindingContext as InterAccountTransferViewViewModel)!.TransactionStatusDisplay = query["TransactionStatusDisplay"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.TransactionStatusDisplay : (string)query["TransactionStatusDisplay"];
        (BindingContext as InterAccountTransferViewViewModel)!.InstructionStatusColor = query["InstructionStatusColor"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.InstructionStatusColor : (string)query["InstructionStatusColor"];
        (BindingContext as InterAccountTransferViewViewModel)!.InstructionProcessingStatus = query["InstructionProcessingStatus"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.InstructionProcessingStatus : (string)query["InstructionProcessingStatus"];
        (BindingContext as InterAccountTransferViewViewModel)!.TransactionSStatusColor = query["TransactionSStatusColor"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.TransactionSStatusColor : (string)query["TransactionSStatusColor"];
        (BindingContext as InterAccountTransferViewViewModel)!.SourceAccountWithCurrency = query["SourceAccountWithCurrency"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.SourceAccountWithCurrency : (string)query["SourceAccountWithCurrency"];
        (BindingContext as InterAccountTransferViewViewModel)!.ReceiverAccountNumber = query["ReceiverAccountNumber"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.ReceiverAccountNumber : Convert.ToString(query["ReceiverAccountNumber"]);
        (BindingContext as InterAccountTransferViewViewModel)!.WhenToTransfer = query["WhenToTransfer"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.WhenToTransfer : (string)query["WhenToTransfer"];
        (BindingContext as InterAccountTransferViewViewModel)!.isRecurring = query["isRecurring"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.isRecurring : (bool)query["isRecurring"];
        (BindingContext as InterAccountTransferViewViewModel)!.TransferFrequency = query["TransferFrequency"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.TransferFrequency : (string)query["TransferFrequency"];
        (BindingContext as InterAccountTransferViewViewModel)!.Frequency = query["Frequency"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.Frequency : (string)query["Frequency"];
        (BindingContext as InterAccountTransferViewViewModel)!.PeriodType = query["PeriodType"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.PeriodType : (string)query["PeriodType"];
        (BindingContext as InterAccountTransferViewViewModel)!.StartDate = query["StartDate"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.StartDate : (string)query["StartDate"];
        (BindingContext as InterAccountTransferViewViewModel)!.RecurDetails = query["RecurDetails"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.RecurDetails : (string)query["RecurDetails"];
        (BindingContext as InterAccountTransferViewViewModel)!.RecurEndDetails = query["RecurEndDetails"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.RecurEndDetails : (string)query["RecurEndDetails"];
        (BindingContext as InterAccountTransferViewViewModel)!.EndDate = query["EndDate"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.EndDate : (string)query["EndDate"];
        (BindingContext as InterAccountTransferViewViewModel)!.PaymentMode = query["PaymentMode"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.PaymentMode : (bool)query["PaymentMode"];
        (BindingContext as InterAccountTransferViewViewModel)!.RecurPaymentDetails = query["RecurPaymentDetails"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.RecurPaymentDetails : (string)query["RecurPaymentDetails"];
        (BindingContext as InterAccountTransferViewViewModel)!.AmountInNumberToShow = query["AmountInNumberToShow"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.AmountInNumberToShow : (string)query["AmountInNumberToShow"];
        (BindingContext as InterAccountTransferViewViewModel)!.AmountInWords = query["AmountInWords"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.AmountInWords : (string)query["AmountInWords"];
        (BindingContext as InterAccountTransferViewViewModel)!.TransferPurpose = query["TransferPurpose"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.TransferPurpose : (string)query["TransferPurpose"];
        (BindingContext as InterAccountTransferViewViewModel)!.Narration = query["Narration"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.Narration : (string)query["Narration"];
        (BindingContext as InterAccountTransferViewViewModel)!.ReferenceID = query["ReferenceID"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.ReferenceID : (string)query["ReferenceID"];
        (BindingContext as InterAccountTransferViewViewModel)!.SendingAmount = query["SendingAmount"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.SendingAmount : (string)query["SendingAmount"];
        (BindingContext as InterAccountTransferViewViewModel)!.IsCrossCurrency = query["disAmount"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.IsCrossCurrency : (bool)query["disAmount"];
        (BindingContext as InterAccountTransferViewViewModel)!.IsCrossCurrency = query["IsCrossCurrency"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.IsCrossCurrency : (bool)query["IsCrossCurrency"];
        (BindingContext as InterAccountTransferViewViewModel)!.ExchangeRate = query["ExchangeRate"] == null ? (BindingContext as InterAccountTransferViewViewModel)!.ExchangeRate : (string)query["ExchangeRate"];
    }
}
