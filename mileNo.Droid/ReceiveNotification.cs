/*
 * Polls for new orders about once a minute and raises a system notification for each one. A
 * repeating AlarmManager alarm broadcasts BROADCAST_ACTION with the driver number;
 * NotificationServiceReceiver starts NotificationService only while MainActivity.isAppRunning is
 * true. The service's worker thread fetches new orders through SendReceive.GetNewOrders, notifies
 * once per row, and then makes sure the alarm exists. The driver number flows from each start
 * intent into the static _DriverNum and from there back into the alarm's intent, so the next poll
 * uses the latest value.
 */
using System;
using Android.Content;
using Android.OS;
using Android.App;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Media;
using mileNo.Droid;
using mileNo.Droid.SaveService;
using Java.Util;

namespace mileNo.Droid
{
    [BroadcastReceiver]
    [IntentFilter(new[] { "com.galrivel.mileNo.NOTIFICATION_START_SERVICE" }, Categories = new[] { "android.intent.category.DEFAULT" })]
    public class NotificationServiceReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            // The service is started by class with the driver number copied from the alarm's
            // intent; while MainActivity.isAppRunning is false the broadcast is ignored and no
            // poll happens.
            if (MainActivity.isAppRunning)
            {
                Intent service_intent = new Intent(context, typeof(NotificationService));
                service_intent.PutExtra("DriverNum", intent.GetStringExtra("DriverNum"));
                context.StartService(service_intent);
            }            
        }
    }

    [Service]
    [IntentFilter(new[] { "com.galrivel.mileNo.NOTIFICATION_START_SERVICE" })]
    public class NotificationService : IntentService
    {
        // The same action string is used for the alarm broadcast and the alarm-exists check, so
        // both must stay equal.
        public static string BROADCAST_ACTION = "com.galrivel.mileNo.NOTIFICATION_START_SERVICE";
        // Static, so the driver number survives between intents and is given to the alarm each time
        // it is scheduled or found set.
        public static string _DriverNum = string.Empty;
        
        public NotificationService()
            : base("NotificationService")
        {
        }

        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            // _DriverNum is set before base.OnStartCommand queues the intent for OnHandleIntent,
            // so the worker thread sees this intent's driver number; a missing extra yields null.
            _DriverNum = intent.GetStringExtra("DriverNum");

            base.OnStartCommand(intent, flags, startId);

            Android.Util.Log.Debug("NotificationService", "NotificationService Started");

            // NotSticky means the system does not restart the service after the process is killed;
            // it runs again only when something starts it anew.
            return StartCommandResult.NotSticky;
        }

        public override void OnCreate()
        {
            base.OnCreate();
            Android.Util.Log.Debug("NotificationService", "NotificationService Created");
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            Android.Util.Log.Debug("NotificationService", "NotificationService Stopped");
        }

        private bool IsAlarmSet()
        {
            bool AlarmSet = false;

            try
            {
                // With NoCreate, GetBroadcast returns null when no pending intent with this action
                // and request code 0 exists, and it never creates one. Extras are not part of the
                // match, so a different driver number still counts as the same alarm. An exception
                // is logged and reported as not set.
                if (PendingIntent.GetBroadcast(Xamarin.Forms.Forms.Context, 0, new Intent(BROADCAST_ACTION), PendingIntentFlags.NoCreate) != null)
                {
                    AlarmSet = true;
                }
            }
            catch(Exception ex)
            {
                Android.Util.Log.Error("NotificationService(IsAlarmSet)", ex.ToString());
            }

            return AlarmSet;
        }

        private void ScheduleNextRequest()
        {
            if(IsAlarmSet())
            {
                // The scheduled alarm takes this driver number, so its next poll is for the driver now
                // logged in.
                PendingIntent.GetBroadcast(Xamarin.Forms.Forms.Context, 0, new Intent(BROADCAST_ACTION).PutExtra("DriverNum", _DriverNum), PendingIntentFlags.UpdateCurrent);
                Android.Util.Log.Debug("NotificationService", "Alarm already set");
                return;
            }

            AlarmManager alarm = (AlarmManager)GetSystemService(Context.AlarmService);

            Intent intent = new Intent(BROADCAST_ACTION);
            intent.PutExtra("DriverNum", _DriverNum);

            PendingIntent pendingIntent = PendingIntent.GetBroadcast(Xamarin.Forms.Forms.Context, 0, intent, PendingIntentFlags.UpdateCurrent);

            long _TimerInterval = 60000;

            Calendar Cal = Calendar.GetInstance(Java.Util.TimeZone.Default);
            Cal.Add(CalendarField.Minute, 1);

            // The alarm first fires one minute from now and then every 60000 ms (one minute);
            // RtcWakeup uses wall-clock time and wakes the device.
            alarm.SetRepeating(AlarmType.RtcWakeup, Cal.TimeInMillis, _TimerInterval, pendingIntent);
        }

        // Runs on the IntentService worker thread. A null or empty table means nothing is shown,
        // and any failure in the fetch is only logged; ScheduleNextRequest runs afterwards in
        // every case, so polling continues.
        protected override void OnHandleIntent(Intent intent)
        {                        
            try
            {
                SendReceive SendReceive = new SendReceive();

                System.Data.DataTable dt = SendReceive.GetNewOrders(_DriverNum);

                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        NotifyUser(dr["ORDERNUM"].ToString(),
                            dr["ORDERID"].ToString(), 
                            dr["PCITY"].ToString(), 
                            dr["DCITY"].ToString(), 
                            dr["PIECES"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("OnHandleIntent", ex.Message);
            }

            ScheduleNextRequest();            
        }

        private void NotifyUser(string OrderNum, string OrderID, string PickCity, string DeliverCity, string Pieces)
        {            
            // For order 5001 from Dallas to Austin with 3 pieces the text reads "You have received
            // order #: 5001 to be P/U in Dallas and dropped off in Austin. This order has 3
            // pieces."
            string Message = "You have received order #: " + OrderNum + " to be P/U in " + PickCity + " and dropped off in " + DeliverCity + ". This order has " + Pieces + " pieces.";

            // Waits 1000 ms, then vibrates for 1000 ms, once.
            long[] VibratePattern = new long[] { 1000, 1000 };

            try
            {
                Intent OpenApp = Xamarin.Forms.Forms.Context.PackageManager.GetLaunchIntentForPackage(Xamarin.Forms.Forms.Context.PackageName);
                OpenApp.AddFlags(ActivityFlags.SingleTop);

                PendingIntent OpenAppPendingIntent = PendingIntent.GetActivity(Xamarin.Forms.Forms.Context, 0, OpenApp, PendingIntentFlags.UpdateCurrent);

                NotificationCompat.Builder BuildNotification = new NotificationCompat.Builder(Xamarin.Forms.Forms.Context)
                                .SetContentTitle("A new order has arrived.")
                                .SetContentText(Message)
                                .SetSmallIcon(Resource.Drawable.Notification)
                                .SetVibrate(VibratePattern)
                                .SetAutoCancel(true)
                                .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Alarm))
                                .SetContentIntent(OpenAppPendingIntent);

                NotificationCompat.InboxStyle InboxStyle = new NotificationCompat.InboxStyle();
                InboxStyle.SetBigContentTitle("Order Details: ");
                InboxStyle.SetSummaryText(Message);

                BuildNotification.SetStyle(InboxStyle);

                Notification Notification = BuildNotification.Build();

                // The numeric ORDERID is the notification id, so each order gets its own entry and
                // a repeat of the same id replaces the earlier one. A non-numeric or out-of-range
                // id throws, which the catch logs through Error_Android.
                int NotificationOrderNum = Convert.ToInt32(OrderID);

                NotificationManager notificationManager = (NotificationManager)Xamarin.Forms.Forms.Context.GetSystemService(Context.NotificationService);
                notificationManager.Notify(NotificationOrderNum, Notification);
            }
            catch(Exception ex)
            {
                Error_Android Error = new Error_Android();
                Error.LogError(_DriverNum, "NotificationService(NotifyUser) - " + ex.ToString());
            }                                               
        }
    }
}
