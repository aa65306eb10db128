/*
 * Code-behind for a MAUI page that receives its view model through the constructor and makes it
 * the binding context. On each navigation query it runs one-time setup of the debit amount entry,
 * then resets the status bar color.
 */
namespace LorvaVel.Corporate.Views.Login.TestPage
{
    using LorvaVel.Corporate.ViewModel.Login;
    using LorvaVel.Corporate.ViewModel;
    using System.Collections.Generic;
    using LorvaVel.Shared;
    using LorvaVel.Corporate.Behaviors;
    using LorvaVel.Corporate.CustomControl;
    using Microsoft.Maui.Controls.Xaml;

    /// <summary>
    /// the TestPage.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestPage : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Injected view model, also used as the binding context; the page hands itself to it
        /// through ContentPage.
        /// </summary>
        private TestPageViewModel vm;

        /// <summary>
        /// Initializes a new instance of the <see cref="TestPage" /> class.
        /// </summary>
        /// <param name="_vm">the _vm.</param>
        public TestPage(TestPageViewModel _vm)
        {
            // Must run before anything touches named XAML elements, which exist only after this
            // call.
            this.InitializeComponent();
            this.vm = _vm;
            vm.RemoveSafeAreaInset(this);
            vm.ContentPage = this;
            this.BindingContext = this.vm;
        }
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // The flag lives on the view model, so the behavior is added at most once per view
            // model rather than once per navigation.
            if (!vm.IsLoadedFirstTime)
            {
                InitializeUIElement();
                vm.IsLoadedFirstTime = true;
            }
            // Runs on every navigation, not only the first.
            RestoreOriginalStatusBarColor();
        }
        private void RestoreOriginalStatusBarColor()
        {
            try
            {
                // A missing dictionary, missing key or failed cast throws, and the empty catch
                // leaves the color unchanged.
                this.statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["bluelabel"];
            }

            catch
            {
            }
        }
        /// <summary>
        /// this method used to  InitializeUIElement.
        /// </summary>
        public void InitializeUIElement()
        {
            // If the named entry is not found, no behavior is added.
            var customEntry = this.txtDebitAmount.FindByName<CustomEntry>("customAmount");
            if (customEntry != null)
            {
                var behavior = new AmountWithDecimalPlacesBehaviorNew();
                customEntry.Behaviors.Add(behavior);
            }

        }
    }
}
