// Stand-in for the XAML namespace map of Syncfusion's WPF assemblies (not served here): the CLR
// namespaces of this stand-in whose controls BELDANOR's XAML names under "http://schemas.syncfusion.com/wpf".
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Shared")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Tools.Controls")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.PropertyGrid")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.UI.Xaml.Grid")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Controls.Input")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Controls.RichTextBoxAdv")]
[assembly: XmlnsPrefix("http://schemas.syncfusion.com/wpf", "syncfusion")]
