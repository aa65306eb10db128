namespace LorvaVel.Corporate.ViewModel.Location
{
    /// <summary>
    /// Search Type based on search option selected
    /// </summary>
    public enum LocateSearchType
    {
        /// <summary>
        /// Specifically Branch 1
        /// </summary>
        BRANCH = 1,

        /// <summary>
        /// Specifically ATM 2
        /// </summary>
        ATM = 2,

        /// <summary>
        /// Specifically Outlet 3
        /// </summary>
        OUTLET = 3
    }
}
