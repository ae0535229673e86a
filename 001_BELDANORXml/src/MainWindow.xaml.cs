using System.CodeDom.Compiler;


using System.Windows;

using System.Windows.Controls;








namespace BELDANOR.Xml {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window {
    }
}
