using BELDANOR.Drawing.Elements;
using BELDANOR.Enums;
using BELDANOR.Sql;
using System.ComponentModel;
using System.Windows;

namespace BELDANOR.Drawing
{
    /// <summary>
    /// Values are implicit, so Empty is 0 and the default; inserting or reordering members shifts
    /// every later number.
    /// </summary>
    public enum DesignerType
    {
        Empty,
        Normal,
        Pdf,            // contains a pdf
        Image,          // contains an image
        Sheet,          // contains an excel or word file
        Library,        // contains a symbol library
        Template,       // contains a template for a symbol
        Evaluation,     // Contains a default evaluation for symbols
        Loop,
    }

    /// <summary>
    /// Normal is listed first, so it is 0 and the default.
    /// </summary>
    public enum DesignerMode
    {
        Normal,         // default
        Draw,           // Just for the symbol designer
        Print,          // Does not rebuild the plot area to make it faster and silent. IsPrint = true
    }

    public interface ICombiend : INotifyPropertyChanged
    {
        cxCombine cxCombine { get; set; }
    }
}
