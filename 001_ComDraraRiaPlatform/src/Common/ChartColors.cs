/*
 * Keeps chart palettes as public string constants: each palette is a comma-separated run of hex
 * colour codes, and the single-code constants give each product type its own colour. Because the
 * members are const, their values are copied into calling assemblies at compile time, so a changed
 * colour only shows up in projects rebuilt against this class.
 */
namespace Com.DraraRia.Platform.Common
{
    /// <summary>
    /// Holds no state and no methods; every member is read statically as ChartColors.NAME.
    /// </summary>
    public class ChartColors
    {
        //Common chart for axis without any data gouping e.g fixed chart colors
        public const string CURRENT_CHART_COLOR = "#06bbd8,#ee163f,#f9e620,#4d05e8,#67809f,#d2d7d3,#7f6bfe,#ff6c00,#f7ca18,#7f6bfe,#f9690e,#ff69f9,#005d68,#d2d7d3,#ff6c00,#4d05e8,#674172,#f7ca18,#f9690e,#4d05e8,#aa163f,#c9e620,#fabe58,#29f1c3,#d2d7d3,#29f1c3,#fabe58,#aa163f,#06bbd8,#ee163f,#f9e620,#4d05e8,#67809f,#d2d7d3,#7f6bfe,#ff6c00,#f7ca18,#7f6bfe,#f9690e,#ff69f9,#005d68,#d2d7d3,#ff6c00,#4d05e8,#674172,#f7ca18,#f9690e,#4d05e8,#aa163f,#c9e620,#fabe58,#29f1c3,#d2d7d3,#29f1c3,#fabe58,#aa163f,#06bbd8,#ee163f,#f9e620,#4d05e8,#67809f,#d2d7d3,#7f6bfe,#ff6c00,#f7ca18,#7f6bfe,#f9690e,#ff69f9,#005d68,#d2d7d3,#ff6c00,#4d05e8,#674172,#f7ca18,#f9690e,#4d05e8,#aa163f,#c9e620,#fabe58,#29f1c3,#d2d7d3,#29f1c3,#fabe58,#aa163f,#06bbd8,#ee163f,#f9e620,#4d05e8,#67809f,#d2d7d3,#7f6bfe,#ff6c00,#f7ca18,#7f6bfe,#f9690e,#ff69f9,#005d68,#d2d7d3,#ff6c00,#4d05e8,#674172,#f7ca18,#f9690e,#4d05e8,#aa163f,#c9e620,#fabe58,#29f1c3,#d2d7d3,#29f1c3,#fabe58,#aa163f,#c9e620,";
        /// <summary>
        /// Carries the same entries as CURRENT_CHART_COLOR: a 28-code run written out repeatedly,
        /// then a final #c9e620. Codes recur inside the run, e.g. #7f6bfe sits at places 7 and 10,
        /// so those two entries are the same colour. Both lists end in a comma, so
        /// String.Split(',') yields an empty last entry.
        /// </summary>
        public const string CHART_COLORS_PIB = "#06bbd8,#ee163f,#f9e620,#4d05e8,#67809f,#d2d7d3,#7f6bfe,#ff6c00,#f7ca18,#7f6bfe,#f9690e,#ff69f9,#005d68,#d2d7d3,#ff6c00,#4d05e8,#674172,#f7ca18,#f9690e,#4d05e8,#aa163f,#c9e620,#fabe58,#29f1c3,#d2d7d3,#29f1c3,#fabe58,#aa163f,#06bbd8,#ee163f,#f9e620,#4d05e8,#67809f,#d2d7d3,#7f6bfe,#ff6c00,#f7ca18,#7f6bfe,#f9690e,#ff69f9,#005d68,#d2d7d3,#ff6c00,#4d05e8,#674172,#f7ca18,#f9690e,#4d05e8,#aa163f,#c9e620,#fabe58,#29f1c3,#d2d7d3,#29f1c3,#fabe58,#aa163f,#06bbd8,#ee163f,#f9e620,#4d05e8,#67809f,#d2d7d3,#7f6bfe,#ff6c00,#f7ca18,#7f6bfe,#f9690e,#ff69f9,#005d68,#d2d7d3,#ff6c00,#4d05e8,#674172,#f7ca18,#f9690e,#4d05e8,#aa163f,#c9e620,#fabe58,#29f1c3,#d2d7d3,#29f1c3,#fabe58,#aa163f,#06bbd8,#ee163f,#f9e620,#4d05e8,#67809f,#d2d7d3,#7f6bfe,#ff6c00,#f7ca18,#7f6bfe,#f9690e,#ff69f9,#005d68,#d2d7d3,#ff6c00,#4d05e8,#674172,#f7ca18,#f9690e,#4d05e8,#aa163f,#c9e620,#fabe58,#29f1c3,#d2d7d3,#29f1c3,#fabe58,#aa163f,#c9e620,";

        /// <summary>
        /// These three codes also occur in DEPOSIT_CHART_COLOR and in the two lists above, so a
        /// product-type series can get the same colour as a palette-coloured series shown beside
        /// it.
        /// </summary>
        public const string PRODUCT_TYPE_DEPOSIT_CHART_COLOR = "#fabe58";
        public const string PRODUCT_TYPE_OPERATIONAL_CHART_COLOR = "#c9e620";
        public const string PRODUCT_TYPE_CURRENT_CHART_COLOR = "#aa163f";
        //const expression cannot reference a non-const variable e.g Constants.PRODUCT_TYPE_DEPOSIT
        //color should be in accordance with the color defined for the product in platform categories
        
        public const string DEPOSIT_CHART_COLOR = "#06bbd8,#aa163f,#c9e620,#fabe58,#29f1c3,#aa163f,#c9e620,#fabe58,#29f1c3,#06bbd8,#7f6bfe,#4d05e8,#00e640,#f7ca18,#f9690e,#4d05e8,#00e640,#f7ca18,#f9690e,#c9e620,#fabe58,#29f1c3,#aa163f,#c9e620,#fabe58,#29f1c3,#06bbd8,#7f6bfe,#4d05e8,#00e640,#f7ca18,#f9690e,#4d05e8,#00e640,#f7ca18,#f9690e,#c9e620,#fabe58,#29f1c3,#aa163f,#c9e620,#fabe58,#29f1c3,#06bbd8,#7f6bfe,#4d05e8,#00e640,#f7ca18,#f9690e,#4d05e8,#00e640,#f7ca18,#f9690e,#aa163f,#aa163f,#c9e620,#fabe58,#29f1c3,#aa163f,#c9e620,#fabe58,#29f1c3,#06bbd8,#7f6bfe,#4d05e8,#00e640,#f7ca18,#f9690e,#4d05e8,#00e640,#f7ca18,#f9690e,#c9e620,#fabe58,#29f1c3,#aa163f,#c9e620,#fabe58,#29f1c3,#06bbd8,#7f6bfe,#4d05e8,#00e640,#f7ca18,#f9690e,#4d05e8,#00e640,#f7ca18,#f9690e,#c9e620,#fabe58,#29f1c3,#aa163f,#c9e620,#fabe58,#29f1c3,#06bbd8,#7f6bfe,#4d05e8,#00e640,#f7ca18,#f9690e,#4d05e8,#00e640,#f7ca18,#f9690e,#aa163f,";
    }
}
