using BELDANOR.Api;
using BELDANOR.Helper;
using ControlzEx.Theming;
using System.Windows;
using System.Windows.Media;

namespace BELDANOR
{
    /// <summary>
    /// Starts BELDANOR: takes the .beldanor file it was opened with (the file association passes
    /// "%1"), registers the light and dark themes the title bar switches between, sets the
    /// settings cache the windows read, starts the local Codex API and shows the main window.
    /// </summary>
    public partial class App : Application
    {
        public static string StartPath;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            if (e.Args.Length > 0)
            {
                StartPath = e.Args[0];
            }

            // MainWindow (Load_Theme_Language, the theme button) changes to these by name.
            ThemeManager.Current.AddTheme("Light.Accent1", Theme(Colors.White, Color.FromRgb(0xF0, 0xF0, 0xF0), Colors.Black));
            ThemeManager.Current.AddTheme("Dark.Accent1", Theme(Color.FromRgb(0x25, 0x25, 0x26), Color.FromRgb(0x3C, 0x3C, 0x3C), Colors.White));

            // The settings of the newer windows (SettingsEdit, ResourcesTransfer, ...) and the
            // licence information they show; the licence itself is checked by MainWindow.
            G_CacheSettings.G = new CacheSettings();
            SettingsHelper.ReadLicense();

            CodexApi.Start();

            MainWindow = new MainWindow();
            MainWindow.Show();
        }

        /// <summary>
        /// A theme: the system colours the plain WPF windows and controls draw with.
        /// </summary>
        private static ResourceDictionary Theme(Color window, Color control, Color text)
        {
            return new ResourceDictionary
            {
                { SystemColors.WindowBrushKey, new SolidColorBrush(window) },
                { SystemColors.WindowTextBrushKey, new SolidColorBrush(text) },
                { SystemColors.ControlBrushKey, new SolidColorBrush(control) },
                { SystemColors.ControlTextBrushKey, new SolidColorBrush(text) },
                { SystemColors.MenuBrushKey, new SolidColorBrush(control) },
                { SystemColors.MenuTextBrushKey, new SolidColorBrush(text) }
            };
        }

        protected override void OnExit(ExitEventArgs e)
        {
            CodexApi.Stop();
            base.OnExit(e);
        }
    }
}
