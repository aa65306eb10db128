using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.ViewModel.Authorization
{
    /// <summary>
    /// Model for the authorisation instruction collection item
    /// </summary>
    public class AuthorisationIntructionModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Instruction Identifier
        /// </summary>
        public string InstructionId { get; set; }

        /// <summary>
        /// Ad hoc Instruction Identifier
        /// </summary>
        public string AdhocInstructionId { get; set; }

        /// <summary>
        /// Title of Transaction Type
        /// </summary>
        public string SelectedMenu { get; set; }

        /// <summary>
        /// Service Type held
        /// </summary>
        public string ServiceType { get; set; }

        /// <summary>
        /// Service Type Display
        /// </summary>
        public string ServiceTypeDisplay { get; set; }

        /// <summary>
        /// Instruction Type Display
        /// </summary>
        public string InstructionTypeDisplay { get; set; }

        /// <summary>
        /// Should show "From" text
        /// </summary>
        public bool ShouldFromTxtDisplay { get; set; } = false;

        /// <summary>
        /// Instruction Date
        /// </summary>
        public string InstructionDate { get; set; }

        /// <summary>
        /// Instruction Date Display
        /// </summary>
        public string InstructionDateDisplay { get; set; }

        /// <summary>
        /// Transaction Status
        /// </summary>
        public string TransactionStatus { get; set; }

        /// <summary>
        /// Instruction Status Color
        /// </summary>
        public string InstructionStatusColor { get; set; }

        /// <summary>
        /// Transaction Status Color
        /// </summary>
        public string TransactionSStatusColor { get; set; }

        /// <summary>
        /// Identifier to know if the transgion should be approved
        /// </summary>
        public bool ShouldApprove { get; set; } = false;

        /// <summary>
        /// Identifier to know if the transgion should be removed
        /// </summary>
        public bool ShouldRemove { get; set; } = false;

        /// <summary>
        /// Identifier to know if the transgion should be decliened
        /// </summary>
        public bool ShouldDecline { get; set; } = false;

        /// <summary>
        /// Identifier to know if the transgion should be edited
        /// </summary>
        public bool ShouldEdit { get; set; } = false;

        /// <summary>
        /// Identifier to know if the transgion should be deleted
        /// </summary>
        public bool ShouldDelete { get; set; } = false;

        /// <summary>
        /// Transaction Status Display
        /// </summary>
        public string TransactionStatusDisplay { get; set; }

        /// <summary>
        /// Transaction Amount Display
        /// </summary>
        public string TransactionAmountDisplay { get; set; }

        /// <summary>
        /// Item Index
        /// </summary>
        public int ItemIndex { get; set; }

        /// <summary>
        /// Authorization Color
        /// </summary>
        public Microsoft.Maui.Graphics.Color AuthorizationColor { get; set; }

        /// <summary>
        /// Instruction Status Background Color
        /// </summary>
        public string InstructionStatusBackgroundColor { get; set; }

        /// <summary>
        /// Transaction Status To Show
        /// </summary>
        public bool TransactionStatusToShow { get; set; } = false;

        /// <summary>
        /// Public backing field, white by default. Writing it directly skips PropertyChanged, so
        /// bound views only update through SelectedItemColor.
        /// </summary>
        public string _SelectedItemColor = "#FFFFFF";

        /// <summary>
        /// For selection
        /// </summary>

        public string SelectedItemColor
        {
            // SelectedItemColor and IsSelected are the only properties here that notify. The rest
            // must be set before the item is bound.
            get => _SelectedItemColor;
            set
            {
                _SelectedItemColor = value;
                OnPropertyChanged("SelectedItemColor");
            }
        }

        /// <summary>
        /// TransactionCurrency
        /// </summary>
        public string TransactionCurrency { get; set; }

        /// <summary>
        /// TransactionAmount
        /// </summary>
        public string TransactionAmount { get; set; }

        /// <summary>
        /// BeneficiaryNameVisible
        /// </summary>
        public bool BeneficiaryNameVisible { get; set; }

        /// <summary>
        /// InstructionProcessingStatus
        /// </summary>
        public string InstructionProcessingStatus { get; set; }

        /// <summary>
        /// Plain auto-properties. Changing them after binding does not refresh the list item.
        /// </summary>
        public string KindOfPayment { get; set; }

        public string BeneficiaryName { get;  set; }
        public bool IsBeneficiary { get; set; }
        /// <summary>
        /// Public backing field. Assigning it directly bypasses the IsSelected notification.
        /// </summary>
        public bool _IsSelected;

        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                _IsSelected = value;
                // The name is passed explicitly. It matches what CallerMemberName would supply, so
                // renaming the property also requires changing this string.
                this.OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Raised when a property value changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property changed
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers this is a no-op.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
