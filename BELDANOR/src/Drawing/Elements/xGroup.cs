using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using BELDANOR.Enums;
using BELDANOR.Helper;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// A group of elements: the members carry the group's Uid as their Gid. The group draws
    /// nothing of its own (an empty Grid); its points are the corners of its members' bounds, so
    /// its mark frames them all. Its record holds only its Uid, name and those corners.
    /// </summary>
    public class xGroup : INotifyPropertyChanged, ISelect, IGroup, IElement
    {
        Designer Designer;

        [Display(AutoGenerateField = false)]
        public Brush Coloring { get; set; } = Brushes.Blue;

        public xGroup(Designer designer, BELDANOR.Sql.SqlElement sql, double offsetX, double offsetY)
        {
            this.Designer = designer;
            Uid = sql.Uid == "" ? Guid.NewGuid() : new Guid(sql.Uid);
            Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
            Type = xType.xGroup;
            name = sql.Name;
            locked = sql.X01 == "1";
            sequence = sql.Sequence;
            points = sql.Points == "" ? new List<Point>() : PointSerializer.Deserialize(sql.Points);
            for (int i = 0; i < points.Count; i++) points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
        }

        [Display(AutoGenerateField = false)]
        public Host Host { get; set; }
        [Display(AutoGenerateField = false)]
        public UIElement Visual { get; set; }

        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Uid { get; set; }
        [ReadOnly(true)]
        [Display(AutoGenerateField = false)]
        public Guid Gid { get; set; }
        [Display(AutoGenerateField = false)]
        public xType Type { get; set; }
        [Display(AutoGenerateField = false)]
        public xUpdateType UpdateType { get; set; }

        private string name { get; set; }
        private bool selected { get; set; }
        private bool locked { get; set; }
        private int sequence { get; set; }
        private List<Point> points { get; set; }

        [Category("Basic")]
        public string Name { get => name; set { name = value; OnPropertyChanged("Name"); } }
        [Display(AutoGenerateField = false)]
        public bool Selected { get => selected; set { selected = value; OnPropertyChanged("Selected"); } }
        [Category("Basic")]
        public bool Locked { get => locked; set { locked = value; OnPropertyChanged("Locked"); } }
        [Display(AutoGenerateField = false)]
        public int Sequence { get => sequence; set { sequence = value; OnPropertyChanged("Sequence"); } }
        [Display(AutoGenerateField = false)]
        public List<Point> Points { get => points; set { points = value; OnPropertyChanged("Points"); } }

        /// <summary>
        /// The elements of the page that belong to this group.
        /// </summary>
        private List<IElement> Members()
        {
            if (Designer == null) return new List<IElement>();
            return Designer.Elements.Where(element => element.Gid == Uid && !ReferenceEquals(element, this)).ToList();
        }

        /// <summary>
        /// Takes the corners of the members' bounds as the group's points; without members the
        /// stored corners stay.
        /// </summary>
        private void UpdatePoints()
        {
            List<IElement> members = Members();
            if (members.Count == 0) return;
            Rect bounds = members[0].GetBounds();
            foreach (IElement member in members.Skip(1)) bounds.Union(member.GetBounds());
            points = new List<Point> { bounds.TopLeft, bounds.BottomRight };
        }

        public void GetVisual()
        {
            UpdatePoints();
            Visual = new Grid();
        }

        public Path GetPath()
        {
            return GetMouse();
        }

        public Path GetMouse()
        {
            UpdatePoints();
            if (points.Count < 2) return new Path();
            return ElementCreator.GetRectangle(points[0], points[1], 0, 0);
        }

        public Path GetHost()
        {
            return GetMouse();
        }

        public Rect GetBounds()
        {
            UpdatePoints();
            return new Rect(new Point(points.Min(p => p.X), points.Min(p => p.Y)), new Point(points.Max(p => p.X), points.Max(p => p.Y)));
        }

        public XElement GetXml()
        {
            return GetSql().GetXElement();
        }

        /// <summary>
        /// A group has no short form of its own (see XmlDrawingSerializerHelper).
        /// </summary>
        public XElement GetXmlShort()
        {
            return XmlDrawingSerializerHelper.GetShortXElement(GetSql());
        }

        public BELDANOR.Sql.SqlElement GetSql()
        {
            UpdatePoints();
            return new BELDANOR.Sql.SqlElement
            {
                Type = Type,
                Pid = Designer.Pid,
                Uid = Uid.ToString(),
                Gid = Gid == Guid.Empty ? "" : Gid.ToString(),
                Name = name,
                Points = PointSerializer.Serialize(points),
                Sequence = sequence,
                X01 = locked ? "1" : "",
            };
        }

        public void Host_Add()
        {
            if (Host == null) Host = new Host(Designer, this, true, HostMode.Border);
        }

        public void Host_Remove()
        {
            if (Host != null)
            {
                Host.Remove();
                Host = null;
            }
        }

        public void Host_Update()
        {
            Host?.Update();
        }

        public void Host_SingleClick()
        {
        }

        public void Host_DoubleClick()
        {
        }

        /// <summary>
        /// A group is moved through its members, so it has no handles of its own.
        /// </summary>
        public void MovePoints_Add()
        {
        }

        public void MovePoints_Remove()
        {
        }

        public void MovePoints_Update()
        {
        }

        public void Remove()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            if (name != "Selected") Designer?.Host_Single_Update(this);
        }
    }
}
