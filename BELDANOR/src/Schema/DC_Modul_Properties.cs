/*
 * Holds one module's editable settings for a property grid, raising PropertyChanged after each
 * real change so bound views refresh. Each property pairs a backing field with a setter that
 * compares, stores, then notifies with the property's own name. Attributes supply a display-name
 * key and a sort order, and Opacity and Empty_01 also name custom editor templates.
 */
using System.ComponentModel;
using BELDANOR.Propertygird;

namespace BELDANOR.Schema;

public class DC_Modul_Properties : INotifyPropertyChanged
{
	private bool isLocked;

	private double opacity;

	private string empty_01;

	private string key;

	private string counter;

	private string typ;

	private string power;

	private string cpuName;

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
			// Assigning the current value again raises no event, so setting IsLocked to true twice
			// notifies once.
			if (isLocked != value)
			{
				isLocked = value;
				OnPropertyChanged("IsLocked");
			}
		}
	}

	[DisplayName("LANG.Opacity")]
	[PropertyGridOptions(EditorDataTemplateResourceKey = "OpacityEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 7)]
	public double Opacity
	{
		get
		{
			return opacity;
		}
		set
		{
			// Doubles are compared with !=, and NaN never equals itself, so assigning NaN again
			// stores it and notifies every time.
			if (opacity != value)
			{
				opacity = value;
				OnPropertyChanged("Opacity");
			}
		}
	}

	[PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 8)]
	[DisplayName("LANG.Empty")]
	public string Empty_01
	{
		get
		{
			return empty_01;
		}
		set
		{
			// String != compares contents, so an equal string raises nothing, while changing null
			// to an empty string does notify.
			if (empty_01 != value)
			{
				empty_01 = value;
				OnPropertyChanged("Empty_01");
			}
		}
	}

	[DisplayName("LANG.Sign")]
	[PropertyGridOptions(SortOrder = 10)]
	public string Key
	{
		get
		{
			return key;
		}
		set
		{
			if (key != value)
			{
				key = value;
				OnPropertyChanged("Key");
			}
		}
	}

	[DisplayName("LANG.Counter")]
	[PropertyGridOptions(SortOrder = 11)]
	public string Counter
	{
		get
		{
			return counter;
		}
		set
		{
			if (counter != value)
			{
				counter = value;
				OnPropertyChanged("Counter");
			}
		}
	}

	[DisplayName("LANG.Type")]
	[PropertyGridOptions(SortOrder = 12)]
	public string Typ
	{
		get
		{
			return typ;
		}
		set
		{
			if (typ != value)
			{
				typ = value;
				OnPropertyChanged("Typ");
			}
		}
	}

	[DisplayName("LANG.ModulPower")]
	[PropertyGridOptions(SortOrder = 13)]
	public string Power
	{
		get
		{
			return power;
		}
		set
		{
			if (power != value)
			{
				power = value;
				OnPropertyChanged("Power");
			}
		}
	}

	[DisplayName("LANG.CPUName")]
	[PropertyGridOptions(SortOrder = 14)]
	public string CPUName
	{
		get
		{
			return cpuName;
		}
		set
		{
			if (cpuName != value)
			{
				cpuName = value;
				OnPropertyChanged("CPUName");
			}
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	protected void OnPropertyChanged(string name)
	{
		// The null-conditional call skips raising when no handler is attached, and handlers run
		// synchronously on the setter's thread.
		this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
	}
}
