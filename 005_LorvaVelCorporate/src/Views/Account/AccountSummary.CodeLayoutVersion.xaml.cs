/*
 * Builds the account summary page in code and keeps it in step with a currency picker filled from
 * the static account summary in App. InitializeComponent creates every view and stores it in a
 * field, so the constructor calls it before touching any of them. The constructor then fills the
 * picker and selects its first entry. MauiComboBox_SelectionChanged filters the grouped list by
 * the chosen currency, totals the balances into BottomBalance and redraws a one-bar chart.
 * ApplyQueryAttributes reacts to navigation messages: a "MARKET" message rebuilds the picker, and
 * a selected-account message hands the account to the view model, while the tap handlers open and
 * close the menus and overlays.
 */
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Views;
using LorvaVel.Shared.Contracts;
using LorvaVel.Corporate.Models;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls.Shapes;
using LorvaVel.Corporate.Views.UserControls;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using SkiaSharp;

namespace LorvaVel.Corporate.Views.Account;

public partial class AccountSummary : ContentPage, IQueryAttributable, IMessageTransfer
{
    /// <summary>
    /// Holds the account last delivered by a SelectedAccount message; only ApplyQueryAttributes
    /// sets it.
    /// </summary>
    ModelAccountSummary accountInfo = null;
    /// <summary>
    /// Scratch list used only while the picker source is built; the field is reset to null
    /// afterwards, and the picker keeps its own reference to the list.
    /// </summary>
    List<string> currenciesList = null;
    /// <summary>
    /// The single chart entry, replaced on every currency change.
    /// </summary>
    Microcharts.ChartEntry entry =null;

    /// <summary>
    /// These views start as null and are created and assigned only inside InitializeComponent.
    /// </summary>
    StatusBarBehavior statusBar;
    AbsoluteLayout AbsoluteMainLayout;
    TemplatedView controlTemplate;
    Microcharts.Maui.ChartView AccountPieChart;
    Label BottomBalance;
    Label lblNoAccounts;
    CollectionView AccountSummaryFrame;
    StackLayout blurbackground;
    OptionMenu Menuoption;
    AuthorisationMechanismPopup authorisationMechanism;
    AccountStatementPopup AccountStatementPopUp;
    Border ccBox;
    Image bttnAddNewFavourite;

    public AccountSummary()
    {
        // Has to come first, because BottomBalance and the other view fields are created here.
        InitializeComponent();

        // The picker is not populated yet, so its selected item is normally empty here; the label
        // is rewritten once the selection handler runs.
        BottomBalance.Text = string.Format(BankFlexResx.lbl_amount_label, CurrencyPickerNew.SelectedItem, string.IsNullOrWhiteSpace(BottomBalance.Text) ? "0" : BottomBalance.Text);
        // In all-accounts mode "ALL" is always index 0, so the SelectedIndex = 0 below opens the
        // page on the combined total rather than one currency.
        if (App.isAllAccounts)
        {
            currenciesList = new List<string>();
            currenciesList.Add("ALL");
            // A null summary or account list yields an empty source, so in all-accounts mode the
            // picker then holds only "ALL".
            foreach (var ccyList in App.accountSummaryList?.accounts?.Select(i => i.currencyCode)?.Distinct()?.ToList() ?? new List<string>())
            {
                currenciesList.Add(ccyList);
            }

            CurrencyPickerNew.ItemsSource = currenciesList;
            currenciesList = null;
        }
        else
        {
            // Distinct keeps the first-seen order of currency codes, which decides which currency
            // index 0 picks.
            CurrencyPickerNew.ItemsSource = App.accountSummaryList?.accounts?.Select(i => i.currencyCode)?.Distinct()?.ToList() ?? new List<string>();
        }

        // Setting the index is expected to raise the selection handler, which fills the list,
        // balance and chart.
        CurrencyPickerNew.SelectedIndex = 0;
    }

    /// <summary>
    /// An exception while the view model is built is caught and ignored, so the list keeps whatever
    /// items source it already had.
    /// </summary>
    protected override void OnAppearing()
    {
        try
        {
            AccountSummaryViewModel accountSummaryViewModel = new AccountSummaryViewModel();
            // A fresh view model is built on every appearance, so the list reflects the current
            // static account data each time the page is shown.
            AccountSummaryFrame.ItemsSource = accountSummaryViewModel.groupedListObs;
        }
        catch (Exception ex)
        {
        }
    }

    protected override void OnDisappearing()
    {
        try
        {
            // The handler is detached once the page has left the navigation stack, so native views
            // are released only when the page is closed.
            if (!Navigation.NavigationStack.Contains(this))
                this.Handler?.DisconnectHandler();
        }
        catch (Exception ex)
        {

        }
    }
    /// <summary>
    /// Of the navigation query, only the "Message" entry is read; every other key is ignored.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query != null)
        {
            // Copied so the checks below read a stable snapshot of the navigation query.
            Dictionary<string, object> queryData = new Dictionary<string, object>(query);
            if (queryData != null && queryData.Any() && queryData.ContainsKey("Message"))
            {
                var data = queryData["Message"];
                Message? responseData = data as Message;
                // A "MARKET" message to the account home clears the chosen currency and rebuilds
                // the picker the same way the constructor does.
                if (responseData.ReceiverId.ToString() == BankFlexMessenger.AccountHome && responseData.Data.ToString()!.ToUpper() == "MARKET")
                {
                    // Until the selection handler records a currency again, no currency stays
                    // remembered.
                    App.currencyCodeSelected = null;

                    if (App.isAllAccounts)
                    {
                        currenciesList = new List<string>();
                        currenciesList.Add("ALL");
                        foreach (var ccyList in App.accountSummaryList?.accounts?.Select(i => i.currencyCode)?.Distinct()?.ToList() ?? new List<string>())
                        {
                            currenciesList.Add(ccyList);
                        }

                        CurrencyPickerNew.ItemsSource = currenciesList;
                        currenciesList = null;
                    }
                    else
                    {
                        CurrencyPickerNew.ItemsSource = App.accountSummaryList?.accounts?.Select(i => i.currencyCode)?.Distinct()?.ToList() ?? new List<string>();
                    }
                    CurrencyPickerNew.SelectedIndex = 0;
                }
                else if (responseData.ReceiverId.ToString() == BankFlexMessenger.SelectedAccount)
                {
                    // A non-summary payload leaves accountInfo null and that null is still passed
                    // to the view model.
                    accountInfo = responseData.Data as ModelAccountSummary;
                    AccountSummaryViewModel.SetModelAccountSummary = accountInfo;
                }

            }
        }
    }

    /// <summary>
    /// Clears App.isYourAccount, then swaps the icon menu for the option menu.
    /// </summary>
    private void ImgAddfavbtnTapped(object sender, EventArgs e)
    {
        App.isYourAccount = false;
        iconMenuoption.IsVisible = false;
        Menuoption.IsVisible = true;
    }
    /// <summary>
    /// Wired to the add-button image in InitializeComponent.
    /// </summary>
    public void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // Toggles the icon menu and always closes the option menu, so both are never open at once.
        bool isVisible = iconMenuoption.IsVisible;
        Menuoption.IsVisible = false;
        iconMenuoption.IsVisible = !isVisible;
    }
    private void OuterTapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // A tap outside closes every overlay and the dimming layer together.
        Menuoption.IsVisible = false;
        authorisationMechanism.IsVisible = false;
        AccountStatementPopUp.IsVisible = false;

        blurbackground.IsVisible = false;
    }
    /// <summary>
    /// With all accounts shown, "ALL" lists every non-empty group and totals the amounts after
    /// converting each one to the base currency. Any other code lists only the groups that hold
    /// accounts in that currency and adds their raw amounts without conversion. For example, USD
    /// amounts "100.5" and "" give 100.5 + 0 = 100.5. Any exception is caught and ignored, so the
    /// view keeps its previous state.
    /// </summary>
    void MauiComboBox_SelectionChanged(System.Object sender, LorvaVel.Corporate.UserControls.SelectionChangedEventArgs e)
    {
        try
        {
            // The type check also binds listView; when the field is not a CollectionView, nothing
            // on the page is updated.
            if (AccountSummaryFrame is CollectionView listView)
            {
                if (App.isAllAccounts)
                {
                    var option = CurrencyPickerNew.SelectedItem.ToString();
                    switch (option)
                    {
                        case "ALL":
                            // Groups with no accounts are left out so empty headers are not shown.
                            listView.ItemsSource = App.accountSummaryList?.listAccSummary.Where(i => i.AccountsList.Count > 0);

                            // Blank amounts count as zero; each amount is converted to the base
                            // currency with the commercial rate list before it is summed.
                            var totalAmtAll = App.accountSummaryList?.accounts.Sum(i => (double)LorvaVel.Corporate.Common.Utility.ConvertAmountToBaseCurrency(string.IsNullOrWhiteSpace(i.amount) ? "0" : i.amount, i.currencyCode, LorvaVel.Shared.AppUtility.CommercialExchangeRateList, "CALL_FROM_DASHBOARD"));
                            // SetFormat formats the number first, and the next line wraps it with
                            // the picker's text, so "ALL" appears as the currency name.
                            BottomBalance.Text = AccountHelper.SetFormat(totalAmtAll);
                            BottomBalance.Text = string.Format(BankFlexResx.lbl_amount_label, option, BottomBalance.Text);

                            // The chart takes a float, so very large totals lose precision in the
                            // bar though not in the label.
                            entry = new Microcharts.ChartEntry((float)totalAmtAll)
                            {
                                Label = "Debit",
                                ValueLabel = totalAmtAll.ToString(),
                            };

                            AccountPieChart.Chart = new Microcharts.BarChart() { Entries = new[] { entry }, BackgroundColor = SKColors.Transparent, LabelOrientation = Microcharts.Orientation.Horizontal, IsAnimated = true };
                            break;
                        default:
                            // Accounts are matched by an exact, case-sensitive comparison of the
                            // currency code against the picker text.
                            var selItemList = App.accountSummaryList?.accounts.Where(i => i.currencyCode == option)?.ToList();
                            // A group is shown when it holds at least one account in the chosen
                            // currency.
                            listView.ItemsSource = App.accountSummaryList?.listAccSummary.Where(i => i.AccountsList.Intersect(selItemList).Any());

                            // double.Parse reads each amount with the current culture's number
                            // format.
                            var totalAmt = selItemList.Sum(i => double.Parse(string.IsNullOrWhiteSpace(i.amount) ? "0" : i.amount));
                            BottomBalance.Text = AccountHelper.SetFormat(totalAmt);
                            BottomBalance.Text = string.Format(BankFlexResx.lbl_amount_label, CurrencyPickerNew.SelectedItem, BottomBalance.Text);

                            // Here the value label reuses the full formatted balance text, while
                            // the "ALL" and single-currency branches use the raw number's
                            // ToString.
                            entry = new Microcharts.ChartEntry((float)totalAmt)
                            {
                                Label = "Debit",
                                ValueLabel = BottomBalance.Text,
                            };

                            AccountPieChart.Chart = new Microcharts.BarChart() { Entries = new[] { entry }, BackgroundColor = SKColors.Transparent, LabelOrientation = Microcharts.Orientation.Horizontal, IsAnimated = true };
                            break;
                    }
                }
                else
                {
                    // With all accounts off, the picker holds only real currency codes, so no
                    // "ALL" case exists here.
                    var option = CurrencyPickerNew.SelectedItem.ToString();
                    var selItemList = App.accountSummaryList?.accounts.Where(i => i.currencyCode == option)?.ToList();

                    // Only this branch toggles the empty-state label; the all-accounts branch
                    // leaves its visibility unchanged.
                    if (selItemList.Count > 0)
                    {
                        lblNoAccounts.IsVisible = false;
                        AccountSummaryFrame.IsVisible = true;

                        // Recorded only when the currency has accounts, so an empty currency keeps
                        // the earlier selection.
                        App.currencyCodeSelected = CurrencyPickerNew.SelectedItem.ToString();
                        listView.ItemsSource = App.accountSummaryList?.listAccSummary.Where(i => i.AccountsList.Intersect(selItemList).Any());
                    }
                    else
                    {
                        lblNoAccounts.IsVisible = true;
                        AccountSummaryFrame.IsVisible = false;
                    }


                    // With no matching accounts the sum is 0, so the balance reads zero in that
                    // currency.
                    var totalAmt = selItemList.Sum(i => double.Parse(string.IsNullOrWhiteSpace(i.amount) ? "0" : i.amount));
                    BottomBalance.Text = AccountHelper.SetFormat(totalAmt);
                    BottomBalance.Text = string.Format(BankFlexResx.lbl_amount_label, CurrencyPickerNew.SelectedItem, BottomBalance.Text);

                    entry = new Microcharts.ChartEntry((float)totalAmt)
                    {
                        Label = "Debit",
                        ValueLabel = totalAmt.ToString(),
                    };

                    // This chart sets neither horizontal label orientation nor animation, so both
                    // stay at the chart defaults.
                    AccountPieChart.Chart = new Microcharts.BarChart() { Entries = new[] { entry }, BackgroundColor = SKColors.Transparent };
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Reads an application-level resource by key without throwing when it is missing.
    /// </summary>
    static object GetStaticResource(string key)
    {
        object value = null;
        // Returns null when the key is absent or no application exists, so callers set a null
        // value.
        Application.Current?.Resources.TryGetValue(key, out value);
        return value;
    }

    /// <summary>
    /// Builds the whole view tree in one pass. A root absolute layout carries a tap that closes
    /// every overlay. Inside it, a stack holds the back-button template and a content layout. That
    /// layout holds the curved background, the white summary card with the chart and total, and the
    /// scrollable grouped list. Next come the dimming layer, the option menu, the authorisation
    /// pop-up, the statement pop-up and the add button. Children added later in an absolute layout
    /// draw on top, so the overlays cover the list.
    /// </summary>
    private void InitializeComponent()
    {
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);

        statusBar = new StatusBarBehavior();
        statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, GetStaticResource("lipstick"));
        statusBar.StatusBarStyle = StatusBarStyle.DarkContent;
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout();
        AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        AbsoluteMainLayout.IgnoreSafeArea = true;
        var outerTapGestureRecognizer = new TapGestureRecognizer();
        outerTapGestureRecognizer.Tapped += OuterTapGestureRecognizer_Tapped;
        AbsoluteMainLayout.GestureRecognizers.Add(outerTapGestureRecognizer);

        var mainStack = new StackLayout();
        AbsoluteLayout.SetLayoutBounds(mainStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(mainStack, AbsoluteLayoutFlags.All);
        mainStack.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("lipstick"));

        controlTemplate = new TemplatedView();
        controlTemplate.SetValue(TemplatedView.ControlTemplateProperty, GetStaticResource("JustBack"));
        controlTemplate.VerticalOptions = LayoutOptions.Start;
        mainStack.Children.Add(controlTemplate);

        var contentLayout = new AbsoluteLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        contentLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "bodycolor");
        AbsoluteLayout.SetLayoutBounds(contentLayout, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(contentLayout, AbsoluteLayoutFlags.All);

        var curveBackground = new LorvaVel.Corporate.UserControls.CurveBackground();
        AbsoluteLayout.SetLayoutBounds(curveBackground, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(curveBackground, AbsoluteLayoutFlags.All);
        contentLayout.Children.Add(curveBackground);

        var pageStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };
        AbsoluteLayout.SetLayoutBounds(pageStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(pageStack, AbsoluteLayoutFlags.All);

        var summaryCard = new Border
        {
            Padding = new Thickness(0, 0, 0, 0),
            Margin = new Thickness(10, 10, 10, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            BackgroundColor = Colors.White,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(10) },
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(Colors.Black),
                Offset = new Point(0, 5),
                Radius = 10f,
                Opacity = 0.3f
            }
        };

        var cardStack = new StackLayout
        {
            Padding = new Thickness(0),
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0),
            Spacing = 0
        };

        var summaryGrid = new Grid
        {
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        summaryGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        var chartColumn = new ColumnDefinition();
        chartColumn.SetValue(ColumnDefinition.WidthProperty, GetStaticResource("Size150"));
        summaryGrid.ColumnDefinitions.Add(chartColumn);
        summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        var chartStack = new StackLayout { Spacing = 0 };
        Grid.SetRow(chartStack, 0);
        Grid.SetColumn(chartStack, 0);
        chartStack.SetValue(VisualElement.HeightRequestProperty, GetStaticResource("Size130"));
        chartStack.HorizontalOptions = LayoutOptions.FillAndExpand;
        chartStack.VerticalOptions = LayoutOptions.FillAndExpand;

        AccountPieChart = new Microcharts.Maui.ChartView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(10),
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };
        chartStack.Children.Add(AccountPieChart);
        summaryGrid.Children.Add(chartStack);

        var amountStack = new StackLayout
        {
            Spacing = 0,
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(amountStack, 0);
        Grid.SetColumn(amountStack, 1);

        var totalAmountLabel = new Label
        {
            Text = BankFlexResx.total_amount,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.Start,
            FontFamily = "SourceSansProSemibold"
        };
        totalAmountLabel.SetDynamicResource(Label.FontSizeProperty, "Size16");
        totalAmountLabel.SetDynamicResource(Label.TextColorProperty, "black");
        amountStack.Children.Add(totalAmountLabel);

        BottomBalance = new Label
        {
            HorizontalTextAlignment = TextAlignment.Center,
            CharacterSpacing = 1.2,
            FontFamily = "SourceSansProBold"
        };
        BottomBalance.SetDynamicResource(Label.FontSizeProperty, "Size24");
        BottomBalance.SetDynamicResource(Label.TextColorProperty, "lipstick");
        amountStack.Children.Add(BottomBalance);

        summaryGrid.Children.Add(amountStack);
        cardStack.Children.Add(summaryGrid);
        summaryCard.Content = cardStack;
        pageStack.Children.Add(summaryCard);

        var listScroll = new ScrollView
        {
            BackgroundColor = Colors.Transparent,
            Padding = new Thickness(0),
            Margin = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        var listStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.StartAndExpand,
            BackgroundColor = Colors.Transparent
        };

        lblNoAccounts = new Label
        {
            Text = BankFlexResx.label_no_hidden_accounts,
            TextColor = Colors.Red,
            BackgroundColor = Colors.Transparent,
            Margin = new Thickness(10, 0),
            IsVisible = false,
            VerticalOptions = LayoutOptions.Start
        };
        Grid.SetRow(lblNoAccounts, 0);
        lblNoAccounts.SetDynamicResource(VisualElement.StyleProperty, "CBA/Caption/C1");
        listStack.Children.Add(lblNoAccounts);

        AccountSummaryFrame = new CollectionView
        {
            IsGrouped = true,
            VerticalOptions = LayoutOptions.StartAndExpand,
            SelectionMode = SelectionMode.Single,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        AccountSummaryFrame.SetBinding(SelectableItemsView.SelectedItemProperty, new Binding("AccountSummaryItemSelected", BindingMode.TwoWay));
        AccountSummaryFrame.SetBinding(ItemsView.ItemsSourceProperty, new Binding("groupedListObs", BindingMode.TwoWay));
        AccountSummaryFrame.Margin = new Thickness(0);
        AccountSummaryFrame.GroupHeaderTemplate = new DataTemplate(LoadGroupHeaderTemplate);
        AccountSummaryFrame.ItemTemplate = new DataTemplate(LoadAccountItemTemplate);
        listStack.Children.Add(AccountSummaryFrame);

        var bottomSpacer = new BoxView
        {
            HeightRequest = 40,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };
        listStack.Children.Add(bottomSpacer);

        listScroll.Content = listStack;
        pageStack.Children.Add(listScroll);
        contentLayout.Children.Add(pageStack);

        blurbackground = new StackLayout
        {
            BackgroundColor = Colors.Black,
            Opacity = 0.5,
            IsVisible = false,
            Margin = new Thickness(0, 0, 0, 0)
        };
        AbsoluteLayout.SetLayoutBounds(blurbackground, new Rect(1, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(blurbackground, AbsoluteLayoutFlags.All);
        var blurTapGestureRecognizer = new TapGestureRecognizer();
        blurTapGestureRecognizer.Tapped += blurbackground_Tapped;
        blurbackground.GestureRecognizers.Add(blurTapGestureRecognizer);
        contentLayout.Children.Add(blurbackground);

        Menuoption = new OptionMenu();
        Menuoption.SetValue(OptionMenu.IsMainAccountVisibleProperty, false);
        Menuoption.SetValue(OptionMenu.IsHideOptionVisibleProperty, false);
        Menuoption.SetValue(OptionMenu.IsMuteNotificationOptionVisibleProperty, false);
        Menuoption.SetValue(OptionMenu.IsAccountQRProperty, false);
        Menuoption.IsVisible = false;
        AbsoluteLayout.SetLayoutBounds(Menuoption, new Rect(0.5, 0.5, 1, 1));
        AbsoluteLayout.SetLayoutFlags(Menuoption, AbsoluteLayoutFlags.All);
        Menuoption.HorizontalOptions = LayoutOptions.Center;
        Menuoption.VerticalOptions = LayoutOptions.Center;
        contentLayout.Children.Add(Menuoption);

        authorisationMechanism = new AuthorisationMechanismPopup();
        AbsoluteLayout.SetLayoutBounds(authorisationMechanism, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(authorisationMechanism, AbsoluteLayoutFlags.All);
        authorisationMechanism.IsVisible = false;
        contentLayout.Children.Add(authorisationMechanism);

        AccountStatementPopUp = new AccountStatementPopup();
        AbsoluteLayout.SetLayoutBounds(AccountStatementPopUp, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(AccountStatementPopUp, AbsoluteLayoutFlags.All);
        contentLayout.Children.Add(AccountStatementPopUp);

        var addButtonGrid = new Grid
        {
            BackgroundColor = Colors.Transparent,
            IsVisible = false
        };
        AbsoluteLayout.SetLayoutBounds(addButtonGrid, new Rect(0.98, 0.98, 64, 64));
        AbsoluteLayout.SetLayoutFlags(addButtonGrid, AbsoluteLayoutFlags.PositionProportional);

        ccBox = new Border
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(0),
            BackgroundColor = Color.FromArgb("#E71E62"),
            HeightRequest = 50,
            WidthRequest = 50,
            StrokeShape = new RoundRectangle
            {
                CornerRadius = new CornerRadius(25),
                BackgroundColor = Colors.White
            }
        };

        bttnAddNewFavourite = new Image();
        bttnAddNewFavourite.SetDynamicResource(VisualElement.StyleProperty, "ImageIconAdd");
        bttnAddNewFavourite.Rotation = 45;
        bttnAddNewFavourite.HeightRequest = 12;
        bttnAddNewFavourite.WidthRequest = 12;
        bttnAddNewFavourite.HorizontalOptions = LayoutOptions.Center;
        bttnAddNewFavourite.VerticalOptions = LayoutOptions.Center;
        bttnAddNewFavourite.Source = new FontImageSource
        {
            Glyph = "f",
            Color = Colors.White,
            FontFamily = "LanvaTix"
        };
        var addTapGestureRecognizer = new TapGestureRecognizer();
        addTapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
        bttnAddNewFavourite.GestureRecognizers.Add(addTapGestureRecognizer);

        ccBox.Content = bttnAddNewFavourite;
        addButtonGrid.Children.Add(ccBox);
        contentLayout.Children.Add(addButtonGrid);

        mainStack.Children.Add(contentLayout);
        AbsoluteMainLayout.Children.Add(mainStack);
        Content = AbsoluteMainLayout;
    }
}
