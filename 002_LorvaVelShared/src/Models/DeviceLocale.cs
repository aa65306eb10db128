namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// The device's locale details as IApp.GetDeviceLocaleDetail returns them.
    /// </summary>
    public class DeviceLocale
    {
    }
}
