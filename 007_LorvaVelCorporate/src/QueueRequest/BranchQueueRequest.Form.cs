using CommunityToolkit.Maui.Behaviors;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.QueueRequest;

/// <summary>The named elements that BranchQueueRequest.Layout's InitializeComponent builds (the tree has no field declarations for them).</summary>
public partial class BranchQueueRequest
{
    StatusBarBehavior statusBar;
    AbsoluteLayout AbsoluteMainLayout;
    EntryItemDropdown ddlBranch;
    EntryItemDropdown ddlService;
    EntryItemDropdown ddlCurrency;
    EntryItemAmount txtAmount;
    EntryItemDate txtQueueDate;
    EntryItemTime txtQueueTime;
    EntryItemEditor txtNote;
    PopupDropDown BranchPopup;
    PopupDropDown ServicePopup;
    PopupDropDown CurrencyPopup;
}
