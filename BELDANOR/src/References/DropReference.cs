/*
 * Holds an entry made of a hidden Type, an Equal value and fifteen Fx strings, each exposed as a
 * property that raises PropertyChanged after storing its value. The SqlItem20 constructor loads
 * the entry column by column, and GetSql(parent) builds the matching row with the parent key
 * written into X00. Because the constructor reads X00 back into Type, the Type of a reloaded entry
 * is the parent it was saved under.
 */
using BELDANOR.Sql;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace BELDANOR.References;

public class DropReference : INotifyPropertyChanged
{
    public DropReference()
    {
        // A new entry has an empty Type and Equal, while each Fx value starts as a single space,
        // so GetSql on a fresh entry writes " " into X02 through X16.
        type = "";
        equal = "";
        fx1 = " ";
        fx2 = " ";
        fx3 = " ";
        fx4 = " ";
        fx5 = " ";
        fx6 = " ";
        fx7 = " ";
        fx8 = " ";
        fx9 = " ";
        fx10 = " ";
        fx11 = " ";
        fx12 = " ";
        fx13 = " ";
        fx14 = " ";
        fx15 = " ";
    }

    public DropReference(SqlItem20 sqlItem)
    {
        // Columns map in order: X00 to type, X01 to equal, then Fx n from X(n+1), for example fx1
        // from X02, fx9 from X10 and fx15 from X16. No column is null-checked, so a null column
        // stays null in its property.
        type = sqlItem.X00;
        equal = sqlItem.X01;
        fx1 = sqlItem.X02;
        fx2 = sqlItem.X03;
        fx3 = sqlItem.X04;
        fx4 = sqlItem.X05;
        fx5 = sqlItem.X06;
        fx6 = sqlItem.X07;
        fx7 = sqlItem.X08;
        fx8 = sqlItem.X09;
        fx9 = sqlItem.X10;
        fx10 = sqlItem.X11;
        fx11 = sqlItem.X12;
        fx12 = sqlItem.X13;
        fx13 = sqlItem.X14;
        fx14 = sqlItem.X15;
        fx15 = sqlItem.X16;
    }

    /// <summary>
    /// X00 is filled from the parent argument rather than from type, and the Fx offset mirrors the
    /// constructor; changing one side without the other shifts every Fx value by a column on
    /// reload.
    /// </summary>
    public SqlItem20 GetSql(string parent)
    {
        return new SqlItem20
        {
            X00 = parent,
            X01 = equal,
            X02 = fx1,
            X03 = fx2,
            X04 = fx3,
            X05 = fx4,
            X06 = fx5,
            X07 = fx6,
            X08 = fx7,
            X09 = fx8,
            X10 = fx9,
            X11 = fx10,
            X12 = fx11,
            X13 = fx12,
            X14 = fx13,
            X15 = fx14,
            X16 = fx15
        };
    }

    private string type { get; set; }

    /// <summary>
    /// AutoGenerateField = false keeps Type out of editors that build their fields from
    /// DataAnnotations metadata, while the remaining properties appear under the Basic category.
    /// </summary>
    [Display(AutoGenerateField = false)]
    public string Type
    {
        get { return type; }
        set
        {
            type = value;
            OnPropertyChanged("Type");
        }
    }

    /// <summary>
    /// equal and fx1 to fx15 are private auto-properties used as backing stores. The public setters
    /// below write them and then notify, whereas the constructors assign them directly and raise no
    /// events.
    /// </summary>
    private string equal { get; set; }
    private string fx1 { get; set; }
    private string fx2 { get; set; }
    private string fx3 { get; set; }
    private string fx4 { get; set; }
    private string fx5 { get; set; }
    private string fx6 { get; set; }
    private string fx7 { get; set; }
    private string fx8 { get; set; }
    private string fx9 { get; set; }
    private string fx10 { get; set; }
    private string fx11 { get; set; }
    private string fx12 { get; set; }
    private string fx13 { get; set; }
    private string fx14 { get; set; }
    private string fx15 { get; set; }

    [Category("Basic")]
    public string Equal
    {
        get { return equal; }
        set
        {
            equal = value;
            OnPropertyChanged("Equal");
        }
    }

    [Category("Basic")]
    public string Fx1
    {
        get { return fx1; }
        set
        {
            fx1 = value;
            OnPropertyChanged("Fx1");
        }
    }

    [Category("Basic")]
    public string Fx2
    {
        get { return fx2; }
        set
        {
            fx2 = value;
            OnPropertyChanged("Fx2");
        }
    }

    [Category("Basic")]
    public string Fx3
    {
        get { return fx3; }
        set
        {
            fx3 = value;
            OnPropertyChanged("Fx3");
        }
    }

    [Category("Basic")]
    public string Fx4
    {
        get { return fx4; }
        set
        {
            fx4 = value;
            OnPropertyChanged("Fx4");
        }
    }

    [Category("Basic")]
    public string Fx5
    {
        get { return fx5; }
        set
        {
            fx5 = value;
            OnPropertyChanged("Fx5");
        }
    }

    [Category("Basic")]
    public string Fx6
    {
        get { return fx6; }
        set
        {
            fx6 = value;
            OnPropertyChanged("Fx6");
        }
    }

    [Category("Basic")]
    public string Fx7
    {
        get { return fx7; }
        set
        {
            fx7 = value;
            OnPropertyChanged("Fx7");
        }
    }

    [Category("Basic")]
    public string Fx8
    {
        get { return fx8; }
        set
        {
            fx8 = value;
            OnPropertyChanged("Fx8");
        }
    }

    [Category("Basic")]
    public string Fx9
    {
        get { return fx9; }
        set
        {
            fx9 = value;
            OnPropertyChanged("Fx9");
        }
    }

    [Category("Basic")]
    public string Fx10
    {
        get { return fx10; }
        set
        {
            fx10 = value;
            OnPropertyChanged("Fx10");
        }
    }

    [Category("Basic")]
    public string Fx11
    {
        get { return fx11; }
        set
        {
            fx11 = value;
            OnPropertyChanged("Fx11");
        }
    }

    [Category("Basic")]
    public string Fx12
    {
        get { return fx12; }
        set
        {
            fx12 = value;
            OnPropertyChanged("Fx12");
        }
    }

    [Category("Basic")]
    public string Fx13
    {
        get { return fx13; }
        set
        {
            fx13 = value;
            OnPropertyChanged("Fx13");
        }
    }

    [Category("Basic")]
    public string Fx14
    {
        get { return fx14; }
        set
        {
            fx14 = value;
            OnPropertyChanged("Fx14");
        }
    }

    [Category("Basic")]
    public string Fx15
    {
        get { return fx15; }
        set
        {
            fx15 = value;
            OnPropertyChanged("Fx15");
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises PropertyChanged for the given name; the null-conditional call does nothing when no
    /// handler is attached.
    /// </summary>
    protected void OnPropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
