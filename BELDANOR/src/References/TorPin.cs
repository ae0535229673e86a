/*
 * Holds the label formatting for a pin element as four parallel groups (key, counter, voltage,
 * note). Each group has a visibility flag, dock side, font size, style, weight and stretch,
 * foreground and background brushes, font family, alignment, rotation and X/Y offsets. The
 * parameterless constructor fills every group with the same defaults. GetSql flattens the object
 * into the string columns of a SqlItem99, and the SqlItem99 constructor reads those same columns
 * back, so the two column maps must stay in step. The explicit ITextOrientations.GetSql passes
 * that row through UpdateDatabase2 to get a SqlItem10, and Copy builds an independent duplicate.
 */
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR.References
{
    /// <summary>
    /// Each colour and background property name is paired with CustomColorPickerPalette, and each
    /// font-family property with CustomFontFamilyEditor. That is three entries per label group,
    /// twelve in all. The first argument is a plain string that the compiler does not check against
    /// the property names. A renamed property or a new group therefore needs its entry updated here
    /// by hand.
    /// </summary>
    [Editor("KeyFontColor", typeof(CustomColorPickerPalette))]
    [Editor("KeyFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("KeyFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("CounterFontColor", typeof(CustomColorPickerPalette))]
    [Editor("CounterFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("CounterFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("VoltageFontColor", typeof(CustomColorPickerPalette))]
    [Editor("VoltageFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("VoltageFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("NoteFontColor", typeof(CustomColorPickerPalette))]
    [Editor("NoteFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("NoteFontFamily", typeof(CustomFontFamilyEditor))]
    public class TorPin : ITextOrientations, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds the default orientation. All four groups start hidden, docked at
        /// TextOrientation.Top, with size 12, normal Segoe UI text in black on a transparent
        /// background, left-aligned, unrotated and unshifted. Copy starts from this constructor and
        /// then overwrites every member. A member added here must also be added to Copy, or
        /// duplicates will silently keep the default.
        /// </summary>
        public TorPin()
        {
            // Default name, written to column X00 on save. The Name property can replace it later.
            name = "Loop - Pin";

            // Key group defaults. GetSql stores this group in columns X02 to X14.
            keyVisible = false;
            keyDock = TextOrientation.Top;
            keyFontSize = 12.0;
            keyFontStyle = FontStyles.Normal;
            keyFontWeight = FontWeights.Normal;
            keyFontStretch = FontStretches.Normal;
            // Brushes.Black and Brushes.Transparent are shared, frozen WPF instances. Copy clones
            // them, so a duplicate never holds the same brush object as its source.
            keyFontColor = Brushes.Black;
            keyFontBackground = Brushes.Transparent;
            // Each group gets its own FontFamily instance. GetSql saves its ToString text, and the
            // SqlItem99 constructor passes that text back to new FontFamily.
            keyFontFamily = new FontFamily("Segoe UI");
            keyFontAlign = TextAlignment.Left;
            keyRotation = 0.0;
            keyOffsetX = 0.0;
            keyOffsetY = 0.0;

            // Counter group: the same defaults as the key group, stored in columns X15 to X27.
            counterVisible = false;
            counterDock = TextOrientation.Top;
            counterFontSize = 12.0;
            counterFontStyle = FontStyles.Normal;
            counterFontWeight = FontWeights.Normal;
            counterFontStretch = FontStretches.Normal;
            counterFontColor = Brushes.Black;
            counterFontBackground = Brushes.Transparent;
            counterFontFamily = new FontFamily("Segoe UI");
            counterFontAlign = TextAlignment.Left;
            counterRotation = 0.0;
            counterOffsetX = 0.0;
            counterOffsetY = 0.0;

            // Voltage group: the same defaults again, stored in columns X28 to X40.
            voltageVisible = false;
            voltageDock = TextOrientation.Top;
            voltageFontSize = 12.0;
            voltageFontStyle = FontStyles.Normal;
            voltageFontWeight = FontWeights.Normal;
            voltageFontStretch = FontStretches.Normal;
            voltageFontColor = Brushes.Black;
            voltageFontBackground = Brushes.Transparent;
            voltageFontFamily = new FontFamily("Segoe UI");
            voltageFontAlign = TextAlignment.Left;
            voltageRotation = 0.0;
            voltageOffsetX = 0.0;
            voltageOffsetY = 0.0;

            // Note group: the same defaults again, stored in columns X41 to X53, the last columns
            // GetSql writes.
            noteVisible = false;
            noteDock = TextOrientation.Top;
            noteFontSize = 12.0;
            noteFontStyle = FontStyles.Normal;
            noteFontWeight = FontWeights.Normal;
            noteFontStretch = FontStretches.Normal;
            noteFontColor = Brushes.Black;
            noteFontBackground = Brushes.Transparent;
            noteFontFamily = new FontFamily("Segoe UI");
            noteFontAlign = TextAlignment.Left;
            noteRotation = 0.0;
            noteOffsetX = 0.0;
            noteOffsetY = 0.0;
        }

        // The 10-column textorientations row of this 99-column orientation is the one UpdateDatabase2
        // migrates it to (TorLoopPin layout).
        BELDANOR.Sql.SqlItem10 ITextOrientations.GetSql() => BELDANOR.Sql.UpdateDatabase2.UpdateTextOrientations_TorLoopPin(GetSql());

        /// <summary>
        /// Flattens the object into one SqlItem99 row of strings. X00 holds the name and X01 the
        /// constant "8". Each group then takes 13 consecutive columns, starting at 2 + 13 × group
        /// index, in this order: visible, dock, size, style, weight, stretch, colour, background,
        /// family, alignment, rotation, offset X, offset Y. For the note group (index 3) that gives
        /// 41 for NoteVisible and 41 + 12 = 53 for NoteOffsetY. Columns after X53 keep whatever
        /// SqlItem99 gives them. Doubles use the invariant culture, so 12.5 is stored as "12.5" on
        /// any machine.
        /// </summary>
        public SqlItem99 GetSql() => new SqlItem99
        {
            X00 = name,
            X01 = "8",
            X02 = keyVisible ? "1" : "",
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
            X15 = counterVisible ? "1" : "",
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
            X28 = voltageVisible ? "1" : "",
            X29 = FontSerializer.TextDockSerialize(voltageDock),
            X30 = voltageFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture),
            X31 = FontSerializer.StyleSerialize(voltageFontStyle),
            X32 = FontSerializer.WeightSerialize(voltageFontWeight),
            X33 = FontSerializer.StretchSerialize(voltageFontStretch),
            X34 = BrushSerializer.Serialize(voltageFontColor),
            X35 = BrushSerializer.Serialize(voltageFontBackground),
            X36 = voltageFontFamily.ToString(),
            X37 = FontSerializer.TextAlignmentSerialize(voltageFontAlign),
            X38 = voltageRotation.ToString(System.Globalization.CultureInfo.InvariantCulture),
            X39 = voltageOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture),
            X40 = voltageOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture),
            X41 = noteVisible ? "1" : "",
            X42 = FontSerializer.TextDockSerialize(noteDock),
            X43 = noteFontSize.ToString(System.Globalization.CultureInfo.InvariantCulture),
            X44 = FontSerializer.StyleSerialize(noteFontStyle),
            X45 = FontSerializer.WeightSerialize(noteFontWeight),
            X46 = FontSerializer.StretchSerialize(noteFontStretch),
            X47 = BrushSerializer.Serialize(noteFontColor),
            X48 = BrushSerializer.Serialize(noteFontBackground),
            X49 = noteFontFamily.ToString(),
            X50 = FontSerializer.TextAlignmentSerialize(noteFontAlign),
            X51 = noteRotation.ToString(System.Globalization.CultureInfo.InvariantCulture),
            X52 = noteOffsetX.ToString(System.Globalization.CultureInfo.InvariantCulture),
            X53 = noteOffsetY.ToString(System.Globalization.CultureInfo.InvariantCulture)
        };

        /// <summary>
        /// Rebuilds an orientation from a row in the GetSql layout, reading the same column
        /// positions; X01 is not read. Every size, rotation and offset column must hold an
        /// invariant-culture number, because double.Parse throws on null, empty or malformed text.
        /// The family columns must also be non-null. The private members are set directly, so
        /// loading raises no PropertyChanged event.
        /// </summary>
        public TorPin(SqlItem99 sqlItem)
        {
            name = sqlItem.X00;

            // Only the exact string "1" counts as visible. The empty string GetSql writes for
            // false, a null, or any other text all yield false.
            keyVisible = sqlItem.X02 == "1";
            keyDock = FontSerializer.TextDockDeserialize(sqlItem.X03);
            // Parsing with the invariant culture matches GetSql. On a machine whose culture uses a
            // comma as the decimal separator and a dot for grouping, "12.5" parsed with the
            // current culture would come back as 125 instead of 12.5.
            keyFontSize = double.Parse(sqlItem.X04, System.Globalization.CultureInfo.InvariantCulture);
            keyFontStyle = FontSerializer.StyleDeserialize(sqlItem.X05);
            keyFontWeight = FontSerializer.WeightDeserialize(sqlItem.X06);
            keyFontStretch = FontSerializer.StretchDeserialize(sqlItem.X07);
            // Brush columns go back through BrushSerializer.Deserialize, the counterpart of the
            // Serialize calls in GetSql. The stored brush replaces the default entirely.
            keyFontColor = BrushSerializer.Deserialize(sqlItem.X08);
            keyFontBackground = BrushSerializer.Deserialize(sqlItem.X09);
            // The column holds the family's ToString text. A null value makes the FontFamily
            // constructor throw ArgumentNullException.
            keyFontFamily = new FontFamily(sqlItem.X10);
            keyFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X11);
            keyRotation = double.Parse(sqlItem.X12, System.Globalization.CultureInfo.InvariantCulture);
            keyOffsetX = double.Parse(sqlItem.X13, System.Globalization.CultureInfo.InvariantCulture);
            keyOffsetY = double.Parse(sqlItem.X14, System.Globalization.CultureInfo.InvariantCulture);

            // Counter group, read from X15 to X27 in the same per-group order as the key group.
            counterVisible = sqlItem.X15 == "1";
            counterDock = FontSerializer.TextDockDeserialize(sqlItem.X16);
            counterFontSize = double.Parse(sqlItem.X17, System.Globalization.CultureInfo.InvariantCulture);
            counterFontStyle = FontSerializer.StyleDeserialize(sqlItem.X18);
            counterFontWeight = FontSerializer.WeightDeserialize(sqlItem.X19);
            counterFontStretch = FontSerializer.StretchDeserialize(sqlItem.X20);
            counterFontColor = BrushSerializer.Deserialize(sqlItem.X21);
            counterFontBackground = BrushSerializer.Deserialize(sqlItem.X22);
            counterFontFamily = new FontFamily(sqlItem.X23);
            counterFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X24);
            counterRotation = double.Parse(sqlItem.X25, System.Globalization.CultureInfo.InvariantCulture);
            counterOffsetX = double.Parse(sqlItem.X26, System.Globalization.CultureInfo.InvariantCulture);
            counterOffsetY = double.Parse(sqlItem.X27, System.Globalization.CultureInfo.InvariantCulture);

            // Voltage group, read from X28 to X40.
            voltageVisible = sqlItem.X28 == "1";
            voltageDock = FontSerializer.TextDockDeserialize(sqlItem.X29);
            voltageFontSize = double.Parse(sqlItem.X30, System.Globalization.CultureInfo.InvariantCulture);
            voltageFontStyle = FontSerializer.StyleDeserialize(sqlItem.X31);
            voltageFontWeight = FontSerializer.WeightDeserialize(sqlItem.X32);
            voltageFontStretch = FontSerializer.StretchDeserialize(sqlItem.X33);
            voltageFontColor = BrushSerializer.Deserialize(sqlItem.X34);
            voltageFontBackground = BrushSerializer.Deserialize(sqlItem.X35);
            voltageFontFamily = new FontFamily(sqlItem.X36);
            voltageFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X37);
            voltageRotation = double.Parse(sqlItem.X38, System.Globalization.CultureInfo.InvariantCulture);
            voltageOffsetX = double.Parse(sqlItem.X39, System.Globalization.CultureInfo.InvariantCulture);
            voltageOffsetY = double.Parse(sqlItem.X40, System.Globalization.CultureInfo.InvariantCulture);

            // Note group, read from X41 to X53.
            noteVisible = sqlItem.X41 == "1";
            noteDock = FontSerializer.TextDockDeserialize(sqlItem.X42);
            noteFontSize = double.Parse(sqlItem.X43, System.Globalization.CultureInfo.InvariantCulture);
            noteFontStyle = FontSerializer.StyleDeserialize(sqlItem.X44);
            noteFontWeight = FontSerializer.WeightDeserialize(sqlItem.X45);
            noteFontStretch = FontSerializer.StretchDeserialize(sqlItem.X46);
            noteFontColor = BrushSerializer.Deserialize(sqlItem.X47);
            noteFontBackground = BrushSerializer.Deserialize(sqlItem.X48);
            noteFontFamily = new FontFamily(sqlItem.X49);
            noteFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X50);
            noteRotation = double.Parse(sqlItem.X51, System.Globalization.CultureInfo.InvariantCulture);
            noteOffsetX = double.Parse(sqlItem.X52, System.Globalization.CultureInfo.InvariantCulture);
            noteOffsetY = double.Parse(sqlItem.X53, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns a duplicate that shares no brush or font-family object with this instance.
        /// Brushes go through Freezable.Clone, which returns a modifiable copy even of a frozen
        /// brush such as Brushes.Black. Each family is rebuilt from its Source name. Value-type
        /// members and the immutable name string are copied as they are. A null brush or family in
        /// any group makes the call throw NullReferenceException.
        /// </summary>
        public ITextOrientations Copy()
        {
            // The object initializer runs after the parameterless constructor, so every default
            // set there is overwritten. A member left out of this list would keep its default
            // instead of the source's value. The initializer assigns private members directly, so
            // no PropertyChanged event fires.
            return new TorPin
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

                noteVisible = noteVisible,
                noteDock = noteDock,
                noteFontSize = noteFontSize,
                noteFontStyle = noteFontStyle,
                noteFontWeight = noteFontWeight,
                noteFontStretch = noteFontStretch,
                noteFontColor = noteFontColor.Clone(),
                noteFontBackground = noteFontBackground.Clone(),
                noteFontFamily = new FontFamily(noteFontFamily.Source),
                noteFontAlign = noteFontAlign,
                noteRotation = noteRotation,
                noteOffsetX = noteOffsetX,
                noteOffsetY = noteOffsetY
            };
        }

        /// <summary>
        /// Name, the four Visible flags and the four Dock values are backed by private
        /// auto-properties; the other members are plain fields. Either way, assigning the lowercase
        /// member skips the notification that the public setter raises.
        /// </summary>
        private string name { get; set; }
        /// <summary>
        /// Category sorts the public properties into Basic, Key, Counter, Voltage and Note sections
        /// in a property grid. Each setter stores the value and then raises PropertyChanged with
        /// its own name, even when the new value equals the old one.
        /// </summary>
        [Category("Basic")]
        public string Name { get => name; set { name = value; OnPropertyChanged(nameof(Name)); } }

        /// <summary>
        /// Saved as "1" for true and an empty string for false in X02. Reading it back treats only
        /// "1" as true.
        /// </summary>
        private bool keyVisible { get; set; }
        [Category("Key")]
        public bool KeyVisible { get => keyVisible; set { keyVisible = value; OnPropertyChanged(nameof(KeyVisible)); } }

        /// <summary>
        /// Saved through FontSerializer.TextDockSerialize in X03 and read back with the matching
        /// Deserialize call.
        /// </summary>
        private TextOrientation keyDock { get; set; }
        [Category("Key")]
        public TextOrientation KeyDock { get => keyDock; set { keyDock = value; OnPropertyChanged(nameof(KeyDock)); } }

        /// <summary>
        /// The setter does no range check. Any double it receives, zero or negative included, is
        /// stored and later written to X04 with the invariant culture.
        /// </summary>
        private double keyFontSize;
        [Category("Key")]
        public double KeyFontSize { get => keyFontSize; set { keyFontSize = value; OnPropertyChanged(nameof(KeyFontSize)); } }

        private FontStyle keyFontStyle;
        [Category("Key")]
        public FontStyle KeyFontStyle { get => keyFontStyle; set { keyFontStyle = value; OnPropertyChanged(nameof(KeyFontStyle)); } }

        private FontWeight keyFontWeight;
        [Category("Key")]
        public FontWeight KeyFontWeight { get => keyFontWeight; set { keyFontWeight = value; OnPropertyChanged(nameof(KeyFontWeight)); } }

        private FontStretch keyFontStretch;
        [Category("Key")]
        public FontStretch KeyFontStretch { get => keyFontStretch; set { keyFontStretch = value; OnPropertyChanged(nameof(KeyFontStretch)); } }

        /// <summary>
        /// The setter keeps the caller's brush object itself. A later change to that brush, if it
        /// is not frozen, shows up here too. Only Copy produces an independent brush.
        /// </summary>
        private Brush keyFontColor;
        [Category("Key")]
        public Brush KeyFontColor { get => keyFontColor; set { keyFontColor = value; OnPropertyChanged(nameof(KeyFontColor)); } }

        private Brush keyFontBackground;
        [Category("Key")]
        public Brush KeyFontBackground { get => keyFontBackground; set { keyFontBackground = value; OnPropertyChanged(nameof(KeyFontBackground)); } }

        /// <summary>
        /// Saved in X10 by its ToString text, while Copy rebuilds it from its Source name.
        /// </summary>
        private FontFamily keyFontFamily;
        [Category("Key")]
        public FontFamily KeyFontFamily { get => keyFontFamily; set { keyFontFamily = value; OnPropertyChanged(nameof(KeyFontFamily)); } }

        private TextAlignment keyFontAlign;
        [Category("Key")]
        public TextAlignment KeyFontAlign { get => keyFontAlign; set { keyFontAlign = value; OnPropertyChanged(nameof(KeyFontAlign)); } }

        /// <summary>
        /// Stored in X12 exactly as given, with no wrapping or unit conversion, so 370 is saved and
        /// reloaded as 370.
        /// </summary>
        private double keyRotation;
        [Category("Key")]
        public double KeyRotation { get => keyRotation; set { keyRotation = value; OnPropertyChanged(nameof(KeyRotation)); } }

        /// <summary>
        /// The two offsets go to X13 and X14. Like rotation, they are written and parsed with the
        /// invariant culture.
        /// </summary>
        private double keyOffsetX;
        [Category("Key")]
        public double KeyOffsetX { get => keyOffsetX; set { keyOffsetX = value; OnPropertyChanged(nameof(KeyOffsetX)); } }

        private double keyOffsetY;
        [Category("Key")]
        public double KeyOffsetY { get => keyOffsetY; set { keyOffsetY = value; OnPropertyChanged(nameof(KeyOffsetY)); } }

        /// <summary>
        /// Counter members mirror the key group one for one and are stored in columns X15 to X27. A
        /// change to one group's member list has to be repeated in the constructors, GetSql and
        /// Copy.
        /// </summary>
        private bool counterVisible { get; set; }
        [Category("Counter")]
        public bool CounterVisible { get => counterVisible; set { counterVisible = value; OnPropertyChanged(nameof(CounterVisible)); } }

        private TextOrientation counterDock { get; set; }
        [Category("Counter")]
        public TextOrientation CounterDock { get => counterDock; set { counterDock = value; OnPropertyChanged(nameof(CounterDock)); } }

        private double counterFontSize;
        [Category("Counter")]
        public double CounterFontSize { get => counterFontSize; set { counterFontSize = value; OnPropertyChanged(nameof(CounterFontSize)); } }

        private FontStyle counterFontStyle;
        [Category("Counter")]
        public FontStyle CounterFontStyle { get => counterFontStyle; set { counterFontStyle = value; OnPropertyChanged(nameof(CounterFontStyle)); } }

        private FontWeight counterFontWeight;
        [Category("Counter")]
        public FontWeight CounterFontWeight { get => counterFontWeight; set { counterFontWeight = value; OnPropertyChanged(nameof(CounterFontWeight)); } }

        private FontStretch counterFontStretch;
        [Category("Counter")]
        public FontStretch CounterFontStretch { get => counterFontStretch; set { counterFontStretch = value; OnPropertyChanged(nameof(CounterFontStretch)); } }

        private Brush counterFontColor;
        [Category("Counter")]
        public Brush CounterFontColor { get => counterFontColor; set { counterFontColor = value; OnPropertyChanged(nameof(CounterFontColor)); } }

        private Brush counterFontBackground;
        [Category("Counter")]
        public Brush CounterFontBackground { get => counterFontBackground; set { counterFontBackground = value; OnPropertyChanged(nameof(CounterFontBackground)); } }

        private FontFamily counterFontFamily;
        [Category("Counter")]
        public FontFamily CounterFontFamily { get => counterFontFamily; set { counterFontFamily = value; OnPropertyChanged(nameof(CounterFontFamily)); } }

        private TextAlignment counterFontAlign;
        [Category("Counter")]
        public TextAlignment CounterFontAlign { get => counterFontAlign; set { counterFontAlign = value; OnPropertyChanged(nameof(CounterFontAlign)); } }

        private double counterRotation;
        [Category("Counter")]
        public double CounterRotation { get => counterRotation; set { counterRotation = value; OnPropertyChanged(nameof(CounterRotation)); } }

        private double counterOffsetX;
        [Category("Counter")]
        public double CounterOffsetX { get => counterOffsetX; set { counterOffsetX = value; OnPropertyChanged(nameof(CounterOffsetX)); } }

        private double counterOffsetY;
        [Category("Counter")]
        public double CounterOffsetY { get => counterOffsetY; set { counterOffsetY = value; OnPropertyChanged(nameof(CounterOffsetY)); } }

        /// <summary>
        /// Voltage members mirror the key group one for one and are stored in columns X28 to X40.
        /// </summary>
        private bool voltageVisible { get; set; }
        [Category("Voltage")]
        public bool VoltageVisible { get => voltageVisible; set { voltageVisible = value; OnPropertyChanged(nameof(VoltageVisible)); } }

        private TextOrientation voltageDock { get; set; }
        [Category("Voltage")]
        public TextOrientation VoltageDock { get => voltageDock; set { voltageDock = value; OnPropertyChanged(nameof(VoltageDock)); } }

        private double voltageFontSize;
        [Category("Voltage")]
        public double VoltageFontSize { get => voltageFontSize; set { voltageFontSize = value; OnPropertyChanged(nameof(VoltageFontSize)); } }

        private FontStyle voltageFontStyle;
        [Category("Voltage")]
        public FontStyle VoltageFontStyle { get => voltageFontStyle; set { voltageFontStyle = value; OnPropertyChanged(nameof(VoltageFontStyle)); } }

        private FontWeight voltageFontWeight;
        [Category("Voltage")]
        public FontWeight VoltageFontWeight { get => voltageFontWeight; set { voltageFontWeight = value; OnPropertyChanged(nameof(VoltageFontWeight)); } }

        private FontStretch voltageFontStretch;
        [Category("Voltage")]
        public FontStretch VoltageFontStretch { get => voltageFontStretch; set { voltageFontStretch = value; OnPropertyChanged(nameof(VoltageFontStretch)); } }

        private Brush voltageFontColor;
        [Category("Voltage")]
        public Brush VoltageFontColor { get => voltageFontColor; set { voltageFontColor = value; OnPropertyChanged(nameof(VoltageFontColor)); } }

        private Brush voltageFontBackground;
        [Category("Voltage")]
        public Brush VoltageFontBackground { get => voltageFontBackground; set { voltageFontBackground = value; OnPropertyChanged(nameof(VoltageFontBackground)); } }

        private FontFamily voltageFontFamily;
        [Category("Voltage")]
        public FontFamily VoltageFontFamily { get => voltageFontFamily; set { voltageFontFamily = value; OnPropertyChanged(nameof(VoltageFontFamily)); } }

        private TextAlignment voltageFontAlign;
        [Category("Voltage")]
        public TextAlignment VoltageFontAlign { get => voltageFontAlign; set { voltageFontAlign = value; OnPropertyChanged(nameof(VoltageFontAlign)); } }

        private double voltageRotation;
        [Category("Voltage")]
        public double VoltageRotation { get => voltageRotation; set { voltageRotation = value; OnPropertyChanged(nameof(VoltageRotation)); } }

        private double voltageOffsetX;
        [Category("Voltage")]
        public double VoltageOffsetX { get => voltageOffsetX; set { voltageOffsetX = value; OnPropertyChanged(nameof(VoltageOffsetX)); } }

        private double voltageOffsetY;
        [Category("Voltage")]
        public double VoltageOffsetY { get => voltageOffsetY; set { voltageOffsetY = value; OnPropertyChanged(nameof(VoltageOffsetY)); } }

        /// <summary>
        /// Note members mirror the key group one for one and are stored in columns X41 to X53, the
        /// end of the written row.
        /// </summary>
        private bool noteVisible { get; set; }
        [Category("Note")]
        public bool NoteVisible { get => noteVisible; set { noteVisible = value; OnPropertyChanged(nameof(NoteVisible)); } }

        private TextOrientation noteDock { get; set; }
        [Category("Note")]
        public TextOrientation NoteDock { get => noteDock; set { noteDock = value; OnPropertyChanged(nameof(NoteDock)); } }

        private double noteFontSize;
        [Category("Note")]
        public double NoteFontSize { get => noteFontSize; set { noteFontSize = value; OnPropertyChanged(nameof(NoteFontSize)); } }

        private FontStyle noteFontStyle;
        [Category("Note")]
        public FontStyle NoteFontStyle { get => noteFontStyle; set { noteFontStyle = value; OnPropertyChanged(nameof(NoteFontStyle)); } }

        private FontWeight noteFontWeight;
        [Category("Note")]
        public FontWeight NoteFontWeight { get => noteFontWeight; set { noteFontWeight = value; OnPropertyChanged(nameof(NoteFontWeight)); } }

        private FontStretch noteFontStretch;
        [Category("Note")]
        public FontStretch NoteFontStretch { get => noteFontStretch; set { noteFontStretch = value; OnPropertyChanged(nameof(NoteFontStretch)); } }

        private Brush noteFontColor;
        [Category("Note")]
        public Brush NoteFontColor { get => noteFontColor; set { noteFontColor = value; OnPropertyChanged(nameof(NoteFontColor)); } }

        private Brush noteFontBackground;
        [Category("Note")]
        public Brush NoteFontBackground { get => noteFontBackground; set { noteFontBackground = value; OnPropertyChanged(nameof(NoteFontBackground)); } }

        private FontFamily noteFontFamily;
        [Category("Note")]
        public FontFamily NoteFontFamily { get => noteFontFamily; set { noteFontFamily = value; OnPropertyChanged(nameof(NoteFontFamily)); } }

        private TextAlignment noteFontAlign;
        [Category("Note")]
        public TextAlignment NoteFontAlign { get => noteFontAlign; set { noteFontAlign = value; OnPropertyChanged(nameof(NoteFontAlign)); } }

        private double noteRotation;
        [Category("Note")]
        public double NoteRotation { get => noteRotation; set { noteRotation = value; OnPropertyChanged(nameof(NoteRotation)); } }

        private double noteOffsetX;
        [Category("Note")]
        public double NoteOffsetX { get => noteOffsetX; set { noteOffsetX = value; OnPropertyChanged(nameof(NoteOffsetX)); } }

        private double noteOffsetY;
        [Category("Note")]
        public double NoteOffsetY { get => noteOffsetY; set { noteOffsetY = value; OnPropertyChanged(nameof(NoteOffsetY)); } }

        /// <summary>
        /// Raised by every public setter. The constructors and Copy write the private members
        /// directly and raise nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Passes the given property name straight into the event args. Setters supply it with
        /// nameof, so a renamed property keeps a matching notification.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // The null-conditional call makes this a no-op when no handler is attached, such as on
            // a freshly built or copied instance.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
