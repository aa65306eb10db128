using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Bank_SeldaVel.Views;
using ValtaVik.Common.Constants;
using Bank_SeldaVel.Common;
using static Bank_FlexApp.Common.Enums.ENums;
using LorvaVel.Shared.Localization;
using ValtaVik.Mobile.Helpers.Infrastructure;
using LorvaVel.Shared.Constants;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Networking;

namespace ValtaVik.Mobile;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class App : Application
{
    #region Implementations of Public Methods
    #endregion

    #region private Section
    #region EventsSection
    #endregion EventsSection

    #region Utility Methods
    #endregion
    #endregion

}
