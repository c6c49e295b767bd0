// Stand-in for the Java bindings of Mono.Android (Java.Lang, Java.Util, Java.IO): only the members that
// the app calls, done with .NET's own types.
using System;

namespace Java.Lang
{
    /// <summary>
    /// Calendar here ignores the zone given to GetInstance, and Add changes only minutes, whereas
    /// Java's Calendar applies the zone and every field.
    /// </summary>
    public class Object : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }
}

namespace Java.Util
{
    public enum CalendarField { Minute = 12 }

    public class TimeZone
    {
        public static TimeZone Default { get; } = new TimeZone();
    }

    public class Calendar : Java.Lang.Object
    {
        private DateTimeOffset _time = DateTimeOffset.Now;

        public static Calendar GetInstance(TimeZone zone)
        {
            return new Calendar();
        }

        public void Add(CalendarField field, int amount)
        {
            if (field == CalendarField.Minute) { _time = _time.AddMinutes(amount); }
        }

        public long TimeInMillis => _time.ToUnixTimeMilliseconds();
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(File parent, string child)
        {
            Path = string.IsNullOrEmpty(child) ? parent.Path : System.IO.Path.Combine(parent.Path, child);
        }

        public File(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
