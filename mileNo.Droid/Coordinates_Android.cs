/*
 * Reports the device position to the server as it changes and opens map routes. GetCoordinates
 * stores the driver number and id in static fields, prefers the network provider over GPS, and
 * registers this object as the location listener. OnLocationChanged later reads those statics to
 * upload each fix and keeps the latest as text.
 */
using Android.App;
using Android.Locations;
using Java.Lang;
using System;
using Xamarin.Forms;

[assembly: Dependency(typeof(mileNo.Droid.Coordinates_Android))]
namespace mileNo.Droid
{
    class Coordinates_Android : Java.Lang.Object, ICoordinates, ILocationListener
    {
        LocationManager LocMgr;
        public static string LocationProvider;
        public static string _DriverNum;
        public static int _DriverID;
        public static string CurrentCoordinates;

        public void GetCoordinates(string DriverNum, int DriverID)
        {
            try
            {
                _DriverNum = DriverNum;
                _DriverID = DriverID;
                // Exceptions from this block are caught and dropped, so the method returns
                // normally whether or not updates were registered.
                LocMgr = Android.App.Application.Context.GetSystemService(Android.Content.Context.LocationService) as LocationManager;
                
                if (LocMgr.IsProviderEnabled(LocationManager.NetworkProvider)) { LocationProvider = LocationManager.NetworkProvider; }
                else if(LocMgr.IsProviderEnabled(LocationManager.GpsProvider)) { LocationProvider = LocationManager.GpsProvider; }
                
                // By the Android LocationManager arguments, updates come at most every 300000 ms
                // and only after a move of 1609 m.
                LocMgr.RequestLocationUpdates(LocationProvider, 300000, 1609, this);
            }
            catch (System.Exception ex)
            {
                string e = ex.Message;
            }
        }

        public void OnLocationChanged(Location location)
        {
            if (location == null) { System.Console.WriteLine("Unable to determine your location"); return; }
            else
            {
                Error_Android error = new Error_Android();
                // A fix that arrives with no network is dropped entirely: neither
                // CurrentCoordinates nor the server is updated.
                if (error.InternetConnection())
                {
                    System.Console.WriteLine(string.Format("Latitude: {0}, Longitude: {1}", location.Latitude, location.Longitude));
                    CurrentCoordinates = location.Latitude + "," + location.Longitude;

                    SaveService.SendReceive sr = new SaveService.SendReceive();
                    // The service takes longitude before latitude, the reverse of the order in the
                    // CurrentCoordinates text.
                    sr.SaveCoordinates(_DriverNum, _DriverID, location.Longitude, location.Latitude);
                }               
            }
        }

        public void OnProviderDisabled(string provider)
        {
            
        }

        public void OnProviderEnabled(string provider)
        {
            
        }

        public void OnStatusChanged(string provider, [Android.Runtime.GeneratedEnum] Availability status, Android.OS.Bundle extras)
        {
            
        }

        public void SubscribeEventsIOS() { }

        public bool DisplayRoute(string Address, out string Message)
        {
            bool Success = false;
            Message = string.Empty;

            try
            {
                var navigationUri = Android.Net.Uri.Parse("http://maps.google.co.in/maps?q=" + Address);
                var mapIntent = new Android.Content.Intent(Android.Content.Intent.ActionView, navigationUri);
                // Limiting the intent to the maps app's package makes StartActivity throw
                // ActivityNotFoundException when that app is absent. The catch turns that into a
                // false result with a message, and any other exception reaches the caller.
                mapIntent.SetPackage("com.google.android.apps.maps");
                Forms.Context.StartActivity(mapIntent);
                Success = true;
            }
          
            catch (Android.Content.ActivityNotFoundException ex)
            {
                Message = "Google Maps was not found. Please install Google Maps app.";
                Success = false;
            }

            return Success;
        }
    }
}
