/*
 * Forces a white background and black text on every Forms Editor on Android, not just on custom
 * subclasses.
 */
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Android.Graphics;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(Editor), typeof(mileNo.Droid.EditorRenderer_Android))]
namespace mileNo.Droid
{
    public class EditorRenderer_Android : EditorRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            // Runs after the base call, which creates the native control.
            Control.SetBackgroundColor(Color.White);
            Control.SetTextColor(Color.Black);
        }
    }
}
