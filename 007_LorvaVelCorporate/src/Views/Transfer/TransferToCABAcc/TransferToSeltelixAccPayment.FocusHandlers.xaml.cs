/*
 * Clears validation error state on the bound payment view model as the user interacts with the
 * contracts-number, amount and notes entries. The field handlers cast BindingContext to
 * TransferToCABAccPaymentViewModel and set the matching field's IsNotValid to false on focus, or
 * on text change once a ValidationMessage exists; a null context or field skips the reset. Other
 * handlers focus the page's Pickers on pointer entry and run EntryTappedCommand when an entry
 * gains focus.
 */
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.TransferToCABAcc;
using CommunityToolkit.Maui.Views;

namespace LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Payment : ContentPage, IQueryAttributable
{
	public Payment()
	{
		InitializeComponent();
	}

	public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
	}

	private void ContractsNumber_OnFocused(object? sender, FocusEventArgs e)
	{
		if ((BindingContext as TransferToCABAccPaymentViewModel)?.ContractsNumber is not null)
		{
			(BindingContext as TransferToCABAccPaymentViewModel).ContractsNumber.IsNotValid = false;
		}
	}
	private void ContractsNumber_OnTextChanged(object? sender, TextChangedEventArgs e)
	{
		// Typing clears the error flag only once a ValidationMessage has been set, so edits made
		// before any validation leave IsNotValid as it is.
		if ((BindingContext as TransferToCABAccPaymentViewModel)?.ContractsNumber is not null && (BindingContext as TransferToCABAccPaymentViewModel)?.ContractsNumber.ValidationMessage is not null)
		{
			(BindingContext as TransferToCABAccPaymentViewModel).ContractsNumber.IsNotValid = false;
		}
	}
	/// <summary>
	/// Resets the ContractsNumber flag just like ContractsNumber_OnFocused, so any control wired to
	/// it clears that field's error on focus.
	/// </summary>
	private void HandleFocused(object? sender, FocusEventArgs e)
	{
		if ((BindingContext as TransferToCABAccPaymentViewModel)?.ContractsNumber is not null)
		{
			(BindingContext as TransferToCABAccPaymentViewModel).ContractsNumber.IsNotValid = false;
		}
	}

	private void HandlePointerEntered(object sender, EventArgs e)
	{
		// Walks every descendant of the page and calls Focus on each Picker found in turn.
		this.GetVisualTreeDescendants()
									   .OfType<Picker>()
									   .ToList()
									   .ForEach(b => b.Focus());
	}
	private void OnEntryFocused(object? sender, FocusEventArgs e)
	{
		// The direct cast gives null only when BindingContext is null, and the return then skips
		// the command.
		var viewModel = (TransferToCABAccPaymentViewModel)BindingContext;
		if (viewModel == null) return;
		viewModel.EntryTappedCommand?.Execute(false);
	}

	private void AmountEntry_OnFocused(object? sender, FocusEventArgs e)
	{
		if ((BindingContext as TransferToCABAccPaymentViewModel)?.Amount is not null)
		{
			(BindingContext as TransferToCABAccPaymentViewModel).Amount.IsNotValid = false;
		}
	}

	private void AmountEntry_OnTextChanged(object? sender, TextChangedEventArgs e)
	{
		if ((BindingContext as TransferToCABAccPaymentViewModel)?.Amount is not null && (BindingContext as TransferToCABAccPaymentViewModel)?.Amount.ValidationMessage is not null)
		{
			(BindingContext as TransferToCABAccPaymentViewModel).Amount.IsNotValid = false;
		}
	}


	private void Notes_OnTextChanged(object? sender, TextChangedEventArgs e)
	{
		if ((BindingContext as TransferToCABAccPaymentViewModel)?.Notes is not null && (BindingContext as TransferToCABAccPaymentViewModel)?.Notes.ValidationMessage is not null)
		{
			(BindingContext as TransferToCABAccPaymentViewModel).Notes.IsNotValid = false;
		}
	}

	private void Notes_OnFocused(object? sender, FocusEventArgs e)
	{
		if ((BindingContext as TransferToCABAccPaymentViewModel)?.Notes is not null)
		{
			(BindingContext as TransferToCABAccPaymentViewModel).Notes.IsNotValid = false;
		}
	}
}
