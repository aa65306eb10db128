/*
 * Holds one file's name, raw bytes and a MAUI image source as settable properties, with no logic
 * or checks.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic
{
    public class DomesticFileDataModel
    {
        public string FileName { get; set; }
        public byte[] FileContent { get; set; }
		public ImageSource ImgSrc { get; set; }
    }

}
