/*
 * Holds an image element for the designer canvas and moves it to and from a SqlElement record. The
 * record constructor reads opacity, rotation, scale, base64 image text, stretch mode and image
 * source from numbered string slots and shifts the two corner points by an offset; GetSql writes
 * the same slots back. The data constructor builds a fresh element from raw image text with
 * default settings. GetVisual places a Viewbox over the rectangle spanned by the first two points,
 * building it through UpdateVisual on first use. Box is kept between calls, so a changed source,
 * scale or rotation shows only after UpdateVisual runs again.
 */
using BELDANOR.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Transactions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BELDANOR.Drawing.Elements
{
    public class cxImage : ICombine
    {
        /// <summary>
        /// The designer supplies the page-level images that UpdateVisual decodes when link points
        /// to Image1, Image2 or Image3.
        /// </summary>
        private Designer Designer;
        private IElement Element;
        public BELDANOR.Enums.xType Type { get; set; } = BELDANOR.Enums.xType.xImage;
        private string name { get; set; } = string.Empty;
        private double opacity { get; set; } = 1;
        private string imagestring { get; set; } = string.Empty;
        private Stretch stretch { get; set; } = Stretch.Fill;
        private double sx { get; set; } = 1;
        private double sy { get; set; } = 1;
        /// <summary>
        /// The first two points are opposite corners of the image rectangle, and GetVisual reads
        /// only these two; both constructors replace this default list.
        /// </summary>
        private List<Point> points { get; set; } = new List<Point>
        {
            new Point(0, 25),
            new Point(0, 50),
        };

        public cxImage(Designer designer, IElement element, BELDANOR.Sql.SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer; Element = element;

            name = sql.Name;
            // Invariant culture makes "0.5" parse the same under any system locale and matches the
            // ToString calls in GetSql; a malformed slot throws and the element is not built.
            opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            sweep = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            sx = double.Parse(sql.X04, CultureInfo.InvariantCulture);
            sy = double.Parse(sql.X05, CultureInfo.InvariantCulture);
            imagestring = sql.X06;
            stretch = BELDANOR.Helper.ImageSerializer.StretchDeserialize(sql.X07);
            // link decides whether UpdateVisual decodes this element's own imagestring or one of
            // the designer page's images.
            link = BELDANOR.Helper.ImageSerializer.LinkDeserialize(sql.X08);

            points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);
            // Each stored point is shifted by the offset, e.g. (10, 20) with offset (100, 50)
            // becomes (110, 70); GetSql later saves the shifted values.
            for (int a = 0; a < points.Count; a++)
            {
                points[a] = new Point(points[a].X + offsetX, points[a].Y + offsetY);
            }
        }
        /// <summary>
        /// Creates an element whose own image text is shown, with full opacity, unit scale, no
        /// rotation and Fill stretch; the rectangle runs from the origin to the point built from
        /// the two size arguments.
        /// </summary>
        public cxImage(Designer designer, IElement element, string data, double height, double width)
        {
            this.Designer = designer; Element = element;

            name = "";
            opacity = 1;
            sx = 1;
            sy = 1;
            sweep = 0;
            stretch = Stretch.Fill;
            link = BELDANOR.Enums.ImageLink.Image;

            imagestring = data;
            points = new List<Point>();
            points.Add(new Point(0, 0));
            points.Add(new Point(height, width));
        }
        /// <summary>
        /// The slot layout must stay in step with the record constructor: X02 opacity, X03
        /// rotation, X04 and X05 scale, X06 image text, X07 stretch, X08 link; changing one side
        /// alone breaks reloading.
        /// </summary>
        public BELDANOR.Sql.SqlElement GetSql()
        {
            return new BELDANOR.Sql.SqlElement
            {
                Type = Type,
                Name = name,
                Points = BELDANOR.Helper.PointSerializer.Serialize(points),
                X02 = opacity.ToString(CultureInfo.InvariantCulture),
                X03 = sweep.ToString(CultureInfo.InvariantCulture),
                X04 = sx.ToString(CultureInfo.InvariantCulture),
                X05 = sy.ToString(CultureInfo.InvariantCulture),
                X06 = imagestring,
                X07 = BELDANOR.Helper.ImageSerializer.StretchSerialize(stretch),
                X08 = BELDANOR.Helper.ImageSerializer.LinkSerialize(link)
            };
        }

        public UIElement? Visual { get; set; }
        private Viewbox? Box { get; set; }
        public void GetVisual()
        {
            // Rect built from two points normalizes their order, e.g. corners (50, 80) and (10,
            // 20) give Left 10, Top 20, Width 40, Height 60, so the corners may lie in any
            // direction; fewer than two points throws.
            Rect rectangle = new Rect(new Point(points[0].X, points[0].Y), new Point(points[1].X, points[1].Y));
            double x = rectangle.Left;
            double y = rectangle.Top;
            double width = rectangle.Width;
            double height = rectangle.Height;

            // Builds the Viewbox lazily; later calls reuse it and only refresh size, position and
            // opacity.
            if (Box == null)
                UpdateVisual();

            Box.Stretch = stretch;
            Box.Opacity = opacity;
            Box.Height = rectangle.Height;
            Box.Width = rectangle.Width;
            // Margin and render transform are reset so that Canvas.SetLeft and SetTop alone place
            // the box; scale and rotation live on the inner image instead.
            Box.Margin = new Thickness(0, 0, 0, 0);
            Canvas.SetLeft(Box, x); Canvas.SetTop(Box, y);
            Box.RenderTransform = Transform.Identity;
            Visual = Box;

        }
        /// <summary>
        /// Replaces Box with a new Viewbox holding a newly decoded Image; GetVisual must run
        /// afterwards to size, place and publish it as Visual.
        /// </summary>
        public void UpdateVisual()
        {
            Image image = new Image();
            try
            {
                // Image1 to Image3 come from the designer's page, Image from this element; an
                // empty string or any other link value leaves the image without a source.
                switch (link)
                {
                    case BELDANOR.Enums.ImageLink.Image1:
                        {
                            if (this.Designer.PageReference.Image1 != "")
                            {
                                // BeginInit and EndInit bracket the property setup, and OnLoad
                                // caching makes the bitmap read the whole stream at EndInit rather
                                // than later.
                                BitmapImage? l = new BitmapImage(); l.BeginInit();
                                byte[] imageBytes = Convert.FromBase64String(this.Designer.PageReference.Image1);
                                l.StreamSource = new MemoryStream(imageBytes);
                                l.CacheOption = BitmapCacheOption.OnLoad;
                                l.EndInit();
                                image.Source = l;
                            }
                            else
                                image.Source = null;
                            break;
                        }
                    case BELDANOR.Enums.ImageLink.Image2:
                        {
                            if (this.Designer.PageReference.Image2 != "")
                            {
                                BitmapImage? l = new BitmapImage(); l.BeginInit();
                                byte[] imageBytes = Convert.FromBase64String(this.Designer.PageReference.Image2);
                                l.StreamSource = new MemoryStream(imageBytes);
                                l.CacheOption = BitmapCacheOption.OnLoad;
                                l.EndInit();
                                image.Source = l;
                            }
                            else
                                image.Source = null;
                            break;
                        }
                    case BELDANOR.Enums.ImageLink.Image3:
                        {
                            if (this.Designer.PageReference.Image3 != "")
                            {
                                BitmapImage? l = new BitmapImage(); l.BeginInit();
                                byte[] imageBytes = Convert.FromBase64String(this.Designer.PageReference.Image3);
                                l.StreamSource = new MemoryStream(imageBytes);
                                l.CacheOption = BitmapCacheOption.OnLoad;
                                l.EndInit();
                                image.Source = l;
                            }
                            else
                                image.Source = null;
                            break;
                        }
                    case BELDANOR.Enums.ImageLink.Image:
                        {
                            if (imagestring != "")
                            {
                                BitmapImage? l = new BitmapImage(); l.BeginInit();
                                byte[] imageBytes = Convert.FromBase64String(imagestring);
                                l.StreamSource = new MemoryStream(imageBytes);
                                l.CacheOption = BitmapCacheOption.OnLoad;
                                l.EndInit();
                                image.Source = l;
                            }
                            else
                                image.Source = null;
                            break;
                        }
                    default:
                        {
                            image.Source = null;
                            break;
                        }
                }
            }
            catch (Exception)
            {

            }
            // Both the image and its box ignore hit testing, so clicks pass through to whatever
            // lies beneath.
            image.IsHitTestVisible = false;
            System.Windows.Media.ScaleTransform? st = new System.Windows.Media.ScaleTransform();
            st.ScaleX = sx; st.ScaleY = sy;

            System.Windows.Media.RotateTransform? rt = new System.Windows.Media.RotateTransform();
            rt.Angle = sweep;

            // Scale is added before rotation, so the image is stretched along its own axes and
            // then turned; e.g. sx 2 with sweep 90 makes the doubled width become height.
            System.Windows.Media.TransformGroup? group = new System.Windows.Media.TransformGroup();
            group.Children.Add(st);
            group.Children.Add(rt);

            // As a layout transform, the rotated and scaled bounds are what the Viewbox measures
            // and stretches to fill the rectangle.
            image.LayoutTransform = group;
            image.Margin = new Thickness(0, 0, 0, 0);

            Box = new Viewbox();
            Box.Child = image;
            Box.IsHitTestVisible = false;
        }

        private ImageLink link { get; set; }
        /// <summary>
        /// Rotation angle in degrees, passed to RotateTransform in UpdateVisual.
        /// </summary>
        private double sweep { get; set; }
    }
}
