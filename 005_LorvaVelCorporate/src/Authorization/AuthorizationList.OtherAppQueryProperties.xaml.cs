//using LorvaVel.Corporate.Common.Constants; // namespace not in this program
using LorvaVel.Corporate.ViewModel.Authorization;
//using Drararia.Core.Models.Brand; // namespace not in this program
//using Drararia.Core.Models.Response.Dashboard; // namespace not in this program
//using Drararia.Core.Models.Response.HomePageWidget; // namespace not in this program

namespace LorvaVel.Corporate.Authorization;

[QueryProperty(nameof(Load), AdConstants.Load)]
[QueryProperty(nameof(InstructionType), AdConstants.InstructionType)]
public partial class AuthorizationList : ContentPage, IQueryAttributable
{
    #region Instruction Types
    AuthorizationListViewModel _authorizationListViewModel { get; set; }
    /// <summary>
    /// Set through the QueryProperty bound to AdConstants.Load, so its value arrives from the
    /// navigation query rather than being assigned by this page.
    /// </summary>
    public bool Load { get; set; }
    /// <summary>
    /// Filled from the AdConstants.InstructionType query parameter during navigation.
    /// </summary>
    public string InstructionType { get; set; }
    #endregion

    #region Instruction Status
    public string InstructionStatus { get; set; }
    #endregion
}
