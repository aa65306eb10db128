/*
 * Constructs a MAUI page that accepts navigation query attributes, loading its compiled XAML
 * layout when created.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using LorvaVel.Corporate.UserControls;
using System.Runtime.ExceptionServices;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Views;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TransferOversea03 : ContentPage, IQueryAttributable
	{
		public TransferOversea03 ()
		{
			// Named XAML elements stay null until InitializeComponent runs, so any constructor
			// code touching them must follow this call.
			InitializeComponent ();
		}
	}
}
