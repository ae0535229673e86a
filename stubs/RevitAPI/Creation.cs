// Stand-in for Revit's Autodesk.Revit.Creation.Document: creates groups in the in-memory document.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation;

public class Document
{
    private readonly DB.Document document;

    internal Document(DB.Document document)
    {
        this.document = document;
    }

    /// <summary>Groups the elements under a new group type; an element may belong to one group only.</summary>
    public Group NewGroup(ICollection<ElementId> elementIds)
    {
        var members = elementIds.Select(id => document.GetElement(id)
            ?? throw new Exceptions.ArgumentException($"Element {id} does not exist in the document.")).ToList();
        if (members.Count == 0 || members.Any(member => member.GroupId != ElementId.InvalidElementId))
        {
            throw new Exceptions.ArgumentException("The elements cannot be grouped.");
        }

        var groupType = document.Add(new GroupType());
        groupType.Name = $"Gruppe {groupType.Id.Value}";
        var group = document.Add(new Group(groupType, elementIds));
        group.Name = groupType.Name;
        foreach (var member in members)
        {
            member.GroupId = group.Id;
        }

        return group;
    }
}
