/*
 * Holds the data for an instruction-authorisation history screen: a heading from a resource string
 * and a bindable collection of history models.
 */
using System.Collections.ObjectModel;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Service;
using static LorvaVel.Corporate.ViewModel.Authorization.AuthorizationListViewModel;
using System.Timers;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.ViewModel.Authorization
{
    public class InstructionAuthorisationHistoryViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts as an empty collection, so the getter returns a non-null list until the setter
        /// assigns something else.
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
            // Replacing the collection raises a property notification. Adding or removing items
            // only raises the collection's own change events. A null value is stored as given.
            set
            {

                instructionAuthorisationHistoryItemsSource = value;
                OnPropertyChanged(nameof(InstructionAuthorisationHistoryItemsSource));
            }
        }
    }
}
