/*
 * A MAUI content view that shows a pop-up list of PopupDropDownModel items. Bindable properties
 * hold its header, heights, image bytes, colour, blur flag, items and selection. Reading
 * PopupItemsSource also recalculates PopupDynamicHeight. Tapping a row reads its model from the
 * row label's BindingContext, puts it into the popUpList selection and hides the view. Cancel and
 * the second tap handler only hide it.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.UserControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopUpAccountDropDown : ContentView
    {
        /// <summary>
        /// Parameterless callback type raised after PopupSelectedItem is assigned.
        /// </summary>
        public delegate void SelectionChange();
        /// <summary>
        /// Plain property, not an event, so each assignment replaces any previous handler.
        /// </summary>
        public SelectionChange SelectedItemChange { get; set; }
        public PopUpAccountDropDown()
        {
            InitializeComponent();
        }
        public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(PopUpAccountDropDown), false, BindingMode.OneWay);
        public bool BlurImage
        {
            set { SetValue(BlurImageProperty, value); }
            get { return (bool)GetValue(BlurImageProperty); }
        }
        /// <summary>
        /// Default is null, so consumers must allow for no colour being set.
        /// </summary>
        public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor), typeof(Color), typeof(PopUpAccountDropDown), null, BindingMode.OneWay);
        public Color BGColor
        {
            set { SetValue(BGColorProperty, value); }
            get { return (Color)GetValue(BGColorProperty); }
        }
        #region Properties
        /// <summary>
        /// Raw image bytes; defaults to null.
        /// </summary>
        public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(PopUpAccountDropDown), null, BindingMode.OneWay);
        public byte[] ImgBAr
        {
            set { SetValue(ImgBArProperty, value); }
            get { return (byte[])GetValue(ImgBArProperty); }
        }

        public static readonly BindableProperty PopupHeaderTextProperty = BindableProperty.Create(nameof(PopupHeaderText), typeof(string), typeof(PopUpAccountDropDown), string.Empty, BindingMode.OneWay);

        public string PopupHeaderText
        {
            set { SetValue(PopupHeaderTextProperty, value); }
            get { return (string)GetValue(PopupHeaderTextProperty); }
        }
        /// <summary>
        /// Popup frame height
        /// </summary>
        public static readonly BindableProperty PopupHeightProperty = BindableProperty.Create(nameof(PopupHeight), typeof(double), typeof(PopUpAccountDropDown), 220.00, BindingMode.OneWay);
        public double PopupHeight
        {
            set { SetValue(PopupHeightProperty, value); }
            get { return (double)GetValue(PopupHeightProperty); }
        }
        /// <summary>
        /// Gets or sets the popup dynamic height.
        /// </summary>
        /// <value>
        /// The popup dynamic height.
        /// </value>
        public static readonly BindableProperty PopupDynamicHeightProperty = BindableProperty.Create(nameof(PopupDynamicHeight), typeof(double), typeof(PopUpAccountDropDown), 220.00, BindingMode.OneWay);
        /// <summary>
        /// Starts at 220, the same as PopupHeight, until the PopupItemsSource getter overwrites it.
        /// </summary>
        public double PopupDynamicHeight
        {
            set { SetValue(PopupDynamicHeightProperty, value); }
            get { return (double)GetValue(PopupDynamicHeightProperty); }
        }
        public static readonly BindableProperty PopupItemsSourceProperty = BindableProperty.Create(nameof(PopupItemsSource), typeof(IEnumerable), typeof(PopUpAccountDropDown), null, BindingMode.OneWay);

        public IEnumerable PopupItemsSource
        {
            get
            {
                // The stored value must be null or an ObservableCollection<PopupDropDownModel>;
                // any other IEnumerable makes this cast throw InvalidCastException.
                ObservableCollection<PopupDropDownModel> PopupData = (ObservableCollection<PopupDropDownModel>)GetValue(PopupItemsSourceProperty);
                // A null or empty collection leaves the previous dynamic height unchanged.
                if (PopupData != null && PopupData.Count > 0)
                {
                    // The getter writes to another bindable property, so every read of a non-empty
                    // list recalculates the height, keyed by this control's identifier string.
                    PopupDynamicHeight = AppUtility.GetDropDownHeight(PopupData, $"POPUP_ACCOUNT_DROPDOWN");
                }
                return PopupData;
            }
            set { SetValue(PopupItemsSourceProperty, value); }
        }
        /// <summary>
        /// Popup Item Selected
        /// </summary>
        public static readonly BindableProperty PopupSelectedItemProperty = BindableProperty.Create(nameof(PopupSelectedItem), typeof(PopupDropDownModel), typeof(PopupDropDownModel), null, BindingMode.TwoWay);
        public PopupDropDownModel PopupSelectedItem
        {
            set
            {
                // Bindings write through SetValue directly, so the code below runs only when this
                // CLR setter is called.
                SetValue(PopupSelectedItemProperty, value);
                // The view is hidden before the callback runs, so the handler sees the pop-up
                // already closed.
                this.IsVisible = false;
                if (this.SelectedItemChange != null)
                {
                    this.SelectedItemChange();
                }
            }
            get { return (PopupDropDownModel)GetValue(PopupSelectedItemProperty); }
        }

        /// <summary>
        /// TwoWay lets the hidden state flow back to a bound source when SetPopupVisibility clears
        /// it.
        /// </summary>
        public static readonly BindableProperty IsPopupVisibleVisibleProperty = BindableProperty.Create(nameof(IsPopupVisibleVisible), typeof(bool), typeof(PopUpAccountDropDown), false, BindingMode.TwoWay);
        public bool IsPopupVisibleVisible
        {
            set { SetValue(IsPopupVisibleVisibleProperty, value); }
            get { return (bool)GetValue(IsPopupVisibleVisibleProperty); }
        }
        /// <summary>
        /// Popup Item Selected
        /// </summary>
        public PopupDropDownModel PopupItemSelected { get; set; }
        #endregion

        void BtnCancel_Clicked(System.Object sender, System.EventArgs e)
        {
            SetPopupVisibility(false);
        }

        /// <summary>
        /// Sets IsVisible and IsPopupVisibleVisible together to the same value.
        /// </summary>
        private void SetPopupVisibility(bool flag)
        {
            this.IsVisible = flag;
            IsPopupVisibleVisible = flag;
        }

        /// <summary>
        /// The sender is the tapped row. FindByName searches that row's name scope for the template
        /// labels.
        /// </summary>
        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            PopupDropDownModel popModel = null;
            Element element = sender as Element;
            Label popupLabelText = null;

            if (element != null)
            {
               popupLabelText = element.FindByName("LabelOptionText") as Label;
                Label? popupLabelValue = element.FindByName("LabelOptionValue") as Label;
                if (popupLabelText != null)
                {
                    // The option label's BindingContext is the row's data item.
                    popModel = popupLabelText.BindingContext as PopupDropDownModel;
                }
            }

            // If the sender is not an Element, the label is missing, or its context is not a
            // PopupDropDownModel, nothing changes and the pop-up stays open.
            if (popModel == null)
            {
             return;
            }

            // When nothing is selected, a blank placeholder model is selected first, so the
            // selection goes from null to the placeholder and then to the tapped item.
            if (popUpList.SelectedItem == null)
            {
                popUpList.SelectedItem = new PopupDropDownModel();                
            }

            popUpList.SelectedItem = popModel;

            // Closing comes after the selection is set.
            SetPopupVisibility(false);
        }

        void TapGestureRecognizer_Tapped_1(System.Object sender, Microsoft.Maui.Controls.TappedEventArgs e)
        {
            // Only IsVisible changes here; IsPopupVisibleVisible keeps its value.
            this.IsVisible = false;
        }
    }
}
