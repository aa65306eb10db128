/*
 * Entry subclass that only declares bindable properties for a validation border, its colour, an
 * error message and characters to remove, and it runs no logic itself. FormattedAmountEntry
 * derives from it and inherits all five.
 */
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Renderer
{
    public class CustomEntry : Entry
    {
        #region Bindable Properties
        /// <summary>
        /// Defaults to false and binds two-way, so a state change made on the control reaches the
        /// bound source.
        /// </summary>
        public static readonly BindableProperty IsBorderErrorVisibleProperty =
                               BindableProperty.Create(nameof(IsBorderErrorVisible),
                                                       typeof(bool),
                                                       typeof(CustomEntry),
                                                       false,
                                                       BindingMode.TwoWay);

        /// <summary>
        /// The only boolean here that defaults to true, so callers must set it to false explicitly
        /// to turn it off.
        /// </summary>
        public static readonly BindableProperty IsValidationRequiredProperty =
                               BindableProperty.Create(nameof(IsValidationRequired),
                                                        typeof(bool),
                                                        typeof(CustomEntry),
                                                        true,
                                                        BindingMode.TwoWay);

        /// <summary>
        /// Defaults to Colors.Transparent, so until a colour is assigned, the stored error border
        /// colour is fully transparent.
        /// </summary>
        public static readonly BindableProperty BorderErrorColorProperty =
                               BindableProperty.Create(nameof(BorderErrorColor),
                                                       typeof(Color),
                                                       typeof(CustomEntry),
                                                       Colors.Transparent,
                                                       BindingMode.TwoWay);

        /// <summary>
        /// One-way with an empty default, so the bound source supplies the message and the control
        /// never writes it back.
        /// </summary>
        public static readonly BindableProperty ErrorTextProperty =
                            BindableProperty.Create(nameof(ErrorText),
                                                    typeof(string),
                                                    typeof(CustomEntry),
                                                    string.Empty,
                                                    BindingMode.OneWay);

        /// <summary>
        /// Stored as a single string with an empty default, and this class does not split or apply
        /// it.
        /// </summary>
        public static readonly BindableProperty CharactersToRemoveProperty =
                        BindableProperty.Create(nameof(CharactersToRemove),
                                                typeof(string),
                                                typeof(CustomEntry),
                                                string.Empty,
                                                BindingMode.TwoWay);
        #endregion        
        public bool IsBorderErrorVisible
        {
            get { return (bool)GetValue(IsBorderErrorVisibleProperty); }
            set { SetValue(IsBorderErrorVisibleProperty, value); }
        }

        public bool IsValidationRequired
        {
            get { return (bool)GetValue(IsValidationRequiredProperty); }
            set { SetValue(IsValidationRequiredProperty, value); }
        }

        /// <summary>
        /// Read with a direct cast to Color, and the Transparent default keeps the getter from
        /// returning null unless null is set explicitly.
        /// </summary>
        public Color BorderErrorColor
        {
            get { return (Color)GetValue(BorderErrorColorProperty); }
            set { SetValue(BorderErrorColorProperty, value); }
        }

        public string ErrorText
        {
            get { return (string)GetValue(ErrorTextProperty); }
            set { SetValue(ErrorTextProperty, value); }
        }

        public string CharactersToRemove
        {
            get { return (string)GetValue(CharactersToRemoveProperty); }
            set { SetValue(CharactersToRemoveProperty, value); }
        }
    }
}
