/*
 * Holds display settings for seven text kinds: key, label, function, installation, technical,
 * engraved and reference. Each kind has thirteen values: visibility, dock side, font size, style,
 * weight, stretch, colour, background, family, alignment, rotation and an X and Y offset. An
 * instance starts either from fixed defaults or from a SqlItem99 row, and GetSql writes the same
 * columns back, so loading and saving form a round trip. The public properties wrap private
 * storage and raise PropertyChanged on every assignment, grouped by Category for a property grid.
 * Copy builds a separate instance whose brushes and font families are new objects, so editing a
 * copy's styling leaves the source untouched.
 */
using System.Windows;
using System.Windows.Media;
using BELDANOR.Propertygrid;
using System.ComponentModel;
using System.Globalization;
using BELDANOR.Helper;
using BELDANOR.Enums;
using BELDANOR.Sql;

namespace BELDANOR.References
{
    /// <summary>
    /// These class-level attributes pair each kind's colour and background property names with
    /// CustomColorPickerPalette, and each family property name with CustomFontFamilyEditor. All
    /// twenty-one pairings are given as plain strings rather than nameof, and each string repeats a
    /// public property name exactly. If a property is renamed, its string here must be renamed too,
    /// or the pairing no longer names an existing property.
    /// </summary>
    [Editor("KeyFontColor", typeof(CustomColorPickerPalette)), Editor("KeyFontBackground", typeof(CustomColorPickerPalette)), Editor("KeyFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("LabelFontColor", typeof(CustomColorPickerPalette)), Editor("LabelFontBackground", typeof(CustomColorPickerPalette)), Editor("LabelFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("FunctionFontColor", typeof(CustomColorPickerPalette)), Editor("FunctionFontBackground", typeof(CustomColorPickerPalette)), Editor("FunctionFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("InstallationFontColor", typeof(CustomColorPickerPalette)), Editor("InstallationFontBackground", typeof(CustomColorPickerPalette)), Editor("InstallationFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("TechnicalFontColor", typeof(CustomColorPickerPalette)), Editor("TechnicalFontBackground", typeof(CustomColorPickerPalette)), Editor("TechnicalFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("EngravedFontColor", typeof(CustomColorPickerPalette)), Editor("EngravedFontBackground", typeof(CustomColorPickerPalette)), Editor("EngravedFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("ReferenceFontColor", typeof(CustomColorPickerPalette)), Editor("ReferenceFontBackground", typeof(CustomColorPickerPalette)), Editor("ReferenceFontFamily", typeof(CustomFontFamilyEditor))]
    public class TorMotor : ITextOrientations, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds the default state used for a new item and as the starting point for Copy. All
        /// seven kinds get the same values: hidden, docked Top, size 12, normal style, weight and
        /// stretch, black text on a transparent background, Segoe UI, left-aligned, no rotation and
        /// zero offsets. Because every kind starts hidden, a fresh instance shows no text until one
        /// of the Visible flags is switched on.
        /// </summary>
        public TorMotor()
        {
            // The default name is stored in column X00 by GetSql and shown under the Basic
            // category.
            name = "Loop - Motor";

            // Constructors assign the private storage directly rather than the public properties,
            // so no PropertyChanged events fire during construction; no handler could be attached
            // yet anyway.
            this.keyVisible = false;
            this.keyDock = TextOrientation.Top;
            this.keyFontSize = 12;
            this.keyFontStyle = FontStyles.Normal;
            this.keyFontWeight = FontWeights.Normal;
            this.keyFontStretch = FontStretches.Normal;
            // Brushes.Black and Brushes.Transparent are shared, frozen WPF brushes, so every
            // default instance refers to the same objects; Copy clones them so a copy gets its own
            // modifiable brush.
            this.keyFontColor = Brushes.Black;
            this.keyFontBackground = Brushes.Transparent;
            // Each kind gets its own FontFamily object built from the family name, so replacing
            // one kind's family cannot affect another's.
            this.keyFontFamily = new FontFamily("Segoe UI");
            this.keyFontAlign = TextAlignment.Left;
            // Rotation and both offsets start at zero, so a default text sits exactly at its dock
            // position with no turn or shift.
            this.keyRotation = 0;
            this.keyOffsetX = 0;
            this.keyOffsetY = 0;

            // The label defaults mirror the key defaults value for value; only edits or a loaded
            // row make the kinds differ.
            this.labelVisible = false;
            this.labelDock = TextOrientation.Top;
            this.labelFontSize = 12;
            this.labelFontStyle = FontStyles.Normal;
            this.labelFontWeight = FontWeights.Normal;
            this.labelFontStretch = FontStretches.Normal;
            this.labelFontColor = Brushes.Black;
            this.labelFontBackground = Brushes.Transparent;
            this.labelFontFamily = new FontFamily("Segoe UI");
            this.labelFontAlign = TextAlignment.Left;
            this.labelRotation = 0;
            this.labelOffsetX = 0;
            this.labelOffsetY = 0;

            // Function text starts with the same defaults as key and label.
            this.functionVisible = false;
            this.functionDock = TextOrientation.Top;
            this.functionFontSize = 12;
            this.functionFontStyle = FontStyles.Normal;
            this.functionFontWeight = FontWeights.Normal;
            this.functionFontStretch = FontStretches.Normal;
            this.functionFontColor = Brushes.Black;
            this.functionFontBackground = Brushes.Transparent;
            this.functionFontFamily = new FontFamily("Segoe UI");
            this.functionFontAlign = TextAlignment.Left;
            this.functionRotation = 0;
            this.functionOffsetX = 0;
            this.functionOffsetY = 0;

            // Installation text starts with the same defaults.
            this.installationVisible = false;
            this.installationDock = TextOrientation.Top;
            this.installationFontSize = 12;
            this.installationFontStyle = FontStyles.Normal;
            this.installationFontWeight = FontWeights.Normal;
            this.installationFontStretch = FontStretches.Normal;
            this.installationFontColor = Brushes.Black;
            this.installationFontBackground = Brushes.Transparent;
            this.installationFontFamily = new FontFamily("Segoe UI");
            this.installationFontAlign = TextAlignment.Left;
            this.installationRotation = 0;
            this.installationOffsetX = 0;
            this.installationOffsetY = 0;

            // Technical text starts with the same defaults.
            this.technicalVisible = false;
            this.technicalDock = TextOrientation.Top;
            this.technicalFontSize = 12;
            this.technicalFontStyle = FontStyles.Normal;
            this.technicalFontWeight = FontWeights.Normal;
            this.technicalFontStretch = FontStretches.Normal;
            this.technicalFontColor = Brushes.Black;
            this.technicalFontBackground = Brushes.Transparent;
            this.technicalFontFamily = new FontFamily("Segoe UI");
            this.technicalFontAlign = TextAlignment.Left;
            this.technicalRotation = 0;
            this.technicalOffsetX = 0;
            this.technicalOffsetY = 0;

            // Engraved text starts with the same defaults.
            this.engravedVisible = false;
            this.engravedDock = TextOrientation.Top;
            this.engravedFontSize = 12;
            this.engravedFontStyle = FontStyles.Normal;
            this.engravedFontWeight = FontWeights.Normal;
            this.engravedFontStretch = FontStretches.Normal;
            this.engravedFontColor = Brushes.Black;
            this.engravedFontBackground = Brushes.Transparent;
            this.engravedFontFamily = new FontFamily("Segoe UI");
            this.engravedFontAlign = TextAlignment.Left;
            this.engravedRotation = 0;
            this.engravedOffsetX = 0;
            this.engravedOffsetY = 0;

            // Reference text starts with the same defaults, completing all seven kinds.
            this.referenceVisible = false;
            this.referenceDock = TextOrientation.Top;
            this.referenceFontSize = 12;
            this.referenceFontStyle = FontStyles.Normal;
            this.referenceFontWeight = FontWeights.Normal;
            this.referenceFontStretch = FontStretches.Normal;
            this.referenceFontColor = Brushes.Black;
            this.referenceFontBackground = Brushes.Transparent;
            this.referenceFontFamily = new FontFamily("Segoe UI");
            this.referenceFontAlign = TextAlignment.Left;
            this.referenceRotation = 0;
            this.referenceOffsetX = 0;
            this.referenceOffsetY = 0;
        }

        /// <summary>
        /// Restores an instance from a stored row. X00 is the name, X01 is skipped, and each kind
        /// then takes thirteen consecutive columns starting at X02 plus 13 times its position: key
        /// 0, label 1, function 2, installation 3, technical 4, engraved 5, reference 6. For
        /// example, reference is position 6, so it starts at 2 + 78 = X80 and ends at X92. Any
        /// parse failure throws out of the constructor, and no instance is produced.
        /// </summary>
        public TorMotor(SqlItem99 sqlItem)
        {
            // The name is copied as-is, with no trimming or empty-name check.
            this.name = sqlItem.X00;

            // Visibility is true only when the column is exactly "1". Values such as "", "true", "
            // 1" or null all give false, which matches GetSql writing "1" or "".
            this.keyVisible = sqlItem.X02 == "1" ? true : false;
            // The dock side is decoded by FontSerializer.TextDockDeserialize, the counterpart of
            // the TextDockSerialize call used in GetSql.
            this.keyDock = FontSerializer.TextDockDeserialize(sqlItem.X03); ;
            // Numbers are read with the invariant culture, matching how GetSql writes them, so
            // "12.5" becomes 12.5 on any machine locale. A comma is a group separator in that
            // culture, so "12,5" parses as 125. A null column throws ArgumentNullException, and an
            // empty column throws FormatException.
            this.keyFontSize = double.Parse(sqlItem.X04, CultureInfo.InvariantCulture);
            this.keyFontStyle = FontSerializer.StyleDeserialize(sqlItem.X05);
            this.keyFontWeight = FontSerializer.WeightDeserialize(sqlItem.X06);
            this.keyFontStretch = FontSerializer.StretchDeserialize(sqlItem.X07);
            // Foreground and background brushes are rebuilt by BrushSerializer.Deserialize from
            // the text that BrushSerializer.Serialize produced in GetSql, so both sides must keep
            // the same format.
            this.keyFontColor = BrushSerializer.Deserialize(sqlItem.X08);
            this.keyFontBackground = BrushSerializer.Deserialize(sqlItem.X09);
            // The family is rebuilt from the stored name; FontFamily does not check whether that
            // font is installed when it is constructed.
            this.keyFontFamily = new FontFamily(sqlItem.X10);
            this.keyFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X11);
            // Rotation and the two offsets are read with the same invariant culture as the font
            // size, so decimal points round-trip across locales.
            this.keyRotation = double.Parse(sqlItem.X12, CultureInfo.InvariantCulture);
            this.keyOffsetX = double.Parse(sqlItem.X13, CultureInfo.InvariantCulture);
            this.keyOffsetY = double.Parse(sqlItem.X14, CultureInfo.InvariantCulture);

            // Label occupies X15 to X27, in the same thirteen-column order as key. Reordering
            // these lines without reordering GetSql would swap values on every save and reload.
            this.labelVisible = sqlItem.X15 == "1" ? true : false;
            this.labelDock = FontSerializer.TextDockDeserialize(sqlItem.X16);
            this.labelFontSize = double.Parse(sqlItem.X17, CultureInfo.InvariantCulture);
            this.labelFontStyle = FontSerializer.StyleDeserialize(sqlItem.X18);
            this.labelFontWeight = FontSerializer.WeightDeserialize(sqlItem.X19);
            this.labelFontStretch = FontSerializer.StretchDeserialize(sqlItem.X20);
            this.labelFontColor = BrushSerializer.Deserialize(sqlItem.X21);
            this.labelFontBackground = BrushSerializer.Deserialize(sqlItem.X22);
            this.labelFontFamily = new FontFamily(sqlItem.X23);
            this.labelFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X24);
            this.labelRotation = double.Parse(sqlItem.X25, CultureInfo.InvariantCulture);
            this.labelOffsetX = double.Parse(sqlItem.X26, CultureInfo.InvariantCulture);
            this.labelOffsetY = double.Parse(sqlItem.X27, CultureInfo.InvariantCulture);

            // Function occupies X28 to X40.
            this.functionVisible = sqlItem.X28 == "1" ? true : false;
            this.functionDock = FontSerializer.TextDockDeserialize(sqlItem.X29);
            this.functionFontSize = double.Parse(sqlItem.X30, CultureInfo.InvariantCulture);
            this.functionFontStyle = FontSerializer.StyleDeserialize(sqlItem.X31);
            this.functionFontWeight = FontSerializer.WeightDeserialize(sqlItem.X32);
            this.functionFontStretch = FontSerializer.StretchDeserialize(sqlItem.X33);
            // Function colours use the same BrushSerializer pair as key and label, in the same
            // relative columns: the eighth and ninth of the group.
            this.functionFontColor = BrushSerializer.Deserialize(sqlItem.X34);
            this.functionFontBackground = BrushSerializer.Deserialize(sqlItem.X35);
            this.functionFontFamily = new FontFamily(sqlItem.X36);
            this.functionFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X37);
            this.functionRotation = double.Parse(sqlItem.X38, CultureInfo.InvariantCulture);
            this.functionOffsetX = double.Parse(sqlItem.X39, CultureInfo.InvariantCulture);
            this.functionOffsetY = double.Parse(sqlItem.X40, CultureInfo.InvariantCulture);

            // Installation occupies X41 to X53.
            this.installationVisible = sqlItem.X41 == "1" ? true : false;
            this.installationDock = FontSerializer.TextDockDeserialize(sqlItem.X42);
            this.installationFontSize = double.Parse(sqlItem.X43, CultureInfo.InvariantCulture);
            this.installationFontStyle = FontSerializer.StyleDeserialize(sqlItem.X44);
            this.installationFontWeight = FontSerializer.WeightDeserialize(sqlItem.X45);
            this.installationFontStretch = FontSerializer.StretchDeserialize(sqlItem.X46);
            this.installationFontColor = BrushSerializer.Deserialize(sqlItem.X47);
            this.installationFontBackground = BrushSerializer.Deserialize(sqlItem.X48);
            // As for the other kinds, a null family column throws from the FontFamily constructor
            // before the rest of the row is read.
            this.installationFontFamily = new FontFamily(sqlItem.X49);
            this.installationFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X50);
            this.installationRotation = double.Parse(sqlItem.X51, CultureInfo.InvariantCulture);
            this.installationOffsetX = double.Parse(sqlItem.X52, CultureInfo.InvariantCulture);
            this.installationOffsetY = double.Parse(sqlItem.X53, CultureInfo.InvariantCulture);

            // Technical occupies X54 to X66.
            this.technicalVisible = sqlItem.X54 == "1" ? true : false;
            this.technicalDock = FontSerializer.TextDockDeserialize(sqlItem.X55);
            this.technicalFontSize = double.Parse(sqlItem.X56, CultureInfo.InvariantCulture);
            this.technicalFontStyle = FontSerializer.StyleDeserialize(sqlItem.X57);
            this.technicalFontWeight = FontSerializer.WeightDeserialize(sqlItem.X58);
            this.technicalFontStretch = FontSerializer.StretchDeserialize(sqlItem.X59);
            this.technicalFontColor = BrushSerializer.Deserialize(sqlItem.X60);
            this.technicalFontBackground = BrushSerializer.Deserialize(sqlItem.X61);
            this.technicalFontFamily = new FontFamily(sqlItem.X62);
            this.technicalFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X63);
            this.technicalRotation = double.Parse(sqlItem.X64, CultureInfo.InvariantCulture);
            this.technicalOffsetX = double.Parse(sqlItem.X65, CultureInfo.InvariantCulture);
            this.technicalOffsetY = double.Parse(sqlItem.X66, CultureInfo.InvariantCulture);

            // Engraved occupies X67 to X79.
            this.engravedVisible = sqlItem.X67 == "1" ? true : false;
            this.engravedDock = FontSerializer.TextDockDeserialize(sqlItem.X68);
            this.engravedFontSize = double.Parse(sqlItem.X69, CultureInfo.InvariantCulture);
            this.engravedFontStyle = FontSerializer.StyleDeserialize(sqlItem.X70);
            this.engravedFontWeight = FontSerializer.WeightDeserialize(sqlItem.X71);
            this.engravedFontStretch = FontSerializer.StretchDeserialize(sqlItem.X72);
            this.engravedFontColor = BrushSerializer.Deserialize(sqlItem.X73);
            this.engravedFontBackground = BrushSerializer.Deserialize(sqlItem.X74);
            this.engravedFontFamily = new FontFamily(sqlItem.X75);
            this.engravedFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X76);
            this.engravedRotation = double.Parse(sqlItem.X77, CultureInfo.InvariantCulture);
            this.engravedOffsetX = double.Parse(sqlItem.X78, CultureInfo.InvariantCulture);
            this.engravedOffsetY = double.Parse(sqlItem.X79, CultureInfo.InvariantCulture);

            // Reference occupies the last block, X80 to X92; no column beyond X92 is read.
            this.referenceVisible = sqlItem.X80 == "1" ? true : false;
            this.referenceDock = FontSerializer.TextDockDeserialize(sqlItem.X81);
            this.referenceFontSize = double.Parse(sqlItem.X82, CultureInfo.InvariantCulture);
            this.referenceFontStyle = FontSerializer.StyleDeserialize(sqlItem.X83);
            this.referenceFontWeight = FontSerializer.WeightDeserialize(sqlItem.X84);
            this.referenceFontStretch = FontSerializer.StretchDeserialize(sqlItem.X85);
            this.referenceFontColor = BrushSerializer.Deserialize(sqlItem.X86);
            this.referenceFontBackground = BrushSerializer.Deserialize(sqlItem.X87);
            this.referenceFontFamily = new FontFamily(sqlItem.X88);
            this.referenceFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X89);
            this.referenceRotation = double.Parse(sqlItem.X90, CultureInfo.InvariantCulture);
            this.referenceOffsetX = double.Parse(sqlItem.X91, CultureInfo.InvariantCulture);
            this.referenceOffsetY = double.Parse(sqlItem.X92, CultureInfo.InvariantCulture);
        }

        // The 10-column textorientations row of this 99-column orientation is the one UpdateDatabase2
        // migrates it to (TorLoopDefault layout).
        BELDANOR.Sql.SqlItem10 ITextOrientations.GetSql() => BELDANOR.Sql.UpdateDatabase2.UpdateTextOrientations_TorLoopDefault(GetSql());

        /// <summary>
        /// Produces the 99-column row that the SqlItem99 constructor reads back. A new row is built
        /// on each call. Callers holding the object as ITextOrientations get the converted
        /// 10-column row instead, because the explicit interface member passes this result through
        /// UpdateDatabase2. Columns after X92 are left as SqlItem99 initialises them.
        /// </summary>
        public SqlItem99 GetSql()
        {
            // X01 is always written as "4", whatever the state, and the SqlItem99 constructor
            // never reads it. Visibility becomes "1" or "". Numbers use the invariant culture, so
            // 12.5 is written as "12.5" even where the local decimal mark is a comma. Families are
            // written with ToString, and brushes go through BrushSerializer. Every brush and
            // family value must be non-null here, because each one is dereferenced or passed on
            // without a check.
            SqlItem99 sqlItem = new SqlItem99
            {
                X00 = this.name,
                X01 = "4",

                X02 = this.keyVisible ? "1" : "",
                X03 = FontSerializer.TextDockSerialize(this.keyDock),
                X04 = this.keyFontSize.ToString(CultureInfo.InvariantCulture),
                X05 = FontSerializer.StyleSerialize(this.keyFontStyle),
                X06 = FontSerializer.WeightSerialize(this.keyFontWeight),
                X07 = FontSerializer.StretchSerialize(this.keyFontStretch),
                X08 = BrushSerializer.Serialize(this.keyFontColor),
                X09 = BrushSerializer.Serialize(this.keyFontBackground),
                X10 = this.keyFontFamily.ToString(),
                X11 = FontSerializer.TextAlignmentSerialize(this.keyFontAlign),
                X12 = this.keyRotation.ToString(CultureInfo.InvariantCulture),
                X13 = this.keyOffsetX.ToString(CultureInfo.InvariantCulture),
                X14 = this.keyOffsetY.ToString(CultureInfo.InvariantCulture),

                X15 = this.labelVisible ? "1" : "",
                X16 = FontSerializer.TextDockSerialize(this.labelDock),
                X17 = this.labelFontSize.ToString(CultureInfo.InvariantCulture),
                X18 = FontSerializer.StyleSerialize(this.labelFontStyle),
                X19 = FontSerializer.WeightSerialize(this.labelFontWeight),
                X20 = FontSerializer.StretchSerialize(this.labelFontStretch),
                X21 = BrushSerializer.Serialize(this.labelFontColor),
                X22 = BrushSerializer.Serialize(this.labelFontBackground),
                X23 = this.labelFontFamily.ToString(),
                X24 = FontSerializer.TextAlignmentSerialize(this.labelFontAlign),
                X25 = this.labelRotation.ToString(CultureInfo.InvariantCulture),
                X26 = this.labelOffsetX.ToString(CultureInfo.InvariantCulture),
                X27 = this.labelOffsetY.ToString(CultureInfo.InvariantCulture),

                X28 = this.functionVisible ? "1" : "",
                X29 = FontSerializer.TextDockSerialize(this.functionDock),
                X30 = this.functionFontSize.ToString(CultureInfo.InvariantCulture),
                X31 = FontSerializer.StyleSerialize(this.functionFontStyle),
                X32 = FontSerializer.WeightSerialize(this.functionFontWeight),
                X33 = FontSerializer.StretchSerialize(this.functionFontStretch),
                X34 = BrushSerializer.Serialize(this.functionFontColor),
                X35 = BrushSerializer.Serialize(this.functionFontBackground),
                X36 = this.functionFontFamily.ToString(),
                X37 = FontSerializer.TextAlignmentSerialize(this.functionFontAlign),
                X38 = this.functionRotation.ToString(CultureInfo.InvariantCulture),
                X39 = this.functionOffsetX.ToString(CultureInfo.InvariantCulture),
                X40 = this.functionOffsetY.ToString(CultureInfo.InvariantCulture),

                X41 = this.installationVisible ? "1" : "",
                X42 = FontSerializer.TextDockSerialize(this.installationDock),
                X43 = this.installationFontSize.ToString(CultureInfo.InvariantCulture),
                X44 = FontSerializer.StyleSerialize(this.installationFontStyle),
                X45 = FontSerializer.WeightSerialize(this.installationFontWeight),
                X46 = FontSerializer.StretchSerialize(this.installationFontStretch),
                X47 = BrushSerializer.Serialize(this.installationFontColor),
                X48 = BrushSerializer.Serialize(this.installationFontBackground),
                X49 = this.installationFontFamily.ToString(),
                X50 = FontSerializer.TextAlignmentSerialize(this.installationFontAlign),
                X51 = this.installationRotation.ToString(CultureInfo.InvariantCulture),
                X52 = this.installationOffsetX.ToString(CultureInfo.InvariantCulture),
                X53 = this.installationOffsetY.ToString(CultureInfo.InvariantCulture),

                X54 = this.technicalVisible ? "1" : "",
                X55 = FontSerializer.TextDockSerialize(this.technicalDock),
                X56 = this.technicalFontSize.ToString(CultureInfo.InvariantCulture),
                X57 = FontSerializer.StyleSerialize(this.technicalFontStyle),
                X58 = FontSerializer.WeightSerialize(this.technicalFontWeight),
                X59 = FontSerializer.StretchSerialize(this.technicalFontStretch),
                X60 = BrushSerializer.Serialize(this.technicalFontColor),
                X61 = BrushSerializer.Serialize(this.technicalFontBackground),
                X62 = this.technicalFontFamily.ToString(),
                X63 = FontSerializer.TextAlignmentSerialize(this.technicalFontAlign),
                X64 = this.technicalRotation.ToString(CultureInfo.InvariantCulture),
                X65 = this.technicalOffsetX.ToString(CultureInfo.InvariantCulture),
                X66 = this.technicalOffsetY.ToString(CultureInfo.InvariantCulture),

                X67 = this.engravedVisible ? "1" : "",
                X68 = FontSerializer.TextDockSerialize(this.engravedDock),
                X69 = this.engravedFontSize.ToString(CultureInfo.InvariantCulture),
                X70 = FontSerializer.StyleSerialize(this.engravedFontStyle),
                X71 = FontSerializer.WeightSerialize(this.engravedFontWeight),
                X72 = FontSerializer.StretchSerialize(this.engravedFontStretch),
                X73 = BrushSerializer.Serialize(this.engravedFontColor),
                X74 = BrushSerializer.Serialize(this.engravedFontBackground),
                X75 = this.engravedFontFamily.ToString(),
                X76 = FontSerializer.TextAlignmentSerialize(this.engravedFontAlign),
                X77 = this.engravedRotation.ToString(CultureInfo.InvariantCulture),
                X78 = this.engravedOffsetX.ToString(CultureInfo.InvariantCulture),
                X79 = this.engravedOffsetY.ToString(CultureInfo.InvariantCulture),

                X80 = this.referenceVisible ? "1" : "",
                X81 = FontSerializer.TextDockSerialize(this.referenceDock),
                X82 = this.referenceFontSize.ToString(CultureInfo.InvariantCulture),
                X83 = FontSerializer.StyleSerialize(this.referenceFontStyle),
                X84 = FontSerializer.WeightSerialize(this.referenceFontWeight),
                X85 = FontSerializer.StretchSerialize(this.referenceFontStretch),
                X86 = BrushSerializer.Serialize(this.referenceFontColor),
                X87 = BrushSerializer.Serialize(this.referenceFontBackground),
                X88 = this.referenceFontFamily.ToString(),
                X89 = FontSerializer.TextAlignmentSerialize(this.referenceFontAlign),
                X90 = this.referenceRotation.ToString(CultureInfo.InvariantCulture),
                X91 = this.referenceOffsetX.ToString(CultureInfo.InvariantCulture),
                X92 = this.referenceOffsetY.ToString(CultureInfo.InvariantCulture)
            };
            // The caller receives a fresh row, so changing its columns does not alter this
            // instance.
            return sqlItem;
        }

        /// <summary>
        /// Returns an independent duplicate typed as the interface. Value-type settings are copied
        /// directly. Each brush is duplicated with Freezable.Clone, which gives a modifiable copy
        /// even of frozen brushes such as the defaults, and each family is rebuilt from its Source
        /// name. Handlers attached to PropertyChanged are not carried over.
        /// </summary>
        public ITextOrientations Copy()
        {
            // The object initializer runs after the parameterless constructor, so the defaults are
            // set first and then overwritten. Any setting added to the class but left out of this
            // list silently keeps its default instead of the source's value. Assigning the private
            // storage here raises no PropertyChanged events.
            TorMotor motor = new TorMotor
            {
                // Basic
                name = this.name,

                // Key
                keyVisible = this.keyVisible,
                keyDock = this.keyDock,
                keyFontSize = this.keyFontSize,
                keyFontStyle = this.keyFontStyle,
                keyFontWeight = this.keyFontWeight,
                keyFontStretch = this.keyFontStretch,
                keyFontColor = this.keyFontColor.Clone(),
                keyFontBackground = this.keyFontBackground.Clone(),
                keyFontFamily = new System.Windows.Media.FontFamily(this.keyFontFamily.Source),
                keyFontAlign = this.keyFontAlign,
                keyRotation = this.keyRotation,
                keyOffsetX = this.keyOffsetX,
                keyOffsetY = this.keyOffsetY,

                // Label
                labelVisible = this.labelVisible,
                labelDock = this.labelDock,
                labelFontSize = this.labelFontSize,
                labelFontStyle = this.labelFontStyle,
                labelFontWeight = this.labelFontWeight,
                labelFontStretch = this.labelFontStretch,
                labelFontColor = this.labelFontColor.Clone(),
                labelFontBackground = this.labelFontBackground.Clone(),
                labelFontFamily = new System.Windows.Media.FontFamily(this.labelFontFamily.Source),
                labelFontAlign = this.labelFontAlign,
                labelRotation = this.labelRotation,
                labelOffsetX = this.labelOffsetX,
                labelOffsetY = this.labelOffsetY,

                // Function
                functionVisible = this.functionVisible,
                functionDock = this.functionDock,
                functionFontSize = this.functionFontSize,
                functionFontStyle = this.functionFontStyle,
                functionFontWeight = this.functionFontWeight,
                functionFontStretch = this.functionFontStretch,
                functionFontColor = this.functionFontColor.Clone(),
                functionFontBackground = this.functionFontBackground.Clone(),
                functionFontFamily = new System.Windows.Media.FontFamily(this.functionFontFamily.Source),
                functionFontAlign = this.functionFontAlign,
                functionRotation = this.functionRotation,
                functionOffsetX = this.functionOffsetX,
                functionOffsetY = this.functionOffsetY,

                // Installation
                installationVisible = this.installationVisible,
                installationDock = this.installationDock,
                installationFontSize = this.installationFontSize,
                installationFontStyle = this.installationFontStyle,
                installationFontWeight = this.installationFontWeight,
                installationFontStretch = this.installationFontStretch,
                installationFontColor = this.installationFontColor.Clone(),
                installationFontBackground = this.installationFontBackground.Clone(),
                installationFontFamily = new System.Windows.Media.FontFamily(this.installationFontFamily.Source),
                installationFontAlign = this.installationFontAlign,
                installationRotation = this.installationRotation,
                installationOffsetX = this.installationOffsetX,
                installationOffsetY = this.installationOffsetY,

                // Technical
                technicalVisible = this.technicalVisible,
                technicalDock = this.technicalDock,
                technicalFontSize = this.technicalFontSize,
                technicalFontStyle = this.technicalFontStyle,
                technicalFontWeight = this.technicalFontWeight,
                technicalFontStretch = this.technicalFontStretch,
                technicalFontColor = this.technicalFontColor.Clone(),
                technicalFontBackground = this.technicalFontBackground.Clone(),
                technicalFontFamily = new System.Windows.Media.FontFamily(this.technicalFontFamily.Source),
                technicalFontAlign = this.technicalFontAlign,
                technicalRotation = this.technicalRotation,
                technicalOffsetX = this.technicalOffsetX,
                technicalOffsetY = this.technicalOffsetY,

                // Engraved
                engravedVisible = this.engravedVisible,
                engravedDock = this.engravedDock,
                engravedFontSize = this.engravedFontSize,
                engravedFontStyle = this.engravedFontStyle,
                engravedFontWeight = this.engravedFontWeight,
                engravedFontStretch = this.engravedFontStretch,
                engravedFontColor = this.engravedFontColor.Clone(),
                engravedFontBackground = this.engravedFontBackground.Clone(),
                engravedFontFamily = new System.Windows.Media.FontFamily(this.engravedFontFamily.Source),
                engravedFontAlign = this.engravedFontAlign,
                engravedRotation = this.engravedRotation,
                engravedOffsetX = this.engravedOffsetX,
                engravedOffsetY = this.engravedOffsetY,

                // Reference
                referenceVisible = this.referenceVisible,
                referenceDock = this.referenceDock,
                referenceFontSize = this.referenceFontSize,
                referenceFontStyle = this.referenceFontStyle,
                referenceFontWeight = this.referenceFontWeight,
                referenceFontStretch = this.referenceFontStretch,
                referenceFontColor = this.referenceFontColor.Clone(),
                referenceFontBackground = this.referenceFontBackground.Clone(),
                referenceFontFamily = new System.Windows.Media.FontFamily(this.referenceFontFamily.Source),
                referenceFontAlign = this.referenceFontAlign,
                referenceRotation = this.referenceRotation,
                referenceOffsetX = this.referenceOffsetX,
                referenceOffsetY = this.referenceOffsetY
            };

            // The copy shares no brush or FontFamily object with the source, so styling edits on
            // either object stay separate.
            return motor;
        }

        // Basic
        private string name { get; set; }

        /// <summary>
        /// The display name, persisted in X00.
        /// </summary>
        [Category("Basic")]
        public string Name { 
            // Name returns the private name property that both constructors set.
            get { return name; } 
            // Every assignment raises PropertyChanged, even when the new value equals the old one.
            set { name = value; OnPropertyChanged(nameof(Name)); } 
        }


        // Key
        private bool keyVisible { get; set; }

        /// <summary>
        /// Key visibility is persisted in X02 as "1" or "".
        /// </summary>
        [Category("Key")]
        public bool KeyVisible { 
            // The getter reads the private auto-property that the constructors and Copy assign
            // directly.
            get { return keyVisible; } 
            // Setting this notifies with the public name, which is the name a bound grid listens
            // for.
            set { keyVisible = value; OnPropertyChanged(nameof(KeyVisible)); } 
        }

        /// <summary>
        /// Visibility and dock use private auto-properties while the other settings use plain
        /// fields. Both kinds of storage behave the same for the constructors and Copy.
        /// </summary>
        private TextOrientation keyDock { get; set; }

        /// <summary>
        /// The key dock side is persisted in X03 and defaults to Top.
        /// </summary>
        [Category("Key")]
        public TextOrientation KeyDock { 
            get { return keyDock; } 
            set { keyDock = value; OnPropertyChanged(nameof(KeyDock)); } 
        }

        /// <summary>
        /// The key font size is persisted in X04. The setter accepts any double, including zero,
        /// negatives or NaN, and GetSql writes it out unchanged.
        /// </summary>
        [Category("Key")]
        public double KeyFontSize { 
            get { return keyFontSize; } 
            set { keyFontSize = value; OnPropertyChanged(nameof(KeyFontSize)); } 
        }

        /// <summary>
        /// The key font style, persisted in X05. FontStyle is a struct, so the value is copied on
        /// assignment.
        /// </summary>
        [Category("Key")]
        public FontStyle KeyFontStyle { 
            get { return keyFontStyle; } 
            set { keyFontStyle = value; OnPropertyChanged(nameof(KeyFontStyle)); } 
        }

        /// <summary>
        /// The key font weight, persisted in X06, encoded by FontSerializer.
        /// </summary>
        [Category("Key")]
        public FontWeight KeyFontWeight { 
            get { return keyFontWeight; } 
            set { keyFontWeight = value; OnPropertyChanged(nameof(KeyFontWeight)); } 
        }

        /// <summary>
        /// The key font stretch, persisted in X07.
        /// </summary>
        [Category("Key")]
        public FontStretch KeyFontStretch { 
            get { return keyFontStretch; } 
            set { keyFontStretch = value; OnPropertyChanged(nameof(KeyFontStretch)); } 
        }

        /// <summary>
        /// The key text brush, persisted in X08. The setter stores the reference it is given, so
        /// later changes to an unfrozen brush by the caller show up here too.
        /// </summary>
        [Category("Key")]
        public Brush KeyFontColor { 
            get { return keyFontColor; } 
            set { keyFontColor = value; OnPropertyChanged(nameof(KeyFontColor)); } 
        }

        /// <summary>
        /// The key background brush, persisted in X09; it defaults to transparent.
        /// </summary>
        [Category("Key")]
        public Brush KeyFontBackground { 
            get { return keyFontBackground; } 
            set { keyFontBackground = value; OnPropertyChanged(nameof(KeyFontBackground)); } 
        }

        /// <summary>
        /// The key font family, persisted in X10. It must not be set to null, because GetSql calls
        /// ToString on it and Copy reads its Source.
        /// </summary>
        [Category("Key")]
        public FontFamily KeyFontFamily { 
            get { return keyFontFamily; } 
            set { keyFontFamily = value; OnPropertyChanged(nameof(KeyFontFamily)); } 
        }

        /// <summary>
        /// The key alignment, persisted in X11; it defaults to left.
        /// </summary>
        [Category("Key")]
        public TextAlignment KeyFontAlign { 
            get { return keyFontAlign; } 
            set { keyFontAlign = value; OnPropertyChanged(nameof(KeyFontAlign)); } 
        }

        /// <summary>
        /// The key rotation, persisted in X12. No range is enforced, so values such as 450 or -30
        /// are stored as given.
        /// </summary>
        [Category("Key")]
        public double KeyRotation { 
            get { return keyRotation; } 
            set { keyRotation = value; OnPropertyChanged(nameof(KeyRotation)); } 
        }

        /// <summary>
        /// The key horizontal offset, persisted in X13.
        /// </summary>
        [Category("Key")]
        public double KeyOffsetX { 
            get { return keyOffsetX; } 
            set { keyOffsetX = value; OnPropertyChanged(nameof(KeyOffsetX)); } 
        }

        /// <summary>
        /// The key vertical offset, persisted in X14; it is the last column of the key block.
        /// </summary>
        [Category("Key")]
        public double KeyOffsetY { 
            get { return keyOffsetY; } 
            set { keyOffsetY = value; OnPropertyChanged(nameof(KeyOffsetY)); } 
        }


        // Label
        private bool labelVisible { get; set; }

        /// <summary>
        /// Label visibility, persisted in X15, the first column of the label block (2 + 13 × 1).
        /// </summary>
        [Category("Label")]
        public bool LabelVisible { 
            get { return labelVisible; } 
            set { labelVisible = value; OnPropertyChanged(nameof(LabelVisible)); } 
        }

        /// <summary>
        /// The private dock storage for label, set directly by the constructors and Copy without
        /// notification.
        /// </summary>
        private TextOrientation labelDock { get; set; }

        /// <summary>
        /// The label dock side, persisted in X16.
        /// </summary>
        [Category("Label")]
        public TextOrientation LabelDock { 
            get { return labelDock; } 
            set { labelDock = value; OnPropertyChanged(nameof(LabelDock)); } 
        }

        /// <summary>
        /// The label font size, persisted in X17, with no range check.
        /// </summary>
        [Category("Label")]
        public double LabelFontSize { 
            get { return labelFontSize; } 
            set { labelFontSize = value; OnPropertyChanged(nameof(LabelFontSize)); } 
        }

        /// <summary>
        /// The label font style, persisted in X18.
        /// </summary>
        [Category("Label")]
        public FontStyle LabelFontStyle { 
            get { return labelFontStyle; } 
            set { labelFontStyle = value; OnPropertyChanged(nameof(LabelFontStyle)); } 
        }

        [Category("Label")]
        public FontWeight LabelFontWeight { 
            get { return labelFontWeight; } 
            set { labelFontWeight = value; OnPropertyChanged(nameof(LabelFontWeight)); } 
        }

        [Category("Label")]
        public FontStretch LabelFontStretch { 
            get { return labelFontStretch; } 
            set { labelFontStretch = value; OnPropertyChanged(nameof(LabelFontStretch)); } 
        }

        /// <summary>
        /// The label text brush, persisted in X21; it is stored by reference, and Copy clones it.
        /// </summary>
        [Category("Label")]
        public Brush LabelFontColor { 
            get { return labelFontColor; } 
            set { labelFontColor = value; OnPropertyChanged(nameof(LabelFontColor)); } 
        }

        [Category("Label")]
        public Brush LabelFontBackground { 
            get { return labelFontBackground; } 
            set { labelFontBackground = value; OnPropertyChanged(nameof(LabelFontBackground)); } 
        }

        /// <summary>
        /// The label family, persisted in X23; it must stay non-null for GetSql and Copy.
        /// </summary>
        [Category("Label")]
        public FontFamily LabelFontFamily { 
            get { return labelFontFamily; } 
            set { labelFontFamily = value; OnPropertyChanged(nameof(LabelFontFamily)); } 
        }

        [Category("Label")]
        public TextAlignment LabelFontAlign { 
            get { return labelFontAlign; } 
            set { labelFontAlign = value; OnPropertyChanged(nameof(LabelFontAlign)); } 
        }

        /// <summary>
        /// The label rotation, persisted in X25.
        /// </summary>
        [Category("Label")]
        public double LabelRotation { 
            get { return labelRotation; } 
            set { labelRotation = value; OnPropertyChanged(nameof(LabelRotation)); } 
        }

        [Category("Label")]
        public double LabelOffsetX { 
            get { return labelOffsetX; } 
            set { labelOffsetX = value; OnPropertyChanged(nameof(LabelOffsetX)); } 
        }

        /// <summary>
        /// The label vertical offset, persisted in X27, which ends the label block.
        /// </summary>
        [Category("Label")]
        public double LabelOffsetY { 
            get { return labelOffsetY; } 
            set { labelOffsetY = value; OnPropertyChanged(nameof(LabelOffsetY)); } 
        }


        // Function
        private bool functionVisible { get; set; }

        /// <summary>
        /// Function visibility, persisted in X28 (2 + 13 × 2).
        /// </summary>
        [Category("Function")]
        public bool FunctionVisible { 
            get { return functionVisible; } 
            set { functionVisible = value; OnPropertyChanged(nameof(FunctionVisible)); } 
        }

        /// <summary>
        /// The private dock storage for function text.
        /// </summary>
        private TextOrientation functionDock { get; set; }

        /// <summary>
        /// The function dock side, persisted in X29.
        /// </summary>
        [Category("Function")]
        public TextOrientation FunctionDock { 
            get { return functionDock; } 
            set { functionDock = value; OnPropertyChanged(nameof(FunctionDock)); } 
        }

        /// <summary>
        /// The function font size, persisted in X30.
        /// </summary>
        [Category("Function")]
        public double FunctionFontSize { 
            get { return functionFontSize; } 
            set { functionFontSize = value; OnPropertyChanged(nameof(FunctionFontSize)); } 
        }

        [Category("Function")]
        public FontStyle FunctionFontStyle { 
            get { return functionFontStyle; } 
            set { functionFontStyle = value; OnPropertyChanged(nameof(FunctionFontStyle)); } 
        }

        [Category("Function")]
        public FontWeight FunctionFontWeight { 
            get { return functionFontWeight; } 
            set { functionFontWeight = value; OnPropertyChanged(nameof(FunctionFontWeight)); } 
        }

        [Category("Function")]
        public FontStretch FunctionFontStretch { 
            get { return functionFontStretch; } 
            set { functionFontStretch = value; OnPropertyChanged(nameof(FunctionFontStretch)); } 
        }

        /// <summary>
        /// The function text brush, persisted in X34.
        /// </summary>
        [Category("Function")]
        public Brush FunctionFontColor { 
            get { return functionFontColor; } 
            set { functionFontColor = value; OnPropertyChanged(nameof(FunctionFontColor)); } 
        }

        [Category("Function")]
        public Brush FunctionFontBackground { 
            get { return functionFontBackground; } 
            set { functionFontBackground = value; OnPropertyChanged(nameof(FunctionFontBackground)); } 
        }

        /// <summary>
        /// The function family, persisted in X36; null is not allowed once GetSql or Copy runs.
        /// </summary>
        [Category("Function")]
        public FontFamily FunctionFontFamily { 
            get { return functionFontFamily; } 
            set { functionFontFamily = value; OnPropertyChanged(nameof(FunctionFontFamily)); } 
        }

        [Category("Function")]
        public TextAlignment FunctionFontAlign { 
            get { return functionFontAlign; } 
            set { functionFontAlign = value; OnPropertyChanged(nameof(FunctionFontAlign)); } 
        }

        /// <summary>
        /// The function rotation, persisted in X38.
        /// </summary>
        [Category("Function")]
        public double FunctionRotation { 
            get { return functionRotation; } 
            set { functionRotation = value; OnPropertyChanged(nameof(FunctionRotation)); } 
        }

        [Category("Function")]
        public double FunctionOffsetX { 
            get { return functionOffsetX; } 
            set { functionOffsetX = value; OnPropertyChanged(nameof(FunctionOffsetX)); } 
        }

        [Category("Function")]
        public double FunctionOffsetY { 
            // The function vertical offset, persisted in X40, closing the function block.
            get { return functionOffsetY; } 
            set { functionOffsetY = value; OnPropertyChanged(nameof(FunctionOffsetY)); } 
        }


        // Installation
        private bool installationVisible { get; set; }

        /// <summary>
        /// Installation visibility, persisted in X41 (2 + 13 × 3).
        /// </summary>
        [Category("Installation")]
        public bool InstallationVisible { 
            get { return installationVisible; } 
            set { installationVisible = value; OnPropertyChanged(nameof(InstallationVisible)); } 
        }

        /// <summary>
        /// The private dock storage for installation text.
        /// </summary>
        private TextOrientation installationDock { get; set; }

        /// <summary>
        /// The installation dock side, persisted in X42.
        /// </summary>
        [Category("Installation")]
        public TextOrientation InstallationDock { 
            get { return installationDock; } 
            set { installationDock = value; OnPropertyChanged(nameof(InstallationDock)); } 
        }

        /// <summary>
        /// The installation font size, persisted in X43.
        /// </summary>
        [Category("Installation")]
        public double InstallationFontSize { 
            get { return installationFontSize; } 
            set { installationFontSize = value; OnPropertyChanged(nameof(InstallationFontSize)); } 
        }

        [Category("Installation")]
        public FontStyle InstallationFontStyle { 
            get { return installationFontStyle; } 
            set { installationFontStyle = value; OnPropertyChanged(nameof(InstallationFontStyle)); } 
        }

        [Category("Installation")]
        public FontWeight InstallationFontWeight { 
            get { return installationFontWeight; } 
            set { installationFontWeight = value; OnPropertyChanged(nameof(InstallationFontWeight)); } 
        }

        [Category("Installation")]
        public FontStretch InstallationFontStretch { 
            get { return installationFontStretch; } 
            set { installationFontStretch = value; OnPropertyChanged(nameof(InstallationFontStretch)); } 
        }

        /// <summary>
        /// The installation text brush, persisted in X47.
        /// </summary>
        [Category("Installation")]
        public Brush InstallationFontColor { 
            get { return installationFontColor; } 
            set { installationFontColor = value; OnPropertyChanged(nameof(InstallationFontColor)); } 
        }

        [Category("Installation")]
        public Brush InstallationFontBackground { 
            get { return installationFontBackground; } 
            set { installationFontBackground = value; OnPropertyChanged(nameof(InstallationFontBackground)); } 
        }

        /// <summary>
        /// The installation family, persisted in X49.
        /// </summary>
        [Category("Installation")]
        public FontFamily InstallationFontFamily { 
            get { return installationFontFamily; } 
            set { installationFontFamily = value; OnPropertyChanged(nameof(InstallationFontFamily)); } 
        }

        [Category("Installation")]
        public TextAlignment InstallationFontAlign { 
            get { return installationFontAlign; } 
            set { installationFontAlign = value; OnPropertyChanged(nameof(InstallationFontAlign)); } 
        }

        /// <summary>
        /// The installation rotation, persisted in X51.
        /// </summary>
        [Category("Installation")]
        public double InstallationRotation { 
            get { return installationRotation; } 
            set { installationRotation = value; OnPropertyChanged(nameof(InstallationRotation)); } 
        }

        [Category("Installation")]
        public double InstallationOffsetX { 
            get { return installationOffsetX; } 
            set { installationOffsetX = value; OnPropertyChanged(nameof(InstallationOffsetX)); } 
        }

        [Category("Installation")]
        public double InstallationOffsetY { 
            // The installation vertical offset, persisted in X53, closing the installation block.
            get { return installationOffsetY; } 
            set { installationOffsetY = value; OnPropertyChanged(nameof(InstallationOffsetY)); } 
        }


        // Technical
        private bool technicalVisible { get; set; }

        /// <summary>
        /// Technical visibility, persisted in X54 (2 + 13 × 4).
        /// </summary>
        [Category("Technical")]
        public bool TechnicalVisible { 
            get { return technicalVisible; } 
            set { technicalVisible = value; OnPropertyChanged(nameof(TechnicalVisible)); } 
        }

        /// <summary>
        /// The private dock storage for technical text.
        /// </summary>
        private TextOrientation technicalDock { get; set; }

        /// <summary>
        /// The technical dock side, persisted in X55.
        /// </summary>
        [Category("Technical")]
        public TextOrientation TechnicalDock { 
            get { return technicalDock; } 
            set { technicalDock = value; OnPropertyChanged(nameof(TechnicalDock)); } 
        }

        /// <summary>
        /// The technical font size, persisted in X56.
        /// </summary>
        [Category("Technical")]
        public double TechnicalFontSize { 
            get { return technicalFontSize; } 
            set { technicalFontSize = value; OnPropertyChanged(nameof(TechnicalFontSize)); } 
        }

        [Category("Technical")]
        public FontStyle TechnicalFontStyle { 
            get { return technicalFontStyle; } 
            set { technicalFontStyle = value; OnPropertyChanged(nameof(TechnicalFontStyle)); } 
        }

        [Category("Technical")]
        public FontWeight TechnicalFontWeight { 
            get { return technicalFontWeight; } 
            set { technicalFontWeight = value; OnPropertyChanged(nameof(TechnicalFontWeight)); } 
        }

        [Category("Technical")]
        public FontStretch TechnicalFontStretch { 
            get { return technicalFontStretch; } 
            set { technicalFontStretch = value; OnPropertyChanged(nameof(TechnicalFontStretch)); } 
        }

        /// <summary>
        /// The technical text brush, persisted in X60.
        /// </summary>
        [Category("Technical")]
        public Brush TechnicalFontColor { 
            get { return technicalFontColor; } 
            set { technicalFontColor = value; OnPropertyChanged(nameof(TechnicalFontColor)); } 
        }

        [Category("Technical")]
        public Brush TechnicalFontBackground { 
            get { return technicalFontBackground; } 
            set { technicalFontBackground = value; OnPropertyChanged(nameof(TechnicalFontBackground)); } 
        }

        /// <summary>
        /// The technical family, persisted in X62.
        /// </summary>
        [Category("Technical")]
        public FontFamily TechnicalFontFamily { 
            get { return technicalFontFamily; } 
            set { technicalFontFamily = value; OnPropertyChanged(nameof(TechnicalFontFamily)); } 
        }

        [Category("Technical")]
        public TextAlignment TechnicalFontAlign { 
            get { return technicalFontAlign; } 
            set { technicalFontAlign = value; OnPropertyChanged(nameof(TechnicalFontAlign)); } 
        }

        /// <summary>
        /// The technical rotation, persisted in X64.
        /// </summary>
        [Category("Technical")]
        public double TechnicalRotation { 
            get { return technicalRotation; } 
            set { technicalRotation = value; OnPropertyChanged(nameof(TechnicalRotation)); } 
        }

        [Category("Technical")]
        public double TechnicalOffsetX { 
            get { return technicalOffsetX; } 
            set { technicalOffsetX = value; OnPropertyChanged(nameof(TechnicalOffsetX)); } 
        }

        [Category("Technical")]
        public double TechnicalOffsetY { 
            // The technical vertical offset, persisted in X66, closing the technical block.
            get { return technicalOffsetY; } 
            set { technicalOffsetY = value; OnPropertyChanged(nameof(TechnicalOffsetY)); } 
        }


        // Engraved
        private bool engravedVisible { get; set; }

        /// <summary>
        /// Engraved visibility, persisted in X67 (2 + 13 × 5).
        /// </summary>
        [Category("Engraved")]
        public bool EngravedVisible { 
            get { return engravedVisible; } 
            set { engravedVisible = value; OnPropertyChanged(nameof(EngravedVisible)); } 
        }

        /// <summary>
        /// The private dock storage for engraved text.
        /// </summary>
        private TextOrientation engravedDock { get; set; }

        /// <summary>
        /// The engraved dock side, persisted in X68.
        /// </summary>
        [Category("Engraved")]
        public TextOrientation EngravedDock { 
            get { return engravedDock; } 
            set { engravedDock = value; OnPropertyChanged(nameof(EngravedDock)); } 
        }

        /// <summary>
        /// The engraved font size, persisted in X69.
        /// </summary>
        [Category("Engraved")]
        public double EngravedFontSize { 
            get { return engravedFontSize; } 
            set { engravedFontSize = value; OnPropertyChanged(nameof(EngravedFontSize)); } 
        }

        [Category("Engraved")]
        public FontStyle EngravedFontStyle { 
            get { return engravedFontStyle; } 
            set { engravedFontStyle = value; OnPropertyChanged(nameof(EngravedFontStyle)); } 
        }

        [Category("Engraved")]
        public FontWeight EngravedFontWeight { 
            get { return engravedFontWeight; } 
            set { engravedFontWeight = value; OnPropertyChanged(nameof(EngravedFontWeight)); } 
        }

        [Category("Engraved")]
        public FontStretch EngravedFontStretch { 
            get { return engravedFontStretch; } 
            set { engravedFontStretch = value; OnPropertyChanged(nameof(EngravedFontStretch)); } 
        }

        /// <summary>
        /// The engraved text brush, persisted in X73.
        /// </summary>
        [Category("Engraved")]
        public Brush EngravedFontColor { 
            get { return engravedFontColor; } 
            set { engravedFontColor = value; OnPropertyChanged(nameof(EngravedFontColor)); } 
        }

        [Category("Engraved")]
        public Brush EngravedFontBackground { 
            get { return engravedFontBackground; } 
            set { engravedFontBackground = value; OnPropertyChanged(nameof(EngravedFontBackground)); } 
        }

        /// <summary>
        /// The engraved family, persisted in X75.
        /// </summary>
        [Category("Engraved")]
        public FontFamily EngravedFontFamily { 
            get { return engravedFontFamily; } 
            set { engravedFontFamily = value; OnPropertyChanged(nameof(EngravedFontFamily)); } 
        }

        [Category("Engraved")]
        public TextAlignment EngravedFontAlign { 
            get { return engravedFontAlign; } 
            set { engravedFontAlign = value; OnPropertyChanged(nameof(EngravedFontAlign)); } 
        }

        /// <summary>
        /// The engraved rotation, persisted in X77.
        /// </summary>
        [Category("Engraved")]
        public double EngravedRotation { 
            get { return engravedRotation; } 
            set { engravedRotation = value; OnPropertyChanged(nameof(EngravedRotation)); } 
        }

        [Category("Engraved")]
        public double EngravedOffsetX { 
            get { return engravedOffsetX; } 
            set { engravedOffsetX = value; OnPropertyChanged(nameof(EngravedOffsetX)); } 
        }

        [Category("Engraved")]
        public double EngravedOffsetY { 
            // The engraved vertical offset, persisted in X79, closing the engraved block.
            get { return engravedOffsetY; } 
            set { engravedOffsetY = value; OnPropertyChanged(nameof(EngravedOffsetY)); } 
        }


        // Reference
        private bool referenceVisible { get; set; }

        /// <summary>
        /// Reference visibility, persisted in X80 (2 + 13 × 6), the start of the last block.
        /// </summary>
        [Category("Reference")]
        public bool ReferenceVisible { 
            get { return referenceVisible; } 
            set { referenceVisible = value; OnPropertyChanged(nameof(ReferenceVisible)); } 
        }

        /// <summary>
        /// The private dock storage for reference text.
        /// </summary>
        private TextOrientation referenceDock { get; set; }

        /// <summary>
        /// The reference dock side, persisted in X81.
        /// </summary>
        [Category("Reference")]
        public TextOrientation ReferenceDock { 
            get { return referenceDock; } 
            set { referenceDock = value; OnPropertyChanged(nameof(ReferenceDock)); } 
        }

        /// <summary>
        /// The reference font size, persisted in X82.
        /// </summary>
        [Category("Reference")]
        public double ReferenceFontSize { 
            get { return referenceFontSize; } 
            set { referenceFontSize = value; OnPropertyChanged(nameof(ReferenceFontSize)); } 
        }

        [Category("Reference")]
        public FontStyle ReferenceFontStyle { 
            get { return referenceFontStyle; } 
            set { referenceFontStyle = value; OnPropertyChanged(nameof(ReferenceFontStyle)); } 
        }

        [Category("Reference")]
        public FontWeight ReferenceFontWeight { 
            get { return referenceFontWeight; } 
            set { referenceFontWeight = value; OnPropertyChanged(nameof(ReferenceFontWeight)); } 
        }

        [Category("Reference")]
        public FontStretch ReferenceFontStretch { 
            get { return referenceFontStretch; } 
            set { referenceFontStretch = value; OnPropertyChanged(nameof(ReferenceFontStretch)); } 
        }

        /// <summary>
        /// The reference text brush, persisted in X86.
        /// </summary>
        [Category("Reference")]
        public Brush ReferenceFontColor { 
            get { return referenceFontColor; } 
            set { referenceFontColor = value; OnPropertyChanged(nameof(ReferenceFontColor)); } 
        }

        [Category("Reference")]
        public Brush ReferenceFontBackground { 
            get { return referenceFontBackground; } 
            set { referenceFontBackground = value; OnPropertyChanged(nameof(ReferenceFontBackground)); } 
        }

        /// <summary>
        /// The reference family, persisted in X88.
        /// </summary>
        [Category("Reference")]
        public FontFamily ReferenceFontFamily { 
            get { return referenceFontFamily; } 
            set { referenceFontFamily = value; OnPropertyChanged(nameof(ReferenceFontFamily)); } 
        }

        [Category("Reference")]
        public TextAlignment ReferenceFontAlign { 
            get { return referenceFontAlign; } 
            set { referenceFontAlign = value; OnPropertyChanged(nameof(ReferenceFontAlign)); } 
        }

        /// <summary>
        /// The reference rotation, persisted in X90.
        /// </summary>
        [Category("Reference")]
        public double ReferenceRotation { 
            get { return referenceRotation; } 
            set { referenceRotation = value; OnPropertyChanged(nameof(ReferenceRotation)); } 
        }

        [Category("Reference")]
        public double ReferenceOffsetX { 
            get { return referenceOffsetX; } 
            set { referenceOffsetX = value; OnPropertyChanged(nameof(ReferenceOffsetX)); } 
        }

        [Category("Reference")]
        public double ReferenceOffsetY { 
            // The reference vertical offset, persisted in X92, the highest column this class reads
            // or writes.
            get { return referenceOffsetY; } 
            set { referenceOffsetY = value; OnPropertyChanged(nameof(ReferenceOffsetY)); } 
        }


        /// <summary>
        /// Raised by every public setter. Copy does not transfer the subscribers of this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Inside this method, name is the parameter, not the private name property, which it hides
        /// here.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // With no subscribers the call does nothing; the event always reports this instance as
            // the sender.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        // Backing fields
        private double keyFontSize;
        /// <summary>
        /// FontStyle, FontWeight and FontStretch are structs, so plain assignment in Copy already
        /// gives the copy its own value.
        /// </summary>
        private FontStyle keyFontStyle;
        private FontWeight keyFontWeight;
        private FontStretch keyFontStretch;
        /// <summary>
        /// Brush storage is a reference type, which is why Copy clones it instead of assigning it.
        /// </summary>
        private Brush keyFontColor;
        private Brush keyFontBackground;
        /// <summary>
        /// FontFamily storage is rebuilt from its Source name in Copy rather than shared.
        /// </summary>
        private FontFamily keyFontFamily;
        private TextAlignment keyFontAlign;
        /// <summary>
        /// Rotation and offsets are plain doubles, and each is persisted as invariant-culture text.
        /// </summary>
        private double keyRotation;
        private double keyOffsetX;
        private double keyOffsetY;

        /// <summary>
        /// The label storage mirrors the key layout field for field.
        /// </summary>
        private double labelFontSize;
        private FontStyle labelFontStyle;
        private FontWeight labelFontWeight;
        private FontStretch labelFontStretch;
        private Brush labelFontColor;
        private Brush labelFontBackground;
        private FontFamily labelFontFamily;
        private TextAlignment labelFontAlign;
        private double labelRotation;
        private double labelOffsetX;
        private double labelOffsetY;

        /// <summary>
        /// The function storage follows the same thirteen-setting layout.
        /// </summary>
        private double functionFontSize;
        private FontStyle functionFontStyle;
        private FontWeight functionFontWeight;
        private FontStretch functionFontStretch;
        private Brush functionFontColor;
        private Brush functionFontBackground;
        private FontFamily functionFontFamily;
        private TextAlignment functionFontAlign;
        private double functionRotation;
        private double functionOffsetX;
        private double functionOffsetY;

        /// <summary>
        /// The installation storage follows the same layout.
        /// </summary>
        private double installationFontSize;
        private FontStyle installationFontStyle;
        private FontWeight installationFontWeight;
        private FontStretch installationFontStretch;
        private Brush installationFontColor;
        private Brush installationFontBackground;
        private FontFamily installationFontFamily;
        private TextAlignment installationFontAlign;
        private double installationRotation;
        private double installationOffsetX;
        private double installationOffsetY;

        /// <summary>
        /// The technical storage follows the same layout.
        /// </summary>
        private double technicalFontSize;
        private FontStyle technicalFontStyle;
        private FontWeight technicalFontWeight;
        private FontStretch technicalFontStretch;
        private Brush technicalFontColor;
        private Brush technicalFontBackground;
        private FontFamily technicalFontFamily;
        private TextAlignment technicalFontAlign;
        private double technicalRotation;
        private double technicalOffsetX;
        private double technicalOffsetY;

        /// <summary>
        /// The engraved storage follows the same layout.
        /// </summary>
        private double engravedFontSize;
        private FontStyle engravedFontStyle;
        private FontWeight engravedFontWeight;
        private FontStretch engravedFontStretch;
        private Brush engravedFontColor;
        private Brush engravedFontBackground;
        private FontFamily engravedFontFamily;
        private TextAlignment engravedFontAlign;
        private double engravedRotation;
        private double engravedOffsetX;
        private double engravedOffsetY;

        /// <summary>
        /// The reference storage follows the same layout.
        /// </summary>
        private double referenceFontSize;
        private FontStyle referenceFontStyle;
        private FontWeight referenceFontWeight;
        private FontStretch referenceFontStretch;
        private Brush referenceFontColor;
        private Brush referenceFontBackground;
        private FontFamily referenceFontFamily;
        private TextAlignment referenceFontAlign;
        private double referenceRotation;
        private double referenceOffsetX;
        /// <summary>
        /// The last stored setting, written to and read from X92.
        /// </summary>
        private double referenceOffsetY;
    }
}
