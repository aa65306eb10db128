//using Bank_Flex_Corp_App; // p5a: namespace not in this program
//using Bank_FlexApp.Corporate.Services; // p5a: namespace not in this program
using LorvaVel.Corporate.Payroll;
//using MelmeRex; // p5a: namespace not in this program
using Microsoft.Maui.Controls.Xaml;
using System.Runtime.CompilerServices;

namespace LorvaVel.Corporate.Payroll;

// p5a: [XamlCompilation] stands once, in PayrollView.xaml.cs
//[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PayrollView : ContentPage, IQueryAttributable
{

}
