using System.Windows;
using System.Windows.Controls;

namespace BELDANOR.Xml.ProjectTree
{
    /// <summary>
    /// The message strip of PageProjectTree (its DebugDialog): innerText holds the message, OK hides it.
    /// </summary>
    public partial class ProjectTreeDebugDialog : UserControl
    {
        public ProjectTreeDebugDialog()
        {
            InitializeComponent();
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Visibility = Visibility.Collapsed;
        }
    }
}
