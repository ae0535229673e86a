using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;
using BELDANOR.Xml.ProjectTree;
using System.Xml.Linq;

namespace BELDANOR.Xml.Revit;

/// <summary>
/// Führt die Aufrufe des Projektbaums am Revit-Dokument aus. Jede BELDANOR-Komponente liegt auf einem
/// eigenen Revit-Element (DirectShape, Allgemeines Modell), dessen Extensible Storage die uid und das
/// Komponenten-XML hält; die Automationsgruppe ist eine Revit-Gruppe solcher Elemente.
/// Läuft nur im Revit-API-Kontext (über ExternalEvent).
/// </summary>
internal class AutodeskRevitProjectTreeApi : IRevitProjectTreeApi
{
    private const string UidAttribute = "uid";
    private const string AutomationGroupName = "BELDANOR Automation";
    private static readonly Guid ComponentSchemaGuid = new("6f4a2c1e-8b3d-4e59-9a71-2d5c0b8e4f13");

    private readonly UIApplication application;

    public AutodeskRevitProjectTreeApi(UIApplication application)
    {
        this.application = application;
    }

    public IReadOnlyList<XElement> ReadComponents(string filePath = null)
    {
        var schema = ComponentSchema();
        return ComponentElements(GetDocument(filePath), schema)
            .Select(element => XElement.Parse(element.GetEntity(schema).Get<string>("Xml")))
            .ToList();
    }

    /// <summary>
    /// A component whose uid names a stored component updates it; any other gets a new element. A
    /// component without uid gets the new element's UniqueId. Returns the components as stored.
    /// </summary>
    public IReadOnlyList<XElement> CreateOrUpdateComponents(IEnumerable<XElement> beldanorComponents)
    {
        var document = GetDocument(null);
        var schema = ComponentSchema();
        var stored = new List<XElement>();

        using var transaction = new Transaction(document, "BELDANOR Komponenten schreiben");
        transaction.Start();
        foreach (var source in beldanorComponents)
        {
            var component = new XElement(source);
            var uid = (string)component.Attribute(UidAttribute);
            var element = string.IsNullOrWhiteSpace(uid) ? null : FindComponent(document, schema, uid);
            if (element is null)
            {
                element = DirectShape.CreateElement(document, new ElementId(BuiltInCategory.OST_GenericModel));
                if (string.IsNullOrWhiteSpace(uid))
                {
                    uid = element.UniqueId;
                    component.SetAttributeValue(UidAttribute, uid);
                }
            }

            var entity = new Entity(schema);
            entity.Set("Uid", uid);
            entity.Set("Xml", component.ToString(SaveOptions.DisableFormatting));
            element.SetEntity(entity);
            stored.Add(component);
        }

        transaction.Commit();
        return stored;
    }

    /// <summary>
    /// Deletes the elements of the stored components with these uids; unknown uids are skipped.
    /// </summary>
    public int DeleteComponents(IEnumerable<string> uids)
    {
        var document = GetDocument(null);
        var schema = ComponentSchema();
        var elements = uids.Distinct()
            .Select(uid => FindComponent(document, schema, uid))
            .Where(element => element is not null)
            .ToList();
        if (elements.Count == 0)
        {
            return 0;
        }

        using var transaction = new Transaction(document, "BELDANOR Komponenten löschen");
        transaction.Start();
        foreach (var element in elements)
        {
            document.Delete(element.Id);
        }

        transaction.Commit();
        return elements.Count;
    }

    /// <summary>
    /// Löst jede Automationsgruppe auf; gibt die Zahl der freigegebenen Komponenten zurück.
    /// </summary>
    public int UngroupAutomationGroup()
    {
        var document = GetDocument(null);
        var groups = new FilteredElementCollector(document)
            .OfClass(typeof(Group))
            .Cast<Group>()
            .Where(group => group.GroupType.Name.StartsWith(AutomationGroupName, StringComparison.Ordinal))
            .ToList();
        if (groups.Count == 0)
        {
            return 0;
        }

        using var transaction = new Transaction(document, "BELDANOR Automationsgruppe auflösen");
        transaction.Start();
        var affected = groups.Sum(group => group.UngroupMembers().Count);
        transaction.Commit();
        return affected;
    }

    /// <summary>
    /// Fasst die in Revit gewählten, noch ungruppierten BELDANOR-Komponenten zu einer
    /// Automationsgruppe zusammen; gibt ihre Zahl zurück.
    /// </summary>
    public int CreateAutomationGroup()
    {
        var uiDocument = application.ActiveUIDocument
            ?? throw new InvalidOperationException("Kein aktives Revit-Dokument.");
        var document = uiDocument.Document;
        var schema = ComponentSchema();
        var ids = uiDocument.Selection.GetElementIds()
            .Where(id => document.GetElement(id) is Element element
                && element.GetEntity(schema).IsValid()
                && element.GroupId == ElementId.InvalidElementId)
            .ToList();
        if (ids.Count == 0)
        {
            return 0;
        }

        using var transaction = new Transaction(document, "BELDANOR Automationsgruppe bilden");
        transaction.Start();
        var group = document.Create.NewGroup(ids);
        // Revit refuses a second type of one name, and a group type stays after ungrouping: each new
        // type gets a name of its own (its id is unique in the document).
        group.GroupType.Name = $"{AutomationGroupName} {group.GroupType.Id.Value}";
        transaction.Commit();
        return ids.Count;
    }

    /// <summary>
    /// Without a path the active document; with one the open document of that path.
    /// </summary>
    private Document GetDocument(string filePath)
    {
        if (string.IsNullOrWhiteSpace(filePath))
        {
            return application.ActiveUIDocument?.Document
                ?? throw new InvalidOperationException("Kein aktives Revit-Dokument.");
        }

        return application.Application.Documents.Cast<Document>()
            .FirstOrDefault(document => string.Equals(document.PathName, filePath, StringComparison.OrdinalIgnoreCase))
            ?? throw new InvalidOperationException($"Revit-Dokument ist nicht geöffnet: {filePath}");
    }

    private static Schema ComponentSchema()
    {
        var schema = Schema.Lookup(ComponentSchemaGuid);
        if (schema is not null)
        {
            return schema;
        }

        var builder = new SchemaBuilder(ComponentSchemaGuid);
        builder.SetSchemaName("BeldanorComponent");
        builder.AddSimpleField("Uid", typeof(string));
        builder.AddSimpleField("Xml", typeof(string));
        return builder.Finish();
    }

    private static IEnumerable<Element> ComponentElements(Document document, Schema schema)
        => new FilteredElementCollector(document)
            .WhereElementIsNotElementType()
            .Where(element => element.GetEntity(schema).IsValid());

    private static Element FindComponent(Document document, Schema schema, string uid)
        => ComponentElements(document, schema)
            .FirstOrDefault(element => element.GetEntity(schema).Get<string>("Uid") == uid);
}
