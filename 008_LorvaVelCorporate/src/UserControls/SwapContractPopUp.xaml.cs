/*
 * Shows a popup listing corporate contracts that the user can switch between. Assigning
 * CorporateCompanyList turns each row into a LoginContractModel, binds the results to
 * LoginAccountList and makes the popup and its alert visible, so that assignment is what opens the
 * popup. One tap handler hides the popup and raises OnClicked with the same list; the other only
 * hides it. The remaining properties hold header, content, button text, image bytes and flags as
 * bindable values, and BGColor also paints ALMain directly.
 */
using LorvaVel.Corporate.ViewModel.Login;
using LorvaVel.Shared;
using LorvaVel.Shared.CustomEventArgs;
using LorvaVel.Shared.Resources;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Color = Microsoft.Maui.Graphics.Color;

namespace LorvaVel.Corporate.UserControls;

public partial class SwapContractPopUp : ContentView
{
    public static readonly BindableProperty BlurImageProperty =
      BindableProperty.Create("BlurImage", typeof(bool), typeof(SwapContractPopUp), false);

    public static readonly BindableProperty BGColorProperty =
    BindableProperty.Create("BGColor", typeof(Color), typeof(SwapContractPopUp), null);

    public static readonly BindableProperty ImgBArProperty =BindableProperty.Create ("ImgBAr", typeof(byte[]), typeof(SwapContractPopUp), null);

    public static readonly BindableProperty PopupHeaderTextProperty =BindableProperty.Create ("PopupHeaderText", typeof(string), typeof(SwapContractPopUp), string.Empty);

    public static readonly BindableProperty PopupContentProperty =BindableProperty.Create ("PopupContent", typeof(string), typeof(SwapContractPopUp), string.Empty);

    public static readonly BindableProperty PopupButtonTextProperty =
    BindableProperty.Create("PopupButtonText", typeof(string), typeof(SwapContractPopUp), string.Empty);

    public static readonly BindableProperty PopupFromScreenProperty =
    BindableProperty.Create("FromScreen", typeof(string), typeof(SwapContractPopUp), string.Empty);

    public static readonly BindableProperty CorporateCompanyListProperty =
  BindableProperty.Create("CorporateCompanyList", typeof(IList<BFDictionary<string,string>>), typeof(SwapContractPopUp), null);

    public event EventHandler<SwapContractEventArgs> OnClicked;

    /// <summary>
    /// Rebuilt from scratch on every CorporateCompanyList assignment. The list view gets a copy
    /// inside an ObservableCollection, so later changes to this list don't reach the view.
    /// </summary>
    private List<LoginContractModel> LoginContractUser = new List<LoginContractModel>();

    public SwapContractPopUp()
    {
        InitializeComponent();
    }

    public bool BlurImage
    {
        get
        {
            return (bool)GetValue(BlurImageProperty);
        }
        set
        {
            SetValue(BlurImageProperty, value);
        }
    }

    public Color BGColor
    {
        get
        {
            return (Color)GetValue(BGColorProperty);
        }
        set
        {
            SetValue(BGColorProperty, value);
            // ALMain is repainted only here; a value set through a binding calls SetValue directly
            // and skips this line.
            ALMain.BackgroundColor = value;
        }
    }
    public byte[] ImgBAr
    {
        get
        {
            return (byte[])GetValue(ImgBArProperty);
        }
        set
        {
            SetValue(ImgBArProperty, value);
        }
    }
    public string PopupHeaderText
    {
        get
        {
            return (string)GetValue(PopupHeaderTextProperty);
        }
        set
        {
            SetValue(PopupHeaderTextProperty, value);
        }
    }
    public string PopupContent
    {
        get
        {
            return (string)GetValue(PopupContentProperty);
        }
        set
        {
            SetValue(PopupContentProperty, value);
        }
    }

    public string PopupButtonText
    {
        get { return (string)GetValue(PopupButtonTextProperty); }
        set { SetValue(PopupButtonTextProperty, value); }
    }
    public string FromScreen
    {
        get { return (string)GetValue(PopupFromScreenProperty); }
        set { SetValue(PopupFromScreenProperty, value); }
    }

    public IList<BFDictionary<string,string>> CorporateCompanyList
    {
        get 
        {
            return (IList<BFDictionary<string, string>>)GetValue(CorporateCompanyListProperty);
        }
        set 
        {
            SetValue(CorporateCompanyListProperty, value);
            // Drops rows from any earlier assignment, so reopening the popup with a new list
            // doesn't append to the old one.
            LoginContractUser = new List<LoginContractModel>();
            // Reads back the value just stored, so it must be a non-null list; each row is read by
            // the fixed keys below.
            foreach (var row in CorporateCompanyList)
            {
                // id comes from IndexOf, which returns the first match, so a row that appears
                // twice gets the earlier position; a three-row list gives ids 0, 1 and 2.
                // Convert.ToBoolean accepts "True" or "False" in any case and throws on other
                // text. The same colour field sets iconColor and, by exact string comparison,
                // disabledUser.
                LoginContractUser.Add(new LoginContractModel
                {
                    id = CorporateCompanyList.IndexOf(row),
                    Name = row["2569"],
                    LoginKey = row["2567"],
                    CompanyID = row["1916"],
                    iconColor = Color.FromRgba(row["1777"]),
                    disabledUser = row["1777"].Equals("#37d437"),
                    existingUser = Convert.ToBoolean(row["2570"]),
                    iconContent = row["2066"],
                    blockUser = Convert.ToBoolean(row["2573"])
                });
            }
            LoginAccountList.ItemsSource = new ObservableCollection<LoginContractModel>(LoginContractUser);
            // Both the alert container and the control itself are shown, but the tap handlers hide
            // only the control.
            swapcontractAlert.IsVisible = true;
            this.IsVisible = true;
        }
    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The popup is hidden before the event is raised, so handlers see it already closed. The
        // whole list is sent, not a chosen row.
        this.IsVisible = false;
        if (OnClicked != null)
        {
            OnClicked(sender, new SwapContractEventArgs{CorporateUserList = CorporateCompanyList});
        }
    }

    private void TapGestureRecognizer_Tapped1(object sender, EventArgs e)
    {
        // Dismisses the popup without notifying OnClicked listeners.
        this.IsVisible = false;
    }
    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {

    }
}
