/*
 * Holds one editable line style (a name, a dash pattern, a brush and a thickness) and round-trips
 * it through a SqlItem10 row. The SqlItem10 constructor reads columns X00 to X03, and GetSql
 * writes the same columns back. Each public setter stores its value and then raises
 * PropertyChanged with the property's name, so bound views update after the change.
 */
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Media;

namespace BELDANOR.References;

[Editor("ContentColor", typeof(CustomColorPickerPalette))]
public class ColorReference : INotifyPropertyChanged
{
    public ColorReference()
    {
        // A new entry gets the placeholder name, no dash pattern, a black brush and thickness 1.
        name = "- new -";
        contentDash = "";
        contentColor = Brushes.Black;
        contentThickness = 1;
    }

    public ColorReference(SqlItem10 sqlItem)
    {
        // Null name and dash columns become empty strings, but X02 and X03 are used as read, so
        // Double.Parse throws when X03 is null or not a number.
        name = sqlItem.X00 ?? "";
        contentDash = sqlItem.X01 ?? "";
        contentColor = BrushSerializer.Deserialize(sqlItem.X02);
        // Invariant culture matches GetSql, so a thickness of 1.5 is written and read as "1.5" on
        // any locale, even one that uses a comma as the decimal separator.
        contentThickness = Double.Parse(sqlItem.X03, CultureInfo.InvariantCulture);
    }

    public SqlItem10 GetSql()
    {
        return new SqlItem10
        {
            X00 = name,
            X01 = contentDash,
            X02 = BrushSerializer.Serialize(contentColor),
            X03 = contentThickness.ToString(CultureInfo.InvariantCulture),
            X10 = "1"
        };
    }

    private string name { get; set; }
    private string contentDash;
    private Brush contentColor;
    private double contentThickness;

    [Category("Basic")]
    public string Name
    {
        get { return name; }
        set
        {
            name = value;
            OnPropertyChanged("Name");
        }
    }

    [Category("Basic")]
    public string ContentDash
    {
        get { return contentDash; }
        set
        {
            contentDash = value;
            OnPropertyChanged("ContentDash");
        }
    }

    [Category("Basic")]
    public Brush ContentColor
    {
        get { return contentColor; }
        set
        {
            contentColor = value;
            OnPropertyChanged("ContentColor");
        }
    }

    [Category("Basic")]
    public double ContentThickness
    {
        get { return contentThickness; }
        set
        {
            contentThickness = value;
            OnPropertyChanged("ContentThickness");
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
