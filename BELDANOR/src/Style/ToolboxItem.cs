/*
 * A toolbox tile holds an image, a path and tooltip text as dependency properties, and starts a
 * copy drag-and-drop that carries the tile itself. The preview press handler records where the
 * press began. The move handler compares the pointer's position with that point and clears it
 * before starting the drag, so one press yields at most one drag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Style
{
    public class ToolboxItem : ContentControl
    {
        public static DependencyProperty IMGProp = DependencyProperty.Register("IMG", typeof(string), typeof(ToolboxItem));

        public string IMG
        {
            get { return (string)GetValue(IMGProp); }
            set { SetValue(IMGProp, value); }
        }

        public static DependencyProperty ImgSourceProp = DependencyProperty.Register("ImgSource", typeof(System.Windows.Media.ImageSource), typeof(ToolboxItem));

        public System.Windows.Media.ImageSource ImgSource
        {
            get { return (System.Windows.Media.ImageSource)GetValue(ImgSourceProp); }
            set { SetValue(ImgSourceProp, value); }
        }


        public static DependencyProperty PfadXmlProp = DependencyProperty.Register("PfadXml", typeof(string), typeof(ToolboxItem));

        public string PfadXml
        {
            get { return (string)GetValue(PfadXmlProp); }
            set { SetValue(PfadXmlProp, value); }
        }

        /// <summary>
        /// Registered under the name "ToolTipText", matching the wrapper rather than the field, so
        /// XAML and bindings must use "ToolTipText".
        /// </summary>
        public static DependencyProperty ToolTipProp = DependencyProperty.Register("ToolTipText", typeof(string), typeof(ToolboxItem));

        public string ToolTipText
        {
            get { return (string)GetValue(ToolTipProp); }
            set { SetValue(ToolTipProp, value); }
        }
        static ToolboxItem()
        {
            // Without this override, the control would look up its template under ContentControl's
            // style key instead of the style defined for ToolboxItem.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToolboxItem),
                     new FrameworkPropertyMetadata(typeof(ToolboxItem)));
        }

        /// <summary>
        /// Null means no press is kept (none yet, or its drag has started).
        /// </summary>
        private Point? dragStartPoint = null; // Variable to store the starting point of the drag action

        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // The preview event records the press even when the tile's content handles the button
            // itself.
            base.OnPreviewMouseLeftButtonDown(e);
            dragStartPoint = e.GetPosition(this);
        }

        /// <summary>
        /// A move past the system drag distance with the button held starts a drag carrying the
        /// tile; the SchemaCanvas drop reads its PfadXml.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // A move with the button up discards a stale press, so hovering afterwards never
            // starts a drag.
            if (e.LeftButton != MouseButtonState.Pressed) dragStartPoint = null;
            if (dragStartPoint == null) return;
            Vector moved = e.GetPosition(this) - dragStartPoint.Value;
            // If both system distances are 4, a move of (3, -4) returns here, while (5, 0) starts
            // a drag.
            if (Math.Abs(moved.X) <= SystemParameters.MinimumHorizontalDragDistance && Math.Abs(moved.Y) <= SystemParameters.MinimumVerticalDragDistance) return;
            // DoDragDrop runs until the drop ends, so the point is cleared first to keep moves
            // during that time from starting a second drag.
            dragStartPoint = null;
            System.Windows.DragDrop.DoDragDrop(this, this, DragDropEffects.Copy);
        }
    }

}
