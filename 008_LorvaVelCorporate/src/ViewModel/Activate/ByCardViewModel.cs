/*
 * Backs an activation-by-card page with card number and phone number fields. The constructor sets
 * only the tap command, which takes "txtCardNo" or "txtPhoneNumber", finds that control on
 * ContentPage, moves its inner "customText" entry up, shows it and focuses it; any other name is
 * ignored. Each field has a display and a non-display PropertyBase, and all of them start as new
 * instances.
 */
using System.Windows.Input;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.ViewModel.Activate;

public class ByCardViewModel : ViewModelBase
{
    public string CardNumberValue = "4000000000000000";
    public string PhoneNumberValue = "0970000000";

    public ByCardViewModel()
    {
        EntryTappedCommand = new Command<string>(ProcessKeyTapped);
    }

    /// <summary>
    /// Must be set before the command fires, because both lookups call FindByName on it.
    /// </summary>
    public ContentPage ContentPage { get; set; }

    public ICommand EntryTappedCommand { get; private set; }

    /// <summary>
    /// There is no await here, so it runs synchronously; a null or empty key returns without doing
    /// anything.
    /// </summary>
    private async void ProcessKeyTapped(string k)
    {
        if (!string.IsNullOrEmpty(k))
        {
            if (k == "txtCardNo")
            {
                var txtCardNo = ContentPage.FindByName<EntryItemText>(k);
                var ceCardNo = txtCardNo.FindByName<CustomEntry>("customText");
                if (ceCardNo != null)
                {
                    // Thickness(0,-10,0,0) gives a top margin of -10, drawing the entry 10 units
                    // higher before it is shown.
                    ceCardNo.Margin = new Thickness(0,-10,0,0);
                    ceCardNo.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ceCardNo.Focus();

                    });
                }

            }
            else if (k == "txtPhoneNumber")
            {
                var txtPhoneNumber = ContentPage.FindByName<EntryItemText>(k);
                var cePhoneNumber = txtPhoneNumber.FindByName<CustomEntry>("customText");
                if (cePhoneNumber != null)
                {
                    cePhoneNumber.Margin = new Thickness(0,-10,0,0);
                    cePhoneNumber.IsVisible = true;
                    // Focus is requested on the main thread after the margin and visibility are
                    // set.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {

                        cePhoneNumber.Focus();

                    });
                }

            }
        }
    }

    #region
    private PropertyBase _CardNumber = new PropertyBase();

    public PropertyBase CardNumber
    {
        get { return _CardNumber; }
        set
        {
            _CardNumber = value;
            OnPropertyChanged("CardNumber");
        }
    }

    private PropertyBase _CardNumberNonDisplay = new PropertyBase();

    public PropertyBase CardNumberNonDisplay
    {
        get { return _CardNumberNonDisplay; }
        set
        {
            _CardNumberNonDisplay = value;
            OnPropertyChanged("CardNumberNonDisplay");
        }
    }
    private PropertyBase _PhoneNumber = new PropertyBase();

    public PropertyBase PhoneNumber
    {
        get { return _PhoneNumber; }
        set
        {
            _PhoneNumber = value;
            OnPropertyChanged("PhoneNumber");
        }
    }

    /// <summary>
    /// The phone number's non-display counterpart pairs with PhoneNumber, just as
    /// CardNumberNonDisplay pairs with CardNumber.
    /// </summary>
    private PropertyBase _PhoneNumberNonDisplay = new PropertyBase();

    public PropertyBase PhoneNumberNonDisplay
    {
        get { return _PhoneNumberNonDisplay; }
        set
        {
            _PhoneNumberNonDisplay = value;
            OnPropertyChanged("PhoneNumberNonDisplay");
        }
    }
    #endregion
}
