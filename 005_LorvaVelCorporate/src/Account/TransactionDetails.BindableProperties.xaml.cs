using CommunityToolkit.Maui.Views;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Account;
using System.Text.Json;
using System.Net.Http.Headers;


namespace LorvaVel.Corporate.Account;

public partial class TransactionDetails : ContentPage, IQueryAttributable
{
	/// <summary>
	/// These read and set the bindable properties below through GetValue and SetValue, so bound
	/// values and defaults show through them.
	/// </summary>
#if TRANSACTIONDETAILS_REPEATS // plain copies of the bindable properties in TransactionDetails.xaml.cs
	public Color BGColor { get => (Color)GetValue(BGColorProperty); set => SetValue(BGColorProperty, value); }
#endif
#if TRANSACTIONDETAILS_REPEATS // plain copies of the bindable properties in TransactionDetails.xaml.cs
    public bool BlurImage { get => (bool)GetValue(BlurImageProperty); set => SetValue(BlurImageProperty, value); }
#endif
#if TRANSACTIONDETAILS_REPEATS // plain copies of the bindable properties in TransactionDetails.xaml.cs
    public byte[] ImgBAr { get => (byte[])GetValue(ImgBArProperty); set => SetValue(ImgBArProperty, value); }
#endif

    /// <summary>
    /// A value that was never set or bound reads as Gray. TwoWay binding lets changes made on the
    /// page flow back to the bound source.
    /// </summary>
    public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor), typeof(Color), typeof(TransactionDetails), Colors.Gray, BindingMode.TwoWay);
    public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(TransactionDetails), false, BindingMode.TwoWay);
    /// <summary>
    /// Image bytes start as null until bound or set.
    /// </summary>
    public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(TransactionDetails), null, BindingMode.TwoWay);
}
