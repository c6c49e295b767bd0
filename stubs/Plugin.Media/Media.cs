// Stand-in for the Plugin.Media camera plug-in: the device's camera "sees" the picture named by the
// setting DEVICE_CAMERA_PICTURE (no setting: the device has no camera); a photo taken is that picture,
// written under the requested name in the app's external Pictures folder, as the plug-in stores it.
// With DEVICE_CAMERA_CANCEL=1 the user backs out of the camera, and no photo is taken.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new MediaImplementation();

        private class MediaImplementation : IMedia
        {
            private static string Picture => Environment.GetEnvironmentVariable("DEVICE_CAMERA_PICTURE");

            public bool IsCameraAvailable => File.Exists(Picture);

            // Every Android device has the gallery picker, with or without a camera.
            public bool IsPickPhotoSupported => true;

            /// <summary>The user takes a moment to frame the picture and press the shutter.</summary>
            public async Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
            {
                if (!IsCameraAvailable) { throw new NotSupportedException("No camera"); }
                await Task.Delay(1000);
                if (Environment.GetEnvironmentVariable("DEVICE_CAMERA_CANCEL") == "1") { return null; }
                var folder = Android.App.Application.Context.GetExternalFilesDir(Android.OS.Environment.DirectoryPictures);
                string path = Path.Combine(folder.Path, options.Name);
                File.Copy(Picture, path, true);
                return new MediaFile(path);
            }
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsPickPhotoSupported { get; }
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
    }

    public class StoreCameraMediaOptions
    {
        public string Name { get; set; }
    }

    public class MediaFile : IDisposable
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }

        public void Dispose()
        {
        }
    }
}
