// Stand-in for Revit's Autodesk.Revit.UI.Selection.Selection: the element ids selected in the active document.
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI.Selection;

public class Selection
{
    private List<ElementId> elementIds = [];

    public ICollection<ElementId> GetElementIds() => [.. elementIds];

    public void SetElementIds(ICollection<ElementId> ids) => elementIds = [.. ids];
}
