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
            Intent intent = new Intent(NotificationService.BROADCAST_ACTION);
            intent.PutExtra("DriverNum", DriverNum);

            // Implicit start by action; resolved through the service's intent filter.
            Xamarin.Forms.Forms.Context.StartService(intent);
        }
    }
}
