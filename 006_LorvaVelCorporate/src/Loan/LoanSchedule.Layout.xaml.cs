using System;
using System.Collections.Generic;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace LorvaVel.Corporate.Loan
{
    public partial class LoanSchedule : ContentPage, IQueryAttributable
    {
        private StatusBarBehavior statusBar;
        private AbsoluteLayout AbsoluteMainLayout;
        private TemplatedView controlTemplate;
        private ListView LoanScheduleList;

        // The constructor, ApplyQueryAttributes ("TPageTitle" on a PublicComponent1 no layout holds) and the
        // export handler (ExporttoExcel, which no view model has) repeat LoanSchedule.xaml.cs's members;
        // the code-built layout below is the page's.
#if LOANSCHEDULE_REPEATS
        public LoanSchedule()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only a "TPageTitle" entry is read; a null query or one without that key leaves the title
        /// as it was.
        /// </summary>
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (query != null)
            {
                if (query.ContainsKey("TPageTitle"))
                {
                    PublicComponent1.Text = query["TPageTitle"].ToString();
                }
            }
        }

        /// <summary>
        /// Assumes the binding context is a LoanScheduleViewModel; any other context leaves vm null
        /// and the call throws.
        /// </summary>
        private void Button_Clicked(object sender, EventArgs e)
        {
            var vm = BindingContext as LoanScheduleViewModel;
            vm.ExporttoExcel();
        }

#endif

        private void InitializeComponent()
        {
            Shell.SetNavBarIsVisible(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
            SetDynamicResource(VisualElement.BackgroundColorProperty, "bodycolor");

            statusBar = new StatusBarBehavior();
            statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, GetStaticResource("lipstick"));
            statusBar.SetValue(StatusBarBehavior.StatusBarStyleProperty, StatusBarStyle.DarkContent);
            Behaviors.Add(statusBar);

            AbsoluteMainLayout = new AbsoluteLayout { StyleId = "AbsoluteMainLayout" };
            AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
            AbsoluteMainLayout.IgnoreSafeArea = true;
            AbsoluteMainLayout.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("bodycolor"));

            var mainStack = new StackLayout();
            AbsoluteLayout.SetLayoutBounds(mainStack, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mainStack, AbsoluteLayoutFlags.All);
            mainStack.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("lipstick"));

            controlTemplate = new TemplatedView { StyleId = "controlTemplate" };
            controlTemplate.SetValue(TemplatedView.ControlTemplateProperty, GetStaticResource("JustBack"));
            controlTemplate.VerticalOptions = LayoutOptions.Start;
            mainStack.Children.Add(controlTemplate);

            var contentLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            contentLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "bodycolor");

            var curveBackground = new CurveBackground();
            AbsoluteLayout.SetLayoutBounds(curveBackground, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(curveBackground, AbsoluteLayoutFlags.All);
            contentLayout.Children.Add(curveBackground);

            var listContainer = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Colors.Transparent
            };
            AbsoluteLayout.SetLayoutBounds(listContainer, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(listContainer, AbsoluteLayoutFlags.All);

            var scrollContainer = new ScrollView
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Colors.Transparent
            };

            var scrollLayout = new StackLayout();
            scrollLayout.SetDynamicResource(VisualElement.StyleProperty, "AbsoluteLayout_StackLayout");
            scrollLayout.Margin = new Thickness(0);
            scrollLayout.BackgroundColor = Colors.Transparent;
            scrollLayout.VerticalOptions = LayoutOptions.FillAndExpand;

            var errorLabel = new Label();
            errorLabel.SetBinding(Label.TextProperty, new Binding("ErrorMessage"));
            errorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoanScheduleResultEmpty"));
            errorLabel.TextColor = Colors.Red;
            errorLabel.Margin = new Thickness(10, 40, 0, 0);
            scrollLayout.Children.Add(errorLabel);

            LoanScheduleList = new ListView { StyleId = "LoanScheduleList" };
            LoanScheduleList.SetDynamicResource(VisualElement.HeightRequestProperty, "contactHight");
            LoanScheduleList.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsLoanScheduleResultEmpty", converter: GetStaticResource("negateBooleanConverter") as IValueConverter));
            LoanScheduleList.SelectionMode = ListViewSelectionMode.None;
            LoanScheduleList.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("LoanScheduleList"));
            LoanScheduleList.BackgroundColor = Colors.Transparent;
            LoanScheduleList.HasUnevenRows = true;
            LoanScheduleList.Margin = new Thickness(0);
            LoanScheduleList.SeparatorVisibility = SeparatorVisibility.None;
            LoanScheduleList.VerticalOptions = LayoutOptions.FillAndExpand;
            LoanScheduleList.ItemTemplate = new DataTemplate(LoadLoanScheduleItemTemplate);
            scrollLayout.Children.Add(LoanScheduleList);

            scrollContainer.Content = scrollLayout;
            listContainer.Children.Add(scrollContainer);

            var bottomSpacer = new BoxView
            {
                HeightRequest = 80,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Colors.Transparent
            };
            listContainer.Children.Add(bottomSpacer);
            contentLayout.Children.Add(listContainer);

            var exportBar = new StackLayout();
            exportBar.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsLoanScheduleResultEmpty", converter: GetStaticResource("negateBooleanConverter") as IValueConverter));
            exportBar.BackgroundColor = Colors.White;
            exportBar.HorizontalOptions = LayoutOptions.FillAndExpand;
            exportBar.Padding = new Thickness(10);
            exportBar.VerticalOptions = LayoutOptions.End;
            AbsoluteLayout.SetLayoutBounds(exportBar, new Rect(0, 1, 1, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(exportBar, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);

            var exportButton = new Button();
            exportButton.SetDynamicResource(VisualElement.StyleProperty, "button_style");
            exportButton.Text = DraraRiaResx.btn_export;
            exportButton.VerticalOptions = LayoutOptions.EndAndExpand;
            exportButton.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("lipstick"));
            exportButton.Clicked += Button_Clicked;
            exportButton.Margin = new Thickness(50, 0, 50, 0);
            exportBar.Children.Add(exportButton);

            contentLayout.Children.Add(exportBar);
            mainStack.Children.Add(contentLayout);
            AbsoluteMainLayout.Children.Add(mainStack);
            Content = AbsoluteMainLayout;
        }

        /// <summary>
        /// Returns null when there is no current application or the key is missing, so a setter or
        /// converter given this value gets null instead of failing here.
        /// </summary>
        private static object GetStaticResource(string key)
        {
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return null;
        }
     }
}
