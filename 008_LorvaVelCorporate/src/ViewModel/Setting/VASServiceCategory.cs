namespace LorvaVel.Corporate.ViewModel.Setting
{
    /// <summary>
    /// Why the PIN pad is opened, as the flavour byte NavigateToPinVerification hands the pad
    /// (1 = authenticate the user again, the pad's default).
    /// </summary>
    public enum VASServiceCategory : byte
    {
        IDLE_TIMEOUT_LOGOUT = 1,
    }
}
