// Stand-in for MahApps.Metro: BELDANOR files import MahApps.Metro.Controls.Dialogs but call none
// of its dialogs, so the stand-in only keeps the namespace in being.
namespace MahApps.Metro.Controls.Dialogs
{
    internal static class DialogsNamespace
    {
    }
}
