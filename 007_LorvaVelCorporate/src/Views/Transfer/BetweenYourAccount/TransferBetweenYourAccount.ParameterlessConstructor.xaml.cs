/*
 * Gives the transfer page a parameterless constructor that builds its XAML-defined layout.
 */
using System.Numerics;
using LorvaVel.Corporate.ViewModel.Transfer;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Expression = System.Linq.Expressions.Expression;

namespace LorvaVel.Corporate.Views.Transfer.BetweenYourAccount;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferBetweenYourAccount : ContentPage, IQueryAttributable
{
	public TransferBetweenYourAccount()
	{
		// Creates the compiled XAML elements and their named fields, so it must run before the
		// page uses any control.
		InitializeComponent();
	}
}
