// Stand-in for the Android API (Mono.Android) namespaces Android.Views, Android.Widget,
// Android.Text, Android.Graphics (+ .Drawables) and Android.Util: native views and the window,
// colours, drawables, bitmaps and display metrics, with the members the renderers, the activity
// and the mappers call. Views keep their state; nothing is drawn on a screen.
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Color = Android.Graphics.Color;
using Rect = Android.Graphics.Rect;

namespace Android.Views
{
    [Flags]
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Mask = 0xff }

    public class MotionEvent
    {
        public MotionEvent(MotionEventActions action) => Action = action;
        public MotionEventActions Action { get; }
    }

    [Flags] public enum SoftInput { AdjustResize = 0x10, AdjustPan = 0x20 }
    public enum WindowFeatures { ActionBar = 8 }
    [Flags] public enum WindowManagerFlags : uint { TranslucentStatus = 0x04000000, DrawsSystemBarBackgrounds = 0x80000000 }
    [Flags] public enum StatusBarVisibility { Visible = 0 }
    [Flags] public enum SystemUiFlags { Visible = 0, LightStatusBar = 0x2000 }
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public class Window
    {
        public SoftInput SoftInputMode { get; private set; }
        public WindowManagerFlags Flags { get; private set; }
        public bool SustainedPerformanceMode { get; private set; }
        /// <summary>
        /// The decor view here is a plain View with no children, whereas Android's decor view is a
        /// view group that holds the window's content.
        /// </summary>
        public View DecorView { get; } = new View(Android.App.Application.Context);

        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;
        /// <summary>
        /// Every feature is accepted and nothing is recorded, whereas Android throws when a feature
        /// is requested after content has been added.
        /// </summary>
        public bool RequestFeature(WindowFeatures feature) => true;
        public void SetSustainedPerformanceMode(bool enable) => SustainedPerformanceMode = enable;
        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
    }

    public class Display
    {
        public void GetMetrics(Android.Util.DisplayMetrics outMetrics) => outMetrics.SetToHostScreen();
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    internal sealed class WindowManager : IWindowManager
    {
        public Display DefaultDisplay { get; } = new Display();
    }

    public class View
    {
        public View(Context context) => Context = context;

        public Context Context { get; }
        /// <summary>
        /// Id starts at 0 here, whereas Android starts a view's id at NO_ID (-1).
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// No layout pass runs in this stub, so Width and Height stay 0 unless a subclass sets
        /// them.
        /// </summary>
        public int Width { get; protected set; }
        public int Height { get; protected set; }
        public ViewStates Visibility { get; set; }
        public Drawable Background { get; set; }
        public ColorStateList BackgroundTintList { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public StatusBarVisibility SystemUiVisibility { get; set; }
        public IList<Rect> SystemGestureExclusionRects { get; set; } = new List<Rect>();
        public (int Left, int Top, int Right, int Bottom) Padding { get; private set; }
        public bool IsFocused { get; private set; }

        // No one touches the stand-in's views, so these two never fire.
#pragma warning disable CS0067
        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
#pragma warning restore CS0067
        /// <summary>Raised when the view takes the focus (a finger on a text field) and when it gives it up.</summary>
        public event EventHandler<FocusChangeEventArgs> FocusChange;

        /// <summary>
        /// Focus is always granted here, and taking it does not clear the focus of the view that
        /// held it, as Android would.
        /// </summary>
        public bool RequestFocus()
        {
            if (!IsFocused)
            {
                IsFocused = true;
                FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
            }
            return true;
        }

        public void ClearFocus()
        {
            if (IsFocused)
            {
                IsFocused = false;
                FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
            }
        }

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
        public void SetPadding(int left, int top, int right, int bottom) => Padding = (left, top, right, bottom);
        /// <summary>
        /// An id of 0 never matches in this stub, even on a view whose Id is 0, whereas Android
        /// refuses only NO_ID.
        /// </summary>
        public virtual View FindViewById(int id) => id != 0 && id == Id ? this : null;

        /// <summary>Draws the view on the canvas; stand-in views have no pixels of their own.</summary>
        public void Draw(Canvas canvas) { }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) => Handled = handled;
            public bool Handled { get; set; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) => HasFocus = hasFocus;
            public bool HasFocus { get; }
        }
    }

    public class ViewGroup : View
    {
        readonly List<View> _children = new();

        public ViewGroup(Context context) : base(context) { }

        public int ChildCount => _children.Count;
        public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;
        /// <summary>
        /// The child is added without a parent being set, and adding a view that already has a
        /// parent does not throw here as it does on Android.
        /// </summary>
        public void AddView(View child) => _children.Add(child);

        public override View FindViewById(int id) =>
            base.FindViewById(id) ?? _children.Select(c => c.FindViewById(id)).FirstOrDefault(v => v != null);

        public class LayoutParams
        {
            public LayoutParams(int width, int height) { Width = width; Height = height; }
            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(LayoutParams source) : base(source?.Width ?? 0, source?.Height ?? 0) { }
            public int LeftMargin { get; private set; }
            public int TopMargin { get; private set; }
            public int RightMargin { get; private set; }
            public int BottomMargin { get; private set; }
            public void SetMargins(int left, int top, int right, int bottom) => (LeftMargin, TopMargin, RightMargin, BottomMargin) = (left, top, right, bottom);
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class LinearLayout : ViewGroup { public LinearLayout(Context context) : base(context) { } }

    public class ImageView : View { public ImageView(Context context) : base(context) { } }

    public class TextView : View
    {
        string _text = string.Empty;

        public TextView(Context context) : base(context) { }

        public string Text
        {
            get => _text;
            set
            {
                var before = _text;
                _text = value ?? string.Empty;
                TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(_text, 0, before.Length, _text.Length));
            }
        }

        public Color CurrentTextColor { get; private set; } = Color.Black;
        public float TextSize { get; private set; } = 14;

        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

        public void SetTextColor(Color color) => CurrentTextColor = color;

        /// <summary>Keeps the size in pixels, converting from dp or sp at the host density.</summary>
        public void SetTextSize(Android.Util.ComplexUnitType unit, float size) =>
            TextSize = unit == Android.Util.ComplexUnitType.Px ? size : size * AndroidHost.Density;
    }

    public class EditText : TextView { public EditText(Context context) : base(context) { } }

    public class Button : TextView { public Button(Context context) : base(context) { } }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public string Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }
}

namespace Android.Graphics
{
    public readonly struct Color
    {
        public Color(int argb) => ToArgb = argb;
        public Color(byte r, byte g, byte b, byte a) => ToArgb = (a << 24) | (r << 16) | (g << 8) | b;

        public int ToArgb { get; }
        public byte A => (byte)(ToArgb >> 24);
        public byte R => (byte)(ToArgb >> 16);
        public byte G => (byte)(ToArgb >> 8);
        public byte B => (byte)ToArgb;

        public static Color Transparent => new(0);
        public static Color Black => new(unchecked((int)0xFF000000));
    }

    public class Rect
    {
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public int Left { get; }
        public int Top { get; }
        public int Right { get; }
        public int Bottom { get; }
    }

    /// <summary>Colour spaces (named in a using static only).</summary>
    public static class ColorSpace { }

    /// <summary>A bitmap in memory; Compress writes it out as a real PNG file.</summary>
    public class Bitmap
    {
        Bitmap(int width, int height) { Width = width; Height = height; Pixels = new int[width * height]; }

        public int Width { get; }
        public int Height { get; }
        internal int[] Pixels { get; }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0)
                throw new ArgumentException("width and height must be > 0");
            return new Bitmap(width, height);
        }

        /// <summary>
        /// Format and quality are ignored and a PNG is always written. Canvas and View.Draw paint
        /// nothing here, so every pixel stays 0 and the image comes out fully transparent.
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            using var raw = new MemoryStream();
            using (var z = new System.IO.Compression.ZLibStream(raw, System.IO.Compression.CompressionLevel.Optimal, leaveOpen: true))
                for (int y = 0; y < Height; y++)
                {
                    z.WriteByte(0); // no filter
                    for (int x = 0; x < Width; x++)
                    {
                        var c = new Color(Pixels[y * Width + x]);
                        z.Write(new[] { c.R, c.G, c.B, c.A });
                    }
                }
            stream.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new byte[13];
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(header, Width);
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), Height);
            header[8] = 8; header[9] = 6; // 8-bit RGBA
            WriteChunk(stream, "IHDR", header);
            WriteChunk(stream, "IDAT", raw.ToArray());
            WriteChunk(stream, "IEND", Array.Empty<byte>());
            return true;
        }

        static void WriteChunk(Stream stream, string type, byte[] data)
        {
            var body = new byte[4 + data.Length];
            System.Text.Encoding.ASCII.GetBytes(type, 0, 4, body, 0);
            data.CopyTo(body, 4);
            var n = new byte[4];
            System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(n, data.Length);
            stream.Write(n);
            stream.Write(body);
            System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(n, Crc32(body));
            stream.Write(n);
        }

        static uint Crc32(byte[] bytes)
        {
            uint crc = 0xFFFFFFFF;
            foreach (var b in bytes)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }

        public sealed class Config
        {
            Config() { }
            public static Config Argb8888 { get; } = new();
        }

        public sealed class CompressFormat
        {
            CompressFormat() { }
            public static CompressFormat Png { get; } = new();
        }
    }

    public class Canvas
    {
        public Canvas(Bitmap bitmap) => Bitmap = bitmap;
        public Bitmap Bitmap { get; }
    }
}

namespace Android.Graphics.Drawables
{
    public abstract class Drawable { }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color) => Color = color;
        public Color Color { get; }
    }

    public class GradientDrawable : Drawable
    {
        public float[] CornerRadii { get; private set; }
        public void SetCornerRadii(float[] radii) => CornerRadii = radii;
    }
}

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }

    public class DisplayMetrics
    {
        public float Density { get; set; }
        public int DensityDpi { get; set; }
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }

        internal static DisplayMetrics OfHostScreen() { var m = new DisplayMetrics(); m.SetToHostScreen(); return m; }

        internal void SetToHostScreen()
        {
            Density = AndroidHost.Density;
            DensityDpi = AndroidHost.DensityDpi;
            WidthPixels = AndroidHost.WidthPixels;
            HeightPixels = AndroidHost.HeightPixels;
        }
    }

    [Flags]
    public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2 }

    public static class Base64
    {
        /// <summary>Base64 of the bytes; NoPadding drops the trailing '=' (the stand-in never wraps lines).</summary>
        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            var text = Convert.ToBase64String(input);
            return flags.HasFlag(Base64Flags.NoPadding) ? text.TrimEnd('=') : text;
        }
    }
}

namespace Android.Animation
{
    /// <summary>Property animation (the namespace is named in a using alias only).</summary>
    public class ValueAnimator { }
}
