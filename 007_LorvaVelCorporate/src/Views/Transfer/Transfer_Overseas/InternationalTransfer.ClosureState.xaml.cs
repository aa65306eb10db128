/*
 * Adds to the MAUI content page InternationalTransfer, which takes navigation query parameters
 * through IQueryAttributable, a nested state class.
 */
using Microsoft.Maui.Controls; // Necessário para ContentPage, Shell, etc.

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas
{
[global::Microsoft.Maui.Controls.Xaml.XamlCompilationAttribute(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
[global::Microsoft.Maui.Controls.Xaml.XamlFilePathAttribute("Transfer\\Transfer Overseas\\InternationalTransfer.xaml")]
public partial class InternationalTransfer:global::Microsoft.Maui.Controls.ContentPage, global::Microsoft.Maui.Controls.IQueryAttributable
{	
	/// <summary>
	/// It has no fields; being private and sealed, only InternationalTransfer can create it, and
	/// nothing can derive from it.
	/// </summary>
	private sealed class ClosureState
	{
		public ClosureState()
		{
		}
	}
}
}
