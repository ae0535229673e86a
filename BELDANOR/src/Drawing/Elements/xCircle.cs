/*
 * Holds a circle drawing element defined by two points, with stroke, fill and dash styling,
 * editable width and height, storage as a SqlElement row and draggable handles. Setters write
 * backing members and go through OnPropertyChanged, which notifies listeners and asks the Designer
 * to refresh the host; width and height changes also update the selection points. Constructors
 * apply the defaults first, then seed the points from two drag points or restore them from a
 * SqlElement shifted by an offset, the inverse of GetSql. HeightSize and WidthSize convert between
 * the offset of the second point from the first and page units through the default page's Scale.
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
	/// Circle element shown in the property grid; Fill and Stroke both open the custom color
	/// picker, and members marked AutoGenerateField = false are hidden.
	/// </summary>
	[Editor("Fill", typeof(CustomColorPicker))]
	[Editor("Stroke", typeof(CustomColorPicker))]
	public class xCircle : INotifyPropertyChanged, ISelect, IGroup, IElement, ICombinable
	{
		public event PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// Owning designer; notifications tolerate null, but GetSql, GetDimension and SetDimension
		/// dereference it.
		/// </summary>
		private Designer Designer;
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
		public Brush Fill
		{
			get { return fill; }
			set 
			{
				fill = value;
				OnPropertyChanged(nameof(Fill));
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
		/// Two points passed in order to ElementCreator.GetCircle; the size properties measure
		/// Points[1] relative to Points[0].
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

		// Dimensions
		[Category("Info")]
		public double HeightSize
		{
			// Height in page units, read from and written to the second point through the page
			// scale.
			get => GetDimension(true);
			set => SetDimension(value, true);
		}

		/// <summary>
		/// Shares GetDimension and SetDimension with HeightSize; only the axis flag differs.
		/// </summary>
		[Category("Info")]
		public double WidthSize
		{
			get => GetDimension(false);
			set => SetDimension(value, false);
		}

		[Display(AutoGenerateField = false)]
		public Host Host { get; set; }
		[Display(AutoGenerateField = false)]
		public UIElement Visual { get; set; }
		[Display(AutoGenerateField = false)]
		public List<MovePoint> MovePoints { get; set; }


		/// <summary>
		/// Backing members written directly by the initializers, so construction raises no
		/// notifications.
		/// </summary>
		private string name { get; set; }
		private bool selected { get; set; }
		private bool locked { get; set; }
		private double opacity { get; set; }
		private double thickness { get; set; }
		private Brush stroke { get; set; }
		private Brush fill { get; set; }
		private string dash { get; set; }
		private PenLineCap cap { get; set; }
		private int sequence { get; set; }
		private List<Point> points { get; set; }

		/// <summary>
		/// Names other than Selected trigger a host refresh; HeightSize and WidthSize also trigger
		/// a second host refresh and a selection-point update, so a size typed into the grid
		/// reaches the designer's selection display.
		/// </summary>
		protected void OnPropertyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
			if (name != nameof(Selected))
				Designer?.Host_Single_Update(this);
			if (name == nameof(HeightSize) || name == nameof(WidthSize))
			{
				Designer?.Host_Single_Update(this);
				Designer?.Selection_Points_Update();
			}
		}

		public xCircle(Designer designer, Point p1, Point p2)
		{
			InitializeDefaults();
			InitializeWithPoints(designer, p1, p2);
		}
		public xCircle(Designer designer, SqlElement sql, double offsetX, double offsetY)
		{
			InitializeDefaults();
			InitializeFromSql(designer, sql, offsetX, offsetY);
		}
		/// <summary>
		/// Shared defaults: a fresh Uid, black stroke, transparent fill and solid line; the
		/// placeholder points are replaced by the initializer that follows.
		/// </summary>
		private void InitializeDefaults()
		{
			Uid = Guid.NewGuid();
			Gid = Guid.Empty;

			Type = xType.xCircle;
			name = string.Empty;
			selected = false;
			locked = false;
			opacity = 1;
			thickness = 1;
			stroke = Brushes.Black;
			fill = Brushes.Transparent;
			dash = "0";
			cap = PenLineCap.Round;
			sequence = 0;
			points = new List<Point>
			{
				new (0, 25),
				new (0, 50)
			};

		}
		/// <summary>
		/// Restores from a stored row; here X05 holds the fill, so dash and cap move to X06 and
		/// X07. Uid gets yet another new Guid, so a restored circle never takes a stored identity,
		/// and an empty Gid becomes Guid.Empty.
		/// </summary>
		private void InitializeFromSql(Designer designer, SqlElement sql, double offsetX, double offsetY)
		{
			Designer = designer;
			Uid = Guid.NewGuid();
			Gid = sql.Gid == "" ? Guid.Empty : new Guid(sql.Gid);
			Type = xType.xCircle;
			name = sql.Name;
			locked = sql.X01 == "1";
			opacity = double.Parse(sql.X02, CultureInfo.InvariantCulture);
			thickness = double.Parse(sql.X03, CultureInfo.InvariantCulture);
			stroke = BrushSerializer.Deserialize(sql.X04);
			fill = BrushSerializer.Deserialize(sql.X05);
			dash = sql.X06;
			cap = PenSettingsSerializer.DeserializePenLineCap(sql.X07);
			sequence = sql.Sequence;
			points = PointSerializer.Deserialize(sql.Points);

			// Point is a struct, so each shifted copy is written back; with offset (5, -3) a
			// stored (10, 10) becomes (15, 7).
			for (int idx = 0; idx < points.Count; idx++)
				points[idx] = new (
					points[idx].X + offsetX,
					points[idx].Y + offsetY
					);
		}
		/// <summary>
		/// p1 and p2 become Points[0] and Points[1], the two points GetCircle receives.
		/// </summary>
		private void InitializeWithPoints(Designer designer, Point p1, Point p2)
		{
			Designer = designer;

			points = new List<Point>
			{
				p1, p2
			};
		}

		/// <summary>
		/// Builds the displayed circle and copies stroke, fill and the other style settings onto
		/// it; a dash of "0" keeps the outline solid by leaving StrokeDashArray unset.
		/// </summary>
		public void GetVisual()
		{
			Visual = ElementCreator.GetCircle(points[0], points[1]);

			if (Visual is Path p)
			{
				p.Stroke = stroke;
				p.Fill = fill;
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
			return ElementCreator.GetCircle(points[0], points[1]);
		}
		/// <summary>
		/// The mouse shape is the same circle geometry as the drawn one.
		/// </summary>
		public Path GetMouse()
		{
			return ElementCreator.GetCircle(points[0], points[1]);
		}
		public Path GetHost()
		{
			return ElementCreator.GetCircle(points[0], points[1]);
		}
		/// <summary>
		/// Box spanning both points in either order; (50,80) and (10,20) give a 40 by 60 rect at
		/// (10,20).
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
		/// Flattens the element into the row InitializeFromSql expects, with fill in X05; Uid is
		/// written empty and Gid is empty when unset.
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
				X05 = BrushSerializer.Serialize(fill),
				X06 = dash.ToString(),
				X07 = PenSettingsSerializer.SerializePenLineCap(cap)
			};
		}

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
		/// One handle per point in list order, each subscribed; a second call is ignored while
		/// handles exist.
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
		/// Handles are unsubscribed before removal; null lets MovePoints_Add create them again.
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
		/// The handler is detached while each Position is set, so pushing Points outward does not
		/// loop back through MovePoints_Changed.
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
		/// Copies every handle position back into Points, then raises both size notifications so
		/// the grid shows the new width and height and the designer refreshes.
		/// </summary>
		private void MovePoints_Changed(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == nameof(MovePoint.Position))
			{
				for (int x = 0; x < MovePoints.Count; ++x)
					Points[x] = MovePoints[x].Position;

				Host_Update();
				OnPropertyChanged(nameof(HeightSize));
				OnPropertyChanged(nameof(WidthSize));
				Designer?.Host_Single_Update(this);
				Designer?.Selection_Points_Update();
			}
		}

		/// <summary>
		/// Returns the signed offset of Points[1] from Points[0] on one axis divided by the page
		/// scale; with (10,20), (50,80) and scale 2, width is 20 and height 30, and the value is
		/// negative when Points[1] lies left of or above Points[0]. Fewer than two points give 0.
		/// </summary>
		private double GetDimension(bool isHeight)
		{
			if (Points == null || Points.Count < 2)
				return 0;

			Vector diff = Point.Subtract(Points[1], Points[0]);
			double scale = Designer.DefaultPage.Scale;

			return (isHeight ? diff.Y : diff.X) / scale;
		}

		/// <summary>
		/// Moves only Points[1] so that its offset from Points[0] on the chosen axis equals value
		/// times scale, keeping its other coordinate; with Points[0] at (10,20), scale 2 and width
		/// 15, Points[1].X becomes 40. Points[0] never moves.
		/// </summary>
		private void SetDimension(double value, bool isHeight)
		{
			if (Points == null || Points.Count < 2)
				return;
			
			double scale = Designer.DefaultPage.Scale;
			Point newPoint = new(
				isHeight ? Points[1].X : Points[0].X + value * scale,
				isHeight ? Points[0].Y + value * scale : Points[1].Y
				);

			Points[1] = newPoint;

			// Announcing the dimension name is what makes OnPropertyChanged refresh the host and
			// the selection points.
			OnPropertyChanged(isHeight ? nameof(HeightSize) : nameof(WidthSize));
		}

		public void Remove()
		{
		}
	}
}
