/*
 * Loads the user's loan accounts as soon as the page is built, lets the user pick one, and on
 * submit fetches and displays that account's repayment schedule. All handlers share one view
 * model, which carries the loader flag, error message, account list and selected account. Shell
 * navigation can pass a "Language" query value, which relabels the page's controls from
 * server-supplied text. A share handler renders a PDF report into app storage. In every catch
 * block and in the account check, the app theme picks either an English message (light theme) or a
 * code string.
 */
using LorvaVel.Corporate.ViewModel.Loan;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.Loan;

public partial class LoanSchedule : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Shared by every handler and set as the page's BindingContext, so assigning its properties is
    /// what updates the UI.
    /// </summary>
    LoanScheduleViewModel LoanScheduleViewModel;
    LoanService _service;
    public LoanSchedule()
    {
        InitializeComponent();
        _service = new LoanService();

        LoanScheduleViewModel = new LoanScheduleViewModel();
        BindingContext = LoanScheduleViewModel;
        // The task is discarded, so the constructor returns before the accounts arrive.
        // GetLoanAccounts catches its own exceptions.
        _ = GetLoanAccounts();
    }
    async Task GetLoanAccounts()
    {
        try
        {
            
            LoanScheduleViewModel.IsLoaderVisible = true;

            var result = await _service.GetLoanAccounts();
            // The serialized response and its status code are logged before the outcome is
            // checked.
            LorvaVel.Common.Utilities.Helper.LoggerUtility.InsertFunctionActivityLog("GetLoanAccounts", result!.StatusCode, $"Api Response:{Serializer.Serialize(result)}");
            // A status code of 100 is the only value treated as success here.
            if (result != null && result.StatusCode == 100)
            {
                // A placeholder entry is put at index 0 and preselected. With two accounts
                // returned, the list holds three items and the placeholder is selected.
                // btnSubmitClicked rejects the placeholder by its text.
                LoanScheduleViewModel.LoanScheduleList = new() { new() { AccountNumber = "Select Account" } };
                LoanScheduleViewModel.LoanScheduleList.AddRange(result.Result);
                LoanScheduleViewModel.SelectedAccount = LoanScheduleViewModel.LoanScheduleList[0];
                LoanScheduleViewModel.IsLoaderVisible = false;
            }
            else
            {
                // On a non-success status, the server's description is shown and the list is
                // emptied.
                LoanScheduleViewModel.ErrorMessage = result!.StatusDescription;
                LoanScheduleViewModel.LoanScheduleList = new();
                LoanScheduleViewModel.IsLoaderVisible = false;
            }
        }
        catch (Exception ex)
        {
            LoanScheduleViewModel.IsLoaderVisible = false;
            string Message = Application.Current?.RequestedTheme == AppTheme.Light ? "Something went wrong, please try again later" : "CORP_MOB_0040";
            LoanScheduleViewModel.ErrorMessage = Message;
            LorvaVel.Common.Utilities.Helper.LoggerUtility.InsertExceptionLogs("Corporate_GetLoanAccounts", ex.StackTrace!);
        }
    }

    /// <summary>
    /// Clears the previous error and results before validating, so a rejected submit leaves an
    /// empty list.
    /// </summary>
    private async void btnSubmitClicked(object sender, EventArgs e)
    {
        LoanScheduleViewModel.ErrorMessage = "";
        LoanScheduleViewModel.IsLoanScheduleResultEmpty = false;
        LoanScheduleViewModel.LoanScheduleList = new();
        // Rejects both a missing account number and the "Select Account" placeholder that
        // GetLoanAccounts inserts.
        if (string.IsNullOrEmpty(LoanScheduleViewModel!.SelectedAccount?.AccountNumber) || LoanScheduleViewModel!.SelectedAccount?.AccountNumber == "Select Account" )
        {
            LoanScheduleViewModel.ErrorMessage = Application.Current?.RequestedTheme == AppTheme.Light ? "Please Select Loan Account" : "CORP_MOB_0041";
            return;
        }
        LoanScheduleViewModel.IsLoaderVisible = true;
        
        // The schedule request uses LoanAccountNumber, while the check above tested AccountNumber.
        var result = await _service.GetLoanSchedule(LoanScheduleViewModel!.SelectedAccount!.LoanAccountNumber);
        if (result?.Status == true)
        {
            LoanScheduleViewModel.IsLoaderVisible = false;
             LoanScheduleViewModel.IsLoanScheduleResultEmpty = true;
            if (result?.Result?.Count > 0)
            {
                // Only rows whose CustomerRefNo equals the selected loan account number are kept.
                var value = result!.Result.Where(w => w.CustomerRefNo == LoanScheduleViewModel!.SelectedAccount!.LoanAccountNumber).ToList();
                foreach (var item in value)
                {
                    // Prefixes each amount with its currency in place. Currency "USD" and
                    // CycleAmount "1500.00" become "USD 1500.00".
                    item.CycleAmount = $"{item.Currency} {item.CycleAmount}";
                    item.Balance = $"{item.Currency} {item.Balance}";
                    item.InterestAmount = $"{item.Currency} {item.InterestAmount}";
                }
                LoanScheduleViewModel.LoanScheduleList = new ObservableCollection<LoanScheduleModel>(value);
                // ResultFrame visibility is set directly on the control rather than through the
                // view model.
                ResultFrame.IsVisible = true;
            }
            else
            {
                LoanScheduleViewModel.IsLoanScheduleResultEmpty = false;
                LoanScheduleViewModel.IsLoaderVisible = false;
                ResultFrame.IsVisible = false;
            }
            LoanScheduleViewModel.IsLoanScheduleResultEmpty = false;
        }
        else
        {
            // Reached both on a false Status and on a null result. In either case the shown
            // message can be null.
            LoanScheduleViewModel.ErrorMessage = result?.CommonResponse?.StatusDescription;

            ResultFrame.IsVisible = false;
            LoanScheduleViewModel.IsLoaderVisible = false;
        }
    }
    /// <summary>
    /// Loads the report definition from the app package, renders it to a PDF stream with parameter
    /// (0, ""), buffers it in memory and writes it to a fixed file name.
    /// </summary>
    async void ShareClicked(object sender, EventArgs e)
    {
        try
        {
            var report = new Report();
            await report.LoadFromAssetAsync("Loan/LoanStatement.rpx");
            var reportParameter = new ReportParameter(0, "");
            var stream = await report.PdfStreamAsync(reportParameter);
            using MemoryStream ms = new MemoryStream();
            // The rendered stream is copied synchronously into the memory buffer before its bytes
            // are taken.
            stream.CopyTo(ms);
            byte[] bytes = ms.ToArray();

            string fileName = "test.pdf";
            string tempFileName = Path.Combine(FileSystem.AppDataDirectory, fileName);

            // WriteAllBytesAsync replaces any earlier file of the same name, so each share
            // overwrites the previous PDF.
            await File.WriteAllBytesAsync(tempFileName, bytes);
        }
        catch (Exception ex)
        {
            string Message = Application.Current?.RequestedTheme == AppTheme.Light ? "Something went wrong, please try again later" : "CORP_MOB_0040";
            LoanScheduleViewModel.ErrorMessage = Message;
            LorvaVel.Common.Utilities.Helper.LoggerUtility.InsertExceptionLogs("Corporate_GetCustomAlertMessage", ex.StackTrace!);
        }
    }
    /// <summary>
    /// An async void method, so failures must be caught here. Only the "Language" key is read, and
    /// any other key is ignored.
    /// </summary>
    public async void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        try
        {
            if (query != null)
            {
                if (query.ContainsKey("Language"))
                {
                    string Language = query[("Language")].ToString()!;
                    await BindLocalization(Language);
                }
            }
        }
        catch (Exception ex)
        {
            string Message = Application.Current?.RequestedTheme == AppTheme.Light ? "Something went wrong, please try again later" : "CORP_MOB_0040";
            LoanScheduleViewModel.ErrorMessage = Message;
            LorvaVel.Common.Utilities.Helper.LoggerUtility.InsertExceptionLogs("Corporate_GetCustomAlertMessage", ex.StackTrace!);
        }
    }

    /// <summary>
    /// Fetches label texts for the given language and assigns each control the value whose
    /// LabelName matches its key.
    /// </summary>
    async Task BindLocalization(string language)
    {
        try
        {
            var resource = await _service.GetCustomerDetailsByLanguage(language);
            // When the response is null or not 100, every label keeps its current text and no
            // error is shown.
            if (resource != null &&  resource.StatusCode == 100)
            {
                // FirstOrDefault yields null when no label matches, and the ?? operator then keeps
                // the control's existing text. One missing key therefore leaves only that control
                // unchanged.
                PageTitle.Text = resource.Result!.Where(w => w.LabelName == "Loan_Schedule_34").Select(s => s.LabelValue).FirstOrDefault() ?? PageTitle.Text;
                AccountNumber.HeaderText = resource.Result!.Where(w => w.LabelName == "Loan_Schedule_Account_Number_35").Select(s => s.LabelValue).FirstOrDefault() ?? AccountNumber.HeaderText;
                HeaderDue.HeaderText = resource.Result!.Where(w => w.LabelName == "Loan_Schedule_Due_Cycle_Number_36").Select(s => s.LabelValue).FirstOrDefault() ?? HeaderDue.HeaderText;
                HeaderType.HeaderText = resource.Result!.Where(w => w.LabelName == "Loan_Schedule_Amount_14").Select(s => s.LabelValue).FirstOrDefault() ?? HeaderType.HeaderText;
                BeginDate.HeaderText = resource.Result!.Where(w => w.LabelName == "Loan_Schedule_Begin_Date_25").Select(s => s.LabelValue).FirstOrDefault() ?? BeginDate.HeaderText;
                DueDate.HeaderText = resource.Result!.Where(w => w.LabelName == "Loan_Schedule_Due_Date_28").Select(s => s.LabelValue).FirstOrDefault() ?? DueDate.HeaderText;
                InterestAmount.HeaderText = resource.Result!.Where(w => w.LabelName == "Loan_Schedule_Interest_Amount_31").Select(s => s.LabelValue).FirstOrDefault() ?? InterestAmount.HeaderText;
                Balance.HeaderText = resource.Result!.Where(w => w.LabelName == "Loan_Schedule_Balance_32").Select(s => s.LabelValue).FirstOrDefault() ?? Balance.HeaderText;
                sbLoan.Title = resource.Result!.Where(w => w.LabelName == "Loan_Schedule_37").Select(s => s.LabelValue).FirstOrDefault() ?? sbLoan.Title;
                LoanAccountLabel.Text = resource.Result!.Where(w => w.LabelName == "Loan_Schedule_39").Select(s => s.LabelValue).FirstOrDefault() ?? LoanAccountLabel.Text;
                LoanSeqNo.PlaceholderText = resource.Result!.Where(w => w.LabelName == "Loan_Schedule_38").Select(s => s.LabelValue).FirstOrDefault() ?? LoanSeqNo.PlaceholderText;
                Submit.Text = resource.Result!.Where(w => w.LabelName == "Loan_Schedule_40").Select(s => s.LabelValue).FirstOrDefault() ?? Submit.Text;

            }
        }
        catch (Exception ex)
        {
            string Message = Application.Current?.RequestedTheme == AppTheme.Light ? "Something went wrong, please try again later" : "CORP_MOB_0040";
            LoanScheduleViewModel.ErrorMessage = Message;
            // This handler logs the exception message, unlike the other handlers, which log the
            // stack trace.
            LorvaVel.Common.Utilities.Helper.LoggerUtility.InsertExceptionLogs("Corporate_LoanSchedule_OnAppearing", ex.Message);
        }
    }
}
