/*
 * Hosts the Xamarin.Forms app as the launcher activity and keeps two static flags for other code:
 * isAppRunning marks whether this activity is alive, and BackButtonPressed records a back press
 * made while General_Android.InPhotoPage is set. The back button then either backgrounds the task
 * or takes the default action, depending on General_Android.MinimizeApp.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Acr.XamForms.SignaturePad.Droid;
using XLabs.Forms;

namespace mileNo.Droid
{
    [Activity(Label = "SolsaRel", Icon = "@drawable/icon", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class MainActivity 
        : global::Xamarin.Forms.Platform.Android.FormsApplicationActivity
    {
        public static bool BackButtonPressed = false;
        public static bool isAppRunning = false;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);            
            
            isAppRunning = true;

            Xamarin.Forms.Forms.Init(this, bundle);
            LoadApplication(new App());
        }

        protected override void OnDestroy()
        {
            isAppRunning = false;
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {

            if (General_Android.InPhotoPage)
            {
                BackButtonPressed = true;
            }

            if (General_Android.MinimizeApp)
            {
                // Keeps the activity alive behind other apps instead of finishing it.
                MoveTaskToBack(true);
            }
            else
            {
                base.OnBackPressed();
            }

        }

    }
}
