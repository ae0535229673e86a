/*
 * Holds the display settings for two text labels, a key and a reference. Each label has
 * visibility, dock position, font, colors, alignment, rotation and offsets, exposed as categorized
 * properties that raise PropertyChanged whenever they are set. The SqlItem10 constructor rebuilds
 * an instance from X00 (the name) and an XML string in X02. GetSql writes the same state back as
 * compact XML with key and ref child elements, so the two methods must stay in step attribute by
 * attribute. Copy builds an independent duplicate. Loading and copying both write the backing
 * fields directly, so neither raises change events.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using Color = System.Windows.Media.Color;
using FamilyComboBox = System.Windows.Controls.ComboBox;
using FontFamily = System.Windows.Media.FontFamily;

namespace BELDANOR.References
{

    /// <summary>
    /// Each attribute pairs one property name with an editor type: the four brush properties with
    /// CustomColorPickerPalette and the two font family properties with CustomFontFamilyEditor.
    /// </summary>
    [Editor(nameof(KeyFontColor), typeof(CustomColorPickerPalette))]
    [Editor(nameof(KeyFontBackground), typeof(CustomColorPickerPalette))]
    [Editor(nameof(KeyFontFamily), typeof(CustomFontFamilyEditor))]

    [Editor(nameof(ReferenceFontColor), typeof(CustomColorPickerPalette))]
    [Editor(nameof(ReferenceFontBackground), typeof(CustomColorPickerPalette))]
    [Editor(nameof(ReferenceFontFamily), typeof(CustomFontFamilyEditor))]

    public class TorLoopLinking : ITextOrientations, INotifyPropertyChanged
    {

        /// <summary>
        /// Leaves every field at its initializer value: name "new", font size 12, Segoe UI, black
        /// text on a transparent background, and zero rotation and offsets. Copy starts from this
        /// constructor and then overwrites every field.
        /// </summary>
        public TorLoopLinking()
        {
        }

        /// <summary>
        /// The name always comes from X00. The nam attribute that GetSql writes into the XML is not
        /// read back here.
        /// </summary>
        public TorLoopLinking(SqlItem10 sqlItem)
        {
            name = sqlItem.X00;
            // With no XML (null, empty or whitespace), only the name is taken and every other
            // field keeps its initializer default.
            if (string.IsNullOrWhiteSpace(sqlItem.X02))
                return;
            // XElement.Parse throws on malformed XML. The root element's own name is not checked;
            // only its key and ref children are looked up.
            XElement root = XElement.Parse(sqlItem.X02);
            XElement key = root.Element("key");
            // If there is no key element, the key fields keep their initializer defaults, because
            // field initializers run before this constructor body.
            if (key != null)
            {
                // Casting a missing attribute to string yields null, so vis counts as true only
                // when it is exactly "1". This matches GetSql, which writes "" for false.
                keyVisible = (string)key.Attribute("vis") == "1";
                // A missing attribute passes an empty string to the deserializer, which decides
                // what value that maps to.
                keyDock = FontSerializer.TextDockDeserialize((string?)key.Attribute("dok") ?? "");
                // A missing siz gives 0 here, not the default of 12. Parsing with the invariant
                // culture reads "12.5" as 12.5 on any machine, but a comma form such as "12,5"
                // throws FormatException.
                keyFontSize = double.Parse((string?)key.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                keyFontStyle = FontSerializer.StyleDeserialize((string?)key.Attribute("sty") ?? "");
                keyFontWeight = FontSerializer.WeightDeserialize((string?)key.Attribute("wgt") ?? "");
                keyFontStretch = FontSerializer.StretchDeserialize((string?)key.Attribute("str") ?? "");
                keyFontColor = BrushSerializer.Deserialize((string?)key.Attribute("clr") ?? "");
                keyFontBackground = BrushSerializer.Deserialize((string?)key.Attribute("bkg") ?? "");
                // The Segoe UI fallback applies only when fam is absent. An empty fam value, which
                // GetSql writes for a null family, is passed to FontFamily as it stands.
                keyFontFamily = new FontFamily((string?)key.Attribute("fam") ?? "Segoe UI");
                keyFontAlign = FontSerializer.TextAlignmentDeserialize((string?)key.Attribute("aln") ?? "");
                keyRotation = double.Parse((string?)key.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                keyOffsetX = double.Parse((string?)key.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                keyOffsetY = double.Parse((string?)key.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // Reads the reference label with the same attribute names and fallbacks as the key
            // block above.
            XElement reference = root.Element("ref");
            if (reference != null)
            {
                referenceVisible = (string)reference.Attribute("vis") == "1";
                referenceDock = FontSerializer.TextDockDeserialize((string?)reference.Attribute("dok") ?? "");
                referenceFontSize = double.Parse((string?)reference.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                referenceFontStyle = FontSerializer.StyleDeserialize((string?)reference.Attribute("sty") ?? "");
                referenceFontWeight = FontSerializer.WeightDeserialize((string?)reference.Attribute("wgt") ?? "");
                referenceFontStretch = FontSerializer.StretchDeserialize((string?)reference.Attribute("str") ?? "");
                referenceFontColor = BrushSerializer.Deserialize((string?)reference.Attribute("clr") ?? "");
                referenceFontBackground = BrushSerializer.Deserialize((string?)reference.Attribute("bkg") ?? "");
                referenceFontFamily = new FontFamily((string?)reference.Attribute("fam") ?? "Segoe UI");
                referenceFontAlign = FontSerializer.TextAlignmentDeserialize((string?)reference.Attribute("aln") ?? "");
                referenceRotation = double.Parse((string?)reference.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                referenceOffsetX = double.Parse((string?)reference.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                referenceOffsetY = double.Parse((string?)reference.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }
        }


        /// <summary>
        /// Builds a fresh SqlItem10 on each call. Every attribute is always written, even when it
        /// holds a default value.
        /// </summary>
        public SqlItem10 GetSql()
        {
            SqlItem10 sqlItem = new SqlItem10();
            sqlItem.X00 = name;
            sqlItem.X01 = "6"; // TorLoopLinking

            // The element and attribute names and the serializers used here must mirror the
            // constructor exactly. A renamed attribute would be treated as missing on load and
            // fall back to "", 0 or Segoe UI. Numbers are written with the invariant culture, so
            // 12.5 becomes "12.5" and not "12,5" under a comma-decimal culture, which keeps it
            // readable by the constructor's invariant parse.
            XElement root = new XElement("tor",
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

                new XElement("ref",
                    new XAttribute("vis", referenceVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(referenceDock)),
                    new XAttribute("siz", referenceFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(referenceFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(referenceFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(referenceFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(referenceFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(referenceFontBackground)),
                    new XAttribute("fam", referenceFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(referenceFontAlign)),
                    new XAttribute("rot", referenceRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", referenceOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", referenceOffsetY.ToString(CultureInfo.InvariantCulture))
                )
            );
            // DisableFormatting emits the whole element on a single line with no indentation
            // whitespace.
            sqlItem.X02 = root.ToString(SaveOptions.DisableFormatting);
            return sqlItem;
        }


        /// <summary>
        /// Value-type fields are copied as they are. Brushes are cloned through Freezable.Clone, so
        /// editing a brush on the copy cannot change this instance, and clones of frozen brushes
        /// such as Brushes.Black come back modifiable. Font families are rebuilt from their Source
        /// string. Event subscribers are not carried over, because the new object's PropertyChanged
        /// starts out empty.
        /// </summary>
        public ITextOrientations Copy()
        {
            return new TorLoopLinking()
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

                referenceVisible = referenceVisible,
                referenceDock = referenceDock,
                referenceFontSize = referenceFontSize,
                referenceFontStyle = referenceFontStyle,
                referenceFontWeight = referenceFontWeight,
                referenceFontStretch = referenceFontStretch,
                referenceFontColor = referenceFontColor.Clone(),
                referenceFontBackground = referenceFontBackground.Clone(),
                referenceFontFamily = new FontFamily(referenceFontFamily.Source),
                referenceFontAlign = referenceFontAlign,
                referenceRotation = referenceRotation,
                referenceOffsetX = referenceOffsetX,
                referenceOffsetY = referenceOffsetY
            };
        }


        // Basic ---------------------------------------------------------

        string name = "new";
        /// <summary>
        /// The setter stores the value and raises PropertyChanged on every assignment, even when
        /// the value is unchanged. Every property below follows this same pattern.
        /// </summary>
        [Category("Basic")]
        public string Name
        {
            get => name;
            set { name = value; OnPropertyChanged(nameof(Name)); }
        }


        // Key ---------------------------------------------------------

        bool keyVisible;
        /// <summary>
        /// Category groups these properties under "Key" when they are shown in a property grid.
        /// </summary>
        [Category("Key")]
        public bool KeyVisible
        {
            get => keyVisible;
            set { keyVisible = value; OnPropertyChanged(nameof(KeyVisible)); }
        }

        TextOrientation keyDock;
        [Category("Key")]
        public TextOrientation KeyDock
        {
            get => keyDock;
            set { keyDock = value; OnPropertyChanged(nameof(KeyDock)); }
        }

        /// <summary>
        /// The default of 12 holds for new instances and for loads without a key element. A loaded
        /// key element with no siz attribute gives 0 instead.
        /// </summary>
        double keyFontSize = 12;
        [Category("Key")]
        public double KeyFontSize
        {
            get => keyFontSize;
            set { keyFontSize = value; OnPropertyChanged(nameof(KeyFontSize)); }
        }

        System.Windows.FontStyle keyFontStyle = System.Windows.FontStyles.Normal;
        [Category("Key")]
        public System.Windows.FontStyle KeyFontStyle
        {
            get => keyFontStyle;
            set { keyFontStyle = value; OnPropertyChanged(nameof(KeyFontStyle)); }
        }

        System.Windows.FontWeight keyFontWeight = System.Windows.FontWeights.Normal;
        [Category("Key")]
        public System.Windows.FontWeight KeyFontWeight
        {
            get => keyFontWeight;
            set { keyFontWeight = value; OnPropertyChanged(nameof(KeyFontWeight)); }
        }

        System.Windows.FontStretch keyFontStretch = System.Windows.FontStretches.Normal;
        [Category("Key")]
        public System.Windows.FontStretch KeyFontStretch
        {
            get => keyFontStretch;
            set { keyFontStretch = value; OnPropertyChanged(nameof(KeyFontStretch)); }
        }

        /// <summary>
        /// The setter keeps whatever brush instance it is given without cloning it, so a brush
        /// shared with other objects can end up held here. Only Copy makes separate brushes.
        /// </summary>
        System.Windows.Media.Brush keyFontColor = System.Windows.Media.Brushes.Black;
        [Category("Key")]
        public System.Windows.Media.Brush KeyFontColor
        {
            get => keyFontColor;
            set { keyFontColor = value; OnPropertyChanged(nameof(KeyFontColor)); }
        }

        System.Windows.Media.Brush keyFontBackground = System.Windows.Media.Brushes.Transparent;
        [Category("Key")]
        public System.Windows.Media.Brush KeyFontBackground
        {
            get => keyFontBackground;
            set { keyFontBackground = value; OnPropertyChanged(nameof(KeyFontBackground)); }
        }

        /// <summary>
        /// Persisted through its Source string in the fam attribute and rebuilt from that string on
        /// load and in Copy.
        /// </summary>
        FontFamily keyFontFamily = new FontFamily("Segoe UI");

        [Category("Key")]
        public FontFamily KeyFontFamily
        {
            get => keyFontFamily;
            set { keyFontFamily = value; OnPropertyChanged(nameof(KeyFontFamily)); }
        }

        System.Windows.TextAlignment keyFontAlign;
        [Category("Key")]
        public System.Windows.TextAlignment KeyFontAlign
        {
            get => keyFontAlign;
            set { keyFontAlign = value; OnPropertyChanged(nameof(KeyFontAlign)); }
        }

        double keyRotation;
        [Category("Key")]
        public double KeyRotation
        {
            get => keyRotation;
            set { keyRotation = value; OnPropertyChanged(nameof(KeyRotation)); }
        }

        double keyOffsetX;
        [Category("Key")]
        public double KeyOffsetX
        {
            get => keyOffsetX;
            set { keyOffsetX = value; OnPropertyChanged(nameof(KeyOffsetX)); }
        }

        double keyOffsetY;
        [Category("Key")]
        public double KeyOffsetY
        {
            get => keyOffsetY;
            set { keyOffsetY = value; OnPropertyChanged(nameof(KeyOffsetY)); }
        }


        // Reference ---------------------------------------------------------

        bool referenceVisible;
        /// <summary>
        /// The reference fields mirror the key fields one for one. Adding or renaming a field on
        /// either side means updating the constructor, GetSql, Copy and the Editor attributes to
        /// match.
        /// </summary>
        [Category("Reference")]
        public bool ReferenceVisible
        {
            get => referenceVisible;
            set { referenceVisible = value; OnPropertyChanged(nameof(ReferenceVisible)); }
        }

        TextOrientation referenceDock;
        [Category("Reference")]
        public TextOrientation ReferenceDock
        {
            get => referenceDock;
            set { referenceDock = value; OnPropertyChanged(nameof(ReferenceDock)); }
        }

        /// <summary>
        /// As with the key size, 12 is the initializer default, but a loaded ref element without
        /// siz yields 0.
        /// </summary>
        double referenceFontSize = 12;
        [Category("Reference")]
        public double ReferenceFontSize
        {
            get => referenceFontSize;
            set { referenceFontSize = value; OnPropertyChanged(nameof(ReferenceFontSize)); }
        }

        System.Windows.FontStyle referenceFontStyle = System.Windows.FontStyles.Normal;
        [Category("Reference")]
        public System.Windows.FontStyle ReferenceFontStyle
        {
            get => referenceFontStyle;
            set { referenceFontStyle = value; OnPropertyChanged(nameof(ReferenceFontStyle)); }
        }

        System.Windows.FontWeight referenceFontWeight = System.Windows.FontWeights.Normal;
        [Category("Reference")]
        public System.Windows.FontWeight ReferenceFontWeight
        {
            get => referenceFontWeight;
            set { referenceFontWeight = value; OnPropertyChanged(nameof(ReferenceFontWeight)); }
        }

        System.Windows.FontStretch referenceFontStretch = System.Windows.FontStretches.Normal;
        [Category("Reference")]
        public System.Windows.FontStretch ReferenceFontStretch
        {
            get => referenceFontStretch;
            set { referenceFontStretch = value; OnPropertyChanged(nameof(ReferenceFontStretch)); }
        }

        /// <summary>
        /// Like the key color, this starts as the shared Brushes.Black, and the setter stores the
        /// given brush without cloning it.
        /// </summary>
        System.Windows.Media.Brush referenceFontColor = System.Windows.Media.Brushes.Black;
        [Category("Reference")]
        public System.Windows.Media.Brush ReferenceFontColor
        {
            get => referenceFontColor;
            set { referenceFontColor = value; OnPropertyChanged(nameof(ReferenceFontColor)); }
        }

        System.Windows.Media.Brush referenceFontBackground = System.Windows.Media.Brushes.Transparent;
        [Category("Reference")]
        public System.Windows.Media.Brush ReferenceFontBackground
        {
            get => referenceFontBackground;
            set { referenceFontBackground = value; OnPropertyChanged(nameof(ReferenceFontBackground)); }
        }

        /// <summary>
        /// Written as its Source in the ref element's fam attribute. On load it falls back to Segoe
        /// UI only when that attribute is absent.
        /// </summary>
        FontFamily referenceFontFamily = new FontFamily("Segoe UI");

        [Category("Reference")]
        public FontFamily ReferenceFontFamily
        {
            get => referenceFontFamily;
            set { referenceFontFamily = value; OnPropertyChanged(nameof(ReferenceFontFamily)); }
        }

        System.Windows.TextAlignment referenceFontAlign;
        [Category("Reference")]
        public System.Windows.TextAlignment ReferenceFontAlign
        {
            get => referenceFontAlign;
            set { referenceFontAlign = value; OnPropertyChanged(nameof(ReferenceFontAlign)); }
        }

        double referenceRotation;
        [Category("Reference")]
        public double ReferenceRotation
        {
            get => referenceRotation;
            set { referenceRotation = value; OnPropertyChanged(nameof(ReferenceRotation)); }
        }

        double referenceOffsetX;
        [Category("Reference")]
        public double ReferenceOffsetX
        {
            get => referenceOffsetX;
            set { referenceOffsetX = value; OnPropertyChanged(nameof(ReferenceOffsetX)); }
        }

        double referenceOffsetY;
        [Category("Reference")]
        public double ReferenceOffsetY
        {
            get => referenceOffsetY;
            set { referenceOffsetY = value; OnPropertyChanged(nameof(ReferenceOffsetY)); }
        }



        /// <summary>
        /// This event implements INotifyPropertyChanged. It is null while nothing is subscribed.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Inside this method the parameter name shadows the name field. Setters pass nameof(...),
        /// so renaming a property keeps the reported name correct, and the null-conditional Invoke
        /// makes a call with no subscribers do nothing.
        /// </summary>
        protected void OnPropertyChanged(string name)
            => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
    }
}
