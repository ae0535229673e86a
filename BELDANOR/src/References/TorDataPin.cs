/*
 * Holds the display settings of one data pin: a name plus seven text groups (key, counter, note,
 * data input, data key, data label and reference), each with the same thirteen settings for
 * visibility, dock side, font, colors, alignment, rotation and offset. A pin starts either from
 * fixed defaults or from a SqlItem99 row. It is edited through public properties that raise
 * PropertyChanged, and GetSql writes it back to the same column positions the row constructor
 * reads. Copy produces an independent duplicate with cloned brushes and rebuilt font families.
 * Through ITextOrientations, GetSql hands the SqlItem99 row to UpdateDatabase2 and returns the
 * SqlItem10 it gets back.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR.References
{
    // There are twenty-one Editor attributes, three for each text group. The FontColor and
    // FontBackground property names are paired with CustomColorPickerPalette, and the FontFamily
    // name with CustomFontFamilyEditor. Each first argument is a string equal to a public property
    // declared below, such as "NoteFontBackground", so keep these strings in step when renaming a
    // property. Sizes, styles, weights, stretches, docks, alignments, rotations and offsets have
    // no Editor entry.
    [Editor("KeyFontColor", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("KeyFontBackground", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("KeyFontFamily", typeof(BELDANOR.Propertygrid.CustomFontFamilyEditor))]
    [Editor("CounterFontColor", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("CounterFontBackground", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("CounterFontFamily", typeof(BELDANOR.Propertygrid.CustomFontFamilyEditor))]
    [Editor("NoteFontColor", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("NoteFontBackground", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("NoteFontFamily", typeof(BELDANOR.Propertygrid.CustomFontFamilyEditor))]
    [Editor("DataInputFontColor", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("DataInputFontBackground", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("DataInputFontFamily", typeof(BELDANOR.Propertygrid.CustomFontFamilyEditor))]
    [Editor("DataKeyFontColor", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("DataKeyFontBackground", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("DataKeyFontFamily", typeof(BELDANOR.Propertygrid.CustomFontFamilyEditor))]
    [Editor("DataLabelFontColor", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("DataLabelFontBackground", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("DataLabelFontFamily", typeof(BELDANOR.Propertygrid.CustomFontFamilyEditor))]
    [Editor("ReferenceFontColor", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("ReferenceFontBackground", typeof(BELDANOR.Propertygrid.CustomColorPickerPalette))]
    [Editor("ReferenceFontFamily", typeof(BELDANOR.Propertygrid.CustomFontFamilyEditor))]
    public class TorDataPin:ITextOrientations, System.ComponentModel.INotifyPropertyChanged
    {
        
        #region Constructor
        // Builds a pin from fixed defaults instead of a stored row: name "Loop - DataPin", all
        // seven groups hidden and docked Top, 12-point normal Segoe UI text in black on
        // transparent, left aligned, with zero rotation and zero offsets. The backing members are
        // assigned directly, so no PropertyChanged event fires while the defaults are set. Copy
        // also runs this constructor before overwriting every member.
        public TorDataPin()
        {
            name = "Loop - DataPin";
            // All seven Visible flags start false. A new pin shows none of its text elements until
            // a public Visible property is set or a row with "1" in that group's visible column is
            // loaded.
            keyVisible = false;
            keyDock = TextOrientation.Top;
            keyFontSize = 12;
            keyFontStyle = FontStyles.Normal;
            keyFontWeight = FontWeights.Normal;
            keyFontStretch = FontStretches.Normal;
            // Brushes.Black and Brushes.Transparent are shared, frozen WPF brushes used here by
            // reference. Changing their Color in place would throw instead of recoloring the pin,
            // so assign a new brush through the public property. Copy clones them, which gives the
            // copy unfrozen brushes of its own.
            keyFontColor = Brushes.Black;
            keyFontBackground = Brushes.Transparent;
            // Each group gets its own FontFamily object even though all seven name the same
            // family, so replacing one group's family never touches the others.
            keyFontFamily = new FontFamily("Segoe UI");
            keyFontAlign = TextAlignment.Left;
            keyRotation = 0;
            keyOffsetX = 0;
            keyOffsetY = 0;
            // The counter group and the five groups after it repeat the key group's defaults value
            // for value; only the member prefix changes.
            counterVisible = false;
            counterDock = TextOrientation.Top;
            counterFontSize = 12;
            counterFontStyle = FontStyles.Normal;
            counterFontWeight = FontWeights.Normal;
            counterFontStretch = FontStretches.Normal;
            counterFontColor = Brushes.Black;
            counterFontBackground = Brushes.Transparent;
            counterFontFamily = new FontFamily("Segoe UI");
            counterFontAlign = TextAlignment.Left;
            counterRotation = 0;
            counterOffsetX = 0;
            counterOffsetY = 0;
            noteVisible = false;
            noteDock = TextOrientation.Top;
            noteFontSize = 12;
            noteFontStyle = FontStyles.Normal;
            noteFontWeight = FontWeights.Normal;
            noteFontStretch = FontStretches.Normal;
            noteFontColor = Brushes.Black;
            noteFontBackground = Brushes.Transparent;
            noteFontFamily = new FontFamily("Segoe UI");
            noteFontAlign = TextAlignment.Left;
            noteRotation = 0;
            noteOffsetX = 0;
            noteOffsetY = 0;
            dataInputVisible = false;
            dataInputDock = TextOrientation.Top;
            dataInputFontSize = 12;
            dataInputFontStyle = FontStyles.Normal;
            dataInputFontWeight = FontWeights.Normal;
            dataInputFontStretch = FontStretches.Normal;
            dataInputFontColor = Brushes.Black;
            dataInputFontBackground = Brushes.Transparent;
            dataInputFontFamily = new FontFamily("Segoe UI");
            dataInputFontAlign = TextAlignment.Left;
            dataInputRotation = 0;
            dataInputOffsetX = 0;
            dataInputOffsetY = 0;
            dataKeyVisible = false;
            dataKeyDock = TextOrientation.Top;
            dataKeyFontSize = 12;
            dataKeyFontStyle = FontStyles.Normal;
            dataKeyFontWeight = FontWeights.Normal;
            dataKeyFontStretch = FontStretches.Normal;
            dataKeyFontColor = Brushes.Black;
            dataKeyFontBackground = Brushes.Transparent;
            dataKeyFontFamily = new FontFamily("Segoe UI");
            dataKeyFontAlign = TextAlignment.Left;
            dataKeyRotation = 0;
            dataKeyOffsetX = 0;
            dataKeyOffsetY = 0;
            dataLabelVisible = false;
            dataLabelDock = TextOrientation.Top;
            dataLabelFontSize = 12;
            dataLabelFontStyle = FontStyles.Normal;
            dataLabelFontWeight = FontWeights.Normal;
            dataLabelFontStretch = FontStretches.Normal;
            dataLabelFontColor = Brushes.Black;
            dataLabelFontBackground = Brushes.Transparent;
            dataLabelFontFamily = new FontFamily("Segoe UI");
            dataLabelFontAlign = TextAlignment.Left;
            dataLabelRotation = 0;
            dataLabelOffsetX = 0;
            dataLabelOffsetY = 0;
            referenceVisible = false;
            referenceDock = TextOrientation.Top;
            referenceFontSize = 12;
            referenceFontStyle = FontStyles.Normal;
            referenceFontWeight = FontWeights.Normal;
            referenceFontStretch = FontStretches.Normal;
            referenceFontColor = Brushes.Black;
            referenceFontBackground = Brushes.Transparent;
            referenceFontFamily = new FontFamily("Segoe UI");
            referenceFontAlign = TextAlignment.Left;
            referenceRotation = 0;
            referenceOffsetX = 0;
            // This is the last of 91 group settings. Together with the name, that makes the 92
            // members GetSql writes to X00 and X02 through X92.
            referenceOffsetY = 0;

        }

        // Rebuilds a pin from a stored SqlItem99 row. After the name in X00 and the unread X01,
        // the seven groups follow in fixed order (key, counter, note, data input, data key, data
        // label, reference), each taking thirteen consecutive columns starting at 2 + 13 × group
        // index. Within a group the offsets are 0 visible, 1 dock, 2 size, 3 style, 4 weight, 5
        // stretch, 6 color, 7 background, 8 family, 9 alignment, 10 rotation, 11 offset X, 12
        // offset Y. Example: reference is group 6, so it starts at 2 + 78 = X80, and its rotation
        // sits at 80 + 10 = X90.
        public TorDataPin(BELDANOR.Sql.SqlItem99 sqlItem)
        {
            // X01 is never read here. GetSql always writes "9" there, so whatever X01 holds has no
            // effect on the pin that is built.
            name = sqlItem.X00;
            // Only the exact string "1" means visible; "", null, "0", "true" or " 1" all give
            // false. GetSql writes "" for false, so a false flag survives a save and reload.
            keyVisible = sqlItem.X02 == "1";
            keyDock = FontSerializer.TextDockDeserialize(sqlItem.X03);
            // Sizes, rotations and offsets are parsed with the invariant culture, matching the
            // invariant ToString in GetSql. So "12.5" reads as twelve and a half on every machine,
            // even where the local decimal separator is a comma. An empty or non-numeric column
            // makes double.Parse throw FormatException, and a null column throws
            // ArgumentNullException. Either one aborts construction of the whole pin; there is no
            // fallback to the default of 12.
            keyFontSize = double.Parse(sqlItem.X04, System.Globalization.CultureInfo.InvariantCulture);

            // Style, weight, stretch, dock and alignment are turned back into WPF values by
            // FontSerializer, the same helper GetSql uses to write them. The text format of these
            // columns is therefore whatever that helper defines on both sides.
            keyFontStyle = FontSerializer.StyleDeserialize(sqlItem.X05);
            keyFontWeight = FontSerializer.WeightDeserialize(sqlItem.X06);
            keyFontStretch = FontSerializer.StretchDeserialize(sqlItem.X07);
            // Whatever BrushSerializer.Deserialize returns is stored unchanged. Copy later calls
            // Clone on every brush member, so a null coming back from here would make Copy throw.
            keyFontColor = BrushSerializer.Deserialize(sqlItem.X08);
            keyFontBackground = BrushSerializer.Deserialize(sqlItem.X09);
            // The family text goes straight into the WPF FontFamily constructor, which throws on a
            // null name.
            keyFontFamily = new FontFamily(sqlItem.X10);
            keyFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X11);

            // Rotation and the two offsets are the last three columns of the key block, X12 to
            // X14. They follow the same invariant parsing and throwing rules as the font size.
            keyRotation = double.Parse(sqlItem.X12, System.Globalization.CultureInfo.InvariantCulture);
            keyOffsetX = double.Parse(sqlItem.X13, System.Globalization.CultureInfo.InvariantCulture);
            keyOffsetY = double.Parse(sqlItem.X14, System.Globalization.CultureInfo.InvariantCulture);

            // Counter is group 1, so its block starts at 2 + 13 × 1 = X15 and ends with its Y
            // offset at X27.
            counterVisible = sqlItem.X15 == "1";
            counterDock = FontSerializer.TextDockDeserialize(sqlItem.X16);
            counterFontSize = double.Parse(sqlItem.X17, System.Globalization.CultureInfo.InvariantCulture);

            counterFontStyle = FontSerializer.StyleDeserialize(sqlItem.X18);
            counterFontWeight = FontSerializer.WeightDeserialize(sqlItem.X19);
            counterFontStretch = FontSerializer.StretchDeserialize(sqlItem.X20);
            counterFontColor = BrushSerializer.Deserialize(sqlItem.X21);
            counterFontBackground = BrushSerializer.Deserialize(sqlItem.X22);
            // The counter family comes from X23 = 15 + 8; as with the key family, a null there
            // throws.
            counterFontFamily = new FontFamily(sqlItem.X23);
            counterFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X24);

            counterRotation = double.Parse(sqlItem.X25, System.Globalization.CultureInfo.InvariantCulture);
            counterOffsetX = double.Parse(sqlItem.X26, System.Globalization.CultureInfo.InvariantCulture);
            counterOffsetY = double.Parse(sqlItem.X27, System.Globalization.CultureInfo.InvariantCulture);

            // Note is group 2: 2 + 13 × 2 = X28 through X40.
            noteVisible = sqlItem.X28 == "1";
            noteDock = FontSerializer.TextDockDeserialize(sqlItem.X29);
            noteFontSize = double.Parse(sqlItem.X30, System.Globalization.CultureInfo.InvariantCulture);

            noteFontStyle = FontSerializer.StyleDeserialize(sqlItem.X31);
            noteFontWeight = FontSerializer.WeightDeserialize(sqlItem.X32);
            noteFontStretch = FontSerializer.StretchDeserialize(sqlItem.X33);
            noteFontColor = BrushSerializer.Deserialize(sqlItem.X34);
            noteFontBackground = BrushSerializer.Deserialize(sqlItem.X35);
            noteFontFamily = new FontFamily(sqlItem.X36);
            noteFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X37);

            noteRotation = double.Parse(sqlItem.X38, System.Globalization.CultureInfo.InvariantCulture);
            noteOffsetX = double.Parse(sqlItem.X39, System.Globalization.CultureInfo.InvariantCulture);
            noteOffsetY = double.Parse(sqlItem.X40, System.Globalization.CultureInfo.InvariantCulture);

            // Data input is group 3: 2 + 13 × 3 = X41 through X53.
            dataInputVisible = sqlItem.X41 == "1";
            dataInputDock = FontSerializer.TextDockDeserialize(sqlItem.X42);
            dataInputFontSize = double.Parse(sqlItem.X43, System.Globalization.CultureInfo.InvariantCulture);

            dataInputFontStyle = FontSerializer.StyleDeserialize(sqlItem.X44);
            dataInputFontWeight = FontSerializer.WeightDeserialize(sqlItem.X45);
            dataInputFontStretch = FontSerializer.StretchDeserialize(sqlItem.X46);
            dataInputFontColor = BrushSerializer.Deserialize(sqlItem.X47);
            dataInputFontBackground = BrushSerializer.Deserialize(sqlItem.X48);
            // The data input family comes from X49 = 41 + 8.
            dataInputFontFamily = new FontFamily(sqlItem.X49);
            dataInputFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X50);

            dataInputRotation = double.Parse(sqlItem.X51, System.Globalization.CultureInfo.InvariantCulture);
            dataInputOffsetX = double.Parse(sqlItem.X52, System.Globalization.CultureInfo.InvariantCulture);
            dataInputOffsetY = double.Parse(sqlItem.X53, System.Globalization.CultureInfo.InvariantCulture);

            // Data key is group 4: 2 + 13 × 4 = X54 through X66.
            dataKeyVisible = sqlItem.X54 == "1";
            dataKeyDock = FontSerializer.TextDockDeserialize(sqlItem.X55);
            dataKeyFontSize = double.Parse(sqlItem.X56, System.Globalization.CultureInfo.InvariantCulture);

            dataKeyFontStyle = FontSerializer.StyleDeserialize(sqlItem.X57);
            dataKeyFontWeight = FontSerializer.WeightDeserialize(sqlItem.X58);
            dataKeyFontStretch = FontSerializer.StretchDeserialize(sqlItem.X59);
            dataKeyFontColor = BrushSerializer.Deserialize(sqlItem.X60);
            dataKeyFontBackground = BrushSerializer.Deserialize(sqlItem.X61);
            dataKeyFontFamily = new FontFamily(sqlItem.X62);
            dataKeyFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X63);

            dataKeyRotation = double.Parse(sqlItem.X64, System.Globalization.CultureInfo.InvariantCulture);
            dataKeyOffsetX = double.Parse(sqlItem.X65, System.Globalization.CultureInfo.InvariantCulture);
            dataKeyOffsetY = double.Parse(sqlItem.X66, System.Globalization.CultureInfo.InvariantCulture);

            // Data label is group 5: 2 + 13 × 5 = X67 through X79.
            dataLabelVisible = sqlItem.X67 == "1";
            dataLabelDock = FontSerializer.TextDockDeserialize(sqlItem.X68);
            dataLabelFontSize = double.Parse(sqlItem.X69, System.Globalization.CultureInfo.InvariantCulture);

            dataLabelFontStyle = FontSerializer.StyleDeserialize(sqlItem.X70);
            dataLabelFontWeight = FontSerializer.WeightDeserialize(sqlItem.X71);
            dataLabelFontStretch = FontSerializer.StretchDeserialize(sqlItem.X72);
            dataLabelFontColor = BrushSerializer.Deserialize(sqlItem.X73);
            dataLabelFontBackground = BrushSerializer.Deserialize(sqlItem.X74);
            dataLabelFontFamily = new FontFamily(sqlItem.X75);
            dataLabelFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X76);

            dataLabelRotation = double.Parse(sqlItem.X77, System.Globalization.CultureInfo.InvariantCulture);
            dataLabelOffsetX = double.Parse(sqlItem.X78, System.Globalization.CultureInfo.InvariantCulture);
            dataLabelOffsetY = double.Parse(sqlItem.X79, System.Globalization.CultureInfo.InvariantCulture);

            // Reference is group 6 and the last block, X80 through X92. X92 is the highest column
            // this constructor reads.
            referenceVisible = sqlItem.X80 == "1";
            referenceDock = FontSerializer.TextDockDeserialize(sqlItem.X81);
            referenceFontSize = double.Parse(sqlItem.X82, System.Globalization.CultureInfo.InvariantCulture);

            referenceFontStyle = FontSerializer.StyleDeserialize(sqlItem.X83);
            referenceFontWeight = FontSerializer.WeightDeserialize(sqlItem.X84);
            referenceFontStretch = FontSerializer.StretchDeserialize(sqlItem.X85);
            referenceFontColor = BrushSerializer.Deserialize(sqlItem.X86);
            referenceFontBackground = BrushSerializer.Deserialize(sqlItem.X87);
            // The reference family comes from X88 = 80 + 8, the last FontFamily built in this
            // constructor.
            referenceFontFamily = new FontFamily(sqlItem.X88);
            referenceFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X89);

            referenceRotation = double.Parse(sqlItem.X90, System.Globalization.CultureInfo.InvariantCulture);
            referenceOffsetX = double.Parse(sqlItem.X91, System.Globalization.CultureInfo.InvariantCulture);
            referenceOffsetY = double.Parse(sqlItem.X92, System.Globalization.CultureInfo.InvariantCulture);
        }
        #endregion Constructor

        #region GetSql
        // The 10-column textorientations row of this 99-column orientation is the one UpdateDatabase2
        // migrates it to (TorLoopPort layout).
        BELDANOR.Sql.SqlItem10 ITextOrientations.GetSql() => BELDANOR.Sql.UpdateDatabase2.UpdateTextOrientations_TorLoopPort(GetSql());

        // Produces the row that the SqlItem99 constructor reads back, column for column. Changing
        // a column index here needs the same change there, or saved pins reload with settings
        // shifted into the wrong members. A call to GetSql() on a TorDataPin variable resolves to
        // this public method. Only a call through an ITextOrientations reference reaches the
        // explicit implementation above, which wraps this result.
        public BELDANOR.Sql.SqlItem99 GetSql()
        {
            // Fills X00 through X92: the name, the constant "9" in X01, then the seven
            // thirteen-column groups in the same order and at the same offsets as the row
            // constructor. Booleans become "1" or "", doubles become invariant-culture text, font
            // families become their ToString text, and the remaining values go through
            // FontSerializer and BrushSerializer.
            return new BELDANOR.Sql.SqlItem99
            {
                X00 = name,
                X01 = "9",
                X02 = keyVisible == true ? "1" : "",
                X03 = FontSerializer.TextDockSerialize(keyDock),
                X04 = keyFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture),

                X05 = FontSerializer.StyleSerialize(keyFontStyle),
                X06 = FontSerializer.WeightSerialize(keyFontWeight),
                X07 = FontSerializer.StretchSerialize(keyFontStretch),
                X08 = BrushSerializer.Serialize(keyFontColor),
                X09 = BrushSerializer.Serialize(keyFontBackground),
                X10 = keyFontFamily.ToString(),
                X11 = FontSerializer.TextAlignmentSerialize(keyFontAlign),
                X12 = keyRotation.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X13 = keyOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X14 = keyOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture),

                X15 = counterVisible == true ? "1" : "",
                X16 = FontSerializer.TextDockSerialize(counterDock),
                X17 = counterFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X18 = FontSerializer.StyleSerialize(counterFontStyle),
                X19 = FontSerializer.WeightSerialize(counterFontWeight),
                X20 = FontSerializer.StretchSerialize(counterFontStretch),
                X21 = BrushSerializer.Serialize(counterFontColor),
                X22 = BrushSerializer.Serialize(counterFontBackground),
                X23 = counterFontFamily.ToString(),
                X24 = FontSerializer.TextAlignmentSerialize(counterFontAlign),
                X25 = counterRotation.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X26 = counterOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X27 = counterOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture),

                X28 = noteVisible == true ? "1" : "",
                X29 = FontSerializer.TextDockSerialize(noteDock),
                X30 = noteFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X31 = FontSerializer.StyleSerialize(noteFontStyle),
                X32 = FontSerializer.WeightSerialize(noteFontWeight),
                X33 = FontSerializer.StretchSerialize(noteFontStretch),
                X34 = BrushSerializer.Serialize(noteFontColor),
                X35 = BrushSerializer.Serialize(noteFontBackground),
                X36 = noteFontFamily.ToString(),
                X37 = FontSerializer.TextAlignmentSerialize(noteFontAlign),
                X38 = noteRotation.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X39 = noteOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X40 = noteOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture),

                X41 = dataInputVisible == true ? "1" : "",
                X42 = FontSerializer.TextDockSerialize(dataInputDock),
                X43 = dataInputFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X44 = FontSerializer.StyleSerialize(dataInputFontStyle),
                X45 = FontSerializer.WeightSerialize(dataInputFontWeight),
                X46 = FontSerializer.StretchSerialize(dataInputFontStretch),
                X47 = BrushSerializer.Serialize(dataInputFontColor),
                X48 = BrushSerializer.Serialize(dataInputFontBackground),
                X49 = dataInputFontFamily.ToString(),
                X50 = FontSerializer.TextAlignmentSerialize(dataInputFontAlign),
                X51 = dataInputRotation.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X52 = dataInputOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X53 = dataInputOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture),

                X54 = dataKeyVisible == true ? "1" : "",
                X55 = FontSerializer.TextDockSerialize(dataKeyDock),
                X56 = dataKeyFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X57 = FontSerializer.StyleSerialize(dataKeyFontStyle),
                X58 = FontSerializer.WeightSerialize(dataKeyFontWeight),
                X59 = FontSerializer.StretchSerialize(dataKeyFontStretch),
                X60 = BrushSerializer.Serialize(dataKeyFontColor),
                X61 = BrushSerializer.Serialize(dataKeyFontBackground),
                X62 = dataKeyFontFamily.ToString(),
                X63 = FontSerializer.TextAlignmentSerialize(dataKeyFontAlign),
                X64 = dataKeyRotation.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X65 = dataKeyOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X66 = dataKeyOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture),

                X67 = dataLabelVisible == true ? "1" : "",
                X68 = FontSerializer.TextDockSerialize(dataLabelDock),
                X69 = dataLabelFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X70 = FontSerializer.StyleSerialize(dataLabelFontStyle),
                X71 = FontSerializer.WeightSerialize(dataLabelFontWeight),
                X72 = FontSerializer.StretchSerialize(dataLabelFontStretch),
                X73 = BrushSerializer.Serialize(dataLabelFontColor),
                X74 = BrushSerializer.Serialize(dataLabelFontBackground),
                X75 = dataLabelFontFamily.ToString(),
                X76 = FontSerializer.TextAlignmentSerialize(dataLabelFontAlign),
                X77 = dataLabelRotation.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X78 = dataLabelOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X79 = dataLabelOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture),

                X80 = referenceVisible == true ? "1" : "",
                X81 = FontSerializer.TextDockSerialize(referenceDock),
                X82 = referenceFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X83 = FontSerializer.StyleSerialize(referenceFontStyle),
                X84 = FontSerializer.WeightSerialize(referenceFontWeight),
                X85 = FontSerializer.StretchSerialize(referenceFontStretch),
                X86 = BrushSerializer.Serialize(referenceFontColor),
                X87 = BrushSerializer.Serialize(referenceFontBackground),
                X88 = referenceFontFamily.ToString(),
                X89 = FontSerializer.TextAlignmentSerialize(referenceFontAlign),
                X90 = referenceRotation.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X91 = referenceOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture),
                X92 = referenceOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture)
            };
        }
        #endregion GetSql

        #region Copy
        // Returns an independent duplicate. Value-type settings (visibility, dock, size, style,
        // weight, stretch, alignment, rotation, offsets) are copied directly, each brush is cloned
        // and each font family is rebuilt from its Source name, so later edits to one instance's
        // brushes or families do not show in the other. Every brush and family member must be
        // non-null, because Clone or Source is called on each. PropertyChanged subscribers of the
        // original are not carried over to the copy.
        public ITextOrientations Copy()
        {
            // The parameterless constructor runs first and sets its defaults; the initializer then
            // overwrites all 92 settings. Any new setting added to the class must be added here
            // too, or the copy keeps the default for it. Assigning the private members raises no
            // PropertyChanged.
            return new TorDataPin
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

                noteVisible = this.noteVisible,
                noteDock = this.noteDock,
                noteFontSize = this.noteFontSize,
                noteFontStyle = this.noteFontStyle,
                noteFontWeight = this.noteFontWeight,
                noteFontStretch = this.noteFontStretch,
                noteFontColor = this.noteFontColor.Clone(),
                noteFontBackground = this.noteFontBackground.Clone(),
                noteFontFamily = new FontFamily(this.noteFontFamily.Source),
                noteFontAlign = this.noteFontAlign,
                noteRotation = this.noteRotation,
                noteOffsetX = this.noteOffsetX,
                noteOffsetY = this.noteOffsetY,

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

        #endregion Copy

        #region name
        // Private backing store for Name. GetSql writes it to X00, and both constructors set it.
        // Code inside the class, such as Copy, assigns this member directly and so bypasses the
        // change notification.
        string name { get; set; }
        // Category places Name under a "Basic" heading in a property grid that groups by
        // CategoryAttribute, apart from the seven text-group headings below.
        [System.ComponentModel.Category("Basic")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // The value is stored before OnPropertyChanged runs, so a handler that reads Name
                // back sees the new value. Every assignment raises the event, even when the value
                // is unchanged. Null is accepted here, and GetSql would then write null into X00.
                name = value;
                OnPropertyChanged("Name");
            }
        }
        #endregion name

        #region Key

        // Backing flag for KeyVisible. It is written to X02 as "1" or "" and read back as true
        // only for "1". The key group occupies X02 to X14, the first of the seven thirteen-column
        // blocks.
        bool keyVisible { get; set; }
        // All thirteen key properties share the "Key" category, so a grid that honors
        // CategoryAttribute lists them together. Each later group does the same under its own
        // name.
        [System.ComponentModel.Category("Key")]
        public bool KeyVisible
        {
            get
            {
                return keyVisible;
            }
            set
            {
                keyVisible = value;
                OnPropertyChanged("KeyVisible");
            }
        }

        // Dock side for the key text, stored in X03 in FontSerializer's dock text format and
        // defaulting to Top.
        TextOrientation keyDock { get; set; }
        [System.ComponentModel.Category("Key")]
        public TextOrientation KeyDock
        {
            get
            {
                return keyDock;
            }
            set
            {
                keyDock = value;
                OnPropertyChanged("KeyDock");
            }
        }

        // Key font size, stored in X04. The setter takes any double, including zero or negative
        // values; nothing in this class clamps it before it is saved.
        double keyFontSize;
        [System.ComponentModel.Category("Key")]
        public double KeyFontSize
        {
            get
            {
                return keyFontSize;
            }
            set
            {
                // Each setter in this class stores first and then raises PropertyChanged with a
                // string literal. That literal has to equal the property's own name, or bound
                // views keep showing the old value.
                keyFontSize = value;
                OnPropertyChanged("KeyFontSize");
            }
        }

        // FontStyle, FontWeight and FontStretch are WPF structs, so reading KeyFontStyle returns a
        // copy, and the stored value only changes through the setter. The three are written to
        // X05, X06 and X07.
        FontStyle keyFontStyle;
        [System.ComponentModel.Category("Key")]
        public FontStyle KeyFontStyle
        {
            get
            {
                return keyFontStyle;
            }
            set
            {
                keyFontStyle = value;
                OnPropertyChanged("KeyFontStyle");
            }
        }

        FontWeight keyFontWeight;
        [System.ComponentModel.Category("Key")]
        public FontWeight KeyFontWeight
        {
            get
            {
                return keyFontWeight;
            }
            set
            {
                keyFontWeight = value;
                OnPropertyChanged("KeyFontWeight");
            }
        }

        FontStretch keyFontStretch;
        [System.ComponentModel.Category("Key")]
        public FontStretch KeyFontStretch
        {
            get
            {
                return keyFontStretch;
            }
            set
            {
                keyFontStretch = value;
                OnPropertyChanged("KeyFontStretch");
            }
        }

        // Brush members hold a reference, and KeyFontColor returns the same instance the pin
        // stores. Changing a property of that brush alters this pin without raising
        // PropertyChanged, and a default brush is frozen and throws if changed. Saved to X08
        // through BrushSerializer.
        Brush keyFontColor;
        [System.ComponentModel.Category("Key")]
        public Brush KeyFontColor
        {
            get
            {
                return keyFontColor;
            }
            set
            {
                keyFontColor = value;
                OnPropertyChanged("KeyFontColor");
            }
        }

        // Background behind the key text, transparent by default and stored in X09. Copy clones it
        // in the same way as the foreground brush.
        Brush keyFontBackground;
        [System.ComponentModel.Category("Key")]
        public Brush KeyFontBackground
        {
            get
            {
                return keyFontBackground;
            }
            set
            {
                keyFontBackground = value;
                OnPropertyChanged("KeyFontBackground");
            }
        }

        // Key font family, saved as its ToString text in X10 and rebuilt by name when loading or
        // copying. Null is accepted by the setter, but GetSql and Copy both call a member on it
        // and would then throw.
        FontFamily keyFontFamily;
        [System.ComponentModel.Category("Key")]
        public FontFamily KeyFontFamily
        {
            get
            {
                return keyFontFamily;
            }
            set
            {
                keyFontFamily = value;
                OnPropertyChanged("KeyFontFamily");
            }
        }

        // Key alignment, X11; Left by default, converted through FontSerializer's alignment
        // methods.
        TextAlignment keyFontAlign;
        [System.ComponentModel.Category("Key")]
        public TextAlignment KeyFontAlign
        {
            get
            {
                return keyFontAlign;
            }
            set
            {
                keyFontAlign = value;
                OnPropertyChanged("KeyFontAlign");
            }
        }

        // Rotation of the key text, X12. The value is kept exactly as given, with no wrapping, so
        // 450 stays 450 rather than becoming 90.
        double keyRotation;
        [System.ComponentModel.Category("Key")]
        public double KeyRotation
        {
            get
            {
                return keyRotation;
            }
            set
            {
                keyRotation = value;
                OnPropertyChanged("KeyRotation");
            }
        }

        // The horizontal offset X13 and the vertical offset X14 below close the key block; the
        // counter block begins right after, at X15.
        double keyOffsetX;
        [System.ComponentModel.Category("Key")]
        public double KeyOffsetX
        {
            get
            {
                return keyOffsetX;
            }
            set
            {
                keyOffsetX = value;
                OnPropertyChanged("KeyOffsetX");
            }
        }

        double keyOffsetY;
        [System.ComponentModel.Category("Key")]
        public double KeyOffsetY
        {
            get
            {
                return keyOffsetY;
            }
            set
            {
                keyOffsetY = value;
                OnPropertyChanged("KeyOffsetY");
            }
        }
        #endregion Key

        #region Counter

        // Counter group, columns X15 to X27. Its members mirror the key group member for member,
        // with the same defaults and the same setter behavior.
        bool counterVisible { get; set; }
        [System.ComponentModel.Category("Counter")]
        public bool CounterVisible
        {
            get
            {
                return counterVisible;
            }
            set
            {
                counterVisible = value;
                OnPropertyChanged("CounterVisible");
            }
        }

        // Counter dock, X16 = 15 + 1.
        TextOrientation counterDock { get; set; }
        [System.ComponentModel.Category("Counter")]
        public TextOrientation CounterDock
        {
            get
            {
                return counterDock;
            }
            set
            {
                counterDock = value;
                OnPropertyChanged("CounterDock");
            }
        }
        
        // Counter font size, X17 = 15 + 2, the third offset in the block, parsed with the same
        // invariant rules as every size.
        double counterFontSize;
        [System.ComponentModel.Category("Counter")]
        public double CounterFontSize
        {
            get
            {
                return counterFontSize;
            }
            set
            {
                counterFontSize = value;
                OnPropertyChanged("CounterFontSize");
            }
        }

        // Counter style, weight and stretch sit at X18, X19 and X20 and are converted by
        // FontSerializer on save and load.
        FontStyle counterFontStyle;
        [System.ComponentModel.Category("Counter")]
        public FontStyle CounterFontStyle
        {
            get
            {
                return counterFontStyle;
            }
            set
            {
                counterFontStyle = value;
                OnPropertyChanged("CounterFontStyle");
            }
        }

        FontWeight counterFontWeight;
        [System.ComponentModel.Category("Counter")]
        public FontWeight CounterFontWeight
        {
            get
            {
                return counterFontWeight;
            }
            set
            {
                counterFontWeight = value;
                OnPropertyChanged("CounterFontWeight");
            }
        }

        FontStretch counterFontStretch;
        [System.ComponentModel.Category("Counter")]
        public FontStretch CounterFontStretch
        {
            get
            {
                return counterFontStretch;
            }
            set
            {
                counterFontStretch = value;
                OnPropertyChanged("CounterFontStretch");
            }
        }

        // Counter foreground brush, X21 = 15 + 6. Like every brush here it is exposed by
        // reference, so edits made through the getter skip notification.
        Brush counterFontColor;
        [System.ComponentModel.Category("Counter")]
        public Brush CounterFontColor
        {
            get
            {
                return counterFontColor;
            }
            set
            {
                counterFontColor = value;
                OnPropertyChanged("CounterFontColor");
            }
        }

        Brush counterFontBackground;
        [System.ComponentModel.Category("Counter")]
        public Brush CounterFontBackground
        {
            get
            {
                return counterFontBackground;
            }
            set
            {
                counterFontBackground = value;
                OnPropertyChanged("CounterFontBackground");
            }
        }

        FontFamily counterFontFamily;
        [System.ComponentModel.Category("Counter")]
        public FontFamily CounterFontFamily
        {
            get
            {
                return counterFontFamily;
            }
            set
            {
                counterFontFamily = value;
                OnPropertyChanged("CounterFontFamily");
            }
        }

        TextAlignment counterFontAlign;
        [System.ComponentModel.Category("Counter")]
        public TextAlignment CounterFontAlign
        {
            get
            {
                return counterFontAlign;
            }
            set
            {
                counterFontAlign = value;
                OnPropertyChanged("CounterFontAlign");
            }
        }

        // Counter rotation, X25 = 15 + 10; the offsets follow at X26 and X27.
        double counterRotation;
        [System.ComponentModel.Category("Counter")]
        public double CounterRotation
        {
            get
            {
                return counterRotation;
            }
            set
            {
                counterRotation = value;
                OnPropertyChanged("CounterRotation");
            }
        }

        double counterOffsetX;
        [System.ComponentModel.Category("Counter")]
        public double CounterOffsetX
        {
            get
            {
                return counterOffsetX;
            }
            set
            {
                counterOffsetX = value;
                OnPropertyChanged("CounterOffsetX");
            }
        }

        double counterOffsetY;
        [System.ComponentModel.Category("Counter")]
        public double CounterOffsetY
        {
            get
            {
                return counterOffsetY;
            }
            set
            {
                counterOffsetY = value;
                OnPropertyChanged("CounterOffsetY");
            }
        }
        #endregion Counter

        #region Note

        // Note group, X28 to X40. NoteVisible is read back as true only when X28 is exactly "1".
        bool noteVisible { get; set; }
        [System.ComponentModel.Category("Note")]
        public bool NoteVisible
        {
            get
            {
                return noteVisible;
            }
            set
            {
                noteVisible = value;
                OnPropertyChanged("NoteVisible");
            }
        }

        TextOrientation noteDock { get; set; }
        [System.ComponentModel.Category("Note")]
        public TextOrientation NoteDock
        {
            get
            {
                return noteDock;
            }
            set
            {
                noteDock = value;
                OnPropertyChanged("NoteDock");
            }
        }

        // Note font size, X30 = 28 + 2, defaulting to 12 like every group's size.
        double noteFontSize;
        [System.ComponentModel.Category("Note")]
        public double NoteFontSize
        {
            get
            {
                return noteFontSize;
            }
            set
            {
                noteFontSize = value;
                OnPropertyChanged("NoteFontSize");
            }
        }

        FontStyle noteFontStyle;
        [System.ComponentModel.Category("Note")]
        public FontStyle NoteFontStyle
        {
            get
            {
                return noteFontStyle;
            }
            set
            {
                noteFontStyle = value;
                OnPropertyChanged("NoteFontStyle");
            }
        }

        FontWeight noteFontWeight;
        [System.ComponentModel.Category("Note")]
        public FontWeight NoteFontWeight
        {
            get
            {
                return noteFontWeight;
            }
            set
            {
                noteFontWeight = value;
                OnPropertyChanged("NoteFontWeight");
            }
        }

        FontStretch noteFontStretch;
        [System.ComponentModel.Category("Note")]
        public FontStretch NoteFontStretch
        {
            get
            {
                return noteFontStretch;
            }
            set
            {
                noteFontStretch = value;
                OnPropertyChanged("NoteFontStretch");
            }
        }

        Brush noteFontColor;
        [System.ComponentModel.Category("Note")]
        public Brush NoteFontColor
        {
            get
            {
                return noteFontColor;
            }
            set
            {
                noteFontColor = value;
                OnPropertyChanged("NoteFontColor");
            }
        }

        Brush noteFontBackground;
        [System.ComponentModel.Category("Note")]
        public Brush NoteFontBackground
        {
            get
            {
                return noteFontBackground;
            }
            set
            {
                noteFontBackground = value;
                OnPropertyChanged("NoteFontBackground");
            }
        }

        // Note font family, X36 = 28 + 8. Copy rebuilds it from Source, so the copy gets its own
        // FontFamily object.
        FontFamily noteFontFamily;
        [System.ComponentModel.Category("Note")]
        public FontFamily NoteFontFamily
        {
            get
            {
                return noteFontFamily;
            }
            set
            {
                noteFontFamily = value;
                OnPropertyChanged("NoteFontFamily");
            }
        }

        TextAlignment noteFontAlign;
        [System.ComponentModel.Category("Note")]
        public TextAlignment NoteFontAlign
        {
            get
            {
                return noteFontAlign;
            }
            set
            {
                noteFontAlign = value;
                OnPropertyChanged("NoteFontAlign");
            }
        }

        // Note rotation, X38 = 28 + 10, with the offsets at X39 and X40.
        double noteRotation;
        [System.ComponentModel.Category("Note")]
        public double NoteRotation
        {
            get
            {
                return noteRotation;
            }
            set
            {
                noteRotation = value;
                OnPropertyChanged("NoteRotation");
            }
        }

        double noteOffsetX;
        [System.ComponentModel.Category("Note")]
        public double NoteOffsetX
        {
            get
            {
                return noteOffsetX;
            }
            set
            {
                noteOffsetX = value;
                OnPropertyChanged("NoteOffsetX");
            }
        }

        double noteOffsetY;
        [System.ComponentModel.Category("Note")]
        public double NoteOffsetY
        {
            get
            {
                return noteOffsetY;
            }
            set
            {
                noteOffsetY = value;
                OnPropertyChanged("NoteOffsetY");
            }
        }
        #endregion Note

        #region DataInput

        // Data input group, X41 to X53, listed under the "DataInput" category.
        bool dataInputVisible { get; set; }
        [System.ComponentModel.Category("DataInput")]
        public bool DataInputVisible
        {
            get
            {
                return dataInputVisible;
            }
            set
            {
                dataInputVisible = value;
                OnPropertyChanged("DataInputVisible");
            }
        }

        TextOrientation dataInputDock { get; set; }
        [System.ComponentModel.Category("DataInput")]
        public TextOrientation DataInputDock
        {
            get
            {
                return dataInputDock;
            }
            set
            {
                dataInputDock = value;
                OnPropertyChanged("DataInputDock");
            }
        }

        double dataInputFontSize;
        [System.ComponentModel.Category("DataInput")]
        public double DataInputFontSize
        {
            get
            {
                return dataInputFontSize;
            }
            set
            {
                dataInputFontSize = value;
                OnPropertyChanged("DataInputFontSize");
            }
        }

        // Data input style X44, weight X45 and stretch X46.
        FontStyle dataInputFontStyle;
        [System.ComponentModel.Category("DataInput")]
        public FontStyle DataInputFontStyle
        {
            get
            {
                return dataInputFontStyle;
            }
            set
            {
                dataInputFontStyle = value;
                OnPropertyChanged("DataInputFontStyle");
            }
        }

        FontWeight dataInputFontWeight;
        [System.ComponentModel.Category("DataInput")]
        public FontWeight DataInputFontWeight
        {
            get
            {
                return dataInputFontWeight;
            }
            set
            {
                dataInputFontWeight = value;
                OnPropertyChanged("DataInputFontWeight");
            }
        }

        FontStretch dataInputFontStretch;
        [System.ComponentModel.Category("DataInput")]
        public FontStretch DataInputFontStretch
        {
            get
            {
                return dataInputFontStretch;
            }
            set
            {
                dataInputFontStretch = value;
                OnPropertyChanged("DataInputFontStretch");
            }
        }

        // Data input foreground brush, X47 = 41 + 6; the background follows at X48.
        Brush dataInputFontColor;
        [System.ComponentModel.Category("DataInput")]
        public Brush DataInputFontColor
        {
            get
            {
                return dataInputFontColor;
            }
            set
            {
                dataInputFontColor = value;
                OnPropertyChanged("DataInputFontColor");
            }
        }

        Brush dataInputFontBackground;
        [System.ComponentModel.Category("DataInput")]
        public Brush DataInputFontBackground
        {
            get
            {
                return dataInputFontBackground;
            }
            set
            {
                dataInputFontBackground = value;
                OnPropertyChanged("DataInputFontBackground");
            }
        }

        FontFamily dataInputFontFamily;
        [System.ComponentModel.Category("DataInput")]
        public FontFamily DataInputFontFamily
        {
            get
            {
                return dataInputFontFamily;
            }
            set
            {
                dataInputFontFamily = value;
                OnPropertyChanged("DataInputFontFamily");
            }
        }

        // Data input alignment, X50 = 41 + 9, written and read through FontSerializer's alignment
        // methods.
        TextAlignment dataInputFontAlign;
        [System.ComponentModel.Category("DataInput")]
        public TextAlignment DataInputFontAlign
        {
            get
            {
                return dataInputFontAlign;
            }
            set
            {
                dataInputFontAlign = value;
                OnPropertyChanged("DataInputFontAlign");
            }
        }

        double dataInputRotation;
        [System.ComponentModel.Category("DataInput")]
        public double DataInputRotation
        {
            get
            {
                return dataInputRotation;
            }
            set
            {
                dataInputRotation = value;
                OnPropertyChanged("DataInputRotation");
            }
        }

        double dataInputOffsetX;
        [System.ComponentModel.Category("DataInput")]
        public double DataInputOffsetX
        {
            get
            {
                return dataInputOffsetX;
            }
            set
            {
                dataInputOffsetX = value;
                OnPropertyChanged("DataInputOffsetX");
            }
        }

        // Data input vertical offset, X53, the last column of its block; data key starts at X54.
        double dataInputOffsetY;
        [System.ComponentModel.Category("DataInput")]
        public double DataInputOffsetY
        {
            get
            {
                return dataInputOffsetY;
            }
            set
            {
                dataInputOffsetY = value;
                OnPropertyChanged("DataInputOffsetY");
            }
        }
        #endregion DataInput

        #region DataKey

        // Data key group, X54 to X66, with the same thirteen settings and defaults as the key
        // group.
        bool dataKeyVisible { get; set; }
        [System.ComponentModel.Category("DataKey")]
        public bool DataKeyVisible
        {
            get
            {
                return dataKeyVisible;
            }
            set
            {
                dataKeyVisible = value;
                OnPropertyChanged("DataKeyVisible");
            }
        }

        TextOrientation dataKeyDock { get; set; }
        [System.ComponentModel.Category("DataKey")]
        public TextOrientation DataKeyDock
        {
            get
            {
                return dataKeyDock;
            }
            set
            {
                dataKeyDock = value;
                OnPropertyChanged("DataKeyDock");
            }
        }

        // Data key font size, X56 = 54 + 2.
        double dataKeyFontSize;
        [System.ComponentModel.Category("DataKey")]
        public double DataKeyFontSize
        {
            get
            {
                return dataKeyFontSize;
            }
            set
            {
                dataKeyFontSize = value;
                OnPropertyChanged("DataKeyFontSize");
            }
        }

        FontStyle dataKeyFontStyle;
        [System.ComponentModel.Category("DataKey")]
        public FontStyle DataKeyFontStyle
        {
            get
            {
                return dataKeyFontStyle;
            }
            set
            {
                dataKeyFontStyle = value;
                OnPropertyChanged("DataKeyFontStyle");
            }
        }

        FontWeight dataKeyFontWeight;
        [System.ComponentModel.Category("DataKey")]
        public FontWeight DataKeyFontWeight
        {
            get
            {
                return dataKeyFontWeight;
            }
            set
            {
                dataKeyFontWeight = value;
                OnPropertyChanged("DataKeyFontWeight");
            }
        }

        FontStretch dataKeyFontStretch;
        [System.ComponentModel.Category("DataKey")]
        public FontStretch DataKeyFontStretch
        {
            get
            {
                return dataKeyFontStretch;
            }
            set
            {
                dataKeyFontStretch = value;
                OnPropertyChanged("DataKeyFontStretch");
            }
        }

        Brush dataKeyFontColor;
        [System.ComponentModel.Category("DataKey")]
        public Brush DataKeyFontColor
        {
            get
            {
                return dataKeyFontColor;
            }
            set
            {
                dataKeyFontColor = value;
                OnPropertyChanged("DataKeyFontColor");
            }
        }

        Brush dataKeyFontBackground;
        [System.ComponentModel.Category("DataKey")]
        public Brush DataKeyFontBackground
        {
            get
            {
                return dataKeyFontBackground;
            }
            set
            {
                dataKeyFontBackground = value;
                OnPropertyChanged("DataKeyFontBackground");
            }
        }

        // Data key font family, X62 = 54 + 8.
        FontFamily dataKeyFontFamily;
        [System.ComponentModel.Category("DataKey")]
        public FontFamily DataKeyFontFamily
        {
            get
            {
                return dataKeyFontFamily;
            }
            set
            {
                dataKeyFontFamily = value;
                OnPropertyChanged("DataKeyFontFamily");
            }
        }

        TextAlignment dataKeyFontAlign;
        [System.ComponentModel.Category("DataKey")]
        public TextAlignment DataKeyFontAlign
        {
            get
            {
                return dataKeyFontAlign;
            }
            set
            {
                dataKeyFontAlign = value;
                OnPropertyChanged("DataKeyFontAlign");
            }
        }

        double dataKeyRotation;
        [System.ComponentModel.Category("DataKey")]
        public double DataKeyRotation
        {
            get
            {
                return dataKeyRotation;
            }
            set
            {
                dataKeyRotation = value;
                OnPropertyChanged("DataKeyRotation");
            }
        }

        double dataKeyOffsetX;
        [System.ComponentModel.Category("DataKey")]
        public double DataKeyOffsetX
        {
            get
            {
                return dataKeyOffsetX;
            }
            set
            {
                dataKeyOffsetX = value;
                OnPropertyChanged("DataKeyOffsetX");
            }
        }

        // Data key vertical offset, X66; data label follows from X67.
        double dataKeyOffsetY;
        [System.ComponentModel.Category("DataKey")]
        public double DataKeyOffsetY
        {
            get
            {
                return dataKeyOffsetY;
            }
            set
            {
                dataKeyOffsetY = value;
                OnPropertyChanged("DataKeyOffsetY");
            }
        }
        #endregion DataKey

        #region DataLabel

        // Data label group, X67 to X79.
        bool dataLabelVisible { get; set; }
        [System.ComponentModel.Category("DataLabel")]
        public bool DataLabelVisible
        {
            get
            {
                return dataLabelVisible;
            }
            set
            {
                dataLabelVisible = value;
                OnPropertyChanged("DataLabelVisible");
            }
        }

        TextOrientation dataLabelDock { get; set; }
        [System.ComponentModel.Category("DataLabel")]
        public TextOrientation DataLabelDock
        {
            get
            {
                return dataLabelDock;
            }
            set
            {
                dataLabelDock = value;
                OnPropertyChanged("DataLabelDock");
            }
        }

        double dataLabelFontSize;
        [System.ComponentModel.Category("DataLabel")]
        public double DataLabelFontSize
        {
            get
            {
                return dataLabelFontSize;
            }
            set
            {
                dataLabelFontSize = value;
                OnPropertyChanged("DataLabelFontSize");
            }
        }

        // Data label style X70, weight X71 and stretch X72.
        FontStyle dataLabelFontStyle;
        [System.ComponentModel.Category("DataLabel")]
        public FontStyle DataLabelFontStyle
        {
            get
            {
                return dataLabelFontStyle;
            }
            set
            {
                dataLabelFontStyle = value;
                OnPropertyChanged("DataLabelFontStyle");
            }
        }

        FontWeight dataLabelFontWeight;
        [System.ComponentModel.Category("DataLabel")]
        public FontWeight DataLabelFontWeight
        {
            get
            {
                return dataLabelFontWeight;
            }
            set
            {
                dataLabelFontWeight = value;
                OnPropertyChanged("DataLabelFontWeight");
            }
        }

        FontStretch dataLabelFontStretch;
        [System.ComponentModel.Category("DataLabel")]
        public FontStretch DataLabelFontStretch
        {
            get
            {
                return dataLabelFontStretch;
            }
            set
            {
                dataLabelFontStretch = value;
                OnPropertyChanged("DataLabelFontStretch");
            }
        }

        // Data label foreground, X73 = 67 + 6; the background sits at X74.
        Brush dataLabelFontColor;
        [System.ComponentModel.Category("DataLabel")]
        public Brush DataLabelFontColor
        {
            get
            {
                return dataLabelFontColor;
            }
            set
            {
                dataLabelFontColor = value;
                OnPropertyChanged("DataLabelFontColor");
            }
        }

        Brush dataLabelFontBackground;
        [System.ComponentModel.Category("DataLabel")]
        public Brush DataLabelFontBackground
        {
            get
            {
                return dataLabelFontBackground;
            }
            set
            {
                dataLabelFontBackground = value;
                OnPropertyChanged("DataLabelFontBackground");
            }
        }

        FontFamily dataLabelFontFamily;
        [System.ComponentModel.Category("DataLabel")]
        public FontFamily DataLabelFontFamily
        {
            get
            {
                return dataLabelFontFamily;
            }
            set
            {
                dataLabelFontFamily = value;
                OnPropertyChanged("DataLabelFontFamily");
            }
        }

        TextAlignment dataLabelFontAlign;
        [System.ComponentModel.Category("DataLabel")]
        public TextAlignment DataLabelFontAlign
        {
            get
            {
                return dataLabelFontAlign;
            }
            set
            {
                dataLabelFontAlign = value;
                OnPropertyChanged("DataLabelFontAlign");
            }
        }

        // Data label rotation, X77 = 67 + 10.
        double dataLabelRotation;
        [System.ComponentModel.Category("DataLabel")]
        public double DataLabelRotation
        {
            get
            {
                return dataLabelRotation;
            }
            set
            {
                dataLabelRotation = value;
                OnPropertyChanged("DataLabelRotation");
            }
        }

        double dataLabelOffsetX;
        [System.ComponentModel.Category("DataLabel")]
        public double DataLabelOffsetX
        {
            get
            {
                return dataLabelOffsetX;
            }
            set
            {
                dataLabelOffsetX = value;
                OnPropertyChanged("DataLabelOffsetX");
            }
        }

        double dataLabelOffsetY;
        [System.ComponentModel.Category("DataLabel")]
        public double DataLabelOffsetY
        {
            get
            {
                return dataLabelOffsetY;
            }
            set
            {
                dataLabelOffsetY = value;
                OnPropertyChanged("DataLabelOffsetY");
            }
        }
        #endregion DataLabel

        #region Reference

        // Reference group, the last block: X80 to X92. ReferenceVisible lives in X80.
        bool referenceVisible { get; set; }
        [System.ComponentModel.Category("Reference")]
        public bool ReferenceVisible
        {
            get
            {
                return referenceVisible;
            }
            set
            {
                referenceVisible = value;
                OnPropertyChanged("ReferenceVisible");
            }
        }

        TextOrientation referenceDock { get; set; }
        [System.ComponentModel.Category("Reference")]
        public TextOrientation ReferenceDock
        {
            get
            {
                return referenceDock;
            }
            set
            {
                referenceDock = value;
                OnPropertyChanged("ReferenceDock");
            }
        }

        // Reference font size, X82 = 80 + 2.
        double referenceFontSize;
        [System.ComponentModel.Category("Reference")]
        public double ReferenceFontSize
        {
            get
            {
                return referenceFontSize;
            }
            set
            {
                referenceFontSize = value;
                OnPropertyChanged("ReferenceFontSize");
            }
        }

        FontStyle referenceFontStyle;
        [System.ComponentModel.Category("Reference")]
        public FontStyle ReferenceFontStyle
        {
            get
            {
                return referenceFontStyle;
            }
            set
            {
                referenceFontStyle = value;
                OnPropertyChanged("ReferenceFontStyle");
            }
        }

        FontWeight referenceFontWeight;
        [System.ComponentModel.Category("Reference")]
        public FontWeight ReferenceFontWeight
        {
            get
            {
                return referenceFontWeight;
            }
            set
            {
                referenceFontWeight = value;
                OnPropertyChanged("ReferenceFontWeight");
            }
        }

        // Reference stretch, X85 = 80 + 5.
        FontStretch referenceFontStretch;
        [System.ComponentModel.Category("Reference")]
        public FontStretch ReferenceFontStretch
        {
            get
            {
                return referenceFontStretch;
            }
            set
            {
                referenceFontStretch = value;
                OnPropertyChanged("ReferenceFontStretch");
            }
        }

        Brush referenceFontColor;
        [System.ComponentModel.Category("Reference")]
        public Brush ReferenceFontColor
        {
            get
            {
                return referenceFontColor;
            }
            set
            {
                referenceFontColor = value;
                OnPropertyChanged("ReferenceFontColor");
            }
        }

        Brush referenceFontBackground;
        [System.ComponentModel.Category("Reference")]
        public Brush ReferenceFontBackground
        {
            get
            {
                return referenceFontBackground;
            }
            set
            {
                referenceFontBackground = value;
                OnPropertyChanged("ReferenceFontBackground");
            }
        }

        // Reference font family, X88 = 80 + 8.
        FontFamily referenceFontFamily;
        [System.ComponentModel.Category("Reference")]
        public FontFamily ReferenceFontFamily
        {
            get
            {
                return referenceFontFamily;
            }
            set
            {
                referenceFontFamily = value;
                OnPropertyChanged("ReferenceFontFamily");
            }
        }

        // Reference alignment, X89 = 80 + 9.
        TextAlignment referenceFontAlign;
        [System.ComponentModel.Category("Reference")]
        public TextAlignment ReferenceFontAlign
        {
            get
            {
                return referenceFontAlign;
            }
            set
            {
                referenceFontAlign = value;
                OnPropertyChanged("ReferenceFontAlign");
            }
        }

        double referenceRotation;
        [System.ComponentModel.Category("Reference")]
        public double ReferenceRotation
        {
            get
            {
                return referenceRotation;
            }
            set
            {
                referenceRotation = value;
                OnPropertyChanged("ReferenceRotation");
            }
        }

        double referenceOffsetX;
        [System.ComponentModel.Category("Reference")]
        public double ReferenceOffsetX
        {
            get
            {
                return referenceOffsetX;
            }
            set
            {
                referenceOffsetX = value;
                OnPropertyChanged("ReferenceOffsetX");
            }
        }

        // Reference vertical offset, X92, the highest column GetSql writes and the row constructor
        // reads. A new setting would need a column after it in GetSql and the row constructor,
        // plus a line in Copy.
        double referenceOffsetY;
        [System.ComponentModel.Category("Reference")]
        public double ReferenceOffsetY
        {
            get
            {
                return referenceOffsetY;
            }
            set
            {
                referenceOffsetY = value;
                OnPropertyChanged("ReferenceOffsetY");
            }
        }
        #endregion Reference

        #region PropertyChanged

        // Part of INotifyPropertyChanged, which WPF bindings listen to. It stays null until a
        // handler subscribes, hence the nullable type. Copy does not transfer subscribers to the
        // new instance.
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        // Notify when a property value is changed
        protected void OnPropertyChanged(string name)
        {
            // The null-conditional call does nothing when no handler is attached, so setters work
            // before any view subscribes. Inside this method the parameter called name hides the
            // private name property, so it refers only to the property name being announced, never
            // to the pin's Name.
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
        #endregion PropertyChanged
    }

}
