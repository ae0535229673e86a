using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Selection of the SchemaCanvas. The selected state lives on each element (ISelect), and
    /// CurrentSelection lists the selected elements in the order they were picked.
    /// The Shift forms act on the whole group an element belongs to: every element of the canvas
    /// with the same Group_ID (and the group itself).
    /// </summary>
    public class SelectionService
    {
        private SchemaCanvas _Canvas;

        public ObservableCollection<ISelect> CurrentSelection { get; } = new ObservableCollection<ISelect>();

        public SelectionService(SchemaCanvas _Canvas)
        {
            this._Canvas = _Canvas;
        }

        public void SelectItem(ISelect _item)
        {
            ClearSelection();
            AddToSelection(_item);
        }

        public void AddToSelection(ISelect _item)
        {
            if (_item == null || CurrentSelection.Contains(_item)) return;
            _item.IsSelected = true;
            CurrentSelection.Add(_item);
        }

        public void RemoveFromSelection(ISelect _item)
        {
            if (_item == null) return;
            _item.IsSelected = false;
            CurrentSelection.Remove(_item);
        }

        public void AddSelectItemShift(ISelect _item)
        {
            foreach (ISelect item in GroupOf(_item))
            {
                AddToSelection(item);
            }
        }

        public void SelectItemShift(ISelect _item)
        {
            foreach (ISelect item in GroupOf(_item))
            {
                RemoveFromSelection(item);
            }
        }

        public void SelectAll()
        {
            ClearSelection();
            foreach (ISelect item in _Canvas.Children.OfType<ISelect>().Where(x => !(x is DC_Page) && !(x is ILock l && l.IsLocked)))
            {
                AddToSelection(item);
            }
        }

        public void ClearSelection()
        {
            foreach (ISelect item in CurrentSelection.ToList())
            {
                item.IsSelected = false;
            }
            CurrentSelection.Clear();
        }

        /// <summary>
        /// The element and the members of its group: elements grouped into it (their Group_ID is
        /// its ID) or, for a grouped element, its group and the group's other members.
        /// </summary>
        private List<ISelect> GroupOf(ISelect _item)
        {
            var result = new List<ISelect> { _item };
            if (_item is IGroupable groupable && _Canvas != null)
            {
                var groupId = groupable.IsGroup ? groupable.Group_ID : groupable.ID;
                foreach (var member in _Canvas.Children.OfType<IGroupable>())
                {
                    if (member is ISelect select && !result.Contains(select) &&
                        (member.ID == groupId || (member.IsGroup && member.Group_ID == groupId)))
                    {
                        result.Add(select);
                    }
                }
            }
            return result;
        }
    }
}
