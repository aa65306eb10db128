/*
 * Row model for a country picker, holding two-letter and numeric codes, a name, a
 * details-visibility flag and font attributes; FONT_ATTRIBUTES reads and writes the public
 * _fontAttr field, and no member notifies the view of changes.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Maui;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.ViewModel.Loan
{
	public class CountryModel
	{
		public FontAttributes _fontAttr;
		public string TWO_LETTER_COUNTRY_CODE { get; set; }
        public string NUMERIC_COUNTRY_CODE { get; set; }
        public string COUNTRY_NAME { get; set; }
		 public bool IsVisibleDetails { get; set; }

        public FontAttributes FONT_ATTRIBUTES { get { return _fontAttr; } set { _fontAttr = value; } }
    }
}
