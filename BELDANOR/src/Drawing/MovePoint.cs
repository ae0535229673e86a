using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Drawing
{
    /// <summary>
    /// A drag handle on one point of a selected element. Dragging it sets Position, which raises
    /// PropertyChanged("Position"); the element copies the handles back into its Points. A handle
    /// made with movable false only shows the point. With snap set, the position is rounded to the
    /// page's snap grid.
    /// </summary>
    public class MovePoint : INotifyPropertyChanged
    {
        private const double Size = 7;

        private readonly Designer designer;
        private readonly IElement element;
        private readonly bool movable;
        private readonly bool snap;
        private readonly Rectangle handle;
        private bool dragging;
        private Point position;

        public MovePoint(Designer designer, IElement element, Brush coloring, bool movable, Point position, bool snap)
        {
            this.designer = designer;
            this.element = element;
            this.movable = movable;
            this.snap = snap;
            this.position = position;

            handle = new Rectangle
            {
                Width = Size,
                Height = Size,
                Stroke = coloring ?? Brushes.Red,
                StrokeThickness = 1,
                Fill = movable ? Brushes.White : Brushes.LightGray,
                Cursor = movable ? Cursors.Cross : Cursors.Arrow,
            };
            handle.MouseLeftButtonDown += Handle_MouseLeftButtonDown;
            handle.MouseMove += Handle_MouseMove;
            handle.MouseLeftButtonUp += Handle_MouseLeftButtonUp;
            Place();
        }

        public Point Position
        {
            get => position;
            set
            {
                position = value;
                Place();
                OnPropertyChanged("Position");
            }
        }

        public void MovePoint_Add()
        {
            if (designer == null || designer.Mode == DesignerMode.Print) return;
            if (!designer.CanvasHost.Children.Contains(handle)) designer.CanvasHost.Children.Add(handle);
        }

        public void MovePoint_Remove()
        {
            designer?.CanvasHost.Children.Remove(handle);
        }

        private void Place()
        {
            Canvas.SetLeft(handle, position.X - Size / 2);
            Canvas.SetTop(handle, position.Y - Size / 2);
        }

        private void Handle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!movable || element.Locked) return;
            // The element's points before the drag are kept, so one drag is one undo step.
            designer.TrashService.NewIndex();
            designer.TrashService.Add(element.Uid, element.GetType(), TashFunction.MovePoint, "Points", Helper.PointSerializer.Serialize(element.Points), typeof(string));
            dragging = true;
            handle.CaptureMouse();
            e.Handled = true;
        }

        private void Handle_MouseMove(object sender, MouseEventArgs e)
        {
            if (!dragging) return;
            Point p = e.GetPosition(designer.CanvasBoard);
            if (snap) p = designer.Snap(p);
            if (p != position) Position = p;
            e.Handled = true;
        }

        private void Handle_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!dragging) return;
            dragging = false;
            handle.ReleaseMouseCapture();
            e.Handled = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
