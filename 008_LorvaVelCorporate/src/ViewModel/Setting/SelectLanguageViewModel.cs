/*
 * Applies the language a user picks. The command parameter is turned into a culture, saved as the
 * APP_UI_CULTURE app property and applied through AppUtility.SetLocale, and then the setup guide
 * is opened.
 */
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using System.Globalization;
using System.Windows.Input;

namespace LorvaVel.Corporate.ViewModel.Setting
{
    public class SelectLanguageViewModel : ViewModelBase
    {
        public ICommand ChooseLanguageCommand { get; set; }

        public SelectLanguageViewModel()
        {
            this.ChooseLanguageCommand = new Command(ChooseLanguage);
            HeaderText = string.Empty;
            NavigationBackgroundColor = "#0a3b7d";
        }

        /// <summary>
        /// obj must be a string or null. A null or empty value falls back to "en".
        /// </summary>
        private void ChooseLanguage(object obj)
        {
            string language = (string)obj;

            if (string.IsNullOrEmpty(language))
            {
                language = "en";
            }

            // If CreateSpecificCulture rejects the name, "en" is used instead and the rejected
            // value is sent to the device log.
            try
            {
                AppUtility.DEVICE_CULTURE = CultureInfo.CreateSpecificCulture(language);
            }
            catch (System.Exception)
            {
                AppUtility.DEVICE_CULTURE = CultureInfo.CreateSpecificCulture("en");
                AppUtility.WebServiceManager.LogFromDeviceAsync("SettingViewMode - The Value of Culture from config - LanguagesItemSelected :" + language, AppUtility.CurrentDevicePlatform, false, false, false);
            }
            // Stores DEVICE_CULTURE.Name, which is the specific name that CreateSpecificCulture
            // yields, such as "en-US" for input "en". The call waits on the database task before
            // writing.
            AppUtility.GetDatabaseAsync("ChooseLanguage",39).Result.CheckAndCreateOrUpdateAppProperty("APP_UI_CULTURE", AppUtility.DEVICE_CULTURE.Name, "ChooseLanguage",40);
            AppUtility.SetLocale(AppUtility.DEVICE_CULTURE);
            // The null-conditional operator skips this call when DrarariaUtilityImpl is not set.
            AppUtility.DrarariaUtilityImpl?.PushOpenSetupGuide();
        }
    }
}
