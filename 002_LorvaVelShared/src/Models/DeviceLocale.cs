namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// The device's locale details as IApp.GetDeviceLocaleDetail returns them.
    /// </summary>
    public class DeviceLocale
    {
        public string DecimalSeperator { get; set; }

        public string GroupingSeperator { get; set; }
    }
}
