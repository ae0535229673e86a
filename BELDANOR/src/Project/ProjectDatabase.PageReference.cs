/*
 * Builds the data a page needs from the project item tree: it collects the components and loops
 * found under an item, swaps each page's components for cloned copies, and assembles a
 * PageReference. GeneratePageReference starts at an item and climbs through Parent to the root,
 * merging fields from each level into one PageReference. Most fields are filled only when still
 * empty, so the level nearest the page wins, while a few levels overwrite unconditionally. The
 * collectors append to the caller's collections and also change the objects they find, stamping
 * ComponentPid, or setting Page and calling UpdateGenerated on loops. SetKeys reads the reference
 * through RefKeyIndex, so its generated keys reflect whatever GeneratePageReference has filled in
 * before it is called.
 */
using org.matheval;
using BELDANOR.Cache;
using BELDANOR.Enums;
using BELDANOR.Evaluation;
using BELDANOR.Helper;
using BELDANOR.Project.Items;
using BELDANOR.References;
using Syncfusion.UI.Xaml.Grid;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BELDANOR.Project
{
    public partial class ProjectDatabase
    {
        /// <summary>
        /// Depth-first search that appends every component held by a page or virtual component
        /// under ItemToSearch to the caller's collection. The search stops at the first page or
        /// virtual component on each branch, so items below one are never visited. The collection
        /// is not cleared first, so calling twice with the same collection adds each component
        /// twice. The objects added are the ones held by the page, and their ComponentPid is
        /// changed in place.
        /// </summary>
        private void GetComponents(IItem ItemToSearch, System.Collections.ObjectModel.ObservableCollection<RefComponent> Components)
        {
            // A null item adds nothing, which also ends recursion into a null child.
            if (ItemToSearch == null) { return; }
            if (ItemToSearch is IItemPage)
            {
                var PageParameter = ItemToSearch as IItemPage;
                foreach (var CurrentComponent in PageParameter.Components)
                {
                    // Stamps the owning page's Uid on the component itself, so after collection
                    // each entry still tells which page holds it.
                    CurrentComponent.ComponentPid = PageParameter.Uid;
                    Components.Add(CurrentComponent);
                }
                // Returning here means a page's own Children are not searched.
                return;
            }
            else if (ItemToSearch is xVirtualComponent)
            {
                var VirtualComponent = ItemToSearch as xVirtualComponent;
                foreach (var CurrentComponent in VirtualComponent.Components)
                {
                    CurrentComponent.ComponentPid = VirtualComponent.Uid;
                    Components.Add(CurrentComponent);
                }
                return;
            }
            else
            {
                // Any other item, such as a folder, is only a container: recurse into each child
                // in order, so the result follows the tree order.
                foreach (var CurrentItem in ItemToSearch.Children)
                {
                    GetComponents(CurrentItem, Components);
                }
            }
        }
        /// <summary>
        /// Same as GetComponents for a page or virtual component, but a container is searched only
        /// one level deep. Only its direct children that are pages contribute; nested folders and
        /// virtual components among the children are skipped. Example: a folder holding page P1 and
        /// subfolder F with page P2 yields P1's components only.
        /// </summary>
        private void GetFolderComponents(IItem ItemToSearch, System.Collections.ObjectModel.ObservableCollection<RefComponent> Components)
        {
            if (ItemToSearch == null) { return; }
            if (ItemToSearch is IItemPage)
            {
                var PageParameter = ItemToSearch as IItemPage;
                foreach (var CurrentComponent in PageParameter.Components)
                {
                    CurrentComponent.ComponentPid = PageParameter.Uid;
                    Components.Add(CurrentComponent);
                }
                return;
            }
            else if (ItemToSearch is xVirtualComponent)
            {
                var VirtualComponent = ItemToSearch as xVirtualComponent;
                foreach (var CurrentComponent in VirtualComponent.Components)
                {
                    CurrentComponent.ComponentPid = VirtualComponent.Uid;
                    Components.Add(CurrentComponent);
                }
                return;
            }
            else
            {
                // OfType already filters to pages, so the following as-cast cannot yield null.
                foreach (var CurrentItem in ItemToSearch.Children.OfType<IItemPage>())
                {
                    var PageParameter = CurrentItem as IItemPage;
                    foreach (var CurrentComponent in PageParameter.Components)
                    {
                        CurrentComponent.ComponentPid = PageParameter.Uid;
                        Components.Add(CurrentComponent);
                    }
                }
            }
        }
        /// <summary>
        /// Walks the tree and, for each page, replaces its Components with a new collection of
        /// cloned components whose ComponentPid is the page's Uid. Virtual components are left
        /// unchanged, and pages and virtual components are not searched further.
        /// </summary>
        private void UpdateComponents(IItem ItemToSearch)
        {
            if (ItemToSearch == null) { return; }
            if (ItemToSearch is IItemPage)
            {
                var PageParameter = ItemToSearch as IItemPage;
                // The new collection is filled while the old one is still being enumerated, which
                // is why Clear can only come after the loop.
                var Components = new System.Collections.ObjectModel.ObservableCollection<RefComponent>();
                foreach (var CurrentComponent in PageParameter.Components)
                {
                    // ComponentPid is set on the result of Clone, not on the component that stays
                    // in the old collection.
                    var ClonedComponent = CurrentComponent.Clone();
                    ClonedComponent.ComponentPid = PageParameter.Uid;
                    Components.Add(ClonedComponent);
                }
                // Clearing the old collection before replacing it leaves anyone still holding that
                // old ObservableCollection with an empty list rather than the previous entries;
                // ObservableCollection raises a change notification for Clear.
                PageParameter.Components.Clear();
                PageParameter.Components = Components;
                return;
            }
            else if (ItemToSearch is xVirtualComponent)
            {
                // Virtual components keep their existing components, and their children are not
                // visited.
                return;
            }
            else
            {
                foreach (var CurrentItem in ItemToSearch.Children)
                {
                    UpdateComponents(CurrentItem);
                }
            }
        }
        /// <summary>
        /// Splits the loops of the loop pages in Pages into those listed before PageToOpen and
        /// those after it, by position in the list. The page whose Uid matches PageToOpen
        /// contributes to neither list. Example: Pages [A, B, C] with B to open puts A's loops into
        /// LoopsBefore and C's into LoopsAfter. If no page matches, every loop goes to LoopsBefore.
        /// Both output collections are appended to, not cleared.
        /// </summary>
        private void GetLoopsAfterBefore(List<IItemPage> Pages, IItemPage PageToOpen, System.Collections.ObjectModel.ObservableCollection<RefLoop> LoopsBefore, System.Collections.ObjectModel.ObservableCollection<RefLoop> LoopsAfter)
        {
            // A null list or page returns without adding anything to either collection.
            if (Pages == null || PageToOpen == null) { return; }
            // Flips to true at the first page matching PageToOpen and stays true, so every later
            // page counts as after.
            bool After = false;
            foreach (var CurrentPage in Pages)
            {
                if (CurrentPage.Uid == PageToOpen.Uid)
                {
                    After = true;
                    // Skips the matched page, so its own loops are added to neither list; a later
                    // page with the same Uid is skipped as well.
                    continue;
                }
                // Only loop pages carry loops; every other page in the list is passed over.
                if (CurrentPage is xLoopPage Parent)
                {
                    // A null or empty Loops list is skipped rather than enumerated.
                    if (Parent.Loops != null && Parent.Loops.Count > 0)
                    {
                        // Within one page the loops are added in ascending Sequence, independent
                        // of their stored order.
                        foreach (var CurrentLoop in Parent.Loops.OrderBy(x => x.Sequence))
                        {
                            // Page is assigned before UpdateGenerated is called, so that call runs
                            // with the loop already pointing at its page's reference.
                            CurrentLoop.Page = CurrentPage.PageReference;
                            CurrentLoop.UpdateGenerated();
                            if (After) { LoopsAfter.Add(CurrentLoop); }
                            else { LoopsBefore.Add(CurrentLoop); }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Recursively appends the loops of every loop page under ItemToSearch to Loops, keeping
        /// each page's stored order (no Sequence sort, unlike GetLoopsAfterBefore). As in
        /// GetComponents, a loop page's children are not searched. Each loop also gets its Page set
        /// and UpdateGenerated called, so the shared loop objects change as a side effect.
        /// </summary>
        private static void GetLoops(IItem ItemToSearch, System.Collections.ObjectModel.ObservableCollection<RefLoop> Loops)
        {
            // A null item ends this branch of the search without adding anything.
            if (ItemToSearch == null) { return; }
            if (ItemToSearch is xLoopPage Parameter)
            {
                foreach (var Loop in Parameter.Loops)
                {
                    Loops.Add(Loop);
                    Loop.Page = Parameter.PageReference;
                    Loop.UpdateGenerated();
                }
            }
            else
            {
                // Items that are not loop pages are treated as containers and searched through
                // their children in order.
                foreach (var CurrentItem in ItemToSearch.Children)
                {
                    GetLoops(CurrentItem, Loops);
                }
            }
        }
        /// <summary>
        /// Merges fields from ItemToSearch into References and then recurses into its Parent, so a
        /// call with a page builds one reference from the page up to the root. Because the page is
        /// visited first, fill-if-empty fields keep the value from the nearest level. Example: a
        /// page under system folder S1 inside system folder S2 gets S1's SystemKey, and S2's is
        /// ignored. PagePrinting starts as the page's own flag and is ANDed by each folder and ASP
        /// level above, so one non-printing ancestor makes it false. ItemToSearch must not be null,
        /// since Type is read before any check.
        /// </summary>
        private void GeneratePageReference(IItem ItemToSearch, PageReference References)
        {
            // Item types with no case here set nothing, but the method still climbs to their
            // Parent.
            switch (ItemToSearch.Type)
            {
                case xItem.xProject:
                    var Project = ItemToSearch as xProject;
                    // Paths come from the global project cache, not from the item, and are always
                    // overwritten, as are the project key, name and description.
                    References.PathToDatabase = G_CacheProject.G.Database;
                    References.PathToFolder = G_CacheProject.G.Folder;
                    References.ProjectKey = Project.Key;
                    References.ProjectName = Project.Name;
                    References.ProjectDescription = Project.Description;
                    // From here on the project level only fills fields left empty by the levels
                    // below it. Example: if the ASP above a page had an empty Creator, the
                    // project's Creator is used; otherwise the ASP's value stays.
                    References.Creator = string.IsNullOrEmpty(References.Creator) ? Project.Creator : References.Creator;
                    References.Client = string.IsNullOrEmpty(References.Client) ? Project.Client : References.Client;
                    References.Project = string.IsNullOrEmpty(References.Project) ? Project.Project : References.Project;
                    References.Commission = string.IsNullOrEmpty(References.Commission) ? Project.Commission : References.Commission;
                    References.DrawingNumber = string.IsNullOrEmpty(References.DrawingNumber) ? Project.DrawingNumber : References.DrawingNumber;
                    References.Notice = string.IsNullOrEmpty(References.Notice) ? Project.Notice : References.Notice;
                    References.CreatorName = string.IsNullOrEmpty(References.CreatorName) ? Project.CreatorName : References.CreatorName;
                    References.CreatorDate = string.IsNullOrEmpty(References.CreatorDate) ? Project.CreatorDate : References.CreatorDate;
                    References.InspectorName = string.IsNullOrEmpty(References.InspectorName) ? Project.InspectorName : References.InspectorName;
                    References.InspectorDate = string.IsNullOrEmpty(References.InspectorDate) ? Project.InspectorDate : References.InspectorDate;
                    References.Revision1 = string.IsNullOrEmpty(References.Revision1) ? Project.Revision1 : References.Revision1;
                    References.Revision1Date = string.IsNullOrEmpty(References.Revision1Date) ? Project.Revision1Date : References.Revision1Date;
                    References.Revision1Name = string.IsNullOrEmpty(References.Revision1Name) ? Project.Revision1Name : References.Revision1Name;
                    References.Revision2 = string.IsNullOrEmpty(References.Revision2) ? Project.Revision2 : References.Revision2;
                    References.Revision2Date = string.IsNullOrEmpty(References.Revision2Date) ? Project.Revision2Date : References.Revision2Date;
                    References.Revision2Name = string.IsNullOrEmpty(References.Revision2Name) ? Project.Revision2Name : References.Revision2Name;
                    References.Revision3 = string.IsNullOrEmpty(References.Revision3) ? Project.Revision3 : References.Revision3;
                    References.Revision3Date = string.IsNullOrEmpty(References.Revision3Date) ? Project.Revision3Date : References.Revision3Date;
                    References.Revision3Name = string.IsNullOrEmpty(References.Revision3Name) ? Project.Revision3Name : References.Revision3Name;
                    References.Image1 = string.IsNullOrEmpty(References.Image1) ? Project.Image1 : References.Image1;
                    References.Image2 = string.IsNullOrEmpty(References.Image2) ? Project.Image2 : References.Image2;
                    References.Image3 = string.IsNullOrEmpty(References.Image3) ? Project.Image3 : References.Image3;
                    // PageParentUid and PageParentType are filled only when empty, so they name
                    // the nearest container level above the page that sets them, not the project,
                    // unless no such level exists.
                    References.PageParentUid = string.IsNullOrEmpty(References.PageParentUid) ? Project.Uid.ToString() : References.PageParentUid;
                    References.PageParentType = string.IsNullOrEmpty(References.PageParentType) ? "xProject" : References.PageParentType;
                    break;
                case xItem.xAsp:
                    // Property, building, location, CPU and ASP identity fields are always
                    // overwritten with this ASP's values.
                    var Asp = ItemToSearch as xAsp;
                    References.PropertyKey = Asp.PropertyKey;
                    References.PropertyDescription = Asp.PropertyDescription;
                    References.BuildingKey = Asp.BuildingKey;
                    References.BuildingDescription = Asp.BuildingDescription;
                    References.LocationKey = Asp.LocationKey;
                    References.LocationDescription = Asp.LocationDescription;
                    References.CpuKey = Asp.CpuKey;
                    References.CpuDescription = Asp.CpuDescription;
                    References.AspKey = Asp.Key;
                    References.AspName = Asp.Name;
                    References.AspDescription = Asp.Description;
                    // WireStart is the one ASP field filled only when empty, so a room folder or
                    // room page below keeps its own WireStart.
                    References.WireStart = string.IsNullOrEmpty(References.WireStart) ? Asp.WireStart : References.WireStart;
                    // The title-block fields are overwritten unconditionally, so an ASP replaces
                    // anything set below it; the project level above then fills only those the ASP
                    // left empty.
                    References.Creator = Asp.Creator;
                    References.Client = Asp.Client;
                    References.Project = Asp.Project;
                    References.Commission = Asp.Commission;
                    References.DrawingNumber = Asp.DrawingNumber;
                    References.Notice = Asp.Notice;
                    References.CreatorName = Asp.CreatorName;
                    References.CreatorDate = Asp.CreatorDate;
                    References.InspectorName = Asp.InspectorName;
                    References.InspectorDate = Asp.InspectorDate;
                    References.Revision1 = Asp.Revision1;
                    References.Revision1Date = Asp.Revision1Date;
                    References.Revision1Name = Asp.Revision1Name;
                    References.Revision2 = Asp.Revision2;
                    References.Revision2Date = Asp.Revision2Date;
                    References.Revision2Name = Asp.Revision2Name;
                    References.Revision3 = Asp.Revision3;
                    References.Revision3Date = Asp.Revision3Date;
                    References.Revision3Name = Asp.Revision3Name;
                    References.Image1 = Asp.Image1;
                    References.Image2 = Asp.Image2;
                    References.Image3 = Asp.Image3;
                    References.PageParentUid = string.IsNullOrEmpty(References.PageParentUid) ? Asp.Uid.ToString() : References.PageParentUid;
                    References.PageParentType = string.IsNullOrEmpty(References.PageParentType) ? "xAsp" : References.PageParentType;
                    // ANDs rather than assigns, so a page marked for printing ends up not printed
                    // when this ASP is not; a false flag from below is never turned back to true.
                    References.PagePrinting = Asp.Printing && References.PagePrinting;
                    break;
                case xItem.xSystemFolder:
                    var SystemFolder = ItemToSearch as xSystemFolder;
                    // Fill-if-empty across all system fields, so with nested system folders the
                    // innermost one's values stand.
                    References.SystemKey = string.IsNullOrEmpty(References.SystemKey) ? SystemFolder.Key : References.SystemKey;
                    References.SystemName = string.IsNullOrEmpty(References.SystemName) ? SystemFolder.Name : References.SystemName;
                    References.SystemDescription = string.IsNullOrEmpty(References.SystemDescription) ? SystemFolder.Description : References.SystemDescription;
                    References.SystemMacro = string.IsNullOrEmpty(References.SystemMacro) ? SystemFolder.Macro : References.SystemMacro;
                    References.InstallationKey = string.IsNullOrEmpty(References.InstallationKey) ? SystemFolder.InstallationKey : References.InstallationKey;
                    References.InstallationDescription = string.IsNullOrEmpty(References.InstallationDescription) ? SystemFolder.InstallationDescription : References.InstallationDescription;
                    References.TradeKey = string.IsNullOrEmpty(References.TradeKey) ? SystemFolder.TradeKey : References.TradeKey;
                    References.TradeDescription = string.IsNullOrEmpty(References.TradeDescription) ? SystemFolder.TradeDescription : References.TradeDescription;
                    References.TypeKey = string.IsNullOrEmpty(References.TypeKey) ? SystemFolder.TypeKey : References.TypeKey;
                    References.TypeDescription = string.IsNullOrEmpty(References.TypeDescription) ? SystemFolder.TypeDescription : References.TypeDescription;
                    References.FunctionGroup = string.IsNullOrEmpty(References.FunctionGroup) ? SystemFolder.FunctionGroup : References.FunctionGroup;
                    References.PageParentUid = string.IsNullOrEmpty(References.PageParentUid) ? SystemFolder.Uid.ToString() : References.PageParentUid;
                    References.PageParentType = string.IsNullOrEmpty(References.PageParentType) ? "xSystemFolder" : References.PageParentType;
                    References.PagePrinting = SystemFolder.Printing && References.PagePrinting;
                    break;
                case xItem.xRoomFolder:
                    var RoomFolder = ItemToSearch as xRoomFolder;
                    // A flag from the shared resource cache chooses how room folder values merge:
                    // with it set, a "%" already in a field is replaced by this folder's value;
                    // without it, "%" counts as non-empty and is kept.
                    if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                    {
                        // Only the key is tested, and its paired name, description and macro
                        // follow that result. Example: SystemKey "%" set below causes all four
                        // system fields to be overwritten with this folder's values, even if
                        // SystemName was already set. Once replaced, the key is no longer "%", so
                        // folders further up only fill it if it is empty.
                        if (References.SystemKey != "%")
                        {
                            References.SystemKey = string.IsNullOrEmpty(References.SystemKey) ? RoomFolder.Key : References.SystemKey;
                            References.SystemName = string.IsNullOrEmpty(References.SystemName) ? RoomFolder.Name : References.SystemName;
                            References.SystemDescription = string.IsNullOrEmpty(References.SystemDescription) ? RoomFolder.Description : References.SystemDescription;
                            References.SystemMacro = string.IsNullOrEmpty(References.SystemMacro) ? RoomFolder.Macro : References.SystemMacro;
                        }
                        else
                        {
                            References.SystemKey = RoomFolder.Key;
                            References.SystemName = RoomFolder.Name;
                            References.SystemDescription = RoomFolder.Description;
                            References.SystemMacro = RoomFolder.Macro;
                        }
                        // The same "%" rule applied to the installation pair.
                        if (References.InstallationKey != "%")
                        {
                            References.InstallationKey = string.IsNullOrEmpty(References.InstallationKey) ? RoomFolder.InstallationKey : References.InstallationKey;
                            References.InstallationDescription = string.IsNullOrEmpty(References.InstallationDescription) ? RoomFolder.InstallationDescription : References.InstallationDescription;
                        }
                        else
                        {
                            References.InstallationKey = RoomFolder.InstallationKey;
                            References.InstallationDescription = RoomFolder.InstallationDescription;
                        }
                        // The same "%" rule applied to the trade pair.
                        if (References.TradeKey != "%")
                        {
                            References.TradeKey = string.IsNullOrEmpty(References.TradeKey) ? RoomFolder.TradeKey : References.TradeKey;
                            References.TradeDescription = string.IsNullOrEmpty(References.TradeDescription) ? RoomFolder.TradeDescription : References.TradeDescription;
                        }
                        else
                        {
                            References.TradeKey = RoomFolder.TradeKey;
                            References.TradeDescription = RoomFolder.TradeDescription;
                        }
                        // The same "%" rule applied to the type pair.
                        if (References.TypeKey != "%")
                        {
                            References.TypeKey = string.IsNullOrEmpty(References.TypeKey) ? RoomFolder.TypeKey : References.TypeKey;
                            References.TypeDescription = string.IsNullOrEmpty(References.TypeDescription) ? RoomFolder.TypeDescription : References.TypeDescription;
                        }
                        else
                        {
                            References.TypeKey = RoomFolder.TypeKey;
                            References.TypeDescription = RoomFolder.TypeDescription;
                        }
                        // FunctionGroup has no paired field, so only it is replaced or filled.
                        if (References.FunctionGroup != "%")
                        {
                            References.FunctionGroup = string.IsNullOrEmpty(References.FunctionGroup) ? RoomFolder.FunctionGroup : References.FunctionGroup;
                        }
                        else
                        {
                            References.FunctionGroup = RoomFolder.FunctionGroup;
                        }
                        // WireStart follows the same rule; an ASP above then fills it only if this
                        // still leaves it empty.
                        if (References.WireStart != "%")
                        {
                            References.WireStart = string.IsNullOrEmpty(References.WireStart) ? RoomFolder.WireStart : References.WireStart;
                        }
                        else
                        {
                            References.WireStart = RoomFolder.WireStart;
                        }
                        // PageType is forced to Room even when a page case below set System, so a
                        // system page under a room folder ends as a Room page.
                        References.PageType = Enums.PageType.Room;
                        References.PageParentUid = string.IsNullOrEmpty(References.PageParentUid) ? RoomFolder.Uid.ToString() : References.PageParentUid;
                        References.PageParentType = string.IsNullOrEmpty(References.PageParentType) ? "xRoomFolder" : References.PageParentType;
                        References.PagePrinting = RoomFolder.Printing && References.PagePrinting;
                    }
                    else
                    {
                        // Without the flag every field is plain fill-if-empty, so a "%" placed
                        // below survives the whole climb.
                        References.SystemKey = string.IsNullOrEmpty(References.SystemKey) ? RoomFolder.Key : References.SystemKey;
                        References.SystemName = string.IsNullOrEmpty(References.SystemName) ? RoomFolder.Name : References.SystemName;
                        References.SystemDescription = string.IsNullOrEmpty(References.SystemDescription) ? RoomFolder.Description : References.SystemDescription;
                        References.SystemMacro = string.IsNullOrEmpty(References.SystemMacro) ? RoomFolder.Macro : References.SystemMacro;
                        References.InstallationKey = string.IsNullOrEmpty(References.InstallationKey) ? RoomFolder.InstallationKey : References.InstallationKey;
                        References.InstallationDescription = string.IsNullOrEmpty(References.InstallationDescription) ? RoomFolder.InstallationDescription : References.InstallationDescription;
                        References.TradeKey = string.IsNullOrEmpty(References.TradeKey) ? RoomFolder.TradeKey : References.TradeKey;
                        References.TradeDescription = string.IsNullOrEmpty(References.TradeDescription) ? RoomFolder.TradeDescription : References.TradeDescription;
                        References.TypeKey = string.IsNullOrEmpty(References.TypeKey) ? RoomFolder.TypeKey : References.TypeKey;
                        References.TypeDescription = string.IsNullOrEmpty(References.TypeDescription) ? RoomFolder.TypeDescription : References.TypeDescription;
                        References.FunctionGroup = string.IsNullOrEmpty(References.FunctionGroup) ? RoomFolder.FunctionGroup : References.FunctionGroup;
                        References.WireStart = string.IsNullOrEmpty(References.WireStart) ? RoomFolder.WireStart : References.WireStart;
                        References.PageType = Enums.PageType.Room;
                        References.PageParentUid = string.IsNullOrEmpty(References.PageParentUid) ? RoomFolder.Uid.ToString() : References.PageParentUid;
                        References.PageParentType = string.IsNullOrEmpty(References.PageParentType) ? "xRoomFolder" : References.PageParentType;
                        References.PagePrinting = RoomFolder.Printing && References.PagePrinting;
                    }
                    break;
                case xItem.xIndexFolder:
                    var IndexFolder = ItemToSearch as xIndexFolder;
                    // An index folder clears SystemKey and overwrites SystemName and
                    // SystemDescription. Because the key is now empty, a system or room folder
                    // further up fills SystemKey again, while the non-empty name is kept.
                    References.SystemKey = "";
                    References.SystemName = IndexFolder.Name;
                    References.SystemDescription = IndexFolder.Description;
                    References.PageParentUid = string.IsNullOrEmpty(References.PageParentUid) ? IndexFolder.Uid.ToString() : References.PageParentUid;
                    References.PageParentType = string.IsNullOrEmpty(References.PageParentType) ? "xIndexFolder" : References.PageParentType;
                    References.PagePrinting = IndexFolder.Printing && References.PagePrinting;
                    break;
                case xItem.xEvaluationFolder:
                    var EvaluationFolder = ItemToSearch as xEvaluationFolder;
                    // Same handling as an index folder: the key is cleared and name and
                    // description are taken from the evaluation folder.
                    References.SystemKey = "";
                    References.SystemName = EvaluationFolder.Name;
                    References.SystemDescription = EvaluationFolder.Description;
                    References.PageParentUid = string.IsNullOrEmpty(References.PageParentUid) ? EvaluationFolder.Uid.ToString() : References.PageParentUid;
                    References.PageParentType = string.IsNullOrEmpty(References.PageParentType) ? "xEvaluationFolder" : References.PageParentType;
                    References.PagePrinting = EvaluationFolder.Printing && References.PagePrinting;
                    break;
                case xItem.xSystemPage:
                    var SystemPage = ItemToSearch as xSystemPage;
                    // The page cases assign their fields directly. When the call starts at a page,
                    // these are the first values written, and the levels above then keep or
                    // overwrite them per field.
                    References.PageUid = SystemPage.Uid.ToString();
                    References.PageName = SystemPage.Name;
                    References.PageDescription = SystemPage.Description;
                    References.PageMark = SystemPage.Mark;
                    // PagePrinting is assigned here and only ANDed by the levels above, so the
                    // page's own flag is the starting value.
                    References.PagePrinting = SystemPage.Printing;
                    References.PagePage = SystemPage.Page;
                    References.PagePages = SystemPage.Pages;
                    References.SystemPage = SystemPage.SystemPage;
                    References.SystemPages = SystemPage.SystemPages;
                    // Every page kind except the room page is classed as System; a room folder
                    // above still changes this to Room.
                    References.PageType = Enums.PageType.System;
                    break;
                case xItem.xLoopPage:
                    var LoopPage = ItemToSearch as xLoopPage;
                    References.PageUid = LoopPage.Uid.ToString();
                    References.PageName = LoopPage.Name;
                    References.PageDescription = LoopPage.Description;
                    References.PageMark = LoopPage.Mark;
                    References.PagePrinting = LoopPage.Printing;
                    References.PagePage = LoopPage.Page;
                    References.PagePages = LoopPage.Pages;
                    References.SystemPage = LoopPage.SystemPage;
                    References.SystemPages = LoopPage.SystemPages;
                    References.PageType = Enums.PageType.System;
                    break;
                case xItem.xPdfPage:
                    var PdfPage = ItemToSearch as xPdfPage;
                    References.PageUid = PdfPage.Uid.ToString();
                    References.PageName = PdfPage.Name;
                    References.PageDescription = PdfPage.Description;
                    References.PageMark = PdfPage.Mark;
                    References.PagePrinting = PdfPage.Printing;
                    References.PagePage = PdfPage.Page;
                    References.PagePages = PdfPage.Pages;
                    References.SystemPage = PdfPage.SystemPage;
                    References.SystemPages = PdfPage.SystemPages;
                    References.PageType = Enums.PageType.System;
                    break;
                case xItem.xImagePage:
                    var ImagePage = ItemToSearch as xImagePage;
                    References.PageUid = ImagePage.Uid.ToString();
                    References.PageName = ImagePage.Name;
                    References.PageDescription = ImagePage.Description;
                    References.PageMark = ImagePage.Mark;
                    References.PagePrinting = ImagePage.Printing;
                    References.PagePage = ImagePage.Page;
                    References.PagePages = ImagePage.Pages;
                    References.SystemPage = ImagePage.SystemPage;
                    References.SystemPages = ImagePage.SystemPages;
                    References.PageType = Enums.PageType.System;
                    break;
                case xItem.xRoomPage:
                    var RoomPage = ItemToSearch as xRoomPage;
                    References.PageUid = RoomPage.Uid.ToString();
                    References.PageName = RoomPage.Name;
                    References.PageDescription = RoomPage.Description;
                    References.PageMark = RoomPage.Mark;
                    References.PagePrinting = RoomPage.Printing;
                    References.PagePage = RoomPage.Page;
                    References.PagePages = RoomPage.Pages;
                    // A room page also copies Version and writes all system, installation, trade,
                    // type, function group and wire fields unconditionally. Folders above it
                    // therefore see them as non-empty and keep them, except where the "%" rule
                    // applies.
                    References.Version = RoomPage.Version;
                    References.SystemPage = RoomPage.SystemPage;
                    References.SystemPages = RoomPage.SystemPages;
                    References.SystemKey = RoomPage.Key;
                    References.SystemName = RoomPage.Name;
                    References.SystemDescription = RoomPage.Description;
                    References.SystemMacro = RoomPage.Macro;
                    References.InstallationKey = RoomPage.InstallationKey;
                    References.InstallationDescription = RoomPage.InstallationDescription;
                    References.TradeKey = RoomPage.TradeKey;
                    References.TradeDescription = RoomPage.TradeDescription;
                    References.TypeKey = RoomPage.TypeKey;
                    References.TypeDescription = RoomPage.TypeDescription;
                    References.FunctionGroup = RoomPage.FunctionGroup;
                    References.WireStart = RoomPage.WireStart;
                    References.Level = RoomPage.Level;
                    References.Room = RoomPage.Room;
                    // The thirty RC values map one to one onto Rc01 to Rc30, differing only in
                    // case.
                    References.Rc01 = RoomPage.RC01;
                    References.Rc02 = RoomPage.RC02;
                    References.Rc03 = RoomPage.RC03;
                    References.Rc04 = RoomPage.RC04;
                    References.Rc05 = RoomPage.RC05;
                    References.Rc06 = RoomPage.RC06;
                    References.Rc07 = RoomPage.RC07;
                    References.Rc08 = RoomPage.RC08;
                    References.Rc09 = RoomPage.RC09;
                    References.Rc10 = RoomPage.RC10;
                    References.Rc11 = RoomPage.RC11;
                    References.Rc12 = RoomPage.RC12;
                    References.Rc13 = RoomPage.RC13;
                    References.Rc14 = RoomPage.RC14;
                    References.Rc15 = RoomPage.RC15;
                    References.Rc16 = RoomPage.RC16;
                    References.Rc17 = RoomPage.RC17;
                    References.Rc18 = RoomPage.RC18;
                    References.Rc19 = RoomPage.RC19;
                    References.Rc20 = RoomPage.RC20;
                    References.Rc21 = RoomPage.RC21;
                    References.Rc22 = RoomPage.RC22;
                    References.Rc23 = RoomPage.RC23;
                    References.Rc24 = RoomPage.RC24;
                    References.Rc25 = RoomPage.RC25;
                    References.Rc26 = RoomPage.RC26;
                    References.Rc27 = RoomPage.RC27;
                    References.Rc28 = RoomPage.RC28;
                    References.Rc29 = RoomPage.RC29;
                    References.Rc30 = RoomPage.RC30;
                    References.PageType = Enums.PageType.Room;
                    break;
                case xItem.xCover:
                    var Title = ItemToSearch as xCover;
                    References.PageUid = Title.Uid.ToString();
                    References.PageName = Title.Name;
                    References.PageDescription = Title.Description;
                    References.PageMark = Title.Mark;
                    References.PagePrinting = Title.Printing;
                    References.PagePage = Title.Page;
                    References.PagePages = Title.Pages;
                    References.SystemPage = Title.SystemPage;
                    References.SystemPages = Title.SystemPages;
                    References.PageType = Enums.PageType.System;
                    break;
                case xItem.xComment:
                    var Comment = ItemToSearch as xComment;
                    References.PageUid = Comment.Uid.ToString();
                    References.PageName = Comment.Name;
                    References.PageDescription = Comment.Description;
                    References.PageMark = Comment.Mark;
                    References.PagePrinting = Comment.Printing;
                    References.PagePage = Comment.Page;
                    References.PagePages = Comment.Pages;
                    References.SystemPage = Comment.SystemPage;
                    References.SystemPages = Comment.SystemPages;
                    References.PageType = Enums.PageType.System;
                    break;
                case xItem.xIndexPage:
                    var Index = ItemToSearch as xIndexPage;
                    References.PageUid = Index.Uid.ToString();
                    References.PageName = Index.Name;
                    References.PageDescription = Index.Description;
                    References.PageMark = Index.Mark;
                    References.PagePrinting = Index.Printing;
                    References.PagePage = Index.Page;
                    References.PagePages = Index.Pages;
                    References.SystemPage = Index.SystemPage;
                    References.SystemPages = Index.SystemPages;
                    References.PageType = Enums.PageType.System;
                    break;
                case xItem.xEvaluationPage:
                    var SectionReferences = ItemToSearch as xEvaluationPage;
                    References.PageUid = SectionReferences.Uid.ToString();
                    References.PageName = SectionReferences.Name;
                    References.PageDescription = SectionReferences.Description;
                    References.PageMark = SectionReferences.Mark;
                    References.PagePrinting = SectionReferences.Printing;
                    References.PagePage = SectionReferences.Page;
                    References.PagePages = SectionReferences.Pages;
                    References.SystemPage = SectionReferences.SystemPage;
                    References.SystemPages = SectionReferences.SystemPages;
                    References.PageType = Enums.PageType.System;
                    break;
                case xItem.xFunctionlistPage:
                    var FunctionlistReferences = ItemToSearch as xFunctionlistPage;
                    References.PageUid = FunctionlistReferences.Uid.ToString();
                    References.PageName = FunctionlistReferences.Name;
                    References.PageDescription = FunctionlistReferences.Description;
                    References.PageMark = FunctionlistReferences.Mark;
                    References.PagePrinting = FunctionlistReferences.Printing;
                    References.PagePage = FunctionlistReferences.Page;
                    References.PagePages = FunctionlistReferences.Pages;
                    References.SystemPage = FunctionlistReferences.SystemPage;
                    References.SystemPages = FunctionlistReferences.SystemPages;
                    References.PageType = Enums.PageType.System;
                    break;
            }
            // Climbs until an item has no Parent, so the recursion depth equals the item's depth
            // in the tree.
            if (ItemToSearch.Parent != null) { GeneratePageReference(ItemToSearch.Parent, References); }
        }
        /// <summary>
        /// Fills the seven generated ASP and system keys and labels of Reference. It loads the
        /// reference into a new RefKeyIndex and asks KeyGenerator for each value by a fixed name,
        /// so all seven come from the same snapshot of the reference. Values not yet filled in by
        /// GeneratePageReference are not present when the keys are built.
        /// </summary>
        private void SetKeys(PageReference Reference)
        {
            RefKeyIndex KeyIndex = new RefKeyIndex();
            // The index has to be loaded before any Get call, since each generated value is taken
            // from KeyIndex rather than read from Reference directly.
            KeyIndex.InputPage(Reference);
            Reference.AspGeneratedKey = KeyGenerator.Get("AspKey", KeyIndex);
            Reference.AspGeneratedLabel = KeyGenerator.Get("AspLabel", KeyIndex);
            Reference.AspGeneratedPageKey = KeyGenerator.Get("AspKeyPage", KeyIndex);
            Reference.SystemGeneratedKey = KeyGenerator.Get("SystemKey", KeyIndex);
            Reference.SystemGeneratedLabel = KeyGenerator.Get("SystemLabel", KeyIndex);
            Reference.SystemGeneratedPageKey = KeyGenerator.Get("SystemKeyPage", KeyIndex);
            Reference.SystemGeneratedPageLabel = KeyGenerator.Get("SystemLabelPage", KeyIndex);       
        }    
    }
}
