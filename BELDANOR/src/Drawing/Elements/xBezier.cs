/*
 * Holds a four-point curve drawing element that is edited through properties, stored as a flat
 * SqlElement row and shown with draggable handles. Each property setter writes its backing member
 * and calls OnPropertyChanged, which notifies listeners and asks the Designer to refresh this
 * element's host. Construction always runs InitializeDefaults first, then either seeds the points
 * from two drag points or restores every field from a SqlElement shifted by an offset; GetSql
 * writes the same row layout back. Handles created by MovePoints_Add write dragged positions back
 * into Points by index through MovePoints_Changed.
 */
using Newtonsoft.Json;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Drawing.Elements
{
	/// <summary>
	/// Curve element shown in the property grid; the Editor attribute gives Stroke the custom color
	/// picker, and members marked AutoGenerateField = false are left out of the grid.
	/// </summary>
	[Editor("Stroke", typeof(CustomColorPicker))]
	public class xBezier : INotifyPropertyChanged, ISelect, IGroup, IElement, ICombinable
	{
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Owning designer; OnPropertyChanged tolerates null through ?., but GetSql reads
		/// Designer.Pid directly, so it must be set before saving.
		/// </summary>
		private Designer Designer;
		/// <summary>
		/// Brush handed to each MovePoint handle in MovePoints_Add; it does not affect the drawn
		/// stroke.
		/// </summary>
		[Display(AutoGenerateField = false)]
		public Brush Coloring { get; set; } = Brushes.Red;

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

		[Category("Basic")]
		public string Name { 
			get { return name; } 
			set 
			{ 
				name = value;
				OnPropertyChanged(nameof(Name));
			} 
		}
		[Display(AutoGenerateField = false)]
		public bool Selected 
		{ 
			get { return selected; }
			set 
			{ 
				selected = value;
				OnPropertyChanged(nameof(Selected));
			} 
		}
		[Category("Basic")]
		public bool Locked 
		{ 
			get { return locked; }
			set 
			{ 
				locked = value;
				OnPropertyChanged(nameof(Locked));
			} 
		}

		[Category("Style")]
		public double Opacity 
		{ 
			get { return opacity; }
			set 
			{ 
				opacity = value;
				OnPropertyChanged(nameof(Opacity));
			} 
		}
		[Category("Style")]
		public double Thickness 
		{
			get { return thickness; }
			set 
			{ 
				thickness = value;
				OnPropertyChanged(nameof(Thickness));
			} 
		}
		[Category("Style")]
		public Brush Stroke 
		{
			get { return stroke; }
			set 
			{ 
				stroke = value;
				OnPropertyChanged(nameof(Stroke));
			} 
		}
		[Category("Style")]
		public string Dash 
		{ 
			get { return dash; } 
			set 
			{ 
				dash = value;
				OnPropertyChanged(nameof(Dash));
			} 
		}
		[Category("Style")]
		public PenLineCap Cap 
		{
			get { return cap; }
			set 
			{ 
				cap = value;
				OnPropertyChanged(nameof(Cap));
			} 
		}

		[Display(AutoGenerateField = false)]
		public int Sequence 
		{
			get { return sequence; }
			set 
			{ 
				sequence = value;
				OnPropertyChanged(nameof(Sequence));
			}
		}
		/// <summary>
		/// Four points passed in order to ElementCreator.GetBezier; MovePoints pairs with this list
		/// by index.
		/// </summary>
		[Display(AutoGenerateField = false)]
		public List<Point> Points 
		{ 
			get { return points; }
			set 
			{ 
				points = value;
				OnPropertyChanged(nameof(Points));
			}
		}
		[Display(AutoGenerateField = false)]
		public Host Host { get; set; }
		[Display(AutoGenerateField = false)]
		public UIElement Visual { get; set; }
		[Display(AutoGenerateField = false)]
		public List<MovePoint> MovePoints { get; set; }


		/// <summary>
		/// Backing members for the notifying properties; the initializers write these directly, so
		/// construction raises no PropertyChanged and causes no designer refresh.
		/// </summary>
		private string name { get; set; }
		private bool selected { get; set; }
		private bool locked { get; set; }
		private double opacity { get; set; }
		private double thickness { get; set; }
		private Brush stroke { get; set; }
		private string dash { get; set; }
		private PenLineCap cap { get; set; }
		private int sequence { get; set; }
		private List<Point> points { get; set; }


		/// <summary>
		/// Every change is announced, but only names other than Selected ask the designer to
		/// refresh this element's host, so selection toggles skip that refresh.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

			if (name != nameof(Selected))
				Designer?.Host_Single_Update(this);
		}

		public xBezier(Designer designer, Point p1, Point p2)
		{
			InitializeDefaults();
			InitializeWithPoints(designer, p1, p2);
		}

		public xBezier(Designer designer, SqlElement sql, double offsetX, double offsetY)
		{
			InitializeDefaults();
			InitializeFromSql(designer, sql, offsetX, offsetY);
		}
		/// <summary>
		/// Assigns a fresh Uid and the defaults both constructors share; the placeholder points are
		/// replaced by whichever initializer runs next.
		/// </summary>
		private void InitializeDefaults()
		{
			Uid = Guid.NewGuid();
			Gid = Guid.Empty;

			Type = xType.xBezier;
			name = string.Empty;
			selected = false;
			locked = false;
			opacity = 1;
			thickness = 1;
			stroke = Brushes.Black;
			dash = "0";
			cap = PenLineCap.Round;
			sequence = 0;
			points = new List<Point>
			{ 
				new (0, 25), 
				new (0, 25), 
				new (0, 25), 
				new (0, 50)
			};
		}
		/// <summary>
		/// Restores state from a stored row: X01 is the locked flag, X02 and X03 are opacity and
		/// thickness in invariant culture, X04 the stroke, X05 the dash text and X06 the cap. An
		/// empty Gid maps to Guid.Empty; a malformed Gid or number makes the Guid constructor or
		/// double.Parse throw.
		/// </summary>
		private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
		{
			Designer = designer;
			Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
			name = sql.Name;
			locked = sql.X01 == "1";
			opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
			thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
			stroke = BrushSerializer.Deserialize(sql.X04);
			dash = sql.X05;
			cap = PenSettingsSerializer.DeserializePenLineCap(sql.X06);
			sequence = sql.Sequence;
			points = PointSerializer.Deserialize(sql.Points);

			// Point is a struct, so each shifted copy must be stored back into the list; with
			// offset (5, -3) a stored (10, 10) becomes (15, 7).
			for (int x = 0; x < points.Count; x++)
				points[x] = new Point(
					points[x].X + offsetX,
					points[x].Y + offsetY
					);
		}
		/// <summary>
		/// Doubling each end point means p1 (0,0) and p2 (100,50) give the list (0,0), (0,0),
		/// (100,50), (100,50).
		/// </summary>
		private void InitializeWithPoints(Designer designer, Point p1, Point p2)
		{
			Designer = designer;

			points = new List<Point>
			{
				p1,
				p1,
				p2,
				p2
			};
		}

		/// <summary>
		/// Builds the displayed Path and copies the style onto it, using the same cap for start,
		/// end and dash ends; a dash of "0" leaves StrokeDashArray unset, which draws a solid line.
		/// </summary>
		public void GetVisual()
		{
			Visual = ElementCreator.GetBezier(points);

			if (Visual is Path p)
			{
				p.Stroke = stroke;
				p.Opacity = opacity;
				p.StrokeThickness = thickness;
				p.StrokeEndLineCap = cap;
				p.StrokeDashCap = cap;
				p.StrokeStartLineCap = cap;
				p.StrokeLineJoin = PenLineJoin.Round;
				
				if (dash != "0")
					p.StrokeDashArray = DashSerializer.Get(dash);
			}
		}

		public Path GetPath()
		{
			return ElementCreator.GetBezier(points);
		}

		/// <summary>
		/// Returns a polyline through the same four points rather than the curve geometry.
		/// </summary>
		public Path GetMouse()
		{
			return ElementCreator.GetPolyline(points);
		}

		public Path GetHost()
		{
			return ElementCreator.GetBezier(points);
		}

		/// <summary>
		/// Box spanning every stored point; for (0,0), (0,0), (100,50), (100,50) it is 100 by 50 at
		/// the origin. An empty list makes Min throw.
		/// </summary>
		public Rect GetBounds()
		{
			double minX = points.Min(p => p.X);
			double minY = points.Min(p => p.Y);
			double maxX = points.Max(p => p.X);
			double maxY = points.Max(p => p.Y);

			return new(
				new Point(minX, minY),
				new Point(maxX, maxY)
			);
		}
		public XElement GetXml()
		{
			return GetSql().GetXElement();
		}

		public XElement GetXmlShort()
		{
			return XmlDrawingSerializerHelper.GetShortXElement(GetSql());
		}

		/// <summary>
		/// Flattens the element into the layout InitializeFromSql reads back; Uid is written empty,
		/// Gid is empty when unset, and X01 is "1" or empty so the == "1" test restores Locked.
		/// </summary>
		public SqlElement GetSql()
		{
			return new SqlElement
			{
				Type = Type,
				Pid = Designer.Pid,
				Uid = "",
				Gid = Gid == Guid.Empty ? "" : $"{Gid}",
				Name = name,
				Points = PointSerializer.Serialize(points),
				Sequence = sequence,
				X01 = locked ? "1" : "",
				X02 = opacity.ToString(CultureInfo.InvariantCulture),
				X03 = thickness.ToString(CultureInfo.InvariantCulture),
				X04 = BrushSerializer.Serialize(stroke),
				X05 = dash.ToString(),
				X06 = PenSettingsSerializer.SerializePenLineCap(cap)
			};
		}

		/// <summary>
		/// Creates the host only once; repeated calls keep the existing one.
		/// </summary>
		public void Host_Add()
		{
			if (Host == null)
				Host = new Host(Designer, this, true, HostMode.Border);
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
			if (Host != null)
				Host.Update();
		}
		public void Host_SingleClick()
		{
		}

		public void Host_DoubleClick()
		{
		}

		/// <summary>
		/// Creates one handle per point in list order and subscribes to each; it does nothing when
		/// handles already exist, so MovePoints_Remove has to run before a rebuild.
		/// </summary>
		public void MovePoints_Add()
		{
			if (MovePoints == null)
			{
				MovePoints = [];

				for (int x = 0; x < Points.Count; ++x)
				{
					MovePoint movePoint = new(Designer, this, Coloring, true, Points[x], true);

					MovePoints.Add(movePoint);
					movePoint.MovePoint_Add();
					movePoint.PropertyChanged += MovePoints_Changed;
				}
			}

		}
		/// <summary>
		/// Each handle is unsubscribed before removal so it can no longer write into Points; null
		/// marks the handles absent for the next MovePoints_Add.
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
		/// Copies Points into the handles; the handler is detached during each assignment so
		/// setting Position does not re-enter MovePoints_Changed and copy the points back.
		/// </summary>
		public void MovePoints_Update()
		{
			if (MovePoints != null)
			{
				for (int x = 0; x < MovePoints.Count; ++x)
				{
					MovePoints[x].PropertyChanged -= MovePoints_Changed;
					MovePoints[x].Position = Points[x];
					MovePoints[x].PropertyChanged += MovePoints_Changed;
				}
			}
		}

		/// <summary>
		/// Any handle's Position change copies every handle position back into Points by index,
		/// then refreshes the host, raises a Size notification and updates the designer's selection
		/// points.
		/// </summary>
		private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(MovePoint.Position))
			{
				for (int x = 0; x < MovePoints.Count; ++x)
					Points[x] = MovePoints[x].Position;

				Host_Update();
				OnPropertyChanged(nameof(Size));
				Designer?.Host_Single_Update(this);
				Designer?.Selection_Points_Update();
			}
		}

		public void Remove()
		{
		}
	}
}
