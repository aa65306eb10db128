/*
 * Handles the settings page's biometric switch when the page is not the main menu: turning it on
 * starts authentication for the device's biometric type, and turning it off clears the stored
 * per-user biometric data and records biometrics as disabled.
 */
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using System;

namespace LorvaVel.Corporate.Views.Setting;

/// <summary>
/// Contains the user config values for the local mobiles app.
/// </summary>
public partial class Settings : ContentPage, IQueryAttributable
{
	private async void biometricToggle_Toggled(object sender, ToggledEventArgs e)
	{
		if (e.Value.ToString().ToUpper().Equals("TRUE") && !isMainMenu)
		{
			var _appDb = await AppUtility.GetDatabaseAsync();

			// If the stored device type cannot be parsed, it falls back to None, and turning the
			// switch on then does nothing.
			var DeviceBiometricType = int.TryParse(AppUtility.DeviceSupportedBiometricType, out var biometricNumber) ? (Shared.Enum.BiometricType)biometricNumber : Shared.Enum.BiometricType.None;
			if(DeviceBiometricType != Shared.Enum.BiometricType.None)
			{
				vm.BiometricAuthenticationType = DeviceBiometricType;
				CallBiometricAuthentication(DeviceBiometricType);
			}
		}
		else if(e.Value.ToString().ToUpper().Equals("false".ToUpper()) && !isMainMenu)
		{
			var _appDb = await AppUtility.GetDatabaseAsync();

			// The returned value, lowercased, builds each per-user key removed below.
			string crrUserId = _appDb.CheckAndRetrieveAppProperty("2302");

			_appDb.CheckAndRemoveAppProperty("IS_BIOMETRIC_ENABLE");
			_appDb.CheckAndRemoveAppProperty($"FACEID_HASH_{crrUserId.ToLower()}");
			_appDb.CheckAndRemoveAppProperty($"FINGERPRINT_HASH_{crrUserId.ToLower()}");
			_appDb.CheckAndRemoveAppProperty($"BIOMETRICAUTHENTICATION_HASH_{crrUserId.ToLower()}");

			_appDb.CheckAndCreateOrUpdateAppProperty("IS_BIOMETRIC_ENABLE", "false");

			// This runs after the database changes and receives the same user value.
			AppUtility.SetPreferenceOnDevice(crrUserId);
		}
	}
}
