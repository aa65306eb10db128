using LorvaVel.Corporate.ViewModel.Account;

namespace LorvaVel.Corporate.Views.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountDetails : ContentPage, IQueryAttributable
    {
        private static readonly string TAG = typeof(AccountDetails).Name;

        public AccountDetails()
        {
            // The view model is assigned before InitializeComponent so bindings created while
            // loading the XAML resolve against it from the start.
            BindingContext = new AccountDetailsViewModel();
            InitializeComponent();
            

        }

        #region method

        public void ApplyQueryAttributesTo(BindableObject bindable, IDictionary<string, object> query)
        {
            try
            {
                // Only an AccountDetails instance receives the query; any other bindable is
                // ignored, and exceptions from applying it are swallowed.
                if (bindable is AccountDetails page)
                {
                    page.OnApplyQueryAttributes(query);
                }
            }
            catch (Exception ex)
            {

            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();


        }

        #endregion
    }
}
