// Stand-in for the Acr.XamForms.SignaturePad view: a Xamarin.Forms view whose strokes the user's finger
// adds (DrawStroke); GetImage draws them with System.Drawing in the stroke colour on a white ground.
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using Xamarin.Forms;

namespace Acr.XamForms.SignaturePad
{
    public enum ImageFormatType { Png, Jpg }

    public class SignaturePadView : View
    {
        private readonly List<Point[]> _strokes = new List<Point[]>();

        /// <summary>
        /// These three colours are only stored here; unlike the real pad, this stub draws no
        /// caption, prompt or signature line, and GetImage leaves them out.
        /// </summary>
        public Color CaptionTextColor { get; set; }
        public Color PromptTextColor { get; set; }
        public Color SignatureLineColor { get; set; }
        public Color StrokeColor { get; set; } = Color.Black;

        public bool IsBlank => _strokes.Count == 0;

        /// <summary>The finger moving over the pad through these points.</summary>
        public void DrawStroke(params Point[] points)
        {
            _strokes.Add(points);
        }

        public Stream GetImage(ImageFormatType format)
        {
            var all = _strokes.SelectMany(s => s).ToList();
            int width = (int)all.Max(p => p.X) + 10, height = (int)all.Max(p => p.Y) + 10;
            var stream = new MemoryStream();
            using (var bitmap = new System.Drawing.Bitmap(width, height))
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            using (var pen = new System.Drawing.Pen(System.Drawing.Color.FromArgb((int)(StrokeColor.R * 255), (int)(StrokeColor.G * 255), (int)(StrokeColor.B * 255)), 3))
            {
                graphics.Clear(System.Drawing.Color.White);
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                foreach (Point[] stroke in _strokes.Where(s => s.Length > 1))
                {
                    graphics.DrawLines(pen, stroke.Select(p => new System.Drawing.PointF((float)p.X, (float)p.Y)).ToArray());
                }
                bitmap.Save(stream, format == ImageFormatType.Png ? System.Drawing.Imaging.ImageFormat.Png : System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            stream.Position = 0;
            return stream;
        }
    }
}
