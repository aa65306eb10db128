namespace LorvaVel.Shared
{
    /// <summary>Map values of the branch/ATM locator.</summary>
    public static class BF_CONSTANTS
    {
        /// <summary>A bank map coordinate of 0 means none is configured.</summary>
        public const double ZERO_MAP_LAT_LNG = 0d;
        /// <summary>Radius in metres of the region the map shows around a point.</summary>
        public const double NUMBER_DOUBLE_1200 = 1200d;
    }
}
