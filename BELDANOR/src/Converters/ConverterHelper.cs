/*
 * Converts bound values into WPF display values: nine-position names into horizontal and vertical
 * alignments, resource keys into resource text, System.Drawing images and memory streams into
 * BitmapImage sources, numeric strings into double collections, decoration names into
 * TextDecorations, and a tree item's position among its siblings into a connector-line value.
 * Every ConvertBack either throws or returns null for a null input, so each converter works one
 * way only. Several classes also offer a ConvertInCode method that repeats the Convert logic for
 * callers outside a binding, and the fallback values of some of these differ from Convert's.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing.Imaging;
using System.Windows.Shapes;

namespace BELDANOR.Converters
{
    /// <summary>
    /// Takes the horizontal half of a name in the form Vertical_Horizontal; for example,
    /// "Bottom_Right" gives Right and "Top_Center" gives Center.
    /// </summary>
    internal class AdjustPositionHorizontal : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws NullReferenceException here, and matching is exact and
            // case-sensitive.
            switch (value.ToString())
            {
                case "Top_Left":
                    return System.Windows.HorizontalAlignment.Left;
                case "Top_Right":
                    return System.Windows.HorizontalAlignment.Right;
                case "Bottom_Left":
                    return System.Windows.HorizontalAlignment.Left;
                case "Bottom_Right":
                    return System.Windows.HorizontalAlignment.Right;
                case "Center_Left":
                    return System.Windows.HorizontalAlignment.Left;
                case "Center_Right":
                    return System.Windows.HorizontalAlignment.Right;
                case "Top_Center":
                    return System.Windows.HorizontalAlignment.Center;
                case "Bottom_Center":
                    return System.Windows.HorizontalAlignment.Center;
                case "Center_Center":
                    return System.Windows.HorizontalAlignment.Center;
            }
            // Any string not listed, including a different casing such as "top_left", falls back
            // to Left.
            return System.Windows.HorizontalAlignment.Left;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Takes the vertical half of the same position names; for example, "Center_Right" gives Center
    /// and "Bottom_Left" gives Bottom.
    /// </summary>
    internal class AdjustPositionVertical : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value.ToString())
            {
                case "Top_Left":
                    return System.Windows.VerticalAlignment.Top;
                case "Top_Right":
                    return System.Windows.VerticalAlignment.Top;
                case "Bottom_Left":
                    return System.Windows.VerticalAlignment.Bottom;
                case "Bottom_Right":
                    return System.Windows.VerticalAlignment.Bottom;
                case "Center_Left":
                    return System.Windows.VerticalAlignment.Center;
                case "Center_Right":
                    return System.Windows.VerticalAlignment.Center;
                case "Top_Center":
                    return System.Windows.VerticalAlignment.Top;
                case "Bottom_Center":
                    return System.Windows.VerticalAlignment.Bottom;
                case "Center_Center":
                    return System.Windows.VerticalAlignment.Center;
            }
            // Unknown names fall back to Center, while the horizontal converter falls back to
            // Left. An unrecognized position therefore ends up left-aligned and vertically
            // centered.
            return System.Windows.VerticalAlignment.Center;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// 字符串查找转换器
    /// 将字符串转换为在当前应用程序中的已有资源，以此实现更改语言的功能
    /// </summary>
    internal partial class LanguageConverter : IValueConverter
    {
        /// <summary>
        /// Uses the bound value as a key into Application.Current.Resources, a lookup that also
        /// searches merged dictionaries. A found resource comes back through ToString, and a
        /// missing key returns NotSupported.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (Application.Current.Resources[value.ToString()] != null)
            {
                return Application.Current.Resources[value.ToString()].ToString();
            }
            else
            {
                return NotSupported;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Does the same lookup for code-behind callers. It takes a string directly, so no binding
        /// is needed to get the resource text.
        /// </summary>
        public string ConvertInCode(string value)
        {
            if (Application.Current.Resources[value.ToString()] != null)
            {
                return Application.Current.Resources[value.ToString()].ToString();
            }
            else
            {
                return NotSupported;
            }
        }


    }

    /// <summary>
    /// 图片转换器
    /// 将窗口中的Image控件使用converter绑定到ImageableShape的Library属性中的Image
    /// </summary>
    public class LibraryToImageConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Re-encodes a System.Drawing.Image as PNG so that WPF can decode it as a BitmapImage. A
        /// null input gives null.
        /// </summary>
        public object Convert(object value, System.Type targetType, object parameter,
System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;
            // Any non-null value that is not a System.Drawing.Image throws InvalidCastException.
            System.Drawing.Image image = (System.Drawing.Image)value;
            System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage();
            bitmapImage.BeginInit();
            MemoryStream msImage = new MemoryStream();
            // Save leaves the stream positioned at its end. Seeking back to 0 lets the decoder
            // read the PNG from the start, and without it the decoder would find no data.
            image.Save(msImage, System.Drawing.Imaging.ImageFormat.Png);
            msImage.Seek(0, System.IO.SeekOrigin.Begin);
            bitmapImage.StreamSource = msImage;
            // No CacheOption is set here, whereas StreamToImageConverter sets OnLoad.
            bitmapImage.EndInit();
            return bitmapImage;
        }
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return null;
            // Back-conversion only accepts null; any other value throws.
            throw new InvalidOperationException("Unsupported type [" + value.GetType().Name
            + "], LibraryToImageConverter.ConvertBack()");
        }
    }

    /// <summary>
    /// Decodes image bytes held in a MemoryStream into a BitmapImage.
    /// </summary>
    public class StreamToImageConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            // Only MemoryStream is accepted. Other non-null types fall through to the exception
            // below.
            if (value is MemoryStream)
            {

                try
                {
                    MemoryStream imageFormat = value as MemoryStream;
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    // The decoder reads from the stream's current position. OnLoad makes EndInit
                    // read the whole image at once, so the bitmap does not go back to the stream
                    // later.
                    bitmapImage.StreamSource = imageFormat;
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.EndInit();
                    return bitmapImage;
                }
                catch
                {
                    // Undecodable bytes produce null instead of an exception, so the bound Image
                    // simply shows nothing.
                    return null;
                }
            }

            throw new InvalidOperationException("Unsupported type [" + value.GetType().Name
            + "], StreamToImageConverter.Convert()");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;
            throw new InvalidOperationException("Unsupported type [" + value.GetType().Name
            + "], StreamToImageConverter.ConvertBack()");
        }

        /// <summary>
        /// Behaves like Convert, except that a value which is not a MemoryStream returns null
        /// instead of throwing.
        /// </summary>
        public object ConvertInCode(object value)
        {
            if (value == null)
                return null;

            if (value is MemoryStream)
            {

                try
                {
                    MemoryStream imageFormat = value as MemoryStream;
                    BitmapImage bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.StreamSource = imageFormat;
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.EndInit();
                    return bitmapImage;
                }
                catch
                {
                    return null;
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Parses a string of numbers separated by spaces or commas into doubles; for example, "4 2"
    /// gives the values 4 and 2.
    /// </summary>
    public class StringToDoubleCollectionConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return new double[] { 1 };
            // The check runs on ToString before the type check, so a null value, the string "0",
            // or a boxed integer 0 all yield the single value 1.
            if (value.ToString() == "0")
                return new double[] { 1 };
            if (value is string)
            {
                // DoubleCollection.Parse throws FormatException on text that is not numeric, such
                // as "a b".
                return DoubleCollection.Parse(value.ToString());
            }
            throw new InvalidOperationException("Unsupported type [" + value.GetType().Name
            + "], ColorToSolidColorBrushValueConverter.Convert()");
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Unlike Convert, this method returns an empty collection for null or "0" instead of the
        /// single value 1.
        /// </summary>
        public DoubleCollection ConvertInCode(object value)
        {
            if (value == null)
                return DoubleCollection.Parse("");
            if (value.ToString() == "0")
                return DoubleCollection.Parse("");
            if (value is string)
            {
                return DoubleCollection.Parse(value.ToString());
            }
            throw new InvalidOperationException("Unsupported type [" + value.GetType().Name
            + "], ColorToSolidColorBrushValueConverter.Convert()");
        }
    }

    internal class StringToTextDecorationConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // "None" and any unknown name both return null, meaning no decoration. Matching is
            // case-sensitive, so "Overline" does not match "OverLine".
            switch (value.ToString())
            {
                case "None":
                    return null;
                case "Baseline":
                    return TextDecorations.Baseline;
                case "Underline":
                    return TextDecorations.Underline;
                case "OverLine":
                    return TextDecorations.OverLine;
                case "Strikethrough":
                    return TextDecorations.Strikethrough;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Applies the same name-to-decoration mapping for code-behind callers.
        /// </summary>
        public object ConvertInCode(object value)
        {
            switch (value.ToString())
            {
                case "None":
                    return null;
                case "Baseline":
                    return TextDecorations.Baseline;
                case "Underline":
                    return TextDecorations.Underline;
                case "OverLine":
                    return TextDecorations.OverLine;
                case "Strikethrough":
                    return TextDecorations.Strikethrough;
            }
            return null;
        }
    }

    /// <summary>
    /// Tree结构显示线条结束转换器
    /// 用于解决最下一级的线条不能到底的问题
    /// 在该转换器中判断最后一个元素并且返回正确的值
    /// </summary>
    public class TreeViewLineConverter : IMultiValueConverter
    {
        /// <summary>
        /// Expects values[0] to be a boxed double, values[2] the TreeViewItem and values[3] a
        /// Rectangle; values[1] is not read.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                double lineHeight = (double)values[0];
                TreeViewItem presenter = values[2] as TreeViewItem;
                // Finds the parent ItemsControl that generated this container. If none is found,
                // the item is treated as not last.
                ItemsControl itemsControl =
                        ItemsControl.ItemsControlFromItemContainer(presenter);
                bool isLastItem = false;
                if (itemsControl != null)
                {
                    // For example, with 3 siblings the item at index 2 equals 3 - 1, so it is the
                    // last one.
                    isLastItem = itemsControl.ItemContainerGenerator.IndexFromContainer(presenter)
                        == itemsControl.Items.Count - 1;
                }
                Rectangle border = values[3] as Rectangle;
                // For the last item, the rectangle is anchored to the top and the converter
                // returns 9. For every other item, the rectangle stretches and the converter
                // returns NaN, which WPF size properties treat as Auto.
                if (isLastItem)
                {
                    border.VerticalAlignment = VerticalAlignment.Top;
                    return 9d;
                }
                else
                {
                    border.VerticalAlignment = VerticalAlignment.Stretch;
                    return double.NaN;
                }
            }
            catch
            {
                // Any failure, such as values[0] not being a double or values[3] not being a
                // Rectangle, returns NaN and skips setting the alignment.
                return double.NaN;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
