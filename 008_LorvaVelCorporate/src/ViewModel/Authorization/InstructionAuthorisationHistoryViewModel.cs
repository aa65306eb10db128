using System.Collections.ObjectModel;
using LorvaVel.Corporate.Views.Authorization;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Repository;
using LorvaVel.Shared.Service;
using static LorvaVel.Corporate.ViewModel.Authorization.AuthorizationListViewModel;
using static LorvaVel.Corporate.ViewModel.ChequeBooking.RequestChequeViewModel;
using LorvaVel.Corporate.ViewModel.Base;
using System.Timers;
using LorvaVel.Shared.ViewModel.Utilities;
using LorvaVel.Utilities.Biometric;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Graphics;
using Bank_FlexApp.Base.Services;

namespace LorvaVel.Corporate.ViewModel.Authorization
{
    /// <summary>
    /// Holds the rows for the approved-instruction history screen and sets its heading.
    /// </summary>
    public class InstructionAuthorisationHistoryViewModel : Base.ViewModelBase
    {
        /// <summary>
        /// The list starts empty rather than null, so a bound view has something to show before any
        /// history is loaded.
        /// </summary>
        ObservableCollection<InstructionAuthorisationHistoryModel> instructionAuthorisationHistoryItemsSource = new ObservableCollection<InstructionAuthorisationHistoryModel>();
        public InstructionAuthorisationHistoryViewModel()
        {
            this.HeaderText = DraraRiaResx.cb_instruction_history_heading;

        }

        public ObservableCollection<InstructionAuthorisationHistoryModel> InstructionAuthorisationHistoryItemsSource
        {
            get
            {
                return instructionAuthorisationHistoryItemsSource;
            }
            set
            {

                // Replacing the whole collection raises a change notice, so the view binds to the
                // new list. Items added to the current list are announced by the collection
                // itself.
                instructionAuthorisationHistoryItemsSource = value;
                OnPropertyChanged(nameof(InstructionAuthorisationHistoryItemsSource));
            }
        }
    }
}
