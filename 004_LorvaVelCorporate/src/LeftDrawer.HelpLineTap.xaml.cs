/*
 * Adds to the LeftDrawer shell a tap handler that only calls GetHelplineNumber.
 */
using CommunityToolkit.Maui;

namespace LorvaVel.Corporate;

public partial class LeftDrawer : Shell
{
	private async void OnHelpLineTapped()
	{
        GetHelplineNumber();
    }
}
