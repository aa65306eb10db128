#nullable disable
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.Transfer.ReceiveMoneyWesternUnion;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ReceiveMoneyWesternUnion : ContentPage, IQueryAttributable
{
}
