using System.Diagnostics;
using System.Linq;

namespace LorvaVel.Shared
{
    /// <summary>
    /// One row of a back-end answer or request: field numbers (as strings) to values.
    /// </summary>
    public class BFDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        public BFDictionary()
        {
        }

        public BFDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary)
        {
        }

        /// <summary>An empty row with room for <paramref name="capacity"/> fields.</summary>
        public BFDictionary(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// The row as the back end's request form (field number to text): pages build request rows
        /// as BFDictionary&lt;object, object&gt; and hand them where a Dictionary&lt;string, string&gt; goes.
        /// </summary>
        public static implicit operator Dictionary<string, string>(BFDictionary<TKey, TValue> row)
        {
            return row?.ToDictionary(kvp => Convert.ToString(kvp.Key), kvp => Convert.ToString(kvp.Value));
        }

        /// <summary>Sets the value of the key, adding the key when it is not there yet.</summary>
        public void TryChange(TKey key, TValue value)
        {
            this[key] = value;
        }

        /// <summary>Writes the row to the debug output as "key=value" pairs.</summary>
        public string Print()
        {
            var text = string.Join(", ", this.Select(kvp => kvp.Key + "=" + kvp.Value));
            Debug.WriteLine(text);
            return text;
        }
    }
}
