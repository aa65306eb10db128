/*
 * Lets this page receive Shell navigation query parameters through IQueryAttributable, but the
 * handler reads none of them.
 */
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared.Models;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using System.Collections.Generic;

namespace LorvaVel.Corporate.Views.Loan;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LoanForm01 : ContentPage, IQueryAttributable
{
    /// <summary>
    /// The empty body ignores every key and value passed.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
    }
}
