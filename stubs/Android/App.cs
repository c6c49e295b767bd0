// Stand-in for Mono.Android's Android.App: activities and their lifecycle, services (an IntentService
// handles its intents on a worker thread), pending intents, repeating alarms on real timers, and a
// notification manager that prints what the device would show. Intents go to the app's [Service] and
// [BroadcastReceiver] types by class or by the actions of their [IntentFilter]; a service is started by
// class only, as Android 5 and later require of an app that targets API 21 or later. A view intent for an
// app package that the setting DEVICE_APPS (comma-separated; default maps and store) lacks finds no activity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    /// <summary>
    /// Sticky and NotSticky carry Android's START_STICKY and START_NOT_STICKY numbers, but this
    /// stub has no result for redelivering intents.
    /// </summary>
    public enum StartCommandResult { Sticky = 1, NotSticky = 2 }

    [Flags]
    public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    public enum AlarmType { RtcWakeup = 0 }

    [Flags]
    public enum PendingIntentFlags { UpdateCurrent = 0x08000000, NoCreate = 0x20000000 }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
        public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ServiceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions)
        {
            Actions = actions;
        }

        public string[] Actions { get; }
        public string[] Categories { get; set; }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();

        /// <summary>The device's storage: preferences and external files live under the app's HOME.</summary>
        internal static string DeviceFolder => System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "device");
    }

    public class Activity : Context
    {
        private bool _stopped;

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public bool MoveTaskToBack(bool nonRoot)
        {
            Console.WriteLine("Task moved to the background");
            Stop();
            return true;
        }

        public void Finish()
        {
            Stop();
            OnDestroy();
        }

        private void Stop()
        {
            if (_stopped) { return; }
            _stopped = true;
            OnStop();
        }

        internal void PerformLaunch()
        {
            OnCreate(null);
            // A launch here calls only OnCreate and OnStart; on a device OnResume follows, and
            // this stub's Activity has no OnResume or OnPause at all.
            OnStart();
        }

        internal void PerformRestart()
        {
            if (!_stopped) { return; }
            _stopped = false;
            OnRestart();
            OnStart();
        }
    }

    /// <summary>What the device's system does to activities: launch one, bring a stopped one back.</summary>
    public static class ActivityThread
    {
        public static Activity Launch(Type activityType)
        {
            var activity = (Activity)Activator.CreateInstance(activityType);
            activity.PerformLaunch();
            return activity;
        }

        public static void BringToFront(Activity activity)
        {
            activity.PerformRestart();
        }
    }

    public abstract class Service : Context
    {
        public virtual void OnCreate()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            return StartCommandResult.Sticky;
        }

        internal virtual void Started()
        {
        }

        public void StopSelf()
        {
            Router.Stopped(this);
            // OnDestroy runs at once on the calling thread, which for an IntentService is its
            // worker thread; on a device the system calls it later, on the main thread.
            OnDestroy();
        }
    }

    public abstract class IntentService : Service
    {
        private readonly Queue<Intent> _pending = new Queue<Intent>();
        private readonly string _name;
        private bool _working;

        protected IntentService(string name)
        {
            _name = name;
        }

        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            lock (_pending) { _pending.Enqueue(intent); }
            return StartCommandResult.NotSticky;
        }

        protected abstract void OnHandleIntent(Intent intent);

        internal override void Started()
        {
            lock (_pending)
            {
                if (_working) { return; }
                _working = true;
            }
            new Thread(Work) { IsBackground = true, Name = _name }.Start();
        }

        private void Work()
        {
            while (true)
            {
                Intent next;
                lock (_pending)
                {
                    if (_pending.Count == 0) { _working = false; break; }
                    next = _pending.Dequeue();
                }
                try
                {
                    OnHandleIntent(next);
                }
                catch (Exception ex)
                {
                    // An exception from OnHandleIntent is logged and the next intent is handled;
                    // on a device it goes uncaught on the worker thread and crashes the app.
                    Console.WriteLine("Service " + _name + " failed: " + ex);
                }
            }
            StopSelf();
        }
    }

    public class PendingIntent : Java.Lang.Object
    {
        private static readonly List<PendingIntent> All = new List<PendingIntent>();
        private readonly bool _broadcast;
        private readonly int _requestCode;
        private readonly Intent _intent;

        private PendingIntent(bool broadcast, int requestCode, Intent intent)
        {
            _broadcast = broadcast;
            _requestCode = requestCode;
            _intent = intent;
        }

        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return Get(true, requestCode, intent, flags);
        }

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return Get(false, requestCode, intent, flags);
        }

        private static PendingIntent Get(bool broadcast, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            lock (All)
            {
                // Pending intents match here by kind, request code, action and component only;
                // Android's Intent.filterEquals also compares data, type, package and categories.
                PendingIntent existing = All.FirstOrDefault(p => p._broadcast == broadcast && p._requestCode == requestCode && p._intent.Action == intent.Action && p._intent.Component == intent.Component);
                if (flags.HasFlag(PendingIntentFlags.NoCreate)) { return existing; }
                if (existing == null)
                {
                    existing = new PendingIntent(broadcast, requestCode, intent);
                    All.Add(existing);
                }
                else if (flags.HasFlag(PendingIntentFlags.UpdateCurrent))
                {
                    existing._intent.CopyExtrasFrom(intent);
                }
                return existing;
            }
        }

        internal void Send()
        {
            if (_broadcast) { Router.SendBroadcast(_intent); } else { Router.StartActivity(_intent); }
        }
    }

    public class AlarmManager : Java.Lang.Object
    {
        private static readonly Dictionary<PendingIntent, Timer> Alarms = new Dictionary<PendingIntent, Timer>();

        public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
        {
            long due = Math.Max(0, triggerAtMillis - DateTimeOffset.Now.ToUnixTimeMilliseconds());
            lock (Alarms)
            {
                Timer old;
                if (Alarms.TryGetValue(operation, out old)) { old.Dispose(); }
                // The timer fires at the exact time and interval and ignores the alarm type;
                // Android treats repeating alarms as inexact and may batch or delay them.
                Alarms[operation] = new Timer(_ => Fire(operation), null, due, intervalMillis);
            }
        }

        private static void Fire(PendingIntent operation)
        {
            try
            {
                operation.Send();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Alarm failed: " + ex.Message);
            }
        }
    }

    public class Notification : Java.Lang.Object
    {
        internal string Title { get; set; }
        internal string Text { get; set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        public void Notify(int id, Notification notification)
        {
            Console.WriteLine("Notification " + id + ": " + notification.Title + " | " + notification.Text);
        }
    }

    /// <summary>The system's side of intents and services.</summary>
    internal static class Router
    {
        private static readonly Dictionary<Type, Service> Running = new Dictionary<Type, Service>();
        private static readonly Dictionary<string, Java.Lang.Object> SystemServices = new Dictionary<string, Java.Lang.Object>
        {
            { Context.AlarmService, new AlarmManager() },
            { Context.ConnectivityService, new Android.Net.ConnectivityManager() },
            { Context.LocationService, new Android.Locations.LocationManager() },
            { Context.NotificationService, new NotificationManager() },
        };
        private static int _startId;

        internal static Java.Lang.Object GetSystemService(string name)
        {
            Java.Lang.Object service;
            return SystemServices.TryGetValue(name, out service) ? service : null;
        }

        internal static IEnumerable<Tuple<Type, T>> TypesWith<T>() where T : Attribute
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                Type[] types;
                try { types = assembly.GetTypes(); } catch (ReflectionTypeLoadException ex) { types = ex.Types.Where(t => t != null).ToArray(); }
                foreach (Type type in types)
                {
                    T attribute = type.GetCustomAttribute<T>();
                    if (attribute != null) { yield return Tuple.Create(type, attribute); }
                }
            }
        }

        private static IEnumerable<Type> Targets<T>(Intent intent) where T : Attribute
        {
            if (intent.Component != null) { return new[] { intent.Component }; }
            return TypesWith<T>().Select(t => t.Item1).Where(t => t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action))).ToList();
        }

        internal static void StartService(Context context, Intent intent)
        {
            if (intent.Component == null) { throw new ArgumentException("Service Intent must be explicit: " + intent.Action); }
            Type type = Targets<ServiceAttribute>(intent).FirstOrDefault();
            if (type == null) { Console.WriteLine("No service for " + intent.Action); return; }
            Service service;
            lock (Running)
            {
                if (!Running.TryGetValue(type, out service))
                {
                    service = (Service)Activator.CreateInstance(type);
                    Running[type] = service;
                    service.OnCreate();
                }
            }
            service.OnStartCommand(intent, 0, Interlocked.Increment(ref _startId));
            service.Started();
        }

        internal static void Stopped(Service service)
        {
            lock (Running) { Running.Remove(service.GetType()); }
        }

        /// <summary>Receivers run on the main thread, as on a device.</summary>
        internal static void SendBroadcast(Intent intent)
        {
            foreach (Type type in Targets<BroadcastReceiverAttribute>(intent))
            {
                var receiver = (BroadcastReceiver)Activator.CreateInstance(type);
                new Handler(Looper.MainLooper).Post(() => receiver.OnReceive(Application.Context, intent));
            }
        }

        internal static void StartActivity(Intent intent)
        {
            string apps = System.Environment.GetEnvironmentVariable("DEVICE_APPS") ?? "com.google.android.apps.maps,com.android.vending";
            if (intent.Package != null && !apps.Split(',').Contains(intent.Package))
            {
                throw new ActivityNotFoundException("No activity in " + intent.Package + " for " + intent.Data);
            }
            Console.WriteLine("Activity shown: " + (intent.Data?.ToString() ?? intent.Component?.Name) + (intent.Package == null ? string.Empty : " in " + intent.Package));
        }
    }
}
