/*
 * Event data holding a string Tag and, from the second constructor only, an object Data; otherwise
 * Data stays null.
 */
namespace LorvaVel.Corporate.Models
{
    public class CustomEventArgs : EventArgs
    {
        public CustomEventArgs(string tag)
        {
            Tag = tag;
        }

        public CustomEventArgs(string tag, object data) : this(tag)
        {
            Data = data;
        }

        public string Tag { get; set; }

        public object Data { get; set; }
    }
}
