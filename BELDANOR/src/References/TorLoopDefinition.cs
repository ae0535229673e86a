/*
 * Keeps two parallel sets of text display settings, a gauge group and a paint group, plus a shared
 * name. Each group holds visibility, dock, font, colors, alignment, rotation and offsets. The
 * SqlItem10 constructor reads them from an XML string in X02, and GetSql writes the same XML back
 * with the name in X00 and "7" in X01, so the two must stay in step attribute for attribute. Copy
 * builds an independent instance, and every property setter raises PropertyChanged for property
 * grid or binding users.
 */
using System.Windows;
using System.Windows.Media;

using BELDANOR.Sql;
using BELDANOR.Enums;
using System.Xml.Linq;
using System.Globalization;

namespace BELDANOR.References {

    //=========================================================================
    [System.ComponentModel.Editor("GaugeFontColor", typeof(Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("GaugeFontBackground", typeof(Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("GaugeFontFamily", typeof(Propertygrid.CustomFontFamilyEditor))]
    [System.ComponentModel.Editor("PaintFontColor", typeof(Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("PaintFontBackground", typeof(Propertygrid.CustomColorPickerPalette))]
    [System.ComponentModel.Editor("PaintFontFamily", typeof(Propertygrid.CustomFontFamilyEditor))]
    public class TorLoopDefinition : ITextOrientations, System.ComponentModel.INotifyPropertyChanged {

        //=========================================================================
        private string name = "new";

        /// <summary>
        /// Gauge group fields. A new instance, or a record without a "gau" element, keeps these
        /// defaults: size 12, normal style, weight and stretch, black on transparent, Segoe UI,
        /// hidden, zero rotation and offsets, and the enum default values for dock and alignment.
        /// </summary>
        private bool gaugeVisible;
        private double gaugeFontSize = 12;
        private FontStyle gaugeFontStyle = FontStyles.Normal;
        private FontWeight gaugeFontWeight = FontWeights.Normal;
        private FontStretch gaugeFontStretch = FontStretches.Normal;
        private Brush gaugeFontColor = Brushes.Black;
        private Brush gaugeFontBackground = Brushes.Transparent;
        private FontFamily gaugeFontFamily = new FontFamily("Segoe UI");
        private TextOrientation gaugeDock;
        private TextAlignment gaugeFontAlign;
        private double gaugeRotation;
        private double gaugeOffsetX;
        private double gaugeOffsetY;

        /// <summary>
        /// Paint group fields mirror the gauge group one for one and have the same defaults. A
        /// field added to either group needs matching lines in the constructor, GetSql and Copy, or
        /// it will silently not persist or not copy.
        /// </summary>
        private bool paintVisible;
        private double paintFontSize = 12;
        private FontStyle paintFontStyle = FontStyles.Normal;
        private FontWeight paintFontWeight = FontWeights.Normal;
        private FontStretch paintFontStretch = FontStretches.Normal;
        private Brush paintFontColor = Brushes.Black;
        private Brush paintFontBackground = Brushes.Transparent;
        private FontFamily paintFontFamily = new FontFamily("Segoe UI");
        private TextOrientation paintDock;
        private TextAlignment paintFontAlign;
        private double paintRotation;
        private double paintOffsetX;
        private double paintOffsetY;


        //=========================================================================
        public TorLoopDefinition() {
        }

        /// <summary>
        /// Builds an instance from a stored record. The name always comes from X00, while every
        /// other field comes from the XML in X02 and keeps its default when that XML or the
        /// matching group element is absent.
        /// </summary>
        public TorLoopDefinition(SqlItem10 sqlItem) {
            name = sqlItem.X00;

            // A null, empty or whitespace-only X02 returns here, leaving all gauge and paint
            // fields at their defaults with only the name set.
            if(string.IsNullOrWhiteSpace(sqlItem.X02)) { return; }
            // Malformed XML makes XElement.Parse throw, so construction fails rather than yielding
            // a partly filled instance. The root's "nam" attribute written by GetSql is never read
            // back; X00 is the only source of the name.
            XElement xml = XElement.Parse(sqlItem.X02);

            // Each group is found by element name, so the order of "gau" and "pai" in the XML does
            // not matter, and a missing group leaves its fields untouched.
            XElement gauElement = xml.Element("gau");
            if(gauElement != null) {
                // Only the exact string "1" counts as visible. An absent attribute, the empty
                // string GetSql writes for false, or any other text gives false.
                gaugeVisible = (string)gauElement.Attribute("vis") == "1";
                // A missing string attribute falls back to "" and is passed to the helper as such,
                // so the value an absent attribute maps to is decided inside the FontSerializer
                // helpers.
                gaugeDock = Helper.FontSerializer.TextDockDeserialize((string)gauElement.Attribute("dok") ?? "");
                
                // Numbers are parsed with the invariant culture to match GetSql, so "12.5" reads
                // as twelve and a half under any system locale. A missing "siz" gives 0 rather
                // than the field default of 12, and non-numeric text makes double.Parse throw
                // FormatException.
                gaugeFontSize = double.Parse((string)gauElement.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                gaugeFontStyle = Helper.FontSerializer.StyleDeserialize((string)gauElement.Attribute("sty") ?? "");
                gaugeFontWeight = Helper.FontSerializer.WeightDeserialize((string)gauElement.Attribute("wgt") ?? "");
                gaugeFontStretch = Helper.FontSerializer.StretchDeserialize((string)gauElement.Attribute("str") ?? "");

                // Colors go through BrushSerializer in both directions. What a missing attribute,
                // passed on as "", turns into is decided by that helper.
                gaugeFontColor = Helper.BrushSerializer.Deserialize((string)gauElement.Attribute("clr") ?? "");
                gaugeFontBackground = Helper.BrushSerializer.Deserialize((string)gauElement.Attribute("bkg") ?? "");
                // The "Segoe UI" fallback applies only when the attribute is absent. An empty
                // "fam", which GetSql writes for a null family, is passed to FontFamily as the
                // empty string instead.
                gaugeFontFamily = new FontFamily((string)gauElement.Attribute("fam") ?? "Segoe UI");

                gaugeFontAlign = Helper.FontSerializer.TextAlignmentDeserialize((string)gauElement.Attribute("aln") ?? "");

                gaugeRotation = double.Parse((string)gauElement.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                gaugeOffsetX = double.Parse((string)gauElement.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                gaugeOffsetY = double.Parse((string)gauElement.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // The paint group is read exactly like the gauge group above, attribute for attribute,
            // into the paint fields.
            XElement paiElement = xml.Element("pai");
            if(paiElement != null) {
                paintVisible = (string)paiElement.Attribute("vis") == "1";
                paintDock = Helper.FontSerializer.TextDockDeserialize((string)paiElement.Attribute("dok") ?? "");
                
                paintFontSize = double.Parse((string)paiElement.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                paintFontStyle = Helper.FontSerializer.StyleDeserialize((string)paiElement.Attribute("sty") ?? "");
                paintFontWeight = Helper.FontSerializer.WeightDeserialize((string)paiElement.Attribute("wgt") ?? "");
                paintFontStretch = Helper.FontSerializer.StretchDeserialize((string)paiElement.Attribute("str") ?? "");

                paintFontColor = Helper.BrushSerializer.Deserialize((string)paiElement.Attribute("clr") ?? "");
                paintFontBackground = Helper.BrushSerializer.Deserialize((string)paiElement.Attribute("bkg") ?? "");
                paintFontFamily = new FontFamily((string)paiElement.Attribute("fam") ?? "Segoe UI");

                paintFontAlign = Helper.FontSerializer.TextAlignmentDeserialize((string)paiElement.Attribute("aln") ?? "");

                // Rotation and offsets become 0 when absent. Like size, they throw on text that is
                // not an invariant-culture number.
                paintRotation = double.Parse((string)paiElement.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                paintOffsetX = double.Parse((string)paiElement.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                paintOffsetY = double.Parse((string)paiElement.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }
        }


        //=========================================================================
        public SqlItem10 GetSql() {
            // Each call produces a new record that this instance keeps no reference to, so later
            // property changes are only stored after another GetSql.
            SqlItem10 sql = new SqlItem10();
            sql.X00 = name;
            // X01 is always written as "7"; the constructor never reads it back.
            sql.X01 = "7";

            // Builds a "tor" root holding the name plus one "gau" and one "pai" child. Each child
            // carries all thirteen attributes, even for default values. Doubles use the invariant
            // culture so the constructor can parse them back, and visibility is written as "1" or
            // an empty string, which reads back as false.
            XElement xml = new XElement("tor",
                new XAttribute("nam", name ?? ""),
                new XElement("gau",
                    new XAttribute("vis", gaugeVisible ? "1" : ""),
                    new XAttribute("dok", Helper.FontSerializer.TextDockSerialize(gaugeDock)),
                    new XAttribute("siz", gaugeFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", Helper.FontSerializer.StyleSerialize(gaugeFontStyle)),
                    new XAttribute("wgt", Helper.FontSerializer.WeightSerialize(gaugeFontWeight)),
                    new XAttribute("str", Helper.FontSerializer.StretchSerialize(gaugeFontStretch)),
                    new XAttribute("clr", Helper.BrushSerializer.Serialize(gaugeFontColor)),
                    new XAttribute("bkg", Helper.BrushSerializer.Serialize(gaugeFontBackground)),
                    new XAttribute("fam", gaugeFontFamily?.Source ?? ""),
                    new XAttribute("aln", Helper.FontSerializer.TextAlignmentSerialize(gaugeFontAlign)),
                    new XAttribute("rot", gaugeRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", gaugeOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", gaugeOffsetY.ToString(CultureInfo.InvariantCulture))),
                new XElement("pai",
                    new XAttribute("vis", paintVisible ? "1" : ""),
                    new XAttribute("dok", Helper.FontSerializer.TextDockSerialize(paintDock)),
                    new XAttribute("siz", paintFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", Helper.FontSerializer.StyleSerialize(paintFontStyle)),
                    new XAttribute("wgt", Helper.FontSerializer.WeightSerialize(paintFontWeight)),
                    new XAttribute("str", Helper.FontSerializer.StretchSerialize(paintFontStretch)),
                    new XAttribute("clr", Helper.BrushSerializer.Serialize(paintFontColor)),
                    new XAttribute("bkg", Helper.BrushSerializer.Serialize(paintFontBackground)),
                    new XAttribute("fam", paintFontFamily?.Source ?? ""),
                    new XAttribute("aln", Helper.FontSerializer.TextAlignmentSerialize(paintFontAlign)),
                    new XAttribute("rot", paintRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", paintOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", paintOffsetY.ToString(CultureInfo.InvariantCulture))));

            // DisableFormatting yields the whole XML on a single line, without indentation or line
            // breaks.
            sql.X02 = xml.ToString(SaveOptions.DisableFormatting);
            return sql;
         }

        /// <summary>
        /// Returns a detached copy, typed as the interface. Brushes are cloned, which in WPF gives
        /// modifiable copies even of frozen shared brushes such as Brushes.Black. Families are
        /// rebuilt from their Source, so editing the copy does not touch this instance. A null
        /// brush or font family makes this method throw NullReferenceException.
        /// </summary>
        public ITextOrientations Copy() {
            // The initializer writes the private fields directly, so no PropertyChanged events
            // fire while the copy is filled, and the copy starts with no event subscribers.
            return new TorLoopDefinition
            {
                name = this.name,

                gaugeVisible = this.gaugeVisible,
                gaugeDock = this.gaugeDock,
                gaugeFontSize = this.gaugeFontSize,
                gaugeFontStyle = this.gaugeFontStyle,
                gaugeFontWeight = this.gaugeFontWeight,
                gaugeFontStretch = this.gaugeFontStretch,
                gaugeFontColor = this.gaugeFontColor.Clone(),
                gaugeFontBackground = this.gaugeFontBackground.Clone(),
                gaugeFontFamily = new FontFamily(this.gaugeFontFamily.Source),
                gaugeFontAlign = this.gaugeFontAlign,
                gaugeRotation = this.gaugeRotation,
                gaugeOffsetX = this.gaugeOffsetX,
                gaugeOffsetY = this.gaugeOffsetY,

                paintVisible = this.paintVisible,
                paintDock = this.paintDock,
                paintFontSize = this.paintFontSize,
                paintFontStyle = this.paintFontStyle,
                paintFontWeight = this.paintFontWeight,
                paintFontStretch = this.paintFontStretch,
                paintFontColor = this.paintFontColor.Clone(),
                paintFontBackground = this.paintFontBackground.Clone(),
                paintFontFamily = new FontFamily(this.paintFontFamily.Source),
                paintFontAlign = this.paintFontAlign,
                paintRotation = this.paintRotation,
                paintOffsetX = this.paintOffsetX,
                paintOffsetY = this.paintOffsetY
            };
        }


        //=========================================================================
        [System.ComponentModel.Category("Basic")]
        public string Name { 
            // Each setter in this class stores the value and raises PropertyChanged with the
            // property's own name, even when the new value equals the old one. The string passed
            // must match the property name exactly, or bindings on that property will not refresh.
            get { return name; }
            set { name = value; OnPropertyChanged("Name"); }
        }


        //=========================================================================
        [System.ComponentModel.Category("Gauge")]
        public bool GaugeVisible {
            // Gauge properties store whatever they are given, with no range checks. A negative
            // size or any rotation is kept and later written by GetSql.
            get { return gaugeVisible; }
            set { gaugeVisible = value; OnPropertyChanged("GaugeVisible"); }
        }

        [System.ComponentModel.Category("Gauge")]
        public TextOrientation GaugeDock {
            get { return gaugeDock; }
            set { gaugeDock = value; OnPropertyChanged("GaugeDock"); }
        }

        [System.ComponentModel.Category("Gauge")]
        public double GaugeFontSize {
            get { return gaugeFontSize; }
            set { gaugeFontSize = value; OnPropertyChanged("GaugeFontSize"); }
        }
        [System.ComponentModel.Category("Gauge")]
        public FontStyle GaugeFontStyle {
            get { return gaugeFontStyle; }
            set { gaugeFontStyle = value; OnPropertyChanged("GaugeFontStyle"); }
        }
        [System.ComponentModel.Category("Gauge")]
        public FontWeight GaugeFontWeight {
            get { return gaugeFontWeight; }
            set { gaugeFontWeight = value; OnPropertyChanged("GaugeFontWeight"); }
        }
        [System.ComponentModel.Category("Gauge")]
        public FontStretch GaugeFontStretch {
            get { return gaugeFontStretch; }
            set { gaugeFontStretch = value; OnPropertyChanged("GaugeFontStretch"); }
        }
        /// <summary>
        /// Brush and font family properties return the stored object itself, not a copy. Changes
        /// made to it in place raise no PropertyChanged, unlike assigning a new object.
        /// </summary>
        [System.ComponentModel.Category("Gauge")]
        public Brush GaugeFontColor {
            get { return gaugeFontColor; }
            set { gaugeFontColor = value; OnPropertyChanged("GaugeFontColor"); }
        }
        [System.ComponentModel.Category("Gauge")]
        public Brush GaugeFontBackground {
            get { return gaugeFontBackground; }
            set { gaugeFontBackground = value; OnPropertyChanged("GaugeFontBackground"); }
        }
        [System.ComponentModel.Category("Gauge")]
        public FontFamily GaugeFontFamily {
            get { return gaugeFontFamily; }
            set { gaugeFontFamily = value; OnPropertyChanged("GaugeFontFamily"); }
        }
        [System.ComponentModel.Category("Gauge")]
        public TextAlignment GaugeFontAlign {
            get { return gaugeFontAlign; }
            set { gaugeFontAlign = value; OnPropertyChanged("GaugeFontAlign"); }
        }
        [System.ComponentModel.Category("Gauge")]
        public double GaugeRotation {
            get { return gaugeRotation; }
            set { gaugeRotation = value; OnPropertyChanged("GaugeRotation"); }
        }

        [System.ComponentModel.Category("Gauge")]
        public double GaugeOffsetX {
            get { return gaugeOffsetX; }
            set { gaugeOffsetX = value; OnPropertyChanged("GaugeOffsetX"); }
        }

        [System.ComponentModel.Category("Gauge")]
        public double GaugeOffsetY {
            get { return gaugeOffsetY; }
            set { gaugeOffsetY = value; OnPropertyChanged("GaugeOffsetY"); }
        }


        //=========================================================================
        [System.ComponentModel.Category("Paint")]
        public bool PaintVisible {
            // Paint properties mirror the gauge ones and feed the paint fields that GetSql writes
            // under "pai".
            get { return paintVisible; }
            set { paintVisible = value; OnPropertyChanged("PaintVisible"); }
        }

        [System.ComponentModel.Category("Paint")]
        public TextOrientation PaintDock {
            get { return paintDock; }
            set { paintDock = value; OnPropertyChanged("PaintDock"); }
        }

        [System.ComponentModel.Category("Paint")]
        public double PaintFontSize {
            get { return paintFontSize; }
            set { paintFontSize = value; OnPropertyChanged("PaintFontSize"); }
        }
        [System.ComponentModel.Category("Paint")]
        public FontStyle PaintFontStyle {
            get { return paintFontStyle; }
            set { paintFontStyle = value; OnPropertyChanged("PaintFontStyle"); }
        }
        [System.ComponentModel.Category("Paint")]
        public FontWeight PaintFontWeight {
            get { return paintFontWeight; }
            set { paintFontWeight = value; OnPropertyChanged("PaintFontWeight"); }
        }
        [System.ComponentModel.Category("Paint")]
        public FontStretch PaintFontStretch {
            get { return paintFontStretch; }
            set { paintFontStretch = value; OnPropertyChanged("PaintFontStretch"); }
        }
        [System.ComponentModel.Category("Paint")]
        public Brush PaintFontColor {
            get { return paintFontColor; }
            set { paintFontColor = value; OnPropertyChanged("PaintFontColor"); }
        }
        [System.ComponentModel.Category("Paint")]
        public Brush PaintFontBackground {
            get { return paintFontBackground; }
            set { paintFontBackground = value; OnPropertyChanged("PaintFontBackground"); }
        }
        [System.ComponentModel.Category("Paint")]
        public FontFamily PaintFontFamily {
            get { return paintFontFamily; }
            set { paintFontFamily = value; OnPropertyChanged("PaintFontFamily"); }
        }
        [System.ComponentModel.Category("Paint")]
        public TextAlignment PaintFontAlign {
            get { return paintFontAlign; }
            set { paintFontAlign = value; OnPropertyChanged("PaintFontAlign"); }
        }
        [System.ComponentModel.Category("Paint")]
        public double PaintRotation {
            get { return paintRotation; }
            set { paintRotation = value; OnPropertyChanged("PaintRotation"); }
        }

        [System.ComponentModel.Category("Paint")]
        public double PaintOffsetX {
            get { return paintOffsetX; }
            set { paintOffsetX = value; OnPropertyChanged("PaintOffsetX"); }
        }

        [System.ComponentModel.Category("Paint")]
        public double PaintOffsetY {
            get { return paintOffsetY; }
            set { paintOffsetY = value; OnPropertyChanged("PaintOffsetY"); }
        }


        //=========================================================================
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The parameter named name shadows the name field, so inside this method it means only the
        /// property name being reported.
        /// </summary>
        protected void OnPropertyChanged(string name) {
            // With no subscribers the null-conditional call is skipped instead of throwing, so
            // setters work whether or not anything listens.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
}
