using System.Collections.Generic;
using System.Linq;

namespace BELDANOR.Drawing
{
    /// <summary>
    /// The designer's current selection. A selected element shows its Host mark and its move
    /// handles; clearing the selection takes both away again.
    /// </summary>
    public class SelectionService
    {
        private readonly Designer designer;

        public SelectionService(Designer designer)
        {
            this.designer = designer;
        }

        public List<ISelect> CurrentSelection { get; } = new List<ISelect>();

        public void SelectItem(ISelect item)
        {
            ClearSelection();
            AddToSelection(item);
        }

        public void AddToSelection(ISelect item)
        {
            if (item == null || CurrentSelection.Contains(item)) return;
            CurrentSelection.Add(item);
            item.Selected = true;
            if (item is IElement element)
            {
                element.Host_Add();
                if (!element.Locked) element.MovePoints_Add();
            }
        }

        public void RemoveFromSelection(ISelect item)
        {
            if (!CurrentSelection.Remove(item)) return;
            item.Selected = false;
            if (item is IElement element)
            {
                element.Host_Remove();
                element.MovePoints_Remove();
            }
        }

        public void ClearSelection()
        {
            foreach (ISelect item in CurrentSelection.ToList())
            {
                RemoveFromSelection(item);
            }
        }
    }
}
