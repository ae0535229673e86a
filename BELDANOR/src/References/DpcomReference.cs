/*
 * Holds a named datapoint communication entry, with its communication type and fill brush, for
 * editing in a property grid and for storage in a SqlItem10 row. The SqlItem10 constructor and
 * GetSql share one column layout: X00 is the name, X01 the type through DatapointSerializer and
 * X02 the brush through BrushSerializer. A row written by GetSql therefore reads back to the same
 * values.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System.ComponentModel;
using System.Windows.Media;

namespace BELDANOR.References;

[Editor("Fill", typeof(CustomColorPickerPalette))]
public class DpcomReference : INotifyPropertyChanged
{
    public DpcomReference()
    {
        // New entries start with the placeholder name, a black fill and the hardware type.
        name = "- new -";
        fill = Brushes.Black;
        type = DatapointCommunicationType.hardware;
    }

    public DpcomReference(SqlItem10 sqlItem)
    {
        // X00 is taken as is, so a null column leaves Name null.
        name = sqlItem.X00;
        type = DatapointSerializer.Deserialize(sqlItem.X01);
        fill = BrushSerializer.Deserialize(sqlItem.X02);
    }

    public SqlItem10 GetSql()
    {
        return new SqlItem10()
        {
            X00 = name,
            X01 = DatapointSerializer.Serialize(type),
            X02 = BrushSerializer.Serialize(fill)
        };
    }

    private string name { get; set; }
    private DatapointCommunicationType type;
    private Brush fill;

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
    public DatapointCommunicationType Type
    {
        get { return type; }
        set
        {
            type = value;
            OnPropertyChanged("Type");
        }
    }

    [Category("Basic")]
    public Brush Fill
    {
        get { return fill; }
        set
        {
            fill = value;
            OnPropertyChanged("Fill");
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
