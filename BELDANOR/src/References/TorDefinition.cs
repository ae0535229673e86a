/*
 * Holds two sets of label text settings, one for "gauge" and one for "paint". Each set has
 * visibility, dock side, font size, style, weight and stretch, foreground and background brushes,
 * font family, alignment, rotation and X/Y offsets, all edited in a property grid grouped by
 * Category. Values are loaded from and saved to a 99-column SqlItem99 row in a fixed column order,
 * and the explicit ITextOrientations.GetSql passes that row to UpdateDatabase2 to get a 10-column
 * SqlItem10. The constructors and Copy write backing members directly, so only the public setters
 * raise PropertyChanged.
 */
using System.ComponentModel;
using System.Globalization;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System.Windows;
using System.Windows.Media;

namespace BELDANOR.References
{
    /// <summary>
    /// The first string in each Editor attribute is the name of a public property declared below,
    /// paired with its editor type, so renaming one of these properties means changing its string
    /// here too; both categories get the same three editors, for the two brushes and the font
    /// family.
    /// </summary>
    [Editor("GaugeFontColor", typeof(CustomColorPickerPalette))]
    [Editor("GaugeFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("GaugeFontFamily", typeof(CustomFontFamilyEditor))]
    [Editor("PaintFontColor", typeof(CustomColorPickerPalette))]
    [Editor("PaintFontBackground", typeof(CustomColorPickerPalette))]
    [Editor("PaintFontFamily", typeof(CustomFontFamilyEditor))]	
    public class TorDefinition : ITextOrientations, INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults for a new orientation: both sets hidden, docked Top, 12-point normal Segoe UI,
        /// black text on a transparent background, left aligned, with no rotation or offset. Copy
        /// also starts from this constructor and then overwrites every member.
        /// </summary>
        public TorDefinition()
        {
			name = "Loop - Definition";

			gaugeVisible = false;
			gaugeDock = TextOrientation.Top;
            gaugeFontSize = 12;
            gaugeFontStyle = FontStyles.Normal;
            gaugeFontWeight = FontWeights.Normal;
            gaugeFontStretch = FontStretches.Normal;
            gaugeFontColor = Brushes.Black;
            gaugeFontBackground = Brushes.Transparent;
            gaugeFontFamily = new FontFamily("Segoe UI");
			gaugeFontAlign = TextAlignment.Left;
			gaugeRotation = 0;
			gaugeOffsetX = 0;
			gaugeOffsetY = 0;
	
			paintVisible = false;
			paintDock = TextOrientation.Top;
            paintFontSize = 12;
            paintFontStyle = FontStyles.Normal;
            paintFontWeight = FontWeights.Normal;
            paintFontStretch = FontStretches.Normal;
            paintFontColor = Brushes.Black;
            paintFontBackground = Brushes.Transparent;
            paintFontFamily = new FontFamily("Segoe UI");
			paintFontAlign = TextAlignment.Left;
			paintRotation = 0;
			paintOffsetX = 0;
			paintOffsetY = 0;
        }


        /// <summary>
        /// Column layout, matched by GetSql: X00 is the name, X02–X14 the gauge set and X15–X27 the
        /// paint set, in the same member order for both sets. X01 is not read here. A null or
        /// non-numeric text in a numeric column makes double.Parse throw, so a bad row stops
        /// construction instead of giving partial defaults.
        /// </summary>
        public TorDefinition(SqlItem99 sqlItem)
        {
            name = sqlItem.X00;

            // Only the exact text "1" counts as visible; "", "0", "true" or null all give false,
            // which matches GetSql writing "" for hidden.
            gaugeVisible = (sqlItem.X02 == "1");
            gaugeDock = FontSerializer.TextDockDeserialize(sqlItem.X03);
            // The invariant culture makes "12.5" parse as twelve and a half even when the user's
            // locale uses a comma as the decimal separator, so rows written on one machine read
            // the same on another.
            gaugeFontSize = double.Parse(sqlItem.X04, CultureInfo.InvariantCulture);
            gaugeFontStyle = FontSerializer.StyleDeserialize(sqlItem.X05);
            gaugeFontWeight = FontSerializer.WeightDeserialize(sqlItem.X06);
            gaugeFontStretch = FontSerializer.StretchDeserialize(sqlItem.X07);
            // Brushes are rebuilt by BrushSerializer from the text that BrushSerializer.Serialize
            // wrote in GetSql, so the two must stay in step.
            gaugeFontColor = BrushSerializer.Deserialize(sqlItem.X08);
            gaugeFontBackground = BrushSerializer.Deserialize(sqlItem.X09);
            // The family is built from the stored name, which GetSql writes with
            // FontFamily.ToString().
            gaugeFontFamily = new FontFamily(sqlItem.X10);
            gaugeFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X11);
			gaugeRotation = double.Parse(sqlItem.X12, CultureInfo.InvariantCulture);
			gaugeOffsetX = double.Parse(sqlItem.X13, CultureInfo.InvariantCulture);
			gaugeOffsetY = double.Parse(sqlItem.X14, CultureInfo.InvariantCulture);

			paintVisible = (sqlItem.X15 == "1");
			// The paint set uses the same converters as the gauge set, shifted by 13 columns (X03
			// → X16, X04 → X17 and so on).
			paintDock = FontSerializer.TextDockDeserialize(sqlItem.X16);
            paintFontSize = double.Parse(sqlItem.X17, CultureInfo.InvariantCulture);
            paintFontStyle = FontSerializer.StyleDeserialize(sqlItem.X18);
            paintFontWeight = FontSerializer.WeightDeserialize(sqlItem.X19);
            paintFontStretch = FontSerializer.StretchDeserialize(sqlItem.X20);
            paintFontColor = BrushSerializer.Deserialize(sqlItem.X21);
            paintFontBackground = BrushSerializer.Deserialize(sqlItem.X22);
            paintFontFamily = new FontFamily(sqlItem.X23);
            paintFontAlign = FontSerializer.TextAlignmentDeserialize(sqlItem.X24);
			paintRotation = double.Parse(sqlItem.X25, CultureInfo.InvariantCulture);
			paintOffsetX = double.Parse(sqlItem.X26, CultureInfo.InvariantCulture);
			paintOffsetY = double.Parse(sqlItem.X27, CultureInfo.InvariantCulture);
		}


        // The 10-column textorientations row of this 99-column orientation is the one UpdateDatabase2
        // migrates it to (TorLoopDefinition layout).
        BELDANOR.Sql.SqlItem10 ITextOrientations.GetSql() => BELDANOR.Sql.UpdateDatabase2.UpdateTextOrientations_TorLoopDefinition(GetSql());

        /// <summary>
        /// Builds the 99-column row that the SqlItem99 constructor reads back, column for column.
        /// Columns from X28 on are left at whatever SqlItem99 gives them by default. The explicit
        /// ITextOrientations.GetSql above calls this method and passes its result to
        /// UpdateDatabase2.
        /// </summary>
        public SqlItem99 GetSql()
        {
            // X01 is always written as "7" and is never read by the constructor. Numbers use the
            // invariant culture, so a font size of 12.5 is stored as "12.5" on any locale, which
            // is the form the constructor parses.
            return new SqlItem99
            {
                X00 = name,
                X01 = "7",
                X02 = (gaugeVisible) ? "1" : "",
                X03 = FontSerializer.TextDockSerialize(gaugeDock),
                X04 = gaugeFontSize.ToString(CultureInfo.InvariantCulture),
                X05 = FontSerializer.StyleSerialize(gaugeFontStyle),
                X06 = FontSerializer.WeightSerialize(gaugeFontWeight),
                X07 = FontSerializer.StretchSerialize(gaugeFontStretch),
                X08 = BrushSerializer.Serialize(gaugeFontColor),
                X09 = BrushSerializer.Serialize(gaugeFontBackground),
                X10 = gaugeFontFamily.ToString(),
                X11 = FontSerializer.TextAlignmentSerialize(gaugeFontAlign),
				X12 = gaugeRotation.ToString(CultureInfo.InvariantCulture),
				X13 = gaugeOffsetX.ToString(CultureInfo.InvariantCulture),
				X14 = gaugeOffsetY.ToString(CultureInfo.InvariantCulture),
				X15 = (paintVisible) ? "1" : "",
                X16 = FontSerializer.TextDockSerialize(paintDock),
                X17 = paintFontSize.ToString(CultureInfo.InvariantCulture),
                X18 = FontSerializer.StyleSerialize(paintFontStyle),
                X19 = FontSerializer.WeightSerialize(paintFontWeight),
                X20 = FontSerializer.StretchSerialize(paintFontStretch),
                X21 = BrushSerializer.Serialize(paintFontColor),
                X22 = BrushSerializer.Serialize(paintFontBackground),
                X23 = paintFontFamily.ToString(),
                X24 = FontSerializer.TextAlignmentSerialize(paintFontAlign),
				X25 = paintRotation.ToString(CultureInfo.InvariantCulture),
				X26 = paintOffsetX.ToString(CultureInfo.InvariantCulture),
				X27 = paintOffsetY.ToString(CultureInfo.InvariantCulture),
			};
        }


        /// <summary>
        /// Starts from the default constructor and then sets every backing member, so no default
        /// survives and no PropertyChanged fires. Enums and struct values are copied by value,
        /// brushes through Brush.Clone and font families rebuilt from Source, so changing a brush
        /// on the copy does not change the original. Subscribers to PropertyChanged are not carried
        /// over. All four brushes and both font families must be non-null, because Clone and Source
        /// are called on them.
        /// </summary>
        public ITextOrientations Copy()
        {
            return new TorDefinition
            {
                name = name,

                gaugeVisible = gaugeVisible,
                gaugeDock = gaugeDock,
                gaugeFontSize = gaugeFontSize,
                gaugeFontStyle = gaugeFontStyle,
                gaugeFontWeight = gaugeFontWeight,
                gaugeFontStretch = gaugeFontStretch,
                gaugeFontColor = gaugeFontColor.Clone(),
                gaugeFontBackground = gaugeFontBackground.Clone(),
                gaugeFontFamily = new FontFamily(gaugeFontFamily.Source),
				gaugeFontAlign = gaugeFontAlign,
				gaugeRotation = gaugeRotation,
				gaugeOffsetX = gaugeOffsetX,
				gaugeOffsetY = gaugeOffsetY,

				paintVisible = paintVisible,
                paintDock = paintDock,
                paintFontSize = paintFontSize,
                paintFontStyle = paintFontStyle,
                paintFontWeight = paintFontWeight,
                paintFontStretch = paintFontStretch,
                paintFontColor = paintFontColor.Clone(),
                paintFontBackground = paintFontBackground.Clone(),
                paintFontFamily = new FontFamily(paintFontFamily.Source),
				paintFontAlign = paintFontAlign,
				paintRotation = paintRotation,
				paintOffsetX = paintOffsetX,
				paintOffsetY = paintOffsetY,
			};
        }


        /// <summary>
        /// Backing store for Name, declared as a private auto-property. Other backing members are
        /// plain fields; code in this class reads and writes both kinds the same way.
        /// </summary>
        string name { get; set; }
        /// <summary>
        /// Category names the property-grid group. Every setter below raises PropertyChanged with
        /// its public property name even when the new value equals the old one.
        /// </summary>
        [Category("Basic")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // The stored value is not checked; null or empty names are accepted and written as
                // X00 by GetSql.
                name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Stored in column X02 as "1" or "".
        /// </summary>
        bool gaugeVisible { get; set; }
        [Category("Gauge")]
        public bool GaugeVisible
        {
            get
            {
                return gaugeVisible;
            }
            set
            {
                gaugeVisible = value;
                OnPropertyChanged("GaugeVisible");
            }
        }

        /// <summary>
        /// Dock side of the gauge text, converted to and from X03 by
        /// FontSerializer.TextDockSerialize and TextDockDeserialize.
        /// </summary>
        TextOrientation gaugeDock { get; set; }
        [Category("Gauge")]
        public TextOrientation GaugeDock
        {
            get
            {
                return gaugeDock;
            }
            set
            {
                gaugeDock = value;
                OnPropertyChanged("GaugeDock");
            }
        }

        /// <summary>
        /// Font size, stored as invariant-culture text in X04. No range is enforced here, so zero
        /// or negative values are kept as given.
        /// </summary>
        double gaugeFontSize;
        [Category("Gauge")]
        public double GaugeFontSize
        {
            get
            {
                return gaugeFontSize;
            }
            set
            {
                gaugeFontSize = value;
                OnPropertyChanged("GaugeFontSize");
            }
        }

        FontStyle gaugeFontStyle;
        [Category("Gauge")]
        public FontStyle GaugeFontStyle
        {
            get
            {
                return gaugeFontStyle;
            }
            set
            {
                gaugeFontStyle = value;
                OnPropertyChanged("GaugeFontStyle");
            }
        }

        FontWeight gaugeFontWeight;
        [Category("Gauge")]
        public FontWeight GaugeFontWeight
        {
            get
            {
                return gaugeFontWeight;
            }
            set
            {
                gaugeFontWeight = value;
                OnPropertyChanged("GaugeFontWeight");
            }
        }

        FontStretch gaugeFontStretch;
        [Category("Gauge")]
        public FontStretch GaugeFontStretch
        {
            get
            {
                return gaugeFontStretch;
            }
            set
            {
                gaugeFontStretch = value;
                OnPropertyChanged("GaugeFontStretch");
            }
        }

        /// <summary>
        /// Text brush of the gauge label. Copy clones it, so it must not be set to null if the
        /// object will later be copied.
        /// </summary>
        Brush gaugeFontColor;
        [Category("Gauge")]
        public Brush GaugeFontColor
        {
            get
            {
                return gaugeFontColor;
            }
            set
            {
                gaugeFontColor = value;
                OnPropertyChanged("GaugeFontColor");
            }
        }

        Brush gaugeFontBackground;
        [Category("Gauge")]
        public Brush GaugeFontBackground
        {
            get
            {
                return gaugeFontBackground;
            }
            set
            {
                gaugeFontBackground = value;
                OnPropertyChanged("GaugeFontBackground");
            }
        }

        /// <summary>
        /// Stored in X10 through ToString() and rebuilt in the constructor and in Copy with new
        /// FontFamily.
        /// </summary>
        FontFamily gaugeFontFamily;
        [Category("Gauge")]
        public FontFamily GaugeFontFamily
        {
            get
            {
                return gaugeFontFamily;
            }
            set
            {
                gaugeFontFamily = value;
                OnPropertyChanged("GaugeFontFamily");
            }
        }

        TextAlignment gaugeFontAlign;
        [Category("Gauge")]
        public TextAlignment GaugeFontAlign
        {
            get
            {
                return gaugeFontAlign;
            }
            set
            {
                gaugeFontAlign = value;
                OnPropertyChanged("GaugeFontAlign");
            }
        }

        /// <summary>
        /// Rotation and the two offsets that follow are kept and stored without unit conversion or
        /// range checks, in X12, X13 and X14.
        /// </summary>
        double gaugeRotation;
        [Category("Gauge")]
        public double GaugeRotation
        {
            get
            {
                return gaugeRotation;
            }
            set
            {
                gaugeRotation = value;
                OnPropertyChanged("GaugeRotation");
            }
        }

        double gaugeOffsetX;
        [Category("Gauge")]
        public double GaugeOffsetX
        {
            get
            {
                return gaugeOffsetX;
            }
            set
            {
                gaugeOffsetX = value;
                OnPropertyChanged("GaugeOffsetX");
            }
        }
        double gaugeOffsetY;
        [Category("Gauge")]
        public double GaugeOffsetY
        {
            get
            {
                return gaugeOffsetY;
            }
            set
            {
                gaugeOffsetY = value;
                OnPropertyChanged("GaugeOffsetY");
            }
        }

        /// <summary>
        /// Paint set, stored in columns X15–X27 with the same rules as the gauge set above.
        /// </summary>
        bool paintVisible { get; set; }
        [Category("Paint")]
        public bool PaintVisible
        {
            get
            {
                return paintVisible;
            }
            set
            {
                paintVisible = value;
                OnPropertyChanged("PaintVisible");
            }
        }

        /// <summary>
        /// Converted to and from X16 by the same FontSerializer dock methods as GaugeDock.
        /// </summary>
        TextOrientation paintDock { get; set; }
        [Category("Paint")]
        public TextOrientation PaintDock
        {
            get
            {
                return paintDock;
            }
            set
            {
                paintDock = value;
                OnPropertyChanged("PaintDock");
            }
        }

        /// <summary>
        /// Stored in X17 as invariant-culture text; values are not range-checked.
        /// </summary>
        double paintFontSize;
        [Category("Paint")]
        public double PaintFontSize
        {
            get
            {
                return paintFontSize;
            }
            set
            {
                paintFontSize = value;
                OnPropertyChanged("PaintFontSize");
            }
        }

        FontStyle paintFontStyle;
        [Category("Paint")]
        public FontStyle PaintFontStyle
        {
            get
            {
                return paintFontStyle;
            }
            set
            {
                paintFontStyle = value;
                OnPropertyChanged("PaintFontStyle");
            }
        }

        FontWeight paintFontWeight;
        [Category("Paint")]
        public FontWeight PaintFontWeight
        {
            get
            {
                return paintFontWeight;
            }
            set
            {
                paintFontWeight = value;
                OnPropertyChanged("PaintFontWeight");
            }
        }

        FontStretch paintFontStretch;
        [Category("Paint")]
        public FontStretch PaintFontStretch
        {
            get
            {
                return paintFontStretch;
            }
            set
            {
                paintFontStretch = value;
                OnPropertyChanged("PaintFontStretch");
            }
        }

        /// <summary>
        /// Cloned by Copy like the gauge brushes, so it must stay non-null for Copy to work.
        /// </summary>
        Brush paintFontColor;
        [Category("Paint")]
        public Brush PaintFontColor
        {
            get
            {
                return paintFontColor;
            }
            set
            {
                paintFontColor = value;
                OnPropertyChanged("PaintFontColor");
            }
        }

        Brush paintFontBackground;
        [Category("Paint")]
        public Brush PaintFontBackground
        {
            get
            {
                return paintFontBackground;
            }
            set
            {
                paintFontBackground = value;
                OnPropertyChanged("PaintFontBackground");
            }
        }

        /// <summary>
        /// Written to X23 with ToString() and restored in Copy from Source.
        /// </summary>
        FontFamily paintFontFamily;
        [Category("Paint")]
        public FontFamily PaintFontFamily
        {
            get
            {
                return paintFontFamily;
            }
            set
            {
                paintFontFamily = value;
                OnPropertyChanged("PaintFontFamily");
            }
        }

        TextAlignment paintFontAlign;
        [Category("Paint")]
        public TextAlignment PaintFontAlign
        {
            get
            {
                return paintFontAlign;
            }
            set
            {
                paintFontAlign = value;
                OnPropertyChanged("PaintFontAlign");
            }
        }

        /// <summary>
        /// Paint rotation, stored in X25; X26 and X27 below hold the paint offsets.
        /// </summary>
        double paintRotation;
        [Category("Paint")]
        public double PaintRotation
        {
            get
            {
                return paintRotation;
            }
            set
            {
                paintRotation = value;
                OnPropertyChanged("PaintRotation");
            }
        }
        double paintOffsetX;
        [Category("Paint")]
        public double PaintOffsetX
        {
            get
            {
                return paintOffsetX;
            }
            set
            {
                paintOffsetX = value;
                OnPropertyChanged("PaintOffsetX");
            }
        }
        double paintOffsetY;
        [Category("Paint")]
        public double PaintOffsetY
        {
            get
            {
                return paintOffsetY;
            }
            set
            {
                paintOffsetY = value;
                OnPropertyChanged("PaintOffsetY");
            }
        }

        /// <summary>
        /// Raised only by the public setters, through OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null-conditional call skips raising the event when nothing is subscribed; each call
        /// allocates new event arguments carrying the given property name.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }



    }
}
