/*
 * Holds the editable stroke, text and font settings of an edge line and tells listeners when any
 * of them changes. Every property follows one pattern: a private backing field with its starting
 * value, a DisplayName key and a PropertyGridOptions SortOrder, and a setter that compares with
 * the stored value before assigning and calling OnPropertyChanged. A property grid can use the
 * SortOrder values to arrange the entries, and some entries also name an editor template resource
 * key. The six Empty_NN string properties use the "EmptyEditor" template at SortOrders 8, 15, 20,
 * 30, 40 and 50, so each sits between the groups of other entries.
 */
using BELDANOR.Enums;
using BELDANOR.Propertygird;
using System.ComponentModel;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Change notification through INotifyPropertyChanged is the only behaviour here; the class
    /// holds no logic that ties one property to another, so setting one value never changes
    /// another.
    /// </summary>
    public class DC_EdgeLine_Properties : INotifyPropertyChanged
    {
        // Properties -----------------------------
        #region Properties

        private bool isLocked;
        /// <summary>
        /// SortOrder 6 is the lowest value in the class, so an ordering by SortOrder puts this
        /// entry first.
        /// </summary>
        [DisplayName("LANG.Locked")]
        [PropertyGridOptions(SortOrder = 6)]
        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                // Assigning the value already stored returns without raising PropertyChanged, so a
                // two-way binding that writes back an unchanged value does not start another round
                // of notifications.
                if (isLocked != value)
                {
                    isLocked = value;
                    OnPropertyChanged(nameof(IsLocked));
                }
            }
        }

        /// <summary>
        /// Starts fully opaque at 1.0; the setter stores whatever double it receives, and the
        /// OpacityEditor template decides what values can be entered.
        /// </summary>
        private double geometry_Opacity = 1.0;
        [DisplayName("LANG.Opacity")]
        [PropertyGridOptions(
            PropertyType = typeof(PropertyGridEnumProperty),
            EditorDataTemplateResourceKey = "OpacityEditor",
            SortOrder = 7)]
        public double Geometry_Opacity
        {
            get { return geometry_Opacity; }
            set
            {
                // This uses plain double inequality, so assigning NaN counts as a change on every
                // call, because NaN never equals itself, and raises the event each time.
                if (geometry_Opacity != value)
                {
                    geometry_Opacity = value;
                    OnPropertyChanged(nameof(Geometry_Opacity));
                }
            }
        }


        /// <summary>
        /// Starts as null, and nothing in this class reads it; it only gives the grid an entry at
        /// SortOrder 8, between Opacity (7) and Name (10).
        /// </summary>
        private string empty_01 = null;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 8)]
        [DisplayName("LANG.Empty")]
        public string Empty_01
        {
            get { return empty_01; }
            set
            {
                if (empty_01 != value)
                {
                    empty_01 = value;
                    OnPropertyChanged(nameof(Empty_01));
                }
            }
        }

        /// <summary>
        /// Name and Description start as null rather than an empty string, so code that reads them
        /// must handle null.
        /// </summary>
        private string name = null;
        [DisplayName("LANG.Name")]
        [PropertyGridOptions(SortOrder = 10)]
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        private string description = null;
        [DisplayName("LANG.Description")]
        [PropertyGridOptions(SortOrder = 11)]
        public string Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    description = value;
                    OnPropertyChanged(nameof(Description));
                }
            }
        }

        private string empty_02 = null;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 15)]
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
        /// Starts at 2.0 and is edited through the "NumberEditor" template.
        /// </summary>
        private double geometry_Thickness = 2.0;
        [DisplayName("LANG.Thickness")]
        [PropertyGridOptions(
            PropertyType = typeof(PropertyGridEnumProperty),
            EditorDataTemplateResourceKey = "NumberEditor",
            SortOrder = 16)]
        public double Geometry_Thickness
        {
            get { return geometry_Thickness; }
            set
            {
                if (geometry_Thickness != value)
                {
                    geometry_Thickness = value;
                    OnPropertyChanged(nameof(Geometry_Thickness));
                }
            }
        }

        /// <summary>
        /// Color is a value type whose inequality operator compares the colour values, so setting
        /// an equal colour built separately does not raise PropertyChanged.
        /// </summary>
        private Color geometry_Stroke = Colors.LimeGreen;
        [DisplayName("LANG.Frame")]
        [PropertyGridOptions(
            PropertyType = typeof(PropertyGridEnumProperty),
            EditorDataTemplateResourceKey = "ColorEnumEditor",
            SortOrder = 17)]
        public Color Geometry_Stroke
        {
            get { return geometry_Stroke; }
            set
            {
                if (geometry_Stroke != value)
                {
                    geometry_Stroke = value;
                    OnPropertyChanged(nameof(Geometry_Stroke));
                }
            }
        }


        private string empty_03 = null;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 20)]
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
        /// Starts as an empty string rather than null; string inequality compares content, so
        /// assigning a new string with the same characters raises no notification.
        /// </summary>
        private string geometry_Dash = "";
        [DisplayName("LANG.Dash")]
        [PropertyGridOptions(SortOrder = 21)]
        public string Geometry_Dash
        {
            get { return geometry_Dash; }
            set
            {
                if (geometry_Dash != value)
                {
                    geometry_Dash = value;
                    OnPropertyChanged(nameof(Geometry_Dash));
                }
            }
        }

        /// <summary>
        /// new PenLineCap() gives the enum's zero value, which in WPF is PenLineCap.Flat.
        /// </summary>
        private PenLineCap geometry_LineCap = new PenLineCap();
        [DisplayName("LANG.LineCap")]
        [PropertyGridOptions(SortOrder = 22)]
        public PenLineCap Geometry_LineCap
        {
            get { return geometry_LineCap; }
            set
            {
                if (geometry_LineCap != value)
                {
                    geometry_LineCap = value;
                    OnPropertyChanged(nameof(Geometry_LineCap));
                }
            }
        }


        /// <summary>
        /// Likewise new PenLineJoin() yields the zero value, PenLineJoin.Miter.
        /// </summary>
        private PenLineJoin geometry_LineJoin = new PenLineJoin();
        [DisplayName("LANG.LineJoin")]
        [PropertyGridOptions(SortOrder = 23)]
        public PenLineJoin Geometry_LineJoin
        {
            get { return geometry_LineJoin; }
            set
            {
                if (geometry_LineJoin != value)
                {
                    geometry_LineJoin = value;
                    OnPropertyChanged(nameof(Geometry_LineJoin));
                }
            }
        }

        private string empty_04 = null;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 30)]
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

        /// <summary>
        /// EdgeLineStyle comes from BELDANOR.Enums; instances start with its Default member.
        /// </summary>
        private EdgeLineStyle geometry_Style = EdgeLineStyle.Default;
        [DisplayName("LANG.Style")]
        [PropertyGridOptions(SortOrder = 34)]
        public EdgeLineStyle Geometry_Style
        {
            get { return geometry_Style; }
            set
            {
                if (geometry_Style != value)
                {
                    geometry_Style = value;
                    OnPropertyChanged(nameof(Geometry_Style));
                }
            }
        }





        /// <summary>
        /// Sits at SortOrder 40, between Style (34) and Text (41).
        /// </summary>
        private string empty_05 = null;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 40)]
        [DisplayName("LANG.Empty")]
        public string Empty_05
        {
            get { return empty_05; }
            set
            {
                if (empty_05 != value)
                {
                    empty_05 = value;
                    OnPropertyChanged(nameof(Empty_05));
                }
            }
        }

        /// <summary>
        /// With no access modifier this field is private by default. The property uses the
        /// "BigTextEditor" template and starts as an empty string.
        /// </summary>
        string text = "";
        [DisplayName("LANG.Text")]
        [PropertyGridOptions(EditorDataTemplateResourceKey = "BigTextEditor", SortOrder = 41)]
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

        private string empty_06 = null;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 50)]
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

        /// <summary>
        /// Starts at 12 and has no editor template key, so the grid picks its editor some other
        /// way; the setter applies no range check.
        /// </summary>
        private double fontSize = 12;
        [DisplayName("LANG.FontSize")]
        [PropertyGridOptions(SortOrder = 51)]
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
        /// FontStyle is a WPF struct; instances start with FontStyles.Normal and compare by value
        /// in the setter.
        /// </summary>
        private FontStyle fontStyle = FontStyles.Normal;
        [DisplayName("LANG.FontStyle")]
        [PropertyGridOptions(
            PropertyType = typeof(PropertyGridEnumProperty),
            EditorDataTemplateResourceKey = "FontStyleEditor",
            SortOrder = 52)]
        public FontStyle FontStyle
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


        /// <summary>
        /// FontWeight is also a struct and starts at FontWeights.Normal.
        /// </summary>
        private FontWeight fontWeight = FontWeights.Normal;
        [DisplayName("LANG.FontWeight")]
        [PropertyGridOptions(
            PropertyType = typeof(PropertyGridEnumProperty),
            EditorDataTemplateResourceKey = "FontWeightEditor",
            SortOrder = 53)]
        public FontWeight FontWeight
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
        /// Starts as black and uses the same "ColorEnumEditor" template as the stroke colour.
        /// </summary>
        private Color fontColor = Colors.Black;
        [DisplayName("LANG.FontColor")]
        [PropertyGridOptions(
            PropertyType = typeof(PropertyGridEnumProperty),
            EditorDataTemplateResourceKey = "ColorEnumEditor",
            SortOrder = 55)]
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
        /// The initializer runs for each new instance, so every object gets its own FontFamily
        /// built from the family name "Roboto".
        /// </summary>
        private FontFamily fontFamily = new FontFamily("Roboto");
        [DisplayName("LANG.FontFamily")]
        [PropertyGridOptions(
            PropertyType = typeof(PropertyGridEnumProperty),
            EditorDataTemplateResourceKey = "FontFamilyEditor",
            SortOrder = 56)]
        public FontFamily FontFamily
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
        /// Starts left-aligned and, at SortOrder 69, comes after all the other font entries except
        /// FontDecoration.
        /// </summary>
        private TextAlignment fontAlign = TextAlignment.Left;
        [DisplayName("LANG.FontAlign")]
        [PropertyGridOptions(SortOrder = 69)]
        public TextAlignment FontAlign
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

        /// <summary>
        /// TextDecorationCustom comes from the project's Enums namespace; instances start with its
        /// Normal member, and it is the last entry by SortOrder (70).
        /// </summary>
        private TextDecorationCustom fontDecoration = TextDecorationCustom.Normal;
        [DisplayName("LANG.FontDecoration")]
        [PropertyGridOptions(SortOrder = 70)]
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



        #endregion


        // Interface -------------------------------
        #region Interface

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter calls this only after storing its new value, so a handler that reads the
        /// property sees the updated value. Being protected, it can also be called from derived
        /// classes.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Propagate event
            if (PropertyChanged != null)
            {
                // The event arguments carry only the property name passed in, so listeners such as
                // WPF bindings refresh just the property named, not every property of the object.
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

    }
}
