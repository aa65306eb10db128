namespace LorvaVel.Shared.Contracts
{
    /// <summary>
    /// Marks the pages that take part in session expiry (the idle-timeout notice, PIN
    /// verification); MessagingCenter messages such as "CheckForBiometric" are sent as this type.
    /// </summary>
    public interface ISessionExpiration
    {
    }
}
