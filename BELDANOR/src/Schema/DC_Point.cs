using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Handle of one geometry point on the SchemaCanvas. It shows while its element is selected
    /// (or the mouse is over it) and, when movable, drags its point with the canvas snap.
    /// Elements read and write PositionPoint; positionPoint is the raw value without notification.
    /// </summary>
    public class DC_Point : Grid, INotifyPropertyChanged
    {
        private const double HandleSize = 6;
        private SchemaCanvas _Canvas;
        private Rectangle _Handle = new Rectangle();
        private bool _IsMovable;
        private bool _IsDragging;

        internal Point positionPoint;
        public Point PositionPoint
        {
            get { return positionPoint; }
            set
            {
                if (positionPoint != value)
                {
                    positionPoint = value;
                    Canvas.SetLeft(this, positionPoint.X - HandleSize / 2);
                    Canvas.SetTop(this, positionPoint.Y - HandleSize / 2);
                    OnPropertyChanged("PositionPoint");
                }
            }
        }

        private bool isSelected;
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        private bool isMouseOverPath;
        public bool IsMouseOverPath
        {
            get { return isMouseOverPath; }
            set
            {
                if (isMouseOverPath != value)
                {
                    isMouseOverPath = value;
                    OnPropertyChanged("IsMouseOverPath");
                }
            }
        }

        private bool isLocked;
        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                if (isLocked != value)
                {
                    isLocked = value;
                    OnPropertyChanged("IsLocked");
                }
            }
        }

        /// <param name="_Canvas">canvas whose snap the handle follows</param>
        /// <param name="_Point">position of the point</param>
        /// <param name="_Brush">fill of the handle</param>
        /// <param name="_IsMovable">the handle can be dragged</param>
        /// <param name="_IsVisible">the handle shows even when its element is not selected</param>
        public DC_Point(SchemaCanvas _Canvas, Point _Point, Brush _Brush, bool _IsMovable, bool _IsVisible)
        {
            this._Canvas = _Canvas;
            this._IsMovable = _IsMovable;
            _Handle.Width = HandleSize;
            _Handle.Height = HandleSize;
            _Handle.Fill = _Brush;
            _Handle.Stroke = Brushes.Black;
            _Handle.StrokeThickness = 0.5;
            Children.Add(_Handle);
            Visibility = _IsVisible ? Visibility.Visible : Visibility.Hidden;
            positionPoint = new Point(double.NaN, double.NaN);
            PositionPoint = _Point;

            MouseLeftButtonDown += Handle_MouseDown;
            MouseMove += Handle_MouseMove;
            MouseLeftButtonUp += Handle_MouseUp;
        }

        private void Update_Visibility()
        {
            Visibility = (IsSelected || IsMouseOverPath) && !IsLocked ? Visibility.Visible : Visibility.Hidden;
        }

        private void Handle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!_IsMovable || IsLocked) return;
            _IsDragging = CaptureMouse();
            e.Handled = true;
        }

        private void Handle_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_IsDragging || _Canvas == null) return;
            Point p = e.GetPosition(_Canvas);
            PositionPoint = _Canvas.Snap(p);
        }

        private void Handle_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (!_IsDragging) return;
            _IsDragging = false;
            ReleaseMouseCapture();
            e.Handled = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            if (name == "IsSelected" || name == "IsMouseOverPath" || name == "IsLocked")
            {
                Update_Visibility();
            }
        }
    }
}
