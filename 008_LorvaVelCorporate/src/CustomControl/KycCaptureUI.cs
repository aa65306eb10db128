using LorvaVel.Shared.Enum;

namespace LorvaVel.Corporate.CustomControl;

/// <summary>
/// Content view that carries the selected camera as a bindable, two-way property.
/// </summary>
public class KycCaptureUI : ContentView
{
    public CameraOptions Camera
    {
        get { return (CameraOptions)GetValue(CameraProperty); }
        set { SetValue(CameraProperty, value); }
    }
    /// <summary>
    /// The default is CameraOptions.Rear until a binding or caller sets it.
    /// </summary>
    public static readonly BindableProperty CameraProperty =
    BindableProperty.Create(nameof(Camera), typeof(CameraOptions), typeof(KycCaptureUI), CameraOptions.Rear,
    BindingMode.TwoWay, null, null, null, null, null);

    public KycCaptureUI()
    {
    }
}
