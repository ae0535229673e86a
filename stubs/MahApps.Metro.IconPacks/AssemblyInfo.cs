// Stand-in for MahApps.Metro.IconPacks: maps the XAML namespace the BELDANOR windows use
// (xmlns:iconPacks="http://metro.mahapps.com/winfx/xaml/iconpacks") to the stand-in icons.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/iconpacks", "MahApps.Metro.IconPacks")]
[assembly: XmlnsPrefix("http://metro.mahapps.com/winfx/xaml/iconpacks", "iconPacks")]
