/*
 * Shows a popup option menu whose tap handler hides the menu and then runs a caller-supplied
 * delete callback. Setting IsVisible through this class records the control in
 * AppUtility.PopupBoxShown when shown and clears it when hidden.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using System;
using LorvaVel.Shared.Contracts;

namespace LorvaVel.Corporate.Views.UserControls
{
    public partial class OptionMenu_StandingOrder : ContentView, IMessageTransfer
    {
        internal ViewModelBase _vm;
        public OptionMenu_StandingOrder()
        {
            InitializeComponent();
            _vm = new ViewModelBase(Navigation, null); // a control is no page: the view model gets none
            BindingContext = _vm;
        }

        void Delete_Tapped(object sender, EventArgs e)
        {
            string resid = ((StackLayout)sender).Id.ToString();
            // The tap goes through EventDebouncer, keyed by the tapped layout's Id; when it
            // returns false, the tap is dropped.
            if (!EventDebouncer.ShouldBounce(resid))
            {
                return;
            }

            if (this.DelTemplate != null)
            {
                // Hiding the menu first clears AppUtility.PopupBoxShown before the callback runs.
                IsVisible = false;
                DelTemplate();
            }
        }

        /// <summary>
        /// When this is null, a tap does nothing and the menu stays open.
        /// </summary>
        public DeleteTemplate DelTemplate { get; set; }

        /// <summary>
        /// This hides the base property, so a set made through a ContentView reference skips the
        /// PopupBoxShown update.
        /// </summary>
        public new bool IsVisible
        {
            get
            {
                return base.IsVisible;
            }
            set
            {
                base.IsVisible = value; if (value)
                {
                    AppUtility.PopupBoxShown = this;
                }
                else if (!value)
                {
                    AppUtility.PopupBoxShown = null;
                }
            }
        }

        public delegate void DeleteTemplate();


    }
}
