/*
 * Clears the international bulk payment view model whenever Shell navigation brings this page up
 * with no query parameters. Its collections are replaced with empty ones, nullable fields are set
 * to null and flags are set to false. A non-empty query, or a binding context of another type,
 * leaves every value as it was. When the page disappears it drops its subscription to the
 * beneficiary-edit message.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using CommunityToolkit.Maui.Extensions;
using LorvaVel.Corporate.ViewModel;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.ViewModel.InternationalPaymentBulk;
using LorvaVel.Corporate.ViewModel.Payroll;

namespace LorvaVel.Corporate.Views.Transfer.InternationalPaymentBulk;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class InternationalPaymentBulkView : ContentPage, IQueryAttributable
{
	public InternationalPaymentBulkView()
	{
		// Builds the controls declared in the page's XAML, so it must run before any named control
		// is used.
		InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        // Unsubscribe from the message to avoid unnecessary retention
        MessagingCenter.Unsubscribe<EditBeneficiaryView, Contact>(this, "BeneficiaryEditCompleted");
    }
    /// <summary>
    /// Shell calls this with the navigation query, and only an empty dictionary triggers the reset.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // A null binding context, or one of another type, skips the reset entirely.
        if (this.BindingContext is InternationalPaymentBulkViewViewModel viewModel)
        {
            if (query.Count == 0)
            {
                // New instances are assigned rather than cleared, so any code still holding the
                // old collections keeps their contents.
                viewModel.FinalChargeAmounts = new ObservableCollection<decimal?>();

                viewModel.SelectedChargeDetails = new ObservableCollection<ChargeDetail>();

                viewModel.AmountInNumber = null;

                viewModel.SourceCurrency = null;

                viewModel.TransactionDate = null;

                viewModel.ReceiverAccountNumber = null;

                viewModel.TransactionCurrency = null;

                viewModel.TransactionStatusDisplay = null;

                viewModel.InstructionStatusColor = null;

                viewModel.InstructionProcessingStatus = null;

                viewModel.TransactionSStatusColor = null;

                viewModel.SourceAccountWithCurrency = null;

                viewModel.BatchName = null;

                viewModel.Reason = null;

                viewModel.StatementType = null;

                viewModel.IsReferenceIDNotEmpty = false;

                viewModel.ReferenceID = null;

                viewModel.IsReferenceIDNotEmpty = false;

                viewModel.IsSupportingDocuemnt = false;

                viewModel.SupportingDocumentName = null;
                viewModel.IsSupportingDocuemnt = false;

                viewModel.TransferType = null;

                viewModel.isRecurring = false;

                viewModel.TransferFrequency = null;

                viewModel.isRecurring = false;

                viewModel.isRecurring = false;

                viewModel.StartDate = null;

                viewModel.isRecurring = false;

            }
        }
    }
}
