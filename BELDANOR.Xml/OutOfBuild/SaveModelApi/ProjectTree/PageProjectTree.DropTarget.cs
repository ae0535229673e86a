/*
 * Drag-and-drop rules for the project tree page. DragOver decides which node types may be dropped
 * on which, and Drop passes accepted drops on Heizkreis and Lüftung pages to DropElement. Both
 * methods require the target item and the dragged data to be IItemProjectTree nodes.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using BELDANOR.DragDrop;
using BELDANOR.Xml;
using BELDANOR.Xml.Helper;
using Path = System.IO.Path;

namespace BELDANOR.Xml.ProjectTree;

/// <summary>
/// Interaction logic for PageProjectTree.xaml
/// </summary>
public partial class PageProjectTree : Page, IDropTarget
{
    void IDropTarget.DragOver(IDropInfo dropInfo)
    {
        if (dropInfo.TargetItem is not IItemProjectTree item || dropInfo.Data is not IItemProjectTree dragItem)
        {
            dropInfo.Effects = DragDropEffects.None;
            return;
        }
        dropInfo.DropTargetAdorner = DropTargetAdorners.Highlight;
        // Move is the default for every target except a Project node. The switch below narrows
        // this for page targets.
        dropInfo.Effects = dropInfo.TargetItem is ItemProjectTreeProject ? DragDropEffects.None : DragDropEffects.Move;
        switch (item)
        {
            case ItemProjectTreePage {}dropItem:
                // A plain page accepts nothing.
                dropInfo.Effects = DragDropEffects.None;
                break;
            case ItemProjectTreePageHeizkreis {} dropItem:
                if (dragItem is ItemProjectTreePageHeizkreis or ItemProjectTreePageLüftung or ItemProjectTreePage)
                {
                    dropInfo.Effects = DragDropEffects.Move;
                    break;
                }

                // Loop nodes keep the Move set above. A LoopPumpe dragged over a Heizkreis page is
                // allowed, while an Asp node is refused.
                if (dragItem is not (ItemProjectTreeLoopSystem or ItemProjectTreeLoopFühler or ItemProjectTreeLoopPumpe or ItemProjectTreeLoopVentil))
                {
                    dropInfo.Effects = DragDropEffects.None;
                }

                break;
            case ItemProjectTreePageLüftung {}:
                if (dragItem is ItemProjectTreePageHeizkreis or ItemProjectTreePageLüftung or ItemProjectTreePage)
                {
                    dropInfo.Effects = DragDropEffects.Move;
                    break;
                }

                if (dragItem is not (ItemProjectTreeLoopSystem or ItemProjectTreeLoopFühler or ItemProjectTreeLoopPumpe or ItemProjectTreeLoopVentil))
                {
                    dropInfo.Effects = DragDropEffects.None;
                }

                break;
        }
    }

    void IDropTarget.Drop(IDropInfo dropInfo)
    {
        if (dropInfo.TargetItem is not IItemProjectTree item || dropInfo.Data is not IItemProjectTree)
        {
        }
        else
            switch (item)
            {
                // Drops on plain pages, and on any target type not listed, change nothing here.
                case ItemProjectTreePage {} dropItem:
                    break;
                case ItemProjectTreePageHeizkreis {} dropItem:
                    DropElement(dropInfo, dropItem);
                    break;
                case ItemProjectTreePageLüftung {} dropItem:
                    DropElement(dropInfo, dropItem);
                    break;
            }
    }
}
