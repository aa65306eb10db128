using System.ComponentModel.Design;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Platform;
using System.ComponentModel.Design.Serialization;
using Microsoft.Maui.Platform;
using static System.Net.WebRequestMethods;
using ValtaVik;
using LorvaVel.Base;

namespace LorvaVel.Corporate.Views.Transfer.DomesticPaymentBulk
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DomesticPaymentBulkView : ContentPage, IQueryAttributable
    {
    }
}
