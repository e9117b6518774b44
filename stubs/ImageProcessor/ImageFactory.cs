// Stand-in for the ImageProcessor library (not served by NuGet here): loads an image with
// System.Drawing (libgdiplus), resizes it and saves it in the chosen format; only what the
// controllers call.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using ImageProcessor.Imaging;
using ImageProcessor.Imaging.Formats;

namespace ImageProcessor
{
    public class ImageFactory : IDisposable
    {
        private Image image;
        private ISupportedImageFormat format;
        private int quality = 90;

        public ImageFactory(bool preserveExifData = false)
        {
        }

        public ImageFactory Load(string imagePath)
        {
            using (var original = Image.FromFile(imagePath))
                image = new Bitmap(original);
            return this;
        }

        public ImageFactory Resize(ResizeLayer resizeLayer)
        {
            var size = resizeLayer.Measure(image.Size);
            if (size != image.Size)
            {
                var resized = new Bitmap(size.Width, size.Height);
                using (var graphics = Graphics.FromImage(resized))
                {
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    graphics.DrawImage(image, 0, 0, size.Width, size.Height);
                }
                image.Dispose();
                image = resized;
            }
            return this;
        }

        public ImageFactory Format(ISupportedImageFormat format)
        {
            this.format = format;
            return this;
        }

        public ImageFactory Quality(int percentage)
        {
            quality = percentage;
            return this;
        }

        public ImageFactory Save(Stream stream)
        {
            if (format == null)
                image.Save(stream, image.RawFormat);
            else
                format.Save(stream, image, quality);
            return this;
        }

        public void Dispose()
        {
            image?.Dispose();
            image = null;
        }
    }
}

namespace ImageProcessor.Imaging
{
    public enum ResizeMode { Min }

    public class ResizeLayer
    {
        public ResizeLayer(Size size, ResizeMode resizeMode)
        {
            Size = size;
            ResizeMode = resizeMode;
        }

        public Size Size { get; }
        public ResizeMode ResizeMode { get; }

        /// <summary>
        /// Min: reduces the image, keeping its proportions, until its shorter side reaches the
        /// given size; a smaller image is never enlarged.
        /// </summary>
        internal Size Measure(Size original)
        {
            double ratio = Math.Max((double)Size.Width / original.Width, (double)Size.Height / original.Height);
            if (ratio >= 1)
                return original;
            return new Size((int)Math.Round(original.Width * ratio), (int)Math.Round(original.Height * ratio));
        }
    }
}

namespace ImageProcessor.Imaging.Formats
{
    public interface ISupportedImageFormat
    {
        void Save(Stream stream, Image image, int quality);
    }
}
