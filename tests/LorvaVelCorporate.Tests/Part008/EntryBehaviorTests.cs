/*
 * Exercises each entry and editor behaviour by attaching it to a bare control and setting Text as
 * typing would. It then reads back the text or the validation and label flags. Behaviours that
 * look up the surrounding field get a view tree built by PlaceInField. Focus is changed through
 * IView so no window is needed, and a dispatcher is installed once for the class when the thread
 * has none.
 */
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.CustomControl;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part008
{
    /// <summary>
    /// The rules the entry behaviours of part 008 put on what a user types: each behaviour is
    /// attached to its entry as the pages do, the text is typed, and the entry is read back.
    /// </summary>
    public class EntryBehaviorTests
    {
        static EntryBehaviorTests()
        {
            if (DispatcherProvider.Current?.GetForCurrentThread() == null)
            {
                DispatcherProvider.SetCurrent(new StandInDispatcher());
            }
        }

        /// <summary>The field layout the EmptyEntry behaviours expect: the frame five levels up,
        /// the hint label first in the first StackLayout of the StackLayout two levels up.</summary>
        private static void PlaceInField(View entry)
        {
            var hint = new Label { Text = "hint" };
            var row = new Grid();
            row.Children.Add(entry);
            var field = new StackLayout();
            field.Children.Add(new StackLayout { Children = { hint } });
            field.Children.Add(row);
            var grid = new Grid();
            grid.Children.Add(field);
            // Counting up from the entry: the row Grid, the field StackLayout, the Grid, the
            // ContentView, and then this Frame at the fifth level. The Frame is discarded because
            // the parent links already tie the tree to the entry.
            _ = new Frame { Content = new ContentView { Content = grid } };
        }

        /// <summary>
        /// Writes IsFocused through IView, because the property cannot be set through VisualElement
        /// itself.
        /// </summary>
        private static void Focus(VisualElement element, bool focused) => ((IView)element).IsFocused = focused;

        [Fact]
        public void NumberOnlyDropsATypedNonDigit()
        {
            var entry = new CustomEntry();
            entry.Behaviors.Add(new NumberOnlyBehavior());

            entry.Text = "12";
            // Appending a letter is refused, so the text returns to the last accepted value, "12".
            entry.Text = "12a";
            Assert.Equal("12", entry.Text);

            entry.Text = "123";
            Assert.Equal("123", entry.Text);
        }

        [Fact]
        public void MaskInsertsItsSeparatorsAndStopsAtItsLength()
        {
            var entry = new CustomEntry { TextMask = "XXX-XX" };
            entry.Behaviors.Add(new MaskedEntryBehavior());

            // With the mask XXX-XX, the separator goes in after the third character, so 1234
            // becomes 123-4.
            entry.Text = "1234";
            Assert.Equal("123-4", entry.Text);

            // Input beyond the mask's five positions is cut, so 123-456 becomes 123-45.
            entry.Text = "123-456";
            Assert.Equal("123-45", entry.Text);
        }

        [Fact]
        public void OtpFieldAsksForTheCodeWhenEmptied()
        {
            var otp = new OtpEntry { IsValidationRequired = true };
            _ = new Frame { Content = new ContentView { Content = new Grid { Children = { otp } } } };
            otp.Behaviors.Add(new OtpEntryBehavior());

            otp.Text = "1357";
            Assert.False(otp.ValidationMessgeToShow);
            otp.Text = string.Empty;
            Assert.True(otp.ValidationMessgeToShow);
        }

        [Fact]
        public void RequiredEntryAsksForAValueOnlyWhileEmpty()
        {
            var required = new CustomEntry { IsValidationRequired = true };
            required.Behaviors.Add(new EmptyEntryBehavior());
            var optional = new CustomEntry();
            optional.Behaviors.Add(new EmptyEntryBehavior());

            required.Text = "acme";
            Assert.False(required.ValidationMessgeToShow);
            required.Text = string.Empty;
            Assert.True(required.ValidationMessgeToShow);

            optional.Text = "x";
            // Without IsValidationRequired, emptying the entry does not raise the message.
            optional.Text = string.Empty;
            Assert.False(optional.ValidationMessgeToShow);
        }

        [Fact]
        public void EntryLabelStaysAfterFocusOnlyWithTextOrAPickedDropDownValue()
        {
            var entry = new CustomEntry();
            PlaceInField(entry);
            entry.Behaviors.Add(new EmptyEntryBehavior());
            var dropDown = new CustomEntry { IsDropDownControl = true };
            dropDown.Behaviors.Add(new EmptyEntryBehavior());

            // Focus shows the field label even while the entry is empty, and leaving an empty
            // field hides it again.
            Focus(entry, true);
            Assert.True(entry.IsFieldLabelVisible);
            Focus(entry, false);
            Assert.False(entry.IsFieldLabelVisible);

            entry.Text = "Rent";
            Focus(entry, true);
            Focus(entry, false);
            Assert.True(entry.IsFieldLabelVisible);

            // For a drop-down control, the picked value alone keeps the label visible, with no
            // focus change needed.
            dropDown.Text = "USD";
            Assert.True(dropDown.IsFieldLabelVisible);
        }

        [Fact]
        public void NewEntryBehaviorTakesItsLimitsFromTheEntry()
        {
            var entry = new CustomEntry { IsValidationRequired = true, TextMaxchar = "4", KeyboardType = "Numeric" };
            PlaceInField(entry);
            entry.Behaviors.Add(new EmptyEntryBehaviorNew());
            // KeyboardType "Numeric" becomes the Numeric keyboard as soon as the behaviour is
            // attached.
            Assert.Equal(Keyboard.Numeric, entry.Keyboard);

            // A TextMaxchar of 4 cuts six digits to 1234, and since the text is not empty no
            // message is shown.
            entry.Text = "123456";
            Assert.Equal("1234", entry.Text);
            Assert.False(entry.ValidationMessgeToShow);

            entry.Text = string.Empty;
            Assert.True(entry.ValidationMessgeToShow);
        }

        [Fact]
        public void TransparentEntryCutsAtItsLimitAndAsksForAValueWhenEmpty()
        {
            var entry = new CustomEntryTransparent { IsValidationRequired = true, TextMaxchar = "8" };
            PlaceInField(entry);
            entry.Behaviors.Add(new EmptyEntryBehaviorTransparent());

            // Ten characters are cut to the eight that TextMaxchar allows, leaving maker01x.
            entry.Text = "maker01xyz";
            Assert.Equal("maker01x", entry.Text);
            Assert.False(entry.ValidationMessgeToShow);

            entry.Text = string.Empty;
            Assert.True(entry.ValidationMessgeToShow);
        }

        [Fact]
        public void EditorErrorBorderGoesOnceTextIsTypedAndStaysOffWhenEmptied()
        {
            var editor = new LorvaVel.Corporate.Renderer.CustomEditor { IsBorderErrorVisible = true };
            editor.Behaviors.Add(new EmptyEditorValidatorBehavior());

            // Setting empty text first keeps the error border set in the initializer. Typing
            // removes it, and emptying the editor again does not bring it back.
            editor.Text = string.Empty;
            Assert.True(editor.IsBorderErrorVisible);
            editor.Text = "Salary";
            Assert.False(editor.IsBorderErrorVisible);
            editor.Text = string.Empty;
            Assert.False(editor.IsBorderErrorVisible);
        }

        [Fact]
        public void UserNameKeepsLettersDigitsAndTheListedSymbols()
        {
            var entry = new CustomEntryTransparent();
            entry.Behaviors.Add(new AllowedAlphaNumericCharactersAndSpecialSymbolsForCustomTransparentEntryBehavior { AllowedSpecialSymbols = "._" });

            // Letters, digits, the dot and the underscore stay, while the space and the $ are
            // dropped, giving maker_01.ab.
            entry.Text = "maker_01.a b$";
            Assert.Equal("maker_01.ab", entry.Text);
        }

        [Fact]
        public void PurposeKeepsLettersDigitsAndTheListedSymbolsOnly()
        {
            var editor = new Editor();
            editor.Behaviors.Add(new AllowedAlphaNumericCharactersAndSpecialSymbolsForEditorBehavior { AllowedSpecialSymbols = "-+()?:'/,. " });

            editor.Text = "Invoice 12/2026, rent #5!";
            Assert.Equal("Invoice 12/2026, rent 5", editor.Text);

            var strict = new Editor();
            strict.Behaviors.Add(new AllowedAlphaNumericCharactersAndSpecialSymbolsForEditorBehavior());
            // With no symbols listed, even the space is removed.
            strict.Text = "no spaces";
            Assert.Equal("nospaces", strict.Text);
        }
    }
}
