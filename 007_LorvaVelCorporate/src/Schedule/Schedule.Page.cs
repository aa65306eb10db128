/*
 * Lists recurring payment instructions from a bank response delivered through navigation and
 * handles the taps on the list and its cards. ApplyQueryAttributes stores the response in the view
 * model and keeps only the instruction rows; ShowInstructions turns those into cards, or into the
 * bank's empty-list message when there are none. The three-dots tap and the dimmed background
 * share the blurbackground and Menuoption visibility. RegisterNames attaches a name scope so the
 * view model can find the filter controls with FindByName.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.ViewModel.Schedule;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Schedule;

/// <summary>
/// The scheduled (recurring) payments list: the constructor, the query (key "2", the bank's answer to
/// GetRecurringPaymentsForMaintenance, from PushOpenScheduleList) and the handlers that
/// Schedule.xaml.cs's InitializeComponent and Schedule.CardTemplate's card template wire; neither piece has them.
/// </summary>
public partial class Schedule
{
    public Schedule(ScheduleViewModel viewModel)
    {
        InitializeComponent();
        // The field is assigned here because every handler below reaches the view model through
        // it, not through BindingContext.
        scheduleInstructionViewModel = viewModel;
        viewModel.RemoveSafeAreaInset(this);
        viewModel.ContentPage = this;
        BindingContext = viewModel;
    }

    /// <summary>The names the view model looks the filters up by (FindByName), as XAML's x:Name would register them.</summary>
    private void RegisterNames()
    {
        // A new scope replaces any scope already on the page, so FindByName on this page resolves
        // only the five names registered in the loop.
        Microsoft.Maui.Controls.Internals.INameScope scope = new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, scope);
        foreach (var (name, element) in new (string, object)[] { ("ddlPaymentType", ddlPaymentType), ("ddlAllStatus", ddlAllStatus),
                     ("PopupPaymentType", PopupPaymentType), ("PopupAllStatus", PopupAllStatus), ("authorisationMechanism", authorisationMechanism) })
            scope.RegisterName(name, element);
    }

    /// <summary>
    /// Nothing in the view model changes unless key "2" holds a list of this type, but the loader
    /// is hidden in every case.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue("2", out var value) && value is IList<BFDictionary<string, string>> response)
        {
            // The whole response is kept because ShowInstructions later looks in it for the row
            // that carries the empty-list message.
            scheduleInstructionViewModel.ParsedResponse = response;
            // Only rows whose "1017" is "22" become instructions; the rest stay in ParsedResponse.
            scheduleInstructionViewModel.AllScheduleInstructionsBundle = response.Where(r => "22".Equals(r["1017"])).ToList();
            ShowInstructions();
        }
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }

    /// <summary>Shows the kept instructions; with none, the bank's message ("no instructions", row 39).</summary>
    private void ShowInstructions()
    {
        var vm = scheduleInstructionViewModel;
        // Each call builds a new collection from the whole kept bundle, replacing the previous
        // one. A "1302" value that is neither yyyyMMdd nor a number leaves NextPaymentDate null,
        // while IsNextPaymentVisible still turns true because it checks only that the value is not
        // empty. Dates are formatted with the current culture's month names.
        vm.ScheduledIntructionList = new ObservableCollection<ScheduledIntructionModel>(vm.AllScheduleInstructionsBundle.Select(r => new ScheduledIntructionModel
        {
            InstructionId = r["1439"],
            AdhocInstructionId = r["1440"],
            InstructionType = r["1444"],
            PaymentType = AppUtility.GetInstructionTypeText(r["1444"], true),
            DisplayTo = r["1051"],
            // A standing order carries its next date as yyyyMMdd, the other recurring transfers as ticks.
            NextPaymentDate = DateTime.TryParseExact(r.GetValueOrDefault("1302"), "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var day)
                ? day.ToString("MMM dd, yyyy") : long.TryParse(r.GetValueOrDefault("1302"), out var start) ? new DateTime(start).ToString("MMM dd, yyyy") : null,
            IsNextPaymentVisible = !string.IsNullOrEmpty(r.GetValueOrDefault("1302")),
            Status = r["1105"],
            Frequency = r.GetValueOrDefault("1328"),
            Remarks = r.GetValueOrDefault("1067"),
            TransactionCurrency = r["1043"],
            TransactionAmount = r["1036"],
            TransactionAmountDisplay = AppUtility.ConvertAmountToCurrencySpecific(r["1036"], r["1043"], true),
            IsRecurring = true,
        }));
        vm.IsScheduledInstructionResultEmpty = vm.ScheduledIntructionList.Count == 0;
        // With no instructions, the message comes from "1019" of the first "39" row, or is null if
        // there is no such row; otherwise it is cleared.
        vm.ErrorMessage = vm.IsScheduledInstructionResultEmpty ? vm.ParsedResponse.FirstOrDefault(r => "39".Equals(r["1017"]))?.GetValueOrDefault("1019") : string.Empty;
    }

    /// <summary>
    /// The toggle rebuilds the list from the same bundle; its state is not read here.
    /// </summary>
    private void Switch_Toggled(object sender, ToggledEventArgs e) => ShowInstructions();

    private void Transaction_ItemAppearing(object sender, ItemVisibilityEventArgs e) { }

    /// <summary>
    /// Each call makes a new hq over this page to load the card template.
    /// </summary>
    private object CreateInstructionItemTemplate() => new hq(this).LoadDataTemplate();

    private void OuterTapGestureRecognizer_Tapped(object sender, TappedEventArgs e) => scheduleInstructionViewModel.ResetPopups();

    /// <summary>
    /// This hides the pair that OptionDots_Tapped shows, so the menu and the dimmed layer close
    /// together.
    /// </summary>
    private void BlurBackground_Tapped(object sender, TappedEventArgs e)
    {
        blurbackground.IsVisible = false;
        Menuoption.IsVisible = false;
    }

    /// <summary>
    /// The selection is taken from the tapped card's BindingContext; anything that is not a
    /// ScheduledIntructionModel clears it to null.
    /// </summary>
    private void ItemTapGestureRecognizer_Tapped(object sender, TappedEventArgs e) =>
        scheduleInstructionViewModel.SelectedScheduleItem = (sender as BindableObject)?.BindingContext as ScheduledIntructionModel;

    /// <summary>The card's three dots open the edit/cancel menu over a dimmed page.</summary>
    private void OptionDots_Tapped(object sender, EventArgs e)
    {
        // The selection is set before the menu opens, so edit or cancel acts on this card.
        scheduleInstructionViewModel.SelectedScheduleItem = (sender as BindableObject)?.BindingContext as ScheduledIntructionModel;
        blurbackground.IsVisible = true;
        Menuoption.IsVisible = true;
    }

    private sealed partial class hq
    {
        private readonly Schedule root;

        internal hq(Schedule root) => this.root = root;
    }
}
