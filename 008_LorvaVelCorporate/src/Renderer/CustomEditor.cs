
/*
 * Editor subclass that only declares bindable properties for error display, cursor state, reply
 * mode and characters to remove. It has no logic of its own, so any effect comes from whatever
 * reads these values. All booleans default to false and the strings to empty. Every property
 * except ErrorText binds two-way by default.
 */
namespace LorvaVel.Corporate.Renderer
{
    public class CustomEditor : Editor
    {
        #region Bindable Properties
        /// <summary>
        /// Two-way by default, so a change made on the control side is pushed back to the bound
        /// source without setting Mode in XAML.
        /// </summary>
        public static readonly BindableProperty IsBorderErrorVisibleProperty =
                   BindableProperty.Create(nameof(IsBorderErrorVisible),
                                           typeof(bool),
                                           typeof(CustomEditor),
                                           false,
                                           BindingMode.TwoWay);

        /// <summary>
        /// One-way, so the view model supplies the message text and the control never writes it
        /// back.
        /// </summary>
        public static readonly BindableProperty ErrorTextProperty =
                    BindableProperty.Create(nameof(ErrorText),
                                            typeof(string),
                                            typeof(CustomEditor),
                                            string.Empty,
                                            BindingMode.OneWay);

        public static readonly BindableProperty IsCursorPositionSetProperty =
                    BindableProperty.Create(nameof(IsCursorPositionSet),
                                            typeof(bool),
                                            typeof(CustomEditor),
                                            false,
                                            BindingMode.TwoWay);

        /// <summary>
        /// Registered under the name IsReplyMessage, so XAML and bindings refer to it by that name,
        /// not by IsComposeOrReply.
        /// </summary>
        public static readonly BindableProperty IsComposeOrReplyProperty =
                        BindableProperty.Create(nameof(IsReplyMessage),
                                                typeof(bool),
                                                typeof(CustomEditor),
                                                false,
                                                BindingMode.TwoWay);

        /// <summary>
        /// An alias to the same BindableProperty instance, not a second registration, so GetValue
        /// through either field returns one shared value.
        /// </summary>
        public static readonly BindableProperty IsReplyMessageProperty = IsComposeOrReplyProperty;

        public static readonly BindableProperty CharactersToRemoveProperty =
                        BindableProperty.Create(nameof(CharactersToRemove),
                                                typeof(string),
                                                typeof(CustomEditor),
                                                string.Empty,
                                                BindingMode.TwoWay);
        #endregion

        public bool IsBorderErrorVisible
        {
            get { return (bool)GetValue(IsBorderErrorVisibleProperty); }
            set { SetValue(IsBorderErrorVisibleProperty, value); }
        }

        public string ErrorText
        {
            get { return (string)GetValue(ErrorTextProperty); }
            set { SetValue(ErrorTextProperty, value); }
        }

        public bool IsCursorPositionSet
        {
            get { return (bool)GetValue(IsCursorPositionSetProperty); }
            set { SetValue(IsCursorPositionSetProperty, value); }
        }

        /// <summary>
        /// Reads and writes through IsComposeOrReplyProperty, which is the same object as
        /// IsReplyMessageProperty.
        /// </summary>
        public bool IsReplyMessage
        {
            get { return (bool)GetValue(IsComposeOrReplyProperty); }
            set { SetValue(IsComposeOrReplyProperty, value); }
        }

        public string CharactersToRemove
        {
            get { return (string)GetValue(CharactersToRemoveProperty); }
            set { SetValue(CharactersToRemoveProperty, value); }
        }
    }
}
