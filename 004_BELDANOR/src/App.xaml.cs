using BELDANOR.Api;
using System.Windows;

namespace BELDANOR
{
    /// <summary>
    /// Starts BELDANOR: takes the .beldanor file it was opened with (the file association passes
    /// "%1"), starts the local Codex API and shows the main window.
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

            CodexApi.Start();

            MainWindow = new MainWindow();
            MainWindow.Show();
        }

        protected override void OnExit(ExitEventArgs e)
        {
            CodexApi.Stop();
            base.OnExit(e);
        }
    }
}
