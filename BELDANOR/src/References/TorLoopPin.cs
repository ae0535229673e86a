/*
 * Holds the display settings for four text labels of one pin: key, counter, potential and name.
 * Each label has the same thirteen settings: visibility, dock, font size, style, weight, stretch,
 * color, background, family, alignment, rotation and two offsets. The SqlItem10 constructor and
 * GetSql form a matched pair that loads and saves these settings as one line of XML in X02, with
 * the pin's name in X00. Public properties expose every setting in grid categories and raise
 * PropertyChanged on each set. Copy builds an independent duplicate with its own brush and font
 * family objects.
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
    /// Each attribute pairs a property name with an editor type. The name is taken through nameof,
    /// so renaming or removing that property breaks the build instead of leaving a stale string.
    /// Font family properties get CustomFontFamilyEditor, and color and background brushes get
    /// CustomColorPickerPalette. The Name, Potential, Counter and Key groups each get three
    /// attributes, twelve in all. No other property of this class is listed here.
    /// </summary>
    [Editor(nameof(NameFontFamily), typeof(CustomFontFamilyEditor))]
    [Editor(nameof(NameFontBackground), typeof(CustomColorPickerPalette))]
    [Editor(nameof(NameFontColor), typeof(CustomColorPickerPalette))]
    [Editor(nameof(PotentialFontFamily), typeof(CustomFontFamilyEditor))]
    [Editor(nameof(PotentialFontBackground), typeof(CustomColorPickerPalette))]
    [Editor(nameof(PotentialFontColor), typeof(CustomColorPickerPalette))]
    [Editor(nameof(CounterFontFamily), typeof(CustomFontFamilyEditor))]
    [Editor(nameof(CounterFontBackground), typeof(CustomColorPickerPalette))]
    [Editor(nameof(CounterFontColor), typeof(CustomColorPickerPalette))]
    [Editor(nameof(KeyFontFamily), typeof(CustomFontFamilyEditor))]
    [Editor(nameof(KeyFontBackground), typeof(CustomColorPickerPalette))]
    [Editor(nameof(KeyFontColor), typeof(CustomColorPickerPalette))]
    public class TorLoopPin : ITextOrientations, INotifyPropertyChanged
    {
        /// <summary>
        /// Starting name for a pin made with the parameterless constructor. The SqlItem10
        /// constructor replaces it with X00, and Copy carries it across unchanged.
        /// </summary>
        private string name = "new";

        /// <summary>
        /// Key label settings, stored under the key element. If a loaded row has no key element,
        /// these initial values remain: hidden, size 12, normal style, weight and stretch, black
        /// text on a transparent background in Segoe UI. Dock, alignment, rotation and both offsets
        /// stay at their enum or numeric zero; for TextAlignment that is Left.
        /// </summary>
        private bool keyVisible;
        private TextOrientation keyDock;
        private double keyFontSize = 12;
        private FontStyle keyFontStyle = FontStyles.Normal;
        private FontWeight keyFontWeight = FontWeights.Normal;
        private FontStretch keyFontStretch = FontStretches.Normal;
        private Brush keyFontColor = Brushes.Black;
        private Brush keyFontBackground = Brushes.Transparent;
        private FontFamily keyFontFamily = new("Segoe UI");
        private TextAlignment keyFontAlign;
        private double keyRotation;
        private double keyOffsetX;
        private double keyOffsetY;

        /// <summary>
        /// Counter label settings, stored under the cnt element. They have the same thirteen
        /// members and the same initial values as the key group.
        /// </summary>
        private bool counterVisible;
        private TextOrientation counterDock;
        private double counterFontSize = 12;
        private FontStyle counterFontStyle = FontStyles.Normal;
        private FontWeight counterFontWeight = FontWeights.Normal;
        private FontStretch counterFontStretch = FontStretches.Normal;
        private Brush counterFontColor = Brushes.Black;
        private Brush counterFontBackground = Brushes.Transparent;
        private FontFamily counterFontFamily = new("Segoe UI");
        private TextAlignment counterFontAlign;
        private double counterRotation;
        private double counterOffsetX;
        private double counterOffsetY;

        /// <summary>
        /// Backing fields of the Potential properties, stored under the vol element. The voltage
        /// prefix here, the Potential prefix on the properties and vol in the XML all refer to this
        /// one group. Renaming the public properties therefore leaves the stored format untouched.
        /// </summary>
        private bool voltageVisible;
        private TextOrientation voltageDock;
        private double voltageFontSize = 12;
        private FontStyle voltageFontStyle = FontStyles.Normal;
        private FontWeight voltageFontWeight = FontWeights.Normal;
        private FontStretch voltageFontStretch = FontStretches.Normal;
        private Brush voltageFontColor = Brushes.Black;
        private Brush voltageFontBackground = Brushes.Transparent;
        private FontFamily voltageFontFamily = new("Segoe UI");
        private TextAlignment voltageFontAlign;
        private double voltageRotation;
        private double voltageOffsetX;
        private double voltageOffsetY;

        /// <summary>
        /// Settings for how the name label is drawn, stored under the nam child element. They are
        /// separate from the name field, which holds the text itself.
        /// </summary>
        private bool nameVisible;
        private TextOrientation nameDock;
        private double nameFontSize = 12;
        private FontStyle nameFontStyle = FontStyles.Normal;
        private FontWeight nameFontWeight = FontWeights.Normal;
        private FontStretch nameFontStretch = FontStretches.Normal;
        private Brush nameFontColor = Brushes.Black;
        private Brush nameFontBackground = Brushes.Transparent;
        private FontFamily nameFontFamily = new("Segoe UI");
        private TextAlignment nameFontAlign;
        private double nameRotation;
        private double nameOffsetX;
        private double nameOffsetY;

        /// <summary>
        /// Leaves every field at its initializer. Copy starts from this and then overwrites all
        /// fields in its object initializer.
        /// </summary>
        public TorLoopPin()
        {
        }

        /// <summary>
        /// Rebuilds a pin from a stored row: X00 supplies the name and X02 the XML that GetSql
        /// writes. The four child elements are looked up separately, and any that is absent leaves
        /// its whole group at the field defaults. Inside a present element, a missing numeric
        /// attribute is parsed from "0". So an element without siz yields font size 0 rather than
        /// 12, while a missing fam falls back to Segoe UI. Malformed XML makes XElement.Parse
        /// throw, and non-numeric text makes double.Parse throw FormatException, so construction
        /// fails instead of yielding a partial pin.
        /// </summary>
        public TorLoopPin(SqlItem10 sqlItem)
        {
            // Assigned before the empty check, so a row whose X02 is blank still keeps its name.
            name = sqlItem.X00;
            // Null, empty or whitespace-only X02 returns here with all style fields at their
            // defaults. Such input never reaches XElement.Parse, which would throw on it.
            if (string.IsNullOrWhiteSpace(sqlItem.X02)) return;
            // The root element's own name is not checked. Its nam attribute, which GetSql writes,
            // is not read either; the name comes only from X00.
            var element = XElement.Parse(sqlItem.X02);
            // Element returns the first direct child with this name, or null when there is none,
            // which the following if guards against.
            var key = element.Element("key");
            if (key != null)
            {
                // Only the exact text "1" counts as visible. GetSql writes "" for hidden, and an
                // absent attribute casts to null; both compare unequal and give false.
                keyVisible = (string?)key.Attribute("vis") == "1";
                // When the attribute is absent, an empty string is handed to the deserializer.
                // What an empty value maps to is decided in FontSerializer, not here.
                keyDock = FontSerializer.TextDockDeserialize((string?)key.Attribute("dok") ?? "");
                // InvariantCulture matches the formatting in GetSql. A size of 10.5 is written as
                // "10.5" and parses back to 10.5 even where the current culture uses a comma as
                // decimal separator. Culture-sensitive parsing there would read "10.5"
                // differently.
                keyFontSize = double.Parse((string?)key.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                keyFontStyle = FontSerializer.StyleDeserialize((string?)key.Attribute("sty") ?? "");
                keyFontWeight = FontSerializer.WeightDeserialize((string?)key.Attribute("wgt") ?? "");
                keyFontStretch = FontSerializer.StretchDeserialize((string?)key.Attribute("str") ?? "");
                // Text color and background both go through BrushSerializer. They are the inverses
                // of the two BrushSerializer.Serialize calls that GetSql makes for the same
                // attributes.
                keyFontColor = BrushSerializer.Deserialize((string?)key.Attribute("clr") ?? "");
                keyFontBackground = BrushSerializer.Deserialize((string?)key.Attribute("bkg") ?? "");
                // The family is rebuilt from the stored Source string. The Segoe UI fallback
                // applies only when fam is absent; an empty fam attribute is passed to the
                // FontFamily constructor as it stands.
                keyFontFamily = new FontFamily((string?)key.Attribute("fam") ?? "Segoe UI");
                keyFontAlign = FontSerializer.TextAlignmentDeserialize((string?)key.Attribute("aln") ?? "");
                // Rotation and the two offsets use the same invariant parsing. Their fallback of 0
                // equals their field defaults, unlike the size fallback.
                keyRotation = double.Parse((string?)key.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                keyOffsetX = double.Parse((string?)key.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                keyOffsetY = double.Parse((string?)key.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }
            // Same attribute layout as the key block, read from cnt. An attribute renamed in
            // GetSql must be renamed here too. Otherwise loading silently falls back to "0" or ""
            // for it rather than failing.
            var counter = element.Element("cnt");
            if (counter != null)
            {
                counterVisible = (string?)counter.Attribute("vis") == "1";
                counterDock = FontSerializer.TextDockDeserialize((string?)counter.Attribute("dok") ?? "");
                counterFontSize = double.Parse((string?)counter.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                counterFontStyle = FontSerializer.StyleDeserialize((string?)counter.Attribute("sty") ?? "");
                counterFontWeight = FontSerializer.WeightDeserialize((string?)counter.Attribute("wgt") ?? "");
                counterFontStretch = FontSerializer.StretchDeserialize((string?)counter.Attribute("str") ?? "");
                counterFontColor = BrushSerializer.Deserialize((string?)counter.Attribute("clr") ?? "");
                counterFontBackground = BrushSerializer.Deserialize((string?)counter.Attribute("bkg") ?? "");
                counterFontFamily = new FontFamily((string?)counter.Attribute("fam") ?? "Segoe UI");
                counterFontAlign = FontSerializer.TextAlignmentDeserialize((string?)counter.Attribute("aln") ?? "");
                counterRotation = double.Parse((string?)counter.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                counterOffsetX = double.Parse((string?)counter.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                counterOffsetY = double.Parse((string?)counter.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }
            // The vol element fills the voltage fields that the Potential properties read and
            // write.
            var voltage = element.Element("vol");
            if (voltage != null)
            {
                voltageVisible = (string?)voltage.Attribute("vis") == "1";
                voltageDock = FontSerializer.TextDockDeserialize((string?)voltage.Attribute("dok") ?? "");
                voltageFontSize = double.Parse((string?)voltage.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                voltageFontStyle = FontSerializer.StyleDeserialize((string?)voltage.Attribute("sty") ?? "");
                voltageFontWeight = FontSerializer.WeightDeserialize((string?)voltage.Attribute("wgt") ?? "");
                voltageFontStretch = FontSerializer.StretchDeserialize((string?)voltage.Attribute("str") ?? "");
                voltageFontColor = BrushSerializer.Deserialize((string?)voltage.Attribute("clr") ?? "");
                voltageFontBackground = BrushSerializer.Deserialize((string?)voltage.Attribute("bkg") ?? "");
                voltageFontFamily = new FontFamily((string?)voltage.Attribute("fam") ?? "Segoe UI");
                voltageFontAlign = FontSerializer.TextAlignmentDeserialize((string?)voltage.Attribute("aln") ?? "");
                voltageRotation = double.Parse((string?)voltage.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                voltageOffsetX = double.Parse((string?)voltage.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                voltageOffsetY = double.Parse((string?)voltage.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }
            // Reads the nam child element, not the root attribute of the same name. The local is
            // called nameElement so it does not shadow the name field inside this constructor.
            var nameElement = element.Element("nam");
            if (nameElement != null)
            {
                nameVisible = (string?)nameElement.Attribute("vis") == "1";
                nameDock = FontSerializer.TextDockDeserialize((string?)nameElement.Attribute("dok") ?? "");
                nameFontSize = double.Parse((string?)nameElement.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                nameFontStyle = FontSerializer.StyleDeserialize((string?)nameElement.Attribute("sty") ?? "");
                nameFontWeight = FontSerializer.WeightDeserialize((string?)nameElement.Attribute("wgt") ?? "");
                nameFontStretch = FontSerializer.StretchDeserialize((string?)nameElement.Attribute("str") ?? "");
                nameFontColor = BrushSerializer.Deserialize((string?)nameElement.Attribute("clr") ?? "");
                nameFontBackground = BrushSerializer.Deserialize((string?)nameElement.Attribute("bkg") ?? "");
                nameFontFamily = new FontFamily((string?)nameElement.Attribute("fam") ?? "Segoe UI");
                nameFontAlign = FontSerializer.TextAlignmentDeserialize((string?)nameElement.Attribute("aln") ?? "");
                nameRotation = double.Parse((string?)nameElement.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                nameOffsetX = double.Parse((string?)nameElement.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                nameOffsetY = double.Parse((string?)nameElement.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Builds a fresh SqlItem10 on every call and does not change the pin. X00 gets the name,
        /// X01 the fixed text "8", and X02 a single-line XML string. The root is tor, carrying a
        /// nam attribute and the children key, cnt, vol and nam, each with all thirteen attributes
        /// written every time. Those element and attribute names are exactly the ones the SqlItem10
        /// constructor looks up, so the two must change together.
        /// </summary>
        public SqlItem10 GetSql()
        {
            var sqlItem = new SqlItem10();
            sqlItem.X00 = name;
            // The same value is written on every save, and the SqlItem10 constructor never reads
            // X01 back.
            sqlItem.X01 = "8";
            // The null fallbacks on name and on each family Source keep an XAttribute from
            // receiving a null value. Booleans are written as "1" or "", numbers through
            // InvariantCulture, and enums, styles and brushes through the serializer helpers.
            var root = new XElement("tor",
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
                    new XAttribute("ofy", keyOffsetY.ToString(CultureInfo.InvariantCulture))),
                new XElement("cnt",
                    new XAttribute("vis", counterVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(counterDock)),
                    new XAttribute("siz", counterFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(counterFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(counterFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(counterFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(counterFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(counterFontBackground)),
                    new XAttribute("fam", counterFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(counterFontAlign)),
                    new XAttribute("rot", counterRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", counterOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", counterOffsetY.ToString(CultureInfo.InvariantCulture))),
                new XElement("vol",
                    new XAttribute("vis", voltageVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(voltageDock)),
                    new XAttribute("siz", voltageFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(voltageFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(voltageFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(voltageFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(voltageFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(voltageFontBackground)),
                    new XAttribute("fam", voltageFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(voltageFontAlign)),
                    new XAttribute("rot", voltageRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", voltageOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", voltageOffsetY.ToString(CultureInfo.InvariantCulture))),
                new XElement("nam",
                    new XAttribute("vis", nameVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(nameDock)),
                    new XAttribute("siz", nameFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(nameFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(nameFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(nameFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(nameFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(nameFontBackground)),
                    new XAttribute("fam", nameFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(nameFontAlign)),
                    new XAttribute("rot", nameRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", nameOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", nameOffsetY.ToString(CultureInfo.InvariantCulture))));
            // DisableFormatting yields one line with no indentation or line breaks between
            // elements. For example, a hidden key label of size 12 appears inside key as vis=""
            // and siz="12", and a rotation of 45.5 as rot="45.5".
            sqlItem.X02 = root.ToString(SaveOptions.DisableFormatting);
            return sqlItem;
        }

        /// <summary>
        /// Returns an independent duplicate by calling the parameterless constructor and setting
        /// every field in an object initializer; the private fields are reachable because this code
        /// sits in the same class. Each brush is cloned, so changing a mutable brush on one pin
        /// leaves the other unchanged. Cloning a frozen brush such as Brushes.Black gives a
        /// modifiable copy. Font families are rebuilt from their Source, while value types and the
        /// immutable name string are copied directly. The copy starts with no PropertyChanged
        /// subscribers, and the interface return type lets callers duplicate a pin without naming
        /// this class.
        /// </summary>
        public ITextOrientations Copy()
        {
            return new TorLoopPin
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
                counterVisible = counterVisible,
                counterDock = counterDock,
                counterFontSize = counterFontSize,
                counterFontStyle = counterFontStyle,
                counterFontWeight = counterFontWeight,
                counterFontStretch = counterFontStretch,
                counterFontColor = counterFontColor.Clone(),
                counterFontBackground = counterFontBackground.Clone(),
                counterFontFamily = new FontFamily(counterFontFamily.Source),
                counterFontAlign = counterFontAlign,
                counterRotation = counterRotation,
                counterOffsetX = counterOffsetX,
                counterOffsetY = counterOffsetY,
                voltageVisible = voltageVisible,
                voltageDock = voltageDock,
                voltageFontSize = voltageFontSize,
                voltageFontStyle = voltageFontStyle,
                voltageFontWeight = voltageFontWeight,
                voltageFontStretch = voltageFontStretch,
                voltageFontColor = voltageFontColor.Clone(),
                voltageFontBackground = voltageFontBackground.Clone(),
                voltageFontFamily = new FontFamily(voltageFontFamily.Source),
                voltageFontAlign = voltageFontAlign,
                voltageRotation = voltageRotation,
                voltageOffsetX = voltageOffsetX,
                voltageOffsetY = voltageOffsetY,
                nameVisible = nameVisible,
                nameDock = nameDock,
                nameFontSize = nameFontSize,
                nameFontStyle = nameFontStyle,
                nameFontWeight = nameFontWeight,
                nameFontStretch = nameFontStretch,
                nameFontColor = nameFontColor.Clone(),
                nameFontBackground = nameFontBackground.Clone(),
                nameFontFamily = new FontFamily(nameFontFamily.Source),
                nameFontAlign = nameFontAlign,
                nameRotation = nameRotation,
                nameOffsetX = nameOffsetX,
                nameOffsetY = nameOffsetY,
            };
        }

        // --- NAME ---
        [Category("Basic")]
        public string Name { get => name; set { name = value; OnPropertyChanged(nameof(Name)); } }

        // --- KEY ---
        [Category("Key")]
        public bool KeyVisible { get => keyVisible; set { keyVisible = value; OnPropertyChanged(nameof(KeyVisible)); } }
        /// <summary>
        /// Each property in these groups reads and writes its backing field directly, with no
        /// validation. Every set raises PropertyChanged with the property's own name, even when the
        /// new value equals the old one. The Category attribute sets the section the property
        /// appears under in a property grid.
        /// </summary>
        [Category("Key")]
        public TextOrientation KeyDock { get => keyDock; set { keyDock = value; OnPropertyChanged(nameof(KeyDock)); } }
        /// <summary>
        /// Any double is stored as given, including 0 or negative values, and GetSql writes it out
        /// unchanged with invariant formatting.
        /// </summary>
        [Category("Key")]
        public double KeyFontSize { get => keyFontSize; set { keyFontSize = value; OnPropertyChanged(nameof(KeyFontSize)); } }
        [Category("Key")]
        public FontStyle KeyFontStyle { get => keyFontStyle; set { keyFontStyle = value; OnPropertyChanged(nameof(KeyFontStyle)); } }
        [Category("Key")]
        public FontWeight KeyFontWeight { get => keyFontWeight; set { keyFontWeight = value; OnPropertyChanged(nameof(KeyFontWeight)); } }
        [Category("Key")]
        public FontStretch KeyFontStretch { get => keyFontStretch; set { keyFontStretch = value; OnPropertyChanged(nameof(KeyFontStretch)); } }
        /// <summary>
        /// The brush is stored by reference, so later changes to a mutable brush show up here and
        /// in the next GetSql. Copy is what separates two pins' brushes.
        /// </summary>
        [Category("Key")]
        public Brush KeyFontColor { get => keyFontColor; set { keyFontColor = value; OnPropertyChanged(nameof(KeyFontColor)); } }
        [Category("Key")]
        public Brush KeyFontBackground { get => keyFontBackground; set { keyFontBackground = value; OnPropertyChanged(nameof(KeyFontBackground)); } }
        /// <summary>
        /// Only the family's Source string is persisted. GetSql writes it as the fam attribute, and
        /// loading builds a new FontFamily from it.
        /// </summary>
        [Category("Key")]
        public FontFamily KeyFontFamily { get => keyFontFamily; set { keyFontFamily = value; OnPropertyChanged(nameof(KeyFontFamily)); } }
        [Category("Key")]
        public TextAlignment KeyFontAlign { get => keyFontAlign; set { keyFontAlign = value; OnPropertyChanged(nameof(KeyFontAlign)); } }
        /// <summary>
        /// Rotation and the offsets below are stored and saved as plain doubles. This class applies
        /// no range, unit or wrapping rule to them.
        /// </summary>
        [Category("Key")]
        public double KeyRotation { get => keyRotation; set { keyRotation = value; OnPropertyChanged(nameof(KeyRotation)); } }
        [Category("Key")]
        public double KeyOffsetX { get => keyOffsetX; set { keyOffsetX = value; OnPropertyChanged(nameof(KeyOffsetX)); } }
        [Category("Key")]
        public double KeyOffsetY { get => keyOffsetY; set { keyOffsetY = value; OnPropertyChanged(nameof(KeyOffsetY)); } }

        // --- Counter ---
        [Category("Counter")]
        public bool CounterVisible { get => counterVisible; set { counterVisible = value; OnPropertyChanged(nameof(CounterVisible)); } }
        /// <summary>
        /// Counter properties follow the key pattern under the Counter category and are saved in
        /// the cnt element.
        /// </summary>
        [Category("Counter")]
        public TextOrientation CounterDock { get => counterDock; set { counterDock = value; OnPropertyChanged(nameof(CounterDock)); } }
        [Category("Counter")]
        public double CounterFontSize { get => counterFontSize; set { counterFontSize = value; OnPropertyChanged(nameof(CounterFontSize)); } }
        [Category("Counter")]
        public FontStyle CounterFontStyle { get => counterFontStyle; set { counterFontStyle = value; OnPropertyChanged(nameof(CounterFontStyle)); } }
        [Category("Counter")]
        public FontWeight CounterFontWeight { get => counterFontWeight; set { counterFontWeight = value; OnPropertyChanged(nameof(CounterFontWeight)); } }
        [Category("Counter")]
        public FontStretch CounterFontStretch { get => counterFontStretch; set { counterFontStretch = value; OnPropertyChanged(nameof(CounterFontStretch)); } }
        [Category("Counter")]
        public Brush CounterFontColor { get => counterFontColor; set { counterFontColor = value; OnPropertyChanged(nameof(CounterFontColor)); } }
        [Category("Counter")]
        public Brush CounterFontBackground { get => counterFontBackground; set { counterFontBackground = value; OnPropertyChanged(nameof(CounterFontBackground)); } }
        [Category("Counter")]
        public FontFamily CounterFontFamily { get => counterFontFamily; set { counterFontFamily = value; OnPropertyChanged(nameof(CounterFontFamily)); } }
        [Category("Counter")]
        public TextAlignment CounterFontAlign { get => counterFontAlign; set { counterFontAlign = value; OnPropertyChanged(nameof(CounterFontAlign)); } }
        [Category("Counter")]
        public double CounterRotation { get => counterRotation; set { counterRotation = value; OnPropertyChanged(nameof(CounterRotation)); } }
        [Category("Counter")]
        public double CounterOffsetX { get => counterOffsetX; set { counterOffsetX = value; OnPropertyChanged(nameof(CounterOffsetX)); } }
        [Category("Counter")]
        public double CounterOffsetY { get => counterOffsetY; set { counterOffsetY = value; OnPropertyChanged(nameof(CounterOffsetY)); } }

        // --- Potential ---
        [Category("Potential")]
        public bool PotentialVisible { get => voltageVisible; set { voltageVisible = value; OnPropertyChanged(nameof(PotentialVisible)); } }
        /// <summary>
        /// The Potential properties front the voltage fields. Notifications carry the Potential
        /// names, so bindings must use those names and not the field prefix.
        /// </summary>
        [Category("Potential")]
        public TextOrientation PotentialDock { get => voltageDock; set { voltageDock = value; OnPropertyChanged(nameof(PotentialDock)); } }
        [Category("Potential")]
        public double PotentialFontSize { get => voltageFontSize; set { voltageFontSize = value; OnPropertyChanged(nameof(PotentialFontSize)); } }
        [Category("Potential")]
        public FontStyle PotentialFontStyle { get => voltageFontStyle; set { voltageFontStyle = value; OnPropertyChanged(nameof(PotentialFontStyle)); } }
        [Category("Potential")]
        public FontWeight PotentialFontWeight { get => voltageFontWeight; set { voltageFontWeight = value; OnPropertyChanged(nameof(PotentialFontWeight)); } }
        [Category("Potential")]
        public FontStretch PotentialFontStretch { get => voltageFontStretch; set { voltageFontStretch = value; OnPropertyChanged(nameof(PotentialFontStretch)); } }
        [Category("Potential")]
        public Brush PotentialFontColor { get => voltageFontColor; set { voltageFontColor = value; OnPropertyChanged(nameof(PotentialFontColor)); } }
        [Category("Potential")]
        public Brush PotentialFontBackground { get => voltageFontBackground; set { voltageFontBackground = value; OnPropertyChanged(nameof(PotentialFontBackground)); } }
        [Category("Potential")]
        public FontFamily PotentialFontFamily { get => voltageFontFamily; set { voltageFontFamily = value; OnPropertyChanged(nameof(PotentialFontFamily)); } }
        [Category("Potential")]
        public TextAlignment PotentialFontAlign { get => voltageFontAlign; set { voltageFontAlign = value; OnPropertyChanged(nameof(PotentialFontAlign)); } }
        [Category("Potential")]
        public double PotentialRotation { get => voltageRotation; set { voltageRotation = value; OnPropertyChanged(nameof(PotentialRotation)); } }
        [Category("Potential")]
        public double PotentialOffsetX { get => voltageOffsetX; set { voltageOffsetX = value; OnPropertyChanged(nameof(PotentialOffsetX)); } }
        [Category("Potential")]
        public double PotentialOffsetY { get => voltageOffsetY; set { voltageOffsetY = value; OnPropertyChanged(nameof(PotentialOffsetY)); } }

        // --- Name ---
        [Category("Name")]
        public bool NameVisible { get => nameVisible; set { nameVisible = value; OnPropertyChanged(nameof(NameVisible)); } }
        /// <summary>
        /// These properties style the name label. The Name property in the Basic category holds the
        /// text, and each raises its own notification.
        /// </summary>
        [Category("Name")]
        public TextOrientation NameDock { get => nameDock; set { nameDock = value; OnPropertyChanged(nameof(NameDock)); } }
        [Category("Name")]
        public double NameFontSize { get => nameFontSize; set { nameFontSize = value; OnPropertyChanged(nameof(NameFontSize)); } }
        [Category("Name")]
        public FontStyle NameFontStyle { get => nameFontStyle; set { nameFontStyle = value; OnPropertyChanged(nameof(NameFontStyle)); } }
        [Category("Name")]
        public FontWeight NameFontWeight { get => nameFontWeight; set { nameFontWeight = value; OnPropertyChanged(nameof(NameFontWeight)); } }
        [Category("Name")]
        public FontStretch NameFontStretch { get => nameFontStretch; set { nameFontStretch = value; OnPropertyChanged(nameof(NameFontStretch)); } }
        [Category("Name")]
        public Brush NameFontColor { get => nameFontColor; set { nameFontColor = value; OnPropertyChanged(nameof(NameFontColor)); } }
        [Category("Name")]
        public Brush NameFontBackground { get => nameFontBackground; set { nameFontBackground = value; OnPropertyChanged(nameof(NameFontBackground)); } }
        [Category("Name")]
        public FontFamily NameFontFamily { get => nameFontFamily; set { nameFontFamily = value; OnPropertyChanged(nameof(NameFontFamily)); } }
        [Category("Name")]
        public TextAlignment NameFontAlign { get => nameFontAlign; set { nameFontAlign = value; OnPropertyChanged(nameof(NameFontAlign)); } }
        [Category("Name")]
        public double NameRotation { get => nameRotation; set { nameRotation = value; OnPropertyChanged(nameof(NameRotation)); } }
        [Category("Name")]
        public double NameOffsetX { get => nameOffsetX; set { nameOffsetX = value; OnPropertyChanged(nameof(NameOffsetX)); } }
        [Category("Name")]
        public double NameOffsetY { get => nameOffsetY; set { nameOffsetY = value; OnPropertyChanged(nameof(NameOffsetY)); } }
        
        /// <summary>
        /// Raised only by the property setters. The SqlItem10 constructor and Copy write fields
        /// directly, so they never raise it.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// The voltage parameter carries the changed property's name as produced by nameof in each
        /// setter. The null-conditional invoke does nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string voltage) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(voltage));
    }
}
