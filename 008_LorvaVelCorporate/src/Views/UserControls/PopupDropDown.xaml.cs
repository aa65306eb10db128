/*
 * A popup list control that shows PopupDropDownModel options, narrows them as the user types in
 * its search bar, and reports a choice through the SelectedItemChange callback. PopupItemsSource
 * holds the full option list, while popUpList.ItemsSource holds the filtered copy on screen. With
 * IsFromSwiftBic set, typing a new first character, or the first character into an empty box,
 * clears the list and queries the web service with countryName and the typed text.
 * NativeMBRetrieveOverseasBankBranchWithBICResult turns that reply into options, and later
 * keystrokes that keep the same first character filter it locally. Tapping a row selects it on
 * popUpList and closes the popup.
 */
#nullable disable
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;
using System.Linq;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class PopupDropDown : ContentView
{
    public delegate void SelectionChange();

    /// <summary>
    /// Called by the PopupSelectedItem and ItemClassId setters after the control is hidden; when it
    /// is null the call is skipped.
    /// </summary>
    public SelectionChange SelectedItemChange { get; set; }

    public static readonly BindableProperty IsFromSwiftBicProperty = BindableProperty.Create(nameof(IsFromSwiftBic),
        typeof(bool), typeof(PopupDropDown), false);

    public static readonly BindableProperty IsSearchPanelVisibleProperty = BindableProperty.Create(nameof(IsSearchPanelVisible),
        typeof(bool), typeof(PopupDropDown), false);

    public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(nameof(BlurImage),
        typeof(bool), typeof(PopupDropDown), false);

    public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor),
        typeof(Color),
        typeof(PopupDropDown), null);

    public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr),
        typeof(byte[]), typeof(PopupDropDown),
        null);

    public static readonly BindableProperty PopupHeaderTextProperty = BindableProperty.Create(nameof(PopupHeaderText),
        typeof(string), typeof(PopupDropDown), string.Empty);

    public static readonly BindableProperty countryNameProperty = BindableProperty.Create(nameof(countryName),
        typeof(string), typeof(PopupDropDown), string.Empty);

    public static readonly BindableProperty bankNameProperty = BindableProperty.Create(nameof(bankName),
        typeof(string), typeof(PopupDropDown), string.Empty);

    public static readonly BindableProperty PopupHeightProperty = BindableProperty.Create(nameof(PopupHeight),
        typeof(double),
        typeof(PopupDropDown), (double) 220);

    public static readonly BindableProperty PopupDynamicHeightProperty = BindableProperty.Create(nameof(PopupDynamicHeight), typeof(double),
        typeof(PopupDropDown), (double)220);

    public static readonly BindableProperty PopupItemsSourceProperty = BindableProperty.Create(nameof(PopupItemsSource),
        typeof(ObservableCollection<PopupDropDownModel>), typeof(PopupDropDown),
        null);

    /// <summary>
    /// Two-way, so a value set inside the control flows back to a bound source.
    /// </summary>
    public static readonly BindableProperty PopupSelectedItemProperty = BindableProperty.Create(nameof(PopupSelectedItem),
        typeof(PopupDropDownModel), typeof(PopupDropDownModel),
        null, BindingMode.TwoWay);

    /// <summary>
    /// Two-way, so SetPopupVisibility's changes reach whatever the owner bound to it.
    /// </summary>
    public static readonly BindableProperty IsPopupVisibleVisibleProperty = BindableProperty.Create(nameof(IsPopupVisibleVisible),
      typeof(bool), typeof(PopupDropDown),
      false, BindingMode.TwoWay);

    public static readonly BindableProperty ItemClassIdProperty = BindableProperty.Create(nameof(ItemClassId),
        typeof(string),
        typeof(PopupDropDown), null, BindingMode.Default);

    /// <summary>
    /// Holds the rows of the latest web-service reply whose "1017" entry equals "33"; each reply
    /// replaces it.
    /// </summary>
    private IList<BFDictionary<string, string>> BankSwiftList = new List<BFDictionary<string, string>>();

    public PopupDropDown()
    {
        InitializeComponent();
        // BGColor ends up white whatever its prior value; assigning it runs the setter, which
        // touches ALMain, so this has to follow InitializeComponent, where ALMain is created.
        BGColor = BGColor == Color.FromArgb("#ffffff") ? Color.FromArgb("#ffffff") : Color.FromArgb("#ffffff");
        searchBar.textChanged += SearchBar_textChanged;
    }

    private void SearchBar_textChanged(object sender, TextChangedEventArgs e)
    {
        var searchbar = (SearchBar)sender;
        // Posted to the main thread because the work replaces popUpList.ItemsSource, a UI
        // property.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // Remote search applies only to non-empty text; empty text falls to the local filter,
            // where Contains("") matches every option, so clearing the box shows the whole list
            // again.
            if (IsFromSwiftBic == true && !string.IsNullOrEmpty(searchbar.Text))
            {
                // A changed first character starts a new query: going from "ab" to "xb" refetches,
                // while going from "a" to "ab" filters locally.
                if (!string.IsNullOrEmpty(e.OldTextValue) &&
                    !e.OldTextValue.Substring(0, 1).Equals(e.NewTextValue.Substring(0, 1)))
                {
                    PopupItemsSource.Clear();
                    PopulateSwiftBankBic(sender, e);
                }
                else if (string.IsNullOrEmpty(e.OldTextValue) && !string.IsNullOrEmpty(e.NewTextValue))
                {
                    PopupItemsSource.Clear();
                    PopulateSwiftBankBic(sender, e);
                }
                else
                {
                    // Both sides are upper-cased, so the filter ignores case: "deu" matches
                    // "Deutsche | X".
                    if (PopupItemsSource.Count > 0)
                    {
                        // Only the displayed copy is replaced; PopupItemsSource keeps the full
                        // reply, so deleting characters widens the results again.
                        popUpList.ItemsSource = new ObservableCollection<PopupDropDownModel>(
                            PopupItemsSource.Where(x => x.OptionText.ToUpper().Contains(searchbar.Text.ToUpper())).ToList());
                    }
                }
            }
            else
            {
                if (PopupItemsSource.Count > 0)
                {
                    popUpList.ItemsSource = new ObservableCollection<PopupDropDownModel>(PopupItemsSource
                        .Where(x => x.OptionText.ToUpper().Contains(searchbar.Text.ToUpper())).ToList());
                }
            }
        });
    }

    /// <summary>
    /// Being async void, it returns at the await, so the text handler carries on before the reply
    /// arrives.
    /// </summary>
    public async void PopulateSwiftBankBic(object sender, TextChangedEventArgs e)
    {
        var sb = (SearchBar)sender;
        // Hidden again in NativeMBRetrieveOverseasBankBranchWithBICResult once the reply is
        // handled.
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> dicSendToServer =
            new ObservableCollection<Dictionary<string, string>>();
        // The request is a single dictionary keyed by numeric strings; the country and the typed
        // text are sent upper-cased.
        Dictionary<string, string> dicData = new Dictionary<string, string>();
        dicData.Add("1017", "62");
        dicData.Add("1735", countryName.ToUpper());
        dicData.Add("1315", sb.Text.ToUpper());
        dicSendToServer.Add(dicData);

        // The awaited reply goes straight into the result handler.
        NativeMBRetrieveOverseasBankBranchWithBICResult(
            await AppUtility.WebServiceManager.NativeMBRetrieveOverseasBankBranchWithBICAsync(dicSendToServer));
    }

    public void NativeMBRetrieveOverseasBankBranchWithBICResult(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rsList;
        AppUtility.DrarariaUtilityImpl?.HideLoader();

        // When Utility.CheckForException returns false, nothing is rebuilt and the current list
        // stays as it was.
        if (LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                ObservableCollection<PopupDropDownModel> dataSource = new ObservableCollection<PopupDropDownModel>();
                // Only rows whose "1017" entry equals "33" become options; if there are none,
                // dataSource stays empty and the list is emptied.
                if (parsedResponse.Any(x => x["1017"].Equals("33")))
                {
                    BankSwiftList = parsedResponse.Where(x => x["1017"].Equals("33")).ToList();
                    if (BankSwiftList != null && BankSwiftList.Count > 0)
                    {
                        foreach (BFDictionary<string, string> item in BankSwiftList)
                        {
                            // With "1316" set to "X" and "1315" set to "Y", the row shows as "X |
                            // Y" with OptionValue "Y", and the whole row is kept in SelectedItems.
                            dataSource.Add(new PopupDropDownModel()
                            {
                                OptionText = string.Format("{0} | {1}", item["1316"], item["1315"]),
                                OptionValue = item["1315"],
                                SelectedItems = item
                            });
                        }
                    }
                }

                // The display and the bound source end up as two separate copies of dataSource, so
                // filtering the display never alters the full list that later keystrokes filter
                // from.
                PopupItemsSource.Clear();
                popUpList.ItemsSource = PopupItemsSource;
                popUpList.ItemsSource = new ObservableCollection<PopupDropDownModel>(dataSource);
                PopupItemsSource = new ObservableCollection<PopupDropDownModel>(dataSource);
            });
        }
        // Runs whether or not the check passed, so the loader is hidden either way.
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    public bool IsFromSwiftBic
    {
        get => (bool)GetValue(IsFromSwiftBicProperty);
        set => SetValue(IsFromSwiftBicProperty, value);
    }

    public bool IsSearchPanelVisible
    {
        get => (bool) GetValue(IsSearchPanelVisibleProperty);
        set => SetValue(IsSearchPanelVisibleProperty, value);
    }

    public bool BlurImage
    {
        get => (bool) GetValue(BlurImageProperty);
        set => SetValue(BlurImageProperty, value);
    }

    public Color BGColor
    {
        get => (Color) GetValue(BGColorProperty);
        set
        {
            SetValue(BGColorProperty, value);
            // ALMain's background is made transparent whatever color is set.
            if (BGColor == Color.FromArgb("#0a3b7d"))
            {
                ALMain.BackgroundColor = Colors.Transparent;
            }
            else
            {
                ALMain.BackgroundColor = Colors.Transparent;
            }
        }
    }

    public byte[] ImgBAr
    {
        get => (byte[]) GetValue(ImgBArProperty);
        set => SetValue(ImgBArProperty, value);
    }

    public string PopupHeaderText
    {
        get => (string) GetValue(PopupHeaderTextProperty);
        set => SetValue(PopupHeaderTextProperty, value);
    }

    public string countryName
    {
        get => (string)GetValue(countryNameProperty);
        set => SetValue(countryNameProperty, value);
    }

    public string bankName
    {
        get => (string)GetValue(bankNameProperty);
        set => SetValue(bankNameProperty, value);
    }

    public double PopupHeight
    {
        get => (double) GetValue(PopupHeightProperty);
        set => SetValue(PopupHeightProperty, value);
    }

    public double PopupDynamicHeight
    {
        get => (double)GetValue(PopupDynamicHeightProperty);
        set => SetValue(PopupDynamicHeightProperty, value);
    }

    public ObservableCollection<PopupDropDownModel> PopupItemsSource
    {
        get
        {
            // Reading this property is not free of side effects: each read of a non-empty list
            // recomputes PopupDynamicHeight through AppUtility.GetDropDownHeight, so every
            // keystroke that reads it refreshes the height; a null or empty list keeps the
            // previous height.
            var ls = (ObservableCollection<PopupDropDownModel>)GetValue(PopupItemsSourceProperty);
            if (ls != null && ls.Count > 0)
            {
                this.PopupDynamicHeight = AppUtility.GetDropDownHeight(ls, "POPUP_DROPDOWN"); //Popup Dropdown height
            }
            return ls;
        }
        set
        {
            SetValue(PopupItemsSourceProperty, value);
        }
    } 

    public PopupDropDownModel PopupSelectedItem
    {
        get => (PopupDropDownModel)GetValue(PopupSelectedItemProperty);
        set
        {
            // Setting a selection through this property hides the whole control and then notifies
            // SelectedItemChange; a binding update calls SetValue directly and skips this logic.
            SetValue(PopupSelectedItemProperty, value);

            IsVisible = false;
            if (SelectedItemChange != null)
            {
                SelectedItemChange();
            }
        }
    }

    public bool IsPopupVisibleVisible
    {
        get => (bool)GetValue(IsPopupVisibleVisibleProperty);
        set => SetValue(IsPopupVisibleVisibleProperty, value);
    }

    public string ItemClassId
    {
        get => (string)GetValue(ItemClassIdProperty);
        set
        {
            // Behaves like the PopupSelectedItem setter: it stores the value, hides the control
            // and calls SelectedItemChange.
            SetValue(ItemClassIdProperty, value);

            IsVisible = false;
            if (SelectedItemChange != null)
            {
                SelectedItemChange(); 
            }
        } 
    }

    public PopupDropDownModel PopupItemSelected { get; set; }

    /// <summary>
    /// Closes through SetPopupVisibility, so both visibility flags are reset.
    /// </summary>
    private void BtnCancel_Clicked(object sender, EventArgs e)
    {
        SetPopupVisibility(false);
    }

    /// <summary>
    /// Keeps IsVisible and the two-way IsPopupVisibleVisible in step, so a bound owner sees the
    /// popup as closed.
    /// </summary>
    private void SetPopupVisibility(bool flag)
    {
        IsVisible = flag;
        IsPopupVisibleVisible = flag;
    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        try
        {
            PopupDropDownModel item = null;
            // The tapped row is identified by the label named LabelOptionText inside the sender;
            // that label's BindingContext is the option.
            Element element = (sender as Element);
            Label lb = null;
            if (element != null)
            {
                lb = (element.FindByName("LabelOptionText") as Label);
                if (lb != null)
                {
                    item = lb.BindingContext as PopupDropDownModel;
                }
            }

            if (item == null)
            {
                // A tap on anything without such a label, or whose context is not a
                // PopupDropDownModel, changes nothing.
                return;
            }
            //condition is required to select the same item and trigger change event
            if (popUpList.SelectedItem == null || this.PopupSelectedItem == null || string.IsNullOrEmpty(this.PopupSelectedItem?.OptionValue))
            {
                    // A blank placeholder is set when nothing is selected yet, or when the current
                    // PopupSelectedItem has no OptionValue.
                    popUpList.SelectedItem = new PopupDropDownModel();     
            }
         // For Mode of Transfer
           if (popUpList.ClassId != null && "MODE_OF_TRANSFER".Equals(popUpList.ClassId) &&
               popUpList.SelectedItem != null &&
               item.OptionValue.Equals((popUpList.SelectedItem as PopupDropDownModel).OptionValue))
            {
                // For the MODE_OF_TRANSFER list, tapping the option that is already selected (same
                // OptionValue) first clears the selection, so the assignment below is still a
                // change.
                popUpList.SelectedItem = null;
            }

            // Hides the popup only after the selection is set.
            popUpList.SelectedItem = item;
            SetPopupVisibility(false);
        }
        catch (Exception ex)
        {
            // Exceptions are only written to the console; if one occurs before SetPopupVisibility,
            // the popup stays open.
            Console.WriteLine(ex.ToString());
        }
    }

    private void TapGestureRecognizer_Tapped_1(object sender, TappedEventArgs e)
    {
        // Unlike SetPopupVisibility, this leaves IsPopupVisibleVisible unchanged and hides the
        // control through IsVisible alone.
        this.IsVisible = false;
    }
}
