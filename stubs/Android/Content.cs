// Stand-in for Mono.Android's Android.Content and Android.Content.PM: contexts, intents, shared
// preferences (a file per name under the device folder) and a package manager that reads the app's
// AndroidManifest.xml (copied beside the app, as a device reads it from the package).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0 }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000, SingleTop = 0x20000000 }

    public class ActivityNotFoundException : Exception
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string AlarmService = "alarm";
        public const string ConnectivityService = "connectivity";
        public const string LocationService = "location";
        public const string NotificationService = "notification";

        public PackageManager PackageManager => PackageManager.Instance;
        public string PackageName => PackageManager.Instance.Package;

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            // Each call builds a new object that reads the file again on every GetString, whereas
            // Android hands back one cached instance per name and reads from memory.
            return new SharedPreferences(Path.Combine(Application.DeviceFolder, "shared_prefs", name + ".xml"));
        }

        public Java.Lang.Object GetSystemService(string name)
        {
            return Router.GetSystemService(name);
        }

        public Java.IO.File GetExternalFilesDir(string type)
        {
            string path = Path.Combine(Application.DeviceFolder, "external", PackageName, "files", type ?? string.Empty);
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }

        public void StartService(Intent intent)
        {
            Router.StartService(this, intent);
        }

        public void StartActivity(Intent intent)
        {
            Router.StartActivity(intent);
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        private readonly Dictionary<string, string> _extras = new Dictionary<string, string>();

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri) : this(action)
        {
            Data = uri;
        }

        public Intent(Context context, Type type)
        {
            Component = type;
        }

        public string Action { get; }
        public Android.Net.Uri Data { get; }
        public Type Component { get; }
        public string Package { get; private set; }
        public ActivityFlags Flags { get; private set; }

        public Intent PutExtra(string name, string value)
        {
            _extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            string value;
            return _extras.TryGetValue(name, out value) ? value : null;
        }

        internal void CopyExtrasFrom(Intent other)
        {
            foreach (var pair in other._extras) { _extras[pair.Key] = pair.Value; }
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }
    }

    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class BroadcastReceiverAttribute : Attribute
    {
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        void Apply();
    }

    /// <summary>A preferences file in Android's own layout: &lt;map&gt;&lt;string name="key"&gt;value&lt;/string&gt;&lt;/map&gt;.</summary>
    internal class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        private static readonly object FileLock = new object();
        private readonly string _path;
        private readonly Dictionary<string, string> _pending = new Dictionary<string, string>();

        public SharedPreferences(string path)
        {
            _path = path;
        }

        private XDocument Load()
        {
            return File.Exists(_path) ? XDocument.Load(_path) : new XDocument(new XElement("map"));
        }

        public string GetString(string key, string defValue)
        {
            lock (FileLock)
            {
                var element = Load().Root.Elements("string").FirstOrDefault(e => (string)e.Attribute("name") == key);
                return element == null ? defValue : element.Value;
            }
        }

        public ISharedPreferencesEditor Edit()
        {
            return new SharedPreferences(_path);
        }

        public ISharedPreferencesEditor PutString(string key, string value)
        {
            _pending[key] = value;
            return this;
        }

        /// <summary>
        /// Apply writes the file before it returns, while Android's Apply updates memory at once
        /// and writes to disk in the background.
        /// </summary>
        public void Apply()
        {
            lock (FileLock)
            {
                XDocument doc = Load();
                foreach (var pair in _pending)
                {
                    doc.Root.Elements("string").Where(e => (string)e.Attribute("name") == pair.Key).Remove();
                    doc.Root.Add(new XElement("string", new XAttribute("name", pair.Key), pair.Value));
                }
                Directory.CreateDirectory(Path.GetDirectoryName(_path));
                doc.Save(_path);
            }
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private XElement _manifest;

        private XElement Manifest => _manifest ?? (_manifest = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AndroidManifest.xml")).Root);

        internal string Package => (string)Manifest.Attribute("package");

        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            // The flags are ignored, and an unknown package raises a plain Exception, whereas
            // Android throws PackageManager.NameNotFoundException.
            if (packageName != Package) { throw new Exception("NameNotFoundException: " + packageName); }
            return new PackageInfo { VersionName = (string)Manifest.Attribute(AndroidNs + "versionName") };
        }

        public Intent GetLaunchIntentForPackage(string packageName)
        {
            Type launcher = Router.TypesWith<ActivityAttribute>().FirstOrDefault(t => t.Item2.MainLauncher)?.Item1;
            // The returned intent has no action or category, whereas Android's launch intent
            // carries ACTION_MAIN with the launcher category.
            return packageName == Package && launcher != null ? new Intent(null, launcher) : null;
        }
    }
}
