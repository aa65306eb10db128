using LorvaVel.Corporate.ViewModel.FixedDepositSavings;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Layouts;

namespace LorvaVel.Corporate.Views.FixedDepositSavings;

public partial class FDSavingsNew : ContentPage, IQueryAttributable
{
    #region Private variables.

    //Selected Page Count
    private int _selectedPageCount = 1;

    //Status bar behavior.
    private StatusBarBehavior statusBar;

    //Main layout of the page.
    private AbsoluteLayout AbsoluteMainLayout;

    //Deposit from account drop down.
    private EntryAccountDropDown ddlDepositfrom;

    //Currency drop down.
    private EntryItemDropdown ddlTransferCurrency;

    //Amount entry.
    private EntryItemAmount AmountEntry;

    //Promo code entry.
    private EntryItemText PromoCode;

    //Continue button.
    private Button nextbtn;

    //Currency popup.
    private PopupDropDown CurrencyPopup;

    //Deposit from account popup.
    private PopUpAccountDropDown DepositPopUp;

    //Deposit term popup.
    private PopupDropDown DepositTermPopUp;

    //Maturity option popup.
    private PopupDropDown MaturityPopUp;

    //Authorisation mechanism popup.
    private AuthorisationMechanismPopup authorisationMechanism;

    //Alert popup.
    private AlertPopUp AlertPopUpCtrl;
    #endregion

    #region Layout

    /// <summary>
    /// Builds the page layout.
    /// </summary>
    private void InitializeComponent()
    {
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);

        var nameScope = Microsoft.Maui.Controls.Internals.NameScope.GetNameScope(this) ?? new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, nameScope);

        //Status bar.
        statusBar = new StatusBarBehavior();
        nameScope.RegisterName("statusBar", statusBar);
        statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, GetStaticResource("lipstick"));
        statusBar.SetValue(StatusBarBehavior.StatusBarStyleProperty, StatusBarStyle.DarkContent);
        Behaviors.Add(statusBar);

        //Main layout.
        AbsoluteMainLayout = Named(nameScope, "AbsoluteMainLayout", new AbsoluteLayout());
        AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        AbsoluteMainLayout.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("white"));
        var mainTapGesture = new TapGestureRecognizer();
        mainTapGesture.Tapped += TapGestureRecognizer_Tapped;
        AbsoluteMainLayout.GestureRecognizers.Add(mainTapGesture);

        //Header background.
        var bgDarkTheme = new LorvaVel.Corporate.UserControls.BgDarkTheme();
        AbsoluteLayout.SetLayoutBounds(bgDarkTheme, new Rect(0, 0, 1, 0.1));
        AbsoluteLayout.SetLayoutFlags(bgDarkTheme, AbsoluteLayoutFlags.All);
        bgDarkTheme.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);
        bgDarkTheme.SetValue(View.MarginProperty, new Thickness(0, -2, 0, 0));
        AbsoluteMainLayout.Children.Add(bgDarkTheme);

        //Page content.
        var contentStack = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0)
        };
        SetFullScreenBounds(contentStack);

        var themeView = new TemplatedView();
        themeView.SetValue(TemplatedView.ControlTemplateProperty, GetStaticResource("PostLogonDefaultTheme"));
        contentStack.Children.Add(themeView);

        var scrollView = new ScrollView
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };

        var formContainer = new StackLayout();
        formContainer.SetDynamicResource(VisualElement.StyleProperty, "AbsoluteLayout_StackLayout");
        formContainer.SetValue(View.MarginProperty, (Thickness)GetStaticResource("TL14T21R14"));

        var formStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Spacing = 0
        };

        //Deposit from account.
        ddlDepositfrom = Named(nameScope, "ddlDepositfrom", new EntryAccountDropDown());
        ddlDepositfrom.SetValue(EntryAccountDropDown.LabelTextProperty, DraraRiaResx.label_deposit_from_colon);
        ddlDepositfrom.SetBinding(EntryAccountDropDown.CurrencyTextProperty, "TransferCurrency.Value");
        ddlDepositfrom.SetBinding(EntryAccountDropDown.InputTextProperty, "DepositFrom.Value");
        ddlDepositfrom.SetBinding(EntryAccountDropDown.InputIsNotValidProperty, "DepositFrom.IsNotValid");
        ddlDepositfrom.SetBinding(EntryAccountDropDown.ValidationMessgeToShowProperty, "DepositFrom.IsNotValid");
        ddlDepositfrom.SetBinding(EntryAccountDropDown.ErrorMessgeToShowProperty, "DepositFrom.ValidationMessage");
        ddlDepositfrom.SetValue(View.MarginProperty, (Thickness)GetStaticResource("TB10"));
        ddlDepositfrom.GestureRecognizers.Add(CreateEntryTapGesture("ddlDepositfrom"));
        formStack.Children.Add(ddlDepositfrom);

        //Currency.
        ddlTransferCurrency = Named(nameScope, "ddlTransferCurrency", new EntryItemDropdown());
        ddlTransferCurrency.SetValue(EntryItemDropdown.LabelTextProperty, DraraRiaResx.label_currency_colon);
        ddlTransferCurrency.SetBinding(EntryItemDropdown.InputTextProperty, "PaymentCurrency.Value");
        ddlTransferCurrency.SetBinding(EntryItemDropdown.InputIsNotValidProperty, "PaymentCurrency.IsNotValid");
        ddlTransferCurrency.SetBinding(EntryItemDropdown.ValidationMessgeToShowProperty, "PaymentCurrency.IsNotValid");
        ddlTransferCurrency.SetBinding(EntryItemDropdown.ErrorMessgeToShowProperty, "PaymentCurrency.ValidationMessage");
        ddlTransferCurrency.SetValue(View.MarginProperty, (Thickness)GetStaticResource("TB10"));
        ddlTransferCurrency.GestureRecognizers.Add(CreateEntryTapGesture("ddlTransferCurrency"));
        formStack.Children.Add(ddlTransferCurrency);

        //Amount.
        AmountEntry = Named(nameScope, "AmountEntry", new EntryItemAmount());
        AmountEntry.SetValue(EntryItemAmount.LabelTextProperty, DraraRiaResx.label_amount);
        AmountEntry.SetValue(EntryItemAmount.PlaceHolderTextProperty, DraraRiaResx.label_amount);
        AmountEntry.SetBinding(EntryItemAmount.InputTextProperty, "Amount.Value");
        AmountEntry.SetBinding(EntryItemAmount.InputIsNotValidProperty, "Amount.IsNotValid");
        AmountEntry.SetBinding(EntryItemAmount.ValidationMessgeToShowProperty, "Amount.IsNotValid");
        AmountEntry.SetBinding(EntryItemAmount.ErrorMessgeToShowProperty, new Binding("Amount.ValidationMessage", BindingMode.TwoWay));
        AmountEntry.SetValue(View.MarginProperty, (Thickness)GetStaticResource("TB10"));
        AmountEntry.SetBinding(EntryItemAmount.SourceAccountCurrencyProperty, "SourceAccountCurrency");
        AmountEntry.SetBinding(EntryItemAmount.CurrencySymbolToShowProperty, "CurrencySymbolToShow");
        AmountEntry.SetValue(EntryItemAmount.InputKeyboardProperty, "Numeric");
        AmountEntry.GestureRecognizers.Add(CreateEntryTapGesture("AmountEntry"));
        formStack.Children.Add(AmountEntry);

        //Promo code.
        PromoCode = Named(nameScope, "PromoCode", new EntryItemText());
        PromoCode.SetValue(EntryItemText.LabelTextProperty, DraraRiaResx.label_promo_code);
        PromoCode.SetValue(EntryItemText.PlaceHolderTextProperty, DraraRiaResx.label_promo_code);
        PromoCode.SetBinding(EntryItemText.InputTextProperty, "PromoCode.Value");
        PromoCode.SetBinding(EntryItemText.InputIsNotValidProperty, "PromoCode.IsNotValid");
        PromoCode.SetBinding(EntryItemText.ValidationMessgeToShowProperty, "PromoCode.IsNotValid");
        PromoCode.SetBinding(EntryItemText.ErrorMessgeToShowProperty, "PromoCode.ValidationMessage");
        PromoCode.SetValue(View.MarginProperty, (Thickness)GetStaticResource("TB10"));
        PromoCode.SetValue(EntryItemText.InputMaxcharProperty, "15");
        PromoCode.GestureRecognizers.Add(CreateEntryTapGesture("PromoCode"));
        formStack.Children.Add(PromoCode);

        formContainer.Children.Add(formStack);
        scrollView.Content = formContainer;
        contentStack.Children.Add(scrollView);

        //Continue button.
        nextbtn = Named(nameScope, "nextbtn", new Button());
        nextbtn.SetValue(Button.TextProperty, DraraRiaResx.button_continue);
        nextbtn.SetDynamicResource(VisualElement.StyleProperty, "button_style");
        nextbtn.SetBinding(VisualElement.BackgroundColorProperty, "ButtonColor");
        nextbtn.SetBinding(Button.TextColorProperty, "ButtonTextColor");
        nextbtn.SetValue(View.VerticalOptionsProperty, LayoutOptions.End);
        AbsoluteLayout.SetLayoutBounds(nextbtn, new Rect(0, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(nextbtn, AbsoluteLayoutFlags.All);
        nextbtn.Clicked += nextbtn_Clicked;
        nextbtn.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsInputTransparent", converter: (IValueConverter)GetStaticResource("negateBooleanConverter")));
        nextbtn.SetBinding(VisualElement.InputTransparentProperty, "IsInputTransparent");
        contentStack.Children.Add(nextbtn);

        AbsoluteMainLayout.Children.Add(contentStack);

        //Currency popup.
        CurrencyPopup = Named(nameScope, "CurrencyPopup", new PopupDropDown());
        CurrencyPopup.SetValue(PopupDropDown.PopupHeaderTextProperty, DraraRiaResx.label_currency);
        CurrencyPopup.SetBinding(PopupDropDown.PopupItemsSourceProperty, new Binding("PaymentCurrencyItemsSource", BindingMode.TwoWay));
        CurrencyPopup.SetBinding(PopupDropDown.PopupSelectedItemProperty, new Binding("CurrencyItemSelected", BindingMode.TwoWay));
        CurrencyPopup.SetBinding(PopupDropDown.IsPopupVisibleVisibleProperty, new Binding("IsPopUpDropDownOpen", BindingMode.TwoWay));
        CurrencyPopup.SetBinding(PopupDropDown.PopupHeightProperty, new Binding("CurrenyDropdownHeight", BindingMode.TwoWay));
        SetFullScreenBounds(CurrencyPopup);
        CurrencyPopup.SetValue(PopupDropDown.BlurImageProperty, true);
        AbsoluteMainLayout.Children.Add(CurrencyPopup);

        //Deposit from account popup.
        DepositPopUp = Named(nameScope, "DepositPopUp", new PopUpAccountDropDown());
        DepositPopUp.SetValue(PopUpAccountDropDown.PopupHeaderTextProperty, DraraRiaResx.label_deposit_from);
        DepositPopUp.SetBinding(PopUpAccountDropDown.PopupItemsSourceProperty, new Binding("DepositItemsSource", BindingMode.TwoWay));
        DepositPopUp.SetBinding(PopUpAccountDropDown.PopupSelectedItemProperty, new Binding("DepositFromItemSelected", BindingMode.TwoWay));
        DepositPopUp.SetBinding(PopUpAccountDropDown.IsPopupVisibleVisibleProperty, new Binding("IsPopUpDropDownOpen", BindingMode.TwoWay));
        DepositPopUp.SetValue(PopUpAccountDropDown.PopupHeightProperty, (double)GetStaticResource("PopupHeight_MD"));
        SetFullScreenBounds(DepositPopUp);
        DepositPopUp.SetValue(PopUpAccountDropDown.BlurImageProperty, true);
        AbsoluteMainLayout.Children.Add(DepositPopUp);

        //Deposit term popup.
        DepositTermPopUp = Named(nameScope, "DepositTermPopUp", new PopupDropDown());
        DepositTermPopUp.SetValue(PopupDropDown.PopupHeaderTextProperty, DraraRiaResx.label_deposit_term);
        DepositTermPopUp.SetBinding(PopupDropDown.PopupItemsSourceProperty, new Binding("DepositTermItemsSource", BindingMode.TwoWay));
        DepositTermPopUp.SetBinding(PopupDropDown.PopupSelectedItemProperty, new Binding("DepositTermItemSelected", BindingMode.TwoWay));
        DepositTermPopUp.SetBinding(PopupDropDown.IsPopupVisibleVisibleProperty, new Binding("IsDepositPopUpOpen", BindingMode.TwoWay));
        DepositTermPopUp.SetValue(PopupDropDown.PopupHeightProperty, (double)GetStaticResource("PopupHeight_MD"));
        SetFullScreenBounds(DepositTermPopUp);
        DepositTermPopUp.SetValue(PopupDropDown.BlurImageProperty, true);
        AbsoluteMainLayout.Children.Add(DepositTermPopUp);

        //Maturity option popup.
        MaturityPopUp = Named(nameScope, "MaturityPopUp", new PopupDropDown());
        MaturityPopUp.SetValue(PopupDropDown.PopupHeaderTextProperty, DraraRiaResx.label_maturity_option);
        MaturityPopUp.SetBinding(PopupDropDown.PopupItemsSourceProperty, new Binding("MaturityItemsSource", BindingMode.TwoWay));
        MaturityPopUp.SetBinding(PopupDropDown.PopupSelectedItemProperty, new Binding("MaturityItemSelected", BindingMode.TwoWay));
        MaturityPopUp.SetBinding(PopupDropDown.IsPopupVisibleVisibleProperty, new Binding("IsMaturityPopUpOpen", BindingMode.TwoWay));
        MaturityPopUp.SetValue(PopupDropDown.PopupHeightProperty, (double)GetStaticResource("PopupHeight_MD"));
        SetFullScreenBounds(MaturityPopUp);
        MaturityPopUp.SetValue(PopupDropDown.BlurImageProperty, true);
        MaturityPopUp.SetValue(PopupDropDown.BGColorProperty, GetStaticResource("lipstick"));
        AbsoluteMainLayout.Children.Add(MaturityPopUp);

        //Authorisation mechanism popup.
        authorisationMechanism = Named(nameScope, "authorisationMechanism", new AuthorisationMechanismPopup());
        SetFullScreenBounds(authorisationMechanism);
        authorisationMechanism.SetValue(VisualElement.IsVisibleProperty, false);
        AbsoluteMainLayout.Children.Add(authorisationMechanism);

        //Alert popup.
        AlertPopUpCtrl = Named(nameScope, "AlertPopUpCtrl", new AlertPopUp());
        AlertPopUpCtrl.SetValue(AlertPopUp.PopupHeaderTextProperty, DraraRiaResx.label_Unsuccessful);
        AlertPopUpCtrl.SetValue(AlertPopUp.PopupButtonTextProperty, DraraRiaResx.label_done);
        SetFullScreenBounds(AlertPopUpCtrl);
        AlertPopUpCtrl.SetValue(VisualElement.IsVisibleProperty, false);
        AbsoluteMainLayout.Children.Add(AlertPopUpCtrl);

        Content = AbsoluteMainLayout;
    }

    /// <summary>
    /// Registers the element under the given name.
    /// </summary>
    /// <param name="nameScope">Name scope of the page.</param>
    /// <param name="name">Name of the element.</param>
    /// <param name="element">The element.</param>
    /// <returns>The registered element.</returns>
    private static T Named<T>(Microsoft.Maui.Controls.Internals.INameScope nameScope, string name, T element) where T : Element
    {
        nameScope.RegisterName(name, element);
        // An explicit StyleId set before registration is kept; only an unset one takes the
        // registered name.
        if (element.StyleId == null)
        {
            element.StyleId = name;
        }
        return element;
    }

    /// <summary>
    /// Stretches the view over the whole absolute layout.
    /// </summary>
    /// <param name="view">The view.</param>
    private static void SetFullScreenBounds(BindableObject view)
    {
        // Proportional bounds of 0,0,1,1 make the view cover the whole layout at any screen size,
        // which lets the pop-ups overlay the form.
        AbsoluteLayout.SetLayoutBounds(view, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
    }

    /// <summary>
    /// Creates the tap gesture bound to the entry tapped command.
    /// </summary>
    /// <param name="commandParameter">Name of the tapped entry.</param>
    /// <returns>The tap gesture.</returns>
    private static TapGestureRecognizer CreateEntryTapGesture(string commandParameter)
    {
        // The entry name is passed as the parameter so the single shared EntryTappedCommand can
        // tell which field was tapped.
        var tapGesture = new TapGestureRecognizer { CommandParameter = commandParameter };
        // Bound by path, so it resolves against the page's BindingContext once that is set;
        // without a matching command the tap does nothing.
        tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "EntryTappedCommand");
        return tapGesture;
    }

    /// <summary>
    /// Looks up a resource in the page and application resources.
    /// </summary>
    /// <param name="key">Resource key.</param>
    /// <returns>The resource value, or null if not found.</returns>
    private object GetStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        // Page resources win over application resources for the same key; a missing key yields
        // null, which the casts in the layout code turn into an exception or a null value.
        return Application.Current != null && Application.Current.Resources.TryGetValue(key, out value) ? value : null;
    }
    #endregion

    // OnDisappearing repeats FDSavingsNew.xaml.cs's (and resets the form through a ResetPageWithCurrency no
    // file holds); ApplyQueryAttributes is another design's (tab index, SelectedAccountModel, InitialLoad,
    // none in the tree): FDSavingsNew.Form.cs reads what PushOpenSavingAccount hands on.
#if FDSAVINGSNEW_OTHER_DESIGN
    #region Page Related

    /// <summary>
    /// Overrided method for On disappearing.
    /// </summary>
    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Clears the form every time the page is hidden, so values typed before navigating away
        // (including to a pop-up page) are not kept on return.
        ResetPageWithCurrency(); //Reset the page withe default currency.
    }
    #endregion

    #region ApplyQueryAttributes methode

    /// <summary>
    /// Method for applying query attributes.
    /// </summary>
    /// <param name="query">Dictionary of string and object.</param>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Check and set selected tab index.
        bool isSelectedTabIndex = query.ContainsKey(DraraRiaResx.queryname_selected_tabindex);

        //Get the selected tab index from dictionary.
        if(isSelectedTabIndex)
        {
            // The value is unboxed straight to int, so a caller passing any other type (a string,
            // a long) throws InvalidCastException here.
            _selectedPageCount = (int)query[DraraRiaResx.queryname_selected_tabindex]; //Set the selected count.
        }

        //Check the query contains fixed deposit id.
        bool isFDAccount = query.ContainsKey(DraraRiaResx.queryname_fd_account);

        //Set the selected deposit account.
        if (isFDAccount)
        {
            //Get the selected account model.
            SelectedAccountModel account = (SelectedAccountModel)query[DraraRiaResx.queryname_fd_account];

            //Set default/selected deposit account.
            if (BindingContext is FDSavingsNewViewModel _vm)
            {
                // Stored before the currency check so the account model is kept even when the
                // reset below clears the form.
                _vm.DepositTermAccountModel = account; //Keep the selected account model.

                //Check the selected deposit account has different currency.
                if(!string.IsNullOrWhiteSpace(account.Currency) && (_vm.PaymentCurrency == null || (!_vm.PaymentCurrency.Value?.Equals(account.Currency) ?? false)))
                {
                    //Reset the page, selected payment currency is different from account's currency.
                    ResetPageWithCurrency();
                }
                
                // Runs after the optional reset so the chosen account is applied on top of the
                // cleared form instead of being wiped by it.
                _vm.DepositTermPopupAccountSelected(account);
            }
        }

        // Check and set selected deposit amount.
        bool isSelectedAmount = query.ContainsKey(DraraRiaResx.queryname_SELECTED_AMOUNT);

        //Get the selected deposit amount from dictionary.
        if (isSelectedAmount)
        {
            var selectedAmount = (string)query[DraraRiaResx.queryname_SELECTED_AMOUNT]; //Get the selected deposit amount.
            // The form is cleared before the preset amount is applied, so any earlier account,
            // currency or entered values are dropped; the amount must be passed as a string or the
            // cast above throws.
            ResetPageWithCurrency(); //Reset the page.
            InitialLoad(false, selectedAmount); //Set the default amount.
        }
    }

    #endregion
#endif
}
