/*
 * Styles every MyEntry on Android with 14 dip text, a white background, black text and gray hints.
 */
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(mileNo.MyEntry), typeof(mileNo.Droid.MyEntryRenderer_Android))]
namespace mileNo.Droid
{
    public class MyEntryRenderer_Android : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            Control.SetTextSize(Android.Util.ComplexUnitType.Dip, 14);
            // SetPadding takes pixels, so the 7-pixel side inset does not scale with screen
            // density.
            Control.SetPadding(7, 0, 7, 0);
            Control.SetBackgroundColor(Color.White);
            Control.SetTextColor(Color.Black);
            Control.SetHintTextColor(Color.Gray);
        }
    }
}
