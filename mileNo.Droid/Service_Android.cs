using Android.Content;
using mileNo.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(mileNo.Droid.Service_Android))]
namespace mileNo.Droid
{
    public class Service_Android : IService
    {
        /// <summary>
        /// Does nothing on Android.
        /// </summary>
        public void ResetBadgeNumber()
        {
             
        }

        public void StartNotificationService(string DriverNum)
        {
            Intent intent = new Intent(Xamarin.Forms.Forms.Context, typeof(NotificationService));
            intent.PutExtra("DriverNum", DriverNum);

            // Started by class: Android 5.0 and later refuse a service intent that names only an action.
            Xamarin.Forms.Forms.Context.StartService(intent);
        }
    }
}
