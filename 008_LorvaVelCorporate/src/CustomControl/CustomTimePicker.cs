/*
 * Time picker that raises TimeChanged when focus activity finds Time differs from the baseline in
 * StartValue. The first focus sets IsControlInAction. A later focus, or an unfocus while the flag
 * is set, fires the event and clears the flag if the time has changed.
 */
using System;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics.Platform;
using Microsoft.Maui.Platform;
using Rectangle = Microsoft.Maui.Graphics.Rect;

namespace LorvaVel.Corporate.CustomControl
{
    public class CustomTimePicker : TimePicker
    {

        public event EventHandler TimeChanged;

        private TimeSpan? StartValue { get; set; }

        private bool IsControlInAction { get; set; }

        public CustomTimePicker()
        {
            this.Focused += OnFoused;
            this.Unfocused += OnUnfocused;
            this.StartValue = Time;
        }

        /// <summary>
        /// A focus while the flag is set and the time is unchanged keeps the flag set, so the next
        /// change can still be reported.
        /// </summary>
        private void OnFoused(object sender, FocusEventArgs e)
        {
            if (!this.IsControlInAction)
            {
                this.IsControlInAction = true;
            }
            else if (this.StartValue != this.Time)
            {
                this.TimeChanged?.Invoke(this, e);
                this.IsControlInAction = false;
            }

            // Every focus resets the baseline, so changes are measured from the most recent focus
            // rather than from construction.
            this.StartValue = this.Time;
        }

        private void OnUnfocused(object sender, FocusEventArgs e)
        {
            // An unchanged time leaves both the flag and the baseline as they are.
            if (this.IsControlInAction && this.StartValue != this.Time)
            {
                this.TimeChanged?.Invoke(this, e);
                this.IsControlInAction = false;
                this.StartValue = this.Time;
            }
        }

        public string PlaceHolder
        {
            get { return (string)GetValue(PlaceHolderProperty); }
            set { SetValue(PlaceHolderProperty, value); }
        }
        public static readonly BindableProperty PlaceHolderProperty =
        BindableProperty.Create(nameof(PlaceHolder), typeof(string), typeof(CustomDatePicker), "",
        BindingMode.TwoWay, null, null, null, null, null);

    }
}
