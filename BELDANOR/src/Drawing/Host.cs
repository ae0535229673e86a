using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using BELDANOR.Enums;

namespace BELDANOR.Drawing
{
    /// <summary>
    /// The selection mark of one element on the designer: the element's GetHost() outline, drawn on
    /// the designer's host layer as a border or as a light fill in the element's Coloring. With
    /// mouse set, the mark takes the clicks for its element: a single click reaches
    /// Host_SingleClick, a double click Host_DoubleClick (where elements open their editors).
    /// </summary>
    public class Host
    {
        private readonly Designer designer;
        private readonly IElement element;
        private readonly bool mouse;
        private readonly HostMode mode;
        private Path path;

        public Host(Designer designer, IElement element, bool mouse, HostMode mode)
        {
            this.designer = designer;
            this.element = element;
            this.mouse = mouse;
            this.mode = mode;
            Update();
        }

        /// <summary>
        /// Rebuilds the mark from the element's current outline; the mark keeps its place on the
        /// host layer.
        /// </summary>
        public void Update()
        {
            if (designer == null || designer.Mode == DesignerMode.Print) return;

            Path host = element.GetHost();
            if (host == null) return;

            Brush coloring = element.Coloring ?? Brushes.Red;
            host.Stroke = coloring;
            host.StrokeThickness = 1;
            host.StrokeDashArray = new DoubleCollection { 2, 2 };
            if (mode == HostMode.Fill)
            {
                Brush fill = coloring.Clone();
                fill.Opacity = 0.15;
                host.Fill = fill;
            }
            else
            {
                // A transparent fill still takes the clicks inside the border.
                host.Fill = mouse ? Brushes.Transparent : null;
            }
            host.IsHitTestVisible = mouse;
            host.Cursor = mouse ? Cursors.SizeAll : null;
            if (mouse) host.MouseLeftButtonDown += Host_MouseLeftButtonDown;

            int index = path != null ? designer.CanvasHost.Children.IndexOf(path) : -1;
            if (index >= 0)
            {
                designer.CanvasHost.Children.RemoveAt(index);
                designer.CanvasHost.Children.Insert(index, host);
            }
            else
            {
                designer.CanvasHost.Children.Add(host);
            }
            if (path != null) path.MouseLeftButtonDown -= Host_MouseLeftButtonDown;
            path = host;
        }

        public void Remove()
        {
            if (path != null)
            {
                path.MouseLeftButtonDown -= Host_MouseLeftButtonDown;
                designer.CanvasHost.Children.Remove(path);
                path = null;
            }
        }

        private void Host_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                element.Host_DoubleClick();
                e.Handled = true;
                return;
            }
            element.Host_SingleClick();
            // A press on the mark starts moving the selection.
            designer.Selection_Move_Start(e.GetPosition(designer.CanvasBoard));
            e.Handled = true;
        }
    }
}
