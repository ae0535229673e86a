// Example: does Revit's part for the BELDANOR.Xml add-in and no more. It loads the add-in
// (BeldanorRevitApplication.OnStartup starts the bridge server), runs the external events the
// bridge raises, and lets a bridge client call the model over the named pipe.
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using BELDANOR.Xml.ProjectTree;
using BELDANOR.Xml.Revit;

// Revit: a session with one open project.
var uiApplication = new UIApplication(new Application());
var document = uiApplication.OpenAndActivateDocument(@"C:\Projekte\Beispiel.rvt").Document;

// Revit loads the add-in.
var controlledApplication = new UIControlledApplication();
var addIn = new BeldanorRevitApplication();
Console.WriteLine($"OnStartup: {addIn.OnStartup(controlledApplication)}");
foreach (var panel in controlledApplication.GetRibbonPanels("BELDANOR"))
{
    foreach (var item in panel.GetItems())
    {
        Console.WriteLine($"Ribbon: BELDANOR > {panel.Name} > {item.Name}");
    }
}

// Revit's idle loop: runs the external events the add-in raises.
using var stop = new CancellationTokenSource();
var idleLoop = Task.Run(() =>
{
    while (!stop.IsCancellationRequested)
    {
        ExternalEvent.RunRaised(uiApplication, TimeSpan.FromMilliseconds(100));
    }
});

// BELDANOR's side: the bridge client over the named pipe.
IRevitProjectTreeApi bridge = new RevitBridgeProjectTreeApi();
var created = bridge.CreateOrUpdateComponents(
[
    new XElement("cmp", new XAttribute("nam", "K1"), new XAttribute("g.ky", "K1"), new XAttribute("g.lb", "Pumpe")),
    new XElement("cmp", new XAttribute("nam", "K2"), new XAttribute("g.ky", "K2"), new XAttribute("g.lb", "Ventil"))
]);
Console.WriteLine($"CreateOrUpdate (create): {created.Count}");
Print(created);

var changed = new XElement(created[0]);
changed.SetAttributeValue("g.lb", "Umwälzpumpe");
Console.WriteLine($"CreateOrUpdate (update): {bridge.CreateOrUpdateComponents([changed]).Count}");

var read = bridge.ReadComponents();
Console.WriteLine($"Read: {read.Count} component(s) in {document.Title}");
Print(read);

Console.WriteLine($"Delete {created[1].Attribute("nam")?.Value}: {bridge.DeleteComponents([(string)created[1].Attribute("uid")])}");
read = bridge.ReadComponents();
Console.WriteLine($"Read: {read.Count} component(s)");
Print(read);

stop.Cancel();
await idleLoop;
Console.WriteLine($"OnShutdown: {addIn.OnShutdown(controlledApplication)}");

static void Print(IEnumerable<XElement> components)
{
    foreach (var component in components)
    {
        Console.WriteLine($"  {component}");
    }
}
