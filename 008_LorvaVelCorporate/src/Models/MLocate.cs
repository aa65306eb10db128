namespace LorvaVel.Corporate.Models
{
    /// <summary>
    /// A branch or ATM on the locator map, from a branch/ATM row (1284 type: 1 branch, 2 ATM;
    /// 1469 address; 1224/1225 latitude/longitude).
    /// </summary>
    public class MLocate
    {
        public int Type { get; set; }
        public string AddressLine1 { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
