/*
 * Describes the mount drawn for a motor: description, height, width, colour, a geometry string and
 * a style, each with a property that raises PropertyChanged. GetJson writes all six under
 * two-letter keys, with numbers in invariant culture and the brush through BrushSerializer.
 * SetJson reads them back, GetRefLoop copies them into a reference object, and Clone and Copy
 * build equal new instances. The Editor attribute pairs MountColor with a custom colour picker
 * palette in the property grid.
 */
using Newtonsoft.Json.Linq;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.References;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Windows.Media;

namespace BELDANOR.Drawing.Elements;

[Editor("MountColor", typeof(CustomColorPickerPalette))]
public class xMotorMount : INotifyPropertyChanged
{
    #region Constructors

    public xMotorMount()//empty constructor
    {
        InitializeDefaults();
    }
    /// <summary>
    /// A new mount is 10 by 10, red and rectangle style, with empty description and geometry. The
    /// fields are set directly, so no events fire.
    /// </summary>
    private void InitializeDefaults()
    {
        mountDescription = "";
        mountHeight = 10;
        mountWidth = 10;
        mountColor = Brushes.Red;
        mountGeometry = "";
        mountStyle = MountStyle.Rectangle;
    }
    #endregion

    #region JsonSave
    public JObject GetJson()
    {
        JObject jsonObject = new JObject();
        jsonObject.Add("Mn", mountDescription);
        // Invariant culture keeps the decimal point fixed, so 12.5 is stored as "12.5" on any
        // machine and SetJson parses it back the same way.
        jsonObject.Add("Mh", mountHeight.ToString(System.Globalization.CultureInfo.InvariantCulture));
        jsonObject.Add("Mw", mountWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
        jsonObject.Add("Mc", BrushSerializer.Serialize( mountColor));
        jsonObject.Add("Mg", mountGeometry);
        jsonObject.Add("Ms", LoopHelper.SerializeMountStyle(mountStyle));
        return jsonObject;
    }

    public void SetJson(JObject json)
    {
        // Only the description goes through its public setter and raises PropertyChanged; the
        // other five fields are set without events.
        MountDescription = json["Mn"]?.ToString();
        // A missing or unparseable value gives 0.0, not the 10 used for new mounts; for example,
        // "abc" yields a height of 0.
        mountHeight = double.TryParse(json["Mh"]?.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double height) ? height : 0.0;
        mountWidth = double.TryParse(json["Mw"]?.ToString(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double width) ? width : 0.0;
        // A missing key passes null on to BrushSerializer and, below, to LoopHelper, and those
        // helpers decide the result.
        mountColor = BrushSerializer.Deserialize(json["Mc"]?.ToString());
        mountGeometry = json["Mg"]?.ToString();
        mountStyle = LoopHelper.DeserializeMountStyle(json["Ms"]?.ToString());
    }

    public RefLoopMount GetRefLoop()
    {
        return new RefLoopMount()
        {
            MountDescription = mountDescription,
            MountHeight = mountHeight,
            MountWidth = mountWidth,
            MountColor = mountColor,
            MountGeometry = mountGeometry,
            MountStyle = mountStyle
        };
    }
    #endregion

    #region Cloning
    public xMotorMount Clone()
    {
        // The new instance gets the same Brush reference, so original and clone share one brush
        // object. Clone and Copy build identical results.
        return new xMotorMount()
        {
            mountDescription = mountDescription,
            mountHeight = mountHeight,
            mountWidth = mountWidth,
            mountColor = mountColor,
            mountGeometry = mountGeometry,
            mountStyle = mountStyle
        };
    }
    public xMotorMount Copy()
    {
        return new xMotorMount()
        {
            mountDescription = mountDescription,
            mountHeight = mountHeight,
            mountWidth = mountWidth,
            mountColor = mountColor,
            mountGeometry = mountGeometry,
            mountStyle = mountStyle
        };
    }
    #endregion

    #region PropertyGridBinding
    private string mountDescription { get; set; }
    [Category("Basic")]
    public string MountDescription
    {
        get { return mountDescription; }
        set { mountDescription = value; OnMountPropertyChanged("MountDescription"); }
    }
    private double mountHeight { get; set; }
    [Category("Basic")]
    public double MountHeight
    {
        get { return mountHeight; }
        set { mountHeight = value; OnMountPropertyChanged("MountHeight"); }
    }
    private double mountWidth { get; set; }
    [Category("Basic")]
    public double MountWidth
    {
        get { return mountWidth; }
        set { mountWidth = value; OnMountPropertyChanged("MountWidth"); }
    }
    private Brush mountColor { get; set; }
    [Category("Basic")]
    public Brush MountColor
    {
        get { return mountColor; }
        set { mountColor = value; OnMountPropertyChanged("MountColor"); }
    }
    private string mountGeometry { get; set; }
    [Category("Basic")]
    public string MountGeometry
    {
        get { return mountGeometry; }
        set { mountGeometry = value; OnMountPropertyChanged("MountGeometry"); }
    }
    private MountStyle mountStyle { get; set; }
    [Category("Basic")]
    public MountStyle MountStyle
    {
        get { return mountStyle; }
        set { mountStyle = value; OnMountPropertyChanged("MountStyle"); }
    }
    #endregion

    #region RRPropertyChanged
    public event PropertyChangedEventHandler? PropertyChanged;
    protected void OnMountPropertyChanged(string name)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
    #endregion
}
