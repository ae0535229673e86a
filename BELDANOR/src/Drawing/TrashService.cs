/*
 * Records user edits as TrashItem entries and reverses them on request, grouping entries into
 * batches keyed by the current Index string. A caller starts a batch with NewIndex, records each
 * change with Add, and Undo then replays every entry of the newest batch through the Designer
 * before removing it. Each undo helper finds its element by Uid in designer.Elements and restores
 * state from the entry's Value, whose meaning depends on the Function. ItemsModified is set by Add
 * and Undo and cleared by Clear.
 */
namespace BELDANOR.Drawing;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;
using BELDANOR.Drawing.Elements;
using BELDANOR.Helper;
using BELDANOR.Sql;

/// <summary>
/// Handles all User's edit actions to support undo feature.
/// </summary>
internal class TrashService : INotifyPropertyChanged
{
    private Designer designer;
    private ObservableCollection<TrashItem> trashcollection;
    public bool ItemsModified;
    public ObservableCollection<TrashItem> Trashcollection
    {
        get 
        {
            // Created lazily, so the collection is never null when read through this property.
            if (trashcollection == null) trashcollection = new ObservableCollection<TrashItem>();
            return trashcollection;
        }
    } 

    /// <summary>
    /// Batch key used before the first NewIndex and after Clear, so entries added then all share
    /// one batch.
    /// </summary>
    private string Index = "0";

    public TrashService(Designer designer)
    {
        this.designer = designer;
    }

    public void NewIndex()
    {
        // A fresh GUID string per batch keeps keys from colliding with older batches.
        Index = Guid.NewGuid().ToString();
        
        if (Trashcollection.Count == 0) return;
        // Distinct keeps first-appearance order, so indexes[0] is the oldest batch. With keys
        // A,A,B,C,D,E there are five, so A's two entries are removed and four batches remain; the
        // new key has no entries yet.
        var indexes = Trashcollection.Select(item => item.Index).Distinct().ToList();

        // Check if there are more than 4 indexes
        while (indexes.Count > 4)
        {
            string oldestIndex = indexes[0];

            // Remove all items with the oldest index
            foreach (var item in Trashcollection.Where(item => item.Index == oldestIndex).ToList())
            {
                Trashcollection.Remove(item);
            }

            // Remove the oldest index from the list
            indexes.RemoveAt(0);
        }
    }

    /// <summary>
    /// Counts distinct batch keys by grouping on Index; throws on a null collection.
    /// </summary>
    private int CountIndexes(ObservableCollection<TrashItem> trashCollection)
    {
        if (trashCollection == null)
            throw new ArgumentNullException(nameof(trashCollection));

        return trashCollection.GroupBy(item => item.Index).Count();
    }

    /// <summary>
    /// Value is the state to restore, read differently per Function: a property value, an order
    /// position, serialized points, a GID string or SqlElement, or an XElement snapshot.
    /// </summary>
    public void Add(Guid Uid, Type Element, TashFunction Function, string Property, Object Value, Type Format)
    {
        TrashItem item = new TrashItem();
        item.Uid = Uid;
        item.Element = Element;
        item.Function = Function;
        item.Property = Property;
        item.Value = Value;
        item.Format = Format;
        item.Index = Index;
        Trashcollection.Add(item);

        ItemsModified = true;
    }

    public void Clear()
    {
        Index = "0";
        trashcollection = new ObservableCollection<TrashItem>();
        ItemsModified = false;
    }

    public void Undo()
    {
        if (Trashcollection.Count == 0) return;

        // To prevent update binding issues
        designer.SelectionService.ClearSelection();
        ItemsModified = true;
        // The last entry's key names the newest batch; its entries are replayed in the order they
        // were added.
        var number = Trashcollection.Last().Index;
        // ToList takes a snapshot because entries are removed from the collection inside the loop.
        // An entry whose Function matches no case is removed without any action.
        foreach (var item in Trashcollection.Where(item => item.Index == number).ToList())
        { 
            switch (item.Function)
            {
                case TashFunction.Property:
                    UndoProperty(item);
                    break;
                case TashFunction.Order:
                    UndoOrder(item);
                    break;
                case TashFunction.MovePoint:
                    UndoMovePoint(item);
                    break;
                case TashFunction.Group:
                    UndoGroup(item);
                    break;
                case TashFunction.Ungroup:
                    UndoUngroup(item);
                    break;
                case TashFunction.Add:
                    UndoAdd(item);
                    break;
                case TashFunction.Delete:
                    UndoDelete(item);
                    break;
                case TashFunction.Update:
                    UndoUpdate(item);
                    break;
            }
            Trashcollection.Remove(item);
        }
    }

    private void UndoProperty(TrashItem itemToUndo)
    {
        IElement? element = designer.Elements.FirstOrDefault(obj => obj.Uid == itemToUndo.Uid);
        if (element != null)
        {
            // Looks the property up by name; if the element or property is gone, nothing changes.
            // SetValue throws if Value does not fit the property type.
            PropertyInfo? property = element.GetType().GetProperty(itemToUndo.Property);
            if (property != null)
            {
                property.SetValue(element, itemToUndo.Value);
            }
        }
    }

    private void UndoOrder(TrashItem itemToUndo)
    {
        IElement? element = designer.Elements.FirstOrDefault(obj => obj.Uid == itemToUndo.Uid);
        if (element != null)
        {
            // Value holds the element's earlier position in the element order.
            designer.Selection_MoveToIndex(element, Convert.ToInt32(itemToUndo.Value));
        }
    }

    private void UndoMovePoint(TrashItem itemToUndo)
    {
        IElement? element = designer.Elements.FirstOrDefault(obj => obj.Uid == itemToUndo.Uid);

        if (element != null)
        {
            // The property lookup only gates the step; the restored data always goes to Points,
            // parsed from Value's string form.
            PropertyInfo? property = element.GetType().GetProperty(itemToUndo.Property);
            if (property != null)
            {
                element.Points = PointSerializer.Deserialize(itemToUndo.Value.ToString());
                designer.Host_Single_Update(element);
            }
        }
    }

    private void UndoGroup(TrashItem itemToUndo)
    {
        IElement? group = designer.Elements.FirstOrDefault(obj => obj.Uid == itemToUndo.Uid);
        if (group != null)
        {
            // Removes the group element itself, then clears Gid on every member that pointed to
            // it.
            designer.Host_Single_Delete(group, false, false);

            foreach (IElement element in designer.Elements.Where(element => element.Gid == group.Uid))
            {
                element.Gid = Guid.Empty;
            }
        }
    }

    private void UndoUngroup(TrashItem itemToUndo)
    {
        // Property selects the kind of record: "GID" restores one member's group id from a Guid
        // string.
        if (itemToUndo.Property == "GID")
        {
            IElement? element = designer.Elements.FirstOrDefault(obj => obj.Uid == itemToUndo.Uid);
            if (element != null)
            {
                element.Gid = new Guid(itemToUndo.Value.ToString());
            }
        }

        if (itemToUndo.Property == "SQL")
        {
            SqlElement? sqlElement = itemToUndo.Value as SqlElement;
            // "SQL" rebuilds a whole group from its SqlElement at position 0,0 and adds both the
            // element and its visual to the canvas.
            xGroup? xGroup = new xGroup(designer, sqlElement, 0, 0);
            xGroup.GetVisual();
            designer.Elements.Add(xGroup);
            designer.CanvasBoard.Children.Add(xGroup.Visual);
        }
    }


    private void UndoAdd(TrashItem itemToUndo)
    {
        IElement? element = designer.Elements.FirstOrDefault(obj => obj.Uid == itemToUndo.Uid);
        if (element != null)
        {
            // Reversing an add means deleting the element that was added.
            designer.Host_TrashService_Delete(element);
        }
    }

    private void UndoDelete(TrashItem itemToUndo)
    {
        var element = designer.Elements.FirstOrDefault(obj => obj.Uid == itemToUndo.Uid);
        if (itemToUndo.Value != null)
        {
            // Value is an XElement snapshot of the deleted element, added back through the
            // Designer.
            designer.Host_TrashService_Add(itemToUndo.Value as XElement);
        }
    }

    private void UndoUpdate(TrashItem itemToUndo)
    {
        var element = designer.Elements.FirstOrDefault(obj => obj.Uid == itemToUndo.Uid);
        if (itemToUndo.Value != null)
        {
            // The current element is deleted and replaced by its saved XElement snapshot.
            designer.Host_TrashService_Delete(element);
            designer.Host_TrashService_Add(itemToUndo.Value as XElement);
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged;
    protected void OnPropertyChanged(string name)
    {
        if (PropertyChanged != null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
