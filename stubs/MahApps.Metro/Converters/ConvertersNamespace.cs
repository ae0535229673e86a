// Stand-in for MahApps.Metro: BELDANOR files import MahApps.Metro.Converters but use none of its
// converters, so the stand-in only keeps the namespace in being.
namespace MahApps.Metro.Converters
{
    internal static class ConvertersNamespace
    {
    }
}
