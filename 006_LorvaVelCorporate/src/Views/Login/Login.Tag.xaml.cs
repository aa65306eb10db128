/*
 * Gives the partial Login page a static tag holding its type's name.
 */
using LorvaVel.Corporate.ViewModel.Login;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.Views.Login
{
    public partial class Login : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Set once to the simple name "Login", without the namespace.
        /// </summary>
        private static readonly string TAG = typeof(Login).Name;
    }
}
