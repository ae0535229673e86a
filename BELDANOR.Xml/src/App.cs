using System.Windows;

namespace BELDANOR.Xml;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App : Application
{
}
