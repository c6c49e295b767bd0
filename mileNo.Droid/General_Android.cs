/*
 * Supplies device-level services to the shared code: back-button and photo-page flags, app version
 * checks and store links, color scheme and offline-mode settings, and server lookups. Settings are
 * string values under fixed keys in the app's private shared preferences file. The static fields
 * hold state outside any instance, and the back-press flag itself lives on MainActivity.
 */
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Java.Lang;
using Java.Util;
using Xamarin.Forms;
using System;
using Environment = System.Environment;
using Console = System.Console;

[assembly: Dependency(typeof(mileNo.Droid.General_Android))]
namespace mileNo.Droid
{
    public class General_Android : IGeneral
    {
        /// <summary>
        /// Static, so a value set through any resolved instance can be read without that instance.
        /// </summary>
        public static bool MinimizeApp;
        public static bool InPhotoPage = false;
        private ISharedPreferences preferences;

        public void BackButtonMinimize(bool value)
        {
            MinimizeApp = value;
        }

        public bool BackButtonPressedPhotos()
        {
            return MainActivity.BackButtonPressed;
        }

        public void InPhotoScreen(bool value)
        {
            InPhotoPage = value;
            // Leaving the photo page clears the back-press flag, so a press made there is not
            // reported later.
            if (value == false) { MainActivity.BackButtonPressed = false; }
        }

        public string GetVersionNumber()
        {
            string version = string.Empty;
            try
            {
                Context context = Forms.Context;
                // Gives the manifest version name; any failure yields an empty string, which
                // CheckVersionNumber then passes on.
                version = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
            }
            catch (System.Exception ex)
            {
                string e = ex.Message;
            }
            return version;
        }

        public string DriverNotification(string DriverNum)
        {
            string Message = string.Empty;
            try
            {
                SaveService.SendReceive sr = new SaveService.SendReceive();
                // Server errors are swallowed and give an empty message.
                Message = sr.GetNotification(DriverNum);
            }
            catch (System.Exception ex)
            {
                string e = ex.Message;
            }
            return Message;
        }

        public string GetColorScheme()
        {
            string ColorScheme = string.Empty;

            // The preferences are reloaded on every call; the field keeps only the last handle.
            preferences = Forms.Context.GetSharedPreferences("solsaRel.settings", FileCreationMode.Private);
            ColorScheme = preferences.GetString("colorscheme", string.Empty);

            // An unset or empty value falls back to "Light".
            if (string.IsNullOrEmpty(ColorScheme)) { ColorScheme = "Light"; }
            return ColorScheme;
        }

        public void SaveColorScheme(string Color)
        {
            preferences = Forms.Context.GetSharedPreferences("solsaRel.settings", FileCreationMode.Private);
            ISharedPreferencesEditor editor = preferences.Edit();
            editor.PutString("colorscheme", Color);
            // Apply writes to disk in the background, but a later read in the same process already
            // sees the new value.
            editor.Apply();
        }

        public void ApplyStatusBarColor_iOS(bool Override)
        {
            //just to satisfy interface method
            return;
        }

        public string CheckVersionNumber(string DriverNum)
        {
            string UpdateNotification = string.Empty;
            string OSVersion       = string.Empty;
            string Phone = string.Empty;

            try
            {
                Phone = Android.OS.Build.Manufacturer + " " + Android.OS.Build.Model;
                OSVersion = Android.OS.Build.VERSION.Release;

                SaveService.SendReceive sr = new SaveService.SendReceive();
                // Sends the platform, OS release, app version, and maker plus model; failures are
                // logged and give an empty string.
                UpdateNotification = sr.CheckVersionNumber(DriverNum, "Android", OSVersion, "solsaRel", GetVersionNumber(), Phone);

            }
            catch (System.Exception ex)
            {
                Android.Util.Log.Error("CheckVersionNumber", ex.ToString());
            }
            return UpdateNotification;

        }

        public void GetOSVersion(out string OS, out int Version)
        {
            OS = "Android";
            try
            {
                string[] arrVersion = Android.OS.Build.VERSION.Release.Split('.');
                // Takes the major number, e.g. "8.1.0" gives 8; a release that does not start with
                // a number gives 0.
                Version = System.Convert.ToInt32(arrVersion[0]);
            }
            catch
            {
                Version = 0;
            }
        }

        public void OpenDownloadPage()
        {
            string packageName = Android.App.Application.Context.PackageName;
            try
            {
                 
                  try
                  {
                      var marketIntent = new Intent(Intent.ActionView,
                      Android.Net.Uri.Parse("market://details?id=" + packageName));
                      // NewTask is required because the activity is started from the application
                      // context, not from an activity.
                      marketIntent.AddFlags(ActivityFlags.NewTask);
                      Android.App.Application.Context.StartActivity(marketIntent);
                  }
                  catch (Android.Content.ActivityNotFoundException ex)
                  {
                      // When no app handles the market scheme, the same store page is opened as a
                      // web link; any other failure is logged.
                      var marketIntent = new Intent(Intent.ActionView,
                      Android.Net.Uri.Parse(
                      "http://play.google.com/store/apps/details?id=" + packageName));
                      marketIntent.AddFlags(ActivityFlags.NewTask);
                      Android.App.Application.Context.StartActivity(marketIntent);
                  }
                  
            }
            catch (System.Exception ex)
            {
                Android.Util.Log.Error("OpenDownloadPage", ex.ToString());
            }
        }


        public bool DriverOfflineMode(string DriverNum)
        {
            SaveService.SendReceive sr = new SaveService.SendReceive();
            // Unlike the other server calls here, exceptions from this one reach the caller.
            return sr.GetDriverOfflineMode(DriverNum);
        }

        public bool GetOfflineMode()
        {
            bool OfflineMode = false;
            string Value = string.Empty;

            preferences = Forms.Context.GetSharedPreferences("solsaRel.settings", FileCreationMode.Private);
            Value = preferences.GetString("offlinemode", string.Empty);

            // Only the exact string "true" counts; "True" or an unset key reads as false.
            if (Value == "true") { OfflineMode = true; }
            return OfflineMode;
        }

        public void SaveOfflineMode(string value)
        {
            preferences = Forms.Context.GetSharedPreferences("solsaRel.settings", FileCreationMode.Private);
            ISharedPreferencesEditor editor = preferences.Edit();
            editor.PutString("offlinemode", value);
            editor.Apply();
        }
    }
}
