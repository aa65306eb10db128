using Bank_Flex_Corp_App;
using Bank_FlexApp.Corporate.Services;
using LorvaVel.Corporate.Payroll;
using MelmeRex;
using Microsoft.Maui.Controls.Xaml;
using System.Runtime.CompilerServices;

namespace LorvaVel.Corporate.Payroll;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PayrollView : ContentPage, IQueryAttributable
{

}
