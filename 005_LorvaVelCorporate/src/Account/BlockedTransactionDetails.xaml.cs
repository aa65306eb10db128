/*
 * Shows the details of one blocked transaction. Navigation query values supply a
 * BlockedTransactionModel, a background color, image bytes and a blur flag, which
 * ApplyQueryAttributes reads before copying the model's fields into the injected view model. The
 * view model's IsLoadedFirstTime flag links ApplyQueryAttributes and OnNavigatedTo: the first sets
 * values only while the flag is false, and the second sets it and hides the loader. Tapping the
 * grey area pops the page, and the share tap captures the screen and shares it as a PNG.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.Views;
using LorvaVel.Shared;
using CommunityToolkit.Maui.Behaviors;
using System.Collections.Generic;

namespace LorvaVel.Corporate.Account;

public partial class BlockedTransactionDetails : ContentPage, IQueryAttributable
{
	#region fields
	/// <summary>
	/// The view model is the binding context and also carries the IsLoadedFirstTime flag that makes
	/// loading happen only once.
	/// </summary>
	BlockedTransactionsDetailViewModel vm;	
	BlockedTransactionModel transDetails;	
	string instructionId = string.Empty;
	string instructionType = string.Empty;
	BFDictionary<string, string> transData = new BFDictionary<string, string>();

		/// <summary>
		/// The default is grey until the query supplies a color, and the TwoWay mode lets bound
		/// views write values back.
		/// </summary>
		public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor), typeof(Color), typeof(TransactionDetails), Color.FromArgb("#808080"), propertyChanged: null, defaultBindingMode: BindingMode.TwoWay);



		public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(TransactionDetails), false, propertyChanged: null, defaultBindingMode: BindingMode.TwoWay);



		public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(TransactionDetails), null, propertyChanged: null, defaultBindingMode: BindingMode.TwoWay);

		#endregion

		#region Constructor
		public BlockedTransactionDetails(BlockedTransactionsDetailViewModel _vm)
	{
		InitializeComponent();
		vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }
	#endregion
	#region Life cycle Methods

	/// <summary>
	/// Each query value is used only when its key exists and its runtime type matches; otherwise
	/// the matching field or property keeps its current value.
	/// </summary>
	public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
			// For the first time only
		if (!vm.IsLoadedFirstTime)
		{

			if (query != null)
			{
				if (query.ContainsKey("138"))
				if (query["138"] is BlockedTransactionModel)
				{
					transDetails = (query["138"] as BlockedTransactionModel);
				}
				if (query.ContainsKey("77"))
						if (query["77"] is Color)
						{
							BGColor = query["77"] as Color;
						}
				if (query.ContainsKey("78"))
						if (query["78"] is byte[])
						{
							ImgBAr = query["78"] as byte[];
						}

				if (query.ContainsKey("79"))
				{
					if (query["79"] is bool)
						BlurImage = (bool)query["79"];

				}

			}
				InitializeUIElement();

		}


			// This sits outside the first-load check, so the status bar color is reset every time
			// query attributes are applied.
			RestoreOriginalStatusBarColor();


		}

		protected override void OnNavigatedTo(NavigatedToEventArgs args)
		{
			base.OnNavigatedTo(args);
			// For the first time only
			if (!vm.IsLoadedFirstTime)
			{
				// Setting the flag here means that query values applied earlier in this navigation
				// still load, while later applications skip the repopulation.
				vm.IsLoadedFirstTime = true;
				AppUtility.BankflexUtilityImpl.HideLoader();
			}
		}

		void RestoreOriginalStatusBarColor()
		{
			// Any exception, such as a missing dictionary, a missing key or a non-Color value, is
			// swallowed and the status bar keeps its current color.
			try
			{
				// Change the status bar color to its original after showing confirmation
				statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
			}
			catch { }
		}
		#endregion

		#region Methods

		public void InitializeUIElement()
		{
			PopulateData(transDetails);

		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}

	

		private void PopulateData(BlockedTransactionModel transDetails)
		{
			// The amount is formatted for the transaction's currency, and the boolean arguments
			// are passed through unchanged.
			vm.OriginalAmount = AppUtility.ConvertAmountToCurrencySpecific(
				transDetails.Amount, transDetails.Currency, false, true, false);
			vm.TransactionId = transDetails.TransactionId;
			vm.CreatedDate = transDetails.TransactionDate;
			vm.Remark = transDetails.Remarks;
		}

		#region Properties
		public Color BGColor
		{
			get => (Color)GetValue(BGColorProperty);
			set => SetValue(BGColorProperty, value);
		}

		public bool BlurImage
		{
			get => (bool)GetValue(BlurImageProperty);
			set => SetValue(BlurImageProperty, value);
		}


		public byte[] ImgBAr
		{
			get => (byte[])GetValue(ImgBArProperty);
			set => SetValue(ImgBArProperty, value);
		}

		#endregion
		#endregion

		#region Events

		private void FrameTapGestureRecognizer_Tapped(object? sender, EventArgs e)
		{

		}

		#region Absolute Tap Grey Box
		private void AbsoluteLayoutGrayTapGestureRecognizer_Tapped(object? sender, EventArgs e)
		{
			// The pop is not awaited, so the handler returns before the navigation completes.
			Navigation.PopAsync();
		}
		#endregion
		#endregion


		private async void ShareTapGestureRecognizer_Tapped(object? sender, EventArgs e)
		{
			var appImpl = AppUtility.AppImpl;
			if (appImpl == null)
				return;
			// Sharing stops silently if there is no app implementation or the capture returns
			// null.
			byte[]? outputImageBytes = await appImpl.CaptureScreenAsync(false);
			if (outputImageBytes == null)
				return;
			// The captured bytes are Base64-encoded and shared under a fixed file name.
			AppUtility.DownloadAndShareFile("to_share.png", System.Convert.ToBase64String(outputImageBytes));
		}
}
