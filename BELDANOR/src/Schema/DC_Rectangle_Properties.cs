/*
 * Holds a rectangle's editable settings (lock state, opacity, name, description, stroke and fill
 * colours, thickness, corner rounding, dash, line cap and join) so a property grid can show and
 * edit them. Each property keeps its value in a private field and raises PropertyChanged under its
 * own name only when the new value differs from the stored one, so bound views refresh without
 * repeated notifications. The attributes give each row a localisation key as its display name, a
 * sort order and, for some rows, a named editor template. The four Empty_ properties use the
 * "EmptyEditor" template, with sort orders 8, 15, 20 and 30 that fall between the other groups.
 */
using System.ComponentModel;
using System.Windows.Media;
using BELDANOR.Propertygird;

namespace BELDANOR.Schema;

public class DC_Rectangle_Properties : INotifyPropertyChanged
{
	private bool isLocked;

	/// <summary>
	/// Until a setter runs, the doubles stay 0, the strings stay null and the colours hold the
	/// default Color value.
	/// </summary>
	private double geometry_Opacity;

	private string empty_01;

	private string name;

	private string description;

	private string empty_02;

	private double geometry_Thickness;

	private Color geometry_Stroke;

	private Color geometry_Fill;

	private double geometry_Rounding;

	private string empty_03;

	private string geometry_Dash;

	private PenLineCap geometry_LineCap;

	private PenLineJoin geometry_LineJoin;

	private string empty_04;

	[DisplayName("LANG.Locked")]
	[PropertyGridOptions(SortOrder = 6)]
	public bool IsLocked
	{
		get
		{
			return isLocked;
		}
		set
		{
			if (isLocked != value)
			{
				isLocked = value;
				// The string passed here must match the property name exactly, or listeners bound
				// to IsLocked never see the change.
				OnPropertyChanged("IsLocked");
			}
		}
	}

	[DisplayName("LANG.Opacity")]
	[PropertyGridOptions(EditorDataTemplateResourceKey = "OpacityEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 7)]
	public double Geometry_Opacity
	{
		get
		{
			return geometry_Opacity;
		}
		set
		{
			// Doubles are compared with !=, so setting NaN raises the event on every assignment,
			// because NaN never equals itself.
			if (geometry_Opacity != value)
			{
				geometry_Opacity = value;
				OnPropertyChanged("Geometry_Opacity");
			}
		}
	}

	[DisplayName("LANG.Empty")]
	[PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 8)]
	public string Empty_01
	{
		get
		{
			return empty_01;
		}
		set
		{
			// String != compares contents, so assigning an equal string does not notify, while
			// changing from null to "" does.
			if (empty_01 != value)
			{
				empty_01 = value;
				OnPropertyChanged("Empty_01");
			}
		}
	}

	[DisplayName("LANG.Name")]
	[PropertyGridOptions(SortOrder = 10)]
	public string Name
	{
		get
		{
			return name;
		}
		set
		{
			if (name != value)
			{
				name = value;
				OnPropertyChanged("Name");
			}
		}
	}

	[DisplayName("LANG.Description")]
	[PropertyGridOptions(SortOrder = 11)]
	public string Description
	{
		get
		{
			return description;
		}
		set
		{
			if (description != value)
			{
				description = value;
				OnPropertyChanged("Description");
			}
		}
	}

	[DisplayName("LANG.Empty")]
	[PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 15)]
	public string Empty_02
	{
		get
		{
			return empty_02;
		}
		set
		{
			if (empty_02 != value)
			{
				empty_02 = value;
				OnPropertyChanged("Empty_02");
			}
		}
	}

	[DisplayName("LANG.Thickness")]
	[PropertyGridOptions(EditorDataTemplateResourceKey = "NumberEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 16)]
	public double Geometry_Thickness
	{
		get
		{
			return geometry_Thickness;
		}
		set
		{
			if (geometry_Thickness != value)
			{
				geometry_Thickness = value;
				OnPropertyChanged("Geometry_Thickness");
			}
		}
	}

	[DisplayName("LANG.Frame")]
	[PropertyGridOptions(EditorDataTemplateResourceKey = "ColorEnumEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 17)]
	public Color Geometry_Stroke
	{
		get
		{
			return geometry_Stroke;
		}
		set
		{
			// Color equality compares the colour's channel values, so assigning an identical
			// colour raises no event.
			if (geometry_Stroke != value)
			{
				geometry_Stroke = value;
				OnPropertyChanged("Geometry_Stroke");
			}
		}
	}

	[DisplayName("LANG.Fill")]
	[PropertyGridOptions(EditorDataTemplateResourceKey = "ColorEnumEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 18)]
	public Color Geometry_Fill
	{
		get
		{
			return geometry_Fill;
		}
		set
		{
			if (geometry_Fill != value)
			{
				geometry_Fill = value;
				OnPropertyChanged("Geometry_Fill");
			}
		}
	}

	[DisplayName("LANG.Rounding")]
	[PropertyGridOptions(EditorDataTemplateResourceKey = "NumberEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 19)]
	public double Geometry_Rounding
	{
		get
		{
			return geometry_Rounding;
		}
		set
		{
			if (geometry_Rounding != value)
			{
				geometry_Rounding = value;
				OnPropertyChanged("Geometry_Rounding");
			}
		}
	}

	[DisplayName("LANG.Empty")]
	[PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 20)]
	public string Empty_03
	{
		get
		{
			return empty_03;
		}
		set
		{
			if (empty_03 != value)
			{
				empty_03 = value;
				OnPropertyChanged("Empty_03");
			}
		}
	}

	[DisplayName("LANG.Dash")]
	[PropertyGridOptions(SortOrder = 21)]
	public string Geometry_Dash
	{
		get
		{
			return geometry_Dash;
		}
		set
		{
			// The dash text is stored as given, with no parsing or validation in this class.
			if (geometry_Dash != value)
			{
				geometry_Dash = value;
				OnPropertyChanged("Geometry_Dash");
			}
		}
	}

	[DisplayName("LANG.LineCap")]
	[PropertyGridOptions(SortOrder = 22)]
	public PenLineCap Geometry_LineCap
	{
		get
		{
			return geometry_LineCap;
		}
		set
		{
			// The enum value is stored without a range check, so any cast integer is accepted and
			// reported.
			if (geometry_LineCap != value)
			{
				geometry_LineCap = value;
				OnPropertyChanged("Geometry_LineCap");
			}
		}
	}

	[PropertyGridOptions(SortOrder = 23)]
	[DisplayName("LANG.LineJoin")]
	public PenLineJoin Geometry_LineJoin
	{
		get
		{
			return geometry_LineJoin;
		}
		set
		{
			if (geometry_LineJoin != value)
			{
				geometry_LineJoin = value;
				OnPropertyChanged("Geometry_LineJoin");
			}
		}
	}

	[DisplayName("LANG.Empty")]
	[PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 30)]
	public string Empty_04
	{
		get
		{
			return empty_04;
		}
		set
		{
			if (empty_04 != value)
			{
				// This follows the same compare-then-notify rule as every other setter; an
				// unchanged value leaves listeners silent.
				empty_04 = value;
				OnPropertyChanged("Empty_04");
			}
		}
	}

	public event PropertyChangedEventHandler? PropertyChanged;

	/// <summary>
	/// The null-conditional call makes this a no-op when nothing is subscribed. Being protected, it
	/// also lets subclasses raise notifications for names of their choosing.
	/// </summary>
	protected void OnPropertyChanged(string name)
	{
		this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
	}
}
