/*
 * Provides static accessor functions that read and write properties of a LoanForm01ViewModel along
 * short member paths: the date of birth, nationality, occupation and email field objects, plus a
 * few properties on the view model itself. Each getter returns a tuple of the value and an IsSet
 * flag. When the view model or the nested field object is null, the getter returns default, which
 * is a null or false value with IsSet false, so a broken link reads as unresolved instead of
 * throwing. Each setter makes the same null checks and does nothing when a link is missing. The
 * Root and Field helpers return the objects along each path, the view model and then the nested
 * field, and they do not check for null.
 */
using System.Windows.Input;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Loan;

namespace LorvaVel.Corporate.Views.Loan
{
public partial class LoanForm01 : ContentPage, IQueryAttributable
    {

        /// <summary>
        /// Reads IsNotValid from the txtDOB object. If either the view model or txtDOB is null, the
        /// result is (false, false). Callers must check IsSet to tell a real false flag apart from
        /// a path that did not resolve.
        /// </summary>
        private static (bool IsNotValid, bool IsSet) GetDobIsNotValid(LoanForm01ViewModel? b)
        {
            if (b is not null && b.txtDOB is not null)
                return (b.txtDOB.IsNotValid, true);
            return default;
        }

        /// <summary>
        /// Writes the flag onto txtDOB. When the view model or txtDOB is null, the value is dropped
        /// with no error, and nothing records that the write was skipped.
        /// </summary>
        private static void SetDobIsNotValid(LoanForm01ViewModel? b, bool c)
        {
            if (b is not null && b.txtDOB is not null)
                b.txtDOB.IsNotValid = c;
        }

        /// <summary>
        /// Returns the first object on the two-link path, which is the view model itself.
        /// DobIsNotValidField returns the second link.
        /// </summary>
        private static object DobIsNotValidRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        /// <summary>
        /// Dereferences b without a check, so it needs a non-null view model, as its parameter type
        /// says. A null txtDOB is returned as null.
        /// </summary>
        private static object DobIsNotValidField(LoanForm01ViewModel b)
        {
            return b.txtDOB;
        }

        /// <summary>
        /// Uses the same two-link path as the flag accessors but reads the message text. A path
        /// that does not resolve yields (null, false). A resolved path can still return a null
        /// message with IsSet true.
        /// </summary>
        private static (string ValidationMessage, bool IsSet) GetDobValidationMessage(LoanForm01ViewModel? b)
        {
            if (b is not null && b.txtDOB is not null)
                return (b.txtDOB.ValidationMessage, true);
            return default;
        }

        /// <summary>
        /// Accepts a null message and stores it as is on txtDOB when the path resolves.
        /// </summary>
        private static void SetDobValidationMessage(LoanForm01ViewModel? b, string? c)
        {
            if (b is not null && b.txtDOB is not null)
                b.txtDOB.ValidationMessage = c;
        }

        private static object DobValidationMessageRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        private static object DobValidationMessageField(LoanForm01ViewModel b)
        {
            return b.txtDOB;
        }

        /// <summary>
        /// This path has only one link, because the command is on the view model and not on txtDOB,
        /// so no Field helper goes with it. With a non-null view model, IsSet is true even when the
        /// command is null.
        /// </summary>
        private static (ICommand? EntryTappedCommand, bool IsSet) GetDobEntryTappedCommand(LoanForm01ViewModel? b)
        {
            if (b is not null)
                return (b.EntryTappedCommand, true);
            return default;
        }

        /// <summary>
        /// Replaces the single view-model-wide EntryTappedCommand. The Nationality, Occupation and
        /// Email command setters write the same property, so a write through any of them changes
        /// what all the command getters read.
        /// </summary>
        private static void SetDobEntryTappedCommand(LoanForm01ViewModel? b, ICommand? c)
        {
            if (b is not null)
                b.EntryTappedCommand = c;
        }

        private static object DobEntryTappedCommandRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        /// <summary>
        /// Reads Nationality.Value. For example, a view model whose Nationality is null yields
        /// (null, false), while one whose Nationality holds an empty string yields that string with
        /// IsSet true.
        /// </summary>
        private static (string Value, bool IsSet) GetNationalityValue(LoanForm01ViewModel? b)
        {
            if (b is not null && b.Nationality is not null)
                return (b.Nationality.Value, true);
            return default;
        }

        /// <summary>
        /// Pushes text into Nationality.Value. The write is skipped silently if Nationality is
        /// null.
        /// </summary>
        private static void SetNationalityValue(LoanForm01ViewModel? b, string? c)
        {
            if (b is not null && b.Nationality is not null)
                b.Nationality.Value = c;
        }

        private static object NationalityValueRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        private static object NationalityValueField(LoanForm01ViewModel b)
        {
            return b.Nationality;
        }

        /// <summary>
        /// Reads the same Nationality.IsNotValid property as GetNationalityIsNotValid2, so both
        /// return the same tuple for the same view model.
        /// </summary>
        private static (bool IsNotValid, bool IsSet) GetNationalityIsNotValid(LoanForm01ViewModel? b)
        {
            if (b is not null && b.Nationality is not null)
                return (b.Nationality.IsNotValid, true);
            return default;
        }

        /// <summary>
        /// Writes Nationality.IsNotValid. A write through this setter or SetNationalityIsNotValid2
        /// lands on the same property.
        /// </summary>
        private static void SetNationalityIsNotValid(LoanForm01ViewModel? b, bool c)
        {
            if (b is not null && b.Nationality is not null)
                b.Nationality.IsNotValid = c;
        }

        private static object NationalityIsNotValidRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        /// <summary>
        /// Returns the Nationality object, or null if it is unset. Like every Field helper, it
        /// needs a non-null view model.
        /// </summary>
        private static object NationalityIsNotValidField(LoanForm01ViewModel b)
        {
            return b.Nationality;
        }

        /// <summary>
        /// This is a second accessor set over Nationality.IsNotValid. It behaves the same as the
        /// first set in every case, including (false, false) on a null link.
        /// </summary>
        private static (bool IsNotValid, bool IsSet) GetNationalityIsNotValid2(LoanForm01ViewModel? b)
        {
            if (b is not null && b.Nationality is not null)
                return (b.Nationality.IsNotValid, true);
            return default;
        }

        private static void SetNationalityIsNotValid2(LoanForm01ViewModel? b, bool c)
        {
            if (b is not null && b.Nationality is not null)
                b.Nationality.IsNotValid = c;
        }

        private static object NationalityIsNotValid2Root(LoanForm01ViewModel b)
        {
            return b;
        }

        private static object NationalityIsNotValid2Field(LoanForm01ViewModel b)
        {
            return b.Nationality;
        }

        /// <summary>
        /// Reads the message text for Nationality. It mirrors the Dob message getter and returns
        /// (null, false) when Nationality is null.
        /// </summary>
        private static (string ValidationMessage, bool IsSet) GetNationalityValidationMessage(LoanForm01ViewModel? b)
        {
            if (b is not null && b.Nationality is not null)
                return (b.Nationality.ValidationMessage, true);
            return default;
        }

        private static void SetNationalityValidationMessage(LoanForm01ViewModel? b, string? c)
        {
            if (b is not null && b.Nationality is not null)
                b.Nationality.ValidationMessage = c;
        }

        private static object NationalityValidationMessageRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        private static object NationalityValidationMessageField(LoanForm01ViewModel b)
        {
            return b.Nationality;
        }

        /// <summary>
        /// Reads the shared EntryTappedCommand. The result is the same whichever field group calls
        /// it.
        /// </summary>
        private static (ICommand? EntryTappedCommand, bool IsSet) GetNationalityEntryTappedCommand(LoanForm01ViewModel? b)
        {
            if (b is not null)
                return (b.EntryTappedCommand, true);
            return default;
        }

        private static void SetNationalityEntryTappedCommand(LoanForm01ViewModel? b, ICommand? c)
        {
            if (b is not null)
                b.EntryTappedCommand = c;
        }

        private static object NationalityEntryTappedCommandRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        /// <summary>
        /// The Occupation accessors follow the Nationality pattern on txtOccupation: Value, two
        /// identical IsNotValid sets, ValidationMessage and the shared command.
        /// </summary>
        private static (string Value, bool IsSet) GetOccupationValue(LoanForm01ViewModel? b)
        {
            if (b is not null && b.txtOccupation is not null)
                return (b.txtOccupation.Value, true);
            return default;
        }

        /// <summary>
        /// Both null checks guard this setter. A null c passes their checks and is stored
        /// unchanged.
        /// </summary>
        private static void SetOccupationValue(LoanForm01ViewModel? b, string? c)
        {
            if (b is not null && b.txtOccupation is not null)
                b.txtOccupation.Value = c;
        }

        private static object OccupationValueRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        private static object OccupationValueField(LoanForm01ViewModel b)
        {
            return b.txtOccupation;
        }

        private static (bool IsNotValid, bool IsSet) GetOccupationIsNotValid(LoanForm01ViewModel? b)
        {
            if (b is not null && b.txtOccupation is not null)
                return (b.txtOccupation.IsNotValid, true);
            return default;
        }

        private static void SetOccupationIsNotValid(LoanForm01ViewModel? b, bool c)
        {
            if (b is not null && b.txtOccupation is not null)
                b.txtOccupation.IsNotValid = c;
        }

        private static object OccupationIsNotValidRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        private static object OccupationIsNotValidField(LoanForm01ViewModel b)
        {
            return b.txtOccupation;
        }

        /// <summary>
        /// Makes the same read as GetOccupationIsNotValid. The two getters never differ for a given
        /// view model.
        /// </summary>
        private static (bool IsNotValid, bool IsSet) GetOccupationIsNotValid2(LoanForm01ViewModel? b)
        {
            if (b is not null && b.txtOccupation is not null)
                return (b.txtOccupation.IsNotValid, true);
            return default;
        }

        private static void SetOccupationIsNotValid2(LoanForm01ViewModel? b, bool c)
        {
            if (b is not null && b.txtOccupation is not null)
                b.txtOccupation.IsNotValid = c;
        }

        private static object OccupationIsNotValid2Root(LoanForm01ViewModel b)
        {
            return b;
        }

        private static object OccupationIsNotValid2Field(LoanForm01ViewModel b)
        {
            return b.txtOccupation;
        }

        /// <summary>
        /// Returns txtOccupation.ValidationMessage with IsSet true once txtOccupation exists, even
        /// if the message itself is null.
        /// </summary>
        private static (string ValidationMessage, bool IsSet) GetOccupationValidationMessage(LoanForm01ViewModel? b)
        {
            if (b is not null && b.txtOccupation is not null)
                return (b.txtOccupation.ValidationMessage, true);
            return default;
        }

        private static void SetOccupationValidationMessage(LoanForm01ViewModel? b, string? c)
        {
            if (b is not null && b.txtOccupation is not null)
                b.txtOccupation.ValidationMessage = c;
        }

        private static object OccupationValidationMessageRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        private static object OccupationValidationMessageField(LoanForm01ViewModel b)
        {
            return b.txtOccupation;
        }

        /// <summary>
        /// IsSet is true whenever the view model exists, even if txtOccupation is null, because
        /// this path never reads txtOccupation.
        /// </summary>
        private static (ICommand? EntryTappedCommand, bool IsSet) GetOccupationEntryTappedCommand(LoanForm01ViewModel? b)
        {
            if (b is not null)
                return (b.EntryTappedCommand, true);
            return default;
        }

        private static void SetOccupationEntryTappedCommand(LoanForm01ViewModel? b, ICommand? c)
        {
            if (b is not null)
                b.EntryTappedCommand = c;
        }

        private static object OccupationEntryTappedCommandRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        /// <summary>
        /// The Email accessors work on txtEmail and have three accessor sets over IsNotValid
        /// instead of two.
        /// </summary>
        private static (string Value, bool IsSet) GetEmailValue(LoanForm01ViewModel? b)
        {
            if (b is not null && b.txtEmail is not null)
                return (b.txtEmail.Value, true);
            return default;
        }

        /// <summary>
        /// Writes txtEmail.Value only when both links resolve. Otherwise the new text is lost
        /// without notice.
        /// </summary>
        private static void SetEmailValue(LoanForm01ViewModel? b, string? c)
        {
            if (b is not null && b.txtEmail is not null)
                b.txtEmail.Value = c;
        }

        private static object EmailValueRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        private static object EmailValueField(LoanForm01ViewModel b)
        {
            return b.txtEmail;
        }

        private static (bool IsNotValid, bool IsSet) GetEmailIsNotValid(LoanForm01ViewModel? b)
        {
            if (b is not null && b.txtEmail is not null)
                return (b.txtEmail.IsNotValid, true);
            return default;
        }

        private static void SetEmailIsNotValid(LoanForm01ViewModel? b, bool c)
        {
            if (b is not null && b.txtEmail is not null)
                b.txtEmail.IsNotValid = c;
        }

        private static object EmailIsNotValidRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        private static object EmailIsNotValidField(LoanForm01ViewModel b)
        {
            return b.txtEmail;
        }

        /// <summary>
        /// Makes the second read of txtEmail.IsNotValid, which is identical to GetEmailIsNotValid.
        /// </summary>
        private static (bool IsNotValid, bool IsSet) GetEmailIsNotValid2(LoanForm01ViewModel? b)
        {
            if (b is not null && b.txtEmail is not null)
                return (b.txtEmail.IsNotValid, true);
            return default;
        }

        private static void SetEmailIsNotValid2(LoanForm01ViewModel? b, bool c)
        {
            if (b is not null && b.txtEmail is not null)
                b.txtEmail.IsNotValid = c;
        }

        private static object EmailIsNotValid2Root(LoanForm01ViewModel b)
        {
            return b;
        }

        private static object EmailIsNotValid2Field(LoanForm01ViewModel b)
        {
            return b.txtEmail;
        }

        /// <summary>
        /// Makes the third read of txtEmail.IsNotValid. All three Email flag getters return the
        /// same tuple for a given view model, and all three setters write the same property.
        /// </summary>
        private static (bool IsNotValid, bool IsSet) GetEmailIsNotValid3(LoanForm01ViewModel? b)
        {
            if (b is not null && b.txtEmail is not null)
                return (b.txtEmail.IsNotValid, true);
            return default;
        }

        private static void SetEmailIsNotValid3(LoanForm01ViewModel? b, bool c)
        {
            if (b is not null && b.txtEmail is not null)
                b.txtEmail.IsNotValid = c;
        }

        private static object EmailIsNotValid3Root(LoanForm01ViewModel b)
        {
            return b;
        }

        private static object EmailIsNotValid3Field(LoanForm01ViewModel b)
        {
            return b.txtEmail;
        }

        /// <summary>
        /// Reads the message text for Email. It returns (null, false) when the view model or
        /// txtEmail is null.
        /// </summary>
        private static (string ValidationMessage, bool IsSet) GetEmailValidationMessage(LoanForm01ViewModel? b)
        {
            if (b is not null && b.txtEmail is not null)
                return (b.txtEmail.ValidationMessage, true);
            return default;
        }

        private static void SetEmailValidationMessage(LoanForm01ViewModel? b, string? c)
        {
            if (b is not null && b.txtEmail is not null)
                b.txtEmail.ValidationMessage = c;
        }

        private static object EmailValidationMessageRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        private static object EmailValidationMessageField(LoanForm01ViewModel b)
        {
            return b.txtEmail;
        }

        /// <summary>
        /// Reads the view-model-wide command again. Setting it through SetEmailEntryTappedCommand
        /// also changes what the Dob, Nationality and Occupation command getters return.
        /// </summary>
        private static (ICommand? EntryTappedCommand, bool IsSet) GetEmailEntryTappedCommand(LoanForm01ViewModel? b)
        {
            if (b is not null)
                return (b.EntryTappedCommand, true);
            return default;
        }

        private static void SetEmailEntryTappedCommand(LoanForm01ViewModel? b, ICommand? c)
        {
            if (b is not null)
                b.EntryTappedCommand = c;
        }

        private static object EmailEntryTappedCommandRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        /// <summary>
        /// Reads the button colour straight off the view model. A result of (null, true) means the
        /// view model exists but holds no colour, while (null, false) means there is no view model.
        /// </summary>
        private static (Color? ButtonColor, bool IsSet) GetButtonColor(LoanForm01ViewModel? b)
        {
            if (b is not null)
                return (b.ButtonColor, true);
            return default;
        }

        /// <summary>
        /// The parameter is declared as a non-nullable Color, while the getter reports Color?. A
        /// null view model makes this a no-op.
        /// </summary>
        private static void SetButtonColor(LoanForm01ViewModel? b, Color c)
        {
            if (b is not null)
                b.ButtonColor = c;
        }

        private static object ButtonColorRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        /// <summary>
        /// Reads the button text colour and follows the same single-link rules as GetButtonColor.
        /// </summary>
        private static (Color? ButtonTextColor, bool IsSet) GetButtonTextColor(LoanForm01ViewModel? b)
        {
            if (b is not null)
                return (b.ButtonTextColor, true);
            return default;
        }

        /// <summary>
        /// Writes the text colour only when a view model is present.
        /// </summary>
        private static void SetButtonTextColor(LoanForm01ViewModel? b, Color c)
        {
            if (b is not null)
                b.ButtonTextColor = c;
        }

        private static object ButtonTextColorRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        /// <summary>
        /// Reads IsInputTransparent from the view model. A null view model gives (false, false),
        /// which callers can tell apart from a real false only through IsSet.
        /// </summary>
        private static (bool IsInputTransparent, bool IsSet) GetIsInputTransparent(LoanForm01ViewModel? b)
        {
            if (b is not null)
                return (b.IsInputTransparent, true);
            return default;
        }

        /// <summary>
        /// Writes IsInputTransparent directly onto the view model. No nested object is involved, so
        /// only the view model is checked for null.
        /// </summary>
        private static void SetIsInputTransparent(LoanForm01ViewModel? b, bool c)
        {
            if (b is not null)
                b.IsInputTransparent = c;
        }

        private static object IsInputTransparentRoot(LoanForm01ViewModel b)
        {
            return b;
        }

        /// <summary>
        /// Makes the same read as GetIsInputTransparent and returns equal tuples for the same view
        /// model.
        /// </summary>
        private static (bool IsInputTransparent, bool IsSet) GetIsInputTransparent2(LoanForm01ViewModel? b)
        {
            if (b is not null)
                return (b.IsInputTransparent, true);
            return default;
        }
    }
}
