using LorvaVel.Corporate.QueueRequest.ServiceCard;
using LorvaVel.Corporate.Resources.Fonts;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.ViewModel.Cards;
using LorvaVel.Corporate.ViewModel.QueueRequest;
using LorvaVel.Corporate.ViewModel.Utilities.Global;
using LorvaVel.Corporate.Views.Popups;
using DraraRia.Corporate.Common.GlobalConstants;
using MultilingualResources.Resources;
using CommunityToolkit.Maui.Views;
using LorvaVel.Corporate.Views.Utilities.Global;
using Microsoft.Maui.Controls.Shapes;
using DraraRia.Corporate.Common.Entities.Corporate.CustomerProfile;

namespace LorvaVel.Corporate.QueueRequest
{
    public partial class BranchQueueRequest : ContentPage, IQueryAttributable
    {
        
    }
}
