/*
 * Holds text-display settings for seven kinds of text (key, label, function, installation,
 * technical, engraved and lrs), each with the same thirteen settings: visibility, dock, font size,
 * style, weight, stretch, colour, background, family, alignment, rotation and two offsets. The
 * constructor builds an instance from a SqlItem10 row, taking the name from X00 and parsing the
 * settings from the XML string in X02. GetSql does the reverse and writes every section back as
 * one unformatted XML string. Property setters store the value and raise PropertyChanged, and
 * Category attributes group each kind in a property grid. Copy builds an independent instance,
 * cloning brushes and recreating font families. The element and attribute codes read in the
 * constructor and written in GetSql must stay identical, or saved values will not load back.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;

namespace BELDANOR.References
{
    /// <summary>
    /// Obsahuje konfigurace zobrazení textů pro všechny typy (key, label, function, 
    /// installation, technical, engraved, lrs).
    /// Každý typ má vlastní sadu vlastností definovaných inline.
    /// </summary>
    [Editor("KeyFontColor", typeof(CustomColorPickerPalette))]
    [Editor("KeyFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("KeyFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("LabelFontColor", typeof(CustomColorPickerPalette))]
    [Editor("LabelFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("LabelFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("FunctionFontColor", typeof(CustomColorPickerPalette))]
    [Editor("FunctionFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("FunctionFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("InstallationFontColor", typeof(CustomColorPickerPalette))]
    [Editor("InstallationFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("InstallationFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("TechnicalFontColor", typeof(CustomColorPickerPalette))]
    [Editor("TechnicalFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("TechnicalFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("EngravedFontColor", typeof(CustomColorPickerPalette))]
    [Editor("EngravedFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("EngravedFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("LrsFontColor", typeof(CustomColorPickerPalette))]
    [Editor("LrsFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("LrsFontFamily", typeof(CustomFontFamilyEditor))]
    public class TorComponent : ITextOrientations, INotifyPropertyChanged
    {
        // §1 – Inline property storage
        #region Inline property storage
        private string name = "new";

        // Key settings. Every text kind below repeats this same thirteen-field layout, and each
        // field is tied to one public property, one attribute read in the constructor, one
        // attribute written by GetSql and one assignment in Copy. Adding or renaming a field means
        // changing all four places, or the value will be dropped on save, load or copy.
        private bool keyVisible;
        // The dock has no initializer, so it starts at the default value of TextOrientation until
        // a setter or the loading constructor replaces it.
        private TextOrientation keyDock;
        // A new instance starts at size 12. The loading constructor, however, sets 0 when a key
        // element exists but has no siz attribute, so the two defaults differ.
        private double keyFontSize = 12;
        private FontStyle keyFontStyle = FontStyles.Normal;
        private FontWeight keyFontWeight = FontWeights.Normal;
        private FontStretch keyFontStretch = FontStretches.Normal;
        // Brushes.Black and Brushes.Transparent are shared, frozen WPF brushes, so every new
        // instance points at the same objects. Copy clones them, which gives the copy modifiable
        // brushes of its own.
        private Brush keyFontColor = Brushes.Black;
        private Brush keyFontBackground = Brushes.Transparent;
        // A separate FontFamily object is created for each field. Segoe UI is also the fallback
        // the constructor uses when a section has no fam attribute.
        private FontFamily keyFontFamily = new FontFamily("Segoe UI");
        // With no initializer, alignment starts at the enum default, TextAlignment.Left.
        private TextAlignment keyFontAlign;
        // Rotation and both offsets start at 0. This matches what the constructor uses when their
        // attributes are missing, unlike font size.
        private double keyRotation;
        private double keyOffsetX;
        private double keyOffsetY;

        // Label settings, stored in the XML under the element lbl. Their defaults match the key
        // group field for field.
        private bool labelVisible;
        private TextOrientation labelDock;
        private double labelFontSize = 12;
        private FontStyle labelFontStyle = FontStyles.Normal;
        private FontWeight labelFontWeight = FontWeights.Normal;
        private FontStretch labelFontStretch = FontStretches.Normal;
        private Brush labelFontColor = Brushes.Black;
        private Brush labelFontBackground = Brushes.Transparent;
        private FontFamily labelFontFamily = new FontFamily("Segoe UI");
        private TextAlignment labelFontAlign;
        private double labelRotation;
        private double labelOffsetX;
        private double labelOffsetY;

        // Function settings, stored under the element fun, with the same defaults as the key
        // group.
        private bool functionVisible;
        private TextOrientation functionDock;
        private double functionFontSize = 12;
        private FontStyle functionFontStyle = FontStyles.Normal;
        private FontWeight functionFontWeight = FontWeights.Normal;
        private FontStretch functionFontStretch = FontStretches.Normal;
        private Brush functionFontColor = Brushes.Black;
        private Brush functionFontBackground = Brushes.Transparent;
        private FontFamily functionFontFamily = new FontFamily("Segoe UI");
        private TextAlignment functionFontAlign;
        private double functionRotation;
        private double functionOffsetX;
        private double functionOffsetY;

        // Installation settings, stored under the element ins, with the same defaults as the key
        // group.
        private bool installationVisible;
        private TextOrientation installationDock;
        private double installationFontSize = 12;
        private FontStyle installationFontStyle = FontStyles.Normal;
        private FontWeight installationFontWeight = FontWeights.Normal;
        private FontStretch installationFontStretch = FontStretches.Normal;
        private Brush installationFontColor = Brushes.Black;
        private Brush installationFontBackground = Brushes.Transparent;
        private FontFamily installationFontFamily = new FontFamily("Segoe UI");
        private TextAlignment installationFontAlign;
        private double installationRotation;
        private double installationOffsetX;
        private double installationOffsetY;

        // Technical settings, stored under the element tec, with the same defaults as the key
        // group.
        private bool technicalVisible;
        private TextOrientation technicalDock;
        private double technicalFontSize = 12;
        private FontStyle technicalFontStyle = FontStyles.Normal;
        private FontWeight technicalFontWeight = FontWeights.Normal;
        private FontStretch technicalFontStretch = FontStretches.Normal;
        private Brush technicalFontColor = Brushes.Black;
        private Brush technicalFontBackground = Brushes.Transparent;
        private FontFamily technicalFontFamily = new FontFamily("Segoe UI");
        private TextAlignment technicalFontAlign;
        private double technicalRotation;
        private double technicalOffsetX;
        private double technicalOffsetY;

        // Engraved settings, stored under the element eng, with the same defaults as the key
        // group.
        private bool engravedVisible;
        private TextOrientation engravedDock;
        private double engravedFontSize = 12;
        private FontStyle engravedFontStyle = FontStyles.Normal;
        private FontWeight engravedFontWeight = FontWeights.Normal;
        private FontStretch engravedFontStretch = FontStretches.Normal;
        private Brush engravedFontColor = Brushes.Black;
        private Brush engravedFontBackground = Brushes.Transparent;
        private FontFamily engravedFontFamily = new FontFamily("Segoe UI");
        private TextAlignment engravedFontAlign;
        private double engravedRotation;
        private double engravedOffsetX;
        private double engravedOffsetY;

        // Lrs settings, stored under the element lrs, with the same defaults as the key group.
        private bool lrsVisible;
        private TextOrientation lrsDock;
        private double lrsFontSize = 12;
        private FontStyle lrsFontStyle = FontStyles.Normal;
        private FontWeight lrsFontWeight = FontWeights.Normal;
        private FontStretch lrsFontStretch = FontStretches.Normal;
        private Brush lrsFontColor = Brushes.Black;
        private Brush lrsFontBackground = Brushes.Transparent;
        private FontFamily lrsFontFamily = new FontFamily("Segoe UI");
        private TextAlignment lrsFontAlign;
        private double lrsRotation;
        private double lrsOffsetX;
        private double lrsOffsetY;
        #endregion

        // §2 – Constructors
        #region Constructors
        public TorComponent() { }

        // Builds an instance from a stored row. If the section element for a text kind is absent,
        // that kind keeps its initializer defaults: hidden, size 12, black on transparent, Segoe
        // UI. For example, XML holding only a key element gives loaded key values and default
        // values for the other six kinds. Exceptions from XElement.Parse or double.Parse are not
        // caught here and pass to the caller.
        public TorComponent(SqlItem10 sqlItem)
        {
            // The name is read before the XML check, so a row with an empty X02 still gets its
            // name. A null X00 leaves the name null. GetSql then stores null in X00 but writes an
            // empty nam attribute.
            name = sqlItem.X00;
            // If the XML is null, empty or only whitespace, construction ends here with every
            // display setting at its default and no parsing attempted.
            if (string.IsNullOrWhiteSpace(sqlItem.X02)) return;

            // The root element's name is not checked. Only its direct children named key, lbl,
            // fun, ins, tec, eng and lrs are looked up; other children and attributes, including
            // the nam attribute GetSql writes, are ignored. Malformed XML makes XElement.Parse
            // throw an XmlException.
            XElement root = XElement.Parse(sqlItem.X02);

            // Each section is read only when its element exists. If a child name appears twice,
            // Element returns only the first one. Inside a section every attribute is read on its
            // own, so a missing attribute falls back for that attribute alone, not for the whole
            // section.
            XElement key = root.Element("key");
            if (key != null)
            {
                // Visibility is true only for the exact string 1. A missing attribute, the empty
                // string GetSql writes for false, or any other text such as true all give false.
                keyVisible = (string)key.Attribute("vis") == "1";
                // A missing dok attribute is turned into an empty string before
                // FontSerializer.TextDockDeserialize is called, so the deserializer never receives
                // null. What it returns for empty or unknown text is decided inside
                // FontSerializer.
                keyDock = FontSerializer.TextDockDeserialize((string)key.Attribute("dok") ?? "");
                // Numbers are parsed with the invariant culture to match GetSql, which writes them
                // the same way. For example, 12.5 is stored as the text 12.5, and a
                // culture-sensitive parse under a decimal-comma culture such as Czech would not
                // read it as twelve and a half. A missing siz becomes 0, not 12, and text that is
                // not a number throws FormatException.
                keyFontSize = double.Parse((string)key.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                keyFontStyle = FontSerializer.StyleDeserialize((string)key.Attribute("sty") ?? "");
                keyFontWeight = FontSerializer.WeightDeserialize((string)key.Attribute("wgt") ?? "");
                keyFontStretch = FontSerializer.StretchDeserialize((string)key.Attribute("str") ?? "");
                // Colour and background strings go through BrushSerializer in both directions. A
                // missing attribute is passed as an empty string, and the brush stored is whatever
                // BrushSerializer.Deserialize returns for that text.
                keyFontColor = BrushSerializer.Deserialize((string)key.Attribute("clr") ?? "");
                keyFontBackground = BrushSerializer.Deserialize((string)key.Attribute("bkg") ?? "");
                // The Segoe UI fallback applies only when fam is absent. An empty fam, which
                // GetSql writes when the family is null, is passed to the FontFamily constructor
                // unchanged.
                keyFontFamily = new FontFamily((string)key.Attribute("fam") ?? "Segoe UI");
                // Alignment is read back through FontSerializer.TextAlignmentDeserialize, the
                // counterpart of the TextAlignmentSerialize call that GetSql uses for the aln
                // attribute.
                keyFontAlign = FontSerializer.TextAlignmentDeserialize((string)key.Attribute("aln") ?? "");
                // A missing rotation becomes 0, the same as the field's initializer. Non-numeric
                // text throws FormatException just as it does for the size.
                keyRotation = double.Parse((string)key.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                // Both offsets are parsed independently, so a section with ofx but no ofy loads
                // the given X value and a Y of 0.
                keyOffsetX = double.Parse((string)key.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                keyOffsetY = double.Parse((string)key.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // The label section uses the element lbl and repeats the key block attribute for
            // attribute. Both blocks must stay in step with each other and with the lbl element
            // written by GetSql.
            XElement lbl = root.Element("lbl");
            if (lbl != null)
            {
                labelVisible = (string)lbl.Attribute("vis") == "1";
                labelDock = FontSerializer.TextDockDeserialize((string)lbl.Attribute("dok") ?? "");
                labelFontSize = double.Parse((string)lbl.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                labelFontStyle = FontSerializer.StyleDeserialize((string)lbl.Attribute("sty") ?? "");
                labelFontWeight = FontSerializer.WeightDeserialize((string)lbl.Attribute("wgt") ?? "");
                labelFontStretch = FontSerializer.StretchDeserialize((string)lbl.Attribute("str") ?? "");
                labelFontColor = BrushSerializer.Deserialize((string)lbl.Attribute("clr") ?? "");
                labelFontBackground = BrushSerializer.Deserialize((string)lbl.Attribute("bkg") ?? "");
                labelFontFamily = new FontFamily((string)lbl.Attribute("fam") ?? "Segoe UI");
                labelFontAlign = FontSerializer.TextAlignmentDeserialize((string)lbl.Attribute("aln") ?? "");
                labelRotation = double.Parse((string)lbl.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                labelOffsetX = double.Parse((string)lbl.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                labelOffsetY = double.Parse((string)lbl.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // The element fun fills the function fields, with the same per-attribute fallbacks as
            // the key section.
            XElement fun = root.Element("fun");
            if (fun != null)
            {
                functionVisible = (string)fun.Attribute("vis") == "1";
                functionDock = FontSerializer.TextDockDeserialize((string)fun.Attribute("dok") ?? "");
                functionFontSize = double.Parse((string)fun.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                functionFontStyle = FontSerializer.StyleDeserialize((string)fun.Attribute("sty") ?? "");
                functionFontWeight = FontSerializer.WeightDeserialize((string)fun.Attribute("wgt") ?? "");
                functionFontStretch = FontSerializer.StretchDeserialize((string)fun.Attribute("str") ?? "");
                functionFontColor = BrushSerializer.Deserialize((string)fun.Attribute("clr") ?? "");
                functionFontBackground = BrushSerializer.Deserialize((string)fun.Attribute("bkg") ?? "");
                functionFontFamily = new FontFamily((string)fun.Attribute("fam") ?? "Segoe UI");
                functionFontAlign = FontSerializer.TextAlignmentDeserialize((string)fun.Attribute("aln") ?? "");
                functionRotation = double.Parse((string)fun.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                functionOffsetX = double.Parse((string)fun.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                functionOffsetY = double.Parse((string)fun.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // The element ins fills the installation fields, with the same per-attribute fallbacks
            // as the key section.
            XElement ins = root.Element("ins");
            if (ins != null)
            {
                installationVisible = (string)ins.Attribute("vis") == "1";
                installationDock = FontSerializer.TextDockDeserialize((string)ins.Attribute("dok") ?? "");
                installationFontSize = double.Parse((string)ins.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                installationFontStyle = FontSerializer.StyleDeserialize((string)ins.Attribute("sty") ?? "");
                installationFontWeight = FontSerializer.WeightDeserialize((string)ins.Attribute("wgt") ?? "");
                installationFontStretch = FontSerializer.StretchDeserialize((string)ins.Attribute("str") ?? "");
                installationFontColor = BrushSerializer.Deserialize((string)ins.Attribute("clr") ?? "");
                installationFontBackground = BrushSerializer.Deserialize((string)ins.Attribute("bkg") ?? "");
                installationFontFamily = new FontFamily((string)ins.Attribute("fam") ?? "Segoe UI");
                installationFontAlign = FontSerializer.TextAlignmentDeserialize((string)ins.Attribute("aln") ?? "");
                installationRotation = double.Parse((string)ins.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                installationOffsetX = double.Parse((string)ins.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                installationOffsetY = double.Parse((string)ins.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // The element tec fills the technical fields, with the same per-attribute fallbacks as
            // the key section.
            XElement tec = root.Element("tec");
            if (tec != null)
            {
                technicalVisible = (string)tec.Attribute("vis") == "1";
                technicalDock = FontSerializer.TextDockDeserialize((string)tec.Attribute("dok") ?? "");
                technicalFontSize = double.Parse((string)tec.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                technicalFontStyle = FontSerializer.StyleDeserialize((string)tec.Attribute("sty") ?? "");
                technicalFontWeight = FontSerializer.WeightDeserialize((string)tec.Attribute("wgt") ?? "");
                technicalFontStretch = FontSerializer.StretchDeserialize((string)tec.Attribute("str") ?? "");
                technicalFontColor = BrushSerializer.Deserialize((string)tec.Attribute("clr") ?? "");
                technicalFontBackground = BrushSerializer.Deserialize((string)tec.Attribute("bkg") ?? "");
                technicalFontFamily = new FontFamily((string)tec.Attribute("fam") ?? "Segoe UI");
                technicalFontAlign = FontSerializer.TextAlignmentDeserialize((string)tec.Attribute("aln") ?? "");
                technicalRotation = double.Parse((string)tec.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                technicalOffsetX = double.Parse((string)tec.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                technicalOffsetY = double.Parse((string)tec.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // The element eng fills the engraved fields, with the same per-attribute fallbacks as
            // the key section.
            XElement eng = root.Element("eng");
            if (eng != null)
            {
                engravedVisible = (string)eng.Attribute("vis") == "1";
                engravedDock = FontSerializer.TextDockDeserialize((string)eng.Attribute("dok") ?? "");
                engravedFontSize = double.Parse((string)eng.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                engravedFontStyle = FontSerializer.StyleDeserialize((string)eng.Attribute("sty") ?? "");
                engravedFontWeight = FontSerializer.WeightDeserialize((string)eng.Attribute("wgt") ?? "");
                engravedFontStretch = FontSerializer.StretchDeserialize((string)eng.Attribute("str") ?? "");
                engravedFontColor = BrushSerializer.Deserialize((string)eng.Attribute("clr") ?? "");
                engravedFontBackground = BrushSerializer.Deserialize((string)eng.Attribute("bkg") ?? "");
                engravedFontFamily = new FontFamily((string)eng.Attribute("fam") ?? "Segoe UI");
                engravedFontAlign = FontSerializer.TextAlignmentDeserialize((string)eng.Attribute("aln") ?? "");
                engravedRotation = double.Parse((string)eng.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                engravedOffsetX = double.Parse((string)eng.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                engravedOffsetY = double.Parse((string)eng.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // The element lrs fills the lrs fields and is the last section read. After it, each of
            // the seven kinds holds either loaded or default values.
            XElement lrs = root.Element("lrs");
            if (lrs != null)
            {
                lrsVisible = (string)lrs.Attribute("vis") == "1";
                lrsDock = FontSerializer.TextDockDeserialize((string)lrs.Attribute("dok") ?? "");
                lrsFontSize = double.Parse((string)lrs.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                lrsFontStyle = FontSerializer.StyleDeserialize((string)lrs.Attribute("sty") ?? "");
                lrsFontWeight = FontSerializer.WeightDeserialize((string)lrs.Attribute("wgt") ?? "");
                lrsFontStretch = FontSerializer.StretchDeserialize((string)lrs.Attribute("str") ?? "");
                lrsFontColor = BrushSerializer.Deserialize((string)lrs.Attribute("clr") ?? "");
                lrsFontBackground = BrushSerializer.Deserialize((string)lrs.Attribute("bkg") ?? "");
                lrsFontFamily = new FontFamily((string)lrs.Attribute("fam") ?? "Segoe UI");
                lrsFontAlign = FontSerializer.TextAlignmentDeserialize((string)lrs.Attribute("aln") ?? "");
                lrsRotation = double.Parse((string)lrs.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                lrsOffsetX = double.Parse((string)lrs.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                lrsOffsetY = double.Parse((string)lrs.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }
        }
        #endregion

        // §3 – Properties
        #region Properties

        #region Basic
        [Category("Basic")]
        public string Name
        {
            get { return name; }
            // Setting Name changes what GetSql puts in X00 and in the nam attribute. The setter
            // has no validation and raises PropertyChanged on every assignment, even when the
            // value is unchanged or null.
            set { name = value; OnPropertyChanged(nameof(Name)); }
        }
        #endregion

        #region Key
        // The Key category groups these properties in a property grid. Each setter here and below
        // stores the value in its field first and then raises PropertyChanged with the property's
        // own name. That name comes from nameof, so renaming the property keeps the event name in
        // sync.
        [Category("Key")]
        public bool KeyVisible
        {
            get { return keyVisible; }
            set { keyVisible = value; OnPropertyChanged(nameof(KeyVisible)); }
        }

        // The dock reaches storage only through FontSerializer.TextDockSerialize in GetSql and
        // returns only through TextDockDeserialize. A TextOrientation value survives a save and
        // load only if both handle it.
        [Category("Key")]
        public TextOrientation KeyDock
        {
            get { return keyDock; }
            set { keyDock = value; OnPropertyChanged(nameof(KeyDock)); }
        }

        // No range check is made, so zero, negative or very large sizes are stored, raised and
        // saved as given. For example, -3 is saved as siz -3 and loads back as -3.
        [Category("Key")]
        public double KeyFontSize
        {
            get { return keyFontSize; }
            set { keyFontSize = value; OnPropertyChanged(nameof(KeyFontSize)); }
        }

        // FontStyle, FontWeight and FontStretch are WPF structs. The getters therefore return
        // copies, and Copy can assign these fields directly without sharing anything.
        [Category("Key")]
        public FontStyle KeyFontStyle
        {
            get { return keyFontStyle; }
            set { keyFontStyle = value; OnPropertyChanged(nameof(KeyFontStyle)); }
        }

        [Category("Key")]
        public FontWeight KeyFontWeight
        {
            get { return keyFontWeight; }
            set { keyFontWeight = value; OnPropertyChanged(nameof(KeyFontWeight)); }
        }

        [Category("Key")]
        public FontStretch KeyFontStretch
        {
            get { return keyFontStretch; }
            set { keyFontStretch = value; OnPropertyChanged(nameof(KeyFontStretch)); }
        }

        // Any brush can be assigned, including null. GetSql passes it to BrushSerializer.Serialize
        // unchanged, while Copy calls Clone on it, so Copy needs a non-null brush in every colour
        // and background field.
        [Category("Key")]
        public Brush KeyFontColor
        {
            get { return keyFontColor; }
            set { keyFontColor = value; OnPropertyChanged(nameof(KeyFontColor)); }
        }

        // The background brush follows the same rules as the text colour. Its default is the
        // shared frozen transparent brush.
        [Category("Key")]
        public Brush KeyFontBackground
        {
            get { return keyFontBackground; }
            set { keyFontBackground = value; OnPropertyChanged(nameof(KeyFontBackground)); }
        }

        // GetSql writes a null family as an empty fam attribute. Copy reads Source from the
        // family, so Copy needs a non-null family in every family field.
        [Category("Key")]
        public FontFamily KeyFontFamily
        {
            get { return keyFontFamily; }
            set { keyFontFamily = value; OnPropertyChanged(nameof(KeyFontFamily)); }
        }

        // Alignment is saved as aln through FontSerializer.TextAlignmentSerialize and restored by
        // the matching deserializer in the constructor.
        [Category("Key")]
        public TextAlignment KeyFontAlign
        {
            get { return keyFontAlign; }
            set { keyFontAlign = value; OnPropertyChanged(nameof(KeyFontAlign)); }
        }

        // Rotation is kept exactly as given, with no wrapping, so 370 stays 370 rather than
        // becoming 10. It is written with the invariant culture like the other numbers.
        [Category("Key")]
        public double KeyRotation
        {
            get { return keyRotation; }
            set { keyRotation = value; OnPropertyChanged(nameof(KeyRotation)); }
        }

        // Offsets are plain doubles with no limits. X and Y are saved separately as ofx and ofy,
        // and each defaults to 0 on load when absent.
        [Category("Key")]
        public double KeyOffsetX
        {
            get { return keyOffsetX; }
            set { keyOffsetX = value; OnPropertyChanged(nameof(KeyOffsetX)); }
        }

        [Category("Key")]
        public double KeyOffsetY
        {
            get { return keyOffsetY; }
            set { keyOffsetY = value; OnPropertyChanged(nameof(KeyOffsetY)); }
        }
        #endregion

        #region Label
        // The Label category repeats the key pattern. These properties read and write the label
        // fields, which GetSql stores in the lbl element.
        [Category("Label")]
        public bool LabelVisible
        {
            get { return labelVisible; }
            set { labelVisible = value; OnPropertyChanged(nameof(LabelVisible)); }
        }

        [Category("Label")]
        public TextOrientation LabelDock
        {
            get { return labelDock; }
            set { labelDock = value; OnPropertyChanged(nameof(LabelDock)); }
        }

        [Category("Label")]
        public double LabelFontSize
        {
            get { return labelFontSize; }
            set { labelFontSize = value; OnPropertyChanged(nameof(LabelFontSize)); }
        }

        [Category("Label")]
        public FontStyle LabelFontStyle
        {
            get { return labelFontStyle; }
            set { labelFontStyle = value; OnPropertyChanged(nameof(LabelFontStyle)); }
        }

        [Category("Label")]
        public FontWeight LabelFontWeight
        {
            get { return labelFontWeight; }
            set { labelFontWeight = value; OnPropertyChanged(nameof(LabelFontWeight)); }
        }

        [Category("Label")]
        public FontStretch LabelFontStretch
        {
            get { return labelFontStretch; }
            set { labelFontStretch = value; OnPropertyChanged(nameof(LabelFontStretch)); }
        }

        [Category("Label")]
        public Brush LabelFontColor
        {
            get { return labelFontColor; }
            set { labelFontColor = value; OnPropertyChanged(nameof(LabelFontColor)); }
        }

        [Category("Label")]
        public Brush LabelFontBackground
        {
            get { return labelFontBackground; }
            set { labelFontBackground = value; OnPropertyChanged(nameof(LabelFontBackground)); }
        }

        [Category("Label")]
        public FontFamily LabelFontFamily
        {
            get { return labelFontFamily; }
            set { labelFontFamily = value; OnPropertyChanged(nameof(LabelFontFamily)); }
        }

        [Category("Label")]
        public TextAlignment LabelFontAlign
        {
            get { return labelFontAlign; }
            set { labelFontAlign = value; OnPropertyChanged(nameof(LabelFontAlign)); }
        }

        [Category("Label")]
        public double LabelRotation
        {
            get { return labelRotation; }
            set { labelRotation = value; OnPropertyChanged(nameof(LabelRotation)); }
        }

        [Category("Label")]
        public double LabelOffsetX
        {
            get { return labelOffsetX; }
            set { labelOffsetX = value; OnPropertyChanged(nameof(LabelOffsetX)); }
        }

        [Category("Label")]
        public double LabelOffsetY
        {
            get { return labelOffsetY; }
            set { labelOffsetY = value; OnPropertyChanged(nameof(LabelOffsetY)); }
        }
        #endregion

        #region Function
        // The Function category repeats the key pattern. These properties read and write the
        // function fields, which GetSql stores in the fun element.
        [Category("Function")]
        public bool FunctionVisible
        {
            get { return functionVisible; }
            set { functionVisible = value; OnPropertyChanged(nameof(FunctionVisible)); }
        }

        [Category("Function")]
        public TextOrientation FunctionDock
        {
            get { return functionDock; }
            set { functionDock = value; OnPropertyChanged(nameof(FunctionDock)); }
        }

        [Category("Function")]
        public double FunctionFontSize
        {
            get { return functionFontSize; }
            set { functionFontSize = value; OnPropertyChanged(nameof(FunctionFontSize)); }
        }

        [Category("Function")]
        public FontStyle FunctionFontStyle
        {
            get { return functionFontStyle; }
            set { functionFontStyle = value; OnPropertyChanged(nameof(FunctionFontStyle)); }
        }

        [Category("Function")]
        public FontWeight FunctionFontWeight
        {
            get { return functionFontWeight; }
            set { functionFontWeight = value; OnPropertyChanged(nameof(FunctionFontWeight)); }
        }

        [Category("Function")]
        public FontStretch FunctionFontStretch
        {
            get { return functionFontStretch; }
            set { functionFontStretch = value; OnPropertyChanged(nameof(FunctionFontStretch)); }
        }

        [Category("Function")]
        public Brush FunctionFontColor
        {
            get { return functionFontColor; }
            set { functionFontColor = value; OnPropertyChanged(nameof(FunctionFontColor)); }
        }

        [Category("Function")]
        public Brush FunctionFontBackground
        {
            get { return functionFontBackground; }
            set { functionFontBackground = value; OnPropertyChanged(nameof(FunctionFontBackground)); }
        }

        [Category("Function")]
        public FontFamily FunctionFontFamily
        {
            get { return functionFontFamily; }
            set { functionFontFamily = value; OnPropertyChanged(nameof(FunctionFontFamily)); }
        }

        [Category("Function")]
        public TextAlignment FunctionFontAlign
        {
            get { return functionFontAlign; }
            set { functionFontAlign = value; OnPropertyChanged(nameof(FunctionFontAlign)); }
        }

        [Category("Function")]
        public double FunctionRotation
        {
            get { return functionRotation; }
            set { functionRotation = value; OnPropertyChanged(nameof(FunctionRotation)); }
        }

        [Category("Function")]
        public double FunctionOffsetX
        {
            get { return functionOffsetX; }
            set { functionOffsetX = value; OnPropertyChanged(nameof(FunctionOffsetX)); }
        }

        [Category("Function")]
        public double FunctionOffsetY
        {
            get { return functionOffsetY; }
            set { functionOffsetY = value; OnPropertyChanged(nameof(FunctionOffsetY)); }
        }
        #endregion

        #region Installation
        // The Installation category repeats the key pattern. These properties read and write the
        // installation fields, which GetSql stores in the ins element.
        [Category("Installation")]
        public bool InstallationVisible
        {
            get { return installationVisible; }
            set { installationVisible = value; OnPropertyChanged(nameof(InstallationVisible)); }
        }

        [Category("Installation")]
        public TextOrientation InstallationDock
        {
            get { return installationDock; }
            set { installationDock = value; OnPropertyChanged(nameof(InstallationDock)); }
        }

        [Category("Installation")]
        public double InstallationFontSize
        {
            get { return installationFontSize; }
            set { installationFontSize = value; OnPropertyChanged(nameof(InstallationFontSize)); }
        }

        [Category("Installation")]
        public FontStyle InstallationFontStyle
        {
            get { return installationFontStyle; }
            set { installationFontStyle = value; OnPropertyChanged(nameof(InstallationFontStyle)); }
        }

        [Category("Installation")]
        public FontWeight InstallationFontWeight
        {
            get { return installationFontWeight; }
            set { installationFontWeight = value; OnPropertyChanged(nameof(InstallationFontWeight)); }
        }

        [Category("Installation")]
        public FontStretch InstallationFontStretch
        {
            get { return installationFontStretch; }
            set { installationFontStretch = value; OnPropertyChanged(nameof(InstallationFontStretch)); }
        }

        [Category("Installation")]
        public Brush InstallationFontColor
        {
            get { return installationFontColor; }
            set { installationFontColor = value; OnPropertyChanged(nameof(InstallationFontColor)); }
        }

        [Category("Installation")]
        public Brush InstallationFontBackground
        {
            get { return installationFontBackground; }
            set { installationFontBackground = value; OnPropertyChanged(nameof(InstallationFontBackground)); }
        }

        [Category("Installation")]
        public FontFamily InstallationFontFamily
        {
            get { return installationFontFamily; }
            set { installationFontFamily = value; OnPropertyChanged(nameof(InstallationFontFamily)); }
        }

        [Category("Installation")]
        public TextAlignment InstallationFontAlign
        {
            get { return installationFontAlign; }
            set { installationFontAlign = value; OnPropertyChanged(nameof(InstallationFontAlign)); }
        }

        [Category("Installation")]
        public double InstallationRotation
        {
            get { return installationRotation; }
            set { installationRotation = value; OnPropertyChanged(nameof(InstallationRotation)); }
        }

        [Category("Installation")]
        public double InstallationOffsetX
        {
            get { return installationOffsetX; }
            set { installationOffsetX = value; OnPropertyChanged(nameof(InstallationOffsetX)); }
        }

        [Category("Installation")]
        public double InstallationOffsetY
        {
            get { return installationOffsetY; }
            set { installationOffsetY = value; OnPropertyChanged(nameof(InstallationOffsetY)); }
        }
        #endregion

        #region Technical
        // The Technical category repeats the key pattern. These properties read and write the
        // technical fields, which GetSql stores in the tec element.
        [Category("Technical")]
        public bool TechnicalVisible
        {
            get { return technicalVisible; }
            set { technicalVisible = value; OnPropertyChanged(nameof(TechnicalVisible)); }
        }

        [Category("Technical")]
        public TextOrientation TechnicalDock
        {
            get { return technicalDock; }
            set { technicalDock = value; OnPropertyChanged(nameof(TechnicalDock)); }
        }

        [Category("Technical")]
        public double TechnicalFontSize
        {
            get { return technicalFontSize; }
            set { technicalFontSize = value; OnPropertyChanged(nameof(TechnicalFontSize)); }
        }

        [Category("Technical")]
        public FontStyle TechnicalFontStyle
        {
            get { return technicalFontStyle; }
            set { technicalFontStyle = value; OnPropertyChanged(nameof(TechnicalFontStyle)); }
        }

        [Category("Technical")]
        public FontWeight TechnicalFontWeight
        {
            get { return technicalFontWeight; }
            set { technicalFontWeight = value; OnPropertyChanged(nameof(TechnicalFontWeight)); }
        }

        [Category("Technical")]
        public FontStretch TechnicalFontStretch
        {
            get { return technicalFontStretch; }
            set { technicalFontStretch = value; OnPropertyChanged(nameof(TechnicalFontStretch)); }
        }

        [Category("Technical")]
        public Brush TechnicalFontColor
        {
            get { return technicalFontColor; }
            set { technicalFontColor = value; OnPropertyChanged(nameof(TechnicalFontColor)); }
        }

        [Category("Technical")]
        public Brush TechnicalFontBackground
        {
            get { return technicalFontBackground; }
            set { technicalFontBackground = value; OnPropertyChanged(nameof(TechnicalFontBackground)); }
        }

        [Category("Technical")]
        public FontFamily TechnicalFontFamily
        {
            get { return technicalFontFamily; }
            set { technicalFontFamily = value; OnPropertyChanged(nameof(TechnicalFontFamily)); }
        }

        [Category("Technical")]
        public TextAlignment TechnicalFontAlign
        {
            get { return technicalFontAlign; }
            set { technicalFontAlign = value; OnPropertyChanged(nameof(TechnicalFontAlign)); }
        }

        [Category("Technical")]
        public double TechnicalRotation
        {
            get { return technicalRotation; }
            set { technicalRotation = value; OnPropertyChanged(nameof(TechnicalRotation)); }
        }

        [Category("Technical")]
        public double TechnicalOffsetX
        {
            get { return technicalOffsetX; }
            set { technicalOffsetX = value; OnPropertyChanged(nameof(TechnicalOffsetX)); }
        }

        [Category("Technical")]
        public double TechnicalOffsetY
        {
            get { return technicalOffsetY; }
            set { technicalOffsetY = value; OnPropertyChanged(nameof(TechnicalOffsetY)); }
        }
        #endregion

        #region Engraved
        // The Engraved category repeats the key pattern. These properties read and write the
        // engraved fields, which GetSql stores in the eng element.
        [Category("Engraved")]
        public bool EngravedVisible
        {
            get { return engravedVisible; }
            set { engravedVisible = value; OnPropertyChanged(nameof(EngravedVisible)); }
        }

        [Category("Engraved")]
        public TextOrientation EngravedDock
        {
            get { return engravedDock; }
            set { engravedDock = value; OnPropertyChanged(nameof(EngravedDock)); }
        }

        [Category("Engraved")]
        public double EngravedFontSize
        {
            get { return engravedFontSize; }
            set { engravedFontSize = value; OnPropertyChanged(nameof(EngravedFontSize)); }
        }

        [Category("Engraved")]
        public FontStyle EngravedFontStyle
        {
            get { return engravedFontStyle; }
            set { engravedFontStyle = value; OnPropertyChanged(nameof(EngravedFontStyle)); }
        }

        [Category("Engraved")]
        public FontWeight EngravedFontWeight
        {
            get { return engravedFontWeight; }
            set { engravedFontWeight = value; OnPropertyChanged(nameof(EngravedFontWeight)); }
        }

        [Category("Engraved")]
        public FontStretch EngravedFontStretch
        {
            get { return engravedFontStretch; }
            set { engravedFontStretch = value; OnPropertyChanged(nameof(EngravedFontStretch)); }
        }

        [Category("Engraved")]
        public Brush EngravedFontColor
        {
            get { return engravedFontColor; }
            set { engravedFontColor = value; OnPropertyChanged(nameof(EngravedFontColor)); }
        }

        [Category("Engraved")]
        public Brush EngravedFontBackground
        {
            get { return engravedFontBackground; }
            set { engravedFontBackground = value; OnPropertyChanged(nameof(EngravedFontBackground)); }
        }

        [Category("Engraved")]
        public FontFamily EngravedFontFamily
        {
            get { return engravedFontFamily; }
            set { engravedFontFamily = value; OnPropertyChanged(nameof(EngravedFontFamily)); }
        }

        [Category("Engraved")]
        public TextAlignment EngravedFontAlign
        {
            get { return engravedFontAlign; }
            set { engravedFontAlign = value; OnPropertyChanged(nameof(EngravedFontAlign)); }
        }

        [Category("Engraved")]
        public double EngravedRotation
        {
            get { return engravedRotation; }
            set { engravedRotation = value; OnPropertyChanged(nameof(EngravedRotation)); }
        }

        [Category("Engraved")]
        public double EngravedOffsetX
        {
            get { return engravedOffsetX; }
            set { engravedOffsetX = value; OnPropertyChanged(nameof(EngravedOffsetX)); }
        }

        [Category("Engraved")]
        public double EngravedOffsetY
        {
            get { return engravedOffsetY; }
            set { engravedOffsetY = value; OnPropertyChanged(nameof(EngravedOffsetY)); }
        }
        #endregion

        #region Lrs
        // The Lrs category repeats the key pattern. These properties read and write the lrs
        // fields, which GetSql stores in the lrs element.
        [Category("Lrs")]
        public bool LrsVisible
        {
            get { return lrsVisible; }
            set { lrsVisible = value; OnPropertyChanged(nameof(LrsVisible)); }
        }

        [Category("Lrs")]
        public TextOrientation LrsDock
        {
            get { return lrsDock; }
            set { lrsDock = value; OnPropertyChanged(nameof(LrsDock)); }
        }

        [Category("Lrs")]
        public double LrsFontSize
        {
            get { return lrsFontSize; }
            set { lrsFontSize = value; OnPropertyChanged(nameof(LrsFontSize)); }
        }

        [Category("Lrs")]
        public FontStyle LrsFontStyle
        {
            get { return lrsFontStyle; }
            set { lrsFontStyle = value; OnPropertyChanged(nameof(LrsFontStyle)); }
        }

        [Category("Lrs")]
        public FontWeight LrsFontWeight
        {
            get { return lrsFontWeight; }
            set { lrsFontWeight = value; OnPropertyChanged(nameof(LrsFontWeight)); }
        }

        [Category("Lrs")]
        public FontStretch LrsFontStretch
        {
            get { return lrsFontStretch; }
            set { lrsFontStretch = value; OnPropertyChanged(nameof(LrsFontStretch)); }
        }

        [Category("Lrs")]
        public Brush LrsFontColor
        {
            get { return lrsFontColor; }
            set { lrsFontColor = value; OnPropertyChanged(nameof(LrsFontColor)); }
        }

        [Category("Lrs")]
        public Brush LrsFontBackground
        {
            get { return lrsFontBackground; }
            set { lrsFontBackground = value; OnPropertyChanged(nameof(LrsFontBackground)); }
        }

        [Category("Lrs")]
        public FontFamily LrsFontFamily
        {
            get { return lrsFontFamily; }
            set { lrsFontFamily = value; OnPropertyChanged(nameof(LrsFontFamily)); }
        }

        [Category("Lrs")]
        public TextAlignment LrsFontAlign
        {
            get { return lrsFontAlign; }
            set { lrsFontAlign = value; OnPropertyChanged(nameof(LrsFontAlign)); }
        }

        [Category("Lrs")]
        public double LrsRotation
        {
            get { return lrsRotation; }
            set { lrsRotation = value; OnPropertyChanged(nameof(LrsRotation)); }
        }

        [Category("Lrs")]
        public double LrsOffsetX
        {
            get { return lrsOffsetX; }
            set { lrsOffsetX = value; OnPropertyChanged(nameof(LrsOffsetX)); }
        }

        [Category("Lrs")]
        public double LrsOffsetY
        {
            get { return lrsOffsetY; }
            set { lrsOffsetY = value; OnPropertyChanged(nameof(LrsOffsetY)); }
        }
        #endregion

        #endregion

        // §4 – SQL persistence
        #region SQL Persistence
        public SqlItem10 GetSql()
        {
            // Each call builds a new SqlItem10 from the current field values. The component itself
            // is not changed and no events are raised.
            SqlItem10 sql = new SqlItem10();
            sql.X00 = name;
            // X01 is always set to the constant 1, and the loading constructor does not read X01
            // back.
            sql.X01 = "1";

            // The root tor element carries the name and one child for each text kind: always all
            // seven, each with all thirteen attributes. A row saved here therefore loads back
            // without using the constructor's missing-attribute defaults. False visibility is
            // written as an empty string, which loads back as false because only 1 counts as true.
            XElement xml = new XElement("tor",
                new XAttribute("nam", name ?? ""),
                new XElement("key",
                    new XAttribute("vis", keyVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(keyDock)),
                    new XAttribute("siz", keyFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(keyFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(keyFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(keyFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(keyFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(keyFontBackground)),
                    new XAttribute("fam", keyFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(keyFontAlign)),
                    new XAttribute("rot", keyRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", keyOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", keyOffsetY.ToString(CultureInfo.InvariantCulture))
                ),
                new XElement("lbl",
                    new XAttribute("vis", labelVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(labelDock)),
                    new XAttribute("siz", labelFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(labelFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(labelFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(labelFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(labelFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(labelFontBackground)),
                    new XAttribute("fam", labelFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(labelFontAlign)),
                    new XAttribute("rot", labelRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", labelOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", labelOffsetY.ToString(CultureInfo.InvariantCulture))
                ),
                new XElement("fun",
                    new XAttribute("vis", functionVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(functionDock)),
                    new XAttribute("siz", functionFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(functionFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(functionFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(functionFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(functionFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(functionFontBackground)),
                    new XAttribute("fam", functionFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(functionFontAlign)),
                    new XAttribute("rot", functionRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", functionOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", functionOffsetY.ToString(CultureInfo.InvariantCulture))
                ),
                new XElement("ins",
                    new XAttribute("vis", installationVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(installationDock)),
                    new XAttribute("siz", installationFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(installationFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(installationFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(installationFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(installationFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(installationFontBackground)),
                    new XAttribute("fam", installationFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(installationFontAlign)),
                    new XAttribute("rot", installationRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", installationOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", installationOffsetY.ToString(CultureInfo.InvariantCulture))
                ),
                new XElement("tec",
                    new XAttribute("vis", technicalVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(technicalDock)),
                    new XAttribute("siz", technicalFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(technicalFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(technicalFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(technicalFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(technicalFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(technicalFontBackground)),
                    new XAttribute("fam", technicalFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(technicalFontAlign)),
                    new XAttribute("rot", technicalRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", technicalOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", technicalOffsetY.ToString(CultureInfo.InvariantCulture))
                ),
                new XElement("eng",
                    new XAttribute("vis", engravedVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(engravedDock)),
                    new XAttribute("siz", engravedFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(engravedFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(engravedFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(engravedFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(engravedFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(engravedFontBackground)),
                    new XAttribute("fam", engravedFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(engravedFontAlign)),
                    new XAttribute("rot", engravedRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", engravedOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", engravedOffsetY.ToString(CultureInfo.InvariantCulture))
                ),
                new XElement("lrs",
                    new XAttribute("vis", lrsVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(lrsDock)),
                    new XAttribute("siz", lrsFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(lrsFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(lrsFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(lrsFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(lrsFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(lrsFontBackground)),
                    new XAttribute("fam", lrsFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(lrsFontAlign)),
                    new XAttribute("rot", lrsRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", lrsOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", lrsOffsetY.ToString(CultureInfo.InvariantCulture))
                )
            );

            // DisableFormatting keeps the XML on one line with no added indentation. The
            // constructor parses the text the same way either way.
            sql.X02 = xml.ToString(SaveOptions.DisableFormatting);
            // Only X00, X01 and X02 are assigned here. Any other members of the returned item keep
            // whatever its parameterless constructor gives them.
            return sql;
        }
        #endregion

        // §5 – Copy
        #region Copy
        public ITextOrientations Copy()
        {
            // The object initializer sets the private fields directly and bypasses the setters. No
            // PropertyChanged is raised, and the new instance starts with no subscribers. Numbers,
            // booleans, enums and the font structs are copied by value. Brushes are cloned, so the
            // copy gets modifiable brushes independent of the source. Font families are recreated
            // from their Source name, so the copy never shares these objects with the original.
            return new TorComponent
            {
                name = name,

                keyVisible = keyVisible,
                keyDock = keyDock,
                keyFontSize = keyFontSize,
                keyFontStyle = keyFontStyle,
                keyFontWeight = keyFontWeight,
                keyFontStretch = keyFontStretch,
                keyFontColor = keyFontColor.Clone(),
                keyFontBackground = keyFontBackground.Clone(),
                keyFontFamily = new FontFamily(keyFontFamily.Source),
                keyFontAlign = keyFontAlign,
                keyRotation = keyRotation,
                keyOffsetX = keyOffsetX,
                keyOffsetY = keyOffsetY,

                labelVisible = labelVisible,
                labelDock = labelDock,
                labelFontSize = labelFontSize,
                labelFontStyle = labelFontStyle,
                labelFontWeight = labelFontWeight,
                labelFontStretch = labelFontStretch,
                labelFontColor = labelFontColor.Clone(),
                labelFontBackground = labelFontBackground.Clone(),
                labelFontFamily = new FontFamily(labelFontFamily.Source),
                labelFontAlign = labelFontAlign,
                labelRotation = labelRotation,
                labelOffsetX = labelOffsetX,
                labelOffsetY = labelOffsetY,

                functionVisible = functionVisible,
                functionDock = functionDock,
                functionFontSize = functionFontSize,
                functionFontStyle = functionFontStyle,
                functionFontWeight = functionFontWeight,
                functionFontStretch = functionFontStretch,
                functionFontColor = functionFontColor.Clone(),
                functionFontBackground = functionFontBackground.Clone(),
                functionFontFamily = new FontFamily(functionFontFamily.Source),
                functionFontAlign = functionFontAlign,
                functionRotation = functionRotation,
                functionOffsetX = functionOffsetX,
                functionOffsetY = functionOffsetY,

                installationVisible = installationVisible,
                installationDock = installationDock,
                installationFontSize = installationFontSize,
                installationFontStyle = installationFontStyle,
                installationFontWeight = installationFontWeight,
                installationFontStretch = installationFontStretch,
                installationFontColor = installationFontColor.Clone(),
                installationFontBackground = installationFontBackground.Clone(),
                installationFontFamily = new FontFamily(installationFontFamily.Source),
                installationFontAlign = installationFontAlign,
                installationRotation = installationRotation,
                installationOffsetX = installationOffsetX,
                installationOffsetY = installationOffsetY,

                technicalVisible = technicalVisible,
                technicalDock = technicalDock,
                technicalFontSize = technicalFontSize,
                technicalFontStyle = technicalFontStyle,
                technicalFontWeight = technicalFontWeight,
                technicalFontStretch = technicalFontStretch,
                technicalFontColor = technicalFontColor.Clone(),
                technicalFontBackground = technicalFontBackground.Clone(),
                technicalFontFamily = new FontFamily(technicalFontFamily.Source),
                technicalFontAlign = technicalFontAlign,
                technicalRotation = technicalRotation,
                technicalOffsetX = technicalOffsetX,
                technicalOffsetY = technicalOffsetY,

                engravedVisible = engravedVisible,
                engravedDock = engravedDock,
                engravedFontSize = engravedFontSize,
                engravedFontStyle = engravedFontStyle,
                engravedFontWeight = engravedFontWeight,
                engravedFontStretch = engravedFontStretch,
                engravedFontColor = engravedFontColor.Clone(),
                engravedFontBackground = engravedFontBackground.Clone(),
                engravedFontFamily = new FontFamily(engravedFontFamily.Source),
                engravedFontAlign = engravedFontAlign,
                engravedRotation = engravedRotation,
                engravedOffsetX = engravedOffsetX,
                engravedOffsetY = engravedOffsetY,

                lrsVisible = lrsVisible,
                lrsDock = lrsDock,
                lrsFontSize = lrsFontSize,
                lrsFontStyle = lrsFontStyle,
                lrsFontWeight = lrsFontWeight,
                lrsFontStretch = lrsFontStretch,
                lrsFontColor = lrsFontColor.Clone(),
                lrsFontBackground = lrsFontBackground.Clone(),
                lrsFontFamily = new FontFamily(lrsFontFamily.Source),
                lrsFontAlign = lrsFontAlign,
                lrsRotation = lrsRotation,
                lrsOffsetX = lrsOffsetX,
                lrsOffsetY = lrsOffsetY
            };
        }
        #endregion
        // §6 – INotifyPropertyChanged
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        // The parameter name hides the name field inside this method, so it always means the
        // property name passed in, never the component's own name.
        protected void OnPropertyChanged(string name)
        {
            // The null-conditional call makes raising the event a no-op when nothing is
            // subscribed. Handlers run synchronously on the calling thread before the setter
            // returns.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
