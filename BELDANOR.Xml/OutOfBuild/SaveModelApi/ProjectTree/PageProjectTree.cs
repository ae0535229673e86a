/*
 * Carries out a drop onto a tree node: into it, or before or after it among its siblings. Page
 * nodes are moved as the same instance, while every other node is inserted as a fresh result of
 * Copy, so the dragged original stays where it was.
 */
using BELDANOR.DragDrop;
using BELDANOR.Xml.Helper;

namespace BELDANOR.Xml.ProjectTree;

public partial class PageProjectTree
{
    private void DropElement(IDropInfo dropInfo, IItemProjectTree dropItem)
    {
        var source = (IItemProjectTree)dropInfo.Data;
        // The target's position in its own list is the reference point for before and after drops.
        var index = dropInfo.TargetItemsSource.IndexOf(dropInfo.TargetItem);
        bool targetIsPage = dropItem is ItemProjectTreePage or ItemProjectTreePageHeizkreis or ItemProjectTreePageLüftung;
        // True for every non-page node; these are inserted as Copy results instead of being moved.
        bool isComponent = source is not (ItemProjectTreePage or ItemProjectTreePageHeizkreis or ItemProjectTreePageLüftung);
        switch (dropInfo.InsertPosition)
        {
            case RelativeInsertPosition.TargetItemCenter:
                // The check uses the element type of the collection's runtime generic type. For
                // the ObservableCollection<IItemProjectTree> these nodes create, that type is the
                // interface, which any tree node passes.
                if (dropItem.Children.GetType().GetGenericArguments()[0].IsInstanceOfType(isComponent ? ((IItemProjectTree)dropInfo.Data).Copy() : dropInfo.Data))
                {
                    // A centre drop appends to the end of the target's own Children.
                    dropItem.Children.Add(isComponent ? ((IItemProjectTree)dropInfo.Data).Copy() : source);
                }
                else if (!targetIsPage && Page is not null && Page.Children.GetType().GetGenericArguments()[0].IsInstanceOfType(dropInfo.Data))
                {
                    Page.Children.Add(source);
                }

                break;
            case RelativeInsertPosition.BeforeTargetItem:
                // If index is below zero, the target was not found in its list and nothing is
                // inserted.
                if (index >= 0 && dropInfo.TargetItemsSource.GetType().GetGenericArguments()[0].IsInstanceOfType(isComponent ? ((IItemProjectTree)dropInfo.Data).Copy() : dropInfo.Data))
                {
                    // Arguments are evaluated left to right, so for a page RemoveFromOldPosition
                    // takes it out of the list before Insert puts it back. A component goes in as
                    // a copy at the target's index.
                    dropInfo.TargetItemsSource.Insert(isComponent ? index : RemoveFromOldPosition(dropInfo, index), isComponent ? ((IItemProjectTree)dropInfo.Data).Copy() : dropInfo.Data);
                }
                else if (!targetIsPage && Page is not null && Page.Children.GetType().GetGenericArguments()[0].IsInstanceOfType(dropInfo.Data))
                {
                    Page.Children.Insert(0, source);
                }

                break;
            case RelativeInsertPosition.AfterTargetItem:
                if (index >= 0 && dropInfo.TargetItemsSource.GetType().GetGenericArguments()[0].IsInstanceOfType(isComponent ? ((IItemProjectTree)dropInfo.Data).Copy() : dropInfo.Data))
                {
                    // With pages [A, B, C] and A dropped after C, index is 2 and the insert point
                    // is 3. Removing A from 0 shifts that to 2, giving [B, C, A].
                    dropInfo.TargetItemsSource.Insert(isComponent ? index + 1 : RemoveFromOldPosition(dropInfo, index + 1), isComponent ? ((IItemProjectTree)dropInfo.Data).Copy() : dropInfo.Data);
                }
                else if (!targetIsPage && Page is not null && Page.Children.GetType().GetGenericArguments()[0].IsInstanceOfType(dropInfo.Data))
                {
                    Page.Children.Add(source);
                }

                break;
        }
    }

    /// <summary>
    /// Removes a moved page from its old place in the target list and returns the insert index
    /// shifted to match.
    /// </summary>
    private static int RemoveFromOldPosition(IDropInfo dropInfo, int insertIndex)
    {
        // -1 when the dragged node lies in a different list. Then nothing is removed and the index
        // comes back unchanged.
        var oldIndex = dropInfo.TargetItemsSource.IndexOf(dropInfo.Data);
        if (oldIndex < 0)
        {
            return insertIndex;
        }

        dropInfo.TargetItemsSource.RemoveAt(oldIndex);
        // Only a removal before the insert point shifts it. Dragging C before A in [A, B, C]
        // removes index 2, keeps 0 and gives [C, A, B].
        return oldIndex < insertIndex ? insertIndex - 1 : insertIndex;
    }
}
