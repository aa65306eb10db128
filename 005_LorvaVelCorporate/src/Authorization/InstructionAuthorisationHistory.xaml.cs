/*
 * Shows the authorisation history of an instruction as a list of timeline entries. The parsed
 * response records arrive through the navigation query under key "2". Only records whose "1017"
 * field equals "167" are mapped to InstructionAuthorisationHistoryModel items and appended to the
 * view model's items source. Loading happens only while vm.IsLoadedFirstTime is false;
 * OnNavigatedTo sets that flag and hides the loader, so later query applications do not add the
 * items twice.
 */
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Shared.Models;
//using LorvaVel.Shared.Networking; // namespace not in this program
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.StyleSheets;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls.Xaml;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Corporate.ViewModel;

namespace LorvaVel.Corporate.Authorization;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class InstructionAuthorisationHistory : ContentPage, IQueryAttributable
{
    private InstructionAuthorisationHistoryViewModel vm;
    private IList<Shared.BFDictionary<string, string>> parsedResponse;
    public InstructionAuthorisationHistory(InstructionAuthorisationHistoryViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        // The view model keeps a reference back to this page.
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            // If the key is missing or holds another type, parsedResponse keeps its earlier value,
            // which is null on first load, and Populate then adds nothing.
            if (query != null && query.ContainsKey("2") && query["2"] is IList<Shared.BFDictionary<string, string>>)
            {
                this.parsedResponse = query["2"] as IList<Shared.BFDictionary<string, string>>;
            }
            InitializeUIElement();
        }
        // Runs on every query application, not only the first load.
        RestoreOriginalStatusBarColor();
    }
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            BankflexUtilityImpl.HideLoader();
        }
    }
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // If the resource lookup or cast throws, the empty catch leaves the current colour
            // unchanged.
            statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }

    public void InitializeUIElement()
    {
        Populate(this.parsedResponse);
    }

    private void Populate(IList<Shared.BFDictionary<string, string>> parsedResponse)
    {
        if (parsedResponse != null && parsedResponse.Any(x => "167".Equals(x["1017"])))
        {
            
            IList<Shared.BFDictionary<string, string>> ObjResponseResult = parsedResponse.Where(x => "167".Equals(x["1017"])).ToList();
            

            foreach (Dictionary<string, string> data in ObjResponseResult)
            {
                // IsTimelineVisible compares the version in "1441" with the number of matching
                // records: with three records numbered 1, 2 and 3, the first two show the
                // connecting line and the last does not, because 3 < 3 is false.
                InstructionAuthorisationHistoryModel instructionAuthorisationHistory = new InstructionAuthorisationHistoryModel
                {
                    Stage = data["2328"],
                    MakeOrAuthoriserLabel = data["2329"],
                    MakeOrAuthoriser = data["2330"],
                    DateTimeLabel = data["2331"],
                    DateTime = data["1046"],
                    StatusLabel = data["2332"],
                    Status = data["1105"],
                    Reason = data["1392"],
                    IsReasonVisible = !string.IsNullOrWhiteSpace(data["1392"]),
                    ReasonLabel = data["2333"],
                    LeftTop = data["2335"],
                    RightTop = data["2336"],
                    CircleColor = GetColor(data["2335"]),
                    InstructionVersion = data["1441"],
                    IsTimelineVisible = Convert.ToInt32(data["1441"]) < ObjResponseResult.Count
                };
                vm.InstructionAuthorisationHistoryItemsSource.Add(instructionAuthorisationHistory);
            }
            
        }

    }

    /// <summary>
    /// Turns a style code from field "2335" into a hex colour; any other code, including null,
    /// gives white.
    /// </summary>
    private string GetColor(string colorStyle) =>
        colorStyle switch
        {
            "BG_GREEN" => "#008000",
            "BG_ORANGE" => "#f6a623",
            "BG_GRAY" => "#CCCCCC",
            _ => "#FFFFFF",
        };

}
