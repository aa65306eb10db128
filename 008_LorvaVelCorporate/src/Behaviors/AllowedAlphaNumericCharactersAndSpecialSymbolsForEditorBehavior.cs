namespace LorvaVel.Corporate.Behaviors
{
    /// <summary>
    /// Keeps an editor's text to letters and digits (A-Z, a-z, 0-9) and the characters listed in
    /// AllowedSpecialSymbols (a space only when listed); any other character typed or pasted is
    /// dropped.
    /// </summary>
    public class AllowedAlphaNumericCharactersAndSpecialSymbolsForEditorBehavior : Behavior<Editor>
    {
        public string AllowedSpecialSymbols { get; set; }

        protected override void OnAttachedTo(Editor editor)
        {
            editor.TextChanged += OnTextChanged;
            base.OnAttachedTo(editor);
        }

        protected override void OnDetachingFrom(Editor editor)
        {
            editor.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(editor);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            string allowed = AllowedCharacters.Keep(e.NewTextValue, AllowedSpecialSymbols);
            if (allowed != e.NewTextValue)
            {
                ((Editor)sender).Text = allowed;
            }
        }
    }

    internal static class AllowedCharacters
    {
        /// <summary>The text without the characters that are neither ASCII letters or digits nor listed.</summary>
        internal static string Keep(string text, string specialSymbols)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            specialSymbols ??= string.Empty;
            return new string(text.Where(c => char.IsAsciiLetterOrDigit(c) || specialSymbols.IndexOf(c) >= 0).ToArray());
        }
    }
}
