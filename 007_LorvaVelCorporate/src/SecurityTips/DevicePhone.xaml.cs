/*
 * Page that takes its view model through the constructor, binds to it and hands the model a
 * reference to itself. Each time navigation passes query parameters, it runs one-time setup
 * guarded by the model's flag, then resets the status bar color from the shared "Colors"
 * dictionary.
 */
using System.Collections.Generic;
using LorvaVel.Corporate.ViewModel.SecurityTips;

namespace LorvaVel.Corporate.SecurityTips;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class DevicePhone : ContentPage, IQueryAttributable
{
    private DevicePhoneViewModel vm;

    public DevicePhone(DevicePhoneViewModel _vm)
    {
        InitializeComponent();

        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        base.BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The flag is stored on the view model, so setup runs once per model instance rather than
        // once per navigation.
        if (!vm.IsLoadedFirstTime)
        {
            InitializeUIElement();
            vm.IsLoadedFirstTime = true;
        }

        RestoreOriginalStatusBarColor();
    }

    void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Any failure in the dictionary lookup or the Color cast is ignored, leaving the bar's
            // color as it was.
            statusBar.StatusBarColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }

    public void InitializeUIElement()
	{
		
	}

    protected override void OnAppearing()
    {
        base.OnAppearing();
        
    }
}
