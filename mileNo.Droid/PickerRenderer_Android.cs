/*
 * Restyles every Forms Picker on Android, not only custom ones, like MyEntry: black text, white
 * background, gray hint and 14 dip text.
 */
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(Picker), typeof(mileNo.Droid.PickerRenderer_Android))]
namespace mileNo.Droid
{
    public class PickerRenderer_Android : PickerRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            Control.SetTextColor(Color.Black);
            Control.SetBackgroundColor(Color.White);
            Control.SetHintTextColor(Color.Gray);
            Control.SetTextSize(Android.Util.ComplexUnitType.Dip, 14);
            // Padding is in pixels: 7 on each side and none at top or bottom.
            Control.SetPadding(7, 0, 7, 0);
        }
    }

}
