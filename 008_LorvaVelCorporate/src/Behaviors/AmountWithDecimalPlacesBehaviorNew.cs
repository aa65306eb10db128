using LorvaVel.Shared;

namespace LorvaVel.Corporate.Behaviors
{
    /// <summary>
    /// Keeps an amount entry to what an amount may hold while it is typed: digits and one decimal
    /// separator (AppUtility.DeviceDecimalSeparator), no more decimals than
    /// AppUtility.DecimalPlacesRequired (none: no separator) and no more digits before the
    /// separator than the entry allows (FormattedAmountEntry.NumberOfDigitsBeforeDecimalPlaces,
    /// else its NUMBER_OF_DIGITS_BEFORE_DECIMAL_PLACES). A change that breaks a rule is undone.
    /// Group separators and padding are the amount renderer's, on focus and unfocus.
    /// A FormattedAmountEntry whose ShouldReactToTextChanges is false takes the next change as it
    /// is (a value the page writes) and reacts again after it.
    /// </summary>
    public class AmountWithDecimalPlacesBehaviorNew : Behavior<Entry>
    {
        private string _restoredText;

        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is not Entry entry)
            {
                return;
            }

            if (_restoredText != null && e.NewTextValue == _restoredText)
            {
                _restoredText = null;
                return;
            }
            _restoredText = null;

            if (!ShouldReact(entry))
            {
                return;
            }

            if (string.IsNullOrEmpty(e.NewTextValue) || IsAllowed(e.NewTextValue, DigitsBeforeSeparator(entry)))
            {
                return;
            }

            // The earlier text goes back as it was, even where the page wrote it in another form.
            // MAUI applies a Text set inside this handler after the handler returns, so the change
            // it raises is known by its text.
            _restoredText = e.OldTextValue;
            entry.Text = e.OldTextValue;
        }

        private static bool ShouldReact(Entry entry)
        {
            switch (entry)
            {
                case CustomControl.FormattedAmountEntry amount when !amount.ShouldReactToTextChanges:
                    amount.ShouldReactToTextChanges = true;
                    return false;
                case Renderer.FormattedAmountEntry amount when !amount.ShouldReactToTextChanges:
                    amount.ShouldReactToTextChanges = true;
                    return false;
                default:
                    return true;
            }
        }

        private static int DigitsBeforeSeparator(Entry entry)
        {
            string digits = entry switch
            {
                CustomControl.FormattedAmountEntry amount => amount.NumberOfDigitsBeforeDecimalPlaces ?? CustomControl.FormattedAmountEntry.NUMBER_OF_DIGITS_BEFORE_DECIMAL_PLACES,
                Renderer.FormattedAmountEntry amount => amount.NumberOfDigitsBeforeDecimalPlaces ?? Renderer.FormattedAmountEntry.NUMBER_OF_DIGITS_BEFORE_DECIMAL_PLACES,
                _ => CustomControl.FormattedAmountEntry.NUMBER_OF_DIGITS_BEFORE_DECIMAL_PLACES,
            };
            return int.TryParse(digits, out int count) ? count : int.MaxValue;
        }

        private static bool IsAllowed(string text, int digitsBeforeSeparator)
        {
            string separator = string.IsNullOrEmpty(AppUtility.DeviceDecimalSeparator) ? "." : AppUtility.DeviceDecimalSeparator;
            int separatorAt = text.IndexOf(separator, StringComparison.Ordinal);
            string whole = separatorAt < 0 ? text : text.Substring(0, separatorAt);
            string decimals = separatorAt < 0 ? string.Empty : text.Substring(separatorAt + separator.Length);

            if (!whole.All(char.IsAsciiDigit) || !decimals.All(char.IsAsciiDigit))
            {
                return false;
            }
            if (separatorAt >= 0 && AppUtility.DecimalPlacesRequired <= 0)
            {
                return false;
            }
            return whole.Length <= digitsBeforeSeparator && decimals.Length <= AppUtility.DecimalPlacesRequired;
        }
    }
}
