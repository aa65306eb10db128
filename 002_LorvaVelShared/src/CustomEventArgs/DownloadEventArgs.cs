namespace LorvaVel.Shared.CustomEventArgs
{
    /// <summary>The statement download the user chose: period, page size and file format.</summary>
    public class DownloadEventArgs : EventArgs
    {
        public string StatementPeriod { get; set; }
        public string PageSize { get; set; }
        public string DownloadFormat { get; set; }
    }
}
