/*
 * A popup view with a header, body text and one button, whose content and routing come from
 * bindable properties set by the host page. Tapping the button compares its caption with resource
 * strings to pick a path. Done, OK and Yes run the action keyed by FromScreen, try-again hides the
 * popup and may refresh PIN verification, and any other caption only hides the popup. FromScreen
 * works as the routing key, and MethodToCall supplies the callback for some screens.
 */
using LorvaVel.Shared;
using static LorvaVel.Shared.Resources.DraraRiaResx;

namespace LorvaVel.Corporate.Views.UserControls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AlertPopUp : ContentView
{
	/// <summary>
	/// Set only through the constructor, and invoked only for the five FromScreen values handled in
	/// the callback branch of HandlePopupActions.
	/// </summary>
	public Action MethodToCall { get; private set; }

	public AlertPopUp()
	{
		InitializeComponent();
	}
	/// <summary>
	/// A call of new AlertPopUp() binds to the parameterless constructor, so this one runs only
	/// when an argument is passed, and a null argument leaves MethodToCall null.
	/// </summary>
	public AlertPopUp(Action methodToCall = null)
	{
		InitializeComponent();
		this.MethodToCall = methodToCall;
	}
	public static readonly BindableProperty BlurImageProperty = BindableProperty
			.Create(propertyName: nameof(BlurImage), returnType: typeof(bool), declaringType: typeof(AlertPopUp));

	public bool BlurImage
	{
		get => (bool)GetValue(AlertPopUp.BlurImageProperty);
		set => SetValue(AlertPopUp.BlurImageProperty, value);
	}

	public static readonly BindableProperty BGColorProperty = BindableProperty
			.Create(propertyName: nameof(BGColor), returnType: typeof(Color), declaringType: typeof(AlertPopUp));

	public Color BGColor
	{
		get => (Color)GetValue(AlertPopUp.BGColorProperty);
		set => SetValue(AlertPopUp.BGColorProperty, value);
	}

	public static readonly BindableProperty ImgBArProperty = BindableProperty
			.Create(propertyName: nameof(ImgBAr), returnType: typeof(byte[]), declaringType: typeof(AlertPopUp));

	public byte[] ImgBAr
	{
		get => (byte[])GetValue(AlertPopUp.ImgBArProperty);
		set => SetValue(AlertPopUp.ImgBArProperty, value);
	}

	public static readonly BindableProperty PopupHeaderTextProperty = BindableProperty
			.Create(propertyName: nameof(PopupHeaderText), returnType: typeof(string), declaringType: typeof(AlertPopUp), defaultValue: "");

	public string PopupHeaderText
	{
		get => (string)GetValue(AlertPopUp.PopupHeaderTextProperty);
		set => SetValue(AlertPopUp.PopupHeaderTextProperty, value);
	}

	public static readonly BindableProperty PopupContentProperty = BindableProperty
			.Create(propertyName: nameof(PopupContent), returnType: typeof(string), declaringType: typeof(AlertPopUp), defaultValue: "");

	public string PopupContent
	{
		get => (string)GetValue(AlertPopUp.PopupContentProperty);
		set => SetValue(AlertPopUp.PopupContentProperty, value);
	}


	public static readonly BindableProperty PopupButtonTextProperty = BindableProperty
			.Create(propertyName: nameof(PopupButtonText), returnType: typeof(string), declaringType: typeof(AlertPopUp), defaultValue: "");

	public string PopupButtonText
	{
		get => (string)GetValue(AlertPopUp.PopupButtonTextProperty);
		set => SetValue(AlertPopUp.PopupButtonTextProperty, value);
	}
	/// <summary>
	/// Registered under the name "FromScreen", so bindings use that name rather than the field's
	/// name; it defaults to the empty string.
	/// </summary>
	public static readonly BindableProperty PopupFromScreenProperty = BindableProperty
			.Create(propertyName: "FromScreen", returnType: typeof(string), declaringType: typeof(AlertPopUp), defaultValue: "");

	public string FromScreen
	{
		get => (string)GetValue(AlertPopUp.PopupFromScreenProperty);
		set => SetValue(AlertPopUp.PopupFromScreenProperty, value);
	}

	private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
	{
		// The caption must equal a resource string exactly (ordinal comparison), so a caption that
		// matches none of them only hides the view.
		if (PopupButtonText.Equals(label_done) || PopupButtonText.Equals(btnOk) || PopupButtonText.Equals(btnYes))
		{
			HideAlert();
			HandlePopupActions();
		}
		else if (PopupButtonText.Equals(label_try_again))
		{
			HideAlert();
			HandleTryAgainAction();
		}
		else
		{
			this.IsVisible = false;
		}
	}

	private void HideAlert()
	{
		// For TRANSFER_STANDING_ORDER, or when FromScreen is empty, the popup stays visible while
		// the follow-up action runs.
		if (!string.IsNullOrEmpty(FromScreen) && "TRANSFER_STANDING_ORDER" != FromScreen)
		{
			this.IsVisible = false;
		}
	}

	private void HandlePopupActions()
	{
		// Branches are tested in order and the first match wins. The last branch catches every
		// other value, including the empty string. For example, FromScreen "" skips the hide in
		// HideAlert and then calls the account service.
		if (!string.IsNullOrEmpty(FromScreen) && FromScreen == "TRANSFER_STANDING_ORDER")
		{
			AppUtility.ServiceImpl?.CallTransferOrderService();
		}
		else if (!string.IsNullOrEmpty(FromScreen) && FromScreen == "QRSCANNER")
		{
			MainThread.BeginInvokeOnMainThread(() => (AppUtility.AppShell as NavigableElement)?.Navigation.PopAsync());            
		}
		else if ("LOGIN_OTP_EXPIRED".Equals(FromScreen))
		{
			AppUtility.AppImpl?.CloseApp();
		}
		else if ("26".Equals(FromScreen))
		{
			AppUtility.RedirectToWelcomeOrPinVerificationPage();
		}
		else if ("EMA2014".Equals(FromScreen) || "OPEN_DEPOSIT_ACCOUNT".Equals(FromScreen) || "OPEN_INSTANT_ACCOUNT".Equals(FromScreen)
			|| "LOCAL_BANK_TRANSFER".Equals(FromScreen) || "APPLY_FOR_LOAN".Equals(FromScreen))
		{
			MethodToCall?.Invoke();
		}
		else if (FromScreen.Equals("PERSONALIZATION_SETTINGS") || FromScreen.Equals("1852") || "EKYC".Equals(FromScreen))
		{
			// For these screens the popup is only hidden, with no service call.
			this.IsVisible = false;
		}
		else if (!FromScreen.Equals("RECURRING_DATE_ERROR"))
		{
			AppUtility.ServiceImpl?.CallAccountService();
		}
	}

	private void HandleTryAgainAction()
	{
		this.IsVisible = false;
		// Blocks on the database task to read the flag. A value of "1" skips the PIN refresh; any
		// other value, or none, triggers it.
		string isStarting = AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("IS_STARTING_ACTIVATION");
		if (string.IsNullOrEmpty(isStarting) || !"1".Equals(isStarting))
		{
			AppUtility.DrarariaUtilityImpl?.RefreshPinVerificationAfterDisplayAlert();
		}
	}

	private static void LaunchPinVerificationScreen(string otp, string authenticationType, Action onError)
	{
		// Forwards all three arguments unchanged to SetHomeAsMainPage.
		AppUtility.DrarariaUtilityImpl?.SetHomeAsMainPage(otp, authenticationType, onError);
	}
	private void PerformNavigations(string otp, string authenticationType, Action onError)
	{
		// Uses none of its parameters and calls only the account service.
		AppUtility.ServiceImpl?.CallAccountService();
	}
}
