/*
 * Builds the first loan form page entirely in code. InitializeComponent layers a lipstick-colored
 * stack over the body, then a scrolling column of labelled entries, each bound to a view-model
 * field object's Value, IsNotValid and ValidationMessage paths. After the entries come a Next
 * button and two dropdown popups that share one IsPopUpDropDownOpen flag. Bindings name no source,
 * so they resolve against the page's BindingContext. The static helpers below do resource lookup,
 * binding and tap wiring for the controls.
 */
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System.Linq;

namespace LorvaVel.Corporate.Views.Loan
{
    public partial class LoanForm01 : ContentPage, IQueryAttributable
    {               
        private StatusBarBehavior statusBar;
        private AbsoluteLayout AbsoluteMainLayout;
        private TemplatedView controlTemplate;
        private EntryItemDropdown ddlTitle;
        private EntryItemText FamilyName;
        private EntryItemText MiddleName;
        private EntryItemText GivenName;
        private EntryItemDate DOB;
        private EntryItemDropdown Nationality;
        private EntryItemText occupation;
        private EntryItemText email;
        private Button nextbtn;
        private PopupDropDown TitlePopUp;
        private PopupDropDown NationalityPopUp;

        public LoanForm01()
        {
            InitializeComponent();
            Shell.SetNavBarIsVisible(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
        }

        private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
        {
            Shell.Current.GoToAsync("login");
        }

        private void InitializeComponent()
        {
            Shell.SetNavBarIsVisible(this, false);
            NavigationPage.SetHasNavigationBar(this, false);

            statusBar = new StatusBarBehavior();
            statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, GetStaticResource("lipstick"));
            statusBar.StatusBarStyle = StatusBarStyle.DarkContent;
            Behaviors.Add(statusBar);

            AbsoluteMainLayout = new AbsoluteLayout { IgnoreSafeArea = true };
            AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
            AbsoluteMainLayout.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("bodycolor"));

            var mainStack = new StackLayout();
            AbsoluteLayout.SetLayoutBounds(mainStack, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mainStack, AbsoluteLayoutFlags.All);
            mainStack.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("lipstick"));

            controlTemplate = new TemplatedView { VerticalOptions = LayoutOptions.Start };
            controlTemplate.SetValue(TemplatedView.ControlTemplateProperty, GetStaticResource("JustBack"));
            mainStack.Children.Add(controlTemplate);

            var bodyLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            bodyLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "bodycolor");
            var bodyTap = new TapGestureRecognizer();
            bodyTap.Tapped += TapGestureRecognizer_Tapped;
            bodyLayout.GestureRecognizers.Add(bodyTap);

            var curveBackground = new CurveBackground();
            AbsoluteLayout.SetLayoutBounds(curveBackground, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(curveBackground, AbsoluteLayoutFlags.All);
            bodyLayout.Children.Add(curveBackground);

            var formStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Colors.Transparent
            };
            AbsoluteLayout.SetLayoutBounds(formStack, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(formStack, AbsoluteLayoutFlags.All);

            var formGrid = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Star)
                },
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition(GridLength.Star)
                },
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 10, 0, 0),
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Colors.Transparent
            };

            var scrollHost = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0)
            };
            Grid.SetRow(scrollHost, 1);
            Grid.SetColumn(scrollHost, 0);

            var scrollView = new ScrollView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            var fieldsStack = new StackLayout
            {
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Spacing = 0
            };

            ddlTitle = new EntryItemDropdown();
            ddlTitle.SetValue(EntryItemDropdown.LabelTextProperty, DraraRiaResx.label_title_colon);
            Bind(ddlTitle, EntryItemDropdown.InputTextProperty, "txtTitle.Value");
            Bind(ddlTitle, EntryItemDropdown.InputIsNotValidProperty, "txtTitle.IsNotValid");
            Bind(ddlTitle, EntryItemDropdown.ValidationMessgeToShowProperty, "txtTitle.IsNotValid");
            Bind(ddlTitle, EntryItemDropdown.ErrorMessgeToShowProperty, "txtTitle.ValidationMessage");
            ddlTitle.SetValue(View.MarginProperty, GetStaticResource("TB10"));
            ddlTitle.SetValue(Microsoft.Maui.Controls.Compatibility.Layout.PaddingProperty, new Thickness(0));
            AddEntryTap(ddlTitle, "ddlTitle");
            fieldsStack.Children.Add(ddlTitle);

            FamilyName = new EntryItemText();
            FamilyName.SetValue(EntryItemText.LabelTextProperty, DraraRiaResx.label_family_name);
            FamilyName.SetValue(EntryItemText.PlaceHolderTextProperty, DraraRiaResx.label_family_name);
            Bind(FamilyName, EntryItemText.InputTextProperty, "txtFamilyName.Value");
            Bind(FamilyName, EntryItemText.InputIsNotValidProperty, "txtFamilyName.IsNotValid");
            Bind(FamilyName, EntryItemText.ValidationMessgeToShowProperty, "txtFamilyName.IsNotValid");
            Bind(FamilyName, EntryItemText.ErrorMessgeToShowProperty, "txtFamilyName.ValidationMessage");
            FamilyName.SetValue(View.MarginProperty, GetStaticResource("TB10"));
            FamilyName.SetValue(EntryItemText.InputMaxcharProperty, "50");
            AddEntryTap(FamilyName, "FamilyName");
            fieldsStack.Children.Add(FamilyName);

            MiddleName = new EntryItemText();
            MiddleName.SetValue(EntryItemText.LabelTextProperty, DraraRiaResx.label_middle_name_optional);
            MiddleName.SetValue(EntryItemText.PlaceHolderTextProperty, DraraRiaResx.label_middle_name_optional);
            Bind(MiddleName, EntryItemText.InputTextProperty, "txtMiddleName.Value");
            Bind(MiddleName, EntryItemText.InputIsNotValidProperty, "txtMiddleName.IsNotValid");
            Bind(MiddleName, EntryItemText.ValidationMessgeToShowProperty, "txtMiddleName.IsNotValid");
            Bind(MiddleName, EntryItemText.ErrorMessgeToShowProperty, "txtMiddleName.ValidationMessage");
            MiddleName.SetValue(View.MarginProperty, GetStaticResource("TB10"));
            MiddleName.SetValue(EntryItemText.InputMaxcharProperty, "50");
            AddEntryTap(MiddleName, "MiddleName");
            fieldsStack.Children.Add(MiddleName);

            GivenName = new EntryItemText();
            GivenName.SetValue(EntryItemText.LabelTextProperty, DraraRiaResx.label_given_name);
            GivenName.SetValue(EntryItemText.PlaceHolderTextProperty, DraraRiaResx.label_given_name);
            Bind(GivenName, EntryItemText.InputTextProperty, "txtGivenName.Value");
            Bind(GivenName, EntryItemText.InputIsNotValidProperty, "txtGivenName.IsNotValid");
            Bind(GivenName, EntryItemText.ValidationMessgeToShowProperty, "txtGivenName.IsNotValid");
            Bind(GivenName, EntryItemText.ErrorMessgeToShowProperty, "txtGivenName.ValidationMessage");
            GivenName.SetValue(View.MarginProperty, GetStaticResource("TB10"));
            GivenName.SetValue(EntryItemText.InputMaxcharProperty, "50");
            AddEntryTap(GivenName, "GivenName");
            fieldsStack.Children.Add(GivenName);

            DOB = new EntryItemDate();
            DOB.SetValue(EntryItemDate.LabelTextProperty, DraraRiaResx.label_date_of_birth);
            // InputText is a DateTime and txtDOB.Value the picked date's text (written by
            // OnDateChange), which no binding converts back: the picker keeps its own date.
            Bind(DOB, EntryItemDate.InputIsNotValidProperty, "txtDOB.IsNotValid");
            Bind(DOB, EntryItemDate.ValidationMessgeToShowProperty, "txtDOB.IsNotValid");
            Bind(DOB, EntryItemDate.ErrorMessgeToShowProperty, "txtDOB.ValidationMessage", BindingMode.TwoWay);
            DOB.SetValue(View.MarginProperty, GetStaticResource("TB10"));
            AddEntryTap(DOB, "DOB");
            fieldsStack.Children.Add(DOB);

            Nationality = new EntryItemDropdown();
            Nationality.SetValue(EntryItemDropdown.LabelTextProperty, DraraRiaResx.label_nationality);
            Bind(Nationality, EntryItemDropdown.InputTextProperty, "Nationality.Value");
            Bind(Nationality, EntryItemDropdown.InputIsNotValidProperty, "Nationality.IsNotValid");
            Bind(Nationality, EntryItemDropdown.ValidationMessgeToShowProperty, "Nationality.IsNotValid");
            Bind(Nationality, EntryItemDropdown.ErrorMessgeToShowProperty, "Nationality.ValidationMessage");
            Nationality.SetValue(View.MarginProperty, GetStaticResource("TB10"));
            AddEntryTap(Nationality, "Nationality");
            fieldsStack.Children.Add(Nationality);

            occupation = new EntryItemText();
            occupation.SetValue(EntryItemText.LabelTextProperty, DraraRiaResx.label_occupation);
            occupation.SetValue(EntryItemText.PlaceHolderTextProperty, DraraRiaResx.label_occupation);
            Bind(occupation, EntryItemText.InputTextProperty, "txtOccupation.Value");
            Bind(occupation, EntryItemText.InputIsNotValidProperty, "txtOccupation.IsNotValid");
            Bind(occupation, EntryItemText.ValidationMessgeToShowProperty, "txtOccupation.IsNotValid");
            Bind(occupation, EntryItemText.ErrorMessgeToShowProperty, "txtOccupation.ValidationMessage");
            occupation.SetValue(View.MarginProperty, GetStaticResource("TB10"));
            occupation.SetValue(EntryItemText.InputMaxcharProperty, "25");
            AddEntryTap(occupation, "occupation");
            fieldsStack.Children.Add(occupation);

            email = new EntryItemText();
            email.SetValue(EntryItemText.LabelTextProperty, DraraRiaResx.label_email_optional);
            email.SetValue(EntryItemText.PlaceHolderTextProperty, DraraRiaResx.label_email_optional);
            Bind(email, EntryItemText.InputTextProperty, "txtEmail.Value");
            Bind(email, EntryItemText.InputIsNotValidProperty, "txtEmail.IsNotValid");
            Bind(email, EntryItemText.ValidationMessgeToShowProperty, "txtEmail.IsNotValid");
            Bind(email, EntryItemText.ErrorIconToShowProperty, "txtEmail.IsNotValid");
            Bind(email, EntryItemText.ErrorMessgeToShowProperty, "txtEmail.ValidationMessage");
            email.SetValue(View.MarginProperty, GetStaticResource("TB10"));
            email.SetValue(EntryItemText.InputMaxcharProperty, "35");
            AddEntryTap(email, "email");
            fieldsStack.Children.Add(email);

            scrollView.Content = fieldsStack;
            scrollHost.Children.Add(scrollView);
            formGrid.Children.Add(scrollHost);
            formStack.Children.Add(formGrid);
            bodyLayout.Children.Add(formStack);

            var buttonStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 10, 0, 0),
                VerticalOptions = LayoutOptions.End
            };
            AbsoluteLayout.SetLayoutBounds(buttonStack, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(buttonStack, AbsoluteLayoutFlags.All);

            nextbtn = new Button
            {
                Text = DraraRiaResx.label_next,
                VerticalOptions = LayoutOptions.End
            };
            nextbtn.SetDynamicResource(VisualElement.StyleProperty, "button_style");
            Bind(nextbtn, VisualElement.BackgroundColorProperty, "ButtonColor");
            Bind(nextbtn, Button.TextColorProperty, "ButtonTextColor");
            AbsoluteLayout.SetLayoutBounds(nextbtn, new Rect(0, 1, 1, 1));
            AbsoluteLayout.SetLayoutFlags(nextbtn, AbsoluteLayoutFlags.All);
            nextbtn.Clicked += Button_Clicked;
            nextbtn.SetBinding(VisualElement.IsEnabledProperty,
                new Binding("IsInputTransparent", converter: GetStaticResource("negateBooleanConverter") as IValueConverter));
            Bind(nextbtn, VisualElement.InputTransparentProperty, "IsInputTransparent");
            buttonStack.Children.Add(nextbtn);
            bodyLayout.Children.Add(buttonStack);

            TitlePopUp = new PopupDropDown();
            TitlePopUp.SetValue(PopupDropDown.PopupHeaderTextProperty, DraraRiaResx.label_title);
            Bind(TitlePopUp, PopupDropDown.PopupItemsSourceProperty, "TitleItemsSource", BindingMode.TwoWay);
            Bind(TitlePopUp, PopupDropDown.PopupSelectedItemProperty, "TitleItemSelected", BindingMode.TwoWay);
            Bind(TitlePopUp, PopupDropDown.IsPopupVisibleVisibleProperty, "IsPopUpDropDownOpen", BindingMode.TwoWay);
            Bind(TitlePopUp, PopupDropDown.PopupHeightProperty, "TitlePopUpHeight", BindingMode.TwoWay);
            AbsoluteLayout.SetLayoutBounds(TitlePopUp, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(TitlePopUp, AbsoluteLayoutFlags.All);
            bodyLayout.Children.Add(TitlePopUp);

            NationalityPopUp = new PopupDropDown();
            NationalityPopUp.SetValue(PopupDropDown.PopupHeaderTextProperty, DraraRiaResx.label_nationality);
            Bind(NationalityPopUp, PopupDropDown.PopupItemsSourceProperty, "CountryItemsSource", BindingMode.TwoWay);
            Bind(NationalityPopUp, PopupDropDown.PopupSelectedItemProperty, "CountryFromItemSelected", BindingMode.TwoWay);
            Bind(NationalityPopUp, PopupDropDown.IsPopupVisibleVisibleProperty, "IsPopUpDropDownOpen", BindingMode.TwoWay);
            Bind(NationalityPopUp, PopupDropDown.PopupHeightProperty, "NationalityPopUpHeight", BindingMode.TwoWay);
            AbsoluteLayout.SetLayoutBounds(NationalityPopUp, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(NationalityPopUp, AbsoluteLayoutFlags.All);
            bodyLayout.Children.Add(NationalityPopUp);

            mainStack.Children.Add(bodyLayout);
            AbsoluteMainLayout.Children.Add(mainStack);
            Content = AbsoluteMainLayout;
        }

        private static object GetStaticResource(string key)
        {
            // Falls back to null when no Application exists or the key is missing, so the caller's
            // SetValue receives null.
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
                return value;
            return null;
        }

        private static void Bind(BindableObject target, BindableProperty property, string path, BindingMode mode = BindingMode.Default)
        {
            target.SetBinding(property, new Binding(path, mode));
        }

        private static void AddEntryTap(View entry, string parameter)
        {
            var tap = new TapGestureRecognizer { CommandParameter = parameter };
            // Every entry's tap runs the same EntryTappedCommand; the string parameter, such as
            // "DOB", tells the command which field was tapped.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("EntryTappedCommand"));
            entry.GestureRecognizers.Add(tap);
        }
    }
}
