/*
 * Fills the bulk domestic payment page from the shared BFConfiguration transaction and response
 * dictionaries once navigation passes a view model under the key "source". It reads
 * caret-separated response fields, writes account, balance, account type and currency back into
 * the transaction dictionary, and sets recurrence, date, approval and approver fields on that view
 * model. The view model is then made the page's binding context.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.DomesticPaymentBulk;
using CommunityToolkit.Maui.Views;
using System.Text.RegularExpressions;

namespace LorvaVel.Corporate.Views.Transfer.DomesticPaymentBulk;

public partial class DomesticPaymentBulkView : ContentPage, IQueryAttributable
{
    public DomesticPaymentBulkView()
    {
        InitializeComponent();

        // This instance is only used until ApplyQueryAttributes replaces it with the view model
        // passed in the query.
        BindingContext = new DomesticPaymentBulkViewViewModel();
    }

    public async void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        var source = (DomesticPaymentBulkViewViewModel)query["source"];
        var transaction = BFConfiguration.instance.transaction;
        var response = BFConfiguration.instance.response;

        // Each flag is true only when the stored value is exactly "1".
        source.isRecurring = transaction["2195"].Equals("1");
        source.IsRecurringTransfer = transaction["2028"].Equals("1");

        if (source.isRecurring)
        {
            var recurringDetails = transaction["1428"];
            RecurringControl.RecurringDetails = recurringDetails;
        }
        // The first caret-separated part is the compact next date; the second is a YYMMDD date
        // used for the iscrapped check.
        var recurring = response["2193"].Split("^")[0];
        var date = response["2193"].Split("^")[1];
        var retryCount = source.iscrapped;
        // "250314" gives 14/03/25, and "1250314" gives 14/03/0125; any other length leaves
        // recurringNextExecutionDate as it was.
        if (recurring.Length == 6)
        {
            var day = recurring.Substring(4, 2);
            var month = recurring.Substring(2, 2);
            var year = recurring.Substring(0, 2);
            source.recurringNextExecutionDate = $"{day}/{month}/{year}";
        }
        else if (recurring.Length == 7)
        {
            var day = recurring.Substring(5, 2);
            var month = recurring.Substring(3, 2);
            var year = recurring.Substring(0, 3);
            var zeroYear = "0" + year;
            source.recurringNextExecutionDate = $"{day}/{month}/{zeroYear}";
        }
        // Recomputed only when already true: it stays true if the date is at most five days after
        // the CBS date or the transfer is recurring, and otherwise becomes false.
        if (retryCount == true)
        {
            var dateLaterCovert = BFDateConverter.convertYYMMDDToYYYYMMDD(date);
            DateTime convertedDate = DateTime.ParseExact(dateLaterCovert, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
            var retryThreshold = BFDateConverter.getCBSDate().AddDays(5);
            if (convertedDate <= retryThreshold ||
                source.IsRecurringTransfer)
                source.iscrapped = true;
            else
                source.iscrapped = false;
        }
        var autiAccountInfo = response["2045"];
        var autiAcctInfo = autiAccountInfo.Split("^");
        var autiAccount = autiAcctInfo[0].Trim();
        // Strips leading zeros but keeps a lone zero, so "000123" becomes "123" and "000" becomes
        // "0".
        autiAccount = Regex.Replace(autiAccount, "^0+(?!$)", "");
        transaction["1101"] = autiAccount;

        var balance = autiAcctInfo[2].Trim();
        if (!string.IsNullOrEmpty(balance))
        {
            var amound = BFNumberConverter.getDecimalAmount(balance);
            transaction["1102"] = BFBalance.toString(amound);
        }
        else
        {
            // An empty balance is stored as a formatted zero.
            transaction["1102"] = BFBalance.toString(0);
        }

        var autiAccountType = autiAcctInfo[1].Trim();
        transaction["3024"] = autiAccountType;


        var idcardNo = response["2070"].Trim();
        var finalData = idcardNo.TrimStart('0', '0');
        // The first three characters after leading zeros select a lookup entry, and the text
        // before its first "-" becomes the currency code.
        var fullCurrencyName = BFConfiguration.instance.getFEDataString(finalData.Substring(0, 3));
        var currencyCode = fullCurrencyName.Split("-");
        transaction["1103"] = currencyCode[0];
        var approverDetial = response["2070"].Trim();

        source.ApproverDetail = approverDetial;
        var autiApprovalInfo = response["2055"];
        var autiApprovalInfoData = autiApprovalInfo.Split("^");
        source.AccountingApproval = autiApprovalInfoData[0].Trim();
        source.TransactionApproval = autiApprovalInfoData[1].Trim();
        // Binding to the passed view model makes the page show the values set above.
        BindingContext = source;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
