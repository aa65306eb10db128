/*
 * Lets a date picker hold an empty date. NullableDate holds the real value; when it is null, the
 * picker's Format is replaced by the PlaceHolder text, so that text shows instead of a date. The
 * format present when a binding context arrives is saved in _originalFormat and restored by
 * UpdateDate once a date exists. OnPropertyChanged keeps Date and NullableDate in step both ways,
 * with extra checks for today's date, whose selection raises no Date change when Date already
 * holds it.
 */
using LorvaVel.Shared.CustomEventArgs;
using System;
using System.Globalization;


namespace LorvaVel.Corporate.CustomControl
{
    public class CustomDatePicker : DatePicker
    {


        /// <summary>
        /// Saved by OnBindingContextChanged and null until a non-null binding context arrives;
        /// while it is null, UpdateDate leaves Format untouched even when a date is present.
        /// </summary>
        public String _originalFormat;

        /// <summary>
        /// Raised with a null sender by the IsCancelClicked setter only. Bindings write through
        /// SetValue rather than the property wrapper, so only code assignments raise it.
        /// </summary>
        public event EventHandler<CustomDatePickerClearEventArgs> OnClearDate;
        public CustomDatePicker()
        {
            // This default is what _originalFormat saves, unless markup changes Format before the
            // binding context is set.
            Format = "dd MMM, yyyy";
        }

        public bool IsCancelClicked
        {
            get { return (bool)GetValue(IsCancelClickedProperty); }
            set
            {
                SetValue(IsCancelClickedProperty, value);
                if (OnClearDate != null)
                {
                    OnClearDate(null, new CustomDatePickerClearEventArgs { ClearButtonClicked = IsCancelClicked });
                }
            }
        }

        public bool IsNullable
        {
            get { return (bool)GetValue(IsNullableProperty); }
            set
            {
                SetValue(IsNullableProperty, value);
            }
        }
        public string PlaceHolder
        {
            get { return (string)GetValue(PlaceHolderProperty); }
            set
            {
                SetValue(PlaceHolderProperty, value);
            }
        }

        private static void DoneButtonTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as CustomDatePicker).DoneButtonText = (newValue == null) ? "" : newValue.ToString();
        }
        public string DoneButtonText
        {
            get { return (string)GetValue(DoneButtonTextProperty); }
            set
            {
                SetValue(DoneButtonTextProperty, value);
            }
        }
        private static void CancelButtonTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as CustomDatePicker).CancelButtonText = (newValue == null) ? "" : newValue.ToString();
        }
        public string CancelButtonText
        {
            get { return (string)GetValue(CancelButtonTextProperty); }
            set
            {
                SetValue(CancelButtonTextProperty, value);
            }
        }
        /// <summary>
        /// Storing the value runs OnPropertyChanged, which copies a non-null value into Date; after
        /// that, the setter refreshes Format.
        /// </summary>
        public DateTime? NullableDate
        {
            get { return (DateTime?)GetValue(NullableDateProperty); }
            set
            {
                SetValue(NullableDateProperty, value);
                UpdateDate();
            }
        }

        /// <summary>
        /// A present date restores the saved format. A null date puts the PlaceHolder text into
        /// Format, so the picker shows it in place of a date.
        /// </summary>
        private void UpdateDate()
        {
            if (NullableDate != null)
            {
                if (_originalFormat != null)
                    Format = _originalFormat;
            }
            else
            {
                Format = PlaceHolder;
            }
        }


        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext != null)
            {
                _originalFormat = Format;

                UpdateDate();
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // A Date change copies Date into NullableDate, and so does losing focus while Date
            // equals today in the supported format. The focus case covers confirming today's date,
            // which leaves Date unchanged and raises no Date change.
            if (propertyName == DateProperty.PropertyName || (propertyName == IsFocusedProperty.PropertyName && IsFocused == false && Date?.ToString(DraraRia.Core.Constants.Constants.SupportedDateFormat, CultureInfo.InvariantCulture) == DateTime.Now.ToString(DraraRia.Core.Constants.Constants.SupportedDateFormat, CultureInfo.InvariantCulture)))
            {
                AssignValue();
            }
            // When NullableDate is set, including through a binding, a non-null value is pushed
            // into Date; Date's own change then reaches AssignValue and UpdateDate.
            if (propertyName == NullableDateProperty.PropertyName)
            {
                if (NullableDate != null)
                {
                    Date = NullableDate.Value;
                    // If Date already held today's date, the assignment above raised no Date
                    // change, so the format is refreshed here directly.
                    if (Date?.ToString(_originalFormat, CultureInfo.InvariantCulture) == DateTime.Now.ToString(_originalFormat, CultureInfo.InvariantCulture))
                    {
                        UpdateDate();
                    }
                }
            }
        }

        /// <summary>
        /// Empties the value so the placeholder shows; Date keeps its last value.
        /// </summary>
        public void CleanDate()
        {
            NullableDate = null;
            UpdateDate();
        }

        /// <summary>
        /// The resulting NullableDate change writes the same value back to Date, and because that
        /// value is equal it raises no further change.
        /// </summary>
        public void AssignValue()
        {
            NullableDate = Date;
            UpdateDate();
        }

        public static readonly BindableProperty IsCancelClickedProperty =
            BindableProperty.Create(nameof(IsCancelClicked), typeof(bool), typeof(CustomDatePicker), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsNullableProperty =
            BindableProperty.Create(nameof(IsNullable), typeof(bool), typeof(CustomDatePicker), false, BindingMode.TwoWay);

        public static readonly BindableProperty PlaceHolderProperty =
            BindableProperty.Create(nameof(PlaceHolder), typeof(string), typeof(CustomDatePicker), string.Empty, BindingMode.OneWay);
        public static readonly BindableProperty DoneButtonTextProperty =
                    BindableProperty.Create(nameof(DoneButtonTextProperty), typeof(string), typeof(CustomDatePicker), string.Empty, BindingMode.TwoWay, propertyChanged: DoneButtonTextPropertyChanged);
        public static readonly BindableProperty CancelButtonTextProperty =
             BindableProperty.Create(nameof(CancelButtonTextProperty), typeof(string), typeof(CustomDatePicker), string.Empty, BindingMode.TwoWay, propertyChanged: CancelButtonTextPropertyChanged);
        public static readonly BindableProperty NullableDateProperty =
            BindableProperty.Create(nameof(NullableDate), typeof(DateTime?), typeof(CustomDatePicker), null, BindingMode.TwoWay);
    }
}
