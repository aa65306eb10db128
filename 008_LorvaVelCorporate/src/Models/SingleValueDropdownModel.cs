/*
 * One dropdown option: its shown text, its value and a visibility flag.
 */
namespace LorvaVel.Corporate.Models
{
    public class SingleValueDropdownModel
    {
        public string OptionText { get; set; }

        public string OptionValue { get; set; }

        public bool IsVisible { get; set; }
    }
}
