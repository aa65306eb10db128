/*
 * Holds fields for six view models used by the overseas transfer page, a MAUI ContentPage that
 * takes navigation query parameters through IQueryAttributable.
 */
using Microsoft.Maui.Controls.PlatformConfiguration.TizenSpecific;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferOverseas : ContentPage,IQueryAttributable
{
	ServiceLayerViewModel _serviceLayerViewModel;
	/// <summary>
	/// The day, month and year view models each sit in their own field, so each keeps separate
	/// state on this page.
	/// </summary>
	DayTransferOverseasViewModel _dayOverseasViewModel;
	MonthTransferOverseasViewModel _monthOverseasViewModel;
	YearTransferOverseasViewModel _yearOverseasViewModel;
	DatabaseViewModel _databaseViewModel;
	private CustomerProfileViewModel _customerProfileViewModel;
}
