namespace BELDANOR.Xml;

public partial class App : System.Windows.Application
{
}
