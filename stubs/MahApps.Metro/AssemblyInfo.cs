// Stand-in for MahApps.Metro: maps the XAML namespace the BELDANOR windows use
// (xmlns:mah="http://metro.mahapps.com/winfx/xaml/controls") to the stand-in controls.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]
[assembly: XmlnsPrefix("http://metro.mahapps.com/winfx/xaml/controls", "mah")]
