/*
 * Builds the FAQ list once from the rows handed under query key "2". It keeps the rows tagged
 * HELP_FAQ_DATA_BUNDLE and turns each into a question-and-answer model.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Help;
using LorvaVel.Shared;
using Com.DraraRia.Common.Utils;

namespace LorvaVel.Corporate.Views.Help;

/// <summary>
/// Help's FAQ, opened by route "FAQ" with the bank's answer under "2": one question (1149) and its
/// answer (1410) per FAQ row.
/// </summary>
public partial class FAQ : ContentPage, IQueryAttributable
{
    private FAQViewModel vm;

    public FAQ(FAQViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // IsLoadedFirstTime is set even when no rows came, so a later query never rebuilds the
        // list.
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null && query.TryGetValue("2", out var response) && response is IList<BFDictionary<string, string>> rows)
            {
                vm.ParsedResponse = rows;
                vm.FAQDataSource = rows.Where(r => DeviceConstants.HELP_FAQ_DATA_BUNDLE.Equals(r.GetValueOrDefault("1017")))
                    .Select(r => new FAQModel(r.GetValueOrDefault(DeviceConstants.NAME), r.GetValueOrDefault(DeviceConstants.DESCRIPTION), false)).ToList();
            }
            vm.IsLoadedFirstTime = true;
        }
        try
        {
            // The status bar colour is applied on every call, and any exception while setting it
            // is ignored.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }
}
