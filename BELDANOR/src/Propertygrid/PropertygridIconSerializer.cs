using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Icons of the buttons the property grid editors put beside their fields (ButtonAdv
    /// IconTemplate): each one a stroked outline of the given size, drawn on a 16 x 16 grid.
    /// </summary>
    public static class PropertygridIconSerializer
    {
        public static DataTemplate IconFileBrowser(double width, double height) => Icon("M1,4 L6,4 L7,5 L15,5 L15,14 L1,14 Z", width, height);
        public static DataTemplate IconFileClear(double width, double height) => Icon("M3,3 L13,13 M13,3 L3,13", width, height);
        public static DataTemplate IconFileOpen(double width, double height) => Icon("M1,14 L1,4 L6,4 L7,5 L13,5 L13,7 M1,14 L3,7 L15,7 L13,14 Z", width, height);
        public static DataTemplate IconImport(double width, double height) => Icon("M8,1 L8,10 M4,6 L8,10 L12,6 M2,11 L2,15 L14,15 L14,11", width, height);
        public static DataTemplate IconExport(double width, double height) => Icon("M8,10 L8,1 M4,5 L8,1 L12,5 M2,11 L2,15 L14,15 L14,11", width, height);
        public static DataTemplate IconDownload(double width, double height) => Icon("M8,1 L8,12 M3,7 L8,12 L13,7 M2,15 L14,15", width, height);
        public static DataTemplate IconUpload(double width, double height) => Icon("M8,15 L8,4 M3,9 L8,4 L13,9 M2,1 L14,1", width, height);
        public static DataTemplate IconEdit(double width, double height) => Icon("M2,14 L3,10 L11,2 L14,5 L6,13 Z M10,3 L13,6", width, height);
        public static DataTemplate IconKill(double width, double height) => Icon("M3,4 L13,4 M6,4 L6,2 L10,2 L10,4 M4,4 L5,15 L11,15 L12,4 M7,7 L7,12 M9,7 L9,12", width, height);
        public static DataTemplate IconDestroy(double width, double height) => Icon("M3,4 L13,4 M6,4 L6,2 L10,2 L10,4 M4,4 L5,15 L11,15 L12,4 M6,7 L10,12 M10,7 L6,12", width, height);
        public static DataTemplate IconDate(double width, double height) => Icon("M2,3 L14,3 L14,15 L2,15 Z M2,6 L14,6 M5,1 L5,4 M11,1 L11,4", width, height);
        public static DataTemplate IconDateTime(double width, double height) => Icon("M2,3 L14,3 L14,15 L2,15 Z M2,6 L14,6 M5,1 L5,4 M11,1 L11,4 M8,8 L8,11 L11,12", width, height);
        public static DataTemplate IconCounter(double width, double height) => Icon("M6,2 L5,14 M11,2 L10,14 M2,6 L14,6 M2,10 L14,10", width, height);
        public static DataTemplate IconIcon(double width, double height) => Icon("M1,2 L15,2 L15,14 L1,14 Z M1,11 L5,7 L9,11 L11,9 L15,13", width, height);
        public static DataTemplate IconInfo(double width, double height) => Icon("M8,1 A7,7 0 1 1 7.99,1 Z M8,7 L8,12 M8,4 L8,5", width, height);
        public static DataTemplate IconKey(double width, double height) => Icon("M2,8 A3,3 0 1 1 8,8 A3,3 0 1 1 2,8 Z M8,8 L15,8 M13,8 L13,11 M11,8 L11,10", width, height);
        public static DataTemplate IconLabel(double width, double height) => Icon("M1,8 L5,3 L15,3 L15,13 L5,13 Z", width, height);
        public static DataTemplate IconMark(double width, double height) => Icon("M3,15 L3,1 L13,4 L3,8", width, height);
        public static DataTemplate IconOnline(double width, double height) => Icon("M8,1 A7,7 0 1 1 7.99,1 Z M1,8 L15,8 M8,1 C4,5 4,11 8,15 M8,1 C12,5 12,11 8,15", width, height);
        public static DataTemplate IconSave(double width, double height) => Icon("M2,2 L12,2 L14,4 L14,14 L2,14 Z M5,2 L5,6 L11,6 L11,2 M5,14 L5,9 L11,9 L11,14", width, height);
        public static DataTemplate IconWire(double width, double height) => Icon("M1,12 C4,2 6,2 8,8 C10,14 12,14 15,4", width, height);
        public static DataTemplate IconZip(double width, double height) => Icon("M3,1 L13,1 L13,15 L3,15 Z M8,1 L8,3 M7,3 L9,3 M8,5 L8,7 M7,7 L9,7 M7,9 L9,9 L9,12 L7,12 Z", width, height);
        public static DataTemplate IconAmev(double width, double height) => Icon("M2,15 L8,1 L14,15 M4.5,10 L11.5,10", width, height);

        private static DataTemplate Icon(string data, double width, double height)
        {
            Geometry geometry = Geometry.Parse(data);
            geometry.Freeze();

            var path = new FrameworkElementFactory(typeof(Path));
            path.SetValue(Path.DataProperty, geometry);
            path.SetValue(FrameworkElement.WidthProperty, width);
            path.SetValue(FrameworkElement.HeightProperty, height);
            path.SetValue(Shape.StretchProperty, Stretch.Uniform);
            path.SetValue(Shape.StrokeProperty, Brushes.Black);
            path.SetValue(Shape.StrokeThicknessProperty, 1.0);
            path.SetValue(Shape.StrokeLineJoinProperty, PenLineJoin.Round);
            path.SetValue(Shape.StrokeStartLineCapProperty, PenLineCap.Round);
            path.SetValue(Shape.StrokeEndLineCapProperty, PenLineCap.Round);

            DataTemplate template = new DataTemplate { VisualTree = path };
            template.Seal();
            return template;
        }
    }
}
