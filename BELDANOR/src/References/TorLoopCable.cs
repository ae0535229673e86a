/*
 * Holds the text-style settings of one named item for five groups: key, reference, function, type
 * gauge and intersections. Each group has a visible flag, a dock value, font size, style, weight
 * and stretch, foreground and background brushes, a font family, an alignment, a rotation and X/Y
 * offsets. The SqlItem10 constructor fills the fields from an XML string in X02, and GetSql writes
 * the same fields back into a new SqlItem10 in that XML shape. Copy makes an independent
 * duplicate. The public properties expose every field under a Category per group, and each setter
 * raises PropertyChanged so bound views can refresh.
 */
namespace BELDANOR.References
{
    // Each of these attributes names one brush or font-family property of the class and pairs it
    // with a BELDANOR.Propertygrid editor type. The FontColor and FontBackground properties of all
    // five groups get CustomColorPickerPalette, and the FontFamily properties get
    // CustomFontFamilyEditor. The names are plain strings that the compiler does not check against
    // the properties, so a renamed or newly added brush or family property needs its entry here
    // updated by hand.
    [System.ComponentModel.Editor("KeyFontColor",             typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("KeyFontBackground",        typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("KeyFontFamily",            typeof(BELDANOR.Propertygrid.CustomFontFamilyEditor))]
    [System.ComponentModel.Editor("ReferenceFontColor",       typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("ReferenceFontBackground",  typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("ReferenceFontFamily",      typeof(BELDANOR.Propertygrid.CustomFontFamilyEditor))]
    [System.ComponentModel.Editor("FunctionFontColor",        typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("FunctionFontBackground",   typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("FunctionFontFamily",       typeof(BELDANOR.Propertygrid.CustomFontFamilyEditor))]
    [System.ComponentModel.Editor("TypeGaugeFontColor",       typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("TypeGaugeFontBackground",  typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("TypeGaugeFontFamily",      typeof(BELDANOR.Propertygrid.CustomFontFamilyEditor))]
    [System.ComponentModel.Editor("IntersectionsFontColor",   typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("IntersectionsFontBackground", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("IntersectionsFontFamily",  typeof(BELDANOR.Propertygrid.CustomFontFamilyEditor))]
    public class TorLoopCable : ITextOrientations, System.ComponentModel.INotifyPropertyChanged
    {
        // Default name for an item built with the parameterless constructor. The SqlItem10
        // constructor replaces it with X00, which may be null. GetSql writes a null name as an
        // empty nam attribute but passes it unchanged into X00.
        private string name = "new";

        // Key group fields, stored under the key element in the XML. The visible flag starts
        // false, and the dock starts at the TextOrientation enum's zero value, because neither has
        // an initializer.
        private bool   keyVisible;
        // Written as the dok attribute through FontSerializer.TextDockSerialize and restored
        // through TextDockDeserialize.
        private BELDANOR.Enums.TextOrientation keyDock;
        // The default of 12 holds only for a parameterless instance, or when the key element is
        // absent from the XML. If the element exists but has no siz attribute, the constructor
        // parses its fallback "0" and the size becomes 0.
        private double keyFontSize        = 12;
        // Style, weight and stretch are WPF struct values, so Copy can assign them directly
        // without the two objects sharing any state.
        private System.Windows.FontStyle keyFontStyle      = System.Windows.FontStyles.Normal;
        private System.Windows.FontWeight keyFontWeight    = System.Windows.FontWeights.Normal;
        private System.Windows.FontStretch keyFontStretch  = System.Windows.FontStretches.Normal;
        // Brushes.Black and Brushes.Transparent are shared frozen WPF brushes. The fields
        // reference them until a setter or the XML constructor replaces them. Copy clones every
        // brush, so a copy never points at the same brush instance as its source.
        private System.Windows.Media.Brush keyFontColor      = System.Windows.Media.Brushes.Black;
        private System.Windows.Media.Brush keyFontBackground = System.Windows.Media.Brushes.Transparent;
        // Each instance gets its own Segoe UI FontFamily. GetSql stores only its Source string,
        // and both the XML constructor and Copy build a new FontFamily from a string.
        private System.Windows.Media.FontFamily keyFontFamily = new("Segoe UI");
        private System.Windows.TextAlignment keyFontAlign     = System.Windows.TextAlignment.Left;
        // Rotation and the two offsets are unchecked doubles. GetSql writes them with the
        // invariant culture, so 1.5 is stored as "1.5" in any locale, and the constructor parses
        // them back with the same culture.
        private double keyRotation = 0;
        private double keyOffsetX  = 0;
        private double keyOffsetY  = 0;

        // Reference group, with the same layout and defaults as the key group. It is stored under
        // the ref element.
        private bool   referenceVisible;
        private BELDANOR.Enums.TextOrientation referenceDock;
        private double referenceFontSize       = 12;
        private System.Windows.FontStyle referenceFontStyle    = System.Windows.FontStyles.Normal;
        private System.Windows.FontWeight referenceFontWeight  = System.Windows.FontWeights.Normal;
        private System.Windows.FontStretch referenceFontStretch = System.Windows.FontStretches.Normal;
        private System.Windows.Media.Brush referenceFontColor      = System.Windows.Media.Brushes.Black;
        private System.Windows.Media.Brush referenceFontBackground = System.Windows.Media.Brushes.Transparent;
        private System.Windows.Media.FontFamily referenceFontFamily = new("Segoe UI");
        private System.Windows.TextAlignment referenceFontAlign     = System.Windows.TextAlignment.Left;
        private double referenceRotation = 0;
        private double referenceOffsetX  = 0;
        private double referenceOffsetY  = 0;

        // Function group, with the same layout and defaults as the key group. It is stored under
        // the fun element.
        private bool   functionVisible;
        private BELDANOR.Enums.TextOrientation functionDock;
        private double functionFontSize        = 12;
        private System.Windows.FontStyle functionFontStyle     = System.Windows.FontStyles.Normal;
        private System.Windows.FontWeight functionFontWeight   = System.Windows.FontWeights.Normal;
        private System.Windows.FontStretch functionFontStretch = System.Windows.FontStretches.Normal;
        private System.Windows.Media.Brush functionFontColor      = System.Windows.Media.Brushes.Black;
        private System.Windows.Media.Brush functionFontBackground = System.Windows.Media.Brushes.Transparent;
        private System.Windows.Media.FontFamily functionFontFamily = new("Segoe UI");
        private System.Windows.TextAlignment functionFontAlign     = System.Windows.TextAlignment.Left;
        private double functionRotation = 0;
        private double functionOffsetX  = 0;
        private double functionOffsetY  = 0;

        // Type gauge group, with the same layout and defaults as the key group. It is stored under
        // the tyg element.
        private bool   typeGaugeVisible;
        private BELDANOR.Enums.TextOrientation typeGaugeDock;
        private double typeGaugeFontSize        = 12;
        private System.Windows.FontStyle typeGaugeFontStyle     = System.Windows.FontStyles.Normal;
        private System.Windows.FontWeight typeGaugeFontWeight   = System.Windows.FontWeights.Normal;
        private System.Windows.FontStretch typeGaugeFontStretch = System.Windows.FontStretches.Normal;
        private System.Windows.Media.Brush typeGaugeFontColor      = System.Windows.Media.Brushes.Black;
        private System.Windows.Media.Brush typeGaugeFontBackground = System.Windows.Media.Brushes.Transparent;
        private System.Windows.Media.FontFamily typeGaugeFontFamily = new("Segoe UI");
        private System.Windows.TextAlignment typeGaugeFontAlign     = System.Windows.TextAlignment.Left;
        private double typeGaugeRotation = 0;
        private double typeGaugeOffsetX  = 0;
        private double typeGaugeOffsetY  = 0;

        // Intersections group, with the same layout and defaults as the key group. It is stored
        // under the int element.
        private bool   intersectionsVisible;
        private BELDANOR.Enums.TextOrientation intersectionsDock;
        private double intersectionsFontSize        = 12;
        private System.Windows.FontStyle intersectionsFontStyle     = System.Windows.FontStyles.Normal;
        private System.Windows.FontWeight intersectionsFontWeight   = System.Windows.FontWeights.Normal;
        private System.Windows.FontStretch intersectionsFontStretch = System.Windows.FontStretches.Normal;
        private System.Windows.Media.Brush intersectionsFontColor      = System.Windows.Media.Brushes.Black;
        private System.Windows.Media.Brush intersectionsFontBackground = System.Windows.Media.Brushes.Transparent;
        private System.Windows.Media.FontFamily intersectionsFontFamily = new("Segoe UI");
        private System.Windows.TextAlignment intersectionsFontAlign     = System.Windows.TextAlignment.Left;
        private double intersectionsRotation = 0;
        private double intersectionsOffsetX  = 0;
        private double intersectionsOffsetY  = 0;

        // ── Constructors ──────────────────────────────────────────────────────
        public TorLoopCable() { }

        // Rebuilds an item from a stored row. X00 becomes the name, and X02 is parsed as XML whose
        // key, ref, fun, tyg and int child elements fill the five groups. The root element's own
        // name and its nam attribute are never read, so the name comes only from X00. Errors are
        // not caught: malformed XML throws from XElement.Parse, and a non-numeric siz, rot, ofx or
        // ofy value throws from double.Parse.
        public TorLoopCable(BELDANOR.Sql.SqlItem10 sqlItem)
        {
            // Assigned before the blank check, so a row without XML still carries its name.
            name = sqlItem.X00;

            // An empty or whitespace X02 leaves every style field at its initializer, which gives
            // the same state as the parameterless constructor apart from the name.
            if (string.IsNullOrWhiteSpace(sqlItem.X02)) return;

            // Only direct children of the root are examined. Element returns the first child with
            // the requested name, so a second key element is ignored, as is any child other than
            // the five group names.
            var root = System.Xml.Linq.XElement.Parse(sqlItem.X02);

            // A missing key element leaves the whole key group at its initializers. The five
            // blocks are independent, so a row may carry any subset of the groups.
            var key = root.Element("key");
            if (key != null)
            {
                // The explicit string cast yields null for an absent attribute, and only the exact
                // text "1" sets the flag. GetSql writes "" for false, and "true", "0" or a missing
                // vis all read as false.
                keyVisible    = (string)key.Attribute("vis") == "1";
                // Each serializer input falls back to an empty string when its attribute is
                // missing. The FontSerializer and BrushSerializer helpers therefore receive ""
                // rather than null and decide the resulting value themselves.
                keyDock       = BELDANOR.Helper.FontSerializer.TextDockDeserialize ((string)key.Attribute("dok") ?? "");
                // Parsing uses the invariant culture to match GetSql, so "10.5" reads as 10.5 even
                // in a locale with a decimal comma. A missing siz becomes 0, not the initializer's
                // 12.
                keyFontSize   = double.Parse((string)key.Attribute("siz") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                keyFontStyle  = BELDANOR.Helper.FontSerializer.StyleDeserialize    ((string)key.Attribute("sty") ?? "");
                keyFontWeight = BELDANOR.Helper.FontSerializer.WeightDeserialize   ((string)key.Attribute("wgt") ?? "");
                keyFontStretch= BELDANOR.Helper.FontSerializer.StretchDeserialize  ((string)key.Attribute("str") ?? "");
                // The foreground and background both go through BrushSerializer.Deserialize, which
                // mirrors the BrushSerializer.Serialize calls that GetSql makes for clr and bkg.
                keyFontColor  = BELDANOR.Helper.BrushSerializer.Deserialize        ((string)key.Attribute("clr") ?? "");
                keyFontBackground = BELDANOR.Helper.BrushSerializer.Deserialize    ((string)key.Attribute("bkg") ?? "");
                // A missing fam falls back to Segoe UI, the same family the field initializer
                // uses. An empty fam, which GetSql writes for a null family, is passed to the
                // FontFamily constructor unchanged.
                keyFontFamily = new System.Windows.Media.FontFamily((string)key.Attribute("fam") ?? "Segoe UI");
                keyFontAlign  = BELDANOR.Helper.FontSerializer.TextAlignmentDeserialize((string)key.Attribute("aln") ?? "");
                // Rotation and both offsets fall back to 0 when absent, the same value as their
                // initializers, so only a missing siz changes a group's value relative to a fresh
                // instance.
                keyRotation   = double.Parse((string)key.Attribute("rot") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                keyOffsetX    = double.Parse((string)key.Attribute("ofx") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                keyOffsetY    = double.Parse((string)key.Attribute("ofy") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
            }

            // The reference block reads the same thirteen attribute names with the same fallbacks
            // as the key block. A change to the attribute format must be made in all five blocks
            // and in GetSql, or saved rows will no longer read back.
            var reference = root.Element("ref");
            if (reference != null)
            {
                referenceVisible    = (string)reference.Attribute("vis") == "1";
                referenceDock       = BELDANOR.Helper.FontSerializer.TextDockDeserialize ((string)reference.Attribute("dok") ?? "");
                // Here too, a ref element without siz gives a font size of 0.
                referenceFontSize   = double.Parse((string)reference.Attribute("siz") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                referenceFontStyle  = BELDANOR.Helper.FontSerializer.StyleDeserialize    ((string)reference.Attribute("sty") ?? "");
                referenceFontWeight = BELDANOR.Helper.FontSerializer.WeightDeserialize   ((string)reference.Attribute("wgt") ?? "");
                referenceFontStretch= BELDANOR.Helper.FontSerializer.StretchDeserialize  ((string)reference.Attribute("str") ?? "");
                referenceFontColor  = BELDANOR.Helper.BrushSerializer.Deserialize        ((string)reference.Attribute("clr") ?? "");
                referenceFontBackground = BELDANOR.Helper.BrushSerializer.Deserialize    ((string)reference.Attribute("bkg") ?? "");
                referenceFontFamily = new System.Windows.Media.FontFamily((string)reference.Attribute("fam") ?? "Segoe UI");
                referenceFontAlign  = BELDANOR.Helper.FontSerializer.TextAlignmentDeserialize((string)reference.Attribute("aln") ?? "");
                referenceRotation   = double.Parse((string)reference.Attribute("rot") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                referenceOffsetX    = double.Parse((string)reference.Attribute("ofx") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                referenceOffsetY    = double.Parse((string)reference.Attribute("ofy") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
            }

            // The function group is read from the element named fun, which must match the element
            // name that GetSql writes.
            var fun = root.Element("fun");
            if (fun != null)
            {
                functionVisible    = (string)fun.Attribute("vis") == "1";
                functionDock       = BELDANOR.Helper.FontSerializer.TextDockDeserialize ((string)fun.Attribute("dok") ?? "");
                // Same size rule as the other groups: an absent siz on fun yields 0.
                functionFontSize   = double.Parse((string)fun.Attribute("siz") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                functionFontStyle  = BELDANOR.Helper.FontSerializer.StyleDeserialize    ((string)fun.Attribute("sty") ?? "");
                functionFontWeight = BELDANOR.Helper.FontSerializer.WeightDeserialize   ((string)fun.Attribute("wgt") ?? "");
                functionFontStretch= BELDANOR.Helper.FontSerializer.StretchDeserialize  ((string)fun.Attribute("str") ?? "");
                functionFontColor  = BELDANOR.Helper.BrushSerializer.Deserialize        ((string)fun.Attribute("clr") ?? "");
                functionFontBackground = BELDANOR.Helper.BrushSerializer.Deserialize    ((string)fun.Attribute("bkg") ?? "");
                functionFontFamily = new System.Windows.Media.FontFamily((string)fun.Attribute("fam") ?? "Segoe UI");
                functionFontAlign  = BELDANOR.Helper.FontSerializer.TextAlignmentDeserialize((string)fun.Attribute("aln") ?? "");
                functionRotation   = double.Parse((string)fun.Attribute("rot") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                functionOffsetX    = double.Parse((string)fun.Attribute("ofx") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                functionOffsetY    = double.Parse((string)fun.Attribute("ofy") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
            }

            // The type gauge group is read from tyg, with the same attribute handling as the
            // blocks above.
            var typeGauge = root.Element("tyg");
            if (typeGauge != null)
            {
                typeGaugeVisible    = (string)typeGauge.Attribute("vis") == "1";
                typeGaugeDock       = BELDANOR.Helper.FontSerializer.TextDockDeserialize ((string)typeGauge.Attribute("dok") ?? "");
                // A tyg element lacking siz also sets the size to 0.
                typeGaugeFontSize   = double.Parse((string)typeGauge.Attribute("siz") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                typeGaugeFontStyle  = BELDANOR.Helper.FontSerializer.StyleDeserialize    ((string)typeGauge.Attribute("sty") ?? "");
                typeGaugeFontWeight = BELDANOR.Helper.FontSerializer.WeightDeserialize   ((string)typeGauge.Attribute("wgt") ?? "");
                typeGaugeFontStretch= BELDANOR.Helper.FontSerializer.StretchDeserialize  ((string)typeGauge.Attribute("str") ?? "");
                typeGaugeFontColor  = BELDANOR.Helper.BrushSerializer.Deserialize        ((string)typeGauge.Attribute("clr") ?? "");
                typeGaugeFontBackground = BELDANOR.Helper.BrushSerializer.Deserialize    ((string)typeGauge.Attribute("bkg") ?? "");
                typeGaugeFontFamily = new System.Windows.Media.FontFamily((string)typeGauge.Attribute("fam") ?? "Segoe UI");
                typeGaugeFontAlign  = BELDANOR.Helper.FontSerializer.TextAlignmentDeserialize((string)typeGauge.Attribute("aln") ?? "");
                typeGaugeRotation   = double.Parse((string)typeGauge.Attribute("rot") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                typeGaugeOffsetX    = double.Parse((string)typeGauge.Attribute("ofx") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                typeGaugeOffsetY    = double.Parse((string)typeGauge.Attribute("ofy") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
            }

            // The intersections group is read from the element named int. This is the last block,
            // and no other child elements are consulted.
            var intersections = root.Element("int");
            if (intersections != null)
            {
                intersectionsVisible    = (string)intersections.Attribute("vis") == "1";
                intersectionsDock       = BELDANOR.Helper.FontSerializer.TextDockDeserialize ((string)intersections.Attribute("dok") ?? "");
                // As in every block, a missing siz yields 0 rather than 12.
                intersectionsFontSize   = double.Parse((string)intersections.Attribute("siz") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                intersectionsFontStyle  = BELDANOR.Helper.FontSerializer.StyleDeserialize    ((string)intersections.Attribute("sty") ?? "");
                intersectionsFontWeight = BELDANOR.Helper.FontSerializer.WeightDeserialize   ((string)intersections.Attribute("wgt") ?? "");
                intersectionsFontStretch= BELDANOR.Helper.FontSerializer.StretchDeserialize  ((string)intersections.Attribute("str") ?? "");
                intersectionsFontColor  = BELDANOR.Helper.BrushSerializer.Deserialize        ((string)intersections.Attribute("clr") ?? "");
                intersectionsFontBackground = BELDANOR.Helper.BrushSerializer.Deserialize    ((string)intersections.Attribute("bkg") ?? "");
                intersectionsFontFamily = new System.Windows.Media.FontFamily((string)intersections.Attribute("fam") ?? "Segoe UI");
                intersectionsFontAlign  = BELDANOR.Helper.FontSerializer.TextAlignmentDeserialize((string)intersections.Attribute("aln") ?? "");
                intersectionsRotation   = double.Parse((string)intersections.Attribute("rot") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                intersectionsOffsetX    = double.Parse((string)intersections.Attribute("ofx") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
                intersectionsOffsetY    = double.Parse((string)intersections.Attribute("ofy") ?? "0", System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        // ── ITextOrientations ─────────────────────────────────────────────────
        public BELDANOR.Sql.SqlItem10 GetSql()
        {
            // Builds a fresh SqlItem10 on each call. All style data is turned into strings, so the
            // result shares no brush or font object with this instance and can be stored or
            // altered freely.
            var sql = new BELDANOR.Sql.SqlItem10();
            // X00 receives the name as is, even when it is null, whereas the nam attribute below
            // substitutes an empty string.
            sql.X00 = name;
            // X01 is always set to the constant "5". The SqlItem10 constructor of this class does
            // not read X01 back.
            sql.X01 = "5";

            // Writes the five groups in a fixed order (key, ref, fun, tyg, int), each with the
            // thirteen attributes that the constructor reads. vis is written as "1" or "", so the
            // constructor's comparison with "1" restores the flag. Each double uses the invariant
            // culture, and a null font family becomes an empty fam value instead of throwing. The
            // root's nam attribute duplicates the name but is never read back.
            var root = new System.Xml.Linq.XElement("tor",
                new System.Xml.Linq.XAttribute("nam", name ?? ""),

                new System.Xml.Linq.XElement("key",
                    new System.Xml.Linq.XAttribute("vis", keyVisible ? "1" : ""),
                    new System.Xml.Linq.XAttribute("dok", BELDANOR.Helper.FontSerializer.TextDockSerialize(keyDock)),
                    new System.Xml.Linq.XAttribute("siz", keyFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("sty", BELDANOR.Helper.FontSerializer.StyleSerialize(keyFontStyle)),
                    new System.Xml.Linq.XAttribute("wgt", BELDANOR.Helper.FontSerializer.WeightSerialize(keyFontWeight)),
                    new System.Xml.Linq.XAttribute("str", BELDANOR.Helper.FontSerializer.StretchSerialize(keyFontStretch)),
                    new System.Xml.Linq.XAttribute("clr", BELDANOR.Helper.BrushSerializer.Serialize(keyFontColor)),
                    new System.Xml.Linq.XAttribute("bkg", BELDANOR.Helper.BrushSerializer.Serialize(keyFontBackground)),
                    new System.Xml.Linq.XAttribute("fam", keyFontFamily?.Source ?? ""),
                    new System.Xml.Linq.XAttribute("aln", BELDANOR.Helper.FontSerializer.TextAlignmentSerialize(keyFontAlign)),
                    new System.Xml.Linq.XAttribute("rot", keyRotation.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("ofx", keyOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("ofy", keyOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture))),

                new System.Xml.Linq.XElement("ref",
                    new System.Xml.Linq.XAttribute("vis", referenceVisible ? "1" : ""),
                    new System.Xml.Linq.XAttribute("dok", BELDANOR.Helper.FontSerializer.TextDockSerialize(referenceDock)),
                    new System.Xml.Linq.XAttribute("siz", referenceFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("sty", BELDANOR.Helper.FontSerializer.StyleSerialize(referenceFontStyle)),
                    new System.Xml.Linq.XAttribute("wgt", BELDANOR.Helper.FontSerializer.WeightSerialize(referenceFontWeight)),
                    new System.Xml.Linq.XAttribute("str", BELDANOR.Helper.FontSerializer.StretchSerialize(referenceFontStretch)),
                    new System.Xml.Linq.XAttribute("clr", BELDANOR.Helper.BrushSerializer.Serialize(referenceFontColor)),
                    new System.Xml.Linq.XAttribute("bkg", BELDANOR.Helper.BrushSerializer.Serialize(referenceFontBackground)),
                    new System.Xml.Linq.XAttribute("fam", referenceFontFamily?.Source ?? ""),
                    new System.Xml.Linq.XAttribute("aln", BELDANOR.Helper.FontSerializer.TextAlignmentSerialize(referenceFontAlign)),
                    new System.Xml.Linq.XAttribute("rot", referenceRotation.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("ofx", referenceOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("ofy", referenceOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture))),

                new System.Xml.Linq.XElement("fun",
                    new System.Xml.Linq.XAttribute("vis", functionVisible ? "1" : ""),
                    new System.Xml.Linq.XAttribute("dok", BELDANOR.Helper.FontSerializer.TextDockSerialize(functionDock)),
                    new System.Xml.Linq.XAttribute("siz", functionFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("sty", BELDANOR.Helper.FontSerializer.StyleSerialize(functionFontStyle)),
                    new System.Xml.Linq.XAttribute("wgt", BELDANOR.Helper.FontSerializer.WeightSerialize(functionFontWeight)),
                    new System.Xml.Linq.XAttribute("str", BELDANOR.Helper.FontSerializer.StretchSerialize(functionFontStretch)),
                    new System.Xml.Linq.XAttribute("clr", BELDANOR.Helper.BrushSerializer.Serialize(functionFontColor)),
                    new System.Xml.Linq.XAttribute("bkg", BELDANOR.Helper.BrushSerializer.Serialize(functionFontBackground)),
                    new System.Xml.Linq.XAttribute("fam", functionFontFamily?.Source ?? ""),
                    new System.Xml.Linq.XAttribute("aln", BELDANOR.Helper.FontSerializer.TextAlignmentSerialize(functionFontAlign)),
                    new System.Xml.Linq.XAttribute("rot", functionRotation.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("ofx", functionOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("ofy", functionOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture))),

                new System.Xml.Linq.XElement("tyg",
                    new System.Xml.Linq.XAttribute("vis", typeGaugeVisible ? "1" : ""),
                    new System.Xml.Linq.XAttribute("dok", BELDANOR.Helper.FontSerializer.TextDockSerialize(typeGaugeDock)),
                    new System.Xml.Linq.XAttribute("siz", typeGaugeFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("sty", BELDANOR.Helper.FontSerializer.StyleSerialize(typeGaugeFontStyle)),
                    new System.Xml.Linq.XAttribute("wgt", BELDANOR.Helper.FontSerializer.WeightSerialize(typeGaugeFontWeight)),
                    new System.Xml.Linq.XAttribute("str", BELDANOR.Helper.FontSerializer.StretchSerialize(typeGaugeFontStretch)),
                    new System.Xml.Linq.XAttribute("clr", BELDANOR.Helper.BrushSerializer.Serialize(typeGaugeFontColor)),
                    new System.Xml.Linq.XAttribute("bkg", BELDANOR.Helper.BrushSerializer.Serialize(typeGaugeFontBackground)),
                    new System.Xml.Linq.XAttribute("fam", typeGaugeFontFamily?.Source ?? ""),
                    new System.Xml.Linq.XAttribute("aln", BELDANOR.Helper.FontSerializer.TextAlignmentSerialize(typeGaugeFontAlign)),
                    new System.Xml.Linq.XAttribute("rot", typeGaugeRotation.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("ofx", typeGaugeOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("ofy", typeGaugeOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture))),

                new System.Xml.Linq.XElement("int",
                    new System.Xml.Linq.XAttribute("vis", intersectionsVisible ? "1" : ""),
                    new System.Xml.Linq.XAttribute("dok", BELDANOR.Helper.FontSerializer.TextDockSerialize(intersectionsDock)),
                    new System.Xml.Linq.XAttribute("siz", intersectionsFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("sty", BELDANOR.Helper.FontSerializer.StyleSerialize(intersectionsFontStyle)),
                    new System.Xml.Linq.XAttribute("wgt", BELDANOR.Helper.FontSerializer.WeightSerialize(intersectionsFontWeight)),
                    new System.Xml.Linq.XAttribute("str", BELDANOR.Helper.FontSerializer.StretchSerialize(intersectionsFontStretch)),
                    new System.Xml.Linq.XAttribute("clr", BELDANOR.Helper.BrushSerializer.Serialize(intersectionsFontColor)),
                    new System.Xml.Linq.XAttribute("bkg", BELDANOR.Helper.BrushSerializer.Serialize(intersectionsFontBackground)),
                    new System.Xml.Linq.XAttribute("fam", intersectionsFontFamily?.Source ?? ""),
                    new System.Xml.Linq.XAttribute("aln", BELDANOR.Helper.FontSerializer.TextAlignmentSerialize(intersectionsFontAlign)),
                    new System.Xml.Linq.XAttribute("rot", intersectionsRotation.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("ofx", intersectionsOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new System.Xml.Linq.XAttribute("ofy", intersectionsOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture))));

            // DisableFormatting produces one line of XML without indentation, and XElement.Parse
            // reads it back. For example, a key group sized 12.5 and rotated 90 is stored as
            // siz="12.5" rot="90" and restored to the same doubles.
            sql.X02 = root.ToString(System.Xml.Linq.SaveOptions.DisableFormatting);
            return sql;
        }

        // Duplicates the item as a new TorLoopCable returned through the ITextOrientations
        // interface, copying all sixty-six style fields and the name.
        public ITextOrientations Copy()
        {
            // Brushes are cloned and font families are rebuilt from Source, so changing a brush or
            // family object on the copy leaves the original untouched. Cloning a frozen shared
            // brush such as Brushes.Black gives a modifiable copy. Every brush and family field
            // must be non-null, because Clone and Source are called on each of them. The object
            // initializer assigns the private fields directly, so no PropertyChanged event fires
            // on either object.
            return new TorLoopCable
            {
                name                     = name,
                keyVisible               = keyVisible,
                keyDock                  = keyDock,
                keyFontSize              = keyFontSize,
                keyFontStyle             = keyFontStyle,
                keyFontWeight            = keyFontWeight,
                keyFontStretch           = keyFontStretch,
                keyFontColor             = keyFontColor.Clone(),
                keyFontBackground        = keyFontBackground.Clone(),
                keyFontFamily            = new System.Windows.Media.FontFamily(keyFontFamily.Source),
                keyFontAlign             = keyFontAlign,
                keyRotation              = keyRotation,
                keyOffsetX               = keyOffsetX,
                keyOffsetY               = keyOffsetY,
                referenceVisible         = referenceVisible,
                referenceDock            = referenceDock,
                referenceFontSize        = referenceFontSize,
                referenceFontStyle       = referenceFontStyle,
                referenceFontWeight      = referenceFontWeight,
                referenceFontStretch     = referenceFontStretch,
                referenceFontColor       = referenceFontColor.Clone(),
                referenceFontBackground  = referenceFontBackground.Clone(),
                referenceFontFamily      = new System.Windows.Media.FontFamily(referenceFontFamily.Source),
                referenceFontAlign       = referenceFontAlign,
                referenceRotation        = referenceRotation,
                referenceOffsetX         = referenceOffsetX,
                referenceOffsetY         = referenceOffsetY,
                functionVisible          = functionVisible,
                functionDock             = functionDock,
                functionFontSize         = functionFontSize,
                functionFontStyle        = functionFontStyle,
                functionFontWeight       = functionFontWeight,
                functionFontStretch      = functionFontStretch,
                functionFontColor        = functionFontColor.Clone(),
                functionFontBackground   = functionFontBackground.Clone(),
                functionFontFamily       = new System.Windows.Media.FontFamily(functionFontFamily.Source),
                functionFontAlign        = functionFontAlign,
                functionRotation         = functionRotation,
                functionOffsetX          = functionOffsetX,
                functionOffsetY          = functionOffsetY,
                typeGaugeVisible         = typeGaugeVisible,
                typeGaugeDock            = typeGaugeDock,
                typeGaugeFontSize        = typeGaugeFontSize,
                typeGaugeFontStyle       = typeGaugeFontStyle,
                typeGaugeFontWeight      = typeGaugeFontWeight,
                typeGaugeFontStretch     = typeGaugeFontStretch,
                typeGaugeFontColor       = typeGaugeFontColor.Clone(),
                typeGaugeFontBackground  = typeGaugeFontBackground.Clone(),
                typeGaugeFontFamily      = new System.Windows.Media.FontFamily(typeGaugeFontFamily.Source),
                typeGaugeFontAlign       = typeGaugeFontAlign,
                typeGaugeRotation        = typeGaugeRotation,
                typeGaugeOffsetX         = typeGaugeOffsetX,
                typeGaugeOffsetY         = typeGaugeOffsetY,
                intersectionsVisible         = intersectionsVisible,
                intersectionsDock            = intersectionsDock,
                intersectionsFontSize        = intersectionsFontSize,
                intersectionsFontStyle       = intersectionsFontStyle,
                intersectionsFontWeight      = intersectionsFontWeight,
                intersectionsFontStretch     = intersectionsFontStretch,
                intersectionsFontColor       = intersectionsFontColor.Clone(),
                intersectionsFontBackground  = intersectionsFontBackground.Clone(),
                intersectionsFontFamily      = new System.Windows.Media.FontFamily(intersectionsFontFamily.Source),
                intersectionsFontAlign       = intersectionsFontAlign,
                intersectionsRotation        = intersectionsRotation,
                intersectionsOffsetX         = intersectionsOffsetX,
                intersectionsOffsetY         = intersectionsOffsetY,
            };
        }

        // ── Properties ────────────────────────────────────────────────────────

        // Basic
        [System.ComponentModel.Category("Basic")]
        public string Name
        {
            // Returns the stored name, which can be null if null was assigned or if X00 was null
            // in the row.
            get => name;
            // Every setter in this class stores the value first and then raises PropertyChanged
            // with its own property name. It does so even when the new value equals the old one,
            // and no setter validates its input.
            set { name = value; OnPropertyChanged(nameof(Name)); }
        }

        // Key
        [System.ComponentModel.Category("Key")]
        public bool KeyVisible
        {
            get => keyVisible;
            // KeyVisible is saved as vis on the key element; only true is written as "1".
            set { keyVisible = value; OnPropertyChanged(nameof(KeyVisible)); }
        }

        [System.ComponentModel.Category("Key")]
        public BELDANOR.Enums.TextOrientation KeyDock
        {
            get => keyDock;
            // KeyDock is saved as the dok attribute of the key element.
            set { keyDock = value; OnPropertyChanged(nameof(KeyDock)); }
        }

        [System.ComponentModel.Category("Key")]
        public double KeyFontSize
        {
            get => keyFontSize;
            // No check for zero or negative sizes; whatever value is set is written to siz and
            // restored unchanged by the constructor.
            set { keyFontSize = value; OnPropertyChanged(nameof(KeyFontSize)); }
        }

        [System.ComponentModel.Category("Key")]
        public System.Windows.FontStyle KeyFontStyle
        {
            get => keyFontStyle;
            // KeyFontStyle goes through FontSerializer.StyleSerialize into the sty attribute.
            set { keyFontStyle = value; OnPropertyChanged(nameof(KeyFontStyle)); }
        }

        [System.ComponentModel.Category("Key")]
        public System.Windows.FontWeight KeyFontWeight
        {
            get => keyFontWeight;
            // KeyFontWeight is saved as wgt through FontSerializer.WeightSerialize.
            set { keyFontWeight = value; OnPropertyChanged(nameof(KeyFontWeight)); }
        }

        [System.ComponentModel.Category("Key")]
        public System.Windows.FontStretch KeyFontStretch
        {
            get => keyFontStretch;
            // KeyFontStretch is saved as str through FontSerializer.StretchSerialize.
            set { keyFontStretch = value; OnPropertyChanged(nameof(KeyFontStretch)); }
        }

        [System.ComponentModel.Category("Key")]
        public System.Windows.Media.Brush KeyFontColor
        {
            get => keyFontColor;
            // The setter stores the brush reference itself, so later changes to an unfrozen brush
            // made elsewhere also show here. Only Copy clones brushes.
            set { keyFontColor = value; OnPropertyChanged(nameof(KeyFontColor)); }
        }

        [System.ComponentModel.Category("Key")]
        public System.Windows.Media.Brush KeyFontBackground
        {
            get => keyFontBackground;
            // A null background is accepted here, but Copy calls Clone on this field and would
            // then throw NullReferenceException.
            set { keyFontBackground = value; OnPropertyChanged(nameof(KeyFontBackground)); }
        }

        [System.ComponentModel.Category("Key")]
        public System.Windows.Media.FontFamily KeyFontFamily
        {
            get => keyFontFamily;
            // A null family is written by GetSql as an empty fam attribute, but Copy reads Source
            // from this field and throws when it is null.
            set { keyFontFamily = value; OnPropertyChanged(nameof(KeyFontFamily)); }
        }

        [System.ComponentModel.Category("Key")]
        public System.Windows.TextAlignment KeyFontAlign
        {
            get => keyFontAlign;
            // KeyFontAlign is saved as aln through FontSerializer.TextAlignmentSerialize.
            set { keyFontAlign = value; OnPropertyChanged(nameof(KeyFontAlign)); }
        }

        [System.ComponentModel.Category("Key")]
        public double KeyRotation
        {
            get => keyRotation;
            // The rotation is stored as given, with no wrapping into a range. The
            // invariant-culture write keeps -45.5 as "-45.5".
            set { keyRotation = value; OnPropertyChanged(nameof(KeyRotation)); }
        }

        [System.ComponentModel.Category("Key")]
        public double KeyOffsetX
        {
            get => keyOffsetX;
            // KeyOffsetX is saved as ofx; it falls back to 0 if the attribute is missing on load.
            set { keyOffsetX = value; OnPropertyChanged(nameof(KeyOffsetX)); }
        }

        [System.ComponentModel.Category("Key")]
        public double KeyOffsetY
        {
            get => keyOffsetY;
            // KeyOffsetY is saved as ofy; it falls back to 0 if the attribute is missing on load.
            set { keyOffsetY = value; OnPropertyChanged(nameof(KeyOffsetY)); }
        }

        // Reference
        [System.ComponentModel.Category("Reference")]
        public bool ReferenceVisible
        {
            get => referenceVisible;
            // ReferenceVisible is saved as vis on the ref element; anything other than "1" reads
            // back as false.
            set { referenceVisible = value; OnPropertyChanged(nameof(ReferenceVisible)); }
        }

        [System.ComponentModel.Category("Reference")]
        public BELDANOR.Enums.TextOrientation ReferenceDock
        {
            get => referenceDock;
            // ReferenceDock is stored in the dok attribute of ref.
            set { referenceDock = value; OnPropertyChanged(nameof(ReferenceDock)); }
        }

        [System.ComponentModel.Category("Reference")]
        public double ReferenceFontSize
        {
            get => referenceFontSize;
            // The reference size accepts any double. On load, a ref element without siz sets it to
            // 0.
            set { referenceFontSize = value; OnPropertyChanged(nameof(ReferenceFontSize)); }
        }

        [System.ComponentModel.Category("Reference")]
        public System.Windows.FontStyle ReferenceFontStyle
        {
            get => referenceFontStyle;
            set { referenceFontStyle = value; OnPropertyChanged(nameof(ReferenceFontStyle)); }
        }

        [System.ComponentModel.Category("Reference")]
        public System.Windows.FontWeight ReferenceFontWeight
        {
            get => referenceFontWeight;
            set { referenceFontWeight = value; OnPropertyChanged(nameof(ReferenceFontWeight)); }
        }

        [System.ComponentModel.Category("Reference")]
        public System.Windows.FontStretch ReferenceFontStretch
        {
            get => referenceFontStretch;
            set { referenceFontStretch = value; OnPropertyChanged(nameof(ReferenceFontStretch)); }
        }

        [System.ComponentModel.Category("Reference")]
        public System.Windows.Media.Brush ReferenceFontColor
        {
            get => referenceFontColor;
            // The reference foreground brush is stored by reference, so the rule that Copy needs a
            // non-null brush applies here as well.
            set { referenceFontColor = value; OnPropertyChanged(nameof(ReferenceFontColor)); }
        }

        [System.ComponentModel.Category("Reference")]
        public System.Windows.Media.Brush ReferenceFontBackground
        {
            get => referenceFontBackground;
            set { referenceFontBackground = value; OnPropertyChanged(nameof(ReferenceFontBackground)); }
        }

        [System.ComponentModel.Category("Reference")]
        public System.Windows.Media.FontFamily ReferenceFontFamily
        {
            get => referenceFontFamily;
            // A null reference family is saved as an empty fam attribute, and Copy cannot
            // duplicate it.
            set { referenceFontFamily = value; OnPropertyChanged(nameof(ReferenceFontFamily)); }
        }

        [System.ComponentModel.Category("Reference")]
        public System.Windows.TextAlignment ReferenceFontAlign
        {
            get => referenceFontAlign;
            set { referenceFontAlign = value; OnPropertyChanged(nameof(ReferenceFontAlign)); }
        }

        [System.ComponentModel.Category("Reference")]
        public double ReferenceRotation
        {
            get => referenceRotation;
            // The reference rotation round-trips through rot with the invariant culture.
            set { referenceRotation = value; OnPropertyChanged(nameof(ReferenceRotation)); }
        }

        [System.ComponentModel.Category("Reference")]
        public double ReferenceOffsetX
        {
            get => referenceOffsetX;
            // The reference offsets round-trip through ofx and ofy on the ref element.
            set { referenceOffsetX = value; OnPropertyChanged(nameof(ReferenceOffsetX)); }
        }

        [System.ComponentModel.Category("Reference")]
        public double ReferenceOffsetY
        {
            get => referenceOffsetY;
            set { referenceOffsetY = value; OnPropertyChanged(nameof(ReferenceOffsetY)); }
        }

        // Function
        [System.ComponentModel.Category("Function")]
        public bool FunctionVisible
        {
            get => functionVisible;
            // FunctionVisible is saved as vis on the fun element.
            set { functionVisible = value; OnPropertyChanged(nameof(FunctionVisible)); }
        }

        [System.ComponentModel.Category("Function")]
        public BELDANOR.Enums.TextOrientation FunctionDock
        {
            get => functionDock;
            set { functionDock = value; OnPropertyChanged(nameof(FunctionDock)); }
        }

        [System.ComponentModel.Category("Function")]
        public double FunctionFontSize
        {
            get => functionFontSize;
            // The function size is written to siz on fun. There is no lower bound, so 0 and
            // negative values persist.
            set { functionFontSize = value; OnPropertyChanged(nameof(FunctionFontSize)); }
        }

        [System.ComponentModel.Category("Function")]
        public System.Windows.FontStyle FunctionFontStyle
        {
            get => functionFontStyle;
            set { functionFontStyle = value; OnPropertyChanged(nameof(FunctionFontStyle)); }
        }

        [System.ComponentModel.Category("Function")]
        public System.Windows.FontWeight FunctionFontWeight
        {
            get => functionFontWeight;
            set { functionFontWeight = value; OnPropertyChanged(nameof(FunctionFontWeight)); }
        }

        [System.ComponentModel.Category("Function")]
        public System.Windows.FontStretch FunctionFontStretch
        {
            get => functionFontStretch;
            set { functionFontStretch = value; OnPropertyChanged(nameof(FunctionFontStretch)); }
        }

        [System.ComponentModel.Category("Function")]
        public System.Windows.Media.Brush FunctionFontColor
        {
            get => functionFontColor;
            // The function foreground brush is serialized by BrushSerializer into clr. Copy clones
            // it and needs it to be non-null.
            set { functionFontColor = value; OnPropertyChanged(nameof(FunctionFontColor)); }
        }

        [System.ComponentModel.Category("Function")]
        public System.Windows.Media.Brush FunctionFontBackground
        {
            get => functionFontBackground;
            set { functionFontBackground = value; OnPropertyChanged(nameof(FunctionFontBackground)); }
        }

        [System.ComponentModel.Category("Function")]
        public System.Windows.Media.FontFamily FunctionFontFamily
        {
            get => functionFontFamily;
            // The function family is saved by its Source string. A null family is saved as "" but
            // breaks Copy.
            set { functionFontFamily = value; OnPropertyChanged(nameof(FunctionFontFamily)); }
        }

        [System.ComponentModel.Category("Function")]
        public System.Windows.TextAlignment FunctionFontAlign
        {
            get => functionFontAlign;
            set { functionFontAlign = value; OnPropertyChanged(nameof(FunctionFontAlign)); }
        }

        [System.ComponentModel.Category("Function")]
        public double FunctionRotation
        {
            get => functionRotation;
            // The function rotation is saved as rot on fun and parsed back with the invariant
            // culture.
            set { functionRotation = value; OnPropertyChanged(nameof(FunctionRotation)); }
        }

        [System.ComponentModel.Category("Function")]
        public double FunctionOffsetX
        {
            get => functionOffsetX;
            // FunctionOffsetX round-trips through ofx on the fun element.
            set { functionOffsetX = value; OnPropertyChanged(nameof(FunctionOffsetX)); }
        }

        [System.ComponentModel.Category("Function")]
        public double FunctionOffsetY
        {
            get => functionOffsetY;
            set { functionOffsetY = value; OnPropertyChanged(nameof(FunctionOffsetY)); }
        }

        // TypeGauge
        [System.ComponentModel.Category("TypeGauge")]
        public bool TypeGaugeVisible
        {
            get => typeGaugeVisible;
            // TypeGaugeVisible is saved as vis on the tyg element.
            set { typeGaugeVisible = value; OnPropertyChanged(nameof(TypeGaugeVisible)); }
        }

        [System.ComponentModel.Category("TypeGauge")]
        public BELDANOR.Enums.TextOrientation TypeGaugeDock
        {
            get => typeGaugeDock;
            set { typeGaugeDock = value; OnPropertyChanged(nameof(TypeGaugeDock)); }
        }

        [System.ComponentModel.Category("TypeGauge")]
        public double TypeGaugeFontSize
        {
            get => typeGaugeFontSize;
            // The type gauge size is written to siz on tyg, and a missing siz loads as 0.
            set { typeGaugeFontSize = value; OnPropertyChanged(nameof(TypeGaugeFontSize)); }
        }

        [System.ComponentModel.Category("TypeGauge")]
        public System.Windows.FontStyle TypeGaugeFontStyle
        {
            get => typeGaugeFontStyle;
            set { typeGaugeFontStyle = value; OnPropertyChanged(nameof(TypeGaugeFontStyle)); }
        }

        [System.ComponentModel.Category("TypeGauge")]
        public System.Windows.FontWeight TypeGaugeFontWeight
        {
            get => typeGaugeFontWeight;
            set { typeGaugeFontWeight = value; OnPropertyChanged(nameof(TypeGaugeFontWeight)); }
        }

        [System.ComponentModel.Category("TypeGauge")]
        public System.Windows.FontStretch TypeGaugeFontStretch
        {
            get => typeGaugeFontStretch;
            set { typeGaugeFontStretch = value; OnPropertyChanged(nameof(TypeGaugeFontStretch)); }
        }

        [System.ComponentModel.Category("TypeGauge")]
        public System.Windows.Media.Brush TypeGaugeFontColor
        {
            get => typeGaugeFontColor;
            // The type gauge foreground brush is saved as clr on tyg, and Copy clones it.
            set { typeGaugeFontColor = value; OnPropertyChanged(nameof(TypeGaugeFontColor)); }
        }

        [System.ComponentModel.Category("TypeGauge")]
        public System.Windows.Media.Brush TypeGaugeFontBackground
        {
            get => typeGaugeFontBackground;
            set { typeGaugeFontBackground = value; OnPropertyChanged(nameof(TypeGaugeFontBackground)); }
        }

        [System.ComponentModel.Category("TypeGauge")]
        public System.Windows.Media.FontFamily TypeGaugeFontFamily
        {
            get => typeGaugeFontFamily;
            // The type gauge family is saved by Source, and Copy rebuilds a new FontFamily from
            // that string.
            set { typeGaugeFontFamily = value; OnPropertyChanged(nameof(TypeGaugeFontFamily)); }
        }

        [System.ComponentModel.Category("TypeGauge")]
        public System.Windows.TextAlignment TypeGaugeFontAlign
        {
            get => typeGaugeFontAlign;
            set { typeGaugeFontAlign = value; OnPropertyChanged(nameof(TypeGaugeFontAlign)); }
        }

        [System.ComponentModel.Category("TypeGauge")]
        public double TypeGaugeRotation
        {
            get => typeGaugeRotation;
            // The type gauge rotation is written as rot on tyg with the invariant culture.
            set { typeGaugeRotation = value; OnPropertyChanged(nameof(TypeGaugeRotation)); }
        }

        [System.ComponentModel.Category("TypeGauge")]
        public double TypeGaugeOffsetX
        {
            get => typeGaugeOffsetX;
            set { typeGaugeOffsetX = value; OnPropertyChanged(nameof(TypeGaugeOffsetX)); }
        }

        [System.ComponentModel.Category("TypeGauge")]
        public double TypeGaugeOffsetY
        {
            get => typeGaugeOffsetY;
            // TypeGaugeOffsetY round-trips through ofy, defaulting to 0 when the attribute is
            // missing.
            set { typeGaugeOffsetY = value; OnPropertyChanged(nameof(TypeGaugeOffsetY)); }
        }

        // Intersections
        [System.ComponentModel.Category("Intersections")]
        public bool IntersectionsVisible
        {
            get => intersectionsVisible;
            // IntersectionsVisible is saved as vis on the int element.
            set { intersectionsVisible = value; OnPropertyChanged(nameof(IntersectionsVisible)); }
        }

        [System.ComponentModel.Category("Intersections")]
        public BELDANOR.Enums.TextOrientation IntersectionsDock
        {
            get => intersectionsDock;
            set { intersectionsDock = value; OnPropertyChanged(nameof(IntersectionsDock)); }
        }

        [System.ComponentModel.Category("Intersections")]
        public double IntersectionsFontSize
        {
            get => intersectionsFontSize;
            // The intersections size is written to siz on int, and a missing siz loads as 0.
            set { intersectionsFontSize = value; OnPropertyChanged(nameof(IntersectionsFontSize)); }
        }

        [System.ComponentModel.Category("Intersections")]
        public System.Windows.FontStyle IntersectionsFontStyle
        {
            get => intersectionsFontStyle;
            set { intersectionsFontStyle = value; OnPropertyChanged(nameof(IntersectionsFontStyle)); }
        }

        [System.ComponentModel.Category("Intersections")]
        public System.Windows.FontWeight IntersectionsFontWeight
        {
            get => intersectionsFontWeight;
            set { intersectionsFontWeight = value; OnPropertyChanged(nameof(IntersectionsFontWeight)); }
        }

        [System.ComponentModel.Category("Intersections")]
        public System.Windows.FontStretch IntersectionsFontStretch
        {
            get => intersectionsFontStretch;
            set { intersectionsFontStretch = value; OnPropertyChanged(nameof(IntersectionsFontStretch)); }
        }

        [System.ComponentModel.Category("Intersections")]
        public System.Windows.Media.Brush IntersectionsFontColor
        {
            get => intersectionsFontColor;
            // The intersections foreground brush is saved as clr on int. A null value here makes
            // Copy throw.
            set { intersectionsFontColor = value; OnPropertyChanged(nameof(IntersectionsFontColor)); }
        }

        [System.ComponentModel.Category("Intersections")]
        public System.Windows.Media.Brush IntersectionsFontBackground
        {
            get => intersectionsFontBackground;
            set { intersectionsFontBackground = value; OnPropertyChanged(nameof(IntersectionsFontBackground)); }
        }

        [System.ComponentModel.Category("Intersections")]
        public System.Windows.Media.FontFamily IntersectionsFontFamily
        {
            get => intersectionsFontFamily;
            // The intersections family is saved as fam on int. A null family is written as "" but
            // cannot be copied.
            set { intersectionsFontFamily = value; OnPropertyChanged(nameof(IntersectionsFontFamily)); }
        }

        [System.ComponentModel.Category("Intersections")]
        public System.Windows.TextAlignment IntersectionsFontAlign
        {
            get => intersectionsFontAlign;
            set { intersectionsFontAlign = value; OnPropertyChanged(nameof(IntersectionsFontAlign)); }
        }

        [System.ComponentModel.Category("Intersections")]
        public double IntersectionsRotation
        {
            get => intersectionsRotation;
            // The intersections rotation is written as rot on int and parsed back with the
            // invariant culture.
            set { intersectionsRotation = value; OnPropertyChanged(nameof(IntersectionsRotation)); }
        }

        [System.ComponentModel.Category("Intersections")]
        public double IntersectionsOffsetX
        {
            get => intersectionsOffsetX;
            set { intersectionsOffsetX = value; OnPropertyChanged(nameof(IntersectionsOffsetX)); }
        }

        [System.ComponentModel.Category("Intersections")]
        public double IntersectionsOffsetY
        {
            get => intersectionsOffsetY;
            // IntersectionsOffsetY is the last of the sixty-six style properties and round-trips
            // through ofy on int.
            set { intersectionsOffsetY = value; OnPropertyChanged(nameof(IntersectionsOffsetY)); }
        }

        // ── INotifyPropertyChanged ────────────────────────────────────────────
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        // Raises PropertyChanged for the given property name. The null-conditional invoke makes
        // the call do nothing when there are no subscribers. The parameter shadows the name field,
        // so inside this method name means only the property name passed in, never the item's
        // name.
        protected void OnPropertyChanged(string name) =>
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    }
}
