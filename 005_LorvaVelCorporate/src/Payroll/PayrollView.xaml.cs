//using LorvaVel.Corporate.Navigation; // namespace not in this program
//using LorvaVel.Corporate.Pages.ConfirmationSubmission; // namespace not in this program
using LorvaVel.Corporate.ViewModel.Payroll;
//using LorvaVel.Shared.ViewModel.RecurringControl; // namespace not in this program

namespace LorvaVel.Corporate.Payroll;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PayrollView : ContentPage, IQueryAttributable
{
	public PayrollView()
	{
		InitializeComponent();

		HyperlinkLbl.TextDecorations = TextDecorations.Underline;
	}
	#region Args

	/// <summary>
	/// sets parameters to be displayed on the page 
	/// </summary>
	/// <param name="query"></param>
	public void ApplyQueryAttributes(IDictionary<string, object>? query)
	{
		// PushOpenPayrollView hands the instruction under "138". A missing key throws KeyNotFoundException, and a value of
		// another type gives null here, so the later lookups throw.
		var transaction = query["138"] as System.Collections.Generic.Dictionary<string, string>;

		if (BindingContext is PayrollViewViewModel viewModel)
		{
			// Only "1" (single payment) and "2" (recurring payment) fill the view model; any other
			// value leaves it unchanged.
			switch (transaction["1308"])
			{
				case "1":
					viewModel.SourceAccountWithCurrency = $"{transaction["1013"]} • {transaction["1019"]}";
					viewModel.ReferenceID = transaction["1616"];
					viewModel.InstructionProcessingStatus = transaction["2019"];
					viewModel.TransactionStatusDisplay = GetStatusDescription(transaction["1171"]);

					viewModel.Remarks = transaction["1002"];
					viewModel.TransactionDate = transaction["1608"];
					viewModel.AmountInNumber = transaction["1011"];
					viewModel.ReceiverAccountNumber = transaction["1101"];
					viewModel.TransactionCurrency = transaction["1019"];
					viewModel.InstructionStatusColor = GetStatusColor(transaction["1171"]);
					viewModel.TransactionSStatusColor = GetProcessingColor(transaction["2019"]);
					viewModel.SourceCurrency = transaction["1015"];

					break;
				case "2":
					viewModel.IsRecurringTransfer = true;
					viewModel.FrequencyItemSource = [.. ScreenFlowCacheModes.Instance.GetFrequLookup()];

					var selectedFrequency = viewModel.FrequencyItemSource.Where(p => p.OptionValue == transaction["1365"]).FirstOrDefault();
					// An unmatched or missing frequency ID falls back to the first lookup entry,
					// which is null when the lookup is empty.
					viewModel.FrequencyItemSelected = selectedFrequency is null ? viewModel.FrequencyItemSource.FirstOrDefault() : selectedFrequency;

					// Keeps the first ten characters of the start date; a value shorter than ten
					// is kept whole.
					viewModel.StartDate = transaction["1309"].Length >= 10 ? transaction["1309"][..10] : transaction["1309"];
					viewModel.IsStartDateNotEmpty = !string.IsNullOrEmpty(viewModel.StartDate);

					viewModel.Remarks = transaction["1002"];
					viewModel.IsRemarkNotEmpty = !string.IsNullOrEmpty(viewModel.Remarks);

					viewModel.ReferenceID = transaction["1439"];
					viewModel.IsReferenceIDNotEmpty = !string.IsNullOrEmpty(viewModel.ReferenceID);

					viewModel.AmountInNumber = transaction["1011"];
					viewModel.TransactionCurrency = transaction["1019"];

					// Inside case "2" the value read here is always "2", so this comparison is
					// always false and the no-end option stays hidden.
					RecurringControl.IsNoEndVisible = transaction["1308"].Equals("3");

					break;
			}
		}
	}

	/// <summary>
	/// Every status except "B" is shown as "Confirmed".
	/// </summary>
	private static string GetStatusDescription(string status) =>
	 status switch
	 {
		 _ when status.Equals("B") => "Pending",
		 _ when status.Equals("C") => "Confirmed",
		 _ => "Confirmed"
	 };



	/// <summary>
	/// Returns a hex colour: "S" green, "B" amber, anything else red.
	/// </summary>
	private static string GetStatusColor(string status) =>
	 status switch
	 {
		 _ when status.Equals("S") => "#068B24",
		 _ when status.Equals("B") => "#D37F12",
		 _ when status.Equals("C") => "#F35B6D",
		 _ when status.Equals("E") => "#F35B6D",
		 _ => "#F35B6D"
	 };

	/// <summary>
	/// "S" is green, "P" amber, and all other processing statuses red.
	/// </summary>
	private static string GetProcessingColor(string status) =>
     status switch
     {
         _ when status.Equals("S") => "#068B24",
         _ when status.Equals("P") => "#D37F12",
         _ when status.Equals("N") => "#F35B6D",
		 _ when status.Equals("F") => "#F35B6D",
		 _ when status.Equals("E") => "#F35B6D",
         _ => "#F35B6D"
     };
	#endregion

	
}
