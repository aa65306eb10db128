using Bank_FlexApp.Base.ApiServices.AccountService.Api;
using Microcharts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using SkiaSharp;
using Bank_FlexApp.Base.ViewModels.Accounts;
using LorvaVel.Corporate.Models;

namespace LorvaVel.Corporate.OverDraftAccount;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OverdraftAccountView : ContentPage, IQueryAttributable
{
}
