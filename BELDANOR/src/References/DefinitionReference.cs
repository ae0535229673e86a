/*
 * Holds a named line-style definition that can be edited in a property grid and stored as a
 * SqlItem10 row. The style has a description, dash text, a stroke brush, a thickness and a
 * separate print brush. The SqlItem10 constructor and GetSql are the two directions of one mapping
 * over X00 to X05, with brushes passed through BrushSerializer and thickness stored as
 * invariant-culture text. Every property setter raises PropertyChanged so bound views refresh.
 */
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Media;

namespace BELDANOR.References
{
    /// <summary>
    /// Both brush properties get CustomColorPickerPalette as their editor, so the grid shows that
    /// palette instead of its default brush editor.
    /// </summary>
    [Editor("ContentStroke", typeof(CustomColorPickerPalette))]
    [Editor("ContentPrintStroke", typeof(CustomColorPickerPalette))]
    public class DefinitionReference : INotifyPropertyChanged
    {
        private string name;
        private string contentDescription;
        private string contentDash;
        private Brush contentStroke;
        private double contentThickness;
        private Brush contentPrintStroke;

        /// <summary>
        /// Defaults for a new entry: black stroke and print brush, thickness 1, and empty dash and
        /// description.
        /// </summary>
        public DefinitionReference()
        {
            Name = "- new -";
            ContentDash = "";
            ContentStroke = Brushes.Black;
            ContentThickness = 1;
            ContentPrintStroke = Brushes.Black;
            ContentDescription = "";
        }
        public DefinitionReference(SqlItem10 sqlItem)
        {
            Name = sqlItem.X00;
            ContentDescription = sqlItem.X01;
            ContentDash = sqlItem.X02;
            ContentStroke = BrushSerializer.Deserialize(sqlItem.X03);
            // Invariant culture keeps the text form the same in every locale, so "1.5" written by
            // GetSql reads back as 1.5 even where a comma is the decimal separator; non-numeric
            // text makes double.Parse throw.
            ContentThickness = double.Parse(sqlItem.X04,CultureInfo.InvariantCulture);
            ContentPrintStroke = BrushSerializer.Deserialize(sqlItem.X05);
        }
        public SqlItem10 GetSql()
        {
            // X10 is always written as "2", and the SqlItem10 constructor does not read X10 back.
            return new SqlItem10
            {
                X00 = Name,
                X01 = ContentDescription,
                X02 = ContentDash,
                X03 = BrushSerializer.Serialize(ContentStroke),
                X04 = ContentThickness.ToString(CultureInfo.InvariantCulture),
                X05 = BrushSerializer.Serialize(ContentPrintStroke),
                X10 = "2",
            };
        }

        [Category("Basic")]
        public string Name { get { return name; } set { name = value; OnPropertyChanged("Name"); } }

        [Category("Basic")]
        public string ContentDescription { get { return contentDescription; } set { contentDescription = value; OnPropertyChanged("ContentDescription"); } }

        [Category("Basic")]
        public string ContentDash { get { return contentDash; } set { contentDash = value; OnPropertyChanged("ContentDash"); } }

        [Category("Basic")]
        public Brush ContentStroke { get { return contentStroke; } set { contentStroke = value; OnPropertyChanged("ContentStroke"); } }

        [Category("Basic")]
        public double ContentThickness { get { return contentThickness; } set { contentThickness = value; OnPropertyChanged("ContentThickness"); } }

        [Category("Basic")]
        public Brush ContentPrintStroke { get { return contentPrintStroke; } set { contentPrintStroke = value; OnPropertyChanged("ContentPrintStroke"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
