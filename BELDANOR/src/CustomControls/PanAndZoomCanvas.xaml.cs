/*
 * Provides a canvas where the right mouse button pans, the wheel zooms around the pointer, and the
 * left button drags direct children by their Canvas.Left and Canvas.Top. Pan and zoom both edit
 * one shared MatrixTransform and assign it as each child's RenderTransform, so all children move
 * together. Zoom also scales each child's Left and Top. Mouse down records either the pan anchor
 * or the drag offset, mouse move applies it, and mouse up ends the drag.
 */
using System;
using System.Linq;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using MahApps;

namespace BELDANOR.CustomControls
{
    /// <summary>
    /// PanAndZoomCanvas.xaml 的交互逻辑
    /// </summary>
    public partial class PanAndZoomCanvas : Canvas
    {
        public PanAndZoomCanvas()
        {
            InitializeComponent();
            this.MouseDown += new System.Windows.Input.MouseButtonEventHandler(PanAndZoomCanvas_MouseDown);
            this.MouseUp += new System.Windows.Input.MouseButtonEventHandler(PanAndZoomCanvas_MouseUp);
            this.MouseMove += new System.Windows.Input.MouseEventHandler(PanAndZoomCanvas_MouseMove);
            this.MouseWheel += new System.Windows.Input.MouseWheelEventHandler(PanAndZoomCanvas_MouseWheel);
            // Field initializers run before this body, so assigning the default through the
            // property turns it into the Background brush.
            this.BackgroundColor = _backgroundColor;
        }

        /// <summary>
        /// This one instance is shared by every child, so changing its Matrix moves all children at
        /// once.
        /// </summary>
        private readonly MatrixTransform _transform = new MatrixTransform();
        /// <summary>
        /// The scale applied per wheel notch. With the default 1.1, wheel-up enlarges by 10% and
        /// wheel-down scales by 1/1.1, about 0.909.
        /// </summary>
        public float Zoomfactor { get; set; } = 1.1f;
        private Point _initialMousePosition;
        private bool _dragging;
        private UIElement _selectedElement;
        /// <summary>
        /// The offset from the pointer to the grabbed child's top-left corner, kept constant during
        /// a drag.
        /// </summary>
        private Vector _draggingDelta;
        private Color _lineColor = Color.FromArgb(255, 102, 102, 102);
        private Color _backgroundColor = Color.FromArgb(255, 51, 51, 51);


        /// <summary>
        /// 画布背景线条颜色
        /// </summary>
        public Color LineColor
        {
            get { return _lineColor; }
            set
            {
                _lineColor = value;
            }
        }

        /// <summary>
        /// 画布背景颜色
        /// </summary>
        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                _backgroundColor = value;
                this.Background = new SolidColorBrush(_backgroundColor);
            }
        }

        private void PanAndZoomCanvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Right)
            {
                // Stored in untransformed content coordinates by way of the inverse, so that later
                // pointer positions can be compared in the same space.
                this._initialMousePosition = this._transform.Inverse.Transform(e.GetPosition(this));
            }
            if (e.ChangedButton == MouseButton.Left)
            {
                // Only direct children can be dragged. When the click lands elsewhere, _dragging
                // still becomes true but nothing is selected.
                if (this.Children.Contains(e.Source as UIElement))
                {
                    this._selectedElement = (UIElement)e.Source;
                    Point mousePos = Mouse.GetPosition(this);
                    double left = Canvas.GetLeft(this._selectedElement);
                    double top = Canvas.GetTop(this._selectedElement);
                    Point elementPos = new Point(left, top);
                    // For example, a child at (50,40) clicked at (60,45) gives (-10,-5). Moving
                    // the pointer to (100,80) then places the child at (90,75).
                    this._draggingDelta = elementPos - mousePos;
                }
                this._dragging = true;
            }
        }

        private void PanAndZoomCanvas_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only the left-button drag needs resetting, because the pan anchor is only read while
            // the right button is held.
            this._dragging = false;
            this._selectedElement = null;
        }

        private void PanAndZoomCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.RightButton == MouseButtonState.Pressed)
            {
                // Prepending a translation by delta makes the inverse map the current pointer back
                // to _initialMousePosition. The grabbed content point stays under the cursor, and
                // the anchor never needs updating.
                Vector delta = this._transform.Inverse.Transform(e.GetPosition(this)) - this._initialMousePosition;
                TranslateTransform translateTransform = new TranslateTransform(delta.X, delta.Y);
                this._transform.Matrix = translateTransform.Value * this._transform.Matrix;
                foreach (var i in this.Children)
                {
                    UIElement element = (UIElement)i;
                    element.RenderTransform = this._transform;
                }
            }
            if (this._dragging && e.LeftButton == MouseButtonState.Pressed)
            {
                // These are untransformed canvas coordinates, the same space used for the drag
                // offset at mouse down.
                double Left = Mouse.GetPosition(this).X;
                double Top = Mouse.GetPosition(this).Y;
                if (this._selectedElement != null)
                {
                    Canvas.SetLeft(this._selectedElement, Left + this._draggingDelta.X);
                    Canvas.SetTop(this._selectedElement, Top + this._draggingDelta.Y);
                }
            }
        }

        private void PanAndZoomCanvas_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            float zoomFactor = this.Zoomfactor;
            if (e.Delta < 0)
            {
                // Scrolling down uses the reciprocal, so one notch down undoes one notch up.
                zoomFactor = 1 / zoomFactor;
            }
            Point mousePos = e.GetPosition(this);
            Matrix matrix = this._transform.Matrix;
            // ScaleAt keeps the point under the pointer fixed while everything else scales around
            // it.
            matrix.ScaleAt(zoomFactor, zoomFactor, mousePos.X, mousePos.Y);
            this._transform.Matrix = matrix;
            foreach (UIElement element in this.Children)
            {
                double left = Canvas.GetLeft(element);
                double top = Canvas.GetTop(element);
                // For example, a Left of 100 becomes 110 after one wheel-up. Unset positions are
                // NaN and stay NaN.
                double newLeft = left * zoomFactor;
                double newTop = top * zoomFactor;
                Canvas.SetLeft(element, newLeft);
                Canvas.SetTop(element, newTop);
                element.RenderTransform = this._transform;
            }
        }

    }
}
