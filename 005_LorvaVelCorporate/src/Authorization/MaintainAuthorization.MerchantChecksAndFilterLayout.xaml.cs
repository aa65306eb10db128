/*
 * Builds the authorization page's filter-and-results view in code and provides predicates that
 * match merchant records against the page's MerchantId. CreateAuthorizationLayout stacks three
 * selection fields made by CreateSelectionField, then a check box, an error label, a result list
 * and a decline button. Each control is bound by property name, so the values come from whatever
 * BindingContext the returned view inherits. Each predicate takes one item and reports whether it
 * belongs to the current merchant.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.UserControls;
using System.Net.Http;
using Microsoft.Maui.Controls;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Converters;
using LorvaVel.Corporate.ViewModel.Authorization;
//using LorvaVel.FileHandler; // namespace not in this program
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate;
using LorvaVel.Shared;
using Microsoft.Maui.Dispatching;
using LorvaVel.Corporate.Authorization;
//using LorvaVel.Corporate.Multibankingmodels; // namespace not in this program
using Microsoft.Maui.Graphics.Text;


namespace LorvaVel.Corporate.Authorization
{
    public partial class MaintainAuthorization : ContentPage, IQueryAttributable
    {
        private bool IsMerchantValidation(BillPaymentMerchantFieldValidationListModel validation)
        {
            return validation.MerchantId.Equals(MerchantId);
        }

        private bool IsMerchantField(BillPaymentMerchantFieldListModel field)
        {
            return field.MerchantId.Equals(MerchantId);
        }

        /// <summary>
        /// The entry stores its merchant id as text under key "1126", so MerchantId is converted to
        /// a string before comparing: a MerchantId of 42 matches only the exact string "42".
        /// </summary>
        private bool IsMerchantEntry(BFDictionary<string, string> entry)
        {
            return entry["1126"].Equals(Convert.ToString(MerchantId));
        }

        private View CreateAuthorizationLayout()
        {
            var layout = new VerticalStackLayout { Spacing = 10 };

            layout.Children.Add(CreateSelectionField("ServiceType"));
            layout.Children.Add(CreateSelectionField("InstructionStatus"));
            layout.Children.Add(CreateSelectionField("TransactionStatus"));

            var allInstructionCheckBox = new CheckBox();
            allInstructionCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsAllInstruction");
            layout.Children.Add(allInstructionCheckBox);

            var errorLabel = new Label();
            errorLabel.SetBinding(Label.TextProperty, "ErrorMessage");
            // The label and the list below both bind IsInstructionResultEmpty, the list through
            // InvertedBoolConverter, so exactly one of them is shown: the message when there are
            // no results, the list otherwise.
            errorLabel.SetBinding(VisualElement.IsVisibleProperty, "IsInstructionResultEmpty");
            layout.Children.Add(errorLabel);

            var instructionList = new CollectionView();
            instructionList.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsInstructionResultEmpty", converter: new InvertedBoolConverter()));
            instructionList.SetBinding(ItemsView.ItemsSourceProperty, "AuthorisationIntructionList");
            layout.Children.Add(instructionList);

            var declineButton = new Button();
            declineButton.SetBinding(VisualElement.IsEnabledProperty, "IsDeclineButtonEnable");
            declineButton.SetBinding(VisualElement.BackgroundColorProperty, "DeclineButtonColor");
            layout.Children.Add(declineButton);

            return layout;
        }

        private View CreateSelectionField(string propertyName)
        {
            var entry = new Entry { IsReadOnly = true };
            // The binding path is nested, so the bound property named by propertyName must expose
            // Value, IsNotValid and ValidationMessage members for the field to display anything.
            entry.SetBinding(Entry.TextProperty, propertyName + ".Value");

            var border = new Border { Content = entry };
            // While IsNotValid is true the border stroke turns red; when it becomes false the
            // trigger undoes its setter and the border returns to its default stroke.
            var invalidTrigger = new DataTrigger(typeof(Border))
            {
                Binding = new Binding(propertyName + ".IsNotValid"),
                Value = true
            };
            invalidTrigger.Setters.Add(new Setter { Property = Border.StrokeProperty, Value = new SolidColorBrush(Colors.Red) });
            border.Triggers.Add(invalidTrigger);

            var message = new Label { TextColor = Colors.Red };
            message.SetBinding(VisualElement.IsVisibleProperty, propertyName + ".IsNotValid");
            message.SetBinding(Label.TextProperty, propertyName + ".ValidationMessage");

            // The entry is read-only, so the tap on the surrounding border is how a selection is
            // requested, through EntryTappedCommand resolved from the field's binding context.
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "EntryTappedCommand");
            border.GestureRecognizers.Add(tap);

            var field = new VerticalStackLayout();
            field.Children.Add(border);
            field.Children.Add(message);
            return field;
        }
    }
}
