using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using BELDANOR.Classes;
using BELDANOR.Propertygird;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Component (sensor, actuator, device) of a page: its symbol in the box of its points, with
    /// key, counter, function and place in Properties (labels inside the symbol read them), and
    /// its position in PositionValues (shown with Alt in the property grid). Its datapoints,
    /// wires, interfaces and articles are the page's database rows with its ID; its "Info" child
    /// is the info box listing them and its "Comb" children the comb connectors.
    /// </summary>
    public class DC_Component : DC_Base<DC_Component_Properties>
    {
        protected override string XName => "Component";

        public DC_Position_Values PositionValues { get; set; } = new DC_Position_Values();

        public List<Classes.Article> HArticle { get; set; } = new List<Classes.Article>();
        public List<Classes.Article> ZArticle { get; set; } = new List<Classes.Article>();
        public List<Datapoint> Datapoints { get; set; } = new List<Datapoint>();
        public List<Wire> Wire { get; set; } = new List<Wire>();
        public List<Interface> Interfaces { get; set; } = new List<Interface>();

        public DC_Component_Info Component_Info;
        public List<DC_Component_Comb> Combs = new List<DC_Component_Comb>();

        /// <summary>
        /// The macro of the component's row (Properties has none); GetComponent writes it back.
        /// </summary>
        private string makroID = "";

        public DC_Component(SchemaCanvas _Canvas, XElement _xElement, double _OffsetX, double _OffsetY, int _OffsetZ, bool _AddToCanvas)
            : base(_Canvas, _xElement, _OffsetX, _OffsetY, _OffsetZ, _AddToCanvas)
        {
            Load_Data();
            foreach (XElement info in _xSource.Elements("Info"))
            {
                Component_Info = new DC_Component_Info(_Canvas, info, _OffsetX, _OffsetY, 0, true) { Component = this };
            }
            foreach (XElement comb in _xSource.Elements("Comb"))
            {
                Combs.Add(new DC_Component_Comb(_Canvas, comb, _OffsetX, _OffsetY, 0, true) { Component = this });
            }
            Update_Info();
            Update_Comb();
            Update_PositionValues();
            PositionValues.PropertyChanged += OnPositionValuesChanged;
        }

        protected override void Load_Inner()
        {
            Load_Symbol(this);
        }

        /// <summary>
        /// Reads the component's row and its lists from the project database (rows of the open
        /// page with this element's ID).
        /// </summary>
        private void Load_Data()
        {
            try
            {
                string id = ID.ToString();
                string page = _Canvas.PAGE_ID;
                Classes.Component row = G_Database.G.GetDefaultComponentsPage(page).FirstOrDefault(x => x.ComponentID == id);
                CopyByName(row, Properties);
                makroID = row?.MakroID ?? "";
                Datapoints = G_Database.G.GetDefaultDatapointsPage(page).Where(x => x.ComponentID == id).ToList();
                Wire = G_Database.G.GetDefaultWiresPage(page).Where(x => x.ComponentID == id).ToList();
                Interfaces = G_Database.G.GetDefaultInterfacesPage(page).Where(x => x.ComponentID == id).ToList();
                HArticle = G_Database.G.GetDefaultArticlesPage(page).Where(x => x.ComponentID == id).ToList();
                ZArticle = G_Database.G.GetDefaultAdditionalArticlesPage(page).Where(x => x.ComponentID == id).ToList();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The database row of the component for the page.
        /// </summary>
        public Classes.Component GetComponent(string _PageID)
        {
            Classes.Component component = new Classes.Component();
            CopyByName(Properties, component);
            component.PageID = _PageID;
            component.ComponentID = ID.ToString();
            component.MakroID = makroID;
            return component;
        }

        /// <summary>
        /// Draws the info box again from the component's lists.
        /// </summary>
        public void Update_Info()
        {
            Component_Info?.Update_Text();
        }

        /// <summary>
        /// Draws the comb connectors again.
        /// </summary>
        public void Update_Comb()
        {
            foreach (DC_Component_Comb comb in Combs)
            {
                comb.Update_Geometry();
            }
        }

        protected override void Save_Children()
        {
            _xSource.Elements("Info").Remove();
            _xSource.Elements("Comb").Remove();
            if (Component_Info != null) _xSource.Add(Component_Info.XSave());
            foreach (DC_Component_Comb comb in Combs)
            {
                _xSource.Add(comb.XSave());
            }
        }

        public override void Remove_Geometry()
        {
            base.Remove_Geometry();
            if (Component_Info != null)
            {
                Component_Info.Remove_Geometry();
                _Canvas.Children.Remove(Component_Info);
            }
            foreach (DC_Component_Comb comb in Combs)
            {
                comb.Remove_Geometry();
                _Canvas.Children.Remove(comb);
            }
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
            Update_Info();
            Update_Comb();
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
