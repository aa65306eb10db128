/*
 * Holds one loaded file for the loan screens: its name, its raw bytes and an ImageSource to show
 * it.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Maui;


namespace LorvaVel.Corporate.ViewModel.Loan
{
	public class LoanFileDataModel
	{
		public string FileName { get; set; }
		public byte[] FileContent { get; set; }
		 public ImageSource ImgSrc { get; set; }
	}
}
