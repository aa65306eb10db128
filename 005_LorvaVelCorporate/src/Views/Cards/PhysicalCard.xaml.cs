/*
 * Shows a carousel of three card faces (physical, virtual and a blank "create" card) with a sample
 * transaction list under each of the first two. The constructor sets the item templates and binds
 * the injected view model. Each query-based navigation to the page calls ApplyQueryAttributes,
 * which resets the status bar and rebuilds all sample data through InitializeUIElement. Swiping
 * the carousel raises PositionChanged, which switches the visible detail stack and updates the
 * view model's card flags. Tapping a label opens the settings page and passes it the same view
 * model.
 */
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Cards;

namespace LorvaVel.Corporate.Views.Cards;

public partial class PhysicalCard : ContentPage, IQueryAttributable
{

    private PhysicalCardsViewModel vm;

    /// <summary>
    /// Rows for the physical card's list; replaced with a new list each time InitializeUIElement
    /// runs.
    /// </summary>
    List<Transactions> trans;


    int posit=0;


    public PhysicalCard(PhysicalCardsViewModel _vm)
    {

        InitializeComponent();
        // The cards and the transaction rows, drawn by the templates of .CardTemplate and .TransactionTemplate.
        CardCarousel.ItemTemplate = new DataTemplate(new CardTemplate().LoadDataTemplate);
        // The template instance is shared by both lists, but the lambda runs once per realized
        // row, so each row gets its own view from CreateTransactionCell.
        listOfTransactions.ItemTemplate = listOfVirtualTransactions.ItemTemplate = new DataTemplate(() => CreateTransactionCell().View);
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        BindingContext = vm;
    }




    /// <summary>
    /// The query's contents are never read, so every arrival resets the page to the physical card
    /// with fresh sample data.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {

        RestoreOriginalStatusBarColor();
        InitializeUIElement();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // The flag lives on the view model, so the loader is hidden here only on the first
        // navigation for a given view model instance.
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // The cast throws if the "lipstick" entry is missing or is not a Color; the empty
            // catch then leaves the current status bar color as it is.
            statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];

        }
        catch
        {
        }
    }

    public void InitializeUIElement()
    {
        trans = new List<Transactions>()
        {
            new Transactions{ type = BankFlexResx.label_atm_withdrawal_CC, date = "Jan 03, 2020. 10:02:38", amount = "-25.00", currency = "USD" },
        new Transactions{ type = BankFlexResx.label_atm_withdrawal_CC, date = "Jan 03, 2020. 10:02:38", amount = "-25.00", currency = "USD" },
        new Transactions{ type = "Internet Banking", date = "Jan 03, 2020. 10:02:38", amount = "-25.00", currency = "USD" },
        new Transactions{ type = "Bhim UPI", date = "Jan 03, 2020. 10:02:38", amount = "-25.00", currency = "USD" },
        new Transactions{ type = BankFlexResx.label_atm_withdrawal_CC, date = "Jan 03, 2020. 10:02:38", amount = "-25.00", currency = "USD" },
    };

        // Fills the carousel before the transaction lists are assigned.
        fillCrousel();

        listOfTransactions.ItemsSource = trans;
        listOfVirtualTransactions.ItemsSource = new List<Transactions>()
        {
            new Transactions{ type = BankFlexResx.label_online_Purchase, date = "Jan 03, 2020. 10:02:38", amount = "-15.00", currency = "USD" },
            new Transactions{ type = BankFlexResx.label_online_Purchase, date = "Jan 03, 2020. 10:02:38", amount = "-15.00", currency = "USD" },
            new Transactions{ type = BankFlexResx.label_online_Purchase, date = "Jan 03, 2020. 10:02:38", amount = "-15.00", currency = "USD" },
            new Transactions{ type = BankFlexResx.label_online_Purchase, date = "Jan 03, 2020. 10:02:38", amount = "-15.00", currency = "USD" },
            new Transactions{ type = BankFlexResx.label_online_Purchase, date = "Jan 03, 2020. 10:02:38", amount = "-15.00", currency = "USD" }
        };

        // Matches carousel position 0, the physical card, which is shown first.
        stackPhysicalCard.IsVisible = true;
        stackVirtualCardDetails.IsVisible = false;
        vm.isPhysicalCard = true;

        vm.DailyLimitPhysicalCard = "1,000";
        vm.DailyLimit = "5,000";

        // The view model calls this delegate for back navigation, so the page pops itself off the
        // navigation stack.
        vm.NavigationAction = ProcessBackNavigation;

        AppUtility.BankflexUtilityImpl?.HideLoader();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    void ProcessBackNavigation()
    {
        Navigation.PopAsync();
    }

    /// <summary>
    /// These are parallel arrays: index i of every array describes card i. For example, index 1
    /// gives "virtual_card", a number ending in 000 and a visible CVV frame. Every array needs at
    /// least as many entries as img, because the loop is bounded by img.
    /// </summary>
    ImageSource[] img = { "physical_card", "virtual_card", "blank_card" };
    string[] cardNumber = { "**** **** **** *023", "**** **** **** *000", "" };
    ImageSource[] imglogo = { "bank_logo_t", "bank_logo_t", "" };
    string[] cardHolder = { BankFlexResx.label_card_holder_CAPS, BankFlexResx.label_card_holder_CAPS, "" };
    string[] cardHolderName = { "Alex Sample", "Alex Sample", "" };
    string[] valid = { BankFlexResx.label_valid, BankFlexResx.label_valid, "" };
    string[] expDate = { "13/23", "13/23", "" };
    string[] showCvvs = { BankFlexResx.label_show_CVV, BankFlexResx.label_show_CVV, "" };
    bool[] showCvvFrame = { false, true, false };
    bool[] showDebit = { true, true, false };
    bool[] showBtn = { false, false, true };

    void fillCrousel()
    {
        List<CardCarousel> info = new List<CardCarousel>();

        // Runs for i = 0, 1 and 2. A shorter companion array would throw IndexOutOfRangeException.
        for (int i = img.GetLowerBound(0); i <= img.GetUpperBound(0); i++)
        {
            CardCarousel temp = new CardCarousel();

            temp.ImgSource = img[i];
            temp.ImgLogo = imglogo[i];
            temp.CardNumber = cardNumber[i];
            temp.ExpDate = expDate[i];
            temp.Valid = valid[i];
            temp.CardHolder = cardHolder[i];
            temp.CardHolderName = cardHolderName[i];
            temp.Subtext = showCvvs[i];
            temp.showcvvFrame = showCvvFrame[i];
            temp.ShowDebit = showDebit[i];
            temp.ShowCreateButton = showBtn[i];

            info.Add(temp);
        }

        CardCarousel.PositionChanged += CardCarousel_PositionChanged;
        CardCarousel.ItemsSource = info;
    }

    async void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
    {
        var label = (Label)sender;

        // The debouncer is keyed by the tapped label's Id, so repeated taps on one label are
        // throttled. Navigation happens only when ShouldBounce returns true.
        string id = label.Id.ToString();

        if(EventDebouncer.ShouldBounce(id))
        {
            // The card-kind flag is sent under the key "202".
            var parameters = new Dictionary<string, object>() { { "202", vm.isPhysicalCard } };
            // ...and the view model that holds the cards' settings.
            parameters["viewmodel"] = vm;

            AppUtility.BankflexUtilityImpl?.NavigateToAsync("PhysicalCardSettings", parameters);
        }
    }

    private void CardCarousel_Scrolled(object sender, ItemsViewScrolledEventArgs e)
    {
    }

    void CardCarousel_PositionChanged(object sender, PositionChangedEventArgs e)
    {
        // Position 0 is the physical card and position 1 is the virtual card. Position 2 is the
        // blank card, which hides both stacks. It leaves IsShowCvv and isPhysicalCard unchanged,
        // so they keep the values of the previously shown card.
        if (e.CurrentPosition == 0)
        {
            vm.IsShowCvv = false;
            vm.isPhysicalCard = true;
            stackPhysicalCard.IsVisible = true;
            stackVirtualCardDetails.IsVisible = false;
        }
        else if (e.CurrentPosition == 1)
        {
            vm.IsShowCvv = true;
         
            vm.isPhysicalCard = false;
            stackPhysicalCard.IsVisible = false;
            stackVirtualCardDetails.IsVisible = true;
        }
        else if (e.CurrentPosition == 2)
        {stackPhysicalCard.IsVisible = stackVirtualCardDetails.IsVisible= false;

        }
    }
}
