// Stand-in for Revit's Autodesk.Revit.UI (RevitAPIUI): the add-in interfaces, the ribbon, the UI
// application and document, and external events. Revit runs raised external events in its idle
// loop; in the stand-in the host program does that with ExternalEvent.RunRaised.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI;

public enum Result
{
    Failed = -1,
    Succeeded = 0,
    Cancelled = 1
}

public interface IExternalApplication
{
    Result OnStartup(UIControlledApplication application);
    Result OnShutdown(UIControlledApplication application);
}

public interface IExternalCommand
{
    Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
}

public interface IExternalEventHandler
{
    void Execute(UIApplication app);
    string GetName();
}

public enum ExternalEventRequest
{
    Accepted,
    Pending,
    Denied,
    TimedOut
}

public class ExternalEvent : IDisposable
{
    private static readonly List<ExternalEvent> Raised = [];
    private static readonly SemaphoreSlim RaisedSignal = new(0);
    private readonly IExternalEventHandler handler;
    private bool disposed;
    private bool pending;

    private ExternalEvent(IExternalEventHandler handler)
    {
        this.handler = handler;
    }

    public static ExternalEvent Create(IExternalEventHandler handler) => new(handler);

    /// <summary>Queues the handler for the host; a second raise before it ran is Pending.</summary>
    public ExternalEventRequest Raise()
    {
        lock (Raised)
        {
            if (disposed)
            {
                return ExternalEventRequest.Denied;
            }

            if (pending)
            {
                return ExternalEventRequest.Pending;
            }

            pending = true;
            Raised.Add(this);
        }

        RaisedSignal.Release();
        return ExternalEventRequest.Accepted;
    }

    public void Dispose()
    {
        lock (Raised)
        {
            disposed = true;
            Raised.Remove(this);
        }
    }

    /// <summary>
    /// The host's part (stand-in only): waits up to <paramref name="wait"/> for a raised event, then
    /// runs every raised handler with the host's UIApplication. Returns the number of handlers run.
    /// A handler's exception is caught, as Revit does.
    /// </summary>
    public static int RunRaised(UIApplication application, TimeSpan wait)
    {
        RaisedSignal.Wait(wait);
        List<ExternalEvent> events;
        lock (Raised)
        {
            events = [.. Raised];
            Raised.Clear();
            events.ForEach(item => item.pending = false);
        }

        foreach (var item in events)
        {
            try
            {
                item.handler.Execute(application);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"External event {item.handler.GetName()} failed: {ex.Message}");
            }
        }

        return events.Count;
    }
}

public class ExternalCommandData
{
    public UIApplication Application { get; set; }
}

public class UIApplication
{
    public UIApplication(ApplicationServices.Application application)
    {
        Application = application;
    }

    public ApplicationServices.Application Application { get; }
    public UIDocument ActiveUIDocument { get; private set; }
    public IntPtr MainWindowHandle => IntPtr.Zero;

    /// <summary>
    /// Opens the project and makes it the active document. The stand-in reads no .rvt file: a
    /// path not yet open gives an empty in-memory document of that path.
    /// </summary>
    public UIDocument OpenAndActivateDocument(string fileName)
    {
        var document = Application.Documents.FirstOrDefault(item => string.Equals(item.PathName, fileName, StringComparison.OrdinalIgnoreCase));
        if (document is null)
        {
            document = new Document(fileName);
            Application.Documents.Insert(document);
        }

        return ActiveUIDocument = new UIDocument(document);
    }
}

public class UIDocument
{
    public UIDocument(Document document)
    {
        Document = document;
    }

    public Document Document { get; }
    public Selection.Selection Selection { get; } = new();
}

/// <summary>The application handed to IExternalApplication.OnStartup: ribbon tabs and panels.</summary>
public class UIControlledApplication
{
    private readonly Dictionary<string, List<RibbonPanel>> tabs = new(StringComparer.Ordinal);

    public void CreateRibbonTab(string tabName)
    {
        if (tabs.ContainsKey(tabName))
        {
            throw new Exceptions.ArgumentException($"Tab {tabName} already exists.");
        }

        tabs[tabName] = [];
    }

    public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
    {
        var panel = new RibbonPanel(panelName);
        Panels(tabName).Add(panel);
        return panel;
    }

    public List<RibbonPanel> GetRibbonPanels(string tabName) => [.. Panels(tabName)];

    private List<RibbonPanel> Panels(string tabName)
        => tabs.TryGetValue(tabName, out var panels) ? panels : throw new Exceptions.ArgumentException($"Tab {tabName} does not exist.");
}

public class RibbonPanel
{
    private readonly List<RibbonItem> items = [];

    internal RibbonPanel(string name)
    {
        Name = name;
    }

    public string Name { get; set; }

    public IList<RibbonItem> GetItems() => [.. items];

    public RibbonItem AddItem(RibbonItemData itemData)
    {
        RibbonItem item = itemData is PushButtonData ? new PushButton() : new RibbonItem();
        item.Name = itemData.Name;
        items.Add(item);
        return item;
    }
}

public class RibbonItem
{
    public string Name { get; internal set; }
}

public class PushButton : RibbonItem
{
}

public abstract class RibbonItemData
{
    protected RibbonItemData(string name)
    {
        Name = name;
    }

    public string Name { get; }
    public string Text { get; set; }
    public string ToolTip { get; set; }
}

public class PushButtonData : RibbonItemData
{
    public PushButtonData(string name, string text, string assemblyName, string className) : base(name)
    {
        Text = text;
        AssemblyName = assemblyName;
        ClassName = className;
    }

    public string AssemblyName { get; set; }
    public string ClassName { get; set; }
}
