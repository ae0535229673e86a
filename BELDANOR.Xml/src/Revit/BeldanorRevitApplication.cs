/*
 * Registers a Revit add-in that starts the named-pipe bridge server on startup and then adds one
 * push button to a ribbon tab and panel. The tab and panel are created only when they are missing.
 * The button points Revit at BeldanorRevitCommand in this same assembly, so clicking it runs that
 * command's Execute.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace BELDANOR.Xml.Revit;

public class BeldanorRevitApplication : IExternalApplication
{
    private const string RibbonTabName = "BELDANOR";
    private const string RibbonPanelName = "Revit";
    private const string CommandButtonName = "BELDANOR x Revit";

    public Result OnStartup(UIControlledApplication application)
    {
        RevitBridgeServer.Start();
        CreateRibbonButton(application);
        return Result.Succeeded;
    }

    public Result OnShutdown(UIControlledApplication application) => Result.Succeeded;

    private static void CreateRibbonButton(UIControlledApplication application)
    {
        try
        {
            application.CreateRibbonTab(RibbonTabName);
        }
        catch (Autodesk.Revit.Exceptions.ArgumentException)
        {
            // Der Tab existiert bereits; ein zweiter Ladevorgang soll nicht scheitern.
        }

        // Reuses a panel whose name matches case-insensitively and creates one only if none is
        // found, so a repeated load adds no second panel.
        var panel = application.GetRibbonPanels(RibbonTabName)
            .Find(item => string.Equals(item.Name, RibbonPanelName, StringComparison.OrdinalIgnoreCase))
            ?? application.CreateRibbonPanel(RibbonTabName, RibbonPanelName);

        // Returning here keeps a single button when OnStartup runs again for the same tab.
        if (panel.GetItems().Any(item => string.Equals(item.Name, CommandButtonName, StringComparison.OrdinalIgnoreCase)))
        {
            return;
        }

        var buttonData = new PushButtonData(
            CommandButtonName,
            CommandButtonName,
            typeof(BeldanorRevitApplication).Assembly.Location,
            typeof(BeldanorRevitCommand).FullName!);

        // If the assembly location comes back empty, the DLL in the application base directory is
        // used instead, so Revit can still find the command class.
        if (string.IsNullOrWhiteSpace(buttonData.AssemblyName))
        {
            buttonData.AssemblyName = System.IO.Path.Combine(AppContext.BaseDirectory, "BELDANOR.Xml.dll");
        }

        buttonData.ToolTip = "BELDANOR x Revit öffnen";
        panel.AddItem(buttonData);
    }
}
