/*
 * Restricts a CustomEntry to digits. Non-blank text that fits within TextMaxchar is kept when
 * long.TryParse accepts it, and otherwise it is stripped of non-digits. Text longer than
 * TextMaxchar is left unchanged rather than cut.
 */
using LorvaVel.Corporate.CustomControl;

namespace LorvaVel.Corporate.Behaviors
{
    public class NumberOnlyBehavior : Behavior<Entry>
    {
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

        /// <summary>
        /// The behavior attaches to any Entry, but only a CustomEntry sender is processed.
        /// </summary>
        private void OnEntryTextChanged(object sender, TextChangedEventArgs evtArgs)
        {
            var mssisdnEntry = sender as CustomEntry;
            if (mssisdnEntry != null)
            {
                try
                {
                    // Unsubscribing before Text is assigned stops the assignment from re-entering
                    // this handler. The finally block subscribes again even when Convert.ToInt32
                    // throws a FormatException because TextMaxchar is not numeric.
                    mssisdnEntry.TextChanged -= OnEntryTextChanged;

                    if (!string.IsNullOrWhiteSpace(evtArgs.NewTextValue))
                    {
                        bool isMaxLengthValid = true;
                        // A blank TextMaxchar means no length limit applies.
                        if (!string.IsNullOrWhiteSpace(mssisdnEntry.TextMaxchar))
                        {
                            isMaxLengthValid = evtArgs.NewTextValue.Length <= Convert.ToInt32(mssisdnEntry.TextMaxchar);
                        }

                        if (isMaxLengthValid)
                        {
                            long parsedResult;
                            var isNumeric = long.TryParse(evtArgs.NewTextValue, out parsedResult);
                            // Removes every non-digit character, so "1a2" becomes "12". long.TryParse
                            // accepts a sign and surrounding spaces, and values beyond the long
                            // range fail.
                            mssisdnEntry.Text = isNumeric ? evtArgs.NewTextValue : System.Text.RegularExpressions.Regex.Replace(evtArgs.NewTextValue, "[^0-9]", string.Empty);
                        }
                    }                   
                }
                finally
                {
                    mssisdnEntry.TextChanged += OnEntryTextChanged;
                }
            }
        }

    }
}
