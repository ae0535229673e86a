using System.ComponentModel;
using System.Windows.Controls;

namespace BELDANOR.Docks
{
    public partial class Articledatabase : Page, BELDANOR.DragDrop.IDropTarget, INotifyPropertyChanged
    {
    }
}
