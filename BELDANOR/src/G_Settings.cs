using System;

namespace BELDANOR
{
    /// <summary>
    /// Process-wide holder of the program settings; Load_Settings in MainWindow replaces G at
    /// start, so G stays null until then.
    /// </summary>
    public static class G_Settings
    {
        // Globale statische Eigenschaft
        public static Settings G { get; set; }
    }

    /// <summary>
    /// Paths and licence fields read from HKCU by Load_Settings and Load_Lic. The two resource
    /// paths start at the Resources folder shipped beside the program, so a first start finds the
    /// templates and configs; every other string starts empty, so a path that the registry does
    /// not set stays "" rather than null.
    /// </summary>
    public class Settings
    {
        public string Pfad_ResourcenXLocal { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
        public string Pfad_ResourcenXServer { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
        public string Pfad_ProjectX { get; set; } = "";
        public string Pfad_OnlineLibrary { get; set; } = "";
        public string Pfad_OnlineInfo { get; set; } = "";

        public string Lic_User { get; set; } = "";
        public string Lic_Key { get; set; } = "";
        public DateTime Lic_Timestamp { get; set; }
    }

    /// <summary>
    /// Older name of the settings holder: PublicVariables.G_Settings.G is the same G as
    /// G_Settings.G.
    /// </summary>
    public static class PublicVariables
    {
        public static class G_Settings
        {
            public static Settings G
            {
                get { return BELDANOR.G_Settings.G; }
                set { BELDANOR.G_Settings.G = value; }
            }
        }
    }
}
