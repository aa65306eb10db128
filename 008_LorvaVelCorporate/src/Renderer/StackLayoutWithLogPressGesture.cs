/*
 * StackLayout subclass that exposes single-tap and long-tap events carrying an item index, plus a
 * bindable selection index and value. The Handle methods are public so a caller can raise these
 * events, and nothing here detects gestures.
 */
using System;

namespace LorvaVel.Corporate.Renderer
{
    public class StackLayoutWithLogPressGesture : StackLayout
    {
        #region Events

        public event EventHandler<SelectedItemEventArgs> SingleTap;
        public event EventHandler<SelectedItemEventArgs> LongTap;

        #endregion

        #region Event Handlers

        /// <summary>
        /// Re-raises LongTap with this layout as the sender, discarding the incoming sender, and
        /// does nothing when there are no subscribers.
        /// </summary>
        public void HandleLongTap(object sender, SelectedItemEventArgs e)
        {
            if (LongTap != null)
                LongTap(this, e);
        }

        /// <summary>
        /// Unlike HandleLongTap, this forwards the original sender, so SingleTap subscribers may
        /// not receive this layout as the sender.
        /// </summary>
        public void HandleSingleTap(object sender, SelectedItemEventArgs e)
        {
            SingleTap?.Invoke(sender, e);
        }

        #endregion

        #region Bindable Properties
        /// <summary>
        /// Defaults to 0 and binds two-way, so index 0 cannot be told apart from no selection
        /// having been made.
        /// </summary>
        public static readonly BindableProperty SelectedItemIndexProperty =
                            BindableProperty.Create(nameof(SelectedItemIndex),
                                                    typeof(int),
                                                    typeof(StackLayoutWithLogPressGesture),
                                                    0,
                                                    BindingMode.TwoWay);

        public static readonly BindableProperty SelectedItemProperty =
                            BindableProperty.Create(nameof(SelectedItem),
                                                    typeof(double),
                                                    typeof(StackLayoutWithLogPressGesture),
                                                    null,
                                                    BindingMode.TwoWay);
        #endregion
        public int SelectedItemIndex
        {
            get
            {
                return (int)GetValue(SelectedItemIndexProperty);
            }
            set
            {
                SetValue(SelectedItemIndexProperty, value);
            }
        }

        public double SelectedItem
        {
            get
            {
                return (double)GetValue(SelectedItemProperty);
            }
            set
            {
                SetValue(SelectedItemProperty, value);
            }
        }

        /// <summary>
        /// A plain auto-property, not a bindable one, so changing it raises no property-changed
        /// notification.
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
