/*
 * One entry in a service summary list: ID, date, detail and type as strings, plus an icon given as
 * a name, a glyph character and a color.
 */
using Color = Microsoft.Maui.Graphics.Color;

namespace LorvaVel.Corporate.Models
{
	public class MaintainServiceListSummaryModel
	{
        public string ServiceId { get; set; }

        public string ServiceDate { get; set; }

        public string ServiceDetail { get; set; }

        public string ServiceType { get; set; }

        public string ServiceIcon { get; set; }

        public string ServiceIconChar { get; set; }

        public Color ServiceIconColor { get; set; }

    }
}
