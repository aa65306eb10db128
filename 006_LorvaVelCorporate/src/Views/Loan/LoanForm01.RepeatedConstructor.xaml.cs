using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;
using CommunityToolkit.Maui.Core;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Models;
using System.Security.Cryptography;
using LorvaVel.Corporate.ViewModel.Loan;

namespace LorvaVel.Corporate.Views.Loan
{
	/// <summary>
	/// The page for the 契約者情報 input form. It's usually the 1st page of the flow.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoanForm01 : ContentPage, IQueryAttributable
	{
		public LoanForm01 ()
		{
			// Builds the controls declared in the compiled XAML. Any code that reads named
			// elements or sets bindings has to come after this call, since those fields stay null
			// until it runs.
			InitializeComponent ();
		}
	}
}
