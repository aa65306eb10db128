/*
 * Code-behind for a .NET MAUI page that lists the user's accounts through AccountSummaryVM and
 * reacts to taps on the account rows. The constructor builds a row card in code and sets the view
 * model as the binding context. ApplyQueryAttributes and OnAppearing both call OnLoad, guarded by
 * a shared flag, so the account details are requested once per page instance. Tapping a row copies
 * fields of its ModelAccountSummary into a dictionary and pushes either a credit card details page
 * or a general account details page. A long press shows a row's options for three seconds, and the
 * notification icon toggles that account's notification state. Most handlers first reset ShowMore
 * and the option flags across AccountList, so option menus on other rows close before one row is
 * acted on.
 */
using LorvaVel.Shared.Contracts;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.Views.Account
{
    public partial class AccountSummary : ContentPage, IQueryAttributable, IMessageTransfer
    {
        /// <summary>
        /// The one view model instance, created in the constructor and used as BindingContext.
        /// Every handler reads and changes its AccountList, so all row state is shared through it.
        /// </summary>
        private AccountSummaryVM accountSummaryVM { get; set; }
        private string moduleName = string.Empty;
        private IQueryAttributable _queryAttributableImplementation;
        private ModelID modelID;
        /// <summary>
        /// Set from the FromNotification query entry in ApplyQueryAttributes and reset to false at
        /// the start of each call.
        /// </summary>
        private bool isNotificationData = false;
        /// <summary>
        /// Login signature taken from the SignatureModelID query entry and passed to
        /// LoadAccountDetail by OnLoad. It keeps its default value when navigation arrives without
        /// that key.
        /// </summary>
        private LoginSignatureID _SignatureModelId;
        /// <summary>
        /// Guard shared by OnAppearing, ApplyQueryAttributes and OnLoad, so account details are
        /// loaded only once per page instance. OnLoad sets it before it starts loading.
        /// </summary>
        private bool __isAlreadyLoadedOnce = false;

        public AccountSummary()
        {
            // InitializeComponent must run first so the XAML-defined elements exist before the row
            // template and the bindings are set up.
            InitializeComponent();
            // Builds the card layout for one account row in code. It reads sizes and colours
            // through GetStaticResource, which looks in the page resources and then in the
            // application resources.
            LoadDataTemplate();
            accountSummaryVM = new AccountSummaryVM();
            // Bindings in both the XAML and the code-built template resolve against this view
            // model.
            BindingContext = accountSummaryVM;
            _queryAttributableImplementation = new QueryAttributableimplementation();
            messageReceiver = new MessageReceiver(this);

        }

        protected override void OnAppearing()
        {
            // The first appearance triggers the one-time load, unless ApplyQueryAttributes has
            // already done it.
            if (!__isAlreadyLoadedOnce)
            {
                OnLoad();
            }
            // A pending execution error stored in ProcessHelper is shown on every appearance, and
            // this happens before the logout check.
            if (!string.IsNullOrEmpty(ProcessHelper.ExecutionError))
            {
                ExecutionErrorHelper.ShowErrorMessage();
            }


            // After logout, the rest of the appearance work is skipped: row cleanup, balance
            // refresh and notification count.
            if (ProcessHelper.IsLogedout)
            {
                return;
            }
            // Closes any option menu left open, for example by a long press, when the user returns
            // to the page. Example: with three rows and only the second one open, all three end up
            // closed.
            var accounts = accountSummaryVM.AccountList.Where(ac => ac.IsMoreOptionVisible == true);

            foreach (var item in accounts)
            {
                item.IsMoreOptionVisible = false;
            }

            // The flag lives in ProcessHelper, so any code can request a balance refresh. Clearing
            // it right after the refresh means each request causes exactly one refresh.
            if (ProcessHelper.AccountListUpdated)
            {
                accountSummaryVM.RefreshAccountBalance();
                ProcessHelper.AccountListUpdated = false;
            }

            // Re-reads the unread notification count on every appearance so the count stays
            // current.
            ProcessHelper.NotificationCount = MessageCenter.Shared.GetUnReadNotCount();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        #region Events

        /// <summary>
        /// Receives the navigation query. It stores the signature, reads the FromNotification flag
        /// and then runs the guarded OnLoad. The notification branch and the plain branch both end
        /// in that same guarded call. Any exception, including a failed cast of a query value, is
        /// caught and ignored, and the remaining steps of the method are skipped.
        /// </summary>
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            isNotificationData = false;

            try
            {
                // The signature is read before the count check, so it is stored even when it is
                // the only entry.
                if (query.ContainsKey("SignatureModelID"))
                {
                    _SignatureModelId = (LoginSignatureID)query["SignatureModelID"];
                }
                if (query != null && query.Count > 0)
                {
                    this.UpdateNotificationBagde();
                    if (query.ContainsKey("FromNotification"))
                    {
                        if (query["FromNotification"] != null)
                        {
                            // The value must be a boxed bool. Any other type throws, and the catch
                            // below handles it.
                            isNotificationData = (bool)query["FromNotification"];
                        }

                    }

                    if (isNotificationData == true)
                    {
                        // A non-empty NotificationPaymentCategory marks the notification as a
                        // payment notification, which triggers an extra badge update.
                        var IsNotificationPayment = !string.IsNullOrEmpty(ProcessHelper.NotificationPaymentCategory);

                        if (IsNotificationPayment)
                        {
                            this.UpdateNotificationBagde();
                        }
                        if (!__isAlreadyLoadedOnce)
                        {
                            OnLoad();
                        }
                    }
                    else
                    {
                        if (!__isAlreadyLoadedOnce)
                        {
                            OnLoad();
                        }
                    }

                }
                else
                {
                    // An empty query still triggers the first load.
                    if (!__isAlreadyLoadedOnce)
                    {
                        OnLoad();
                    }
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Moves the selection from Default to Result only. When the selection is already Result or
        /// Source, the click does nothing.
        /// </summary>
        private async void ActionButton_Clicked(object sender, EventArgs e)
        {
            if (_Navigation.SelectedOption == ActionSelectionButton.EnumSelectedOption.Result)
            {
                return;
            }
            if (_Navigation.SelectedOption == ActionSelectionButton.EnumSelectedOption.Source)
            {
                return;
            }
            _Navigation.SelectedOption = ActionSelectionButton.EnumSelectedOption.Result;
        }
        /// <summary>
        /// This handler and the next two set the selection directly, without the checks that
        /// ActionButton_Clicked makes.
        /// </summary>
        private void DefaultActionButton_Clicked(object sender, EventArgs e)
        {
            _Navigation.SelectedOption = ActionSelectionButton.EnumSelectedOption.Default;
        }
        private void ResultActionButton_Clicked(object sender, EventArgs e)
        {
            _Navigation.SelectedOption = ActionSelectionButton.EnumSelectedOption.Result;
        }
        private void SourceActionButton_Clicked(object sender, EventArgs e)
        {
            _Navigation.SelectedOption = ActionSelectionButton.EnumSelectedOption.Source;
        }
        private void AddBeneficiary_Clicked(object sender, EventArgs e)
        {
            // Pushes a new beneficiary details page onto the navigation stack.
            Navigation.PushAsync(new BenificiaryDetails());
        }
        private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
        {
        }
        private void TapGestureRecognizer_Search(object sender, TappedEventArgs e)
        {
        }
        private void TapGestureRecognizer_QuickPay(object sender, TappedEventArgs e)
        {
        }

        private void TapGestureRecognizer_HamburguerMenu(object sender, TappedEventArgs e)
        {
        }
        /// <summary>
        /// Row tap handler, wired up by LoadDataTemplate. The recognizer's Parent is the card it is
        /// attached to, and the card's BindingContext is the row's ModelAccountSummary. All rows'
        /// options are collapsed first, then the account type decides which details page opens.
        /// </summary>
        private void TapGestureRecognizer_Tapped_2(object sender, TappedEventArgs e)
        {

            var bindingContext = (Layout)((TapGestureRecognizer)(sender)).Parent;

            var ob = (ModelAccountSummary)bindingContext.BindingContext;

            foreach (var i in accountSummaryVM.AccountList)
            {
                i.ShowMore = 0;
                i.IsMoreOptionVisible = false;
            }

            // Credit cards get a 17-entry dictionary with the due date, the balances and the local
            // and foreign limits. Other accounts get a 7-entry dictionary that starts with
            // PayeeName. Both pass the row model itself as AppAccountStore.
            if (ob._accountType == AccountTypes.CreditCard)
            {
                var param = new Dictionary<String, object>
                            {
                            {"AccountCurrency", ob.Currency},
                            {"AccountDescription", ob.AccountDescription},
                            {"AccountNumber", ob.AccountNumber},
                            {"AccountType", ob._accountType },
                            {"AccountNumberForDisplay", ob.AccountNumberforDisplaywithoutbrackets },
                            {"NextPaymentDate", ob.NextDueDate},
                            {"NextPaymentAmount", ob.NextPaymentAmount},
                            {"CurrentBalance", ob.AccountBalance },
                            {"StatementBalance", ob.StatementBalance },
                            {"TotalOutstanding", ob.TotalOutstanding},
                            {"AmountMinimumLocal", ob.AmountMinimumLocal},
                            {"AmountLimitLocal", ob.AmountLimitLocal},
                            {"AmountMinimumForeign", ob.AmountMinimumForeign},
                            {"AmountLimitForeign", ob.AmountLimitForeign},
                            {"AccountLimitLocal", ob.AccountLimitLocal},
                            {"AccountLimitForeign", ob.AccountLimitForeign},
                            {"AppAccountStore", ob }
                            };

                Navigation.PushAsync(new CreditCardAccountDetails(param));

            }
            else
            {
                var param = new Dictionary<String, object>
                            {
                            {"PayeeName", ob.AccountName},
                            {"AccountNumber", ob.AccountNumber},
                            {"AccountCurrency", ob.Currency},
                            {"AccountDescription", ob.AccountDescription},
                            {"AccountType", ob._accountType },
                            {"AccountNumberForDisplay", ob.AccountNumberforDisplaywithoutbrackets },
                            {"AppAccountStore", ob }
                            };

                Navigation.PushAsync(new AccountDetails(param));
            }
        }

        /// <summary>
        /// Press handler on a row Grid. It highlights gridAccStatement in light gray, then opens
        /// the same details pages as a row tap. Unlike TapGestureRecognizer_Tapped_2, it keeps the
        /// pressed row's option menu state by comparing AccountId values.
        /// </summary>
        private void Row_Down(object sender, TappedEventArgs e)
        {
            this.gridAccStatement.BackgroundColor = Colors.LightGray;

            // The sender must be a Grid whose BindingContext is a ModelAccountSummary; otherwise
            // the cast throws.
            var bindingContext = GetBindingContext(sender);
            var ob = (ModelAccountSummary)bindingContext;

            foreach (var i in accountSummaryVM.AccountList)
            {
                i.ShowMore = 0;
                if (i.AccountId != bindingContext.AccountId)
                {
                    i.IsMoreOptionVisible = false;
                }
            }

            // Same credit card versus general account split, with the same 17-entry and 7-entry
            // dictionaries as the tap handler.
            if (ob._accountType == AccountTypes.CreditCard)
            {
                var param = new Dictionary<String, object>
                            {
                            {"AccountCurrency", ob.Currency},
                            {"AccountDescription", ob.AccountDescription},
                            {"AccountNumber", ob.AccountNumber},
                            {"AccountType", ob._accountType },
                            {"AccountNumberForDisplay", ob.AccountNumberforDisplaywithoutbrackets },
                            {"NextPaymentDate", ob.NextDueDate},
                            {"NextPaymentAmount", ob.NextPaymentAmount},
                            {"CurrentBalance", ob.AccountBalance },
                            {"StatementBalance", ob.StatementBalance },
                            {"TotalOutstanding", ob.TotalOutstanding},
                            {"AmountMinimumLocal", ob.AmountMinimumLocal},
                            {"AmountLimitLocal", ob.AmountLimitLocal},
                            {"AmountMinimumForeign", ob.AmountMinimumForeign},
                            {"AmountLimitForeign", ob.AmountLimitForeign},
                            {"AccountLimitLocal", ob.AccountLimitLocal},
                            {"AccountLimitForeign", ob.AccountLimitForeign},
                            {"AppAccountStore", ob }
                            };

                Navigation.PushAsync(new CreditCardAccountDetails(param));

            }
            else
            {
                var param = new Dictionary<String, object>
                            {
                            {"PayeeName", ob.AccountName},
                            {"AccountNumber", ob.AccountNumber},
                            {"AccountCurrency", ob.Currency},
                            {"AccountDescription", ob.AccountDescription},
                            {"AccountType", ob._accountType },
                            {"AccountNumberForDisplay", ob.AccountNumberforDisplaywithoutbrackets },
                            {"AppAccountStore", ob }
                            };

                Navigation.PushAsync(new AccountDetails(param));

            }
        }

        /// <summary>
        /// Both handlers pass the sender on to OnLongPress; the event arguments are not used.
        /// </summary>
        private async void Row_Hold(object sender, TextChangedEventArgs e)
        {
            await OnLongPress(sender);
        }

        private async void TapGestureRecognizer_Tapped_3(object sender, TappedEventArgs e)
        {
            await OnLongPress(sender);
        }

        /// <summary>
        /// Shows one row's option menu for three seconds. If ExecutionErrorHelper.ShowErrorMessage
        /// reports an error, nothing else happens.
        /// </summary>
        private async Task OnLongPress(object sender)
        {
            if (ExecutionErrorHelper.ShowErrorMessage()) { return; }

            var bindingContext = GetBindingContext(sender);

            // Publishes a "Wiggle" message through MessagingCenter, with the row model as its
            // argument, before the menu is shown.
            MessagingCenter.Send(this, "Wiggle", bindingContext);

            foreach (var item in accountSummaryVM.AccountList)
            {
                item.ShowMore = 0;
                // The comparison is by reference, so only the exact row object keeps its menu
                // state.
                if (item != bindingContext)
                {
                    item.IsMoreOptionVisible = false;
                }
            }

            bindingContext.IsMoreOptionVisible = true;                        
            // Example: a press at t=0 shows the menu and at t=3 s it hides again. A press on
            // another row inside that window closes the first menu at once, and the first row's
            // pending hide later sets an already false flag.
            await Task.Delay(3000);
            bindingContext.IsMoreOptionVisible = false;
        }

        /// <summary>
        /// Casts the sender to Grid and reads its BindingContext as the row model. A sender that is
        /// not a Grid, or a context of another type, throws InvalidCastException.
        /// </summary>
        private ModelAccountSummary GetBindingContext(object sender)
        {
            ModelAccountSummary bindingContext;

            bindingContext = (ModelAccountSummary)
            (
            (
            (Grid)(sender)
            ).BindingContext);

            return bindingContext;
        }

        private ModelAccountSummary GetBindingContext(TappedEventArgs e)
        {
            ModelAccountSummary bindingContext;
            var accountSummary = e.Parameter as AccountSummary;
            bindingContext = (ModelAccountSummary)(accountSummary.BindingContext);
            return bindingContext;
        }
        #endregion

        #region Methods  

        public void UpdateNotificationBagde()
        {
        }
        /// <summary>
        /// Gets called on accountsummary page once user logs in..
        /// </summary>
        public void OnLoad()
        {
            try
            {
                // The flag is set before the load call, so a load that throws is not retried by
                // later appearances or query updates. The exception itself is swallowed.
                __isAlreadyLoadedOnce = true;
                // Loads using the signature captured from the query, or the field's default value
                // if no signature arrived.
                accountSummaryVM.LoadAccountDetail(_SignatureModelId);
            }
            catch (Exception)
            {
            }
        }

        public void OnLoadAfterPW()
        {
        }
        #endregion

        /// <summary>
        /// Notification icon tap handler. The recognizer's BindingContext is read as the row model
        /// and passed to the toggle.
        /// </summary>
        private void TapGestureRecognizer_MuteUnmuteNotification(object sender, TappedEventArgs e)
        {
            var bindingContext = (ModelAccountSummary)((TapGestureRecognizer)sender).BindingContext;
            MuteUnMuteAccount(bindingContext);
        }

        /// <summary>
        /// Toggles the notification state of the given row and shows only that row's options
        /// button, hiding the buttons on all other rows. Afterwards it flips IsWiggleRunning and
        /// reassigns the page's BindingContext.
        /// </summary>
        private void MuteUnMuteAccount(ModelAccountSummary bindingContext)
        {
            int i = 0;

            // Iterates over a copy because AccountList[i] is written inside the loop, and that
            // would break an enumerator over the live collection. The counter i follows the
            // position in the copy, which equals the list index.
            foreach (var item in accountSummaryVM.AccountList.ToList())
            {
                item.ShowMore = 0;
                if (item == bindingContext)
                {
                    // Example: symbol "t" becomes "N" with colour #cf222d, and a second tap sets
                    // it back to "t" with #000000. The glyph stays "t" in both states; only its
                    // colour changes.
                    if (bindingContext.NotificationSymbol != "N")
                    {
                        item.NotificationSymbol = "N";
                        item.NotificationFontIcon = "t";
                        item.NotificationFontIconColor = "#cf222d";
                    }

                    else
                    {
                        item.NotificationSymbol = "t";
                        item.NotificationFontIcon = "t";
                        item.NotificationFontIconColor = "#000000";
                    }
                    item.MoreOptionVisible = true;
                }

                else
                {
                    item.ShowMore = 0;
                    item.MoreOptionVisible = false;

                }
                // Writes each item back at the index it came from, so the list's indexer setter
                // runs once for every row.
                accountSummaryVM.AccountList[i] = item;
                ++i;
            }

            // Both branches reassign the same view model to the page found by GetVisualTreeParent.
            // They differ only in the new IsWiggleRunning value: true becomes false, and false
            // becomes true.
            if (accountSummaryVM.IsWiggleRunning)
            {
                accountSummaryVM.IsWiggleRunning = false;

                var page = GetVisualTreeParent() as AccountSummary;

                page.BindingContext = accountSummaryVM;
            }
            else
            {
                accountSummaryVM.IsWiggleRunning = true;

                var page = GetVisualTreeParent() as AccountSummary;

                page.BindingContext = accountSummaryVM;
            }
        }

        /// <summary>
        /// Walks Parent links up to the first Page. Because AccountSummary is itself a ContentPage,
        /// the loop ends at once and returns this page.
        /// </summary>
        Element GetVisualTreeParent()
        {
            Element view = this;
            while (!(view is Page))
            {
                view = view.Parent;
            }

            return view;
        }        
        /// <summary>
        /// Answers IMessageTransfer requests. Both handled message types return the view model, and
        /// any other type also returns it unchanged. TransferLastItem first closes every row's
        /// options.
        /// </summary>
        public object BubbleMessage(MessageType messgeType)
        {
            var messageResult = this.accountSummaryVM;
            var lastItem = new ModelAccountSummary();

            switch (messgeType)
            {
                case MessageType.AccountDetail:
                    messageResult = this.accountSummaryVM;
                    break;
                case MessageType.TransferLastItem:
                    foreach (var item in accountSummaryVM.AccountList)
                    {
                        item.ShowMore = 0;
                        item.IsMoreOptionVisible = false;
                    }
                    if (accountSummaryVM.AccountList != null)
                    {
                        // Drops credit cards, then skips Count - 1 items, where Count is taken
                        // from the whole unfiltered list, and takes the first remaining item or
                        // null.
                        lastItem.AccountList = accountSummaryVM.AccountList
                       .Where(item => item.AccountType != AccountTypes.CreditCard)
                       .Skip(accountSummaryVM.AccountList.Count - 1)
                       .FirstOrDefault();
                    }
                    else
                    {
                        lastItem.AccountList = null;
                    }
                    break;
            }
            return messageResult;
        }



        /// <summary>
        /// Options button handler. It reads the row model from the button's BindingContext and
        /// builds the same dictionaries as a row tap.
        /// </summary>
        private void ListItem_Tapped(object sender, EventArgs e)
        {
            ModelAccountSummary _modelAccountSummary = null;
            var lstNotificationType = new List<ModelNotificationType>();
            _modelAccountSummary = (ModelAccountSummary)((Element)sender).BindingContext;

            if (_modelAccountSummary._accountType == AccountTypes.CreditCard)
            {
                var param = new Dictionary<String, object>
                {
                    {"AccountCurrency", _modelAccountSummary.Currency},
                    {"AccountDescription", _modelAccountSummary.AccountDescription},
                    {"AccountNumber", _modelAccountSummary.AccountNumber},
                    {"AccountType", _modelAccountSummary._accountType },
                    {"AccountNumberForDisplay", _modelAccountSummary.AccountNumberforDisplaywithoutbrackets},
                    {"NextPaymentDate", _modelAccountSummary.NextDueDate},
                    {"NextPaymentAmount", _modelAccountSummary.NextPaymentAmount},
                    {"CurrentBalance", _modelAccountSummary.AccountBalance },
                    {"StatementBalance", _modelAccountSummary.StatementBalance },
                    {"TotalOutstanding", _modelAccountSummary.TotalOutstanding},
                    {"AmountMinimumLocal", _modelAccountSummary.AmountMinimumLocal},
                    {"AmountLimitLocal", _modelAccountSummary.AmountLimitLocal},
                    {"AmountMinimumForeign", _modelAccountSummary.AmountMinimumForeign},
                    {"AmountLimitForeign", _modelAccountSummary.AmountLimitForeign},
                    {"AccountLimitLocal", _modelAccountSummary.AccountLimitLocal},
                    {"AccountLimitForeign", _modelAccountSummary.AccountLimitForeign},
                    {"AppAccountStore", _modelAccountSummary }
                };

                // A count below one means the list holds no FundsTransferCategory entry, so the
                // constructor without the list is used. Otherwise the list is passed to the
                // details page as well.
                if (lstNotificationType.Count(p=>p._Name== NotificationTypeCategory.EnumNotificationCategory.FundsTransferCategory) < 1)
                {
                    Navigation.PushAsync(new CreditCardAccountDetails(param));
                }
                else
                {
                    Navigation.PushAsync(new CreditCardAccountDetails(param, lstNotificationType));
                }

            }
            else
            {
                var param = new Dictionary<String, object>
                {
                    {"PayeeName", _modelAccountSummary.AccountName},
                    {"AccountNumber", _modelAccountSummary.AccountNumber},
                    {"AccountCurrency", _modelAccountSummary.Currency},
                    {"AccountDescription", _modelAccountSummary.AccountDescription},
                    {"AccountType", _modelAccountSummary._accountType },
                    {"AccountNumberForDisplay", _modelAccountSummary.AccountNumberforDisplaywithoutbrackets},
                    {"AppAccountStore", _modelAccountSummary }
                };
                // Same rule for general accounts: the list is passed only when it holds at least
                // one FundsTransferCategory entry.
                if (lstNotificationType.Count(p => p._Name == NotificationTypeCategory.EnumNotificationCategory.FundsTransferCategory) < 1)
                {
                    Navigation.PushAsync(new AccountDetails(param));
                }
                else
                {
                    Navigation.PushAsync(new AccountDetails(param, lstNotificationType));
                }
            }
        }

        /// <summary>
        /// Climbs the Parent chain from definer to the enclosing AccountSummary and returns that
        /// page's BindingContext cast to T. It returns default(T) when no such ancestor exists, or
        /// when definer is itself the page, because the loop checks the type before it steps up.
        /// Any object on the way that is not an Element makes the cast throw.
        /// </summary>
        private T GetEventParentContext<T>(object definer)
        {
            T _Context = default(T);
            object sourceElement = definer;
            while (sourceElement != null && sourceElement.GetType() != typeof(AccountSummary))
            {
                sourceElement = ((Element)sourceElement).Parent;
                if (sourceElement != null && sourceElement.GetType() == typeof(AccountSummary))
                {
                    _Context = (T)((AccountSummary)sourceElement).BindingContext;
                    break;
                }
            }
            return _Context;
        }
        /// <summary>
        /// Routes a tap on a row Grid to the mute and unmute toggle for that row.
        /// </summary>
        private void ListView_Tapped(object sender, EventArgs e)
        {
            var _modelAccountSummary = GetBindingContext(sender);
            MuteUnMuteAccount(_modelAccountSummary);
        }

        private void Label_Tapped(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds one account card. The outer stack is tappable and binds ClassId to AccountNumber;
        /// inside is a white rounded border with a drop shadow and an 8-unit coloured left bar.
        /// Next come a header with the name and options, a row with account type, amount and
        /// currency, the display account number, and a 10-unit transparent spacer. Static resources
        /// are resolved once here, while dynamic resources follow later resource changes.
        /// </summary>
        private object LoadDataTemplate()
        {
            var accountItem = new StackLayout
            {
                Spacing = 0,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(10, 0, 10, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            accountItem.SetBinding(Element.ClassIdProperty, new Binding("AccountNumber"));
            var accountItemTap = new TapGestureRecognizer();
            // A tap anywhere on the card opens the account details through
            // TapGestureRecognizer_Tapped_2.
            accountItemTap.Tapped += TapGestureRecognizer_Tapped_2;
            accountItem.GestureRecognizers.Add(accountItemTap);

            var accountBorder = new Border
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 0, 0),
                BackgroundColor = Colors.White,
                VerticalOptions = LayoutOptions.FillAndExpand,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7) },
                Shadow = new Shadow
                {
                    Brush = new SolidColorBrush(Colors.Black),
                    Offset = new Point(0, 5),
                    Radius = 10f,
                    Opacity = 0.3f
                }
            };

            var accountRow = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };

            var leftBar = new BoxView { WidthRequest = 8 };
            // The left bar's colour comes from the row's LeftBarColor through a two-way binding.
            leftBar.SetBinding(VisualElement.BackgroundColorProperty, new Binding("LeftBarColor", BindingMode.TwoWay));
            accountRow.Children.Add(leftBar);

            var accountDetails = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // Example: at 400 units of width, the account name column gets 340 and the options
            // column gets 60.
            var headerGrid = new Grid
            {
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(0.85, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(0.15, GridUnitType.Star) }
                }
            };

            var labelAccountNumber = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                Margin = new Thickness(0),
                Padding = new Thickness(10, 10, 0, 0)
            };
            Grid.SetRow(labelAccountNumber, 0);
            Grid.SetColumn(labelAccountNumber, 0);
            labelAccountNumber.SetBinding(Label.TextProperty, new Binding("AccountName"));
            labelAccountNumber.SetDynamicResource(Label.TextColorProperty, "blurple");
            labelAccountNumber.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_bold");
            headerGrid.Children.Add(labelAccountNumber);

            // The options grid has a star column plus a second column sized by the Size50
            // resource. The options button sits in that second column, and the product row sits in
            // the first.
            var optionsGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } }
            };
            Grid.SetRow(optionsGrid, 0);
            Grid.SetColumn(optionsGrid, 1);
            var optionsColumn = new ColumnDefinition();
            optionsColumn.SetValue(ColumnDefinition.WidthProperty, GetStaticResource("Size50"));
            optionsGrid.ColumnDefinitions.Add(optionsColumn);

            // The product row starts hidden, and no binding on its IsVisible is set here.
            var productRow = new StackLayout
            {
                IsVisible = false,
                Spacing = 0,
                Padding = new Thickness(15, 15, 0, 15),
                Margin = new Thickness(0),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Start,
                BackgroundColor = Colors.White
            };
            Grid.SetRow(productRow, 0);
            Grid.SetColumn(productRow, 0);

            var productName = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontFamily = "SourceSansProRegular",
                LineBreakMode = LineBreakMode.TailTruncation,
                Margin = new Thickness(0)
            };
            productName.SetBinding(Label.TextProperty, new Binding("ProductName"));
            productName.SetDynamicResource(VisualElement.StyleProperty, "CBA/Button/Button_1");
            productName.SetValue(Label.TextColorProperty, GetStaticResource("blackTwo"));
            productRow.Children.Add(productName);

            var notificationIcon = new Image
            {
                Margin = new Thickness(5, 0, 0, 0),
                IsVisible = false,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                BackgroundColor = Colors.White
            };
            notificationIcon.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");
            notificationIcon.SetValue(VisualElement.HeightRequestProperty, GetStaticResource("Size40"));
            notificationIcon.SetBinding(Element.ClassIdProperty, new Binding("AccountNumber"));
            // The icon is a font glyph whose character and colour come from NotificationFontIcon
            // and NotificationFontIconColor, the properties that MuteUnMuteAccount changes.
            var notificationGlyph = new FontImageSource { FontFamily = "LANVANORIcon" };
            notificationGlyph.SetBinding(FontImageSource.GlyphProperty, new Binding("NotificationFontIcon"));
            notificationGlyph.SetBinding(FontImageSource.ColorProperty, new Binding("NotificationFontIconColor"));
            notificationIcon.Source = notificationGlyph;
            var notificationTap = new TapGestureRecognizer();
            // Tapping the icon toggles that account's notification state.
            notificationTap.Tapped += TapGestureRecognizer_MuteUnmuteNotification;
            notificationIcon.GestureRecognizers.Add(notificationTap);
            productRow.Children.Add(notificationIcon);
            optionsGrid.Children.Add(productRow);

            // Options button drawn with the icon font. Its visibility is bound two-way to
            // MoreOptionVisible, which MuteUnMuteAccount sets to true only for the tapped row. A
            // click goes to ListItem_Tapped.
            var option = new Button
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0, 0, 0, 0),
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button)),
                Text = "t",
                FontFamily = "LANVANORIcon",
                TextColor = Colors.Black,
                ClassId = "2",
                VerticalOptions = LayoutOptions.Start,
                BorderColor = Colors.Transparent,
                HorizontalOptions = LayoutOptions.End,
                BorderWidth = 0,
                BackgroundColor = Colors.White
            };
            Grid.SetRow(option, 0);
            Grid.SetColumn(option, 1);
            option.SetBinding(VisualElement.IsVisibleProperty, new Binding("MoreOptionVisible", BindingMode.TwoWay));
            option.SetValue(VisualElement.WidthRequestProperty, GetStaticResource("Size50"));
            option.SetValue(VisualElement.HeightRequestProperty, GetStaticResource("Size40"));
            option.Clicked += ListItem_Tapped;
            optionsGrid.Children.Add(option);
            headerGrid.Children.Add(optionsGrid);
            accountDetails.Children.Add(headerGrid);

            var accountTypeRow = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Spacing = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 10, 0),
                Orientation = StackOrientation.Horizontal
            };

            var accountType = new Label
            {
                TextColor = Colors.Black,
                Margin = new Thickness(0),
                Padding = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            accountType.SetBinding(Label.TextProperty, new Binding("AccountTypeDisplayName"));
            accountType.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
            accountTypeRow.Children.Add(accountType);

            // Amount and currency sit in two auto-sized columns pushed to the right, and both take
            // their text colour from TextForeColor.
            var amountGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                ColumnSpacing = 0,
                RowSpacing = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                RowDefinitions = { new RowDefinition { Height = GridLength.Auto } },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            var amount = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, 0, 0, 0),
                Margin = new Thickness(0)
            };
            Grid.SetRow(amount, 0);
            Grid.SetColumn(amount, 0);
            amount.SetBinding(Label.TextProperty, new Binding("Amount"));
            amount.SetDynamicResource(VisualElement.StyleProperty, "Money_Black");
            amount.SetBinding(Label.TextColorProperty, new Binding("TextForeColor"));
            amount.SetDynamicResource(Label.FontSizeProperty, "Size16");
            amountGrid.Children.Add(amount);

            var currency = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                HorizontalOptions = LayoutOptions.Start,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(4, 0, 4, 0),
                FontFamily = "SourceSansProSemibold"
            };
            Grid.SetRow(currency, 0);
            Grid.SetColumn(currency, 1);
            currency.SetBinding(Label.TextProperty, new Binding("Currency"));
            currency.SetDynamicResource(VisualElement.StyleProperty, "Currency_Black");
            currency.SetBinding(Label.TextColorProperty, new Binding("TextForeColor"));
            currency.SetDynamicResource(Label.FontSizeProperty, "Size16");
            amountGrid.Children.Add(currency);
            accountTypeRow.Children.Add(amountGrid);
            accountDetails.Children.Add(accountTypeRow);

            // Shows AccountNumberforDisplay, while the details pages receive
            // AccountNumberforDisplaywithoutbrackets.
            var lblAccountNumberForDisplay = new Label
            {
                FontFamily = "SourceSansProSemibold",
                Margin = new Thickness(0, 3, 0, 0),
                Padding = new Thickness(10, 0, 0, 10)
            };
            lblAccountNumberForDisplay.SetBinding(Label.TextProperty, new Binding("AccountNumberforDisplay"));
            lblAccountNumberForDisplay.SetDynamicResource(VisualElement.StyleProperty, "CBA/Button/Button_1");
            accountDetails.Children.Add(lblAccountNumberForDisplay);

            accountRow.Children.Add(accountDetails);
            accountBorder.Content = accountRow;
            accountItem.Children.Add(accountBorder);

            // Adds the 10-unit gap that separates one card from the next.
            var spacer = new BoxView
            {
                HeightRequest = 10,
                BackgroundColor = Colors.Transparent
            };
            accountItem.Children.Add(spacer);

            return accountItem;
        }

        /// <summary>
        /// Looks up the key in this page's resources first, then in the application's resources. It
        /// returns null when neither has the key, or when Application.Current is null and the page
        /// lacks it.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (this.Resources != null && this.Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
    }
}
