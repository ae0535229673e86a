// Stand-in for SharpVectors' SvgViewbox (SharpVectors is not served here): a WPF Viewbox that
// shows an SVG read from StreamSource or Source. The Svg package parses and draws the SVG into a
// bitmap (at twice its size, for sharpness when scaled), which the viewbox shows as its image.
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SharpVectors.Converters
{
    public class SvgViewbox : Viewbox
    {
        private const float RenderScale = 2f;

        private Stream _streamSource;
        private Uri _source;

        public SvgViewbox()
        {
            Stretch = Stretch.Uniform;
        }

        /// <summary>The SVG document to show, read at once from the stream's start.</summary>
        public Stream StreamSource
        {
            get => _streamSource;
            set
            {
                _streamSource = value;
                if (value == null) { Child = null; return; }
                if (value.CanSeek) value.Position = 0;
                Child = Render(Svg.SvgDocument.Open<Svg.SvgDocument>(value));
            }
        }

        /// <summary>The SVG file to show.</summary>
        public Uri Source
        {
            get => _source;
            set
            {
                _source = value;
                if (value == null) { Child = null; return; }
                string path = value.IsAbsoluteUri ? value.LocalPath : value.OriginalString;
                Child = Render(Svg.SvgDocument.Open(path));
            }
        }

        private static UIElement Render(Svg.SvgDocument document)
        {
            System.Drawing.SizeF size = document.GetDimensions();
            int width = Math.Max(1, (int)Math.Ceiling(size.Width * RenderScale));
            int height = Math.Max(1, (int)Math.Ceiling(size.Height * RenderScale));
            using System.Drawing.Bitmap bitmap = document.Draw(width, height);
            using var png = new MemoryStream();
            bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            png.Position = 0;
            var image = new BitmapImage();
            image.BeginInit();
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.StreamSource = png;
            image.EndInit();
            image.Freeze();
            // the image keeps the SVG's own size, so the viewbox scales it like the vector drawing
            return new Image { Source = image, Width = size.Width, Height = size.Height, Stretch = Stretch.Fill };
        }
    }
}
