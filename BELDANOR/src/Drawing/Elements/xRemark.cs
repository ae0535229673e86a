/*
 * Represents a rectangular remark placed on a drawing: a wavy outline, an optional text block and
 * a state icon, tied to a Designer and stored as a SqlElement. Both constructors run
 * InitializeDefaults first, then either read the stored columns with a position offset or take two
 * corner points. Visual builds the WPF element from the two points in the points list, and the
 * same list drives the PDF annotation rectangle, the hit and host rectangles and serialization
 * back to SqlElement. Move-point handles write back into points, and every property change except
 * Selected asks the Designer to refresh this element's host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using Path = System.Windows.Shapes.Path;
using Point = System.Windows.Point;
using BELDANOR.Helper;
using BELDANOR.Enums;
using BELDANOR.Windows;
using BELDANOR.Sql;
using BELDANOR.Propertygrid;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using Brushes = System.Windows.Media.Brushes;
using Brush = System.Windows.Media.Brush;
using FontFamily = System.Windows.Media.FontFamily;
using Spire.Pdf;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// Each attribute pairs a remark property name with an editor type from the property grid
    /// namespace, covering sort, creator, revision and the two text properties.
    /// </summary>
    [System.ComponentModel.Editor("RemarkSort", typeof(CustomDropDownRemark))]
    [System.ComponentModel.Editor("RemarkCreator", typeof(CustomDropDownRemark))]
    [System.ComponentModel.Editor("RemarkRevision", typeof(CustomDateTimeStringPickerEditor))]
    [System.ComponentModel.Editor("RemarkShort", typeof(CustomTextBoxEditor))]
    [System.ComponentModel.Editor("RemarkLong", typeof(CustomTextBoxEditor))]
    public class xRemark : INotifyPropertyChanged, ISelect, IGroup, IElement
    {
        /// <summary>
        /// Set by both constructors and read by GetSql for Pid, by Host_Add and MovePoints_Add when
        /// building helpers, and by the update calls in OnPropertyChanged and MovePoints_Changed.
        /// </summary>
        private Designer Designer;

        /// <summary>
        /// Hidden from the generated property grid; passed to every MovePoint created in
        /// MovePoints_Add as the handle color.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.BlueViolet;

        #region Constructors

        /// <summary>
        /// Loads a stored remark; InitializeDefaults runs first so any value InitializeFromSql does
        /// not assign keeps its default.
        /// </summary>
        public xRemark(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            InitializeDefaults();
            InitializeFromSql(designer, sql, offsetX, offsetY);
        }

        /// <summary>
        /// Creates a new remark from two corner points, in either order, as GetVisual normalizes
        /// them through Rect.
        /// </summary>
        public xRemark(Designer designer, Point p1, Point p2, double dX, double dY)
        {
            InitializeDefaults();
            // The creator and revision stay empty unless the cached settings object and its Email
            // are both present.
            if (G_CacheSettings.G != null && G_CacheSettings.G.Email != null)
            {
                remarkCreator = G_CacheSettings.G.Email;
                // The revision is today's date as day.month.year with dots, for example
                // 05.03.2024, stored as a string.
                remarkRevision = DateTime.Now.ToString("dd.MM.yyyy");
            }
            this.Designer = designer;
            // Replaces the two default points with copies of p1 and p2, so the list always holds
            // exactly these two corners.
            points = new System.Collections.Generic.List<System.Windows.Point>();
            points.Add(new Point(p1.X, p1.Y));
            points.Add(new Point(p2.X, p2.Y));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Created lazily by Host_Add and cleared by Host_Remove; null while the element has no
        /// host.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Host Host { get; set; }

        /// <summary>
        /// Assigned only by GetVisual; keeps its previous value when GetVisual returns early.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }

        /// <summary>
        /// Null until MovePoints_Add runs and again after MovePoints_Remove; when set, it holds one
        /// handle per point, by index.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public List<MovePoint> MovePoints { get; set; }

        #endregion

        #region GetVisual

        /// <summary>
        /// Builds Visual as a Grid placed on a Canvas at the rectangle's top-left corner, with all
        /// children drawn in local coordinates starting at (0,0).
        /// </summary>
        public void GetVisual()
        {
            // With fewer than two points there is no rectangle, so Visual is left unchanged.
            if (points == null || points.Count < 2)
            {
                return;
            }

            // Rect normalizes the two corners: points (60,20) and (10,40) give Left 10, Top 20,
            // Width 50, Height 20.
            Rect rect = new Rect(points[0], points[1]);

            double positionX = rect.Left;
            double positionY = rect.Top;
            double width = rect.Width;
            double height = rect.Height;

            // The wavy outline is built at the origin with the rectangle's size, since the grid
            // itself is moved into place by Canvas.SetLeft and SetTop below.
            Path pathText = RemarkHelper.GetWavyRectangle(new Point(0, 0), new Point(width, height), 5, 0.22);
            if (pathText == null)
            {
                return;
            }

            // Children are layered in the order they are added: outline, optional text, then the
            // icon on top.
            Grid grid = new Grid();

            Path path = new Path();

            // Defaults used when remarkState is None or matches none of the branches below: gray
            // stroke and a gray fill.
            Brush color = Brushes.Gray;
            // In #AARRGGBB form the leading 40 is the alpha channel, so each fill is the stroke
            // color at about a quarter opacity.
            Brush fill = (Brush)new BrushConverter().ConvertFrom("#40808080");
            Geometry geometry = Geometry.Parse("M44,24c0,11.028-8.972,20-20,20c-3.183,0-6.338-0.77-9.165-2.229l-7.661,2.139C6.953,43.97,6.728,44,6.504,44 c-0.655,0-1.296-0.258-1.771-0.732c-0.637-0.638-0.882-1.572-0.64-2.439l2.139-7.657C4.77,30.342,4,27.185,4,24 C4,12.971,12.972,4,24,4S44,12.971,44,24z");
            // Each state sets the same three values: stroke/text color, translucent fill and icon
            // geometry. The colors match those returned by GetAnnotationColor for the same state.
            if (remarkState == RemarkState.Approval)
            {
                color = (Brush)new BrushConverter().ConvertFrom("#94D82D");
                fill = (Brush)new BrushConverter().ConvertFrom("#4094D82D");
                geometry = Geometry.Parse("M24,4C12.972,4,4,12.972,4,24s8.972,20,20,20s20-8.972,20-20S35.028,4,24,4z M32.561,20.561l-10,10 C22.268,30.854,21.884,31,21.5,31s-0.768-0.146-1.061-0.439l-5-5c-0.586-0.586-0.586-1.535,0-2.121s1.535-0.586,2.121,0l3.939,3.939 l8.939-8.939c0.586-0.586,1.535-0.586,2.121,0S33.146,19.975,32.561,20.561z");
            }
            else if (remarkState == RemarkState.Conflict)
            {
                color = (Brush)new BrushConverter().ConvertFrom("#FCC419");
                fill = (Brush)new BrushConverter().ConvertFrom("#40FCC419");
                geometry = Geometry.Parse("M 5.9785156 3.9804688 A 2.0002 2.0002 0 0 0 4.5859375 7.4140625 L 8.5859375 11.414062 A 2.0002 2.0002 0 1 0 11.414062 8.5859375 L 7.4140625 4.5859375 A 2.0002 2.0002 0 0 0 5.9785156 3.9804688 z M 41.960938 3.9804688 A 2.0002 2.0002 0 0 0 40.585938 4.5859375 L 36.585938 8.5859375 A 2.0002 2.0002 0 1 0 39.414062 11.414062 L 43.414062 7.4140625 A 2.0002 2.0002 0 0 0 41.960938 3.9804688 z M 27.548828 4 C 27.090812 3.9854219 26.641344 4.1832813 26.339844 4.5507812 L 8.3398438 26.550781 C 7.9728437 26.999781 7.8965312 27.618578 8.1445312 28.142578 C 8.3925313 28.665578 8.921 29 9.5 29 L 19 29 L 19 42.5 C 19 43.134 19.398094 43.698109 19.996094 43.912109 C 20.161094 43.971109 20.331 44 20.5 44 C 20.941 44 21.369156 43.804219 21.660156 43.449219 L 39.660156 21.449219 C 40.027156 21.000219 40.103469 20.381422 39.855469 19.857422 C 39.607469 19.334422 39.079 19 38.5 19 L 29 19 L 29 5.5 C 29 4.866 28.601906 4.3018906 28.003906 4.0878906 C 27.854656 4.0346406 27.7015 4.0048594 27.548828 4 z M 9.9609375 35.980469 A 2.0002 2.0002 0 0 0 8.5859375 36.585938 L 4.5859375 40.585938 A 2.0002 2.0002 0 1 0 7.4140625 43.414062 L 11.414062 39.414062 A 2.0002 2.0002 0 0 0 9.9609375 35.980469 z M 37.978516 35.980469 A 2.0002 2.0002 0 0 0 36.585938 39.414062 L 40.585938 43.414062 A 2.0002 2.0002 0 1 0 43.414062 40.585938 L 39.414062 36.585938 A 2.0002 2.0002 0 0 0 37.978516 35.980469 z");
            }
            else if (remarkState == RemarkState.Error)
            {
                color = Brushes.Red;
                fill = (Brush)new BrushConverter().ConvertFrom("#40FF0000");
                geometry = Geometry.Parse("M 24 5 C 22.334 5 20.857781 5.871125 20.050781 7.328125 L 4.5683594 35.294922 C 3.7853594 36.709922 3.8098594 38.385344 4.6308594 39.777344 C 5.4518594 41.169344 6.9045312 42 8.5195312 42 L 39.482422 42 C 41.096422 42 42.549141 41.168344 43.369141 39.777344 C 44.189141 38.384344 44.213641 36.709922 43.431641 35.294922 L 27.949219 7.328125 C 27.142219 5.871125 25.666 5 24 5 z M 11.484375 5.9824219 A 1.50015 1.50015 0 0 0 10.251953 8.3320312 L 12.251953 11.332031 A 1.50015 1.50015 0 1 0 14.748047 9.6679688 L 12.748047 6.6679688 A 1.50015 1.50015 0 0 0 11.484375 5.9824219 z M 36.470703 5.9824219 A 1.50015 1.50015 0 0 0 35.251953 6.6679688 L 33.251953 9.6679688 A 1.50015 1.50015 0 1 0 35.748047 11.332031 L 37.748047 8.3320312 A 1.50015 1.50015 0 0 0 36.470703 5.9824219 z M 7.03125 11.990234 A 1.50015 1.50015 0 0 0 6.2558594 14.802734 L 9.7558594 16.802734 A 1.5002871 1.5002871 0 1 0 11.244141 14.197266 L 7.7441406 12.197266 A 1.50015 1.50015 0 0 0 7.03125 11.990234 z M 41.074219 11.990234 A 1.50015 1.50015 0 0 0 40.255859 12.197266 L 36.755859 14.197266 A 1.5002872 1.5002872 0 1 0 38.244141 16.802734 L 41.744141 14.802734 A 1.50015 1.50015 0 0 0 41.074219 11.990234 z M 24 16 C 24.829 16 25.5 16.671 25.5 17.5 L 25.5 27.5 C 25.5 28.329 24.829 29 24 29 C 23.171 29 22.5 28.329 22.5 27.5 L 22.5 17.5 C 22.5 16.671 23.171 16 24 16 z M 4.5 19 A 1.50015 1.50015 0 1 0 4.5 22 L 8.5 22 A 1.50015 1.50015 0 1 0 8.5 19 L 4.5 19 z M 39.5 19 A 1.50015 1.50015 0 1 0 39.5 22 L 43.5 22 A 1.50015 1.50015 0 1 0 43.5 19 L 39.5 19 z M 24 32 C 25.105 32 26 32.895 26 34 C 26 35.105 25.105 36 24 36 C 22.895 36 22 35.105 22 34 C 22 32.895 22.895 32 24 32  z");
            }
            else if (remarkState == RemarkState.Edit)
            {
                color = (Brush)new BrushConverter().ConvertFrom("#FF8B00");
                fill = (Brush)new BrushConverter().ConvertFrom("#40FF8B00");
                geometry = Geometry.Parse("M 35.8125 2 C 35.5625 2 35.292969 2.113281 35.09375 2.3125 L 9.09375 28.3125 C 8.992188 28.414063 8.90625 28.488281 8.90625 28.6875 L 2.09375 46.6875 C 1.894531 46.988281 2.011719 47.386719 2.3125 47.6875 C 2.511719 47.886719 2.699219 48 3 48 C 3.101563 48 3.207031 48.007813 3.40625 47.90625 L 21.40625 41.09375 C 21.507813 40.992188 21.710938 41.007813 21.8125 40.90625 L 23.40625 39.3125 L 47.6875 15 C 47.886719 14.699219 48 14.488281 48 14.1875 C 48 13.886719 47.886719 13.699219 47.6875 13.5 L 36.5 2.3125 C 36.300781 2.113281 36.0625 2 35.8125 2 Z M 11.09375 29.1875 C 11.59375 30.1875 11.398438 31.289063 11 32.1875 C 10.800781 32.585938 11.007813 33.113281 11.40625 33.3125 C 11.804688 33.613281 12.292969 33.511719 12.59375 33.3125 C 13.292969 32.8125 15.894531 31.605469 17.09375 32.90625 C 18.292969 34.105469 17.3125 36.605469 16.8125 37.40625 C 16.511719 37.707031 16.511719 38.195313 16.8125 38.59375 C 17.113281 38.894531 17.507813 39.101563 17.90625 39 C 19.207031 38.601563 20.207031 38.800781 20.90625 39 L 20.5 39.40625 L 9.375 43.5625 L 6.5 40.59375 L 10.6875 29.59375 Z");
            }
            else if (remarkState == RemarkState.New)
            {
                color = (Brush)new BrushConverter().ConvertFrom("#CC5DE8");
                fill = (Brush)new BrushConverter().ConvertFrom("#40CC5DE8");
                geometry = Geometry.Parse("M47.753,25.95l-2.364-3.729l1.405-4.19c0.351-1.063-0.098-2.238-1.065-2.796l-3.825-2.206l-0.705-4.363 c-0.184-1.103-1.126-1.936-2.242-1.981L34.544,6.51l-2.647-3.532c-0.676-0.901-1.901-1.201-2.909-0.717L25,4.158l-3.986-1.896 c-1.011-0.482-2.232-0.181-2.911,0.716L15.455,6.51l-4.412,0.174C9.925,6.729,8.982,7.565,8.804,8.671L8.1,13.029l-3.825,2.207 c-0.971,0.559-1.418,1.736-1.063,2.8l1.404,4.186L2.251,25.95c-0.603,0.948-0.449,2.199,0.362,2.974l3.186,3.055l-0.359,4.402 c-0.09,1.115,0.624,2.151,1.701,2.465l4.241,1.222l1.726,4.065c0.445,1.042,1.563,1.625,2.651,1.391l4.329-0.887l3.414,2.795 c0.421,0.345,0.953,0.535,1.499,0.535s1.078-0.189,1.498-0.534l3.416-2.795l4.32,0.885c1.095,0.234,2.217-0.351,2.66-1.392 l1.725-4.063l4.243-1.223c1.076-0.313,1.791-1.35,1.698-2.465l-0.358-4.401l3.185-3.054C48.199,28.15,48.353,26.899,47.753,25.95z M19,29h-1.608l-3.973-5.913V29H12v-8h1.608l3.973,5.913V21H19V29z M27,22.217h-4.567v1.814h4.209v1.13h-4.209v2.621H27V29h-6v-8h6 V22.217z M36.727,29h-1.455l-1.727-6.087L31.727,29h-1.545L28,21h1.455L31,27.174L32.727,21h1.545l1.636,6.174L37.455,21H39 L36.727,29z");
            }
            else if (remarkState == RemarkState.Pin)
            {
                color = (Brush)new BrushConverter().ConvertFrom("#339AF0");
                fill = (Brush)new BrushConverter().ConvertFrom("#40339AF0");
                geometry = Geometry.Parse("M 36.0625 0 C 35.125 0 34.140625 0.550781 33.40625 1.5 L 25.125 13.125 C 23.933594 12.84375 22.726563 12.71875 21.5 12.71875 C 17.289063 12.71875 13.320313 14.367188 10.34375 17.34375 C 10.15625 17.53125 10.0625 17.765625 10.0625 18.03125 C 10.0625 18.296875 10.15625 18.5625 10.34375 18.75 L 31.25 39.65625 C 31.445313 39.851563 31.679688 39.9375 31.9375 39.9375 C 32.195313 39.9375 32.460938 39.820313 32.65625 39.625 C 36.589844 35.695313 38.152344 30.023438 36.8125 24.65625 L 48.5 16.6875 C 49.375 16.035156 49.933594 15.140625 50 14.25 C 50.050781 13.597656 49.8125 12.972656 49.375 12.53125 L 37.625 0.625 C 37.222656 0.214844 36.660156 0 36.0625 0 Z M 16.53125 27.75 L 0.21875 48.375 C -0.0976563 48.773438 -0.078125 49.359375 0.28125 49.71875 C 0.476563 49.914063 0.742188 50 1 50 C 1.21875 50 1.441406 49.925781 1.625 49.78125 L 22.21875 33.46875 Z");
            }
            else if (remarkState == RemarkState.HighPriority)
            {
                color = Brushes.Red;
                fill = (Brush)new BrushConverter().ConvertFrom("#40FF0000");
                geometry = Geometry.Parse("M43.326,19.879L27.805,4.609C26.738,3.559,25.331,2.994,23.829,3c-1.497,0.012-2.9,0.607-3.95,1.674L4.609,20.195\tC3.56,21.262,2.988,22.674,3,24.171s0.607,2.9,1.674,3.95l15.521,15.27C21.251,44.43,22.645,45,24.125,45c0.016,0,0.031,0,0.047,0\tc1.497-0.012,2.9-0.607,3.95-1.674l15.27-15.521c1.05-1.067,1.622-2.479,1.609-3.977S44.393,20.929,43.326,19.879z M22.5,14.499\tc0-0.829,0.671-1.5,1.5-1.5s1.5,0.671,1.5,1.5v12c0,0.829-0.671,1.5-1.5,1.5s-1.5-0.671-1.5-1.5V14.499z M24,34.999 c-1.105,0-2-0.895-2-2c0-1.105,0.895-2,2-2s2,0.895,2,2C26,34.103,25.105,34.999,24,34.999z");
            }
            else if (remarkState == RemarkState.MediumPriority)
            {
                color = (Brush)new BrushConverter().ConvertFrom("#FCC419");
                fill = (Brush)new BrushConverter().ConvertFrom("#40FCC419");
                geometry = Geometry.Parse("M 48.808594 22.09375 L 27.90625 1.191406 C 26.378906 -0.335938 23.691406 -0.375 21.992188 1.195313 L 1.191406 22.09375 C -0.398438 23.683594 -0.410156 26.269531 1.191406 28.007813 L 21.992188 48.808594 C 22.761719 49.574219 23.800781 50 24.914063 50 C 26.011719 50 27.066406 49.585938 27.90625 48.808594 L 48.707031 28.007813 C 50.363281 26.347656 50.410156 23.695313 48.808594 22.09375 Z M 18 27 C 16.894531 27 16 26.105469 16 25 C 16 23.894531 16.894531 23 18 23 C 19.105469 23 20 23.894531 20 25 C 20 26.105469 19.105469 27 18 27 Z M 25 27 C 23.894531 27 23 26.105469 23 25 C 23 23.894531 23.894531 23 25 23 C 26.105469 23 27 23.894531 27 25 C 27 26.105469 26.105469 27 25 27 Z M 32 27 C 30.894531 27 30 26.105469 30 25 C 30 23.894531 30.894531 23 32 23 C 33.105469 23 34 23.894531 34 25 C 34 26.105469 33.105469 27 32 27 Z");
            }
            else if (remarkState == RemarkState.Hand)
            {
                color = (Brush)new BrushConverter().ConvertFrom("#FF8B00");
                fill = (Brush)new BrushConverter().ConvertFrom("#40FF8B00");
                geometry = Geometry.Parse("M 39.53125 7 C 37.8125 7 37.027344 8.1875 37.027344 9.53125 L 37.027344 23 C 37.027344 23.550781 36.582031 24 36.027344 24 C 35.476563 24 35 23.550781 35 23 L 35 4.480469 C 35.019531 3.269531 34.273438 2 32.519531 2 C 30.769531 2 30.015625 3.363281 30.015625 4.507813 L 30.015625 22.011719 C 30.015625 22.566406 29.566406 23.011719 29.015625 23.011719 C 28.464844 23.011719 28 22.566406 28 22.015625 C 28 22.015625 28 22.011719 28 22.011719 L 28 2.507813 C 28 1.496094 27.21875 0 25.511719 0 C 23.800781 0 23.003906 1.496094 23.003906 2.507813 L 23.003906 23 C 23.003906 23.550781 22.554688 24 22.003906 24 C 21.453125 24 21 23.550781 21 23 L 21 6.546875 C 21 4.710938 19.503906 4.042969 18.496094 4.042969 C 17.53125 4.042969 16 4.691406 16 6.433594 L 16 32.296875 C 15.960938 32.320313 15.914063 32.328125 15.867188 32.34375 L 15.863281 32.296875 L 10.863281 26.296875 C 9.5625 24.898438 7.363281 24.898438 5.964844 26.296875 C 4.5625 27.597656 4.5625 29.796875 5.964844 31.199219 L 6.074219 31.34375 C 6.109375 31.4375 6.144531 31.53125 6.210938 31.613281 L 14.730469 42.558594 L 17.460938 46.097656 L 17.457031 46.0625 L 17.808594 46.515625 C 17.8125 46.515625 17.8125 46.515625 17.816406 46.519531 C 19.378906 48.589844 21.746094 49.820313 24.367188 49.96875 C 24.492188 49.980469 24.628906 49.988281 24.769531 49.992188 C 24.8125 49.992188 24.855469 50 24.898438 50 C 24.902344 50 24.90625 49.996094 24.914063 49.996094 C 24.941406 49.996094 24.96875 50 25 50 L 33 50 C 37.425781 50 42 46.632813 42 41 C 42 41 42 10.957031 42 9.582031 C 42 8.207031 41.253906 7 39.53125 7 Z");
            }
            // The outline uses the state color for its stroke and the translucent variant for its
            // fill.
            pathText.StrokeThickness = 1;
            pathText.StrokeLineJoin = PenLineJoin.Round;
            pathText.Stroke = color;
            pathText.Fill = fill;

            // The icon is drawn by its fill only; the stroke is transparent.
            path.Stroke = System.Windows.Media.Brushes.Transparent;
            path.StrokeThickness = 1;
            // Uniform stretch scales any of the icon geometries into a 10 by 10 box regardless of
            // their native coordinate size.
            path.Height = 10;
            path.Width = 10;
            path.Stretch = Stretch.Uniform;
            path.HorizontalAlignment = HorizontalAlignment.Left;
            path.VerticalAlignment = VerticalAlignment.Top;
            // The negative margin moves the icon 7 units left and up, so it hangs over the
            // outline's top-left corner.
            path.Margin = new Thickness(-7, -7, 0, 0);
            path.Fill = color;
            path.Data = geometry;
            path.Visibility = Visibility.Visible;

            grid.Children.Add(pathText);

            // Only Short, Long and ShortLong add text; with None the grid holds just the outline
            // and the icon.
            if (remarkDisplay != RemarkDisplay.None)
            {
                Grid containerGrid = new Grid();

                Viewbox containerTextBlock = new Viewbox();

                TextBlock textBlock = new TextBlock();
                // ShortLong joins the two texts with a single line break, unlike
                // GetAnnotationText, which uses a blank line between them.
                if (remarkDisplay == RemarkDisplay.Short)
                {
                    textBlock.Text = remarkShort;
                }
                else if (remarkDisplay == RemarkDisplay.Long)
                {
                    textBlock.Text = remarkLong;
                }
                else if (remarkDisplay == RemarkDisplay.ShortLong)
                {
                    textBlock.Text = remarkShort + "\n" + remarkLong;
                }

                // The three branches cover every TextWrapping value, so the text block takes the
                // stored wrapping as it is.
                if (remarkWrapping == TextWrapping.Wrap)
                {
                    textBlock.TextWrapping = TextWrapping.Wrap;
                }
                else if (remarkWrapping == TextWrapping.WrapWithOverflow)
                {
                    textBlock.TextWrapping = TextWrapping.WrapWithOverflow;
                }
                else if (remarkWrapping == TextWrapping.NoWrap)
                {
                    textBlock.TextWrapping = TextWrapping.NoWrap;
                }

                // Hit testing is turned off so mouse input over the text reaches the elements
                // beneath it.
                textBlock.IsHitTestVisible = false;
                textBlock.FontSize = 8;
                textBlock.Foreground = color;
                textBlock.FontWeight = FontWeights.Bold;
                textBlock.FontFamily = new FontFamily("Consolas");
                textBlock.VerticalAlignment = VerticalAlignment.Center;
                textBlock.HorizontalAlignment = HorizontalAlignment.Center;
                textBlock.Margin = new Thickness(1);
                textBlock.Background = Brushes.Transparent;

                // With Stretch.None the Viewbox does not scale the text; it is sized to the
                // rectangle so the centered text block lines up with the outline.
                containerTextBlock.Stretch = Stretch.None;
                containerTextBlock.Opacity = 1;
                containerTextBlock.Height = height;
                containerTextBlock.Width = width;
                containerTextBlock.Margin = new Thickness(0, 0, 0, 0);

                // The inner grid gets the same size so the text's centered alignment is measured
                // against the remark rectangle.
                containerGrid.Height = height;
                containerGrid.Width = width;

                containerGrid.Children.Add(textBlock);

                containerTextBlock.Child = containerGrid;
                grid.Children.Add(containerTextBlock);
            }
            // Added last so the icon is drawn above the outline and the text.
            grid.Children.Add(path);

            // Places the grid at the normalized top-left corner; for the example above, at
            // (10,20).
            Canvas.SetLeft(grid, positionX);
            Canvas.SetTop(grid, positionY);
            Visual = grid;
            // Sets the VirtualizingPanel attached property on the new visual before it is handed
            // out.
            Visual.SetValue(VirtualizingPanel.IsVirtualizingProperty, true);
        }

        #endregion

        #region GetAnnotationColor

        /// <summary>
        /// Gives the PDF annotation color as a System.Drawing color matching the stroke color
        /// GetVisual picks for the same state; None and any unmatched state give gray.
        /// </summary>
        public System.Drawing.Color GetAnnotationColor()
        {
            if (remarkState == RemarkState.Approval) { return System.Drawing.ColorTranslator.FromHtml("#94D82D"); }
            else if (remarkState == RemarkState.Conflict) { return System.Drawing.ColorTranslator.FromHtml("#FCC419"); }
            else if (remarkState == RemarkState.Error) { return System.Drawing.Color.Red; }
            else if (remarkState == RemarkState.Edit) { return System.Drawing.ColorTranslator.FromHtml("#FF8B00"); }
            else if (remarkState == RemarkState.New) { return System.Drawing.ColorTranslator.FromHtml("#CC5DE8"); }
            else if (remarkState == RemarkState.Pin) { return System.Drawing.ColorTranslator.FromHtml("#339AF0"); }
            else if (remarkState == RemarkState.HighPriority) { return System.Drawing.Color.Red; }
            else if (remarkState == RemarkState.MediumPriority) { return System.Drawing.ColorTranslator.FromHtml("#FCC419"); }
            else if (remarkState == RemarkState.Hand) { return System.Drawing.ColorTranslator.FromHtml("#FF8B00"); }
            else if (remarkState == RemarkState.None) { return System.Drawing.Color.Gray; }
            return System.Drawing.Color.Gray;
        }

        #endregion

        #region GetAnnotationText

        /// <summary>
        /// Builds the annotation text from the trimmed short and long texts, treating
        /// whitespace-only text as absent.
        /// </summary>
        public string GetAnnotationText()
        {
            bool hasShort = !string.IsNullOrWhiteSpace(remarkShort);
            bool hasLong = !string.IsNullOrWhiteSpace(remarkLong);

            // For example short "  A " and long "" return "A", and both empty or whitespace return
            // an empty string.
            if (!hasShort && !hasLong)
                return string.Empty;

            if (hasShort && !hasLong)
                return remarkShort.Trim();

            if (!hasShort && hasLong)
                return remarkLong.Trim();

            // Both present: short " A " and long "B" return "A", a blank line, then "B".
            return remarkShort.Trim() + "\n\n" + remarkLong.Trim();
        }

        #endregion

        #region GetAnnotationRectangle

        /// <summary>
        /// Maps the remark's first corner from drawing coordinates to the PDF page size and returns
        /// a small rectangle there for the annotation.
        /// </summary>
        public System.Drawing.RectangleF GetAnnotationRectangle(PdfPageBase page, double originalWidth, double originalHeight, float padding = 2)
        {
            // Needs the two corner points; without them it throws instead of returning a
            // rectangle.
            if (points == null || points.Count < 2)
                throw new ArgumentException("points darf nicht leer sein.");

            // PDF Seitenmaße
            float pdfWidth = page.ActualSize.Width;  // in Points
            // Page size divided by drawing size gives a separate factor per axis; originalWidth
            // and originalHeight must be non-zero.
            float pdfHeight = page.ActualSize.Height; // in Points

            // Skalierungsfaktoren
            double scaleX = pdfWidth / originalWidth;
            double scaleY = pdfHeight / originalHeight;

            // Punkte skalieren
            float x1 = (float)(points[0].X * scaleX);
            // Example: page width 595 and originalWidth 1190 give scaleX 0.5, so x values 100 and
            // 300 become 50 and 150.
            float y1 = (float)(points[0].Y * scaleY);
            float x2 = (float)(points[1].X * scaleX);
            float y2 = (float)(points[1].Y * scaleY);

            // Min and Max normalize the corners; y is scaled but not flipped, so the smaller
            // scaled y is the one named bottom.
            float left = Math.Min(x1, x2);
            float right = Math.Max(x1, x2);
            float bottom = Math.Min(y1, y2);
            float top = Math.Max(y1, y2);

            // Padding
            float pdfPadding100 = +12 * (float)scaleX;
            // The rectangle's size is 12 drawing units scaled to the page: with scaleX 0.5 it is 6
            // wide.
            float pdfPadding100Y = +12 * (float)scaleY;
            // When the scaled size drops below 1, as with scale 0.05 giving 0.6, a size of 10 is
            // used instead.
            if (pdfPadding100 < 1) { pdfPadding100 = 10; }
            if (pdfPadding100Y < 1) { pdfPadding100Y = 10; }

            // The rectangle starts 5 units left of and 5 units below the smaller corner; with left
            // 50 and bottom 20 it begins at (45,15).
            return new System.Drawing.RectangleF(left - 5, bottom - 5, pdfPadding100, pdfPadding100Y);
        }

        #endregion

        #region GetPath

        /// <summary>
        /// GetPath, GetMouse and GetHost all return the same rectangle path from the first two
        /// points and need at least two points.
        /// </summary>
        public Path GetPath()
        {
            return ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }

        #endregion

        #region GetMouse

        public Path GetMouse()
        {
            return ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }

        #endregion

        #region GetHost

        public Path GetHost()
        {
            return ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }

        #endregion

        #region GetBounds

        /// <summary>
        /// Takes the extreme coordinates over every point; LINQ Min and Max throw on an empty list,
        /// so at least one point is required.
        /// </summary>
        public Rect GetBounds()
        {
            double minX = points.Min(p => p.X);
            double minY = points.Min(p => p.Y);
            double maxX = points.Max(p => p.X);
            double maxY = points.Max(p => p.Y);
            return new Rect(new Point(minX, minY), new Point(maxX, maxY));
        }

        #endregion

        #region GetXml

        /// <summary>
        /// GetXml and GetXmlShort both start from GetSql, so they hold the same values.
        /// </summary>
        public XElement GetXml()
        {
            return GetSql().GetXElement();
        }

        public XElement GetXmlShort()
        {
            return XmlDrawingSerializerHelper.GetShortXElement(this.GetSql());
        }

        /// <summary>
        /// Maps each field to a SqlElement column; the column assignments must match
        /// InitializeFromSql so a saved remark reads back the same. Booleans are written as "1" or
        /// "", and an empty Gid as "". Designer must be set, as Pid is read from it.
        /// </summary>
        public SqlElement GetSql()
        {
            return new SqlElement
            {
                Type = Type,
                Pid = this.Designer.Pid,
                Uid = "",
                Gid = Gid == System.Guid.Empty ? "" : Gid.ToString(),
                Name = name,
                Points = PointSerializer.Serialize(points),
                Sequence = sequence,
                X01 = locked == true ? "1" : "",
                X10 = remarkSort,
                X11 = remarkCreator,
                X12 = remarkRevision,
                X13 = RemarkSerializer.StateSerialize(remarkState),
                X14 = remarkShort,
                X15 = remarkLong,
                X16 = RemarkSerializer.DisplaySerialize(remarkDisplay),
                X17 = remarkPrint == true ? "1" : "",
                X18 = FontSerializer.TextWrappingSerialize(remarkWrapping)
            };
        }

        #endregion

        #region Host

        /// <summary>
        /// Creates the host only once; repeated calls keep the existing one.
        /// </summary>
        public void Host_Add()
        {
            if (this.Host == null)
            {
                this.Host = new Host(this.Designer, this, true, HostMode.Fill);
            }
        }

        /// <summary>
        /// Calls Remove on the host before dropping the reference, so a later Host_Add creates a
        /// fresh one.
        /// </summary>
        public void Host_Remove()
        {
            if (Host != null)
            {
                Host.Remove();
                Host = null;
            }
        }

        /// <summary>
        /// Does nothing when no host exists.
        /// </summary>
        public void Host_Update()
        {
            Host?.Update();
        }

        public void Host_SingleClick()
        {

        }

        /// <summary>
        /// Opens the edit dialog on copies of the long and short texts and writes the results back
        /// after the modal dialog closes.
        /// </summary>
        public void Host_DoubleClick()
        {
            ShareWindow shareWindow = new ShareWindow();
            shareWindow.Share1 = remarkLong;
            shareWindow.Share2 = remarkShort;
            // The share object is passed by reference; the texts are read from it after ShowDialog
            // returns, as Share1 for the long text and Share2 for the short text.
            RemarkEdit remarkEdit = new RemarkEdit(ref shareWindow, HorizontalAlignment.Center, VerticalAlignment.Center);
            remarkEdit.ShowDialog();

            // Assigning through the public properties raises change notifications, and with them a
            // Designer host update for each text.
            RemarkLong = shareWindow.Share1;
            RemarkShort = shareWindow.Share2;
        }

        #endregion

        #region MovePoints

        /// <summary>
        /// Creates one handle per point, in point order, so handle i always corresponds to point i;
        /// repeated calls while handles exist do nothing.
        /// </summary>
        public void MovePoints_Add()
        {
            if (MovePoints == null)
            {
                MovePoints = new List<MovePoint>();
                for (int i = 0; i < this.Points.Count; i++)
                {
                    MovePoint movePoint = new MovePoint(this.Designer, this, Coloring, true, this.Points[i], true);
                    MovePoints.Add(movePoint);
                    movePoint.MovePoint_Add();
                    // The handler is attached after MovePoint_Add so each handle is added before
                    // its changes are tracked.
                    movePoint.PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Detaches the handler before removing each handle so no later change from a removed
        /// handle reaches MovePoints_Changed.
        /// </summary>
        public void MovePoints_Remove()
        {
            if (MovePoints != null)
            {
                foreach (MovePoint movePoint in MovePoints)
                {
                    movePoint.PropertyChanged -= MovePoints_Changed;
                    movePoint.MovePoint_Remove();
                }
                MovePoints = null;
            }
        }

        /// <summary>
        /// Pushes the current point positions into the handles by index; it requires Points to have
        /// at least as many entries as MovePoints.
        /// </summary>
        public void MovePoints_Update()
        {
            if (MovePoints != null)
            {
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    // The handler is detached while Position is set, so any change notification
                    // from the assignment does not reenter MovePoints_Changed and copy positions
                    // back.
                    MovePoints[i].PropertyChanged -= MovePoints_Changed;
                    MovePoints[i].Position = Points[i];
                    MovePoints[i].PropertyChanged += MovePoints_Changed;
                }
            }
        }

        /// <summary>
        /// Runs when a handle reports a changed Position; other property names are ignored.
        /// </summary>
        private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Position")
            {
                // Copies every handle position back into the point at the same index, not just the
                // handle that moved.
                for (int i = 0; i < MovePoints.Count; i++)
                {
                    Points[i] = MovePoints[i].Position;
                }
                // After the points change, the host is refreshed, size-change notifications are
                // raised, and the Designer updates this element's host and the selection points.
                Host_Update();
                OnPropertyChanged("HeightSize");
                OnPropertyChanged("WidthSize");
                this.Designer?.Host_Single_Update(this);
                this.Designer?.Selection_Points_Update();
            }
        }

        #endregion

        #region Remove

        public void Remove()
        {
        }

        #endregion

        #region <<Basic>>

        /// <summary>
        /// Uid is assigned a fresh Guid by both constructors and is not read from or written to
        /// storage.
        /// </summary>
        [ReadOnly(true)]
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }

        [ReadOnly(true)]
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }

        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public xType Type { get; set; }

        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }

        /// <summary>
        /// The private backing members below hold the state; the public properties add change
        /// notifications around them.
        /// </summary>
        private string name { get; set; }

        private bool selected { get; set; }

        private bool locked { get; set; }

        private int sequence { get; set; }

        /// <summary>
        /// Holds the two corner points used by the drawing, bounds, PDF and host methods. Default
        /// corners are (0,25) and (0,50).
        /// </summary>
        private System.Collections.Generic.List<System.Windows.Point> points { get; set; }


        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public string Name
        {
            get { return name; }
            set { name = value; OnPropertyChanged("Name"); }
        }

        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public bool Selected
        {
            get { return selected; }
            set { selected = value; OnPropertyChanged("Selected"); }
        }

        /// <summary>
        /// The only basic property shown in the property grid; saved as "1" when true.
        /// </summary>
        [System.ComponentModel.Category("Basic")]
        public bool Locked
        {
            get { return locked; }
            set { locked = value; OnPropertyChanged("Locked"); }
        }


        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public int Sequence
        {
            get { return sequence; }
            set { sequence = value; OnPropertyChanged("Sequence"); }
        }

        /// <summary>
        /// Setting this replaces the list and notifies, but does not rebuild existing move-point
        /// handles.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public System.Collections.Generic.List<System.Windows.Point> Points
        {
            get { return points; }
            set { points = value; OnPropertyChanged("Points"); }
        }

        /// <summary>
        /// Sets every field to a known value before either constructor applies its own data; the
        /// Designer field is not touched here.
        /// </summary>
        private void InitializeDefaults()
        {
            Uid = System.Guid.NewGuid();
            Gid = System.Guid.Empty;
            Type = xType.xRemark;
            name = "";
            selected = false;
            locked = false;
            sequence = 0;
            // The default points are replaced by both constructors, either with stored points or
            // with p1 and p2.
            points = new System.Collections.Generic.List<System.Windows.Point>();
            points.Add(new Point(0, 25));
            points.Add(new Point(0, 50));

            // Empty strings rather than null, so GetVisual and the trimming in GetAnnotationText
            // start from defined text.
            remarkSort = "";
            remarkCreator = "";
            remarkRevision = "";
            remarkState = RemarkState.None;
            remarkShort = "";
            remarkLong = "";
            remarkDisplay = RemarkDisplay.Short;
            remarkPrint = true;
            remarkWrapping = TextWrapping.Wrap;
        }

        /// <summary>
        /// Loads from stored columns; the column names match those written by GetSql.
        /// </summary>
        private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            Uid = System.Guid.NewGuid();
            // An empty Gid string means no group; any other value must parse as a Guid.
            Gid = sql.Gid == "" ? System.Guid.Empty : new System.Guid(sql.Gid);
            Type = xType.xRemark;
            name = sql.Name;
            // Only the exact string "1" counts as true; the same rule applies to X17 for printing.
            locked = sql.X01 == "1" ? true : false;
            sequence = sql.Sequence;
            points = PointSerializer.Deserialize(sql.Points);
            // Shifts every stored point by the offset: (10,20) with offsets 5 and -3 becomes
            // (15,17).
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }

            remarkSort = sql.X10;
            remarkCreator = sql.X11;
            remarkRevision = sql.X12;
            // State, display and wrapping go through the same serializers GetSql uses, so they
            // read back the values written.
            remarkState = RemarkSerializer.StateDeserialize(sql.X13);
            remarkShort = sql.X14;
            remarkLong = sql.X15;
            remarkDisplay = RemarkSerializer.DisplayDeserialize(sql.X16);
            remarkPrint = sql.X17 == "1" ? true : false;
            remarkWrapping = FontSerializer.TextWrappingDeserialize(sql.X18);
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged, then asks the Designer, if set, to update this element's host.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            // Selection changes skip the Designer update; every other property name, including
            // HeightSize and WidthSize, triggers it.
            if (name != "Selected")
            {
                this.Designer?.Host_Single_Update(this);
            }
        }

        #endregion

        #region Basic

        /// <summary>
        /// Remark fields stored in columns X10 to X18 by GetSql; each public property below raises
        /// a change notification on set.
        /// </summary>
        private string remarkSort { get; set; }

        [Category("Remark")]
        [Description("Label")]
        public string RemarkSort
        {
            get { return remarkSort; }
            set { remarkSort = value; OnPropertyChanged("RemarkSort"); }
        }

        private string remarkCreator { get; set; }

        [Category("Remark")]
        [Description("Label")]
        public string RemarkCreator
        {
            get { return remarkCreator; }
            set { remarkCreator = value; OnPropertyChanged("RemarkCreator"); }
        }

        private string remarkRevision { get; set; }

        [Category("Remark")]
        [Description("Label")]
        public string RemarkRevision
        {
            get { return remarkRevision; }
            set { remarkRevision = value; OnPropertyChanged("RemarkRevision"); }
        }

        /// <summary>
        /// Chooses the colors and icon in GetVisual and the color in GetAnnotationColor; None uses
        /// gray.
        /// </summary>
        private RemarkState remarkState { get; set; }

        [Category("Remark")]
        [Description("Label")]
        public RemarkState RemarkState
        {
            get { return remarkState; }
            set { remarkState = value; OnPropertyChanged("RemarkState"); }
        }

        private string remarkShort { get; set; }

        [Category("Remark")]
        [Description("Label")]
        public string RemarkShort
        {
            get { return remarkShort; }
            set { remarkShort = value; OnPropertyChanged("RemarkShort"); }
        }

        private string remarkLong { get; set; }

        [Category("Remark")]
        [Description("Label")]
        public string RemarkLong
        {
            get { return remarkLong; }
            set { remarkLong = value; OnPropertyChanged("RemarkLong"); }
        }

        /// <summary>
        /// Decides which texts GetVisual shows; defaults to Short, and None shows no text.
        /// </summary>
        private RemarkDisplay remarkDisplay { get; set; }

        [Category("Remark")]
        [Description("Label")]
        public RemarkDisplay RemarkDisplay
        {
            get { return remarkDisplay; }
            set { remarkDisplay = value; OnPropertyChanged("RemarkDisplay"); }
        }

        /// <summary>
        /// Applied to the text block in GetVisual; defaults to Wrap.
        /// </summary>
        private TextWrapping remarkWrapping { get; set; }

        [Category("Remark")]
        [Description("Label")]
        public TextWrapping RemarkWrapping
        {
            get { return remarkWrapping; }
            set { remarkWrapping = value; OnPropertyChanged("RemarkWrapping"); }
        }

        /// <summary>
        /// Defaults to true and is saved as "1" when true.
        /// </summary>
        private bool remarkPrint { get; set; }

        [Category("Remark")]
        [Description("Label")]
        public bool RemarkPrint
        {
            get { return remarkPrint; }
            set { remarkPrint = value; OnPropertyChanged("RemarkPrint"); }
        }

        #endregion
    }
}
