/*
 * Produces a downscaled copy of an image file for the shared code, which resolves it as its
 * ICamera service. ResizeImage first reads only the source's bounds and asks CalculateInSampleSize
 * for a power-of-two decode factor. It then decodes the reduced bitmap and either copies the
 * source untouched or scales it and re-encodes it into the target. Nothing is written when the
 * target already exists or the source is missing.
 */
using System.IO;
using Xamarin.Forms;
using Android.Graphics;
using System;

[assembly: Dependency(typeof(mileNo.Droid.Camera_Android))]
namespace mileNo.Droid
{
    class Camera_Android : ICamera
    {

        public void ResizeImage(string SourceFile, string TargetFile, float MaxWidth, float MaxHeight)
        {
            if (!File.Exists(TargetFile) && File.Exists(SourceFile))
            {
                BitmapFactory.Options options = new BitmapFactory.Options();
                options.InJustDecodeBounds = true;
                BitmapFactory.DecodeFile(SourceFile, options);

                // Example: a 4000x3000 source with a 1000x1000 box gives a factor of 2, so the
                // decode below yields about 2000x1500 pixels.
                options.InSampleSize = CalculateInSampleSize(options, MaxWidth, MaxHeight);
                options.InPurgeable = true;
                options.InJustDecodeBounds = false;

                using (Bitmap bitmap = BitmapFactory.DecodeFile(SourceFile, options))
                {
                    if (bitmap != null)
                    {
                        // After a full decode these hold the sampled size, not the file's size, so
                        // the ratio starts from the decoded bitmap; in the example, min(1000/2000,
                        // 1000/1500) = 0.5 gives 1000x750.
                        int sourceWidth = options.OutWidth;
                        int sourceHeight = options.OutHeight;
                        float ratio = Math.Min(MaxWidth / sourceWidth, MaxHeight / sourceHeight);

                        //create target directory, if it doesn't exist
                        string targetDir = System.IO.Path.GetDirectoryName(TargetFile);
                        if (!Directory.Exists(targetDir)) { Directory.CreateDirectory(targetDir); }

                        // Only an unsampled image that needs at most a slight shrink is copied as
                        // is; e.g. a 1050x1000 source in a 1000x1000 box has a ratio of about 0.95
                        // and keeps its full size.
                        if (ratio > 0.9 && options.InSampleSize == 1)
                        {
                            //file is too small to resize, just copy
                            File.Copy(SourceFile, TargetFile);
                        }
                        else
                        {
                            int targetWidth = (int)(ratio * sourceWidth);
                            int targetHeight = (int)(ratio * sourceHeight);

                            using (var dstBmp = Bitmap.CreateScaledBitmap(bitmap, targetWidth, targetHeight, true))
                            {
                                using (System.IO.Stream outputStream = File.Create(TargetFile))
                                {
                                    // The format follows the target's extension, ignoring case;
                                    // any name not ending in png becomes JPEG at quality 95.
                                    if (TargetFile.ToLower().EndsWith("png")) { dstBmp.Compress(Bitmap.CompressFormat.Png, 100, outputStream); }
                                    else { dstBmp.Compress(Bitmap.CompressFormat.Jpeg, 95, outputStream); }
                                }

                                dstBmp.Recycle();
                            }
                        }
                        bitmap.Recycle();
                    }
                    else
                    {
                        Android.Util.Log.Error("Error", "Image scaling failed: " + SourceFile);
                        // The target stays absent, so a later call with the same paths will try
                        // again.
                        return; //scaling failed
                    }
                }
            }
        }

        private int CalculateInSampleSize(BitmapFactory.Options options, float ReqWidth, float ReqHeight)
        {
            float sourceWidth = options.OutWidth;
            float sourceHeight = options.OutHeight;
            double inSampleSize = 1;

            if (sourceHeight > ReqHeight || sourceWidth > ReqWidth)
            {
                int photoHeight = (int)(sourceHeight / 2);
                int photoWidth = (int)(sourceWidth / 2);

                // Starting from half the source size, the factor doubles while both halves still
                // exceed the box. This keeps the decoded image larger than the box on both sides,
                // so the later scaling only shrinks. A source already inside the box keeps a
                // factor of 1.
                while ((photoHeight / (inSampleSize)) > ReqHeight && (photoWidth / (inSampleSize)) > ReqWidth)
                {
                    inSampleSize *= 2;
                }
            }
            return (int)inSampleSize;
        }
    }
}
