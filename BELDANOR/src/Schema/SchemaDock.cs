using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BELDANOR.Schema
{
    /// <summary>
    /// The dock that shows the SchemaCanvas (Designer_Canvas) in a scroll view. Dragging on an
    /// empty spot of the canvas draws a rubberband; while it is drawn IsRubberbandSelection is
    /// true (MainWindow then holds back the property grid) and on release every element inside
    /// the band is selected.
    /// </summary>
    public class SchemaDock : UserControl, INotifyPropertyChanged
    {
        public SchemaCanvas Designer_Canvas { get; } = new SchemaCanvas();

        private ScrollViewer _ScrollViewer = new ScrollViewer();
        private Rectangle _Rubberband = new Rectangle
        {
            Stroke = Brushes.SteelBlue,
            StrokeThickness = 0.5,
            Fill = new SolidColorBrush(Color.FromArgb(0x30, 0x46, 0x82, 0xB4)),
            IsHitTestVisible = false
        };
        private Point? _RubberbandStart;

        private bool isRubberbandSelection;
        public bool IsRubberbandSelection
        {
            get { return isRubberbandSelection; }
            set
            {
                if (isRubberbandSelection != value)
                {
                    isRubberbandSelection = value;
                    OnPropertyChanged("IsRubberbandSelection");
                }
            }
        }

        public SchemaDock()
        {
            _ScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            _ScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            _ScrollViewer.Content = Designer_Canvas;
            Content = _ScrollViewer;

            Designer_Canvas.MouseLeftButtonDown += Canvas_MouseLeftButtonDown;
            Designer_Canvas.MouseMove += Canvas_MouseMove;
            Designer_Canvas.MouseLeftButtonUp += Canvas_MouseLeftButtonUp;
        }

        /// <summary>
        /// Only a press on the canvas or the page (not on an element) starts a rubberband.
        /// </summary>
        private void Canvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            for (DependencyObject hit = e.OriginalSource as DependencyObject; hit != null && hit != Designer_Canvas; hit = hit is Visual ? VisualTreeHelper.GetParent(hit) : LogicalTreeHelper.GetParent(hit))
            {
                if (hit is ISelect && !(hit is DC_Page)) return;
            }
            Designer_Canvas.Focus();
            if (Keyboard.Modifiers == ModifierKeys.None)
            {
                Designer_Canvas.SelectionService.ClearSelection();
            }
            _RubberbandStart = e.GetPosition(Designer_Canvas);
            IsRubberbandSelection = true;
            Canvas.SetLeft(_Rubberband, _RubberbandStart.Value.X);
            Canvas.SetTop(_Rubberband, _RubberbandStart.Value.Y);
            _Rubberband.Width = 0;
            _Rubberband.Height = 0;
            Panel.SetZIndex(_Rubberband, int.MaxValue);
            Designer_Canvas.Children.Add(_Rubberband);
            Designer_Canvas.CaptureMouse();
            e.Handled = true;
        }

        private void Canvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (_RubberbandStart == null) return;
            Rect band = new Rect(_RubberbandStart.Value, e.GetPosition(Designer_Canvas));
            Canvas.SetLeft(_Rubberband, band.X);
            Canvas.SetTop(_Rubberband, band.Y);
            _Rubberband.Width = band.Width;
            _Rubberband.Height = band.Height;
        }

        private void Canvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_RubberbandStart == null) return;
            Rect band = new Rect(_RubberbandStart.Value, e.GetPosition(Designer_Canvas));
            _RubberbandStart = null;
            Designer_Canvas.Children.Remove(_Rubberband);
            Designer_Canvas.ReleaseMouseCapture();

            foreach (IDrawingElement element in Designer_Canvas.Children.OfType<IDrawingElement>().ToList())
            {
                if (element.Points.Count == 0 || element is ILock locked && locked.IsLocked) continue;
                if (element.Points.All(x => band.Contains(x.PositionPoint)) && element is ISelect select)
                {
                    Designer_Canvas.SelectionService.AddToSelection(select);
                }
            }
            IsRubberbandSelection = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
