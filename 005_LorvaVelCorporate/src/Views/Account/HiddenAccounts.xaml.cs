/*
 * Shows the accounts whose records have "44" in field "1017", taken from a list of string
 * dictionaries passed in under navigation query key "2". On first load, ApplyQueryAttributes
 * stores that list and calls InitializeUIElement. That method hands the list to the view model,
 * filters out the hidden-account records and calls Initialize, which turns each one into a
 * ModelAccountSummary bound to HiddenAccountsFrame. OnNavigatedTo then sets IsLoadedFirstTime and
 * hides the loader, so later query applications skip the rebuild.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Renderer;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Shapes;
using System.Linq;
using System.Text.RegularExpressions;

namespace LorvaVel.Corporate.Views.Account;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class HiddenAccounts : ContentPage,IQueryAttributable,IMessageTransfer
{
    internal bool _isInitialised;
    internal HiddenAccountsViewModel _vm;
    private string availbleBal = string.Empty, currentBal = string.Empty;
    /// <summary>
    /// Set from query key "2" in ApplyQueryAttributes and read by InitializeUIElement.
    /// </summary>
    private IList<BFDictionary<string, string>> parsedResponse;

    public HiddenAccounts(HiddenAccountsViewModel vm)
	{
		InitializeComponent();
        _vm = vm;
        _vm.RemoveSafeAreaInset(this);
        // Gives the view model a reference back to this page.
        _vm.ContentPage = this;
        BindingContext = _vm;
	}
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // IsLoadedFirstTime is only set in OnNavigatedTo, so the list is rebuilt from the query
        // only until the first navigation completes; after that only the status bar is reset.
        if (!_vm.IsLoadedFirstTime)
        {
            if (query != null && query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
            {
                parsedResponse = query["2"] as IList<BFDictionary<string, string>>;
            }
            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
    }
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if(!_vm.IsLoadedFirstTime)
        {
            _vm.IsLoadedFirstTime = true;
            // The loader is hidden only on this first arrival.
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
            
    }
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing "Colors" dictionary or "lipstick" key, or a value that is not a Color, is
            // swallowed and leaves the bar as it was.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
        }
    }

    public void InitializeUIElement()
    {
        // Records of type "29" carry the balances: fields "1097" and "1403" of the first such
        // record go to availbleBal and currentBal.
        if (parsedResponse.Any(x => "29".Equals(x["1017"])))
        {
            availbleBal = parsedResponse.Where(x => "29".Equals(x["1017"])).Select(x => x["1097"]).FirstOrDefault().ToString();
            currentBal = parsedResponse.Where(x => "29".Equals(x["1017"])).Select(x => x["1403"]).FirstOrDefault().ToString();
        }
        _vm.ParsedResponse = parsedResponse;
        _vm.HiddenAccountCollection.Clear();
        

        _vm.HiddenAccountList = parsedResponse.Where(x => "44".Equals(x["1017"])).ToList();
        Initialize(_vm.HiddenAccountList);
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
    private void Initialize(IList<BFDictionary<string, string>> response)
    {
        _vm.HiddenAccountCollection.Clear();
        foreach (var account in _vm.HiddenAccountList)
        {
            var obj = new ModelAccountSummary();
            obj.AccountType = account["1082"];
            // Thirteen-digit numbers are split 3-3-3-4, e.g. "1234567890123" becomes "123 456 789
            // 0123"; other shapes stay unchanged.
            obj.AccountNumberforDisplay = Regex.Replace(account["1031"], @"(\d{3})(\d{3})(\d{3})(\d{4})",
                                 "$1 $2 $3 $4");
            obj.AccountNumber = account["1031"];
            obj.AccountName = account["1297"];
            obj.BankCode = account["1047"];
            // Puts a comma before each three-digit group followed only by whole groups and then a
            // dot or the end, e.g. "1234567.89" becomes "1,234,567.89"; the empty ^ match takes
            // the start position, so "123456" becomes "123,456" with no leading comma.
            obj.Amount = Regex.Replace(account["1097"], @"^|(\d{3}(?=(\d{3})*(\.|$)))",
                      m => (m.Value == "" ? "" : ",") + m.Value);
            obj.balance = Regex.Replace(account["1403"], @"^|(\d{3}(?=(\d{3})*(\.|$)))",
                      m => (m.Value == "" ? "" : ",") + m.Value);
            // Accounts of type "Loan" get a red amount, and isBalanceVisible below hides their
            // balance.
            obj.AmountColor = account["1082"].Equals("Loan") ? "#EF3A36" : "#000000";
            obj.Currency = account["1033"];
            obj.Style = account["1082"].Equals(BankFlexResx.label_loan.ToLower()) ? "#EF4361" : "#000000";
            obj.IsMainAccount = account["1750"].Equals("Y");
            obj.IsAccountHidden = account["1753"].Equals("N");
            obj.isBalanceVisible = !account["1082"].Equals("Loan");
            _vm.HiddenAccountCollection.Add(obj);
        }
        // Rebinds the same collection instance, now cleared and refilled.
        HiddenAccountsFrame.ItemsSource = _vm.HiddenAccountCollection;
    }
}
