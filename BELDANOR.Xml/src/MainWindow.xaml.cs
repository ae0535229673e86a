using System.CodeDom.Compiler;


using System.Windows;

using System.Windows.Controls;








namespace BELDANOR.Xml {
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window {
        /// <summary>
        /// Outside Revit the project tree reaches the Revit document over the add-in's bridge.
        /// </summary>
        public MainWindow() {
            InitializeComponent();
            ProjectTreeFrame.Content = new BELDANOR.Xml.ProjectTree.PageProjectTree(new BELDANOR.Xml.ProjectTree.RevitBridgeProjectTreeApi());
        }
    }
}
