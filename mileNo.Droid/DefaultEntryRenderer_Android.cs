/*
 * Gives every DefaultEntry on Android a white background with black text and gray hint text,
 * whatever the theme.
 */
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(mileNo.DefaultEntry), typeof(mileNo.Droid.DefaultEntryRenderer_Android))]
namespace mileNo.Droid
{
    public class DefaultEntryRenderer_Android : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            // Control exists only after the base call has created the native view.
            Control.SetBackgroundColor(Color.White);
            Control.SetTextColor(Color.Black);
            Control.SetHintTextColor(Color.Gray);
        }
    }
}
