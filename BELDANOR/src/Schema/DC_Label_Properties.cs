/*
 * Holds the editable settings of a label for a property grid. Each public property wraps a private
 * field and raises PropertyChanged with its own name, but only when the new value differs from the
 * stored one, so bound views refresh just on real changes. DisplayName gives each row a "LANG."
 * key and PropertyGridOptions gives it a sort order, and for some rows an editor template key and
 * PropertyGridEnumProperty type; together these set the row order and the editor used. No setter
 * checks ranges or nulls, so the fields hold whatever a caller assigns.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using BELDANOR.Enums;
using BELDANOR.Propertygird;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using TextDecoration = BELDANOR.Enums.TextDecorationCustom;
using System.Windows.Media;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Implements INotifyPropertyChanged so a grid or view bound to an instance sees edits made
    /// through the setters; writing a private field directly skips the notification.
    /// </summary>
    public class DC_Label_Properties : INotifyPropertyChanged
    {
        /// <summary>
        /// Starts unlocked; the setter only stores the flag and notifies, and any locking behaviour
        /// is up to whoever reads IsLocked.
        /// </summary>
        private bool isLocked = false;
        [DisplayName("LANG.Locked")]
        [PropertyGridOptions(SortOrder = 6)]
        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                if (isLocked != value)
                {
                    isLocked = value;
                    OnPropertyChanged("IsLocked");
                }

            }
        }

        /// <summary>
        /// Starts at 0, so a new instance is fully transparent until a value is assigned; nothing
        /// here clamps to the 0 to 1 range.
        /// </summary>
        private double geometry_Opacity = 0;
        [DisplayName("LANG.Opacity")]
        [PropertyGridOptions(
            EditorDataTemplateResourceKey = "OpacityEditor",
            PropertyType = typeof(PropertyGridEnumProperty),
            SortOrder = 7)]
        public double Geometry_Opacity
        {
            get { return geometry_Opacity; }
            set
            {
                // Exact double comparison: assigning the same number sends no notification, while
                // NaN never equals itself, so assigning NaN notifies on every set.
                if (geometry_Opacity != value)
                {
                    geometry_Opacity = value;
                    OnPropertyChanged("Geometry_Opacity");

                }
            }
        }

        /// <summary>
        /// Sort order 8 puts this row between Opacity (7) and Name (10); with "EmptyEditor" it
        /// appears to serve as a separator row, and no code in this class reads its value.
        /// </summary>
        private string empty_01;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 8)]
        [DisplayName("LANG.Empty")]
        public string Empty_01
        {
            get { return empty_01; }
            set
            {
                // String != compares contents, so assigning an equal string is ignored, but
                // changing null to "" or back counts as a change and notifies.
                if (empty_01 != value)
                {
                    empty_01 = value;
                    OnPropertyChanged("Empty_01");
                }
            }
        }

        private string name;
        [DisplayName("LANG.Name")]
        [PropertyGridOptions(SortOrder = 10)]
        public string Name
        {
            // Name and Description are plain strings with no uniqueness or length rule applied
            // here.
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }

            }
        }


        private string description;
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
                    OnPropertyChanged("Description");

                }
            }
        }


        /// <summary>
        /// Sort order 15 places this spacer after Description (11) and before Text (21).
        /// </summary>
        private string empty_02;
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
                    OnPropertyChanged("Empty_02");
                }
            }
        }

        /// <summary>
        /// "BigTextEditor" gives this row a larger editor than the default one used for Name and
        /// Description.
        /// </summary>
        private string text;
        [DisplayName("LANG.Text")]
        [PropertyGridOptions(EditorDataTemplateResourceKey = "BigTextEditor", SortOrder = 21)]
        public string Text
        {
            get { return text; }
            set
            {
                if (text != value)
                {
                    text = value;
                    OnPropertyChanged("Text");

                }
            }
        }

        /// <summary>
        /// Sort order 30 places this spacer just before the font group, which runs from 31 to 40.
        /// </summary>
        private string empty_03;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 30)]
        [DisplayName("LANG.Empty")]
        public string Empty_03
        {
            get { return empty_03; }
            set
            {
                if (empty_03 != value)
                {
                    empty_03 = value;
                    OnPropertyChanged("Empty_03");
                }
            }
        }


        /// <summary>
        /// Starts at 0 and accepts any double, including negative values, with no check.
        /// </summary>
        private double fontSize;
        [DisplayName("LANG.FontSize")]
        [PropertyGridOptions(SortOrder = 31)]
        public double FontSize
        {
            get { return fontSize; }
            set
            {
                if (fontSize != value)
                {
                    fontSize = value;
                    OnPropertyChanged("FontSize");
                }

            }
        }


        /// <summary>
        /// FontStyle, FontWeight and FontStretch are WPF structs that start at their default values
        /// because the constructor sets none of them; each is edited through its own template key.
        /// </summary>
        private FontStyle fontStyle;
        [PropertyGridOptions(
            EditorDataTemplateResourceKey = "FontStyleEditor",
            PropertyType = typeof(PropertyGridEnumProperty),
            SortOrder = 32)]
        [DisplayName("LANG.FontStyle")]
        public FontStyle FontStyle
        {
            get { return fontStyle; }
            set
            {
                if (fontStyle != value)
                {
                    fontStyle = value;
                    OnPropertyChanged("FontStyle");
                }

            }
        }


        private FontWeight fontWeight;
        [PropertyGridOptions(
            EditorDataTemplateResourceKey = "FontWeightEditor",
            PropertyType = typeof(PropertyGridEnumProperty),
            SortOrder = 33)]
        [DisplayName("LANG.FontWeight")]
        public FontWeight FontWeight
        {
            get { return fontWeight; }
            set
            {
                if (fontWeight != value)
                {
                    fontWeight = value;
                    OnPropertyChanged("FontWeight");
                }

            }
        }

        private FontStretch fontStretch;
        [PropertyGridOptions(
            EditorDataTemplateResourceKey = "FontStretchEditor",
            PropertyType = typeof(PropertyGridEnumProperty),
            SortOrder = 34)]
        [DisplayName("LANG.FontStretch")]
        public FontStretch FontStretch
        {
            get { return fontStretch; }
            set
            {
                if (fontStretch != value)
                {
                    fontStretch = value;
                    OnPropertyChanged("FontStretch");
                }

            }
        }

        

        /// <summary>
        /// Color is compared by value, so reassigning the same channels sends no notification.
        /// </summary>
        private System.Windows.Media.Color fontColor;
        [PropertyGridOptions(
            EditorDataTemplateResourceKey = "ColorEnumEditor",
            PropertyType = typeof(PropertyGridEnumProperty),
            SortOrder = 35)]
        [DisplayName("LANG.FontColor")]
        public System.Windows.Media.Color FontColor
        {
            get { return fontColor; }
            set
            {
                if (fontColor != value)
                {
                    fontColor = value;
                    OnPropertyChanged("FontColor");
                }

            }
        }



        /// <summary>
        /// FontFamily is a reference type and starts null, so readers must cope with no family
        /// being set.
        /// </summary>
        private FontFamily fontFamily;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "FontFamilyEditor", PropertyType = typeof(PropertyGridEnumProperty), SortOrder = 36)]
        [DisplayName("LANG.FontFamily")]
        public FontFamily FontFamily
        {
            get { return fontFamily; }
            set
            {
                if (fontFamily != value)
                {
                    fontFamily = value;
                    OnPropertyChanged("FontFamily");
                }

            }
        }



        /// <summary>
        /// Starts at TextAlignment.Left, the enum's zero value, because the field has no
        /// initializer.
        /// </summary>
        private TextAlignment fontAlign;
        [DisplayName("LANG.FontAlign")]
        [PropertyGridOptions(SortOrder = 39)]
        public TextAlignment FontAlign
        {
            get { return fontAlign; }
            set
            {
                if (fontAlign != value)
                {
                    fontAlign = value;
                    OnPropertyChanged("FontAlign");
                }

            }
        }


        /// <summary>
        /// TextDecoration is the alias for BELDANOR.Enums.TextDecorationCustom set in the usings,
        /// not the WPF TextDecoration class. Changing the alias changes this property's type.
        /// </summary>
        private TextDecoration fontDecoration;
        /// <summary>
        /// There is no EditorDataTemplateResourceKey here, so the grid picks its editor from the
        /// alias type TextDecorationCustom.
        /// </summary>
        [DisplayName("LANG.FontDecoration")]
        [PropertyGridOptions(SortOrder = 40)]
        public TextDecoration FontDecoration
        {
            get { return fontDecoration; }
            set
            {
                if (fontDecoration != value)
                {
                    fontDecoration = value;
                    OnPropertyChanged("FontDecoration");
                }

            }
        }


        /// <summary>
        /// Sort order 50 separates the font group from the link rows at 61 and 62.
        /// </summary>
        private string empty_04;
        [PropertyGridOptions(EditorDataTemplateResourceKey = "EmptyEditor", SortOrder = 50)]
        [DisplayName("LANG.Empty")]
        public string Empty_04
        {
            get { return empty_04; }
            set
            {
                if (empty_04 != value)
                {
                    empty_04 = value;
                    OnPropertyChanged("Empty_04");
                }
            }
        }

        /// <summary>
        /// TextLink and the FontLinkValue string below are adjacent rows (61, 62) with the
        /// LANG.Link and LANG.LinkFunction labels; this class stores them separately and does not
        /// tie one to the other.
        /// </summary>
        private TextLink fontLink;
        [DisplayName("LANG.Link")]
        [PropertyGridOptions( SortOrder = 61)]
        public TextLink FontLink
        {
            get { return fontLink; }
            set
            {
                if (fontLink != value)
                {
                    fontLink = value;
                    OnPropertyChanged("FontLink");
                }

            }
        }

        private string fontLinkValue;
        [DisplayName("LANG.LinkFunction")]
        [PropertyGridOptions(SortOrder = 62)]
        public string FontLinkValue
        {
            get { return fontLinkValue; }
            set
            {
                if (fontLinkValue != value)
                {
                    fontLinkValue = value;
                    OnPropertyChanged("FontLinkValue");
                }

            }
        }





        #region COMMON
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name argument must match the property name exactly: a misspelled string, or a
        /// property renamed without updating its literal, makes bound views miss the change.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                // Handlers run synchronously on the calling thread, inside the setter, after the
                // field has already been updated.
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
