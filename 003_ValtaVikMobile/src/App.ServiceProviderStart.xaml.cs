/*
 * Starts the MAUI application: loads its compiled XAML, then takes the main page from the
 * dependency injection container.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace ValtaVik.Mobile;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class App : Application
{

    public App(AppConfiguration configuration, IServiceProvider serviceProvider)
    {
        #region ---Configuration---
        InitializeComponent();

        // GetService returns null when MainPage is not registered, so no page is set.
        MainPage = serviceProvider.GetService<MainPage>();
        #endregion
    }
}
