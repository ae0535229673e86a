// Stand-in for AvalonDock: BELDANOR files import AvalonDock.Utilities but use nothing of it, so
// the stand-in only keeps the namespace in being.
namespace AvalonDock.Utilities
{
    internal static class UtilitiesNamespace
    {
    }
}
