using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;
using System.ComponentModel;
using System.Windows.Media;

namespace BELDANOR.References
{
    /// <summary>
    /// A mark of the project (resource "marks"): how a marked component, datapoint, wire, loop or
    /// list row is shown. Stroke and Fill colour the drawing, Decoration the text, ExcelStroke and
    /// ExcelFill the exported row. Elements look their mark up by Name; the first, unnamed mark is
    /// what an empty mark name finds.
    /// </summary>
    [Editor("Stroke", typeof(CustomColorPickerPalette))]
    [Editor("Fill", typeof(CustomColorPickerPalette))]
    [Editor("ExcelStroke", typeof(CustomColorPickerPalette))]
    [Editor("ExcelFill", typeof(CustomColorPickerPalette))]
    public class MarkReference : INotifyPropertyChanged
    {
        private string name;
        private Brush stroke;
        private Brush fill;
        private DecorationCustom decoration;
        private Brush excelStroke;
        private Brush excelFill;

        public MarkReference()
        {
            Name = "";
            Stroke = Brushes.Black;
            Fill = Brushes.Transparent;
            Decoration = DecorationCustom.None;
            ExcelStroke = Brushes.Black;
            ExcelFill = Brushes.Transparent;
        }

        public MarkReference(SqlItem10 sqlItem)
        {
            Name = sqlItem.X00;
            Stroke = BrushSerializer.Deserialize(sqlItem.X01);
            Fill = BrushSerializer.Deserialize(sqlItem.X02);
            Decoration = FontSerializer.DecorationDeserialize(sqlItem.X03);
            ExcelStroke = BrushSerializer.Deserialize(sqlItem.X04);
            ExcelFill = BrushSerializer.Deserialize(sqlItem.X05);
        }

        public SqlItem10 GetSql()
        {
            return new SqlItem10
            {
                X00 = Name,
                X01 = BrushSerializer.Serialize(Stroke),
                X02 = BrushSerializer.Serialize(Fill),
                X03 = FontSerializer.DecorationSerialize(Decoration),
                X04 = BrushSerializer.Serialize(ExcelStroke),
                X05 = BrushSerializer.Serialize(ExcelFill),
            };
        }

        [Category("Basic")]
        public string Name { get { return name; } set { name = value; OnPropertyChanged("Name"); } }

        [Category("Drawing")]
        public Brush Stroke { get { return stroke; } set { stroke = value; OnPropertyChanged("Stroke"); } }

        [Category("Drawing")]
        public Brush Fill { get { return fill; } set { fill = value; OnPropertyChanged("Fill"); } }

        [Category("Drawing")]
        public DecorationCustom Decoration { get { return decoration; } set { decoration = value; OnPropertyChanged("Decoration"); } }

        [Category("Excel")]
        public Brush ExcelStroke { get { return excelStroke; } set { excelStroke = value; OnPropertyChanged("ExcelStroke"); } }

        [Category("Excel")]
        public Brush ExcelFill { get { return excelFill; } set { excelFill = value; OnPropertyChanged("ExcelFill"); } }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
