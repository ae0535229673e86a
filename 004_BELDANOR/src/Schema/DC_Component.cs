using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using BELDANOR.Propertygird;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Component (sensor, actuator, device) of a page: its symbol in the box of its points, with
    /// key, counter, function and place in Properties (labels inside the symbol read them), and
    /// its position in PositionValues (shown with Alt in the property grid).
    /// </summary>
    public class DC_Component : DC_Base<DC_Component_Properties>
    {
        protected override string XName => "Component";

        public DC_Position_Values PositionValues { get; set; } = new DC_Position_Values();

        public DC_Component(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
            Update_PositionValues();
            PositionValues.PropertyChanged += OnPositionValuesChanged;
        }

        protected override void Load_Inner()
        {
            Load_Symbol(this);
        }

        private void Update_PositionValues()
        {
            if (Points.Count == 0) return;
            PositionValues.Position_X = Points.Min(x => x.PositionPoint.X);
            PositionValues.Position_Y = Points.Min(x => x.PositionPoint.Y);
        }

        /// <summary>
        /// A new X or Y moves all points of the component by the difference.
        /// </summary>
        private void OnPositionValuesChanged(object sender, PropertyChangedEventArgs e)
        {
            if (Points.Count == 0) return;
            double dx = PositionValues.Position_X - Points.Min(x => x.PositionPoint.X);
            double dy = PositionValues.Position_Y - Points.Min(x => x.PositionPoint.Y);
            if (dx == 0 && dy == 0) return;
            foreach (DC_Point point in Points)
            {
                point.PositionPoint = new Point(point.PositionPoint.X + dx, point.PositionPoint.Y + dy);
            }
        }
    }

    /// <summary>
    /// Position of a component on the page (its upper left corner).
    /// </summary>
    public class DC_Position_Values : INotifyPropertyChanged
    {
        private double position_X;
        [DisplayName("X"), PropertyGridOptions(SortOrder = 1)]
        public double Position_X
        {
            get { return position_X; }
            set
            {
                if (position_X != value)
                {
                    position_X = value;
                    OnPropertyChanged("Position_X");
                }
            }
        }

        private double position_Y;
        [DisplayName("Y"), PropertyGridOptions(SortOrder = 2)]
        public double Position_Y
        {
            get { return position_Y; }
            set
            {
                if (position_Y != value)
                {
                    position_Y = value;
                    OnPropertyChanged("Position_Y");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
