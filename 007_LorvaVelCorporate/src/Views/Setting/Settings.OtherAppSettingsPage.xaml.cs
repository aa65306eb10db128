/*
 * Prepares a settings page: each time it appears, it loads language strings and then fills two
 * option lists and the title. The hardware back button is only recorded in a flag and handled
 * nowhere else here.
 */
using LorvaVel.Corporate.ViewModel.Setting;
using DraraRiaCorporate.ViewModel.Setting;
using System;
using LanguageManager = LorvaVel.Corporate.Common.LanguageManager;

namespace LorvaVel.Corporate.Views.Setting;

public partial class Settings : ContentPage, IQueryAttributable
{
    // ─────────────────────────────────────────────────────
    // CONSTRUCTORES
    // ─────────────────────────────────────────────────────

    public Settings()
    {
        InitializeComponent();
    }

    // ─────────────────────────────────────────────────────
    // NAVEGACIÓN
    // ─────────────────────────────────────────────────────

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // The task is discarded, so OnAppearing returns before loading finishes and its exceptions
        // are not observed here.
        _ = ActualizarIdiomaEnPantalla();
    }

    private async Task ActualizarIdiomaEnPantalla()
    {
        // The language must be ready before GetString builds the title below.
        await LanguageManager.InicializarAsync();

        GridCount1 = 5;
        GridCount2 = 1;
        ROConfiguration.ItemsSource = CargarOpciones(5);
        ROminimalist.ItemsSource = CargarOpciones(1);
        LabelTitle.Text = $"{ICONO.GetImageSize(ICONO.CI_SETASST, 40, 40)}" +
                      $" {ICONO.CI_SETASST} {LanguageManager.GetString("Ajustes")}";
    }

    protected override bool OnBackButtonPressed()
    {
        HardwareBtn_Back = true;
        // Returning true marks the press as handled, so the platform does not navigate back.
        return true;
    }

    protected override async void OnDisappearing()
    {
        base.OnDisappearing();
    }
}
