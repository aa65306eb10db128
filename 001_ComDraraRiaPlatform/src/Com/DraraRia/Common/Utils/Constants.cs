namespace Com.DraraRia.Common.Utils
{
    public partial class Constants
    {
        /// <summary>
        /// Empty public constructor; the class is partial, so its members may be declared in other
        /// files.
        /// </summary>
        public Constants()
        {
        }
    }
}
