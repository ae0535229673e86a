using System.Windows;
using System.Windows.Controls;
using BELDANOR.Xml.ProjectTree;

namespace BELDANOR.Xml;

/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow : Window
{
}
