/*
 * Stores each timeline step in private fields whose setters all call one Set helper. Set stores
 * the value and then raises PropertyChanged, with the property's own name filled in through
 * CallerMemberName. A bound view reads the new value when it handles the event, which is why the
 * store must happen before the raise.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// One step of an instruction's authorisation history (version, stage, who made or
    /// authorised it, when, status and reason) as the history timeline shows it. Steps already on
    /// screen are updated in place, so every property raises PropertyChanged.
    /// </summary>
    public class InstructionAuthorisationHistoryModel : INotifyPropertyChanged
    {
        private string _instIdentification;
        public string InstIdentification
        {
            get { return _instIdentification; }
            set { Set(ref _instIdentification, value); }
        }

        /// <summary>
        /// Starts false, as IsTimelineVisible does, until the code filling the step sets it.
        /// </summary>
        private bool _isReasonVisible;
        public bool IsReasonVisible
        {
            get { return _isReasonVisible; }
            set { Set(ref _isReasonVisible, value); }
        }

        private string _circleColor;
        public string CircleColor
        {
            get { return _circleColor; }
            set { Set(ref _circleColor, value); }
        }

        /// <summary>
        /// Inside this class the simple name DateTime means this string property, so any use of the
        /// System.DateTime type here has to be written with its namespace.
        /// </summary>
        private string _dateTime;
        public string DateTime
        {
            get { return _dateTime; }
            set { Set(ref _dateTime, value); }
        }

        private string _dateTimeLabel;
        public string DateTimeLabel
        {
            get { return _dateTimeLabel; }
            set { Set(ref _dateTimeLabel, value); }
        }

        private string _instructionVersion;
        public string InstructionVersion
        {
            get { return _instructionVersion; }
            set { Set(ref _instructionVersion, value); }
        }

        private string _makeOrAuthoriser;
        public string MakeOrAuthoriser
        {
            get { return _makeOrAuthoriser; }
            set { Set(ref _makeOrAuthoriser, value); }
        }

        private string _makeOrAuthoriserLabel;
        public string MakeOrAuthoriserLabel
        {
            get { return _makeOrAuthoriserLabel; }
            set { Set(ref _makeOrAuthoriserLabel, value); }
        }

        private string _reason;
        public string Reason
        {
            get { return _reason; }
            set { Set(ref _reason, value); }
        }

        private string _reasonLabel;
        public string ReasonLabel
        {
            get { return _reasonLabel; }
            set { Set(ref _reasonLabel, value); }
        }

        private string _stage;
        public string Stage
        {
            get { return _stage; }
            set { Set(ref _stage, value); }
        }

        private string _status;
        public string Status
        {
            get { return _status; }
            set { Set(ref _status, value); }
        }

        private string _statusLabel;
        public string StatusLabel
        {
            get { return _statusLabel; }
            set { Set(ref _statusLabel, value); }
        }

        private string _trackingStatus;
        public string TrackingStatus
        {
            get { return _trackingStatus; }
            set { Set(ref _trackingStatus, value); }
        }

        /// <summary>
        /// Like every setter here, this one raises PropertyChanged even when the new value equals
        /// the old one.
        /// </summary>
        private bool _isTimelineVisible;
        public bool IsTimelineVisible
        {
            get { return _isTimelineVisible; }
            set { Set(ref _isTimelineVisible, value); }
        }

        private string _leftTop;
        public string LeftTop
        {
            get { return _leftTop; }
            set { Set(ref _leftTop, value); }
        }

        private string _rightTop;
        public string RightTop
        {
            get { return _rightTop; }
            set { Set(ref _rightTop, value); }
        }

        /// <summary>
        /// The event stays null while nothing is subscribed, and Set allows for that.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Set makes no equality check. Setting Status to the same text twice raises two
        /// PropertyChanged events, and each bound view refreshes twice.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // The value is written before the event, so a handler reading the property already
            // sees the new value.
            field = value;
            // When there is no subscriber, ?. skips the call. propertyName is the calling
            // property's name; for example, it is "Status" when Status's setter calls Set, so
            // views bound to other properties ignore the event.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
