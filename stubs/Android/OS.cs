// Stand-in for Mono.Android's Android.OS, Android.Util, Android.Runtime, Android.Media and Android.Net:
// the device's main thread (Looper/Handler with a SynchronizationContext), its build values, the log,
// and connectivity taken from the runner's setting DEVICE_NETWORK ("off": no network).
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public static class Build
    {
        /// <summary>
        /// These are fixed values, whereas Android's Build reads them from the device.
        /// </summary>
        public static string Manufacturer => "StandIn";
        public static string Model => "Mono device";

        public static class VERSION
        {
            public static string Release => "9";
        }
    }

    public static class Environment
    {
        public static string DirectoryPictures => "Pictures";
    }

    /// <summary>The message loop of a thread; the main one runs the UI.</summary>
    public class Looper
    {
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();

        public static Looper MainLooper { get; private set; }
        public Thread Thread { get; private set; }

        public static void PrepareMainLooper()
        {
            MainLooper = new Looper { Thread = Thread.CurrentThread };
        }

        /// <summary>Runs the main looper's messages on this thread until the process ends.</summary>
        public static void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperContext(MainLooper));
            foreach (Action action in MainLooper._queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // Android would end the app here; the stand-in prints it and keeps the device up.
                    Console.WriteLine("Unhandled exception on the main thread: " + ex);
                }
            }
        }

        internal void Post(Action action)
        {
            _queue.Add(action);
        }

        private class LooperContext : SynchronizationContext
        {
            private readonly Looper _looper;

            public LooperContext(Looper looper)
            {
                _looper = looper;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                _looper.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == _looper.Thread) { d(state); return; }
                var done = new ManualResetEventSlim();
                _looper.Post(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }
        }
    }

    public class Handler
    {
        private readonly Looper _looper;

        public Handler(Looper looper)
        {
            _looper = looper;
        }

        /// <summary>
        /// This always returns true. Android's Handler.Post returns false when the looper is
        /// quitting, but nothing here ever quits this looper.
        /// </summary>
        public bool Post(Action action)
        {
            _looper.Post(action);
            return true;
        }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }

    public static class Log
    {
        /// <summary>
        /// This returns 0, whereas Android's Log returns the number of bytes written.
        /// </summary>
        public static int Debug(string tag, string msg)
        {
            Console.WriteLine("D/" + tag + ": " + msg);
            return 0;
        }

        public static int Error(string tag, string msg)
        {
            Console.WriteLine("E/" + tag + ": " + msg);
            return 0;
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        private static bool _updated;

        /// <summary>Hands the app's resource ids to the libraries' Resource classes, once.</summary>
        public static void UpdateIdValues()
        {
            if (_updated) { return; }
            _updated = true;
            foreach (var type in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.GetTypes()).Where(t => t.Name == "Resource"))
            {
                type.GetMethod("UpdateIdValues", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)?.Invoke(null, null);
            }
        }
    }
}

namespace Android.Media
{
    public enum RingtoneType { Ringtone = 1, Notification = 2, Alarm = 4 }

    public static class RingtoneManager
    {
        public static Android.Net.Uri GetDefaultUri(RingtoneType type)
        {
            return Android.Net.Uri.Parse("content://settings/system/" + type.ToString().ToLower());
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
        }

        public static Uri Parse(string text)
        {
            return new Uri(text);
        }

        public override string ToString()
        {
            return _text;
        }
    }

    public class NetworkInfo : Java.Lang.Object
    {
        /// <summary>
        /// This is always true whenever a NetworkInfo exists, whereas Android reports the network's
        /// actual state.
        /// </summary>
        public bool IsConnected => true;
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo ActiveNetworkInfo => System.Environment.GetEnvironmentVariable("DEVICE_NETWORK") == "off" ? null : new NetworkInfo();
    }
}
