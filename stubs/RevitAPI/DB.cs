// Stand-in for Revit's Autodesk.Revit.DB: a document that holds its elements in memory, element ids,
// transactions, element collection, direct shapes and groups (only what the BELDANOR add-in calls).
using System.Collections;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace Autodesk.Revit.DB;

public enum BuiltInCategory : long
{
    INVALID = -1,
    OST_GenericModel = -2000151
}

public sealed class ElementId : IEquatable<ElementId>
{
    public static readonly ElementId InvalidElementId = new(-1L);

    public ElementId(long id)
    {
        Value = id;
    }

    public ElementId(BuiltInCategory category) : this((long)category)
    {
    }

    public long Value { get; }

    public bool Equals(ElementId other) => other is not null && other.Value == Value;

    public override bool Equals(object obj) => Equals(obj as ElementId);

    public override int GetHashCode() => Value.GetHashCode();

    public static bool operator ==(ElementId left, ElementId right) => left is null ? right is null : left.Equals(right);

    public static bool operator !=(ElementId left, ElementId right) => !(left == right);

    public override string ToString() => Value.ToString();
}

public class Element
{
    private readonly Dictionary<Guid, Entity> entities = [];

    public Document Document { get; internal set; }
    public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
    public string UniqueId { get; internal set; } = string.Empty;
    public virtual string Name { get; set; } = string.Empty;
    public ElementId GroupId { get; internal set; } = ElementId.InvalidElementId;

    /// <summary>The entity of that schema, or an invalid entity when the element holds none.</summary>
    public Entity GetEntity(Schema schema)
        => entities.TryGetValue(schema.GUID, out var entity) ? entity : new Entity();

    public void SetEntity(Entity entity)
    {
        Document.CheckModifiable();
        entities[entity.Schema.GUID] = entity;
    }
}

public class ElementType : Element
{
    /// <summary>Like Revit, refuses a name that another type of the same class in the document has.</summary>
    public override string Name
    {
        get => base.Name;
        set
        {
            if (Document?.Elements.Any(element => element != this && element.GetType() == GetType() && element.Name == value) == true)
            {
                throw new Exceptions.ArgumentException($"The name \"{value}\" is already in use for this element type.");
            }

            base.Name = value;
        }
    }
}

public class GroupType : ElementType
{
}

public class Group : Element
{
    private readonly List<ElementId> memberIds;

    internal Group(GroupType groupType, IEnumerable<ElementId> memberIds)
    {
        GroupType = groupType;
        this.memberIds = [.. memberIds];
    }

    public GroupType GroupType { get; }

    public ICollection<ElementId> GetMemberIds() => [.. memberIds];

    internal void RemoveMember(ElementId id) => memberIds.Remove(id);

    /// <summary>Frees the members and deletes the group instance; returns the freed members.</summary>
    public ICollection<ElementId> UngroupMembers()
    {
        Document.CheckModifiable();
        var members = GetMemberIds();
        foreach (var id in members)
        {
            Document.GetElement(id).GroupId = ElementId.InvalidElementId;
        }

        memberIds.Clear();
        Document.Remove(this);
        return members;
    }
}

public class DirectShape : Element
{
    public static DirectShape CreateElement(Document document, ElementId categoryId)
        => document.Add(new DirectShape());
}

public class ElementSet : IEnumerable<Element>
{
    private readonly List<Element> elements = [];

    public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

/// <summary>
/// An open project; its elements live in memory in creation order. Changes need an open transaction.
/// </summary>
public class Document
{
    private readonly List<Element> elements = [];
    private long nextId = 100000;

    public Document(string pathName)
    {
        PathName = pathName ?? string.Empty;
        Create = new Creation.Document(this);
    }

    public string PathName { get; }
    public string Title => string.IsNullOrEmpty(PathName) ? "Projekt1" : System.IO.Path.GetFileNameWithoutExtension(PathName.Replace('\\', '/'));
    public Creation.Document Create { get; }
    public bool IsModifiable { get; internal set; }

    internal IEnumerable<Element> Elements => elements;

    public Element GetElement(ElementId id) => elements.FirstOrDefault(element => element.Id == id);

    public Element GetElement(string uniqueId) => elements.FirstOrDefault(element => element.UniqueId == uniqueId);

    /// <summary>Deletes the element (a group with its members); returns the ids deleted.</summary>
    public ICollection<ElementId> Delete(ElementId elementId)
    {
        CheckModifiable();
        var element = GetElement(elementId)
            ?? throw new Exceptions.ArgumentException($"Element {elementId} does not exist in the document.");
        var deleted = new List<ElementId>();
        if (element is Group group)
        {
            foreach (var memberId in group.GetMemberIds())
            {
                deleted.AddRange(Delete(memberId));
            }
        }
        else if (element.GroupId != ElementId.InvalidElementId)
        {
            (GetElement(element.GroupId) as Group)?.RemoveMember(element.Id);
        }

        Remove(element);
        deleted.Add(element.Id);
        return deleted;
    }

    internal T Add<T>(T element) where T : Element
    {
        CheckModifiable();
        element.Document = this;
        element.Id = new ElementId(nextId++);
        element.UniqueId = $"{Guid.NewGuid()}-{element.Id.Value:x8}";
        elements.Add(element);
        return element;
    }

    internal void Remove(Element element) => elements.Remove(element);

    internal void CheckModifiable()
    {
        if (!IsModifiable)
        {
            throw new Exceptions.ModificationOutsideTransactionException("Attempt to modify the model outside of transaction.");
        }
    }
}

public enum TransactionStatus
{
    Uninitialized,
    Started,
    RolledBack,
    Committed
}

/// <summary>
/// Opens the document for changes between Start and Commit. The stand-in keeps no undo record:
/// a transaction ended without Commit leaves its changes in place.
/// </summary>
public class Transaction : IDisposable
{
    private readonly Document document;
    private TransactionStatus status = TransactionStatus.Uninitialized;

    public Transaction(Document document, string name)
    {
        this.document = document;
    }

    public TransactionStatus Start()
    {
        if (document.IsModifiable)
        {
            throw new System.InvalidOperationException("A transaction is already open in this document.");
        }

        document.IsModifiable = true;
        return status = TransactionStatus.Started;
    }

    public TransactionStatus Commit()
    {
        document.IsModifiable = false;
        return status = TransactionStatus.Committed;
    }

    public void Dispose()
    {
        if (status == TransactionStatus.Started)
        {
            document.IsModifiable = false;
            status = TransactionStatus.RolledBack;
        }
    }
}

public class FilteredElementCollector : IEnumerable<Element>
{
    private readonly Document document;
    private readonly List<Func<Element, bool>> filters = [];

    public FilteredElementCollector(Document document)
    {
        this.document = document;
    }

    public FilteredElementCollector OfClass(Type type)
    {
        filters.Add(type.IsInstanceOfType);
        return this;
    }

    public FilteredElementCollector WhereElementIsNotElementType()
    {
        filters.Add(element => element is not ElementType);
        return this;
    }

    public IEnumerator<Element> GetEnumerator()
        => document.Elements.Where(element => filters.All(filter => filter(element))).ToList().GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
