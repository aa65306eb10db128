/*
 * Exposes pending-item counts per category for an authorisation summary screen. The constructor
 * sets only the heading, and every other value is pushed in from outside. Each count is a string,
 * and every category except the total has a matching bool flag. The setters never link a count to
 * its flag, so whoever fills the summary must set both. Every setter stores the value and then
 * passes the property's name to OnPropertyChanged, without comparing it against the old value.
 */
using System.Windows.Input;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core.Extensions;

namespace LorvaVel.Corporate.ViewModel.Authorization
{
    public class InstructionSUmmaryViewModel: ViewModelBase
    {
        /// <summary>
        /// Until their setters run, every count is null and every flag is false.
        /// </summary>
        string _TotalItemsCount;
        string _PayrollCount;
        string _InterAccountTransferCount;
        string _InternationalTransferCount;
        string _SameTransferCount;
        string _LocalBankCount;
        string _BillPaymentCount;
        string _OtherServiceCount;
        string _BulkTransferCount;
        /// <summary>
        /// Flags are separate fields, and nothing here derives them from the count strings. For
        /// example, setting LocalBankCount to "4" leaves HasLocalBankCount false.
        /// </summary>
        bool _HasBulkTransferCount;
        string _BulkInternationalTransferCount;
        bool _HasBulkInternationalTransferCount;
        bool _HasOtherServiceCount;
        bool _HasBillPaymentBankCount;
        bool _HasLocalBankCount;
        bool _HasSameTransferCount;
        bool _HasInternationalTransferCount;
        bool _HasInterAccountTransferCount;
        bool _HasPayrollCount;

        /// <summary>
        /// The private setter means only this class can assign the command.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }
        public InstructionSUmmaryViewModel()
        {
            // The heading is taken from the localised resource class once, at construction.
            HeaderText = DraraRiaResx.lblAuthorisation;
        }
        /// <summary>
        /// TotalItemsCount is a plain stored string, not computed from the category counts, and it
        /// has no flag of its own. For example, setting PayrollCount to "2" and BillPaymentCount to
        /// "1" leaves the total unchanged.
        /// </summary>
        public string TotalItemsCount { 
            get { return _TotalItemsCount; }
            set { _TotalItemsCount = value; OnPropertyChanged(nameof(TotalItemsCount)); } 
        }
        public string PayrollCount
        {
            get { return _PayrollCount; }
            set { _PayrollCount = value; OnPropertyChanged(nameof(PayrollCount)); }
        }
        public string InterAccountTransferCount
        {
            get { return _InterAccountTransferCount; }
            set { _InterAccountTransferCount = value; OnPropertyChanged(nameof(InterAccountTransferCount)); }
        }

        public string InternationalTransferCount
        {
            get { return _InternationalTransferCount; }
            set { _InternationalTransferCount = value; OnPropertyChanged(nameof(InternationalTransferCount)); }
        }
        public string SameTransferCount
        {
            get { return _SameTransferCount; }
            set { _SameTransferCount = value; OnPropertyChanged(nameof(SameTransferCount)); }
        }

        public string LocalBankCount
        {
            get { return _LocalBankCount; }
            set { _LocalBankCount = value; OnPropertyChanged(nameof(LocalBankCount)); }
        }

        public string BillPaymentCount
        {
            get { return _BillPaymentCount; }
            set { _BillPaymentCount = value; OnPropertyChanged(nameof(BillPaymentCount)); }
        }

        public string OtherServiceCount
        {
            get { return _OtherServiceCount; }
            set { _OtherServiceCount = value; OnPropertyChanged(nameof(OtherServiceCount)); }
        }

        public string BulkTransferCount
        {
            get { return _BulkTransferCount; }
            set { _BulkTransferCount = value; OnPropertyChanged(nameof(BulkTransferCount)); }
        }

        public bool HasBulkTransferCount
        {
            get { return _HasBulkTransferCount; }
            set { _HasBulkTransferCount = value; OnPropertyChanged(nameof(HasBulkTransferCount)); }
        }

        /// <summary>
        /// This count is held apart from BulkTransferCount and InternationalTransferCount, and
        /// nothing here sums or splits them.
        /// </summary>
        public string BulkInternationalTransferCount
        {
            get { return _BulkInternationalTransferCount; }
            set { _BulkInternationalTransferCount = value; OnPropertyChanged(nameof(BulkInternationalTransferCount)); }
        }
        public bool HasBulkInternationalTransferCount
        {
            get { return _HasBulkInternationalTransferCount; }
            set { _HasBulkInternationalTransferCount = value; OnPropertyChanged(nameof(HasBulkInternationalTransferCount)); }
        }

        public bool HasOtherServiceCount
        {
            get { return _HasOtherServiceCount; }
            set { _HasOtherServiceCount = value; OnPropertyChanged(nameof(HasOtherServiceCount)); }
        }

        /// <summary>
        /// This flag pairs with BillPaymentCount even though its name is worded differently, and
        /// bindings must use this exact name.
        /// </summary>
        public bool HasBillPaymentBankCount
        {
            get { return _HasBillPaymentBankCount; }
            set { _HasBillPaymentBankCount = value; OnPropertyChanged(nameof(HasBillPaymentBankCount)); }
        }
        public bool HasLocalBankCount
        {
            get { return _HasLocalBankCount; }
            set { _HasLocalBankCount = value; OnPropertyChanged(nameof(HasLocalBankCount)); }
        }

        public bool HasSameTransferCount
        {
            get { return _HasSameTransferCount; }
            set { _HasSameTransferCount = value; OnPropertyChanged(nameof(HasSameTransferCount)); }
        }
        public bool HasInternationalTransferCount
        {
            get { return _HasInternationalTransferCount; }
            set { _HasInternationalTransferCount = value; OnPropertyChanged(nameof(HasInternationalTransferCount)); }
        }

        public bool HasInterAccountTransferCount
        {
            get { return _HasInterAccountTransferCount; }
            set { _HasInterAccountTransferCount = value; OnPropertyChanged(nameof(HasInterAccountTransferCount)); }
        }

        /// <summary>
        /// As with the other flags, setting its count to null or "0" does not reset this flag.
        /// </summary>
        public bool HasPayrollCount
        {
            get { return _HasPayrollCount; }
            set { _HasPayrollCount = value; OnPropertyChanged(nameof(HasPayrollCount)); }
        }

    }
}
