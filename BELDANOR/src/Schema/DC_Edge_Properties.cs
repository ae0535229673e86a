/*
 * Holds the display and text settings of one diagram edge as observable properties, so that bound
 * UI can edit them and be told of each change. Every property follows one pattern: a private
 * backing field, a getter that returns it, and a setter that stores and announces a new value only
 * when it differs from the stored one. The attributes on each property give a display-name string,
 * a sort order and, for some properties, an editor template key. The strings are passed to those
 * attributes exactly as written. No property checks its input and none depends on another, so
 * values can be set in any order.
 */
using BELDANOR.Enums;
using BELDANOR.Propertygird;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Every setter raises PropertyChanged through OnPropertyChanged with a nameof expression, so
    /// renaming a property keeps the announced name in step with it.
    /// </summary>
    public class DC_Edge_Properties : INotifyPropertyChanged
    {
        /// <summary>
        /// All backing fields start at their CLR defaults until a caller assigns them: false for
        /// booleans, 0 for doubles, null for strings and FontFamily, and the default value for
        /// structs and enums.
        /// </summary>
        private bool isLocked;

        /// <summary>
        /// The event stays null until a listener subscribes, and OnPropertyChanged checks for that
        /// before raising it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// SortOrder 6 is the lowest sort value in the class; all the edge and text properties use
        /// 35 or higher.
        /// </summary>
        [DisplayName("LANG.Locked")]
        [PropertyGridOptions(SortOrder = 6)]
        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                // Raising the event only on a real change means that assigning the current value
                // again is silent, so a listener that writes the same value back does not trigger
                // another notification.
                if (isLocked != value)
                {
                    isLocked = value;
                    OnPropertyChanged(nameof(IsLocked));
                }
            }
        }

        /// <summary>
        /// When there are no subscribers this does nothing. It is protected, so a derived class can
        /// raise change notifications for its own properties.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        private Color edge_Color;

        /// <summary>
        /// This property and FontColor both name the same editor template key and PropertyType, so
        /// they are edited the same way.
        /// </summary>
        [PropertyGridOptions(EditorDataTemplateResourceKey = "ColorEnumEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 35)]
        [DisplayName("LANG.Color")]
        public Color Edge_Color
        {
            get { return edge_Color; }
            set
            {
                // Color is a struct, so != compares colour values rather than references, and
                // assigning an equal colour built separately raises nothing.
                if (edge_Color != value)
                {
                    edge_Color = value;
                    OnPropertyChanged(nameof(Edge_Color));
                }
            }
        }

        /// <summary>
        /// The dash value is free text with no format check. Because string != compares contents,
        /// setting "" over null, or null over "", counts as a change and raises the event.
        /// </summary>
        private string edge_Dash;

        [DisplayName("LANG.Dash")]
        [PropertyGridOptions(SortOrder = 36)]
        public string Edge_Dash
        {
            get { return edge_Dash; }
            set
            {
                if (edge_Dash != value)
                {
                    edge_Dash = value;
                    OnPropertyChanged(nameof(Edge_Dash));
                }
            }
        }

        private double edge_Thickness;

        [PropertyGridOptions(EditorDataTemplateResourceKey = "NumberEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 37)]
        [DisplayName("LANG.Thickness")]
        public double Edge_Thickness
        {
            get { return edge_Thickness; }
            set
            {
                // With double !=, NaN never equals itself. Assigning NaN while the field already
                // holds NaN therefore stores it again and raises the event every time.
                if (edge_Thickness != value)
                {
                    edge_Thickness = value;
                    OnPropertyChanged(nameof(Edge_Thickness));
                }
            }
        }

        /// <summary>
        /// The Empty_* properties take sort values 40, 50, 60 and 70, between the groups 35–37,
        /// 42–45, 51–52, 61 and 71–87, and all use the "EmptyEditor" template. Their values are
        /// never read elsewhere in this class.
        /// </summary>
        private string empty_02;

        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 40)]
        [DisplayName("LANG.Empty")]
        public string Empty_02
        {
            get { return empty_02; }
            set
            {
                if (empty_02 != value)
                {
                    empty_02 = value;
                    OnPropertyChanged(nameof(Empty_02));
                }
            }
        }

        /// <summary>
        /// The four side flags are independent booleans, so any combination is accepted, including
        /// all four false or all four true.
        /// </summary>
        private bool edge_Top;

        [PropertyGridOptions(SortOrder = 42)]
        [DisplayName("LANG.ConnectionDown")]
        public bool Edge_Top
        {
            get { return edge_Top; }
            set
            {
                // Each flag raises its event only when it flips. Setting true on a flag that is
                // already true changes nothing.
                if (edge_Top != value)
                {
                    edge_Top = value;
                    OnPropertyChanged(nameof(Edge_Top));
                }
            }
        }

        private bool edge_Bottom;

        [PropertyGridOptions(SortOrder = 43)]
        [DisplayName("LANG.ConnectionTop")]
        public bool Edge_Bottom
        {
            get { return edge_Bottom; }
            set
            {
                if (edge_Bottom != value)
                {
                    edge_Bottom = value;
                    OnPropertyChanged(nameof(Edge_Bottom));
                }
            }
        }

        private bool edge_Left;

        [PropertyGridOptions(SortOrder = 44)]
        [DisplayName("LANG.ConnectionRight")]
        public bool Edge_Left
        {
            get { return edge_Left; }
            set
            {
                if (edge_Left != value)
                {
                    edge_Left = value;
                    OnPropertyChanged(nameof(Edge_Left));
                }
            }
        }

        private bool edge_Right;

        [PropertyGridOptions(SortOrder = 45)]
        [DisplayName("LANG.ConnectionLeft")]
        public bool Edge_Right
        {
            get { return edge_Right; }
            set
            {
                if (edge_Right != value)
                {
                    edge_Right = value;
                    OnPropertyChanged(nameof(Edge_Right));
                }
            }
        }

        private string empty_03;

        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 50)]
        [DisplayName("LANG.Empty")]
        public string Empty_03
        {
            get { return empty_03; }
            set
            {
                if (empty_03 != value)
                {
                    empty_03 = value;
                    OnPropertyChanged(nameof(Empty_03));
                }
            }
        }

        /// <summary>
        /// An enum property accepts any value of its underlying type, including one cast from an
        /// integer that has no named member, because the setter only compares and stores it.
        /// </summary>
        private EdgeSymbolStyle edge_Style;

        [PropertyGridOptions(SortOrder = 51)]
        [DisplayName("LANG.Style")]
        public EdgeSymbolStyle Edge_Style
        {
            get { return edge_Style; }
            set
            {
                if (edge_Style != value)
                {
                    edge_Style = value;
                    OnPropertyChanged(nameof(Edge_Style));
                }
            }
        }

        private bool edge_Bridge;

        /// <summary>
        /// Edge_Bridge shares the 51–52 sort band with Edge_Style.
        /// </summary>
        [PropertyGridOptions(SortOrder = 52)]
        [DisplayName("LANG.ConnectionBridge")]
        public bool Edge_Bridge
        {
            get { return edge_Bridge; }
            set
            {
                if (edge_Bridge != value)
                {
                    edge_Bridge = value;
                    OnPropertyChanged(nameof(Edge_Bridge));
                }
            }
        }

        private string empty_04;

        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 60)]
        [DisplayName("LANG.Empty")]
        public string Empty_04
        {
            get { return empty_04; }
            set
            {
                if (empty_04 != value)
                {
                    empty_04 = value;
                    OnPropertyChanged(nameof(Empty_04));
                }
            }
        }

        private string text;

        /// <summary>
        /// Text uses the "BigTextEditor" template key. As with the other strings, null and "" count
        /// as different values.
        /// </summary>
        [DisplayName("LANG.Text")]
        [PropertyGridOptions(EditorDataTemplateResourceKey = "BigTextEditor", SortOrder = 61)]
        public string Text
        {
            get { return text; }
            set
            {
                if (text != value)
                {
                    text = value;
                    OnPropertyChanged(nameof(Text));
                }
            }
        }

        private string empty_06;

        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 70)]
        [DisplayName("LANG.Empty")]
        public string Empty_06
        {
            get { return empty_06; }
            set
            {
                if (empty_06 != value)
                {
                    empty_06 = value;
                    OnPropertyChanged(nameof(Empty_06));
                }
            }
        }

        private double fontSize;

        /// <summary>
        /// FontSize has no range check, so 0 and negative values are stored and announced like any
        /// other.
        /// </summary>
        [DisplayName("LANG.FontSize")]
        [PropertyGridOptions(SortOrder = 71)]
        public double FontSize
        {
            get { return fontSize; }
            set
            {
                if (fontSize != value)
                {
                    fontSize = value;
                    OnPropertyChanged(nameof(FontSize));
                }
            }
        }

        /// <summary>
        /// FontStyle and FontWeight are fully qualified as System.Windows types. Both are structs,
        /// so the != guard compares their values.
        /// </summary>
        private System.Windows.FontStyle fontStyle;

        [PropertyGridOptions(EditorDataTemplateResourceKey = "FontStyleEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 72)]
        [DisplayName("LANG.FontStyle")]
        public System.Windows.FontStyle FontStyle
        {
            get { return fontStyle; }
            set
            {
                if (fontStyle != value)
                {
                    fontStyle = value;
                    OnPropertyChanged(nameof(FontStyle));
                }
            }
        }

        private System.Windows.FontWeight fontWeight;

        [PropertyGridOptions(EditorDataTemplateResourceKey = "FontWeightEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 73)]
        [DisplayName("LANG.FontWeight")]
        public System.Windows.FontWeight FontWeight
        {
            get { return fontWeight; }
            set
            {
                if (fontWeight != value)
                {
                    fontWeight = value;
                    OnPropertyChanged(nameof(FontWeight));
                }
            }
        }

        /// <summary>
        /// FontColor is separate from Edge_Color, so text and line can be coloured independently.
        /// </summary>
        private Color fontColor;

        [PropertyGridOptions(EditorDataTemplateResourceKey = "ColorEnumEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 75)]
        [DisplayName("LANG.FontColor")]
        public Color FontColor
        {
            get { return fontColor; }
            set
            {
                if (fontColor != value)
                {
                    fontColor = value;
                    OnPropertyChanged(nameof(FontColor));
                }
            }
        }

        /// <summary>
        /// FontFamily is the only reference-typed field apart from the strings. It starts as null,
        /// and the setter compares it with the type's own != operator.
        /// </summary>
        private System.Windows.Media.FontFamily fontFamily;

        [PropertyGridOptions(EditorDataTemplateResourceKey = "FontFamilyEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 76)]
        [DisplayName("LANG.FontFamily")]
        public System.Windows.Media.FontFamily FontFamily
        {
            get { return fontFamily; }
            set
            {
                if (fontFamily != value)
                {
                    fontFamily = value;
                    OnPropertyChanged(nameof(FontFamily));
                }
            }
        }

        /// <summary>
        /// FontAlign uses the TextAlignEdge enum and, like FontDecoration, gives no editor template
        /// key.
        /// </summary>
        private TextAlignEdge fontAlign;

        [DisplayName("LANG.FontAlign")]
        [PropertyGridOptions(SortOrder = 79)]
        public TextAlignEdge FontAlign
        {
            get { return fontAlign; }
            set
            {
                if (fontAlign != value)
                {
                    fontAlign = value;
                    OnPropertyChanged(nameof(FontAlign));
                }
            }
        }

        private TextDecorationCustom fontDecoration;

        /// <summary>
        /// SortOrder 87 is the highest value in the class, so FontDecoration comes last in sort
        /// order.
        /// </summary>
        [DisplayName("LANG.FontDecoration")]
        [PropertyGridOptions(SortOrder = 87)]
        public TextDecorationCustom FontDecoration
        {
            get { return fontDecoration; }
            set
            {
                if (fontDecoration != value)
                {
                    fontDecoration = value;
                    OnPropertyChanged(nameof(FontDecoration));
                }
            }
        }
    }
}
