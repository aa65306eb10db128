using LorvaVel.Corporate.ViewModel.Account;

namespace LorvaVel.Corporate.Views.Account
{
#if ACCOUNTDETAILS_REPEATS // the attribute is on AccountDetails.xaml.cs
    [XamlCompilation(XamlCompilationOptions.Compile)]
#endif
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
                    page.ApplyQueryAttributes(query);
                }
            }
            catch (Exception ex)
            {

            }
        }

#if ACCOUNTDETAILS_REPEATS // OnAppearing is built from AccountDetails.Handlers.xaml.cs (the fullest)
        protected override void OnAppearing()
        {
            base.OnAppearing();


        }
#endif

        #endregion
    }
}
