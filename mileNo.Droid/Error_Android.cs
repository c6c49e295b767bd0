/*
 * Answers connectivity and location-service checks and sends error reports with device details to
 * the server. LogError checks the network first, fills the OS and Phone fields through
 * GetDeviceInfo, then uploads.
 */
using Android.Content;
using Android.Locations;
using Android.Net;
using Android.OS;
using Xamarin.Forms;

[assembly: Dependency(typeof(mileNo.Droid.Error_Android))]
namespace mileNo.Droid
{
    public class Error_Android : IError
    {
        string OS;
        string Phone;

        public bool InternetConnection()
        {
            ConnectivityManager cm = Android.App.Application.Context.GetSystemService(Context.ConnectivityService) as ConnectivityManager;
            NetworkInfo activeNetwork = cm.ActiveNetworkInfo;
            // False both when no network is active and when one exists but is not connected.
            return activeNetwork != null && activeNetwork.IsConnected;
        }

        public bool LocationServices()
        {
            bool Location = false;

            LocationManager mlocManager = (LocationManager)Android.App.Application.Context.GetSystemService(Context.LocationService);
            // Either provider being on counts as available.
            if(mlocManager.IsProviderEnabled(LocationManager.NetworkProvider) || mlocManager.IsProviderEnabled(LocationManager.GpsProvider))
            {
                Location = true;
            }

            return Location;
        }

        public void LogError(string DriverNum, string Error)
        {
            // Errors raised while offline are discarded, not queued.
            if (!InternetConnection()) { return; }
            // Must run before RecordError, because OS and Phone are only set here; they become
            // e.g. "Android 9" and the maker followed by the model.
            GetDeviceInfo();

            SaveService.SendReceive sr = new SaveService.SendReceive();
            try
            {
                sr.RecordError(DriverNum, OS, Phone, Error);
            }
            catch (System.Exception ex)
            {
                // Callers log from their own catch blocks; a server out of reach must not end the app.
                Android.Util.Log.Error("LogError", ex.ToString());
            }
        }

        private void GetDeviceInfo()
        {
            string Manufacturer = Android.OS.Build.Manufacturer;
            string Model = Android.OS.Build.Model;

            OS = "Android " + Android.OS.Build.VERSION.Release;
            Phone = Manufacturer + " " + Model;

        }
    }
}
