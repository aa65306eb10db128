using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Setting;
using LorvaVel.Shared;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Controls;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Enum;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Markup;
using System.Collections;
using System.Collections.ObjectModel;
#if ANDROID
using LorvaVel.Corporate.Platforms.Android;
#endif

namespace LorvaVel.Corporate.Views.Setting;

public partial class Settings : ContentPage, IQueryAttributable
{
    private static readonly string TAG = typeof(Settings).Name;

    private void RetrieveLanguageDetails(string appUICulture)
    {
        if (!string.IsNullOrEmpty(AppUtility.AppLanguages))
        {
            var languages = AppUtility.AppLanguages.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (languages.Length > 0)
            {
                foreach (var language in languages)
                {
                    var data = language.Split(new char[] { '-' }, StringSplitOptions.None);
                    if (data.Length > 1)
                    {
                        var value = data[1];
                        var text = data[1].Equals("English") ? AppUtility.GetResource("label_english") : data[1].Equals("French") ? AppUtility.GetResource("label_french") : data[1].Equals("Chinese") ? AppUtility.GetResource("label_chinese") : data[1].Equals("Khmer") ? AppUtility.GetResource("label_khmer") : data[1];

                        if (!string.IsNullOrEmpty(appUICulture))
                        {
                            if (appUICulture.Contains(data[0]))
                            {
                                vm.Language = value;
                                vm.Locale = data[0];
                            }
                        }
                        vm.LanguagesList.Add(new Models.Language { Locale = data[0], Name = text });
                        vm.LanguagesItemsSource.Add(new PopupDropDownModel(text, data[0]));
                    }
                }
            }
        }
        else
        {
            vm.LanguagesList.Add(new Models.Language()
            {
                Name = "English",
                Locale = "en"
            });

            vm.LanguagesItemsSource.Add(new PopupDropDownModel("English", "en"));
        }

        vm.LanguagesItemSelected = vm.LanguagesItemsSource.Where(x => x.OptionValue.Equals(vm.Locale)).FirstOrDefault();
    }

    private async void CallBiometricAuthentication(BiometricType bt)
    {
        switch(bt)
        {
           case BiometricType.Face:
              {
                    _supportedBiometricType = "1651";
                    break;
              }
           case BiometricType.Iris:
             {
                    _supportedBiometricType = "1652";
                    break;
             }
            case BiometricType.Fingerprint:
                {
                    _supportedBiometricType = "1332";
                    break;
                }
        }


        if (await vm.PerformFingerprintAuthentication(_supportedBiometricType))
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            ObservableCollection<Dictionary<string, string>> dictionaries = new ObservableCollection<Dictionary<string, string>>();

            LorvaVelDatabase db = AppUtility.GetDatabaseAsync(nameof(CallBiometricAuthentication)).Result;

            var dictionary = new Dictionary<string, string>
            {
                ["1017"] = "62",
                ["1024"] = db.CheckAndRetrieveAppProperty("1024", nameof(CallBiometricAuthentication)),
                ["1025"] = db.CheckAndRetrieveAppProperty("1025", nameof(CallBiometricAuthentication)),
                ["1466"] = db.CheckAndRetrieveAppProperty("2302", nameof(CallBiometricAuthentication)),
                ["1659"] = string.IsNullOrEmpty(AppUtility.StoredPushNotificationToken) ? "XXXTemporaryBypassForPushNotificationTokenXXX" : AppUtility.StoredPushNotificationToken,
                ["1530"] = AppUtility.CurrentDevicePlatform.Equals("iOS") ? "iOS" : "Android",
                ["1660"] = AppUtility.AppImpl?.DeviceCurrentVersion()
            };

            this._hash = AppUtility.EncryptForTransport(((DateTime.Now.AddDays(-192)).Ticks).ToString() +
                db.CheckAndRetrieveAppProperty("1025", nameof(CallBiometricAuthentication)) +
                (DateTime.Now).Ticks.ToString() +
                db.CheckAndRetrieveAppProperty("1024", nameof(CallBiometricAuthentication)), string.Empty);

            dictionary["1653"] = this._hash;
            dictionary["1815"] = Convert.ToString((byte)vm.BiometricAuthenticationType);
            dictionary["2576"] = "TRUE";

            dictionaries.Add(dictionary);
            IList<Shared.BFDictionary<string, string>> response = await AppUtility.WebServiceManager.NativeMBRegisterBiometricAsync(dictionaries);

            NativeMBRegisterBiometricResult(response);
        }
        else
        {
            biometricToggle.IsToggled = false;
            vm.IsBiometricEnabled = false;
        }
    }
}
