/*
 * Holds the text-style settings for eight text groups (key, label, function, installation,
 * technical, engraved, product and reference), each with the same thirteen settings, plus a name.
 * It converts them to and from a SqlItem10 row whose X02 field carries all groups as one XML
 * string. The SqlItem10 constructor parses that XML into the private fields, and GetSql builds the
 * same XML back from them, so the two must agree on tags and attribute names. Copy produces a
 * duplicate that shares no brush or font-family instance with the source. The public properties
 * wrap the fields for a property grid, grouped by Category, and each setter raises PropertyChanged
 * so bound views refresh.
 */
using BELDANOR.Sql;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;
using BELDANOR.Helper;
using BELDANOR.Enums;
using BELDANOR.Propertygrid;

namespace BELDANOR.References
{
    // Each Editor attribute pairs the name of one property of this class, written as a plain
    // string, with an editor type. The FontColor and FontBackground properties of all eight groups
    // get CustomColorPickerPalette, and the FontFamily properties get CustomFontFamilyEditor.
    // Because the names are strings, the compiler does not follow a property rename, so the
    // matching string here has to be changed along with it. The other properties have no entry
    // here.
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

    [Editor("ProductFontColor", typeof(CustomColorPickerPalette))]
    [Editor("ProductFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("ProductFontFamily", typeof(CustomFontFamilyEditor))]

    [Editor("ReferenceFontColor", typeof(CustomColorPickerPalette))]
    [Editor("ReferenceFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("ReferenceFontFamily", typeof(CustomFontFamilyEditor))]
    public class TorLoopDefault : ITextOrientations, INotifyPropertyChanged
    {
        // Leaves every field at its initializer: name "new", all groups hidden, font size 12,
        // normal style, weight and stretch, black text (red for the product group) on a
        // transparent background, Segoe UI, left alignment, and zero rotation and offsets. The
        // Dock fields have no initializer and take the default value of TextOrientation. Copy
        // builds its result on top of this constructor through an object initializer.
        public TorLoopDefault() { }

        // Restores the settings from a stored row. The name comes from X00, not from the nam
        // attribute that GetSql also writes. The style settings come from the XML in X02. If X02
        // holds text, it must be well-formed XML, because XElement.Parse throws on anything else.
        // A numeric attribute that double.Parse cannot read throws a FormatException out of the
        // constructor, so one bad value fails the whole load rather than just that setting.
        public TorLoopDefault(SqlItem10 sqlItem)
        {
            // If X00 is null, the default "new" is replaced by null; GetSql then writes an empty
            // nam attribute but passes the null on to X00.
            name = sqlItem.X00;

            // The test covers null as well as blank text. A row with no XML therefore loads as a
            // default object with only the name taken from the row.
            if (!string.IsNullOrWhiteSpace(sqlItem.X02))
            {
                // Only the direct children of the parsed root are searched below. The root's own
                // name and its nam attribute are not checked or read, so the tor element written
                // by GetSql is not required by this code.
                XElement root = XElement.Parse(sqlItem.X02);

                // Each group is read from a child element with a three-letter tag; the key group
                // uses "key". When the element is absent, the whole group keeps its field
                // defaults, so XML lacking a group still loads with that group at its defaults.
                var element = root.Element("key");
                if (element != null)
                {
                    // Visibility is true only for the exact text "1". A missing attribute casts to
                    // null and an empty value, which GetSql writes for false, and both compare
                    // unequal to "1", giving false. The null-forgiving ! only affects compile-time
                    // checks, and the element was tested for null just above.
                    keyVisible = (string)element!.Attribute("vis") == "1";
                    // A missing dok attribute is replaced by an empty string before it reaches
                    // TextDockDeserialize, so that method is never handed null for this setting.
                    keyDock = FontSerializer.TextDockDeserialize((string)element.Attribute("dok") ?? "");
                    // A missing size falls back to 0, not to the field default of 12, so a key
                    // element without siz loads a zero font size. Parsing uses the invariant
                    // culture, as GetSql does when writing, so "10.5" reads as 10.5 on any
                    // machine. A comma is accepted as a thousands separator, so "10,5" reads as
                    // 105, and text with letters throws.
                    keyFontSize = double.Parse((string)element.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                    // Style, weight and stretch are each decoded by their own FontSerializer
                    // method. In each case a missing attribute is passed on as an empty string,
                    // the same pattern used for dock and alignment.
                    keyFontStyle = FontSerializer.StyleDeserialize((string)element.Attribute("sty") ?? "");
                    keyFontWeight = FontSerializer.WeightDeserialize((string)element.Attribute("wgt") ?? "");
                    keyFontStretch = FontSerializer.StretchDeserialize((string)element.Attribute("str") ?? "");
                    // Color and background go through BrushSerializer.Deserialize, the counterpart
                    // of the Serialize calls in GetSql. With the attribute missing, it receives an
                    // empty string and the result replaces the default brush.
                    keyFontColor = BrushSerializer.Deserialize((string)element.Attribute("clr") ?? "");
                    keyFontBackground = BrushSerializer.Deserialize((string)element.Attribute("bkg") ?? "");
                    // A missing fam attribute gives Segoe UI, the same family as the field
                    // default. A present value, even an empty one, goes to the FontFamily
                    // constructor as it stands.
                    keyFontFamily = new FontFamily((string)element.Attribute("fam") ?? "Segoe UI");
                    // Alignment follows the dock pattern: a missing aln reaches
                    // TextAlignmentDeserialize as an empty string.
                    keyFontAlign = FontSerializer.TextAlignmentDeserialize((string)element.Attribute("aln") ?? "");
                    // Rotation and both offsets default to 0 when absent, which matches their
                    // field defaults. They use the same invariant-culture parsing as the size, so
                    // a malformed value throws here too.
                    keyRotation = double.Parse((string)element.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                    keyOffsetX = double.Parse((string)element.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                    keyOffsetY = double.Parse((string)element.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
                }

                // The other seven groups repeat the key block attribute for attribute under their
                // own tags: lbl, fun, ins, tec, eng, pro and ref. A change to the attribute set
                // has to be made in all eight blocks here and in the matching elements in GetSql.
                // Otherwise the new setting is written but not read back, and falls back to its
                // default on reload.
                var labelElement = root.Element("lbl");
                if (labelElement != null)
                {
                    // As in the key group, only the exact text "1" turns the label group on.
                    labelVisible = (string)labelElement!.Attribute("vis") == "1";
                    labelDock = FontSerializer.TextDockDeserialize((string)labelElement.Attribute("dok") ?? "");
                    // A label element without siz loads a size of 0 rather than the field default
                    // of 12.
                    labelFontSize = double.Parse((string)labelElement.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                    labelFontStyle = FontSerializer.StyleDeserialize((string)labelElement.Attribute("sty") ?? "");
                    labelFontWeight = FontSerializer.WeightDeserialize((string)labelElement.Attribute("wgt") ?? "");
                    labelFontStretch = FontSerializer.StretchDeserialize((string)labelElement.Attribute("str") ?? "");
                    labelFontColor = BrushSerializer.Deserialize((string)labelElement.Attribute("clr") ?? "");
                    labelFontBackground = BrushSerializer.Deserialize((string)labelElement.Attribute("bkg") ?? "");
                    // An absent fam gives Segoe UI; an empty fam, as GetSql writes for a null
                    // family, is passed to FontFamily unchanged.
                    labelFontFamily = new FontFamily((string)labelElement.Attribute("fam") ?? "Segoe UI");
                    labelFontAlign = FontSerializer.TextAlignmentDeserialize((string)labelElement.Attribute("aln") ?? "");
                    labelRotation = double.Parse((string)labelElement.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                    labelOffsetX = double.Parse((string)labelElement.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                    labelOffsetY = double.Parse((string)labelElement.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
                }

                // The function group is stored under "fun" and is read only when that element
                // exists; otherwise its fields keep their defaults.
                var functionElement = root.Element("fun");
                if (functionElement != null)
                {
                    functionVisible = (string)functionElement!.Attribute("vis") == "1";
                    functionDock = FontSerializer.TextDockDeserialize((string)functionElement.Attribute("dok") ?? "");
                    // The missing-size fallback of 0 applies here as in the other groups.
                    functionFontSize = double.Parse((string)functionElement.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                    functionFontStyle = FontSerializer.StyleDeserialize((string)functionElement.Attribute("sty") ?? "");
                    functionFontWeight = FontSerializer.WeightDeserialize((string)functionElement.Attribute("wgt") ?? "");
                    functionFontStretch = FontSerializer.StretchDeserialize((string)functionElement.Attribute("str") ?? "");
                    // Color and background both overwrite the black and transparent defaults with
                    // whatever BrushSerializer decodes, including from an empty string.
                    functionFontColor = BrushSerializer.Deserialize((string)functionElement.Attribute("clr") ?? "");
                    functionFontBackground = BrushSerializer.Deserialize((string)functionElement.Attribute("bkg") ?? "");
                    functionFontFamily = new FontFamily((string)functionElement.Attribute("fam") ?? "Segoe UI");
                    functionFontAlign = FontSerializer.TextAlignmentDeserialize((string)functionElement.Attribute("aln") ?? "");
                    functionRotation = double.Parse((string)functionElement.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                    functionOffsetX = double.Parse((string)functionElement.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                    functionOffsetY = double.Parse((string)functionElement.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
                }

                // The installation group is stored under "ins". Its absence leaves installation
                // hidden with default styling, as for any missing group.
                var installationElement = root.Element("ins");
                if (installationElement != null)
                {
                    installationVisible = (string)installationElement!.Attribute("vis") == "1";
                    installationDock = FontSerializer.TextDockDeserialize((string)installationElement.Attribute("dok") ?? "");
                    // A malformed siz here throws out of the constructor and stops the remaining
                    // groups from loading.
                    installationFontSize = double.Parse((string)installationElement.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                    installationFontStyle = FontSerializer.StyleDeserialize((string)installationElement.Attribute("sty") ?? "");
                    installationFontWeight = FontSerializer.WeightDeserialize((string)installationElement.Attribute("wgt") ?? "");
                    installationFontStretch = FontSerializer.StretchDeserialize((string)installationElement.Attribute("str") ?? "");
                    installationFontColor = BrushSerializer.Deserialize((string)installationElement.Attribute("clr") ?? "");
                    installationFontBackground = BrushSerializer.Deserialize((string)installationElement.Attribute("bkg") ?? "");
                    // Segoe UI is used only when fam is missing entirely.
                    installationFontFamily = new FontFamily((string)installationElement.Attribute("fam") ?? "Segoe UI");
                    installationFontAlign = FontSerializer.TextAlignmentDeserialize((string)installationElement.Attribute("aln") ?? "");
                    installationRotation = double.Parse((string)installationElement.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                    installationOffsetX = double.Parse((string)installationElement.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                    installationOffsetY = double.Parse((string)installationElement.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
                }

                // The technical group is stored under "tec" and follows the same per-attribute
                // rules as the key block.
                var technicalElement = root.Element("tec");
                if (technicalElement != null)
                {
                    technicalVisible = (string)technicalElement!.Attribute("vis") == "1";
                    technicalDock = FontSerializer.TextDockDeserialize((string)technicalElement.Attribute("dok") ?? "");
                    // An absent siz gives 0 for the technical size, as in every group.
                    technicalFontSize = double.Parse((string)technicalElement.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                    technicalFontStyle = FontSerializer.StyleDeserialize((string)technicalElement.Attribute("sty") ?? "");
                    technicalFontWeight = FontSerializer.WeightDeserialize((string)technicalElement.Attribute("wgt") ?? "");
                    technicalFontStretch = FontSerializer.StretchDeserialize((string)technicalElement.Attribute("str") ?? "");
                    technicalFontColor = BrushSerializer.Deserialize((string)technicalElement.Attribute("clr") ?? "");
                    technicalFontBackground = BrushSerializer.Deserialize((string)technicalElement.Attribute("bkg") ?? "");
                    technicalFontFamily = new FontFamily((string)technicalElement.Attribute("fam") ?? "Segoe UI");
                    technicalFontAlign = FontSerializer.TextAlignmentDeserialize((string)technicalElement.Attribute("aln") ?? "");
                    technicalRotation = double.Parse((string)technicalElement.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                    technicalOffsetX = double.Parse((string)technicalElement.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                    technicalOffsetY = double.Parse((string)technicalElement.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
                }

                // The engraved group is stored under "eng".
                var engravedElement = root.Element("eng");
                if (engravedElement != null)
                {
                    // Engraved text is shown only when vis is exactly "1".
                    engravedVisible = (string)engravedElement!.Attribute("vis") == "1";
                    engravedDock = FontSerializer.TextDockDeserialize((string)engravedElement.Attribute("dok") ?? "");
                    engravedFontSize = double.Parse((string)engravedElement.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                    engravedFontStyle = FontSerializer.StyleDeserialize((string)engravedElement.Attribute("sty") ?? "");
                    engravedFontWeight = FontSerializer.WeightDeserialize((string)engravedElement.Attribute("wgt") ?? "");
                    engravedFontStretch = FontSerializer.StretchDeserialize((string)engravedElement.Attribute("str") ?? "");
                    // The engraved color comes from BrushSerializer, so a missing clr does not
                    // keep the black default.
                    engravedFontColor = BrushSerializer.Deserialize((string)engravedElement.Attribute("clr") ?? "");
                    engravedFontBackground = BrushSerializer.Deserialize((string)engravedElement.Attribute("bkg") ?? "");
                    engravedFontFamily = new FontFamily((string)engravedElement.Attribute("fam") ?? "Segoe UI");
                    engravedFontAlign = FontSerializer.TextAlignmentDeserialize((string)engravedElement.Attribute("aln") ?? "");
                    engravedRotation = double.Parse((string)engravedElement.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                    engravedOffsetX = double.Parse((string)engravedElement.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                    engravedOffsetY = double.Parse((string)engravedElement.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
                }

                // The product group is stored under "pro". It is the one group whose color default
                // differs, which matters for the clr line below.
                var productElement = root.Element("pro");
                if (productElement != null)
                {
                    productVisible = (string)productElement!.Attribute("vis") == "1";
                    productDock = FontSerializer.TextDockDeserialize((string)productElement.Attribute("dok") ?? "");
                    productFontSize = double.Parse((string)productElement.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                    productFontStyle = FontSerializer.StyleDeserialize((string)productElement.Attribute("sty") ?? "");
                    productFontWeight = FontSerializer.WeightDeserialize((string)productElement.Attribute("wgt") ?? "");
                    productFontStretch = FontSerializer.StretchDeserialize((string)productElement.Attribute("str") ?? "");
                    // A new object shows product text in red, but once a pro element exists, its
                    // clr value replaces that red even when the attribute is missing. In that case
                    // the brush is whatever BrushSerializer returns for an empty string.
                    productFontColor = BrushSerializer.Deserialize((string)productElement.Attribute("clr") ?? "");
                    productFontBackground = BrushSerializer.Deserialize((string)productElement.Attribute("bkg") ?? "");
                    productFontFamily = new FontFamily((string)productElement.Attribute("fam") ?? "Segoe UI");
                    productFontAlign = FontSerializer.TextAlignmentDeserialize((string)productElement.Attribute("aln") ?? "");
                    productRotation = double.Parse((string)productElement.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                    productOffsetX = double.Parse((string)productElement.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                    productOffsetY = double.Parse((string)productElement.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
                }

                // The reference group is stored under "ref" and is the last group read. If any
                // earlier group threw, this block is never reached.
                var referenceElement = root.Element("ref");
                if (referenceElement != null)
                {
                    referenceVisible = (string)referenceElement!.Attribute("vis") == "1";
                    referenceDock = FontSerializer.TextDockDeserialize((string)referenceElement.Attribute("dok") ?? "");
                    // A missing siz gives 0 here as well, unlike the default of 12 on a new
                    // object.
                    referenceFontSize = double.Parse((string)referenceElement.Attribute("siz") ?? "0", CultureInfo.InvariantCulture);
                    referenceFontStyle = FontSerializer.StyleDeserialize((string)referenceElement.Attribute("sty") ?? "");
                    referenceFontWeight = FontSerializer.WeightDeserialize((string)referenceElement.Attribute("wgt") ?? "");
                    referenceFontStretch = FontSerializer.StretchDeserialize((string)referenceElement.Attribute("str") ?? "");
                    referenceFontColor = BrushSerializer.Deserialize((string)referenceElement.Attribute("clr") ?? "");
                    referenceFontBackground = BrushSerializer.Deserialize((string)referenceElement.Attribute("bkg") ?? "");
                    referenceFontFamily = new FontFamily((string)referenceElement.Attribute("fam") ?? "Segoe UI");
                    referenceFontAlign = FontSerializer.TextAlignmentDeserialize((string)referenceElement.Attribute("aln") ?? "");
                    referenceRotation = double.Parse((string)referenceElement.Attribute("rot") ?? "0", CultureInfo.InvariantCulture);
                    referenceOffsetX = double.Parse((string)referenceElement.Attribute("ofx") ?? "0", CultureInfo.InvariantCulture);
                    referenceOffsetY = double.Parse((string)referenceElement.Attribute("ofy") ?? "0", CultureInfo.InvariantCulture);
                }
            }
        }

        // Builds a new SqlItem10 for storage. X00 receives the name, X01 the fixed text "4", and
        // X02 one XML string holding all eight groups. The output uses the same tags, attribute
        // names and invariant culture that the SqlItem10 constructor reads. Unlike the reader,
        // this method writes every element and every attribute on each call, so loading a row and
        // saving it again fills in any group or attribute the stored XML lacked.
        public SqlItem10 GetSql()
        {
            SqlItem10 returnValue = new SqlItem10();
            // X00 gets the name as it stands, possibly null, while the nam attribute below turns a
            // null name into an empty string.
            returnValue.X00 = name;
            // Every row built here carries the same "4" in X01; the constructor in this class does
            // not read X01.
            returnValue.X01 = "4";
            // The root tor element carries the name in nam and then, in order, the key, lbl, fun,
            // ins, tec, eng, pro and ref children. Each child has the thirteen attributes vis,
            // dok, siz, sty, wgt, str, clr, bkg, fam, aln, rot, ofx and ofy. Visibility is written
            // as "1" or an empty string, and doubles are written with the invariant culture, so
            // 12.5 becomes "12.5". A null font family becomes an empty fam value. XAttribute
            // throws on a null value, so the serializer calls must return a string for each value
            // passed to them here.
            var element = new XElement("tor",
                new XAttribute("nam", name ?? ""),
                    new XElement("key",
                    new XAttribute("vis", keyVisible == true ? "1" : ""),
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
                    new XAttribute("vis", labelVisible == true ? "1" : ""),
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
                    new XAttribute("vis", functionVisible == true ? "1" : ""),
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
                    new XAttribute("vis", installationVisible == true ? "1" : ""),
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
                    new XAttribute("vis", technicalVisible == true ? "1" : ""),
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
                    new XAttribute("vis", engravedVisible == true ? "1" : ""),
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

                new XElement("pro",
                    new XAttribute("vis", productVisible == true ? "1" : ""),
                    new XAttribute("dok", FontSerializer.TextDockSerialize(productDock)),
                    new XAttribute("siz", productFontSize.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("sty", FontSerializer.StyleSerialize(productFontStyle)),
                    new XAttribute("wgt", FontSerializer.WeightSerialize(productFontWeight)),
                    new XAttribute("str", FontSerializer.StretchSerialize(productFontStretch)),
                    new XAttribute("clr", BrushSerializer.Serialize(productFontColor)),
                    new XAttribute("bkg", BrushSerializer.Serialize(productFontBackground)),
                    new XAttribute("fam", productFontFamily?.Source ?? ""),
                    new XAttribute("aln", FontSerializer.TextAlignmentSerialize(productFontAlign)),
                    new XAttribute("rot", productRotation.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofx", productOffsetX.ToString(CultureInfo.InvariantCulture)),
                    new XAttribute("ofy", productOffsetY.ToString(CultureInfo.InvariantCulture))
                ),

                new XElement("ref",
                    new XAttribute("vis", referenceVisible == true ? "1" : ""),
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

            // DisableFormatting writes the XML as one line without indentation or line breaks.
            // XElement.Parse in the constructor reads this form back.
            returnValue.X02 = element.ToString(SaveOptions.DisableFormatting);
            return returnValue;
        }

        // Returns a new object with the same name and settings that shares no brush or FontFamily
        // instance with this one. Each brush is cloned; a clone of a frozen brush such as
        // Brushes.Black is modifiable, and editing it changes only the copy. Each FontFamily is
        // rebuilt from its Source name. All other settings are assigned as they stand. The result
        // is typed as ITextOrientations, so callers need a cast to reach the TorLoopDefault
        // properties.
        public ITextOrientations Copy()
        {
            // The object initializer runs after the parameterless constructor and assigns the
            // private fields directly, which it can do from inside the class. No setter runs, so
            // no PropertyChanged event is raised, and the new object starts with no subscribers.
            // The field list must be kept in step with the fields below, or a new setting would be
            // left at its default on the copy.
            var newObj = new TorLoopDefault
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

                labelVisible = this.labelVisible,
                labelDock = this.labelDock,
                labelFontSize = this.labelFontSize,
                labelFontStyle = this.labelFontStyle,
                labelFontWeight = this.labelFontWeight,
                labelFontStretch = this.labelFontStretch,
                labelFontColor = this.labelFontColor.Clone(),
                labelFontBackground = this.labelFontBackground.Clone(),
                labelFontFamily = new FontFamily(this.labelFontFamily.Source),
                labelFontAlign = this.labelFontAlign,
                labelRotation = this.labelRotation,
                labelOffsetX = this.labelOffsetX,
                labelOffsetY = this.labelOffsetY,

                functionVisible = this.functionVisible,
                functionDock = this.functionDock,
                functionFontSize = this.functionFontSize,
                functionFontStyle = this.functionFontStyle,
                functionFontWeight = this.functionFontWeight,
                functionFontStretch = this.functionFontStretch,
                functionFontColor = this.functionFontColor.Clone(),
                functionFontBackground = this.functionFontBackground.Clone(),
                functionFontFamily = new FontFamily(this.functionFontFamily.Source),
                functionFontAlign = this.functionFontAlign,
                functionRotation = this.functionRotation,
                functionOffsetX = this.functionOffsetX,
                functionOffsetY = this.functionOffsetY,

                installationVisible = this.installationVisible,
                installationDock = this.installationDock,
                installationFontSize = this.installationFontSize,
                installationFontStyle = this.installationFontStyle,
                installationFontWeight = this.installationFontWeight,
                installationFontStretch = this.installationFontStretch,
                installationFontColor = this.installationFontColor.Clone(),
                installationFontBackground = this.installationFontBackground.Clone(),
                installationFontFamily = new FontFamily(this.installationFontFamily.Source),
                installationFontAlign = this.installationFontAlign,
                installationRotation = this.installationRotation,
                installationOffsetX = this.installationOffsetX,
                installationOffsetY = this.installationOffsetY,

                technicalVisible = this.technicalVisible,
                technicalDock = this.technicalDock,
                technicalFontSize = this.technicalFontSize,
                technicalFontStyle = this.technicalFontStyle,
                technicalFontWeight = this.technicalFontWeight,
                technicalFontStretch = this.technicalFontStretch,
                technicalFontColor = this.technicalFontColor.Clone(),
                technicalFontBackground = this.technicalFontBackground.Clone(),
                technicalFontFamily = new FontFamily(this.technicalFontFamily.Source),
                technicalFontAlign = this.technicalFontAlign,
                technicalRotation = this.technicalRotation,
                technicalOffsetX = this.technicalOffsetX,
                technicalOffsetY = this.technicalOffsetY,

                engravedVisible = this.engravedVisible,
                engravedDock = this.engravedDock,
                engravedFontSize = this.engravedFontSize,
                engravedFontStyle = this.engravedFontStyle,
                engravedFontWeight = this.engravedFontWeight,
                engravedFontStretch = this.engravedFontStretch,
                engravedFontColor = this.engravedFontColor.Clone(),
                engravedFontBackground = this.engravedFontBackground.Clone(),
                engravedFontFamily = new FontFamily(this.engravedFontFamily.Source),
                engravedFontAlign = this.engravedFontAlign,
                engravedRotation = this.engravedRotation,
                engravedOffsetX = this.engravedOffsetX,
                engravedOffsetY = this.engravedOffsetY,

                productVisible = this.productVisible,
                productDock = this.productDock,
                productFontSize = this.productFontSize,
                productFontStyle = this.productFontStyle,
                productFontWeight = this.productFontWeight,
                productFontStretch = this.productFontStretch,
                productFontColor = this.productFontColor.Clone(),
                productFontBackground = this.productFontBackground.Clone(),
                productFontFamily = new FontFamily(this.productFontFamily.Source),
                productFontAlign = this.productFontAlign,
                productRotation = this.productRotation,
                productOffsetX = this.productOffsetX,
                productOffsetY = this.productOffsetY,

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
            return newObj;
        }

        #region Basic
        // Default name for a new object; the SqlItem10 constructor overwrites it with X00, even
        // when X00 is null.
        private string name = "new";
        // Category places Name in the Basic group of the property grid. Every other property is
        // grouped by its text group, matching the region names.
        [Category("Basic")]
        public string Name
        {
            get { return name; }
            // The setter raises PropertyChanged on each assignment, even when the value has not
            // changed. The same holds for every setter below.
            set { name = value; OnPropertyChanged(nameof(Name)); }
        }
        #endregion

        #region Key
        // Each text group starts hidden. The constructor turns a group on only when vis is "1",
        // and GetSql writes the flag back as "1" or an empty string.
        private bool keyVisible = false;
        [Category("Key")]
        public bool KeyVisible
        {
            get { return keyVisible; }
            set { keyVisible = value; OnPropertyChanged(nameof(KeyVisible)); }
        }

        // No initializer, so a new object starts at the default value of TextOrientation. That
        // value is what TextDockSerialize receives for a key dock that was never set or loaded.
        private TextOrientation keyDock;
        [Category("Key")]
        public TextOrientation KeyDock
        {
            get { return keyDock; }
            set { keyDock = value; OnPropertyChanged(nameof(KeyDock)); }
        }

        // New objects use 12, but a loaded key element without siz yields 0. The value is written
        // back with the invariant culture.
        private double keyFontSize = 12;
        [Category("Key")]
        public double KeyFontSize
        {
            get { return keyFontSize; }
            set { keyFontSize = value; OnPropertyChanged(nameof(KeyFontSize)); }
        }

        // FontStyle, FontWeight and FontStretch all start at Normal. Each is stored as text
        // through its own FontSerializer pair.
        private FontStyle keyFontStyle = FontStyles.Normal;
        [Category("Key")]
        public FontStyle KeyFontStyle
        {
            get { return keyFontStyle; }
            set { keyFontStyle = value; OnPropertyChanged(nameof(KeyFontStyle)); }
        }

        // Weight is written as wgt by WeightSerialize and read by WeightDeserialize; both ends
        // must use the same text forms for a round trip.
        private FontWeight keyFontWeight = FontWeights.Normal;
        [Category("Key")]
        public FontWeight KeyFontWeight
        {
            get { return keyFontWeight; }
            set { keyFontWeight = value; OnPropertyChanged(nameof(KeyFontWeight)); }
        }

        // Stretch is stored under the attribute str, which is distinct from the style attribute
        // sty.
        private FontStretch keyFontStretch = FontStretches.Normal;
        [Category("Key")]
        public FontStretch KeyFontStretch
        {
            get { return keyFontStretch; }
            set { keyFontStretch = value; OnPropertyChanged(nameof(KeyFontStretch)); }
        }

        // Brushes.Black is a shared, frozen WPF brush, so it cannot be changed in place. Copy
        // clones whatever brush this field holds, giving the copy its own instance.
        private Brush keyFontColor = Brushes.Black;
        [Category("Key")]
        public Brush KeyFontColor
        {
            get { return keyFontColor; }
            set { keyFontColor = value; OnPropertyChanged(nameof(KeyFontColor)); }
        }

        // Transparent background by default; it is stored as bkg through the same BrushSerializer
        // as the text color.
        private Brush keyFontBackground = Brushes.Transparent;
        [Category("Key")]
        public Brush KeyFontBackground
        {
            get { return keyFontBackground; }
            set { keyFontBackground = value; OnPropertyChanged(nameof(KeyFontBackground)); }
        }

        // Each new object builds its own FontFamily named Segoe UI. GetSql stores only its Source
        // string, and both the constructor and Copy rebuild the family from that string.
        private FontFamily keyFontFamily = new FontFamily("Segoe UI");
        [Category("Key")]
        public FontFamily KeyFontFamily
        {
            get { return keyFontFamily; }
            set { keyFontFamily = value; OnPropertyChanged(nameof(KeyFontFamily)); }
        }

        // Left alignment by default; it is stored as aln through TextAlignmentSerialize.
        private TextAlignment keyFontAlign = TextAlignment.Left;
        [Category("Key")]
        public TextAlignment KeyFontAlign
        {
            get { return keyFontAlign; }
            set { keyFontAlign = value; OnPropertyChanged(nameof(KeyFontAlign)); }
        }

        // Rotation and the two offsets default to 0, the same value the constructor uses when rot,
        // ofx or ofy is missing. For these three settings, a new object and a group loaded without
        // the attribute therefore agree, unlike the font size.
        private double keyRotation = 0;
        [Category("Key")]
        public double KeyRotation
        {
            get { return keyRotation; }
            set { keyRotation = value; OnPropertyChanged(nameof(KeyRotation)); }
        }

        // The horizontal offset is stored as ofx with the invariant culture, so -2.5 is written as
        // "-2.5".
        private double keyOffsetX = 0;
        [Category("Key")]
        public double KeyOffsetX
        {
            get { return keyOffsetX; }
            set { keyOffsetX = value; OnPropertyChanged(nameof(KeyOffsetX)); }
        }

        // The vertical offset is stored as ofy and read back with the same culture.
        private double keyOffsetY = 0;
        [Category("Key")]
        public double KeyOffsetY
        {
            get { return keyOffsetY; }
            set { keyOffsetY = value; OnPropertyChanged(nameof(KeyOffsetY)); }
        }
        #endregion

        #region Label
        // The label group mirrors the key group field for field and is stored under the lbl tag.
        private bool labelVisible = false;
        [Category("Label")]
        public bool LabelVisible
        {
            get { return labelVisible; }
            set { labelVisible = value; OnPropertyChanged(nameof(LabelVisible)); }
        }

        // Like the key dock, the label dock has no initializer and starts at the default
        // TextOrientation value.
        private TextOrientation labelDock;
        [Category("Label")]
        public TextOrientation LabelDock
        {
            get { return labelDock; }
            set { labelDock = value; OnPropertyChanged(nameof(LabelDock)); }
        }

        // Default 12 here, but 0 when an lbl element lacks siz.
        private double labelFontSize = 12;
        [Category("Label")]
        public double LabelFontSize
        {
            get { return labelFontSize; }
            set { labelFontSize = value; OnPropertyChanged(nameof(LabelFontSize)); }
        }

        private FontStyle labelFontStyle = FontStyles.Normal;
        [Category("Label")]
        public FontStyle LabelFontStyle
        {
            get { return labelFontStyle; }
            set { labelFontStyle = value; OnPropertyChanged(nameof(LabelFontStyle)); }
        }

        private FontWeight labelFontWeight = FontWeights.Normal;
        [Category("Label")]
        public FontWeight LabelFontWeight
        {
            get { return labelFontWeight; }
            set { labelFontWeight = value; OnPropertyChanged(nameof(LabelFontWeight)); }
        }

        private FontStretch labelFontStretch = FontStretches.Normal;
        [Category("Label")]
        public FontStretch LabelFontStretch
        {
            get { return labelFontStretch; }
            set { labelFontStretch = value; OnPropertyChanged(nameof(LabelFontStretch)); }
        }

        // Black by default; Copy clones this brush rather than sharing it.
        private Brush labelFontColor = Brushes.Black;
        [Category("Label")]
        public Brush LabelFontColor
        {
            get { return labelFontColor; }
            set { labelFontColor = value; OnPropertyChanged(nameof(LabelFontColor)); }
        }

        private Brush labelFontBackground = Brushes.Transparent;
        [Category("Label")]
        public Brush LabelFontBackground
        {
            get { return labelFontBackground; }
            set { labelFontBackground = value; OnPropertyChanged(nameof(LabelFontBackground)); }
        }

        // Copy rebuilds this family from its Source, so a copy never holds the same FontFamily
        // instance as the original.
        private FontFamily labelFontFamily = new FontFamily("Segoe UI");
        [Category("Label")]
        public FontFamily LabelFontFamily
        {
            get { return labelFontFamily; }
            set { labelFontFamily = value; OnPropertyChanged(nameof(LabelFontFamily)); }
        }

        private TextAlignment labelFontAlign = TextAlignment.Left;
        [Category("Label")]
        public TextAlignment LabelFontAlign
        {
            get { return labelFontAlign; }
            set { labelFontAlign = value; OnPropertyChanged(nameof(LabelFontAlign)); }
        }

        private double labelRotation = 0;
        [Category("Label")]
        public double LabelRotation
        {
            get { return labelRotation; }
            set { labelRotation = value; OnPropertyChanged(nameof(LabelRotation)); }
        }

        private double labelOffsetX = 0;
        [Category("Label")]
        public double LabelOffsetX
        {
            get { return labelOffsetX; }
            set { labelOffsetX = value; OnPropertyChanged(nameof(LabelOffsetX)); }
        }

        private double labelOffsetY = 0;
        [Category("Label")]
        public double LabelOffsetY
        {
            get { return labelOffsetY; }
            set { labelOffsetY = value; OnPropertyChanged(nameof(LabelOffsetY)); }
        }
        #endregion

        #region Function
        // The function group is stored under the fun tag and starts hidden, like every group.
        private bool functionVisible = false;
        [Category("Function")]
        public bool FunctionVisible
        {
            get { return functionVisible; }
            set { functionVisible = value; OnPropertyChanged(nameof(FunctionVisible)); }
        }

        private TextOrientation functionDock;
        [Category("Function")]
        public TextOrientation FunctionDock
        {
            get { return functionDock; }
            set { functionDock = value; OnPropertyChanged(nameof(FunctionDock)); }
        }

        // Default 12 on a new object; a fun element without siz gives 0.
        private double functionFontSize = 12;
        [Category("Function")]
        public double FunctionFontSize
        {
            get { return functionFontSize; }
            set { functionFontSize = value; OnPropertyChanged(nameof(FunctionFontSize)); }
        }

        private FontStyle functionFontStyle = FontStyles.Normal;
        [Category("Function")]
        public FontStyle FunctionFontStyle
        {
            get { return functionFontStyle; }
            set { functionFontStyle = value; OnPropertyChanged(nameof(FunctionFontStyle)); }
        }

        private FontWeight functionFontWeight = FontWeights.Normal;
        [Category("Function")]
        public FontWeight FunctionFontWeight
        {
            get { return functionFontWeight; }
            set { functionFontWeight = value; OnPropertyChanged(nameof(FunctionFontWeight)); }
        }

        private FontStretch functionFontStretch = FontStretches.Normal;
        [Category("Function")]
        public FontStretch FunctionFontStretch
        {
            get { return functionFontStretch; }
            set { functionFontStretch = value; OnPropertyChanged(nameof(FunctionFontStretch)); }
        }

        // Black text by default; a loaded fun element replaces it with the brush decoded from clr.
        private Brush functionFontColor = Brushes.Black;
        [Category("Function")]
        public Brush FunctionFontColor
        {
            get { return functionFontColor; }
            set { functionFontColor = value; OnPropertyChanged(nameof(FunctionFontColor)); }
        }

        private Brush functionFontBackground = Brushes.Transparent;
        [Category("Function")]
        public Brush FunctionFontBackground
        {
            get { return functionFontBackground; }
            set { functionFontBackground = value; OnPropertyChanged(nameof(FunctionFontBackground)); }
        }

        // The family name written as fam is this object's Source.
        private FontFamily functionFontFamily = new FontFamily("Segoe UI");
        [Category("Function")]
        public FontFamily FunctionFontFamily
        {
            get { return functionFontFamily; }
            set { functionFontFamily = value; OnPropertyChanged(nameof(FunctionFontFamily)); }
        }

        private TextAlignment functionFontAlign = TextAlignment.Left;
        [Category("Function")]
        public TextAlignment FunctionFontAlign
        {
            get { return functionFontAlign; }
            set { functionFontAlign = value; OnPropertyChanged(nameof(FunctionFontAlign)); }
        }

        private double functionRotation = 0;
        [Category("Function")]
        public double FunctionRotation
        {
            get { return functionRotation; }
            set { functionRotation = value; OnPropertyChanged(nameof(FunctionRotation)); }
        }

        private double functionOffsetX = 0;
        [Category("Function")]
        public double FunctionOffsetX
        {
            get { return functionOffsetX; }
            set { functionOffsetX = value; OnPropertyChanged(nameof(FunctionOffsetX)); }
        }

        private double functionOffsetY = 0;
        [Category("Function")]
        public double FunctionOffsetY
        {
            get { return functionOffsetY; }
            set { functionOffsetY = value; OnPropertyChanged(nameof(FunctionOffsetY)); }
        }
        #endregion

        #region Installation
        // The installation group is stored under the ins tag.
        private bool installationVisible = false;
        [Category("Installation")]
        public bool InstallationVisible
        {
            get { return installationVisible; }
            set { installationVisible = value; OnPropertyChanged(nameof(InstallationVisible)); }
        }

        private TextOrientation installationDock;
        [Category("Installation")]
        public TextOrientation InstallationDock
        {
            get { return installationDock; }
            set { installationDock = value; OnPropertyChanged(nameof(InstallationDock)); }
        }

        // Default 12 on a new object; an ins element without siz gives 0.
        private double installationFontSize = 12;
        [Category("Installation")]
        public double InstallationFontSize
        {
            get { return installationFontSize; }
            set { installationFontSize = value; OnPropertyChanged(nameof(InstallationFontSize)); }
        }

        private FontStyle installationFontStyle = FontStyles.Normal;
        [Category("Installation")]
        public FontStyle InstallationFontStyle
        {
            get { return installationFontStyle; }
            set { installationFontStyle = value; OnPropertyChanged(nameof(InstallationFontStyle)); }
        }

        private FontWeight installationFontWeight = FontWeights.Normal;
        [Category("Installation")]
        public FontWeight InstallationFontWeight
        {
            get { return installationFontWeight; }
            set { installationFontWeight = value; OnPropertyChanged(nameof(InstallationFontWeight)); }
        }

        private FontStretch installationFontStretch = FontStretches.Normal;
        [Category("Installation")]
        public FontStretch InstallationFontStretch
        {
            get { return installationFontStretch; }
            set { installationFontStretch = value; OnPropertyChanged(nameof(InstallationFontStretch)); }
        }

        // Copy clones this brush, so color edits on a copy leave the original untouched.
        private Brush installationFontColor = Brushes.Black;
        [Category("Installation")]
        public Brush InstallationFontColor
        {
            get { return installationFontColor; }
            set { installationFontColor = value; OnPropertyChanged(nameof(InstallationFontColor)); }
        }

        private Brush installationFontBackground = Brushes.Transparent;
        [Category("Installation")]
        public Brush InstallationFontBackground
        {
            get { return installationFontBackground; }
            set { installationFontBackground = value; OnPropertyChanged(nameof(InstallationFontBackground)); }
        }

        private FontFamily installationFontFamily = new FontFamily("Segoe UI");
        [Category("Installation")]
        public FontFamily InstallationFontFamily
        {
            get { return installationFontFamily; }
            set { installationFontFamily = value; OnPropertyChanged(nameof(InstallationFontFamily)); }
        }

        private TextAlignment installationFontAlign = TextAlignment.Left;
        [Category("Installation")]
        public TextAlignment InstallationFontAlign
        {
            get { return installationFontAlign; }
            set { installationFontAlign = value; OnPropertyChanged(nameof(InstallationFontAlign)); }
        }

        private double installationRotation = 0;
        [Category("Installation")]
        public double InstallationRotation
        {
            get { return installationRotation; }
            set { installationRotation = value; OnPropertyChanged(nameof(InstallationRotation)); }
        }

        // Stored as ofx inside the ins element.
        private double installationOffsetX = 0;
        [Category("Installation")]
        public double InstallationOffsetX
        {
            get { return installationOffsetX; }
            set { installationOffsetX = value; OnPropertyChanged(nameof(InstallationOffsetX)); }
        }

        private double installationOffsetY = 0;
        [Category("Installation")]
        public double InstallationOffsetY
        {
            get { return installationOffsetY; }
            set { installationOffsetY = value; OnPropertyChanged(nameof(InstallationOffsetY)); }
        }
        #endregion

        #region Technical
        // The technical group is stored under the tec tag.
        private bool technicalVisible = false;
        [Category("Technical")]
        public bool TechnicalVisible
        {
            get { return technicalVisible; }
            set { technicalVisible = value; OnPropertyChanged(nameof(TechnicalVisible)); }
        }

        private TextOrientation technicalDock;
        [Category("Technical")]
        public TextOrientation TechnicalDock
        {
            get { return technicalDock; }
            set { technicalDock = value; OnPropertyChanged(nameof(TechnicalDock)); }
        }

        // Default 12 on a new object; a tec element without siz gives 0.
        private double technicalFontSize = 12;
        [Category("Technical")]
        public double TechnicalFontSize
        {
            get { return technicalFontSize; }
            set { technicalFontSize = value; OnPropertyChanged(nameof(TechnicalFontSize)); }
        }

        private FontStyle technicalFontStyle = FontStyles.Normal;
        [Category("Technical")]
        public FontStyle TechnicalFontStyle
        {
            get { return technicalFontStyle; }
            set { technicalFontStyle = value; OnPropertyChanged(nameof(TechnicalFontStyle)); }
        }

        private FontWeight technicalFontWeight = FontWeights.Normal;
        [Category("Technical")]
        public FontWeight TechnicalFontWeight
        {
            get { return technicalFontWeight; }
            set { technicalFontWeight = value; OnPropertyChanged(nameof(TechnicalFontWeight)); }
        }

        private FontStretch technicalFontStretch = FontStretches.Normal;
        [Category("Technical")]
        public FontStretch TechnicalFontStretch
        {
            get { return technicalFontStretch; }
            set { technicalFontStretch = value; OnPropertyChanged(nameof(TechnicalFontStretch)); }
        }

        private Brush technicalFontColor = Brushes.Black;
        [Category("Technical")]
        public Brush TechnicalFontColor
        {
            get { return technicalFontColor; }
            set { technicalFontColor = value; OnPropertyChanged(nameof(TechnicalFontColor)); }
        }

        private Brush technicalFontBackground = Brushes.Transparent;
        [Category("Technical")]
        public Brush TechnicalFontBackground
        {
            get { return technicalFontBackground; }
            set { technicalFontBackground = value; OnPropertyChanged(nameof(TechnicalFontBackground)); }
        }

        // Stored only by name, so an unknown family name is kept as text and round-trips
        // unchanged.
        private FontFamily technicalFontFamily = new FontFamily("Segoe UI");
        [Category("Technical")]
        public FontFamily TechnicalFontFamily
        {
            get { return technicalFontFamily; }
            set { technicalFontFamily = value; OnPropertyChanged(nameof(TechnicalFontFamily)); }
        }

        private TextAlignment technicalFontAlign = TextAlignment.Left;
        [Category("Technical")]
        public TextAlignment TechnicalFontAlign
        {
            get { return technicalFontAlign; }
            set { technicalFontAlign = value; OnPropertyChanged(nameof(TechnicalFontAlign)); }
        }

        private double technicalRotation = 0;
        [Category("Technical")]
        public double TechnicalRotation
        {
            get { return technicalRotation; }
            set { technicalRotation = value; OnPropertyChanged(nameof(TechnicalRotation)); }
        }

        private double technicalOffsetX = 0;
        [Category("Technical")]
        public double TechnicalOffsetX
        {
            get { return technicalOffsetX; }
            set { technicalOffsetX = value; OnPropertyChanged(nameof(TechnicalOffsetX)); }
        }

        private double technicalOffsetY = 0;
        [Category("Technical")]
        public double TechnicalOffsetY
        {
            get { return technicalOffsetY; }
            set { technicalOffsetY = value; OnPropertyChanged(nameof(TechnicalOffsetY)); }
        }
        #endregion

        #region Engraved
        // The engraved group is stored under the eng tag.
        private bool engravedVisible = false;
        [Category("Engraved")]
        public bool EngravedVisible
        {
            get { return engravedVisible; }
            set { engravedVisible = value; OnPropertyChanged(nameof(EngravedVisible)); }
        }

        private TextOrientation engravedDock;
        [Category("Engraved")]
        public TextOrientation EngravedDock
        {
            get { return engravedDock; }
            set { engravedDock = value; OnPropertyChanged(nameof(EngravedDock)); }
        }

        // Default 12 on a new object; an eng element without siz gives 0.
        private double engravedFontSize = 12;
        [Category("Engraved")]
        public double EngravedFontSize
        {
            get { return engravedFontSize; }
            set { engravedFontSize = value; OnPropertyChanged(nameof(EngravedFontSize)); }
        }

        private FontStyle engravedFontStyle = FontStyles.Normal;
        [Category("Engraved")]
        public FontStyle EngravedFontStyle
        {
            get { return engravedFontStyle; }
            set { engravedFontStyle = value; OnPropertyChanged(nameof(EngravedFontStyle)); }
        }

        private FontWeight engravedFontWeight = FontWeights.Normal;
        [Category("Engraved")]
        public FontWeight EngravedFontWeight
        {
            get { return engravedFontWeight; }
            set { engravedFontWeight = value; OnPropertyChanged(nameof(EngravedFontWeight)); }
        }

        private FontStretch engravedFontStretch = FontStretches.Normal;
        [Category("Engraved")]
        public FontStretch EngravedFontStretch
        {
            get { return engravedFontStretch; }
            set { engravedFontStretch = value; OnPropertyChanged(nameof(EngravedFontStretch)); }
        }

        private Brush engravedFontColor = Brushes.Black;
        [Category("Engraved")]
        public Brush EngravedFontColor
        {
            get { return engravedFontColor; }
            set { engravedFontColor = value; OnPropertyChanged(nameof(EngravedFontColor)); }
        }

        private Brush engravedFontBackground = Brushes.Transparent;
        [Category("Engraved")]
        public Brush EngravedFontBackground
        {
            get { return engravedFontBackground; }
            set { engravedFontBackground = value; OnPropertyChanged(nameof(EngravedFontBackground)); }
        }

        private FontFamily engravedFontFamily = new FontFamily("Segoe UI");
        [Category("Engraved")]
        public FontFamily EngravedFontFamily
        {
            get { return engravedFontFamily; }
            set { engravedFontFamily = value; OnPropertyChanged(nameof(EngravedFontFamily)); }
        }

        private TextAlignment engravedFontAlign = TextAlignment.Left;
        [Category("Engraved")]
        public TextAlignment EngravedFontAlign
        {
            get { return engravedFontAlign; }
            set { engravedFontAlign = value; OnPropertyChanged(nameof(EngravedFontAlign)); }
        }

        // The engraved rotation is written as rot with the invariant culture and defaults to 0 on
        // load as on creation.
        private double engravedRotation = 0;
        [Category("Engraved")]
        public double EngravedRotation
        {
            get { return engravedRotation; }
            set { engravedRotation = value; OnPropertyChanged(nameof(EngravedRotation)); }
        }

        private double engravedOffsetX = 0;
        [Category("Engraved")]
        public double EngravedOffsetX
        {
            get { return engravedOffsetX; }
            set { engravedOffsetX = value; OnPropertyChanged(nameof(EngravedOffsetX)); }
        }

        private double engravedOffsetY = 0;
        [Category("Engraved")]
        public double EngravedOffsetY
        {
            get { return engravedOffsetY; }
            set { engravedOffsetY = value; OnPropertyChanged(nameof(EngravedOffsetY)); }
        }
        #endregion

        #region Product
        // The product group is stored under the pro tag.
        private bool productVisible = false;
        [Category("Product")]
        public bool ProductVisible
        {
            get { return productVisible; }
            set { productVisible = value; OnPropertyChanged(nameof(ProductVisible)); }
        }

        private TextOrientation productDock;
        [Category("Product")]
        public TextOrientation ProductDock
        {
            get { return productDock; }
            set { productDock = value; OnPropertyChanged(nameof(ProductDock)); }
        }

        // Default 12 on a new object; a pro element without siz gives 0.
        private double productFontSize = 12;
        [Category("Product")]
        public double ProductFontSize
        {
            get { return productFontSize; }
            set { productFontSize = value; OnPropertyChanged(nameof(ProductFontSize)); }
        }

        private FontStyle productFontStyle = FontStyles.Normal;
        [Category("Product")]
        public FontStyle ProductFontStyle
        {
            get { return productFontStyle; }
            set { productFontStyle = value; OnPropertyChanged(nameof(ProductFontStyle)); }
        }

        private FontWeight productFontWeight = FontWeights.Normal;
        [Category("Product")]
        public FontWeight ProductFontWeight
        {
            get { return productFontWeight; }
            set { productFontWeight = value; OnPropertyChanged(nameof(ProductFontWeight)); }
        }

        private FontStretch productFontStretch = FontStretches.Normal;
        [Category("Product")]
        public FontStretch ProductFontStretch
        {
            get { return productFontStretch; }
            set { productFontStretch = value; OnPropertyChanged(nameof(ProductFontStretch)); }
        }

        // This is the only text-color default in the class that is not black: product text starts
        // red. A loaded pro element replaces it with the brush decoded from clr, even when clr is
        // missing.
        private Brush productFontColor = Brushes.Red;
        [Category("Product")]
        public Brush ProductFontColor
        {
            get { return productFontColor; }
            set { productFontColor = value; OnPropertyChanged(nameof(ProductFontColor)); }
        }

        private Brush productFontBackground = Brushes.Transparent;
        [Category("Product")]
        public Brush ProductFontBackground
        {
            get { return productFontBackground; }
            set { productFontBackground = value; OnPropertyChanged(nameof(ProductFontBackground)); }
        }

        private FontFamily productFontFamily = new FontFamily("Segoe UI");
        [Category("Product")]
        public FontFamily ProductFontFamily
        {
            get { return productFontFamily; }
            set { productFontFamily = value; OnPropertyChanged(nameof(ProductFontFamily)); }
        }

        private TextAlignment productFontAlign = TextAlignment.Left;
        [Category("Product")]
        public TextAlignment ProductFontAlign
        {
            get { return productFontAlign; }
            set { productFontAlign = value; OnPropertyChanged(nameof(ProductFontAlign)); }
        }

        private double productRotation = 0;
        [Category("Product")]
        public double ProductRotation
        {
            get { return productRotation; }
            set { productRotation = value; OnPropertyChanged(nameof(ProductRotation)); }
        }

        private double productOffsetX = 0;
        [Category("Product")]
        public double ProductOffsetX
        {
            get { return productOffsetX; }
            set { productOffsetX = value; OnPropertyChanged(nameof(ProductOffsetX)); }
        }

        private double productOffsetY = 0;
        [Category("Product")]
        public double ProductOffsetY
        {
            get { return productOffsetY; }
            set { productOffsetY = value; OnPropertyChanged(nameof(ProductOffsetY)); }
        }
        #endregion

        #region Reference
        // The reference group is stored under the ref tag and is the last child written by GetSql.
        private bool referenceVisible = false;
        [Category("Reference")]
        public bool ReferenceVisible
        {
            get { return referenceVisible; }
            set { referenceVisible = value; OnPropertyChanged(nameof(ReferenceVisible)); }
        }

        private TextOrientation referenceDock;
        [Category("Reference")]
        public TextOrientation ReferenceDock
        {
            get { return referenceDock; }
            set { referenceDock = value; OnPropertyChanged(nameof(ReferenceDock)); }
        }

        // Default 12 on a new object; a ref element without siz gives 0.
        private double referenceFontSize = 12;
        [Category("Reference")]
        public double ReferenceFontSize
        {
            get { return referenceFontSize; }
            set { referenceFontSize = value; OnPropertyChanged(nameof(ReferenceFontSize)); }
        }

        private FontStyle referenceFontStyle = FontStyles.Normal;
        [Category("Reference")]
        public FontStyle ReferenceFontStyle
        {
            get { return referenceFontStyle; }
            set { referenceFontStyle = value; OnPropertyChanged(nameof(ReferenceFontStyle)); }
        }

        private FontWeight referenceFontWeight = FontWeights.Normal;
        [Category("Reference")]
        public FontWeight ReferenceFontWeight
        {
            get { return referenceFontWeight; }
            set { referenceFontWeight = value; OnPropertyChanged(nameof(ReferenceFontWeight)); }
        }

        private FontStretch referenceFontStretch = FontStretches.Normal;
        [Category("Reference")]
        public FontStretch ReferenceFontStretch
        {
            get { return referenceFontStretch; }
            set { referenceFontStretch = value; OnPropertyChanged(nameof(ReferenceFontStretch)); }
        }

        // Black by default, like every text color except the product group.
        private Brush referenceFontColor = Brushes.Black;
        [Category("Reference")]
        public Brush ReferenceFontColor
        {
            get { return referenceFontColor; }
            set { referenceFontColor = value; OnPropertyChanged(nameof(ReferenceFontColor)); }
        }

        private Brush referenceFontBackground = Brushes.Transparent;
        [Category("Reference")]
        public Brush ReferenceFontBackground
        {
            get { return referenceFontBackground; }
            set { referenceFontBackground = value; OnPropertyChanged(nameof(ReferenceFontBackground)); }
        }

        private FontFamily referenceFontFamily = new FontFamily("Segoe UI");
        [Category("Reference")]
        public FontFamily ReferenceFontFamily
        {
            get { return referenceFontFamily; }
            set { referenceFontFamily = value; OnPropertyChanged(nameof(ReferenceFontFamily)); }
        }

        private TextAlignment referenceFontAlign = TextAlignment.Left;
        [Category("Reference")]
        public TextAlignment ReferenceFontAlign
        {
            get { return referenceFontAlign; }
            set { referenceFontAlign = value; OnPropertyChanged(nameof(ReferenceFontAlign)); }
        }

        private double referenceRotation = 0;
        [Category("Reference")]
        public double ReferenceRotation
        {
            get { return referenceRotation; }
            set { referenceRotation = value; OnPropertyChanged(nameof(ReferenceRotation)); }
        }

        private double referenceOffsetX = 0;
        [Category("Reference")]
        public double ReferenceOffsetX
        {
            get { return referenceOffsetX; }
            set { referenceOffsetX = value; OnPropertyChanged(nameof(ReferenceOffsetX)); }
        }

        // The last setting of the last group; GetSql writes it as the final attribute of the XML.
        private double referenceOffsetY = 0;
        [Category("Reference")]
        public double ReferenceOffsetY
        {
            get { return referenceOffsetY; }
            set { referenceOffsetY = value; OnPropertyChanged(nameof(ReferenceOffsetY)); }
        }
        #endregion

        // Raised by every property setter. The constructors and Copy assign fields directly, so
        // they raise nothing.
        public event PropertyChangedEventHandler? PropertyChanged;
        // The parameter name hides the field name inside this method, so the event reports the
        // property name passed in and the stored name is not touched.
        protected void OnPropertyChanged(string name)
        {
            // With no subscribers, the null-conditional call does nothing. Otherwise listeners
            // receive this object as the sender.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

    }
}
