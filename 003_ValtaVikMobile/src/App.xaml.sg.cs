/*
 * Builds, in code, the visual tree of a control template: a thin coloured strip, a header bar with
 * a tappable icon and a title, and a slot for the templated page's own content. LoadDataTemplate
 * creates every element first, then sets their properties and nests them from the inside out, so
 * each container is filled before it is added to its parent. Per-page values come from bindings to
 * the templated parent's BindingContext: padding, strip colour, title text and colour, and the tap
 * parameter. Sizes, margins and styles come from resources, either read once from root.Resources
 * or tracked as dynamic resources. Each call builds and returns a new tree, because nothing is
 * cached between calls.
 */
namespace ValtaVik.Mobile
{
    public partial class App : global::Microsoft.Maui.Controls.Application
    {
        private sealed partial class PostLogonDefaultThemeTemplate
        {
            /// <summary>
            /// Returns the outer StackLayout typed as object. Elements are only assigned to the
            /// visual tree by the Children.Add calls further down, so anything that is created but
            /// never added would not appear.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Outer vertical stack holding, in order, the strip, the header bar and the
                // content presenter. It is the object returned.
                global::Microsoft.Maui.Controls.StackLayout child = new global::Microsoft.Maui.Controls.StackLayout();
                global::Microsoft.Maui.Controls.BoxView border = new global::Microsoft.Maui.Controls.BoxView();
                global::Microsoft.Maui.Controls.StackLayout headerImageStack = new global::Microsoft.Maui.Controls.StackLayout();
                global::Microsoft.Maui.Controls.Grid grid = new global::Microsoft.Maui.Controls.Grid();
                global::Microsoft.Maui.Controls.StackLayout frontImageStack = new global::Microsoft.Maui.Controls.StackLayout();
                global::Microsoft.Maui.Controls.StackLayout frontImageLeftStackLayout = new global::Microsoft.Maui.Controls.StackLayout();
                global::Microsoft.Maui.Controls.TapGestureRecognizer clickGestureRecognizer = new global::Microsoft.Maui.Controls.TapGestureRecognizer();
                global::Microsoft.Maui.Controls.Image frontImage = new global::Microsoft.Maui.Controls.Image();
                // Feeds the icon glyph to frontImage.
                global::Microsoft.Maui.Controls.FontImageSource fontImagaeSource = new global::Microsoft.Maui.Controls.FontImageSource();
                global::Microsoft.Maui.Controls.StackLayout mainStack = new global::Microsoft.Maui.Controls.StackLayout();
                global::Microsoft.Maui.Controls.Label headerText = new global::Microsoft.Maui.Controls.Label();
                // Marks where the templated control's own content is shown, beneath the header.
                global::Microsoft.Maui.Controls.ContentPresenter contentPresenter = new global::Microsoft.Maui.Controls.ContentPresenter();

                // The name scope is attached to the returned root, so lookups by name from inside
                // this tree resolve "SLPostLogonDefaultTheme" to the header bar stack.
                global::Microsoft.Maui.Controls.Internals.NameScope __nameScope = new global::Microsoft.Maui.Controls.Internals.NameScope();
                global::Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(child, __nameScope);
                ((global::Microsoft.Maui.Controls.Internals.INameScope)__nameScope).RegisterName("SLPostLogonDefaultTheme", headerImageStack);
                // Only fills StyleId when it is empty, so a value set earlier is kept.
                if (headerImageStack.StyleId == null)
                {
                    headerImageStack.StyleId = "SLPostLogonDefaultTheme";
                }

                child.SetValue(global::Microsoft.Maui.Controls.StackBase.SpacingProperty, (global::System.Double)0);
                // The binding path is read from the templated parent, so each page using the
                // template sets its own padding through a PostLogonDefaultThemeMargin property on
                // its BindingContext.
                child.SetBinding(global::Microsoft.Maui.Controls.Layout.PaddingProperty, new global::Microsoft.Maui.Controls.Binding("BindingContext.PostLogonDefaultThemeMargin", source: global::Microsoft.Maui.Controls.RelativeBindingSource.TemplatedParent));
                child.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand);
                child.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Start);
                // A 10-unit-high strip across the top, coloured by the page's
                // NavigationBackgroundColor.
                border.SetValue(global::Microsoft.Maui.Controls.VisualElement.HeightRequestProperty, (global::System.Double)10);
                border.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand);
                border.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Start);
                border.SetBinding(global::Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, new global::Microsoft.Maui.Controls.Binding("BindingContext.NavigationBackgroundColor", source: global::Microsoft.Maui.Controls.RelativeBindingSource.TemplatedParent));
                child.Children.Add(border);

                // A dynamic resource reference, so if "Logon_Bar_Stacklayout" is replaced in the
                // resource dictionaries, the header bar restyles itself without rebuilding the
                // template.
                headerImageStack.SetDynamicResource(global::Microsoft.Maui.Controls.VisualElement.StyleProperty, "Logon_Bar_Stacklayout");
                headerImageStack.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand);
                headerImageStack.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Start);
                headerImageStack.SetValue(global::Microsoft.Maui.Controls.StackBase.SpacingProperty, (global::System.Double)0d);
                // Thickness order is left, top, right, bottom, so this leaves 5 units below the
                // grid and none on the other sides.
                headerImageStack.SetValue(global::Microsoft.Maui.Controls.Layout.PaddingProperty, new global::Microsoft.Maui.Thickness(0,0,0,5));
                headerImageStack.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, new global::Microsoft.Maui.Thickness(0d));

                grid.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand);
                grid.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand);
                grid.SetValue(global::Microsoft.Maui.Controls.Layout.PaddingProperty, new global::Microsoft.Maui.Thickness(0d));
                grid.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, new global::Microsoft.Maui.Thickness(0d));
                grid.SetValue(global::Microsoft.Maui.Controls.Grid.RowSpacingProperty, (global::System.Double)0d);
                grid.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnSpacingProperty, (global::System.Double)0d);

                var row0 = new global::Microsoft.Maui.Controls.RowDefinition();
                // Read once from root.Resources when the template loads, unlike the dynamic
                // resources, so later changes to "Size40" are not picked up. The cast fails if the
                // stored value is not a GridLength.
                row0.SetValue(global::Microsoft.Maui.Controls.RowDefinition.HeightProperty, (global::Microsoft.Maui.GridLength)root.Resources["Size40"]);
                grid.RowDefinitions.Add(row0);
                var column0 = new global::Microsoft.Maui.Controls.ColumnDefinition();
                // Column 0 takes the same fixed "Size40" width as the row height, giving a square
                // cell for the icon.
                column0.SetValue(global::Microsoft.Maui.Controls.ColumnDefinition.WidthProperty, (global::Microsoft.Maui.GridLength)root.Resources["Size40"]);
                grid.ColumnDefinitions.Add(column0);
                var column1 = new global::Microsoft.Maui.Controls.ColumnDefinition();
                // A star width of 1 gives column 1 all the remaining width for the title.
                column1.SetValue(global::Microsoft.Maui.Controls.ColumnDefinition.WidthProperty, new global::Microsoft.Maui.GridLength(1, global::Microsoft.Maui.GridUnitType.Star));
                grid.ColumnDefinitions.Add(column1);

                // Row and column are attached properties set before the stack is added to the
                // grid. With both left at 0 it sits in the square icon cell.
                frontImageStack.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 0);
                frontImageStack.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnProperty, 0);
                frontImageStack.SetValue(global::Microsoft.Maui.Controls.StackBase.SpacingProperty, (global::System.Double)0d);
                frontImageStack.SetValue(global::Microsoft.Maui.Controls.Layout.PaddingProperty, new global::Microsoft.Maui.Thickness(0d));
                frontImageStack.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, new global::Microsoft.Maui.Thickness(0d));
                frontImageStack.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand);
                frontImageStack.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Start);
                frontImageLeftStackLayout.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand);
                frontImageLeftStackLayout.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Start);
                // The tap is handled by root's BackButtonTransparentCommand method as an event
                // handler, so its signature must match the Tapped event.
                clickGestureRecognizer.Tapped += root.BackButtonTransparentCommand;
                // The bound CommandParameter is carried to the Tapped handler as
                // TappedEventArgs.Parameter, which lets each page pass its own NavigationAction to
                // the shared handler.
                clickGestureRecognizer.SetBinding(global::Microsoft.Maui.Controls.TapGestureRecognizer.CommandParameterProperty, new global::Microsoft.Maui.Controls.Binding("BindingContext.NavigationAction", source: global::Microsoft.Maui.Controls.RelativeBindingSource.TemplatedParent));
                // The recognizer sits on the inner stack rather than on the image, so taps
                // anywhere in that stack's bounds trigger it.
                frontImageLeftStackLayout.GestureRecognizers.Add(clickGestureRecognizer);

                // The "NavTlt" margin is also read once, so it must hold a Thickness when the
                // template is built.
                frontImage.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, (global::Microsoft.Maui.Thickness)root.Resources["NavTlt"]);
                // Height and width both track "Size24", keeping the icon square as that resource
                // changes.
                frontImage.SetDynamicResource(global::Microsoft.Maui.Controls.VisualElement.HeightRequestProperty, "Size24");
                frontImage.SetDynamicResource(global::Microsoft.Maui.Controls.VisualElement.WidthRequestProperty, "Size24");
                // The glyph is resolved through the "LANVANORIcon" font, so the icon only renders
                // as intended when that font family is registered; it is drawn in a fixed white
                // rather than the bound navigation text colour.
                fontImagaeSource.SetValue(global::Microsoft.Maui.Controls.FontImageSource.GlyphProperty, "&");
                fontImagaeSource.SetValue(global::Microsoft.Maui.Controls.FontImageSource.ColorProperty, global::Microsoft.Maui.Graphics.Colors.White);
                fontImagaeSource.SetValue(global::Microsoft.Maui.Controls.FontImageSource.FontFamilyProperty, "LANVANORIcon");
                frontImage.SetValue(global::Microsoft.Maui.Controls.Image.SourceProperty, fontImagaeSource);
                // The icon nests inside frontImageLeftStackLayout, which nests inside
                // frontImageStack, which goes into grid cell (0,0).
                frontImageLeftStackLayout.Children.Add(frontImage);
                frontImageStack.Children.Add(frontImageLeftStackLayout);
                grid.Children.Add(frontImageStack);

                mainStack.SetValue(global::Microsoft.Maui.Controls.StackBase.SpacingProperty, (global::System.Double)0d);
                mainStack.SetValue(global::Microsoft.Maui.Controls.Layout.PaddingProperty, new global::Microsoft.Maui.Thickness(0d));
                mainStack.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, new global::Microsoft.Maui.Thickness(0d));
                mainStack.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 0);
                // Column 1 puts the title to the right of the icon cell, in the star-sized column.
                mainStack.SetValue(global::Microsoft.Maui.Controls.Grid.ColumnProperty, 1);
                mainStack.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Start);
                // The title is centred vertically within the 40-high row and kept to the start
                // horizontally, so a short title hugs the icon.
                mainStack.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.CenterAndExpand);
                headerText.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, (global::Microsoft.Maui.Thickness)root.Resources["HomeTlt"]);
                // Text and colour come from the templated parent's BindingContext, letting each
                // page set its own title and title colour.
                headerText.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("BindingContext.HeaderText", source: global::Microsoft.Maui.Controls.RelativeBindingSource.TemplatedParent));
                // Set after the bindings. Values from a style do not override values set directly
                // or through bindings, so the bound text colour stays in effect.
                headerText.SetDynamicResource(global::Microsoft.Maui.Controls.VisualElement.StyleProperty, "Custom_Navigation_Header_Text_Label");
                headerText.SetBinding(global::Microsoft.Maui.Controls.Label.TextColorProperty, new global::Microsoft.Maui.Controls.Binding("BindingContext.NavigationTextColor", source: global::Microsoft.Maui.Controls.RelativeBindingSource.TemplatedParent));
                // Long titles stay on one line and end in an ellipsis instead of wrapping and
                // growing the 40-high row.
                headerText.SetValue(global::Microsoft.Maui.Controls.Label.LineBreakModeProperty, global::Microsoft.Maui.LineBreakMode.TailTruncation);
                mainStack.Children.Add(headerText);
                grid.Children.Add(mainStack);
                // Adding the finished grid to the header bar, and then the bar to the outer stack,
                // places the header between the strip and the content presenter.
                headerImageStack.Children.Add(grid);
                child.Children.Add(headerImageStack);

                // The content presenter starts right under the header and fills the full width.
                contentPresenter.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Start);
                contentPresenter.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand);
                child.Children.Add(contentPresenter);
                // The returned tree is fully built at this point, with bindings that resolve once
                // the template is applied to a control.
                return child;
            }
        }
    }
}
