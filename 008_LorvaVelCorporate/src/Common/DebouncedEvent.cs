namespace LorvaVel.Corporate.Common
{
    /// <summary>
    /// Contains the last time event was Hit &amp; Text(because if user tries to debounce same button contining Hello , Hey) should be allowed to hit.
    /// </summary>
    public struct DebouncedEvent
    {
        /// <summary>
        /// A default instance holds DateTime.MinValue and a null Identifier.
        /// </summary>
        public DateTime LastBounce;
        public string Identifier;
    }
}
