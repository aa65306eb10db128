//using Bank_Flex_Corp_App; // namespace not in this program
//using Bank_FlexApp.Corporate.Services; // namespace not in this program
using LorvaVel.Corporate.Payroll;
//using MelmeRex; // namespace not in this program
using Microsoft.Maui.Controls.Xaml;
using System.Runtime.CompilerServices;

namespace LorvaVel.Corporate.Payroll;

// [XamlCompilation] stands once, in PayrollView.xaml.cs
//[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PayrollView : ContentPage, IQueryAttributable
{

}
