namespace LorvaVel.Corporate.Behaviors
{
    /// <summary>
    /// The same rule for a CustomEntryTransparent (the log-on user name): letters, digits and the
    /// characters listed in AllowedSpecialSymbols.
    /// </summary>
    public class AllowedAlphaNumericCharactersAndSpecialSymbolsForCustomTransparentEntryBehavior : Behavior<Entry>
    {
        public string AllowedSpecialSymbols { get; set; }

        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(entry);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            string allowed = AllowedCharacters.Keep(e.NewTextValue, AllowedSpecialSymbols);
            if (allowed != e.NewTextValue)
            {
                ((Entry)sender).Text = allowed;
            }
        }
    }
}
