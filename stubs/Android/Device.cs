// Stand-in for Mono.Android's Android.Locations, Android.Graphics, Android.Widget and the Android support
// library's NotificationCompat. Location providers come from the setting DEVICE_LOCATION_PROVIDERS
// (comma-separated, default "network,gps") and the fix from DEVICE_LOCATION ("latitude,longitude").
// Bitmaps hand on to System.Drawing (libgdiplus under Mono).
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;

namespace Android.Locations
{
    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    public class Location : Java.Lang.Object
    {
        public double Latitude { get; internal set; }
        public double Longitude { get; internal set; }
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        public bool IsProviderEnabled(string provider)
        {
            // Unlike a device, any name listed in DEVICE_LOCATION_PROVIDERS counts as enabled,
            // even one Android does not know.
            return (System.Environment.GetEnvironmentVariable("DEVICE_LOCATION_PROVIDERS") ?? "network,gps").Split(',').Contains(provider);
        }

        /// <summary>A provider that is off delivers nothing; one that is on delivers the device's fix on the main thread.</summary>
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            if (provider == null) { throw new ArgumentException("invalid provider: null"); }
            string fix = System.Environment.GetEnvironmentVariable("DEVICE_LOCATION");
            if (!IsProviderEnabled(provider) || string.IsNullOrEmpty(fix)) { return; }
            string[] parts = fix.Split(',');
            var location = new Location { Latitude = double.Parse(parts[0], CultureInfo.InvariantCulture), Longitude = double.Parse(parts[1], CultureInfo.InvariantCulture) };
            // minTime and minDistance are ignored and the listener gets one fix only, whereas
            // Android keeps sending updates until they are removed.
            new Handler(Looper.MainLooper).Post(() => listener.OnLocationChanged(location));
        }
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int r, int g, int b)
        {
            Argb = unchecked((int)0xff000000) | (r << 16) | (g << 8) | b;
        }

        public int Argb { get; }

        public static Color White => new Color(255, 255, 255);
        public static Color Black => new Color(0, 0, 0);
        public static Color Gray => new Color(136, 136, 136);
    }

    public class Bitmap : Java.Lang.Object
    {
        private readonly System.Drawing.Bitmap _image;

        internal Bitmap(System.Drawing.Bitmap image)
        {
            _image = image;
        }

        public sealed class CompressFormat
        {
            public static readonly CompressFormat Jpeg = new CompressFormat(ImageFormat.Jpeg);
            public static readonly CompressFormat Png = new CompressFormat(ImageFormat.Png);

            private CompressFormat(ImageFormat format)
            {
                Format = format;
            }

            internal ImageFormat Format { get; }
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            var scaled = new System.Drawing.Bitmap(dstWidth, dstHeight);
            using (var graphics = System.Drawing.Graphics.FromImage(scaled))
            {
                graphics.InterpolationMode = filter ? InterpolationMode.HighQualityBicubic : InterpolationMode.NearestNeighbor;
                graphics.DrawImage(src._image, 0, 0, dstWidth, dstHeight);
            }
            return new Bitmap(scaled);
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == format.Format.Guid);
            var parameters = new EncoderParameters(1);
            parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
            _image.Save(stream, codec, parameters);
            return true;
        }

        public void Recycle()
        {
            _image.Dispose();
        }

        public override void Dispose()
        {
            _image.Dispose();
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public bool InPurgeable { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        /// <summary>As on a device: bounds only, or the picture shrunk by the sample size; null when it is no picture.</summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            System.Drawing.Image image;
            try { image = System.Drawing.Image.FromFile(pathName); } catch (Exception) { return null; }
            using (image)
            {
                // The sample size divides the size as given, whereas Android rounds it down to a
                // power of two: with 3, a 300-pixel width gives 100 here and 150 on a device.
                int sample = opts.InJustDecodeBounds ? 1 : Math.Max(1, opts.InSampleSize);
                opts.OutWidth = image.Width / sample;
                opts.OutHeight = image.Height / sample;
                return opts.InJustDecodeBounds ? null : new Bitmap(new System.Drawing.Bitmap(image, opts.OutWidth, opts.OutHeight));
            }
        }
    }
}

namespace Android.Widget
{
    /// <summary>The native text box behind Entry, Editor and Picker.</summary>
    public class EditText : Java.Lang.Object
    {
        public Android.Graphics.Color BackgroundColor { get; private set; }
        public int CurrentTextColor { get; private set; }
        public int CurrentHintTextColor { get; private set; }
        public float TextSize { get; private set; } = 14;
        public int PaddingLeft { get; private set; }

        public void SetBackgroundColor(Android.Graphics.Color color)
        {
            BackgroundColor = color;
        }

        public void SetTextColor(Android.Graphics.Color color)
        {
            CurrentTextColor = color.Argb;
        }

        public void SetHintTextColor(Android.Graphics.Color color)
        {
            CurrentHintTextColor = color.Argb;
        }

        public void SetTextSize(ComplexUnitType unit, float size)
        {
            // The unit is ignored and the number is kept as given, whereas Android converts it to
            // pixels for TextSize.
            TextSize = size;
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            // Only the left padding is kept; Android stores all four sides.
            PaddingLeft = left;
        }
    }
}

namespace Android.Support.V4.App
{
    public class NotificationCompat
    {
        public class Builder : Java.Lang.Object
        {
            private readonly Notification _notification = new Notification();

            public Builder(Context context)
            {
            }

            public Builder SetContentTitle(string title)
            {
                _notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                _notification.Text = text;
                return this;
            }

            /// <summary>
            /// These settings are dropped, so the notification carries only the title and text.
            /// </summary>
            public Builder SetSmallIcon(int icon) => this;
            public Builder SetVibrate(long[] pattern) => this;
            public Builder SetAutoCancel(bool autoCancel) => this;
            public Builder SetSound(Android.Net.Uri sound) => this;
            public Builder SetContentIntent(PendingIntent intent) => this;
            public Builder SetStyle(Style style) => this;

            public Notification Build()
            {
                // Every Build call returns the same Notification object, whereas
                // NotificationCompat builds a new one each time.
                return _notification;
            }
        }

        public abstract class Style : Java.Lang.Object
        {
        }

        public class InboxStyle : Style
        {
            public InboxStyle SetBigContentTitle(string title) => this;
            public InboxStyle SetSummaryText(string text) => this;
        }
    }
}
