namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// What an alert hands back to its callback: the back end's error number (or error code
    /// text) and message that led to the alert.
    /// </summary>
    public class Request
    {
        public string ErrorNumber { get; set; }
        public string ErrorMessage { get; set; }
    }
}
