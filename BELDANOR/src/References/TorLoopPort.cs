/*
 * Holds the text display settings of one item: an identifier plus seven text parts (key, counter,
 * name, data input, data key, data label and reference). Each part has the same thirteen settings:
 * visibility, docking, font size, style, weight, stretch, color, background, family, alignment,
 * rotation and two offsets. The SqlItem10 constructor reads the identifier from X00 and the
 * settings from XML text in X02. GetSql writes them back in the same element and attribute layout,
 * so the two must change together. Copy makes an independent duplicate. Public setters raise
 * PropertyChanged; constructors and Copy assign fields silently.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Media;

namespace BELDANOR.References
{
    /// <summary>
    /// Each of the twenty-one Editor attributes pairs a property name, given as a plain string,
    /// with an editor type. Every color and background property gets CustomColorPickerPalette, and
    /// every font family property gets CustomFontFamilyEditor. Because these names are strings and
    /// not nameof expressions, the compiler does not check them, so renaming one of these
    /// properties means changing its string here by hand. A new text part would need three more
    /// lines here to get the same editors as the existing seven.
    /// </summary>
    [Editor("KeyFontColor", typeof(CustomColorPickerPalette))]
    [Editor("KeyFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("KeyFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("CounterFontColor", typeof(CustomColorPickerPalette))]
    [Editor("CounterFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("CounterFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("NameFontColor", typeof(CustomColorPickerPalette))]
    [Editor("NameFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("NameFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("DataInputFontColor", typeof(CustomColorPickerPalette))]
    [Editor("DataInputFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("DataInputFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("DataKeyFontColor", typeof(CustomColorPickerPalette))]
    [Editor("DataKeyFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("DataKeyFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("DataLabelFontColor", typeof(CustomColorPickerPalette))]
    [Editor("DataLabelFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("DataLabelFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("ReferenceFontColor", typeof(CustomColorPickerPalette))]
    [Editor("ReferenceFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("ReferenceFontFamily", typeof(CustomFontFamilyEditor))]
    public class TorLoopPort : ITextOrientations, INotifyPropertyChanged
    {
        // Keeps every field at its initializer: name "new", all parts hidden, size 12, black text
        // on a transparent background in Segoe UI, and zero rotation and offsets. Copy starts from
        // an instance made this way and then overwrites every field.
        public TorLoopPort() { }
        // Rebuilds an instance from a stored row by assigning fields directly, so no
        // PropertyChanged is raised while loading. Each of the seven child elements is optional
        // and handled on its own. If an element is absent, that part keeps its field initializers.
        // If an element is present, all thirteen of its fields are overwritten, and any missing
        // attribute falls back to the value written after its ?? operator, not to the initializer.
        // A parse error in a later part throws after earlier parts were assigned, and the
        // half-built instance is never returned to the caller.
        public TorLoopPort(SqlItem10 sqlItem)
        {
            // The identifier always comes from X00, even when X02 is empty. The nam attribute that
            // GetSql puts on the root element is never read back. X00 is taken as it stands, so
            // the name may be null after loading.
            name = sqlItem.X00;

            // If X02 is null, empty or only whitespace, the constructor ends here and every
            // display setting keeps its default. A row that carries only a name is therefore valid
            // input and yields seven hidden parts.
            if (string.IsNullOrWhiteSpace(sqlItem.X02)) return;

            // XElement.Parse throws XmlException on malformed text, so corrupt X02 fails the whole
            // constructor. The root element's own name is not checked; only its direct children
            // are looked up below.
            XElement xml = XElement.Parse(sqlItem.X02);

            // Element returns the first direct child with this name, or null. Child order
            // therefore does not matter. Only the first copy of a duplicated element counts, and
            // children with other names are ignored.
            XElement key = xml.Element("key");
            if (key != null)
            {
                // Only the exact string "1" makes the part visible. A missing attribute, an empty
                // string, "0" or "true" all give false. GetSql writes either "1" or an empty
                // string, and both round-trip through this test.
                keyVisible = (string?)key.Attribute("vis") == "1";
                // For the string-based settings (dock, style, weight, stretch, colors and
                // alignment), an absent attribute passes an empty string to the FontSerializer or
                // BrushSerializer method. The value that produces is decided inside those methods,
                // not here.
                keyDock = FontSerializer.TextDockDeserialize((string?)key.Attribute("dok") ?? string.Empty);
                // Numbers are parsed with the invariant culture to match the invariant formatting
                // in GetSql, so "12.5" loads as twelve and a half even where the local culture
                // uses a decimal comma. An absent attribute parses "0", which gives size 0 rather
                // than the initializer's 12. If the attribute is present but empty or not numeric,
                // double.Parse throws FormatException and the constructor fails.
                keyFontSize = double.Parse((string?)key.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                keyFontStyle = FontSerializer.StyleDeserialize((string?)key.Attribute("sty") ?? string.Empty);
                keyFontWeight = FontSerializer.WeightDeserialize((string?)key.Attribute("wgt") ?? string.Empty);
                keyFontStretch = FontSerializer.StretchDeserialize((string?)key.Attribute("str") ?? string.Empty);
                // Text color and background are read through the same BrushSerializer used by
                // GetSql, under the keys "clr" and "bkg". Each call yields whatever object
                // BrushSerializer returns for that text.
                keyFontColor = BrushSerializer.Deserialize((string?)key.Attribute("clr") ?? string.Empty);
                keyFontBackground = BrushSerializer.Deserialize((string?)key.Attribute("bkg") ?? string.Empty);
                // The "Segoe UI" fallback applies only when "fam" is absent. GetSql writes an
                // empty string for a null family, and that empty value is passed to the FontFamily
                // constructor as it stands.
                keyFontFamily = new FontFamily((string?)key.Attribute("fam") ?? "Segoe UI");
                keyFontAlign = FontSerializer.TextAlignmentDeserialize((string?)key.Attribute("aln") ?? string.Empty);
                // Rotation and both offsets accept any value double.Parse can read, including
                // negatives and large angles. No range is enforced, so a stored 450 loads as 450.
                keyRotation = double.Parse((string?)key.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                keyOffsetX = double.Parse((string?)key.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                keyOffsetY = double.Parse((string?)key.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // The counter part uses the same thirteen attribute keys under "cnt" and loads
            // independently of the key part. A row holding only "cnt" leaves the key part at its
            // initializers while the counter gets the stored values.
            XElement cnt = xml.Element("cnt");
            if (cnt != null)
            {
                counterVisible = (string?)cnt.Attribute("vis") == "1";
                counterDock = FontSerializer.TextDockDeserialize((string?)cnt.Attribute("dok") ?? string.Empty);
                counterFontSize = double.Parse((string?)cnt.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                counterFontStyle = FontSerializer.StyleDeserialize((string?)cnt.Attribute("sty") ?? string.Empty);
                counterFontWeight = FontSerializer.WeightDeserialize((string?)cnt.Attribute("wgt") ?? string.Empty);
                counterFontStretch = FontSerializer.StretchDeserialize((string?)cnt.Attribute("str") ?? string.Empty);
                counterFontColor = BrushSerializer.Deserialize((string?)cnt.Attribute("clr") ?? string.Empty);
                counterFontBackground = BrushSerializer.Deserialize((string?)cnt.Attribute("bkg") ?? string.Empty);
                counterFontFamily = new FontFamily((string?)cnt.Attribute("fam") ?? "Segoe UI");
                counterFontAlign = FontSerializer.TextAlignmentDeserialize((string?)cnt.Attribute("aln") ?? string.Empty);
                counterRotation = double.Parse((string?)cnt.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                counterOffsetX = double.Parse((string?)cnt.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                counterOffsetY = double.Parse((string?)cnt.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // The "nam" child holds the display settings of the name text. It is separate from the
            // root's nam attribute and from the identifier in X00.
            XElement nam = xml.Element("nam");
            if (nam != null)
            {
                nameVisible = (string?)nam.Attribute("vis") == "1";
                nameDock = FontSerializer.TextDockDeserialize((string?)nam.Attribute("dok") ?? string.Empty);
                nameFontSize = double.Parse((string?)nam.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                nameFontStyle = FontSerializer.StyleDeserialize((string?)nam.Attribute("sty") ?? string.Empty);
                nameFontWeight = FontSerializer.WeightDeserialize((string?)nam.Attribute("wgt") ?? string.Empty);
                nameFontStretch = FontSerializer.StretchDeserialize((string?)nam.Attribute("str") ?? string.Empty);
                nameFontColor = BrushSerializer.Deserialize((string?)nam.Attribute("clr") ?? string.Empty);
                nameFontBackground = BrushSerializer.Deserialize((string?)nam.Attribute("bkg") ?? string.Empty);
                nameFontFamily = new FontFamily((string?)nam.Attribute("fam") ?? "Segoe UI");
                nameFontAlign = FontSerializer.TextAlignmentDeserialize((string?)nam.Attribute("aln") ?? string.Empty);
                nameRotation = double.Parse((string?)nam.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                nameOffsetX = double.Parse((string?)nam.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                nameOffsetY = double.Parse((string?)nam.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // Data input settings are under "dip". If this element is present but lacks, for
            // example, "siz" and "fam", the part gets size 0 and Segoe UI while its other
            // attributes still load normally.
            XElement dip = xml.Element("dip");
            if (dip != null)
            {
                dataInputVisible = (string?)dip.Attribute("vis") == "1";
                dataInputDock = FontSerializer.TextDockDeserialize((string?)dip.Attribute("dok") ?? string.Empty);
                dataInputFontSize = double.Parse((string?)dip.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                dataInputFontStyle = FontSerializer.StyleDeserialize((string?)dip.Attribute("sty") ?? string.Empty);
                dataInputFontWeight = FontSerializer.WeightDeserialize((string?)dip.Attribute("wgt") ?? string.Empty);
                dataInputFontStretch = FontSerializer.StretchDeserialize((string?)dip.Attribute("str") ?? string.Empty);
                dataInputFontColor = BrushSerializer.Deserialize((string?)dip.Attribute("clr") ?? string.Empty);
                dataInputFontBackground = BrushSerializer.Deserialize((string?)dip.Attribute("bkg") ?? string.Empty);
                dataInputFontFamily = new FontFamily((string?)dip.Attribute("fam") ?? "Segoe UI");
                dataInputFontAlign = FontSerializer.TextAlignmentDeserialize((string?)dip.Attribute("aln") ?? string.Empty);
                dataInputRotation = double.Parse((string?)dip.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                dataInputOffsetX = double.Parse((string?)dip.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                dataInputOffsetY = double.Parse((string?)dip.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // Data key settings are under "dky". A non-numeric "rot" here, for example, throws
            // after the key, counter, name and data input parts are already filled, and the
            // constructor does not complete.
            XElement dky = xml.Element("dky");
            if (dky != null)
            {
                dataKeyVisible = (string?)dky.Attribute("vis") == "1";
                dataKeyDock = FontSerializer.TextDockDeserialize((string?)dky.Attribute("dok") ?? string.Empty);
                dataKeyFontSize = double.Parse((string?)dky.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                dataKeyFontStyle = FontSerializer.StyleDeserialize((string?)dky.Attribute("sty") ?? string.Empty);
                dataKeyFontWeight = FontSerializer.WeightDeserialize((string?)dky.Attribute("wgt") ?? string.Empty);
                dataKeyFontStretch = FontSerializer.StretchDeserialize((string?)dky.Attribute("str") ?? string.Empty);
                dataKeyFontColor = BrushSerializer.Deserialize((string?)dky.Attribute("clr") ?? string.Empty);
                dataKeyFontBackground = BrushSerializer.Deserialize((string?)dky.Attribute("bkg") ?? string.Empty);
                dataKeyFontFamily = new FontFamily((string?)dky.Attribute("fam") ?? "Segoe UI");
                dataKeyFontAlign = FontSerializer.TextAlignmentDeserialize((string?)dky.Attribute("aln") ?? string.Empty);
                dataKeyRotation = double.Parse((string?)dky.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                dataKeyOffsetX = double.Parse((string?)dky.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                dataKeyOffsetY = double.Parse((string?)dky.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // Data label settings are under "dlb". Attribute text is read through the XAttribute
            // explicit string conversion, which returns null for an absent attribute, so the ??
            // fallback takes over.
            XElement dlb = xml.Element("dlb");
            if (dlb != null)
            {
                dataLabelVisible = (string?)dlb.Attribute("vis") == "1";
                dataLabelDock = FontSerializer.TextDockDeserialize((string?)dlb.Attribute("dok") ?? string.Empty);
                dataLabelFontSize = double.Parse((string?)dlb.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                dataLabelFontStyle = FontSerializer.StyleDeserialize((string?)dlb.Attribute("sty") ?? string.Empty);
                dataLabelFontWeight = FontSerializer.WeightDeserialize((string?)dlb.Attribute("wgt") ?? string.Empty);
                dataLabelFontStretch = FontSerializer.StretchDeserialize((string?)dlb.Attribute("str") ?? string.Empty);
                dataLabelFontColor = BrushSerializer.Deserialize((string?)dlb.Attribute("clr") ?? string.Empty);
                dataLabelFontBackground = BrushSerializer.Deserialize((string?)dlb.Attribute("bkg") ?? string.Empty);
                dataLabelFontFamily = new FontFamily((string?)dlb.Attribute("fam") ?? "Segoe UI");
                dataLabelFontAlign = FontSerializer.TextAlignmentDeserialize((string?)dlb.Attribute("aln") ?? string.Empty);
                dataLabelRotation = double.Parse((string?)dlb.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                dataLabelOffsetX = double.Parse((string?)dlb.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                dataLabelOffsetY = double.Parse((string?)dlb.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }

            // The reference part is stored under "ref" and held in the local rne. It is the last
            // of the seven parts, and GetSql also writes it last, but reading does not depend on
            // that order.
            XElement rne = xml.Element("ref");
            if (rne != null)
            {
                referenceVisible = (string?)rne.Attribute("vis") == "1";
                referenceDock = FontSerializer.TextDockDeserialize((string?)rne.Attribute("dok") ?? string.Empty);
                referenceFontSize = double.Parse((string?)rne.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                referenceFontStyle = FontSerializer.StyleDeserialize((string?)rne.Attribute("sty") ?? string.Empty);
                referenceFontWeight = FontSerializer.WeightDeserialize((string?)rne.Attribute("wgt") ?? string.Empty);
                referenceFontStretch = FontSerializer.StretchDeserialize((string?)rne.Attribute("str") ?? string.Empty);
                referenceFontColor = BrushSerializer.Deserialize((string?)rne.Attribute("clr") ?? string.Empty);
                referenceFontBackground = BrushSerializer.Deserialize((string?)rne.Attribute("bkg") ?? string.Empty);
                referenceFontFamily = new FontFamily((string?)rne.Attribute("fam") ?? "Segoe UI");
                referenceFontAlign = FontSerializer.TextAlignmentDeserialize((string?)rne.Attribute("aln") ?? string.Empty);
                referenceRotation = double.Parse((string?)rne.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                referenceOffsetX = double.Parse((string?)rne.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                referenceOffsetY = double.Parse((string?)rne.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
            }
        }

        // Serializes the identifier and all seven parts into a new SqlItem10. Every part is
        // written in full, hidden ones included, so a row saved here always has all seven child
        // elements, each with all thirteen attributes. Because every numeric attribute is written
        // as a number, the SqlItem10 constructor does not hit the missing-attribute fallbacks when
        // reading such a row back. What each restored style, color or dock equals depends on the
        // serializer pairs.
        public SqlItem10 GetSql()
        {
            // A fresh item is built on every call, so the caller can keep or change the returned
            // object without affecting this instance.
            SqlItem10 sqlItem = new SqlItem10();
            sqlItem.X00 = name;
            // X01 is always set to the fixed string "9". The SqlItem10 constructor does not read
            // X01 back.
            sqlItem.X01 = "9";

            // The root element is "tor", and its nam attribute holds the identifier, or an empty
            // string when name is null. Each part becomes a child whose element and attribute
            // names must stay identical to the ones the constructor looks up; a key renamed on one
            // side only makes that setting fall back when loaded. Numbers use the invariant
            // culture, so 12.5 is written as "12.5" everywhere. Visibility is "1" or an empty
            // string, and a null font family is written as an empty "fam".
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
                    new XAttribute("ofy", counterOffsetY.ToString(CultureInfo.InvariantCulture))
                ),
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
                    new XAttribute("ofy", nameOffsetY.ToString(CultureInfo.InvariantCulture))
                ),
                new XElement("dip",
                    new XAttribute("vis", dataInputVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(dataInputDock)),
                    new XAttribute("siz", dataInputFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(dataInputFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(dataInputFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(dataInputFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(dataInputFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(dataInputFontBackground)),
                    new XAttribute("fam", dataInputFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(dataInputFontAlign)),
                    new XAttribute("rot", dataInputRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", dataInputOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", dataInputOffsetY.ToString(CultureInfo.InvariantCulture))
                ),
                new XElement("dky",
                    new XAttribute("vis", dataKeyVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(dataKeyDock)),
                    new XAttribute("siz", dataKeyFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(dataKeyFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(dataKeyFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(dataKeyFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(dataKeyFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(dataKeyFontBackground)),
                    new XAttribute("fam", dataKeyFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(dataKeyFontAlign)),
                    new XAttribute("rot", dataKeyRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", dataKeyOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", dataKeyOffsetY.ToString(CultureInfo.InvariantCulture))
                ),
                new XElement("dlb",
                    new XAttribute("vis", dataLabelVisible ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(dataLabelDock)),
                    new XAttribute("siz", dataLabelFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(dataLabelFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(dataLabelFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(dataLabelFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(dataLabelFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(dataLabelFontBackground)),
                    new XAttribute("fam", dataLabelFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(dataLabelFontAlign)),
                    new XAttribute("rot", dataLabelRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", dataLabelOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", dataLabelOffsetY.ToString(CultureInfo.InvariantCulture))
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

            // SaveOptions.DisableFormatting writes the XML on a single line without indentation
            // whitespace. XElement.Parse in the constructor reads that form back.
            sqlItem.X02 = xml.ToString(SaveOptions.DisableFormatting);
            return sqlItem;
        }

        // Returns a duplicate whose brushes and font families are new objects, so changing one
        // instance's brush in place cannot affect the other. Plain values and enums are copied as
        // they are. PropertyChanged on the new object starts empty, so subscribers are not carried
        // over. Assigning fields in the initializer raises no notifications.
        public ITextOrientations Copy()
        {
            // Brush.Clone makes a modifiable copy even of a frozen shared brush such as
            // Brushes.Black, and each family is rebuilt from its Source string. Both steps
            // dereference the fields, so Copy expects every brush and every family to be non-null,
            // whereas GetSql accepts a null family.
            return new TorLoopPort()
            {
                name = this.name,
                keyVisible = this.keyVisible,
                keyDock = this.keyDock,
                keyFontSize = this.keyFontSize,
                keyFontStyle = this.keyFontStyle,
                keyFontWeight = this.keyFontWeight,
                keyFontStretch = this.keyFontStretch,
                keyFontColor = this.keyFontColor.Clone(),
                keyFontBackground = this.keyFontBackground.Clone(),
                keyFontFamily = new FontFamily(this.keyFontFamily.Source),
                keyFontAlign = this.keyFontAlign,
                keyRotation = this.keyRotation,
                keyOffsetX = this.keyOffsetX,
                keyOffsetY = this.keyOffsetY,
                counterVisible = this.counterVisible,
                counterDock = this.counterDock,
                counterFontSize = this.counterFontSize,
                counterFontStyle = this.counterFontStyle,
                counterFontWeight = this.counterFontWeight,
                counterFontStretch = this.counterFontStretch,
                counterFontColor = this.counterFontColor.Clone(),
                counterFontBackground = this.counterFontBackground.Clone(),
                counterFontFamily = new FontFamily(this.counterFontFamily.Source),
                counterFontAlign = this.counterFontAlign,
                counterRotation = this.counterRotation,
                counterOffsetX = this.counterOffsetX,
                counterOffsetY = this.counterOffsetY,
                nameVisible = this.nameVisible,
                nameDock = this.nameDock,
                nameFontSize = this.nameFontSize,
                nameFontStyle = this.nameFontStyle,
                nameFontWeight = this.nameFontWeight,
                nameFontStretch = this.nameFontStretch,
                nameFontColor = this.nameFontColor.Clone(),
                nameFontBackground = this.nameFontBackground.Clone(),
                nameFontFamily = new FontFamily(this.nameFontFamily.Source),
                nameFontAlign = this.nameFontAlign,
                nameRotation = this.nameRotation,
                nameOffsetX = this.nameOffsetX,
                nameOffsetY = this.nameOffsetY,
                dataInputVisible = this.dataInputVisible,
                dataInputDock = this.dataInputDock,
                dataInputFontSize = this.dataInputFontSize,
                dataInputFontStyle = this.dataInputFontStyle,
                dataInputFontWeight = this.dataInputFontWeight,
                dataInputFontStretch = this.dataInputFontStretch,
                dataInputFontColor = this.dataInputFontColor.Clone(),
                dataInputFontBackground = this.dataInputFontBackground.Clone(),
                dataInputFontFamily = new FontFamily(this.dataInputFontFamily.Source),
                dataInputFontAlign = this.dataInputFontAlign,
                dataInputRotation = this.dataInputRotation,
                dataInputOffsetX = this.dataInputOffsetX,
                dataInputOffsetY = this.dataInputOffsetY,
                dataKeyVisible = this.dataKeyVisible,
                dataKeyDock = this.dataKeyDock,
                dataKeyFontSize = this.dataKeyFontSize,
                dataKeyFontStyle = this.dataKeyFontStyle,
                dataKeyFontWeight = this.dataKeyFontWeight,
                dataKeyFontStretch = this.dataKeyFontStretch,
                dataKeyFontColor = this.dataKeyFontColor.Clone(),
                dataKeyFontBackground = this.dataKeyFontBackground.Clone(),
                dataKeyFontFamily = new FontFamily(this.dataKeyFontFamily.Source),
                dataKeyFontAlign = this.dataKeyFontAlign,
                dataKeyRotation = this.dataKeyRotation,
                dataKeyOffsetX = this.dataKeyOffsetX,
                dataKeyOffsetY = this.dataKeyOffsetY,
                dataLabelVisible = this.dataLabelVisible,
                dataLabelDock = this.dataLabelDock,
                dataLabelFontSize = this.dataLabelFontSize,
                dataLabelFontStyle = this.dataLabelFontStyle,
                dataLabelFontWeight = this.dataLabelFontWeight,
                dataLabelFontStretch = this.dataLabelFontStretch,
                dataLabelFontColor = this.dataLabelFontColor.Clone(),
                dataLabelFontBackground = this.dataLabelFontBackground.Clone(),
                dataLabelFontFamily = new FontFamily(this.dataLabelFontFamily.Source),
                dataLabelFontAlign = this.dataLabelFontAlign,
                dataLabelRotation = this.dataLabelRotation,
                dataLabelOffsetX = this.dataLabelOffsetX,
                dataLabelOffsetY = this.dataLabelOffsetY,
                referenceVisible = this.referenceVisible,
                referenceDock = this.referenceDock,
                referenceFontSize = this.referenceFontSize,
                referenceFontStyle = this.referenceFontStyle,
                referenceFontWeight = this.referenceFontWeight,
                referenceFontStretch = this.referenceFontStretch,
                referenceFontColor = this.referenceFontColor.Clone(),
                referenceFontBackground = this.referenceFontBackground.Clone(),
                referenceFontFamily = new FontFamily(this.referenceFontFamily.Source),
                referenceFontAlign = this.referenceFontAlign,
                referenceRotation = this.referenceRotation,
                referenceOffsetX = this.referenceOffsetX,
                referenceOffsetY = this.referenceOffsetY
            };
        }

        // Name is the identifier saved in X00 and is grouped under Basic. The Name category below
        // is a different thing: it holds the display settings of the name text, which are saved in
        // the "nam" element.
        [Category("Basic")]
        public string Name
        {
            get { return name; }
            set { name = value; OnPropertyChanged(nameof(Name)); }
        }

        #region Key

        // This property, like every property in this region and the regions that follow, wraps one
        // backing field. It raises PropertyChanged after every assignment, even when the new value
        // equals the old one. No setter validates, clamps or copies its value.
        [Category("Key")]
        public bool KeyVisible
        {
            get { return keyVisible; }
            set { keyVisible = value; OnPropertyChanged(nameof(KeyVisible)); }
        }
        // TextOrientation comes from the project's enums. It is stored in the "dok" attribute
        // through FontSerializer's text dock methods.
        [Category("Key")]
        public TextOrientation KeyDock
        {
            get { return keyDock; }
            set { keyDock = value; OnPropertyChanged(nameof(KeyDock)); }
        }
        // Font size accepts any double, including 0 or negatives, and is saved under "siz" as an
        // invariant-culture number.
        [Category("Key")]
        public double KeyFontSize
        {
            get { return keyFontSize; }
            set { keyFontSize = value; OnPropertyChanged(nameof(KeyFontSize)); }
        }
        // Style, weight and stretch are WPF font structs, saved as text under "sty", "wgt" and
        // "str" by FontSerializer.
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
        // Color brushes are stored by reference, so a brush assigned here stays shared with the
        // caller until Copy clones it. It is saved under "clr" through BrushSerializer.
        [Category("Key")]
        public Brush KeyFontColor
        {
            get { return keyFontColor; }
            set { keyFontColor = value; OnPropertyChanged(nameof(KeyFontColor)); }
        }
        // The background brush starts as Brushes.Transparent and is saved under "bkg". The
        // class-level Editor attribute pairs this property name with CustomColorPickerPalette.
        [Category("Key")]
        public Brush KeyFontBackground
        {
            get { return keyFontBackground; }
            set { keyFontBackground = value; OnPropertyChanged(nameof(KeyFontBackground)); }
        }
        // Null is accepted here; GetSql then writes an empty "fam" attribute. The class-level
        // Editor attribute pairs this property name with CustomFontFamilyEditor.
        [Category("Key")]
        public FontFamily KeyFontFamily
        {
            get { return keyFontFamily; }
            set { keyFontFamily = value; OnPropertyChanged(nameof(KeyFontFamily)); }
        }
        // This is the WPF TextAlignment enum, saved under "aln" through FontSerializer's text
        // alignment methods.
        [Category("Key")]
        public TextAlignment KeyFontAlign
        {
            get { return keyFontAlign; }
            set { keyFontAlign = value; OnPropertyChanged(nameof(KeyFontAlign)); }
        }
        // Rotation is saved under "rot" with no normalization, so values such as -90 are kept
        // exactly as given.
        [Category("Key")]
        public double KeyRotation
        {
            get { return keyRotation; }
            set { keyRotation = value; OnPropertyChanged(nameof(KeyRotation)); }
        }
        // The X and Y offsets are independent doubles, saved under "ofx" and "ofy", and both start
        // at 0.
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

        #region Counter

        // The Counter properties mirror the Key ones one to one and are saved under "cnt". A new
        // setting added to one part must be added to every region, to the constructor, to GetSql,
        // to Copy and to the fields, to keep all seven parts alike.
        [Category("Counter")]
        public bool CounterVisible
        {
            get { return counterVisible; }
            set { counterVisible = value; OnPropertyChanged(nameof(CounterVisible)); }
        }
        [Category("Counter")]
        public TextOrientation CounterDock
        {
            get { return counterDock; }
            set { counterDock = value; OnPropertyChanged(nameof(CounterDock)); }
        }
        [Category("Counter")]
        public double CounterFontSize
        {
            get { return counterFontSize; }
            set { counterFontSize = value; OnPropertyChanged(nameof(CounterFontSize)); }
        }
        [Category("Counter")]
        public FontStyle CounterFontStyle
        {
            get { return counterFontStyle; }
            set { counterFontStyle = value; OnPropertyChanged(nameof(CounterFontStyle)); }
        }
        [Category("Counter")]
        public FontWeight CounterFontWeight
        {
            get { return counterFontWeight; }
            set { counterFontWeight = value; OnPropertyChanged(nameof(CounterFontWeight)); }
        }
        [Category("Counter")]
        public FontStretch CounterFontStretch
        {
            get { return counterFontStretch; }
            set { counterFontStretch = value; OnPropertyChanged(nameof(CounterFontStretch)); }
        }
        [Category("Counter")]
        public Brush CounterFontColor
        {
            get { return counterFontColor; }
            set { counterFontColor = value; OnPropertyChanged(nameof(CounterFontColor)); }
        }
        [Category("Counter")]
        public Brush CounterFontBackground
        {
            get { return counterFontBackground; }
            set { counterFontBackground = value; OnPropertyChanged(nameof(CounterFontBackground)); }
        }
        [Category("Counter")]
        public FontFamily CounterFontFamily
        {
            get { return counterFontFamily; }
            set { counterFontFamily = value; OnPropertyChanged(nameof(CounterFontFamily)); }
        }
        [Category("Counter")]
        public TextAlignment CounterFontAlign
        {
            get { return counterFontAlign; }
            set { counterFontAlign = value; OnPropertyChanged(nameof(CounterFontAlign)); }
        }
        [Category("Counter")]
        public double CounterRotation
        {
            get { return counterRotation; }
            set { counterRotation = value; OnPropertyChanged(nameof(CounterRotation)); }
        }
        [Category("Counter")]
        public double CounterOffsetX
        {
            get { return counterOffsetX; }
            set { counterOffsetX = value; OnPropertyChanged(nameof(CounterOffsetX)); }
        }
        [Category("Counter")]
        public double CounterOffsetY
        {
            get { return counterOffsetY; }
            set { counterOffsetY = value; OnPropertyChanged(nameof(CounterOffsetY)); }
        }

        #endregion

        #region Name

        // The name text's display properties are saved under the "nam" child element. They do not
        // change the identifier held by the Name property.
        [Category("Name")]
        public bool NameVisible
        {
            get { return nameVisible; }
            set { nameVisible = value; OnPropertyChanged(nameof(NameVisible)); }
        }
        [Category("Name")]
        public TextOrientation NameDock
        {
            get { return nameDock; }
            set { nameDock = value; OnPropertyChanged(nameof(NameDock)); }
        }
        [Category("Name")]
        public double NameFontSize
        {
            get { return nameFontSize; }
            set { nameFontSize = value; OnPropertyChanged(nameof(NameFontSize)); }
        }
        [Category("Name")]
        public FontStyle NameFontStyle
        {
            get { return nameFontStyle; }
            set { nameFontStyle = value; OnPropertyChanged(nameof(NameFontStyle)); }
        }
        [Category("Name")]
        public FontWeight NameFontWeight
        {
            get { return nameFontWeight; }
            set { nameFontWeight = value; OnPropertyChanged(nameof(NameFontWeight)); }
        }
        [Category("Name")]
        public FontStretch NameFontStretch
        {
            get { return nameFontStretch; }
            set { nameFontStretch = value; OnPropertyChanged(nameof(NameFontStretch)); }
        }
        [Category("Name")]
        public Brush NameFontColor
        {
            get { return nameFontColor; }
            set { nameFontColor = value; OnPropertyChanged(nameof(NameFontColor)); }
        }
        [Category("Name")]
        public Brush NameFontBackground
        {
            get { return nameFontBackground; }
            set { nameFontBackground = value; OnPropertyChanged(nameof(NameFontBackground)); }
        }
        [Category("Name")]
        public FontFamily NameFontFamily
        {
            get { return nameFontFamily; }
            set { nameFontFamily = value; OnPropertyChanged(nameof(NameFontFamily)); }
        }
        [Category("Name")]
        public TextAlignment NameFontAlign
        {
            get { return nameFontAlign; }
            set { nameFontAlign = value; OnPropertyChanged(nameof(NameFontAlign)); }
        }
        [Category("Name")]
        public double NameRotation
        {
            get { return nameRotation; }
            set { nameRotation = value; OnPropertyChanged(nameof(NameRotation)); }
        }
        [Category("Name")]
        public double NameOffsetX
        {
            get { return nameOffsetX; }
            set { nameOffsetX = value; OnPropertyChanged(nameof(NameOffsetX)); }
        }
        [Category("Name")]
        public double NameOffsetY
        {
            get { return nameOffsetY; }
            set { nameOffsetY = value; OnPropertyChanged(nameof(NameOffsetY)); }
        }

        #endregion

        #region DataInput

        // The data input properties are saved under "dip". Their color, background and family
        // properties have editors assigned through the DataInput strings on the class.
        [Category("DataInput")]
        public bool DataInputVisible
        {
            get { return dataInputVisible; }
            set { dataInputVisible = value; OnPropertyChanged(nameof(DataInputVisible)); }
        }
        [Category("DataInput")]
        public TextOrientation DataInputDock
        {
            get { return dataInputDock; }
            set { dataInputDock = value; OnPropertyChanged(nameof(DataInputDock)); }
        }
        [Category("DataInput")]
        public double DataInputFontSize
        {
            get { return dataInputFontSize; }
            set { dataInputFontSize = value; OnPropertyChanged(nameof(DataInputFontSize)); }
        }
        [Category("DataInput")]
        public FontStyle DataInputFontStyle
        {
            get { return dataInputFontStyle; }
            set { dataInputFontStyle = value; OnPropertyChanged(nameof(DataInputFontStyle)); }
        }
        [Category("DataInput")]
        public FontWeight DataInputFontWeight
        {
            get { return dataInputFontWeight; }
            set { dataInputFontWeight = value; OnPropertyChanged(nameof(DataInputFontWeight)); }
        }
        [Category("DataInput")]
        public FontStretch DataInputFontStretch
        {
            get { return dataInputFontStretch; }
            set { dataInputFontStretch = value; OnPropertyChanged(nameof(DataInputFontStretch)); }
        }
        [Category("DataInput")]
        public Brush DataInputFontColor
        {
            get { return dataInputFontColor; }
            set { dataInputFontColor = value; OnPropertyChanged(nameof(DataInputFontColor)); }
        }
        [Category("DataInput")]
        public Brush DataInputFontBackground
        {
            get { return dataInputFontBackground; }
            set { dataInputFontBackground = value; OnPropertyChanged(nameof(DataInputFontBackground)); }
        }
        [Category("DataInput")]
        public FontFamily DataInputFontFamily
        {
            get { return dataInputFontFamily; }
            set { dataInputFontFamily = value; OnPropertyChanged(nameof(DataInputFontFamily)); }
        }
        [Category("DataInput")]
        public TextAlignment DataInputFontAlign
        {
            get { return dataInputFontAlign; }
            set { dataInputFontAlign = value; OnPropertyChanged(nameof(DataInputFontAlign)); }
        }
        [Category("DataInput")]
        public double DataInputRotation
        {
            get { return dataInputRotation; }
            set { dataInputRotation = value; OnPropertyChanged(nameof(DataInputRotation)); }
        }
        [Category("DataInput")]
        public double DataInputOffsetX
        {
            get { return dataInputOffsetX; }
            set { dataInputOffsetX = value; OnPropertyChanged(nameof(DataInputOffsetX)); }
        }
        [Category("DataInput")]
        public double DataInputOffsetY
        {
            get { return dataInputOffsetY; }
            set { dataInputOffsetY = value; OnPropertyChanged(nameof(DataInputOffsetY)); }
        }

        #endregion

        #region DataKey

        // The data key properties are saved under "dky". The DataKey category is separate from the
        // Key category above, and each has its own fields and XML element.
        [Category("DataKey")]
        public bool DataKeyVisible
        {
            get { return dataKeyVisible; }
            set { dataKeyVisible = value; OnPropertyChanged(nameof(DataKeyVisible)); }
        }
        [Category("DataKey")]
        public TextOrientation DataKeyDock
        {
            get { return dataKeyDock; }
            set { dataKeyDock = value; OnPropertyChanged(nameof(DataKeyDock)); }
        }
        [Category("DataKey")]
        public double DataKeyFontSize
        {
            get { return dataKeyFontSize; }
            set { dataKeyFontSize = value; OnPropertyChanged(nameof(DataKeyFontSize)); }
        }
        [Category("DataKey")]
        public FontStyle DataKeyFontStyle
        {
            get { return dataKeyFontStyle; }
            set { dataKeyFontStyle = value; OnPropertyChanged(nameof(DataKeyFontStyle)); }
        }
        [Category("DataKey")]
        public FontWeight DataKeyFontWeight
        {
            get { return dataKeyFontWeight; }
            set { dataKeyFontWeight = value; OnPropertyChanged(nameof(DataKeyFontWeight)); }
        }
        [Category("DataKey")]
        public FontStretch DataKeyFontStretch
        {
            get { return dataKeyFontStretch; }
            set { dataKeyFontStretch = value; OnPropertyChanged(nameof(DataKeyFontStretch)); }
        }
        [Category("DataKey")]
        public Brush DataKeyFontColor
        {
            get { return dataKeyFontColor; }
            set { dataKeyFontColor = value; OnPropertyChanged(nameof(DataKeyFontColor)); }
        }
        [Category("DataKey")]
        public Brush DataKeyFontBackground
        {
            get { return dataKeyFontBackground; }
            set { dataKeyFontBackground = value; OnPropertyChanged(nameof(DataKeyFontBackground)); }
        }
        [Category("DataKey")]
        public FontFamily DataKeyFontFamily
        {
            get { return dataKeyFontFamily; }
            set { dataKeyFontFamily = value; OnPropertyChanged(nameof(DataKeyFontFamily)); }
        }
        [Category("DataKey")]
        public TextAlignment DataKeyFontAlign
        {
            get { return dataKeyFontAlign; }
            set { dataKeyFontAlign = value; OnPropertyChanged(nameof(DataKeyFontAlign)); }
        }
        [Category("DataKey")]
        public double DataKeyRotation
        {
            get { return dataKeyRotation; }
            set { dataKeyRotation = value; OnPropertyChanged(nameof(DataKeyRotation)); }
        }
        [Category("DataKey")]
        public double DataKeyOffsetX
        {
            get { return dataKeyOffsetX; }
            set { dataKeyOffsetX = value; OnPropertyChanged(nameof(DataKeyOffsetX)); }
        }
        [Category("DataKey")]
        public double DataKeyOffsetY
        {
            get { return dataKeyOffsetY; }
            set { dataKeyOffsetY = value; OnPropertyChanged(nameof(DataKeyOffsetY)); }
        }

        #endregion

        #region DataLabel

        // The data label properties are saved under "dlb", with the same thirteen settings and
        // initial values as every other part.
        [Category("DataLabel")]
        public bool DataLabelVisible
        {
            get { return dataLabelVisible; }
            set { dataLabelVisible = value; OnPropertyChanged(nameof(DataLabelVisible)); }
        }
        [Category("DataLabel")]
        public TextOrientation DataLabelDock
        {
            get { return dataLabelDock; }
            set { dataLabelDock = value; OnPropertyChanged(nameof(DataLabelDock)); }
        }
        [Category("DataLabel")]
        public double DataLabelFontSize
        {
            get { return dataLabelFontSize; }
            set { dataLabelFontSize = value; OnPropertyChanged(nameof(DataLabelFontSize)); }
        }
        [Category("DataLabel")]
        public FontStyle DataLabelFontStyle
        {
            get { return dataLabelFontStyle; }
            set { dataLabelFontStyle = value; OnPropertyChanged(nameof(DataLabelFontStyle)); }
        }
        [Category("DataLabel")]
        public FontWeight DataLabelFontWeight
        {
            get { return dataLabelFontWeight; }
            set { dataLabelFontWeight = value; OnPropertyChanged(nameof(DataLabelFontWeight)); }
        }
        [Category("DataLabel")]
        public FontStretch DataLabelFontStretch
        {
            get { return dataLabelFontStretch; }
            set { dataLabelFontStretch = value; OnPropertyChanged(nameof(DataLabelFontStretch)); }
        }
        [Category("DataLabel")]
        public Brush DataLabelFontColor
        {
            get { return dataLabelFontColor; }
            set { dataLabelFontColor = value; OnPropertyChanged(nameof(DataLabelFontColor)); }
        }
        [Category("DataLabel")]
        public Brush DataLabelFontBackground
        {
            get { return dataLabelFontBackground; }
            set { dataLabelFontBackground = value; OnPropertyChanged(nameof(DataLabelFontBackground)); }
        }
        [Category("DataLabel")]
        public FontFamily DataLabelFontFamily
        {
            get { return dataLabelFontFamily; }
            set { dataLabelFontFamily = value; OnPropertyChanged(nameof(DataLabelFontFamily)); }
        }
        [Category("DataLabel")]
        public TextAlignment DataLabelFontAlign
        {
            get { return dataLabelFontAlign; }
            set { dataLabelFontAlign = value; OnPropertyChanged(nameof(DataLabelFontAlign)); }
        }
        [Category("DataLabel")]
        public double DataLabelRotation
        {
            get { return dataLabelRotation; }
            set { dataLabelRotation = value; OnPropertyChanged(nameof(DataLabelRotation)); }
        }
        [Category("DataLabel")]
        public double DataLabelOffsetX
        {
            get { return dataLabelOffsetX; }
            set { dataLabelOffsetX = value; OnPropertyChanged(nameof(DataLabelOffsetX)); }
        }
        [Category("DataLabel")]
        public double DataLabelOffsetY
        {
            get { return dataLabelOffsetY; }
            set { dataLabelOffsetY = value; OnPropertyChanged(nameof(DataLabelOffsetY)); }
        }

        #endregion

        #region Reference

        // The reference properties are saved under the "ref" element. This is the last of the
        // seven regions that the Editor attributes and Copy cover.
        [Category("Reference")]
        public bool ReferenceVisible
        {
            get { return referenceVisible; }
            set { referenceVisible = value; OnPropertyChanged(nameof(ReferenceVisible)); }
        }
        [Category("Reference")]
        public TextOrientation ReferenceDock
        {
            get { return referenceDock; }
            set { referenceDock = value; OnPropertyChanged(nameof(ReferenceDock)); }
        }
        [Category("Reference")]
        public double ReferenceFontSize
        {
            get { return referenceFontSize; }
            set { referenceFontSize = value; OnPropertyChanged(nameof(ReferenceFontSize)); }
        }
        [Category("Reference")]
        public FontStyle ReferenceFontStyle
        {
            get { return referenceFontStyle; }
            set { referenceFontStyle = value; OnPropertyChanged(nameof(ReferenceFontStyle)); }
        }
        [Category("Reference")]
        public FontWeight ReferenceFontWeight
        {
            get { return referenceFontWeight; }
            set { referenceFontWeight = value; OnPropertyChanged(nameof(ReferenceFontWeight)); }
        }
        [Category("Reference")]
        public FontStretch ReferenceFontStretch
        {
            get { return referenceFontStretch; }
            set { referenceFontStretch = value; OnPropertyChanged(nameof(ReferenceFontStretch)); }
        }
        [Category("Reference")]
        public Brush ReferenceFontColor
        {
            get { return referenceFontColor; }
            set { referenceFontColor = value; OnPropertyChanged(nameof(ReferenceFontColor)); }
        }
        [Category("Reference")]
        public Brush ReferenceFontBackground
        {
            get { return referenceFontBackground; }
            set { referenceFontBackground = value; OnPropertyChanged(nameof(ReferenceFontBackground)); }
        }
        [Category("Reference")]
        public FontFamily ReferenceFontFamily
        {
            get { return referenceFontFamily; }
            set { referenceFontFamily = value; OnPropertyChanged(nameof(ReferenceFontFamily)); }
        }
        [Category("Reference")]
        public TextAlignment ReferenceFontAlign
        {
            get { return referenceFontAlign; }
            set { referenceFontAlign = value; OnPropertyChanged(nameof(ReferenceFontAlign)); }
        }
        [Category("Reference")]
        public double ReferenceRotation
        {
            get { return referenceRotation; }
            set { referenceRotation = value; OnPropertyChanged(nameof(ReferenceRotation)); }
        }
        [Category("Reference")]
        public double ReferenceOffsetX
        {
            get { return referenceOffsetX; }
            set { referenceOffsetX = value; OnPropertyChanged(nameof(ReferenceOffsetX)); }
        }
        [Category("Reference")]
        public double ReferenceOffsetY
        {
            get { return referenceOffsetY; }
            set { referenceOffsetY = value; OnPropertyChanged(nameof(ReferenceOffsetY)); }
        }

        #endregion

        #region INotifyPropertyChanged

        // Every public setter raises this event with the property name taken from nameof, so the
        // reported string always matches the property that changed.
        public event PropertyChangedEventHandler? PropertyChanged;
        // Protected, so a subclass can raise notifications for its own properties through the same
        // event.
        protected void OnPropertyChanged(string name)
        {
            // The null-conditional call reads the delegate once before invoking it, so a
            // subscriber removed just before the call does not cause a NullReferenceException.
            // When there are no subscribers, the call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        #region Fields

        // The identifier defaults to "new" for instances made by the parameterless constructor.
        // The SqlItem10 constructor replaces it with X00 even when X00 is null.
        private string name = "new";

        // Every part starts hidden, because a bool field defaults to false.
        private bool keyVisible;
        // The dock starts at the zero value of TextOrientation.
        private TextOrientation keyDock;
        // The size of 12 lasts only until a loaded element replaces it; a present element without
        // "siz" sets it to 0.
        private double keyFontSize = 12;
        private FontStyle keyFontStyle = FontStyles.Normal;
        private FontWeight keyFontWeight = FontWeights.Normal;
        private FontStretch keyFontStretch = FontStretches.Normal;
        // Brushes.Black and Brushes.Transparent are shared frozen instances, so new objects all
        // point to the same brushes until a setter or Copy replaces them. Frozen brushes cannot be
        // modified in place.
        private Brush keyFontColor = Brushes.Black;
        private Brush keyFontBackground = Brushes.Transparent;
        // Every instance creates its own FontFamily objects, one for each part.
        private FontFamily keyFontFamily = new FontFamily("Segoe UI");
        // Alignment starts at TextAlignment's zero value, which is Left.
        private TextAlignment keyFontAlign;
        // Rotation and both offsets start at 0.
        private double keyRotation;
        private double keyOffsetX;
        private double keyOffsetY;

        // The counter fields are read from and written to the "cnt" element, with the same initial
        // values as the key fields.
        private bool counterVisible;
        private TextOrientation counterDock;
        private double counterFontSize = 12;
        private FontStyle counterFontStyle = FontStyles.Normal;
        private FontWeight counterFontWeight = FontWeights.Normal;
        private FontStretch counterFontStretch = FontStretches.Normal;
        private Brush counterFontColor = Brushes.Black;
        private Brush counterFontBackground = Brushes.Transparent;
        private FontFamily counterFontFamily = new FontFamily("Segoe UI");
        private TextAlignment counterFontAlign;
        private double counterRotation;
        private double counterOffsetX;
        private double counterOffsetY;

        // The name-text fields map to the "nam" element and are unrelated to the name identifier
        // field above.
        private bool nameVisible;
        private TextOrientation nameDock;
        private double nameFontSize = 12;
        private FontStyle nameFontStyle = FontStyles.Normal;
        private FontWeight nameFontWeight = FontWeights.Normal;
        private FontStretch nameFontStretch = FontStretches.Normal;
        private Brush nameFontColor = Brushes.Black;
        private Brush nameFontBackground = Brushes.Transparent;
        private FontFamily nameFontFamily = new FontFamily("Segoe UI");
        private TextAlignment nameFontAlign;
        private double nameRotation;
        private double nameOffsetX;
        private double nameOffsetY;

        // The data input fields map to the "dip" element.
        private bool dataInputVisible;
        private TextOrientation dataInputDock;
        private double dataInputFontSize = 12;
        private FontStyle dataInputFontStyle = FontStyles.Normal;
        private FontWeight dataInputFontWeight = FontWeights.Normal;
        private FontStretch dataInputFontStretch = FontStretches.Normal;
        private Brush dataInputFontColor = Brushes.Black;
        private Brush dataInputFontBackground = Brushes.Transparent;
        private FontFamily dataInputFontFamily = new FontFamily("Segoe UI");
        private TextAlignment dataInputFontAlign;
        private double dataInputRotation;
        private double dataInputOffsetX;
        private double dataInputOffsetY;

        // The data key fields map to the "dky" element.
        private bool dataKeyVisible;
        private TextOrientation dataKeyDock;
        private double dataKeyFontSize = 12;
        private FontStyle dataKeyFontStyle = FontStyles.Normal;
        private FontWeight dataKeyFontWeight = FontWeights.Normal;
        private FontStretch dataKeyFontStretch = FontStretches.Normal;
        private Brush dataKeyFontColor = Brushes.Black;
        private Brush dataKeyFontBackground = Brushes.Transparent;
        private FontFamily dataKeyFontFamily = new FontFamily("Segoe UI");
        private TextAlignment dataKeyFontAlign;
        private double dataKeyRotation;
        private double dataKeyOffsetX;
        private double dataKeyOffsetY;

        // The data label fields map to the "dlb" element.
        private bool dataLabelVisible;
        private TextOrientation dataLabelDock;
        private double dataLabelFontSize = 12;
        private FontStyle dataLabelFontStyle = FontStyles.Normal;
        private FontWeight dataLabelFontWeight = FontWeights.Normal;
        private FontStretch dataLabelFontStretch = FontStretches.Normal;
        private Brush dataLabelFontColor = Brushes.Black;
        private Brush dataLabelFontBackground = Brushes.Transparent;
        private FontFamily dataLabelFontFamily = new FontFamily("Segoe UI");
        private TextAlignment dataLabelFontAlign;
        private double dataLabelRotation;
        private double dataLabelOffsetX;
        private double dataLabelOffsetY;

        // The reference fields map to the "ref" element, which the constructor reads into the
        // local rne.
        private bool referenceVisible;
        private TextOrientation referenceDock;
        private double referenceFontSize = 12;
        private FontStyle referenceFontStyle = FontStyles.Normal;
        private FontWeight referenceFontWeight = FontWeights.Normal;
        private FontStretch referenceFontStretch = FontStretches.Normal;
        private Brush referenceFontColor = Brushes.Black;
        private Brush referenceFontBackground = Brushes.Transparent;
        private FontFamily referenceFontFamily = new FontFamily("Segoe UI");
        private TextAlignment referenceFontAlign;
        private double referenceRotation;
        private double referenceOffsetX;
        private double referenceOffsetY;

        #endregion
    }
}
