/*
 * Runs when the ribbon button is clicked. It builds a project-tree page on top of a Revit API
 * wrapper, hosts the page in a modeless WPF window owned by Revit's main window, and returns at
 * once. The wrapper lives as long as the window. Any exception during setup turns into a failed
 * command that carries its message.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BELDANOR.Xml.ProjectTree;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Navigation;

namespace BELDANOR.Xml.Revit;

/// <summary>
/// Revit-Befehl: öffnet den Projektbaum-Abgleich und lässt ihn im aktuellen Revit-Dokument arbeiten.
/// </summary>
[Transaction(TransactionMode.Manual)]
public class BeldanorRevitCommand : IExternalCommand
{
    public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
        try
        {
            var revitApi = new RevitExternalEventProjectTreeApi(commandData.Application);
            var projectTree = new PageProjectTree(revitApi);
            var window = new Window
            {
                Title = "BELDANOR - Revit Abgleich",
                Width = 1200,
                Height = 760,
                MinWidth = 900,
                MinHeight = 560,
                Content = new System.Windows.Controls.Frame
                {
                    Content = projectTree,
                    NavigationUIVisibility = NavigationUIVisibility.Hidden
                }
            };
            // Show does not block, so the wrapper can only be released when the window closes.
            // Disposing it any earlier would pull it out from under the open page.
            window.Closed += (_, _) => revitApi.Dispose();
            // Setting Revit's main window as owner keeps the window above Revit.
            new WindowInteropHelper(window).Owner = commandData.Application.MainWindowHandle;
            window.Show();
            return Result.Succeeded;
        }
        catch (Exception ex)
        {
            message = ex.Message;
            return Result.Failed;
        }
    }
}
