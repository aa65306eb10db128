/*
 * A MAUI page that works as an account picker popup. Its header text, item collection, selected
 * account and visibility are bindable properties. Tapping a row either assigns the row's model to
 * popUpList.SelectedItem and closes the popup, or only closes it. Assigning PopupSelectedItem
 * through its property setter stores the value, hides the popup and then calls
 * OnSelectIndexChanged.
 */
using System;

using LorvaVel.Corporate.Models;

using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.UserControls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AccountDropDown : ContentPage
{
    public static readonly BindableProperty PopupHeaderTextProperty =
    BindableProperty.Create(nameof(PopupHeaderText), typeof(string), typeof(AccountDropDown), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty PopupItemsSourceProperty =
       BindableProperty.Create(nameof(PopupItemsSource), typeof(System.Collections.ICollection), typeof(AccountDropDown), null, BindingMode.TwoWay);

    /// <summary>
    /// OneWayToSource means the page writes the chosen account out to the bound source and does not
    /// read it back.
    /// </summary>
    public static readonly BindableProperty PopupSelectedItemProperty =
       BindableProperty.Create(nameof(PopupSelectedItem), typeof(CustomerAccountModel), typeof(AccountDropDown), null, BindingMode.OneWayToSource);

    /// <summary>
    /// Also OneWayToSource, so the page's visibility is reported outward rather than driven by a
    /// binding.
    /// </summary>
    public static readonly BindableProperty IsPopupVisibleVisibleProperty =
        BindableProperty.Create(nameof(IsPopupVisibleVisible), typeof(bool), typeof(AccountDropDown), false, BindingMode.OneWayToSource);

    public delegate void SelectIndexChanged(object sender, EventArgs e);
    /// <summary>
    /// This is a delegate-typed property, not an event, so assigning it replaces any earlier
    /// handler.
    /// </summary>
    public SelectIndexChanged OnSelectIndexChanged { get; set; }
    public string PopupHeaderText
    {
        get => (string)GetValue(PopupHeaderTextProperty);
        set => SetValue(PopupHeaderTextProperty, value);
    }

    public System.Collections.ICollection PopupItemsSource
    {
        get => (System.Collections.ICollection)GetValue(PopupItemsSourceProperty);
        set => SetValue(PopupItemsSourceProperty, value);
    }

    public CustomerAccountModel PopupSelectedItem
    {
        get => (CustomerAccountModel)GetValue(PopupSelectedItemProperty);
        // Hiding and notifying happen only through this CLR setter. A call to SetValue on
        // PopupSelectedItemProperty skips both steps.
        set
        {
            SetValue(PopupSelectedItemProperty, value);
            SetPopupVisibility(false);

            if (OnSelectIndexChanged != null)
            {
                // The sender is always null, so a handler must read PopupSelectedItem to learn the
                // choice.
                OnSelectIndexChanged(null, new System.EventArgs());
            }
        }
    }

    public bool IsPopupVisibleVisible
    {
        get => (bool)GetValue(IsPopupVisibleVisibleProperty);
        set => SetValue(IsPopupVisibleVisibleProperty, value);
    }

    public AccountDropDown()
	{
		InitializeComponent();
	}

    /// <summary>
    /// A Label with a null or non-account context returns without hiding the popup. An unlisted
    /// ClassId still hides the popup but selects nothing.
    /// </summary>
    private void SelectAccount_Tapped(object sender, EventArgs e)
    {
        var element = sender as Label;

        if(element != null)
        {
            var context = element.BindingContext as CustomerAccountModel;
            if (context == null)
                return;

            if ("AccountType".Equals(element.ClassId) || "CardNumber".Equals(element.ClassId) ||
                "AccountBalance".Equals(element.ClassId) || "AccountCurrency".Equals(element.ClassId) || "Iban".Equals(element.ClassId) || "AccountItem".Equals(element.ClassId))
                popUpList.SelectedItem = context;

            SetPopupVisibility(false);

            return;
        }

        var stackElement = sender as StackLayout;

        // A sender that is neither a Label nor a StackLayout falls through and leaves the popup as
        // it is.
        if(stackElement != null)
        {
            var context = stackElement.BindingContext as SingleValueDropdownModel;
            if (context == null)
                return;

            if ("AccountItem".Equals(stackElement.ClassId))
                popUpList.SelectedItem = context;

            SetPopupVisibility(false);
        }
    }

    private void BtnCancel_Clicked(object sender, EventArgs e)
    {
        SetPopupVisibility(false);
    }

    /// <summary>
    /// IsVisible hides the page itself, and the second assignment pushes the same flag out through
    /// the bindable property.
    /// </summary>
    void SetPopupVisibility(bool flag)
    {
        IsVisible = flag;
        IsPopupVisibleVisible = flag;
    }
}
