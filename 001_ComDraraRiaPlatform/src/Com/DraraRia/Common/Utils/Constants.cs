using System.Globalization;

namespace Com.DraraRia.Common.Utils
{
    public partial class Constants
    {
        /// <summary>
        /// Culture that amounts and numbers stored as text in data bundles are written in.
        /// </summary>
        public static readonly CultureInfo databaseAmountCulture = CultureInfo.InvariantCulture;

        /// <summary>
        /// Empty public constructor; the class is partial, so its members may be declared in other
        /// files.
        /// </summary>
        public Constants()
        {
        }
    }
}
