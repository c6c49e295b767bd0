// The start: Android's part and no more. It launches MainActivity (its OnCreate loads the app) and runs
// the device's main thread until the process is stopped.
using Android.App;
using Android.OS;

static class Program
{
    static void Main()
    {
        Looper.PrepareMainLooper();
        new Handler(Looper.MainLooper).Post(() => ActivityThread.Launch(typeof(mileNo.Droid.MainActivity)));
        Looper.Loop();
    }
}
