using Microcharts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using SkiaSharp;
using LorvaVel.Corporate.Models;

namespace LorvaVel.Corporate.OverDraftAccount;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OverdraftAccountView : ContentPage, IQueryAttributable
{
}
