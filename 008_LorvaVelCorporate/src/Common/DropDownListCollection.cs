namespace LorvaVel.Corporate.Common
{
    /// <summary>
    /// One option of a filter drop-down as a page builds it: the text shown (a resource value) and
    /// the value the filter applies (AuthorizationList's instruction types).
    /// </summary>
    public class DropDownListCollection
    {
        public string Text { get; set; }

        public string Value { get; set; }
    }
}
