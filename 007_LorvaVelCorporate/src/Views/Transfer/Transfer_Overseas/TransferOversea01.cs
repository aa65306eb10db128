/*
 * Holds the per-instance state of a partial content page that takes navigation query parameters
 * through the IQueryAttributable interface; the fields keep a view model, a popup result, selected
 * form fields, options and accounts, and a loading flag, and every field starts at its type's
 * default value.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using System.Numerics;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;

public partial class TransferOversea01 : ContentPage, IQueryAttributable
{
    private TransferOversea01ViewModel viewmodel;
    private LightBoxResult dataPopup;
    private LorvaVel.Corporate.Models.Transfer.DateTimeSelectField dateTimeSelect;
    private LorvaVel.Corporate.Models.Transfer.DropDownField selectedValue;
    private bool isPopup;
    /// <summary>
    /// Declared nullable, so any reader must allow for no participant being selected.
    /// </summary>
    private Participant? selectedParticipant;
    private LorvaVel.Corporate.Models.Transfer.SelectField selectedValue1;
    private bool isLoadingExtraTransferFreForOverseas = false;
    private string fromAccHiddenValue;
    private WTransfer? selectedFromAcc;
    /// <summary>
    /// Typed as object, so any use of this value needs a cast or type check.
    /// </summary>
    private object isAddressSelectedFromGoogle;
private LorvaVel.Corporate.Models.Transfer.RadioOption selectedOption;
    private object text;
    private object? currentSelectedAccount;
    private LorvaVel.Corporate.Models.Transfer.AccountField sourceAccount;
    private LorvaVel.Corporate.Models.PropertyBase property2;
    private LorvaVel.Corporate.Models.PropertyBase property1;
}
