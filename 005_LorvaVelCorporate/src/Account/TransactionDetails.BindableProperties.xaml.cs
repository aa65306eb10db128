using CommunityToolkit.Maui.Views;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Account;
using System.Text.Json;
using System.Net.Http.Headers;


namespace LorvaVel.Corporate.Account;

public partial class TransactionDetails : ContentPage, IQueryAttributable
{
	/// <summary>
	/// These are plain auto-properties, so reading or setting them does not go through GetValue or
	/// SetValue on the bindable properties below.
	/// </summary>
#if TRANSACTIONDETAILS_REPEATS // plain copies of the bindable properties in TransactionDetails.xaml.cs
	public Color BGColor { get; set; }
#endif
#if TRANSACTIONDETAILS_REPEATS // plain copies of the bindable properties in TransactionDetails.xaml.cs
    public bool BlurImage { get; set; }
#endif
#if TRANSACTIONDETAILS_REPEATS // plain copies of the bindable properties in TransactionDetails.xaml.cs
    public byte[] ImgBAr { get; set; }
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
