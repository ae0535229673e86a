// Stand-in for MahApps.Metro.IconPacks' kind enums: only the kinds BELDANOR uses. MainWindow
// also sets the modern kinds by number: 665 for the light theme, whose icon is the moon (see
// Bar_Btn_DarkLight_Click), and 1242 for the dark theme, whose icon is the sun.
namespace MahApps.Metro.IconPacks
{
    public enum PackIconMaterialKind
    {
        None,
        CurrentDc,
        FilePdfBox,
        FileTable,
        LanConnect,
        RoomService
    }

    public enum PackIconModernKind
    {
        None = 0,
        Application,
        Memory,
        Settings,
        Web,
        MoonFull = 665,
        Sun = 1242
    }
}
