/*
 * Builds the list cell for one banner entry: a frame styled from the "card_main_frame" resource,
 * holding a stretched image bound to the item, with taps sent to TapGestureRecognizer_Tapped_1.
 * The frame's ClassId is bound to the item's FrameID.
 */
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Renderer;
using LorvaVel.Corporate.ViewModel.Home;
using CommunityToolkit.Maui.Behaviors;

namespace LorvaVel.Corporate.Views.Home;

public partial class HomeGuest : IQueryAttributable
{
    // Item template for a banner entry (BannerModel)
    private ViewCell CreateBannerCell()
    {
        // Each call makes a fresh recognizer, so every cell gets its own.
        var tapGestureRecognizer = new TapGestureRecognizer();
        tapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped_1;

        var frame = new Frame();

        // Wire main content frame style
        frame.SetDynamicResource(StyleProperty, "card_main_frame");
        frame.HasShadow = false;
        frame.SetBinding(ClassIdProperty, new Binding("FrameID"));
        frame.GestureRecognizers.Add(tapGestureRecognizer);

        var image = new Image();
        // Binding paths are case-sensitive, so the item must expose a property named exactly
        // "imageSource".
        image.SetBinding(Image.SourceProperty, new Binding("imageSource"));
        // Fill stretches the image to the frame without keeping its aspect ratio.
        image.Aspect = Aspect.Fill;
        image.HorizontalOptions = LayoutOptions.FillAndExpand;

        frame.Content = image;

        var viewCell = new ViewCell();
        viewCell.View = frame;
        return viewCell;
    }
}
