using System.ComponentModel.Design;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Platform;
using Bank_SeldaVel.ViewsFP;
using Bank_SeldaVel.ViewsAD;
using ValtaVik.Common;
using LorvaVel.Base.Corporate;
using System.ComponentModel.Design.Serialization;
using Microsoft.Maui.Platform;
using static System.Net.WebRequestMethods;
using static ValtaVik.Common.ReceMoney;
using Bank_FlexApp.Views;
using ValtaVik;
using static ValtaVik.Common.Common;
using static ValtaVik.Common.CrtPingCheck;
using LorvaVel.Base;
using LorvaVel.Base.Corporate.Request.Transfer.DomesticPaymentBulk;
using LorvaVel.Base.Corporate.Response.Transfer.DomesticPaymentBulk;
using Bank_FlexApp.ViewModels.Transfer.DomesticPaymentBulk;

namespace LorvaVel.Corporate.Views.Transfer.DomesticPaymentBulk
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DomesticPaymentBulkView : ContentPage, IQueryAttributable
    {
    }
}
