/*
 * Formats a CustomEntry's text against a mask in which 'X' marks a free character and every other
 * character is a literal. Setting the mask, either directly or from TextMask on attach, rebuilds a
 * map from each literal's index to its character. Each text change removes all literals from the
 * text and inserts them again at their indexes. Assigning the result raises TextChanged again, but
 * the second pass produces the same text and makes no assignment, so the handler settles.
 */
using LorvaVel.Corporate.CustomControl;

namespace LorvaVel.Corporate.Behaviors
{
    public class MaskedEntryBehavior : Behavior<CustomEntry>
    {
        private string _mask = "";
        public string Mask
        {
            get => _mask;
            set
            {
                _mask = value;
                SetPositions();
            }
        }
        
        protected override void OnAttachedTo(CustomEntry entry)
        {
            entry.TextChanged += OnEntryTextChanged;

            base.OnAttachedTo(entry);
            if (!string.IsNullOrEmpty(entry.TextMask))
            {
                Mask = entry.TextMask;
            }
        }

        protected override void OnDetachingFrom(CustomEntry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        private void SetPositions()
        {
            if (string.IsNullOrEmpty(Mask))
            {
                _positions = null;
                return;
            }

            Dictionary<int, char> postDictionary = new Dictionary<int, char>();
            for (int i = 0; i < Mask.Length; i++)
            {
                if (Mask[i] != 'X')
                {
                    postDictionary.Add(i, Mask[i]);
                }
            }
            _positions = postDictionary;
        }

        private IDictionary<int, char> _positions;

        private void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            Entry entry = sender as Entry;

            string text = entry.Text;

            // Blank text or the absence of a mask leaves the text untouched.
            if (string.IsNullOrWhiteSpace(text) || _positions == null)
            {
                return;
            }

            // Text longer than the mask loses its last character. That assignment raises
            // TextChanged again, which then formats the shorter text.
            if (text.Length > _mask.Length)
            {
                entry.Text = text.Remove(text.Length - 1);
                return;
            }

            // Removes literal characters wherever they appear, including any the user typed.
            foreach (var literal in _positions.Values)
            {
                text = text.Replace(literal.ToString(), "");
            }

            // A literal is inserted only when the text reaches its index. With mask "XXX-XX",
            // "1234" becomes "123-4", while "123" stays without the dash.
            foreach (var position in _positions)
            {
                if (text.Length >= position.Key + 1)
                {
                    string val = position.Value.ToString();
                    if (text.Substring(position.Key, 1) != val)
                    {
                        text = text.Insert(position.Key, val);
                    }
                }
            }

            if (entry.Text != text)
            {
                entry.Text = text;
            }
        }
    }
}
