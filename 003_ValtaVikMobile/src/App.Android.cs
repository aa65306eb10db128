/*
 * Builds a control template's visual tree in code and returns its root: a vertical stack holding a
 * coloured spacer, a navigation bar, a semi-transparent scanner header and a ContentPresenter
 * where the templated page's own content appears. Most colours, texts and visibility flags are
 * bound through the templated parent's BindingContext, so the page's view model drives the bar.
 * Styles, sizes and some colours come from dynamic resource keys and follow later resource
 * changes. Key elements are registered by name in a scope attached to the root. Taps and
 * child-added events go to handlers on root.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using LorvaVel.Shared.Resources;

namespace ValtaVik.Mobile
{
    public partial class App : Microsoft.Maui.Controls.Application
    {
        private sealed partial class cv
        {
            /// <summary>
            /// Each call builds a fresh tree with its own name scope, so every templated page gets
            /// separate elements and names that cannot clash with another instance.
            /// </summary>
            internal object LoadDataTemplate()
            {
                StackLayout page = new StackLayout();
                BoxView topSpacer = new BoxView();
                StackLayout topBar = new StackLayout();
                Grid navGrid = new Grid();
                StackLayout backArea = new StackLayout();
                TapGestureRecognizer backTap = new TapGestureRecognizer();
                Image backImage = new Image();
                FontImageSource backGlyph = new FontImageSource();
                Label headerLabel = new Label();
                Image settingsImage = new Image();
                FontImageSource settingsGlyph = new FontImageSource();
                TapGestureRecognizer settingsTap = new TapGestureRecognizer();
                Frame favouriteFrame = new Frame();
                Image favouriteImage = new Image();
                FontImageSource favouriteGlyph = new FontImageSource();
                TapGestureRecognizer favouriteTap = new TapGestureRecognizer();
                Frame dotsFrame = new Frame();
                Image dotsImage = new Image();
                FontImageSource dotsGlyph = new FontImageSource();
                TapGestureRecognizer dotsTap = new TapGestureRecognizer();
                StackLayout scannerHeader = new StackLayout();
                StackLayout slHeader = new StackLayout();
                Label pageTitle = new Label();
                Frame logoFrame = new Frame();
                StackLayout logoRow = new StackLayout();
                Image logoImage = new Image();
                Label logoLabel = new Label();
                Image logoIcon = new Image();
                FontImageSource logoGlyph = new FontImageSource();
                ContentPresenter contentPresenter = new ContentPresenter();

                // The scope is attached to the returned root, so name lookups made from inside
                // this tree resolve to the elements registered below.
                INameScope nameScope = new NameScope();
                NameScope.SetNameScope(page, nameScope);
                RegisterName(nameScope, "SLPostLogonDefaultTheme", topBar);
                RegisterName(nameScope, "outerStarFrame", favouriteFrame);
                RegisterName(nameScope, "outerStarFrame1", dotsFrame);
                RegisterName(nameScope, "NIDScannerHeader", scannerHeader);
                RegisterName(nameScope, "slHeader", slHeader);
                RegisterName(nameScope, "lblPageTitle", pageTitle);
                RegisterName(nameScope, "FrameSeltelixLogo", logoFrame);

                page.Spacing = 0;
                // The 10-unit spacer below uses the same binding, so the strip above the bar
                // always matches the page background.
                page.SetBinding(VisualElement.BackgroundColorProperty, BindToTemplate("BindingContext.NavigationBackgroundColor"));
                page.Margin = new Thickness(0);

                topSpacer.HeightRequest = 10;
                topSpacer.HorizontalOptions = LayoutOptions.FillAndExpand;
                topSpacer.SetBinding(VisualElement.BackgroundColorProperty, BindToTemplate("BindingContext.NavigationBackgroundColor"));
                page.Children.Add(topSpacer);

                topBar.Spacing = 10;
                topBar.Padding = new Thickness(0);
                topBar.Margin = new Thickness(15, 0);
                topBar.HorizontalOptions = LayoutOptions.FillAndExpand;
                topBar.VerticalOptions = LayoutOptions.Start;

                navGrid.RowSpacing = 0;
                navGrid.ColumnSpacing = 0;
                navGrid.Padding = new Thickness(0);
                navGrid.Margin = new Thickness(0);
                navGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
                // Three columns of 41, star and 41 keep the header centred between equal side
                // slots. For example, on a 360-wide screen the bar's 15 margins leave 330, and the
                // star column gets 330 - 82 = 248.
                navGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                navGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(41) });
                navGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                navGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(41) });

                backArea.HorizontalOptions = LayoutOptions.FillAndExpand;
                backArea.VerticalOptions = LayoutOptions.FillAndExpand;
                // The handler lives on root. CommandParameter is bound to NavigationAction and
                // travels with the tap in the event arguments, so the handler can tell which
                // navigation to perform.
                backTap.Tapped += root.BackButtonTransparentCommand;
                backTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, BindToTemplate("BindingContext.NavigationAction"));
                backArea.GestureRecognizers.Add(backTap);
                backImage.Margin = new Thickness(10, 10, 0, 0);
                backGlyph.Glyph = "&";
                backGlyph.Color = Colors.White;
                backGlyph.FontFamily = "LANVANORIcon";
                backGlyph.Size = 44;
                backImage.Source = backGlyph;
                backArea.Children.Add(backImage);
                // No row or column is set, so the back area takes the Grid defaults of row 0 and
                // column 0.
                navGrid.Children.Add(backArea);

                Grid.SetRow(headerLabel, 0);
                Grid.SetColumn(headerLabel, 1);
                // Text and text colour are bound as local values, and local values win over any
                // setters in the dynamic page_header style applied next.
                headerLabel.SetBinding(Label.TextProperty, BindToTemplate("BindingContext.HeaderText"));
                SetDynamic(headerLabel, VisualElement.StyleProperty, "page_header");
                headerLabel.SetBinding(Label.TextColorProperty, BindToTemplate("BindingContext.NavigationTextColor"));
                // Tail truncation keeps a long header on one line inside the star column instead
                // of pushing into the 41-wide side columns.
                headerLabel.LineBreakMode = LineBreakMode.TailTruncation;
                headerLabel.VerticalTextAlignment = TextAlignment.Center;
                headerLabel.HorizontalTextAlignment = TextAlignment.Center;
                headerLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
                headerLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
                SetDynamic(headerLabel, View.MarginProperty, "TB6");
                headerLabel.Padding = new Thickness(6, 0);
                navGrid.Children.Add(headerLabel);

                // The settings image, favourite frame and dots frame all sit in column 2 and
                // end-align, so they overlap in the same slot. Each one's IsVisible binding
                // decides which shows. When more than one is visible, later-added children draw
                // above earlier ones.
                Grid.SetRow(settingsImage, 0);
                Grid.SetColumn(settingsImage, 2);
                SetDynamic(settingsImage, VisualElement.StyleProperty, "ImageIconNav");
                settingsImage.SetBinding(VisualElement.IsVisibleProperty, BindToTemplate("BindingContext.IsSettingIconVisible"));
                settingsImage.HorizontalOptions = LayoutOptions.End;
                settingsGlyph.SetBinding(FontImageSource.GlyphProperty, BindToTemplate("BindingContext.SettingIcon"));
                settingsGlyph.SetBinding(FontImageSource.ColorProperty, BindToTemplate("BindingContext.NavigationTextColor"));
                settingsGlyph.FontFamily = "belmetix";
                settingsGlyph.Size = 28;
                settingsImage.Source = settingsGlyph;
                settingsTap.Tapped += root.TapGestureRecognizer_Tapped;
                settingsImage.GestureRecognizers.Add(settingsTap);
                navGrid.Children.Add(settingsImage);

                // A fixed 41 by 41 size with matching minimums fills column 2 exactly, so the
                // frame cannot shrink when the header text is long.
                Grid.SetRow(favouriteFrame, 0);
                Grid.SetColumn(favouriteFrame, 2);
                favouriteFrame.Margin = new Thickness(0);
                favouriteFrame.Padding = new Thickness(0);
                favouriteFrame.MinimumWidthRequest = 41;
                favouriteFrame.HeightRequest = 41;
                favouriteFrame.WidthRequest = 41;
                favouriteFrame.MinimumHeightRequest = 41;
                favouriteFrame.BackgroundColor = Colors.Pink;
                favouriteFrame.CornerRadius = 22;
                favouriteFrame.HorizontalOptions = LayoutOptions.End;
                favouriteFrame.HasShadow = false;
                favouriteFrame.ClassId = "FFavorites";
                // The frame and its image bind IsVisible to the same flag, so the frame's
                // background never shows without its icon.
                favouriteFrame.SetBinding(VisualElement.IsVisibleProperty, BindToTemplate("BindingContext.IsFavouriteIconVisible"));
                SetDynamic(favouriteImage, VisualElement.StyleProperty, "ImageIcon");
                favouriteImage.Margin = new Thickness(1, 5, 0, 0);
                favouriteImage.SetBinding(VisualElement.IsVisibleProperty, BindToTemplate("BindingContext.IsFavouriteIconVisible"));
                favouriteImage.HorizontalOptions = LayoutOptions.Center;
                favouriteImage.VerticalOptions = LayoutOptions.Center;
                favouriteGlyph.Glyph = "\uF003";
                favouriteGlyph.Color = new Color(0.8392157f, 0.07058824f, 0.16078432f, 1f);
                favouriteGlyph.FontFamily = "LANVANORIcon";
                favouriteGlyph.Size = 22;
                favouriteImage.Source = favouriteGlyph;
                // The recognizer is on the image rather than the frame, so only taps within the
                // image's bounds reach the favourite handler.
                favouriteTap.Tapped += root.TapGestureRecognizer_Tapped_Favourite;
                favouriteImage.GestureRecognizers.Add(favouriteTap);
                favouriteFrame.Content = favouriteImage;
                navGrid.Children.Add(favouriteFrame);

                Grid.SetRow(dotsFrame, 0);
                Grid.SetColumn(dotsFrame, 2);
                dotsFrame.Margin = new Thickness(0);
                dotsFrame.Padding = new Thickness(0);
                dotsFrame.MinimumWidthRequest = 41;
                dotsFrame.HeightRequest = 41;
                dotsFrame.WidthRequest = 41;
                dotsFrame.MinimumHeightRequest = 41;
                dotsFrame.BackgroundColor = Colors.White;
                dotsFrame.HorizontalOptions = LayoutOptions.End;
                dotsFrame.HasShadow = false;
                dotsFrame.ClassId = "F3Dots";
                // This frame follows the same 41-unit sizing as the favourite frame. Its
                // visibility is driven by Is3DotsVisible.
                dotsFrame.SetBinding(VisualElement.IsVisibleProperty, BindToTemplate("BindingContext.Is3DotsVisible"));
                SetDynamic(dotsImage, VisualElement.StyleProperty, "ImageIconBox");
                dotsImage.Margin = new Thickness(1, 5, 0, 0);
                dotsImage.SetBinding(VisualElement.IsVisibleProperty, BindToTemplate("BindingContext.Is3DotsVisible"));
                dotsImage.HorizontalOptions = LayoutOptions.Center;
                dotsImage.VerticalOptions = LayoutOptions.Center;
                dotsGlyph.Glyph = "t";
                // This colour tracks the "black" resource key dynamically. No Size is set, so the
                // glyph uses FontImageSource's default size.
                SetDynamic(dotsGlyph, FontImageSource.ColorProperty, "black");
                dotsGlyph.FontFamily = "LANVANORIcon";
                dotsGlyph.SetValue(FlexLayout.AlignSelfProperty, FlexAlignSelf.End);
                dotsImage.Source = dotsGlyph;
                dotsTap.Tapped += root.F3DotsTapGestureRecognizer_Tapped;
                dotsImage.GestureRecognizers.Add(dotsTap);
                dotsFrame.Content = dotsImage;
                navGrid.Children.Add(dotsFrame);

                topBar.Children.Add(navGrid);
                page.Children.Add(topBar);

                scannerHeader.HorizontalOptions = LayoutOptions.FillAndExpand;
                scannerHeader.VerticalOptions = LayoutOptions.FillAndExpand;
                // The ChildAdded handlers are attached before any children are added. They
                // therefore fire during this build: this one for slHeader and logoFrame, and
                // slHeader's for pageTitle.
                scannerHeader.ChildAdded += root.NIDScannerHeader_ChildAdded;
                scannerHeader.BackgroundColor = Colors.Black;
                // Opacity applies to the whole subtree, so the title and logo frame are drawn at
                // 0.7 along with the black background.
                scannerHeader.Opacity = 0.7;

                slHeader.ClassId = "slHeaderClassId";
                slHeader.Orientation = StackOrientation.Vertical;
                slHeader.Margin = new Thickness(14, 30, 14, 0);
                slHeader.VerticalOptions = LayoutOptions.Start;
                slHeader.HorizontalOptions = LayoutOptions.Start;
                slHeader.ChildAdded += root.NIDScannerHeader_slHeader_ChildAdded;

                // The text is read from the resource class once, when the tree is built. A later
                // culture change is not reflected until the template is built again.
                pageTitle.Text = BankFlexResx.label_scan_QR;
                pageTitle.FontFamily = "SourceSansProBold";
                SetDynamic(pageTitle, Label.FontSizeProperty, "Size24");
                pageTitle.FontAttributes = FontAttributes.None;
                SetDynamic(pageTitle, Label.TextColorProperty, "white");
                pageTitle.HorizontalOptions = LayoutOptions.CenterAndExpand;
                pageTitle.HorizontalTextAlignment = TextAlignment.Center;
                slHeader.Children.Add(pageTitle);
                scannerHeader.Children.Add(slHeader);

                // Only the width follows a dynamic size key. The height stays fixed at 28, with 5
                // of vertical padding on each side for the logo row.
                SetDynamic(logoFrame, VisualElement.WidthRequestProperty, "Size180");
                logoFrame.HeightRequest = 28;
                logoFrame.Padding = new Thickness(10, 5);
                logoFrame.Margin = new Thickness(0, 20, 0, 0);
                logoFrame.BackgroundColor = Colors.White;
                logoFrame.BorderColor = Colors.White;
                logoFrame.CornerRadius = 10;
                logoFrame.VerticalOptions = LayoutOptions.Start;
                logoFrame.HorizontalOptions = LayoutOptions.Center;
                // The frame starts hidden. It is registered as FrameSeltelixLogo, so other code
                // can find it by that name in this tree's scope and show it.
                logoFrame.IsVisible = false;

                logoRow.Orientation = StackOrientation.Horizontal;
                logoImage.Source = ImageSource.FromFile("seltelix_logo_t");
                logoImage.WidthRequest = 20;
                logoImage.HeightRequest = 20;
                logoRow.Children.Add(logoImage);

                logoLabel.Text = BankFlexResx.qr_logo_bankflex;
                logoLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
                logoLabel.VerticalTextAlignment = TextAlignment.Center;
                logoLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
                // This colour is a one-time indexer read of root.Resources, unlike the SetDynamic
                // values, so later changes to "lipstick" do not reach this label.
                logoLabel.SetValue(Label.TextColorProperty, root.Resources["lipstick"]);
                SetDynamic(logoLabel, Label.FontSizeProperty, "Size10");
                logoRow.Children.Add(logoLabel);

                SetDynamic(logoIcon, VisualElement.StyleProperty, "ImageIcon");
                logoIcon.Margin = new Thickness(0, 2, 0, 0);
                logoIcon.VerticalOptions = LayoutOptions.CenterAndExpand;
                logoIcon.HorizontalOptions = LayoutOptions.End;
                logoGlyph.Glyph = "(";
                logoGlyph.FontFamily = "LANVANORIcon";
                logoGlyph.Size = 23;
                logoGlyph.Color = Colors.Black;
                logoIcon.Source = logoGlyph;
                logoRow.Children.Add(logoIcon);

                logoFrame.Content = logoRow;
                scannerHeader.Children.Add(logoFrame);
                page.Children.Add(scannerHeader);

                // Added last and filling the remaining space, the presenter places the templated
                // page's content below the bar and scanner header.
                contentPresenter.VerticalOptions = LayoutOptions.FillAndExpand;
                contentPresenter.HorizontalOptions = LayoutOptions.FillAndExpand;
                page.Children.Add(contentPresenter);
                return page;
            }

            /// <summary>
            /// The binding's source is the control using this template, so a path such as
            /// BindingContext.HeaderText reads from that control's view model. Each call returns a
            /// new Binding.
            /// </summary>
            private static BindingBase BindToTemplate(string path) =>
                new Binding(path, source: RelativeBindingSource.TemplatedParent);

            /// <summary>
            /// The property follows the resource key, so the value is looked up now and updated
            /// whenever the key is redefined or the resource dictionaries change.
            /// </summary>
            private static void SetDynamic(BindableObject target, BindableProperty property, string key) =>
                ((IDynamicResourceHandler)target).SetDynamicResource(property, key);

            /// <summary>
            /// Besides registering the element in the scope, this copies the name into StyleId when
            /// none is set, so the element carries the same identifier for style and platform
            /// identification. A StyleId that is already set is kept.
            /// </summary>
            private static void RegisterName(INameScope nameScope, string name, Element element)
            {
                nameScope.RegisterName(name, element);
                if (element.StyleId == null)
                    element.StyleId = name;
            }
        }
    }
}
