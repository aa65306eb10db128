namespace LorvaVel.Shared.CustomEventArgs
{
    /// <summary>Raised when a date picker's date is cleared; true when its clear button did it.</summary>
    public class CustomDatePickerClearEventArgs : EventArgs
    {
        public bool ClearButtonClicked { get; set; }
    }
}
