/*
 * Connects the beneficiary name and account number fields to view model properties in code.
 * Entries bind two-way to each field's Value, and the error icon and label bind to IsNotValid and
 * ValidationMessage. A shared helper builds data triggers that turn a field's border red while it
 * is invalid, and tap gestures bind to one shared EntryTappedCommand.
 */
using LorvaVel.Corporate.ViewModel.Transfer.PhillipinesTransfer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.Transfer.PhillipinesTransfer;

public partial class PhillipinesTransfer : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Paths are plain strings resolved against the BindingContext at runtime, so a renamed view
    /// model property gives no compile error, only a binding that stays empty.
    /// </summary>
    private void ApplyBeneficiaryFieldBindings()
    {
        // First name
        FirstNameErrorLabel.SetBinding(Label.TextProperty, "BeneficiaryFirstName.ValidationMessage");
        // Triggers.Add appends, so calling this method a second time would attach a duplicate
        // trigger to each border.
        FirstNameBorder.Triggers.Add(CreateInvalidTrigger("BeneficiaryFirstName.IsNotValid"));
        // nameof ties the command name to the view model at compile time, unlike the string paths.
        FirstNameTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(PhillipinesTransferViewModel.EntryTappedCommand));

        // Middle name
        MiddleNameEntry.SetBinding(Entry.TextProperty, "BeneficiaryMiddleName.Value", BindingMode.TwoWay);
        MiddleNameErrorIcon.SetBinding(VisualElement.IsVisibleProperty, "BeneficiaryMiddleName.IsNotValid");
        MiddleNameErrorLabel.SetBinding(VisualElement.IsVisibleProperty, "BeneficiaryMiddleName.IsNotValid");
        MiddleNameErrorLabel.SetBinding(Label.TextProperty, "BeneficiaryMiddleName.ValidationMessage");
        MiddleNameBorder.Triggers.Add(CreateInvalidTrigger("BeneficiaryMiddleName.IsNotValid"));
        MiddleNameTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(PhillipinesTransferViewModel.EntryTappedCommand));

        // Last name
        LastNameEntry.SetBinding(Entry.TextProperty, "BeneficiaryLastName.Value", BindingMode.TwoWay);
        LastNameErrorIcon.SetBinding(VisualElement.IsVisibleProperty, "BeneficiaryLastName.IsNotValid");
        LastNameErrorLabel.SetBinding(VisualElement.IsVisibleProperty, "BeneficiaryLastName.IsNotValid");
        LastNameErrorLabel.SetBinding(Label.TextProperty, "BeneficiaryLastName.ValidationMessage");
        LastNameBorder.Triggers.Add(CreateInvalidTrigger("BeneficiaryLastName.IsNotValid"));
        LastNameTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(PhillipinesTransferViewModel.EntryTappedCommand));

        // Account number
        AccountNumberEntry.SetBinding(Entry.TextProperty, "AccountNumber.Value", BindingMode.TwoWay);
        AccountNumberErrorIcon.SetBinding(VisualElement.IsVisibleProperty, "AccountNumber.IsNotValid");
        AccountNumberErrorLabel.SetBinding(VisualElement.IsVisibleProperty, "AccountNumber.IsNotValid");
        AccountNumberErrorLabel.SetBinding(Label.TextProperty, "AccountNumber.ValidationMessage");
    }

    /// <summary>
    /// Returns a new trigger on each call, with its path resolved against the border's inherited
    /// BindingContext.
    /// </summary>
    private static DataTrigger CreateInvalidTrigger(string path)
    {
        var trigger = new DataTrigger(typeof(Border))
        {
            Binding = new Binding(path),
            Value = true
        };
        // Red applies only while the bound value equals true; when it turns false the setter is
        // undone and the previous stroke returns.
        trigger.Setters.Add(new Setter { Property = Border.StrokeProperty, Value = Colors.Red });
        return trigger;
    }
}
