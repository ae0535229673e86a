/*
 * Handles the double-click, scroll and context-menu events of the project tree on the
 * ProjectDatabase page. Almost every handler reads tree.SelectedItem and checks its HeaderType,
 * either by type or by the Name string. It then opens an edit, add, report or evaluation window,
 * or runs a Functions.DataGrid routine on that item. Most handlers that change data wrap the step
 * in ChangeManager.Begin/End, enable the Undo button, and finish with RefreshProjectGroups so the
 * grouped view shows the result. The numeration handlers share the MaxNummer array: they fill it
 * from a scan of tree.TreeData, write the next number into the selected item, advance the slot,
 * and can hand the same array to Searching for a recursive pass. Numeration_Limits, GetAdress and
 * GetAdressforHierarchyLimit raise a starting number above numbers already used by sibling systems
 * whose address matches a pattern.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using System.Text.Json;

namespace BELDANOR.Project
{
    public partial class ProjectDatabase : Page, BELDANOR.DragDrop.IDropTarget, INotifyPropertyChanged
    {
        /// <summary>
        /// Forwards the double-click to a new ItemClick instance created for each event, so this
        /// page keeps no click state between double-clicks.
        /// </summary>
        private void TreeItem_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ItemClick ic = new ItemClick();
            ic.tree_MouseDoubleClick(sender, e);
        }

        /// <summary>
        /// Setting Handled stops the bring-into-view request from bubbling up to the enclosing
        /// ScrollViewer, so selecting or focusing an item does not make the tree scroll or jump
        /// sideways.
        /// </summary>
        private void Tree_RequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
        {
            e.Handled = true;
        }

        //###############################################
        //Contextmenü,  RO & BELDANOR Ansicht & Bearbeiten

        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            // Precondition shared by the context-menu handlers: a tree item is selected when the
            // menu is used, because item is dereferenced right away to read HeaderType.
            var item = tree.SelectedItem as TreeViewItem;
            // tree.Tag carries the project id as a boxed int. A null Tag yields 0, and a Tag
            // holding any other type fails at the cast with an InvalidCastException.
            int projectId = (int)(tree.Tag ?? 0);
            // The change group is opened before the type dispatch, whichever window, if any, is
            // opened below.
            ChangeManager.Begin("Bearbeiten");
            // Dispatch is by the HeaderType.Name string, and each if is independent. Since Name is
            // a single string, at most one editor opens. Folder, System, Room, Loop, Printing,
            // Parameter and the device, component, datapoint and wire types receive projectId.
            // Asp, Cover, Comment and the four page types get only the item. Any name outside this
            // list opens nothing.
            if (item.HeaderType.Name == "Folder") new Project.EditFolder(item, projectId).Show();
            if (item.HeaderType.Name == "System") new Project.EditSystem(item, projectId).Show();
            if (item.HeaderType.Name == "Room") new Project.EditRoom(item, projectId).Show();
            if (item.HeaderType.Name == "Loop") new Project.EditLoop(item, projectId).Show();
            if (item.HeaderType.Name == "Printing") new Project.EditPrinting(item, projectId).Show();
            if (item.HeaderType.Name == "Parameter") new Project.EditParameter(item, projectId).Show();
            if (item.HeaderType.Name == "Asp") new Project.EditAsp(item).Show();
            if (item.HeaderType.Name == "Cover") new Project.EditCover(item).Show();
            if (item.HeaderType.Name == "Comment") new Project.EditComment(item).Show();
            if (item.HeaderType.Name == "SystemPage") new Project.EditSystemPage(item).Show();
            if (item.HeaderType.Name == "PdfPage") new Project.EditPdfPage(item).Show();
            if (item.HeaderType.Name == "ImagePage") new Project.EditImagePage(item).Show();
            if (item.HeaderType.Name == "LoopPage") new Project.EditLoopPage(item).Show();
            // Names with a space, such as "System Device" and "Virtual Component", must match the
            // type name exactly, space included, or no editor opens.
            if (item.HeaderType.Name == "System Device") new Project.EditSystemDevice(item, projectId).Show();
            if (item.HeaderType.Name == "Virtual Component") new Project.EditVirtualComponent(item, projectId).Show();
            if (item.HeaderType.Name == "Datapoint") new Project.EditDatapoint(item, projectId).Show();
            if (item.HeaderType.Name == "Wire") new Project.EditWire(item, projectId).Show();
            if (item.HeaderType.Name == "LoopComponent") new Project.EditLoopComponent(item, projectId).Show();
            if (item.HeaderType.Name == "LoopWire") new Project.EditLoopWire(item, projectId).Show();
            // The weights export and the group refresh run after the dispatch whether or not a
            // window matched, so they also run for unsupported item types.
            ProjectList.Export_ProjectWeightsJson();
            RefreshProjectGroups();
        }

        private void MultiEdit_Click(object sender, RoutedEventArgs e)
        {
            // Edits up to three consecutive siblings. Each pass opens the editor for the current
            // selection, then moves the selection to the next sibling that has a container.
            // Example: starting on the first of five siblings opens editors for siblings 1, 2 and
            // 3 and leaves sibling 4 selected. The loop stops early if nothing is selected or
            // FindNextItem returns null.
            for (int i = 0; i < 3; i++)
            {
                var item = tree.SelectedItem as TreeViewItem;
                if (item == null) break;
                // The project id and a new change group are taken again on every pass, so each
                // edited item opens its own group.
                int projectId = (int)(tree.Tag ?? 0);
                ChangeManager.Begin("Bearbeiten");
                // Folder, System and Room use their _Multi editor variants here; every other type
                // opens the same editor that Edit_Click uses.
                if (item.HeaderType.Name == "Folder") new Project.EditFolder_Multi(item, projectId).Show();
                if (item.HeaderType.Name == "System") new Project.EditSystem_Multi(item, projectId).Show();
                if (item.HeaderType.Name == "Room") new Project.EditRoom_Multi(item, projectId).Show();
                if (item.HeaderType.Name == "Loop") new Project.EditLoop(item, projectId).Show();
                if (item.HeaderType.Name == "Printing") new Project.EditPrinting(item, projectId).Show();
                if (item.HeaderType.Name == "Parameter") new Project.EditParameter(item, projectId).Show();
                if (item.HeaderType.Name == "Asp") new Project.EditAsp(item).Show();
                if (item.HeaderType.Name == "Cover") new Project.EditCover(item).Show();
                if (item.HeaderType.Name == "Comment") new Project.EditComment(item).Show();
                if (item.HeaderType.Name == "SystemPage") new Project.EditSystemPage(item).Show();
                if (item.HeaderType.Name == "PdfPage") new Project.EditPdfPage(item).Show();
                if (item.HeaderType.Name == "ImagePage") new Project.EditImagePage(item).Show();
                if (item.HeaderType.Name == "LoopPage") new Project.EditLoopPage(item).Show();
                if (item.HeaderType.Name == "System Device") new Project.EditSystemDevice(item, projectId).Show();
                if (item.HeaderType.Name == "Virtual Component") new Project.EditVirtualComponent(item, projectId).Show();
                if (item.HeaderType.Name == "Datapoint") new Project.EditDatapoint(item, projectId).Show();
                if (item.HeaderType.Name == "Wire") new Project.EditWire(item, projectId).Show();
                if (item.HeaderType.Name == "LoopComponent") new Project.EditLoopComponent(item, projectId).Show();
                if (item.HeaderType.Name == "LoopWire") new Project.EditLoopWire(item, projectId).Show();
                ProjectList.Export_ProjectWeightsJson();

                // Setting IsSelected on the next sibling changes tree.SelectedItem, which the next
                // pass reads at its top. When no sibling follows, the break also skips
                // RefreshProjectGroups for that pass.
                var nextItem = FindNextItem(item);
                if (nextItem == null) break;
                nextItem.IsSelected = true;
                RefreshProjectGroups();
            }

        }

        /// <summary>
        /// Finds the following sibling of item through its direct visual parent. If that parent is
        /// not an ItemsControl, or the item is not one of its generated containers (index -1), the
        /// result is null. Otherwise it scans from index + 1 and returns the first index that has a
        /// container. ContainerFromIndex gives null for items without a generated container, for
        /// example under virtualization, so those are skipped. Example: at index 2 of 5 with no
        /// container at 3, it returns the container at 4; at index 4 it returns null.
        /// </summary>
        private TreeViewItem FindNextItem(TreeViewItem item)
        {
            var parent = VisualTreeHelper.GetParent(item);
            if (parent is not ItemsControl parentItems) return null;

            var generator = parentItems.ItemContainerGenerator;
            var index = generator.IndexFromContainer(item);
            if (index == -1) return null;

            for (var i = index + 1; i < parentItems.Items.Count; i++)
            {
                var nextItem = parentItems.ItemContainerGenerator.ContainerFromIndex(i) as TreeViewItem;
                if (nextItem != null) return nextItem;
            }

            return null;
        }

        //###############################################
        //Contextmenü, Neu

        int[] MaxNummer = { 0 };

        private async void Add_Bundle_Click(object sender, RoutedEventArgs e)
        {
            // The add handlers share one shape: open a named change group, open the add window
            // only if the selected item has an allowed HeaderType.Name, enable Undo, close the
            // group, refresh. Undo is enabled and the group closed even when the type check fails
            // and nothing opened. Bundles are added only under a Folder.
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Bundle anlegen");
            if (item.HeaderType.Name == "Folder") new Project.AddBundlePage(item, projectId).Show();
            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Add_Asp_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Account anlegen");
            // Name is already a string, so ToString() makes no difference to this comparison;
            // accounts are added only under a Folder.
            if (item.HeaderType.Name.ToString() == "Folder") new Project.AddAspPage(item, projectId).Show();
            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Add_IndexFolder_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Ordner anlegen");
            // Index folders are created only under a Folder item; any other selection just opens
            // and closes an empty change group.
            if (item.HeaderType.Name == "Folder") new Project.AddIndexFolder(item, projectId).Show();

            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Add_EvaluationFolder_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Ordner anlegen");
            // Evaluation folders, like index folders, are accepted only under a Folder item.
            if (item.HeaderType.Name == "Folder") new Project.AddEvaluationFolder(item, projectId).Show();

            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Add_Comment_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Kommentarseite anlegen");
            // Comment pages go under a Folder item only.
            if (item.HeaderType.Name == "Folder") new Project.AddCommentPage(item, projectId).Show();
            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Add_Cover_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Titelseite anlegen");
            // Cover pages go under a Folder item only.
            if (item.HeaderType.Name == "Folder") new Project.AddCoverPage(item, projectId).Show();

            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Add_SystemFolder_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Ordner anlegen");
            // A system folder can be added only under a System item. This differs from the page
            // types below, which also accept a Folder.
            if (item.HeaderType.Name == "System") new Project.AddSystemFolder(item, projectId).Show();
            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }
        private async void Add_SystemPage_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Übersichtsseite anlegen");
            // System overview pages can be added under a Folder or a System. Both branches open
            // the same window with the same arguments, and the two names exclude each other, so at
            // most one window opens.
            if (item.HeaderType.Name == "Folder") new Project.AddSystemPage(item, projectId).Show();
            if (item.HeaderType.Name == "System") new Project.AddSystemPage(item, projectId).Show();
            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Add_RoomFolder_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Ordner anlegen");
            // Room folders go under a System item. This handler logs a ProjectDbInfo activity and
            // does not enable the Undo button, unlike its neighbours.
            if (item.HeaderType.Name == "System") new Project.AddRoomFolder(item, projectId).Show();

            DiActivity.Active(DiActivity.Log.ProjectDbInfo);
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Add_RoomPage_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Übersichtsseite anlegen");
            // Room overview pages are accepted under a Folder or a Room item.
            if (item.HeaderType.Name == "Folder") new Project.AddRoomPage(item, projectId).Show();
            if (item.HeaderType.Name == "Room") new Project.AddRoomPage(item, projectId).Show();
            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Add_VirtualComponent_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Virtuelle Komponente anlegen");
            // Virtual components are accepted under a Folder or a System item, using the same
            // window for both.
            if (item.HeaderType.Name == "Folder") new Project.AddVirtualComponent(item, projectId).Show();
            if (item.HeaderType.Name == "System") new Project.AddVirtualComponent(item, projectId).Show();
            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }


        private async void Add_PdfPage_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Pdf-Seite anlegen");
            // PDF pages are accepted under a Folder or a System item.
            if (item.HeaderType.Name == "Folder") new Project.AddPdfPage(item, projectId).Show();
            if (item.HeaderType.Name == "System") new Project.AddPdfPage(item, projectId).Show();
            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();

        }

        private async void Add_ImagePage_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Bild-Seite anlegen");
            // Image pages are accepted under a Folder or a System item.
            if (item.HeaderType.Name == "Folder") new Project.AddImagePage(item, projectId).Show();
            if (item.HeaderType.Name == "System") new Project.AddImagePage(item, projectId).Show();
            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Add_LoopPage_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Loop-Seite anlegen");
            // Loop pages are accepted under a Folder or a System item.
            if (item.HeaderType.Name == "Folder") new Project.AddLoopPage(item, projectId).Show();
            if (item.HeaderType.Name == "System") new Project.AddLoopPage(item, projectId).Show();
            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();

        }
        
        private async void Add_Datapoint_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Datenpunkt anlegen");
            // Datapoints, and wires in the next handler, are added only under a "System Device"
            // item.
            if (item.HeaderType.Name == "System Device") new Project.AddDatapoint(item, projectId).Show();
            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Add_Wire_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Wire anlegen");
            // Wires share the "System Device" parent rule with datapoints.
            if (item.HeaderType.Name == "System Device") new Project.AddWire(item, projectId).Show();
            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }

        //#########################################################
        //Contextmenü: Nummerierung

        private async void Numeration_Component_Click(object sender, RoutedEventArgs e)
        {
            // Numbers a Room or System in the Industriegeraetnummerierung key and can continue
            // through its subtree. The handler scans the tree for the component counters, writes
            // slot 0 into the item and closes the change group. It then asks whether to recurse.
            // The recursive Searching pass runs after End, under "1.A.Component", with the array
            // already advanced, and is followed by a busy indicator and an AsyncDataUpdate run.
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Industriegeräte ab 1");

            if (item.HeaderType == typeof(Functions.DataGrid.Room) || item.HeaderType == typeof(Functions.DataGrid.System))
            {
                // The scan covers the whole tree.TreeData, not only the subtree, so numbers
                // continue after the highest ones already used anywhere in the project.
                MaxNummer = Functions.DataGrid.GetComponentMaxNumber(tree.TreeData); 

                SetNumeration_Component(item, MaxNummer);

                ChangeManager.End();

                // The dialog is stored in the page field and read after ShowDialog returns. Only a
                // Result of "search" starts the recursive pass; any other answer keeps the single
                // number just written.
                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung", 
                                    $"\n\nSollen die Nummerierungen allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?", 
                                    "Ja, Nummerierung rekursiv", "Nein, nur in diesem Datenpunkt");
                UpdateMessagebox.ShowDialog();

                if (UpdateMessagebox.Result == "search")
                {
                    // Searching gets the same MaxNummer instance the setter just advanced.
                    // Children therefore continue from the next number rather than reusing the
                    // item's number.
                    Searching(item, MaxNummer, "1.A.Component");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche") ;
                }


                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }
        private void SetNumeration_Component(TreeViewItem item, int[] Limit)
        {
            // Writes "1.A.<slot 0>.1" and advances slot 0. Example: Limit[0] = 7 stores "1.A.7.1"
            // and leaves 8 for the next call or for Searching.
            item.CollectionKeys[Functions.DataGrid.Keys.Industriegeraetnummerierung] = "1.A." + Limit[0].ToString() + ".1";
            Limit[0]++;
        }


        private async void Numeration_Component_Q_Click(object sender, RoutedEventArgs e)
        {
            // Same flow as the component numbering, but it writes the Fuehlerliste key through
            // SetNumeration_Component_Q and recurses under "1.B.Component".
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: F-Industriegeräte ab 1");

            if (item.HeaderType == typeof(Functions.DataGrid.Room) || item.HeaderType == typeof(Functions.DataGrid.System))
            {
                MaxNummer = Functions.DataGrid.GetComponentMaxNumber(tree.TreeData);

                SetNumeration_Component_Q(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                    "Ja, Nummerierung rekursiv", "Nein, nur in diesem Datenpunkt");
                UpdateMessagebox.ShowDialog();

                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "1.B.Component");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }

                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        private void SetNumeration_Component_Q(TreeViewItem item, int[] Limit)
        {
            // Uses slot 0 like the Industriegeraet numbering but without the ".1" suffix. Example:
            // Limit[0] = 3 stores "1.B.3" and leaves 4.
            item.CollectionKeys[Functions.DataGrid.Keys.Fuehlerliste] = "1.B." + Limit[0].ToString();
            Limit[0]++;
        }

        private async void Numeration_Component_Unique_Click(object sender, RoutedEventArgs e)
        {
            // Single-element variant: only a Component item qualifies, and there is no dialog and
            // no recursive pass. It writes the "1.A.<n>.1" form inline. The increment of
            // MaxNummer[0] only changes the field, which the next numeration handler overwrites
            // with a fresh scan.
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Industriegeräte ab 1, Einzelelement");

            if (item.HeaderType == typeof(Functions.DataGrid.Component))
            {
                MaxNummer = Functions.DataGrid.GetComponentMaxNumber(tree.TreeData);

                // Example: a scan returning 12 in slot 0 stores "1.A.12.1" in the selected
                // component.
                item.CollectionKeys[Functions.DataGrid.Keys.Industriegeraetnummerierung] = "1.A." + MaxNummer[0] + ".1";
                MaxNummer[0]++;

                ChangeManager.End();
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Numeration_Component_Unique_Q_Click(object sender, RoutedEventArgs e)
        {
            // Single-element variant for the Fuehlerliste key: only a Component item qualifies,
            // and it stores "1.B.<slot 0>" with no dialog.
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: F-Industriegeräte ab 1, Einzelelement");

            if (item.HeaderType == typeof(Functions.DataGrid.Component))
            {
                MaxNummer = Functions.DataGrid.GetComponentMaxNumber(tree.TreeData);

                item.CollectionKeys[Functions.DataGrid.Keys.Fuehlerliste] = "1.B." + MaxNummer[0];
                MaxNummer[0]++;

                ChangeManager.End();
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }



        private async void Numeration_Wire_Click(object sender, RoutedEventArgs e)
        {
            // Numbers a Room or System with a KNXGaddr value from slot 0 and a Modbusadr value
            // from slot 1, taken from a wire scan. After the optional recursive pass under
            // "2.A.Datapoint", a second dialog offers to recompute slot 0 through
            // Numeration_Limits. That second step starts its own AsyncDataUpdate run.
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: KNX-Adresse ab 1");

            if (item.HeaderType == typeof(Functions.DataGrid.Room) || item.HeaderType == typeof(Functions.DataGrid.System))
            {
                MaxNummer = Functions.DataGrid.GetWireMaxNumber(tree.TreeData);

                SetNumeration_Wire(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                    "Ja, rekursiv wie dargestellt", "Nein, nur in diesem Datenpunkt");
                UpdateMessagebox.ShowDialog();
                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "2.A.Datapoint");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }
                // The limits dialog is shown after either answer to the first dialog, so the user
                // can apply the limit search without a recursive pass.
                UpdateMessagebox = new UpdateMessagebox("Grenzen beachten",
                    $"Soll die Berechnung an den in den Projekteigenschaften definierten Grenzwerte Linie, KNX-Gebäude, KNX-Linie, KS1, KS2 orientiert werden?",
                    "Ja, nach diesen Grenzen suchen", "Nein, direkt zählen");
                UpdateMessagebox.ShowDialog();
                if (UpdateMessagebox.Result == "search")
                {
                    // Numeration_Limits may raise MaxNummer[0] in place, based on siblings that
                    // match the project address; all other slots are left as they were.
                    Numeration_Limits(item, MaxNummer);
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }


                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }




        private void SetNumeration_Wire(TreeViewItem item, int[] Limit)
        {
            // Uses two slots. Example: Limit[0] = 3 and Limit[1] = 10 store KNXGaddr "2.A.3" and
            // Modbusadr "2.B.10", leaving 4 and 11.
            item.CollectionKeys[Functions.DataGrid.Keys.KNXGaddr] = "2.A." + Limit[0];
            Limit[0]++;
            item.CollectionKeys[Functions.DataGrid.Keys.Modbusadr] = "2.B." + Limit[1];
            Limit[1]++;
        }

        private async void Numeration_Wire_Q_Click(object sender, RoutedEventArgs e)
        {
            // Same single-dialog flow for the BusTQ key, using slot 4 of the wire scan, with the
            // recursive pass under "2.E.Datapoint".
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Bustel-Adresse ab 1");

            if (item.HeaderType == typeof(Functions.DataGrid.Room) || item.HeaderType == typeof(Functions.DataGrid.System))
            {
                MaxNummer = Functions.DataGrid.GetWireMaxNumber(tree.TreeData);

                SetNumeration_Wire_Q(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                                    "Ja, Nummerierung rekursiv", "Nein, nur in diesem Datenpunkt");
                UpdateMessagebox.ShowDialog();

                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "2.E.Datapoint");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        private void SetNumeration_Wire_Q(TreeViewItem item, int[] Limit)
        {
            // Example: Limit[4] = 12 stores "2.E.12" and leaves 13. The scan array needs at least
            // five slots, or indexing throws IndexOutOfRangeException.
            item.CollectionKeys[Functions.DataGrid.Keys.BusTQ] = "2.E." + Limit[4];
            Limit[4]++;
        }



        private async void Numeration_Datapoint_Click(object sender, RoutedEventArgs e)
        {
            // Datapoint numbering for a Room or System from a datapoint scan. It follows the same
            // two-dialog flow as the wire numbering. The recursive pass runs under
            // "3.A.Datapoint", which is also the key that Numeration_Limits and GetAdress compare
            // against.
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: KS1-Adresse ab 1");

            if (item.HeaderType == typeof(Functions.DataGrid.Room) || item.HeaderType == typeof(Functions.DataGrid.System))
            {
                MaxNummer = Functions.DataGrid.GetDatapointMaxNumber(tree.TreeData);

                SetNumeration_Datapoint(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                    "Ja, rekursiv wie dargestellt", "Nein, nur in diesem Datenpunkt");
                UpdateMessagebox.ShowDialog();
                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "3.A.Datapoint");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }
                UpdateMessagebox = new UpdateMessagebox("Grenzen beachten",
                    $"Soll die Berechnung an den in den Projekteigenschaften definierten Grenzwerte Linie, KNX-Gebäude, KNX-Linie, KS1, KS2 orientiert werden?",
                    "Ja, nach diesen Grenzen suchen", "Nein, direkt zählen");
                UpdateMessagebox.ShowDialog();
                if (UpdateMessagebox.Result == "search")
                {
                    // The limit search here uses the same array the recursive pass just advanced,
                    // so it can only raise slot 0 further, never lower it.
                    Numeration_Limits(item, MaxNummer);
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }


                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        /// <summary>
        /// Picks the address pattern that GetAdress must match and stores the raised start number
        /// in Limit[0]. For a System the scope is its parent's children (the System and its
        /// siblings); for any other item it is the grandparent's children. From that scope it reads
        /// Projektkennzeichen from a Folder whose Struktur_type is "Projekteigenschaften". When
        /// several folders match, the last one wins.
        /// </summary>
        private void Numeration_Limits(TreeViewItem item, int[] Limit)
        {
            ObservableCollection<TreeViewItem> items;
            if (item.HeaderType == typeof(Functions.DataGrid.System))
                items = (item as TreeViewItem).ParentTreeViewItem.ItemCollection;
            else
                items = (item as TreeViewItem).ParentTreeViewItem.ParentTreeViewItem.ItemCollection;
            // Each level starts at "0", meaning not set. The cascade below uses the deepest level
            // that is neither null nor "0".
            string projectNummer = "0";
            string lineNummer = "0";
            string KNXgebaeudeNummer = "0";
            string KNXlineNummer = "0";
            string ks1Nummer = "0";
            string ks2Nummer = "0";

            foreach (var x in items)
            {
                if (x.HeaderType.Name == "Folder" && x.CollectionKeys[Functions.DataGrid.Keys.Struktur_type] == "Projekteigenschaften")
                {
                    // Anlage
                    projectNummer = x.CollectionKeys[Functions.DataGrid.Keys.Projektkennzeichen].ToString();
                }
            }

            // The chain runs from the deepest level (KS2) to the shallowest (project only), so at
            // most one pattern is used. Unset deeper levels become "0" segments, and the type
            // argument records the level: 0 for KS2, 5 for KS1, then 4, 3, 2 and 1 for project
            // only. Example: projectNummer "P1" with all others "0" gives "P1|0|0|0|0|0|" and type
            // 1. If projectNummer is "0" or "%", no branch runs and Limit[0] keeps its value.
            if (ks2Nummer != null && ks2Nummer != "0")
            {
                Limit[0] = GetAdress(item, items, "3.A.Datapoint", projectNummer + "|" + lineNummer + "|" + KNXgebaeudeNummer + "|" + KNXlineNummer + "|" + ks1Nummer + "|" + ks2Nummer, 0, Limit[0]);
            }
            else if (ks1Nummer != null && ks1Nummer != "0")
            {
                Limit[0] = GetAdress(item, items, "3.A.Datapoint", projectNummer + "|" + lineNummer + "|" + KNXgebaeudeNummer + "|" + KNXlineNummer + "|" + ks1Nummer + "|0|", 5, Limit[0]);
            }
            else if (KNXlineNummer != null && KNXlineNummer != "0")
            {
                Limit[0] = GetAdress(item, items, "3.A.Datapoint", projectNummer + "|" + lineNummer + "|" + KNXgebaeudeNummer + "|" + KNXlineNummer + "|0|0|", 4, Limit[0]);
            }
            else if (KNXgebaeudeNummer != null && KNXgebaeudeNummer != "0")
            {
                Limit[0] = GetAdress(item, items, "3.A.Datapoint", projectNummer + "|" + lineNummer + "|" + KNXgebaeudeNummer + "|0|0|0|", 3, Limit[0]);
            }
            else if (lineNummer != null && lineNummer != "0")
            {
                Limit[0] = GetAdress(item, items, "3.A.Datapoint", projectNummer + "|" + lineNummer + "|0|0|0|0|", 2, Limit[0]);
            }
            else if (projectNummer != null && projectNummer != "0" && projectNummer != "%")
            {

                Limit[0] = GetAdress(item, items, "3.A.Datapoint", projectNummer + "|0|0|0|0|0|", 1, Limit[0]);
            }



        }

        /// <summary>
        /// Returns limit raised past numbers already used under the forComperation key by items in
        /// scope whose address equals valueAndType. An item's address is
        /// KSystem|KLinie|KNXGebaeude|KNXLinie|KS1|KS2|, with a "|" after each of the six values.
        /// Example: P1, 0, 0, 0, 0, 0 gives "P1|0|0|0|0|0|". Three passes feed the same running
        /// limit, so the result is at least the limit passed in.
        /// </summary>
        private int GetAdress(TreeViewItem item, ObservableCollection<TreeViewItem> items, string forComperation, string valueAndType, int type, int limit)
        {
            foreach (var x in items)
            {
                // First pass: only siblings whose Achse lookup yields a null value, with a
                // HeaderType named System or Sammelklemmung and a matching address. The selected
                // item itself is excluded here and in the second pass.
                x.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.Achse, out var kvp1);
                if (x != item && kvp1.Value == null && (x.HeaderType.Name == "System" || x.HeaderType.Name == "Sammelklemmung") &&
                    x.CollectionKeys[Functions.DataGrid.Keys.KSystem] + "|" + x.CollectionKeys[Functions.DataGrid.Keys.KLinie] + "|" + x.CollectionKeys[Functions.DataGrid.Keys.KNXGebaeude] + "|" + x.CollectionKeys[Functions.DataGrid.Keys.KNXLinie] + "|" + x.CollectionKeys[Functions.DataGrid.Keys.KS1] + "|" + x.CollectionKeys[Functions.DataGrid.Keys.KS2] + "|" == valueAndType)
                {
                    // Descends sibling, Component, Datapoint, entry. Components and Datapoints
                    // whose own Achse lookup yields a value are skipped, as are children of other
                    // types.
                    foreach (var y in x.ItemCollection)
                    {
                        y.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.Achse, out var kvp2);
                        if (kvp2.Value == null && y.HeaderType == typeof(Functions.DataGrid.Component))
                        {
                            foreach (var z in y.ItemCollection)
                            {
                                z.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.Achse, out var kvp3);
                                if (kvp3.Value == null && z.HeaderType == typeof(Functions.DataGrid.Datapoint))
                                {
                                    if (z.ItemCollection.Count > 0)
                                    {
                                        foreach (var i in z.ItemCollection)
                                        {
                                            // Only entries whose Ampel is "Ampel_Yellow" count.
                                            // The rule is strictly greater: with limit 5, an entry
                                            // of 7 makes it 8. An entry of 5 or less, or a value
                                            // that does not parse as an int, leaves it at 5.
                                            if (i.Ampel == "Ampel_Yellow")
                                            {
                                                if (Int32.TryParse(i.CollectionKeys[forComperation], out int number1))
                                                    if (number1 > limit)
                                                        limit = number1 + 1;
                                            }
                                        }
                                    }
                                }
                                else continue;
                            }
                        }
                        else continue;
                    }
                }

                // Second pass over the same sibling. It needs at least one of the six address keys
                // present but does not check Achse. It passes each Datapoint that has children,
                // the datapoint itself rather than its children, to GetAdressforHierarchyLimit. A
                // sibling hit by both passes is harmless, since each pass can only raise limit.
                if (x != item && ((x.CollectionKeys.ContainsKey(Functions.DataGrid.Keys.KSystem) ||
                x.CollectionKeys.ContainsKey(Functions.DataGrid.Keys.KLinie) ||
                    x.CollectionKeys.ContainsKey(Functions.DataGrid.Keys.KNXGebaeude) ||
                    x.CollectionKeys.ContainsKey(Functions.DataGrid.Keys.KNXLinie) ||
                    x.CollectionKeys.ContainsKey(Functions.DataGrid.Keys.KS1) ||
                    x.CollectionKeys.ContainsKey(Functions.DataGrid.Keys.KS2)) &&
                    (x.HeaderType.Name == "System" || x.HeaderType.Name == "Sammelklemmung") &&
                    x.CollectionKeys[Functions.DataGrid.Keys.KSystem] + "|" + x.CollectionKeys[Functions.DataGrid.Keys.KLinie] + "|" + x.CollectionKeys[Functions.DataGrid.Keys.KNXGebaeude] + "|" + x.CollectionKeys[Functions.DataGrid.Keys.KNXLinie] + "|" + x.CollectionKeys[Functions.DataGrid.Keys.KS1] + "|" + x.CollectionKeys[Functions.DataGrid.Keys.KS2] + "|" == valueAndType))
                {
                    foreach (var y in x.ItemCollection)
                    {

                        if (y.HeaderType == typeof(Functions.DataGrid.Component))
                        {
                            foreach (var z in y.ItemCollection)
                            {
                                if (z.HeaderType == typeof(Functions.DataGrid.Datapoint))
                                {
                                    if (z.ItemCollection.Count > 0)
                                    {

                                        limit = GetAdressforHierarchyLimit(z, limit, forComperation, type);

                                    }
                                }
                                else continue;
                            }
                        }
                        else continue;
                    }
                }
            }
            // Third pass, only at type 0 (the KS2 level) and only for a System item whose own
            // address matches. It scans the selected item's own yellow entries, which the sibling
            // passes left out.
            if (type == 0 && item.HeaderType.Name == "System" &&
            item.CollectionKeys[Functions.DataGrid.Keys.KSystem] + "|" + item.CollectionKeys[Functions.DataGrid.Keys.KLinie] + "|" + item.CollectionKeys[Functions.DataGrid.Keys.KNXGebaeude] + "|" + item.CollectionKeys[Functions.DataGrid.Keys.KNXLinie] + "|" + item.CollectionKeys[Functions.DataGrid.Keys.KS1] + "|" + item.CollectionKeys[Functions.DataGrid.Keys.KS2] + "|" == valueAndType)
            {
                foreach (var y in item.ItemCollection)
                {

                    if (y.HeaderType == typeof(Functions.DataGrid.Component))
                    {
                        foreach (var z in y.ItemCollection)
                        {
                            if (z.HeaderType == typeof(Functions.DataGrid.Datapoint))
                            {
                                if (z.ItemCollection.Count > 0)
                                {
                                    foreach (var i in z.ItemCollection)
                                    {
                                        if (i.Ampel == "Ampel_Yellow")
                                        {
                                            if (Int32.TryParse(i.CollectionKeys[forComperation], out int number2))
                                                if (number2 > limit)
                                                    limit = number2 + 1;
                                        }
                                    }
                                }
                            }
                            else continue;
                        }
                    }
                    else continue;
                }
            }
            // The returned value becomes Limit[0] in Numeration_Limits and is the next number
            // handed out.
            return limit;
        }


        /// <summary>
        /// Checks one node and can raise limit by the same strictly-greater rule, reading the
        /// number from the node's own value under the forComperation key. A yellow node counts when
        /// a ten-part key equals forComperation. That key is built from Projektkennzeichen, Linie,
        /// KNXGebaeude, KNXLinie, KSystem, KLinie, KNXGebaeude, KNXLinie, KS1 and KS2, each
        /// followed by "|"; KNXGebaeude and KNXLinie appear twice.
        /// </summary>
        private int GetAdressforHierarchyLimit(TreeViewItem i, int limit, string forComperation, int type)
        {
            if (i.Ampel == "Ampel_Yellow")
            {
                i.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.Projektkennzeichen, out var kvp1);
                i.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.Linie, out var kvp2);
                i.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.KNXGebaeude, out var kvp3);
                i.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.KNXLinie, out var kvp4);
                i.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.KSystem, out var kvp5);
                i.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.KLinie, out var kvp6);
                i.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.KNXGebaeude, out var kvp7);
                i.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.KNXLinie, out var kvp8);
                i.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.KS1, out var kvp9);
                i.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.KS2, out var kvp10);

                if (kvp1.Value.ToString() + "|" + kvp2.Value.ToString() + "|" + kvp3.Value.ToString() + "|" + kvp4.Value.ToString() + "|" + kvp5.Value.ToString() + "|" + kvp6.Value.ToString() + "|" + kvp7.Value.ToString() + "|" + kvp8.Value.ToString() + "|" +
                kvp9.Value.ToString() + "|" + kvp10.Value.ToString() + "|" == forComperation)
                {
                    if (Int32.TryParse(i.CollectionKeys[forComperation], out int number))
                        if (number > limit)
                            limit = number + 1;
                }
            }

            // The blue rule applies only for type above 0, so it is skipped at the KS2 level.
            // Example: type 1 and a blue node with "P1" and "S3" compare "P1|S3|%|%|%|%|" against
            // forComperation.
            if (type > 0 && i.Ampel == "Ampel_Blue")
            {
                i.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.Projektkennzeichen, out var kvp1);
                i.CollectionKeys.CheckKeyForColleciton1(Functions.DataGrid.Keys.KSystem, out var kvp5);
                if (kvp1.Value.ToString() + "|" + kvp5.Value.ToString() + "|%|%|%|%|" == forComperation)
                {
                    if (Int32.TryParse(i.CollectionKeys[forComperation], out int number))
                        if (number > limit)
                            limit = number + 1;
                }

            }
            return limit;
        }


        private async void Numeration_Datapoint_Q_Click(object sender, RoutedEventArgs e)
        {
            // Same single-dialog flow for the StrangQNr key, using slot 8 of the datapoint scan,
            // with the recursive pass under "3.E.Datapoint".
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Bustel-Index E. ab 1");

            if (item.HeaderType == typeof(Functions.DataGrid.Room) || item.HeaderType == typeof(Functions.DataGrid.System))
            {
                MaxNummer = Functions.DataGrid.GetDatapointMaxNumber(tree.TreeData);

                SetNumeration_Datapoint_Q(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                                    "Ja, Nummerierung rekursiv", "Nein, nur in diesem Datenpunkt");
                UpdateMessagebox.ShowDialog();

                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "3.E.Datapoint");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        private void SetNumeration_Datapoint_Q(TreeViewItem item, int[] Limit)
        {
            // Stores the bare slot number, with no prefix. Example: Limit[8] = 20 stores "20" and
            // leaves 21.
            item.CollectionKeys[Functions.DataGrid.Keys.StrangQNr] = Limit[8].ToString();
            Limit[8]++;
        }


        private async void Numeration_Datapoint_Unique_Click(object sender, RoutedEventArgs e)
        {
            // Single-element variant: only a Datapoint item qualifies. It writes KS1Adresse from
            // slot 2 of a fresh datapoint scan, with no dialog and no recursion.
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: KS1-Adresse ab 1, Einzelelement");

            if (item.HeaderType == typeof(Functions.DataGrid.Datapoint))
            {
                MaxNummer = Functions.DataGrid.GetDatapointMaxNumber(tree.TreeData);

                // Example: slot 2 = 41 stores "41"; the increment only affects the field until the
                // next scan replaces it.
                item.CollectionKeys[Functions.DataGrid.Keys.KS1Adresse] = MaxNummer[2].ToString();
                MaxNummer[2]++;

                ChangeManager.End();
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Numeration_Datapoint_Unique_Q_Click(object sender, RoutedEventArgs e)
        {
            // Single-element StrangQNr numbering for a Datapoint from slot 8, the same slot the
            // recursive variant uses.
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Buslet-Index E. ab 1, Einzelelement");

            if (item.HeaderType == typeof(Functions.DataGrid.Datapoint))
            {
                MaxNummer = Functions.DataGrid.GetDatapointMaxNumber(tree.TreeData);

                item.CollectionKeys[Functions.DataGrid.Keys.StrangQNr] = MaxNummer[8].ToString();
                MaxNummer[8]++;

                ChangeManager.End();
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }


        private async void Numeration_Modul_Click(object sender, RoutedEventArgs e)
        {
            // Module numbering reuses the datapoint scan. It writes Nrmodultyp from slot 5 into a
            // Room or System and recurses under "4.A.Modul".
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Module ab 1");

            if (item.HeaderType == typeof(Functions.DataGrid.Room) || item.HeaderType == typeof(Functions.DataGrid.System))
            {
                MaxNummer = Functions.DataGrid.GetDatapointMaxNumber(tree.TreeData);

                SetNumeration_Modul(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                                    "Ja, Nummerierung rekursiv", "Nein, nur in diesem Datenpunkt");
                UpdateMessagebox.ShowDialog();

                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "4.A.Modul");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();


        }

        private void SetNumeration_Modul(TreeViewItem item, int[] Limit)
        {
            // Example: Limit[5] = 2 stores "2" and leaves 3.
            item.CollectionKeys[Functions.DataGrid.Keys.Nrmodultyp] = Limit[5].ToString();
            Limit[5]++;
        }


        private async void Numeration_Modul_Q_Click(object sender, RoutedEventArgs e)
        {
            // Same flow for the Segmentindex key from slot 9, recursing under "4.F.Modul".
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Module-Index E. ab 1");

            if (item.HeaderType == typeof(Functions.DataGrid.Room) || item.HeaderType == typeof(Functions.DataGrid.System))
            {
                MaxNummer = Functions.DataGrid.GetDatapointMaxNumber(tree.TreeData);

                SetNumeration_Modul_Q(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                                    "Ja, Nummerierung rekursiv", "Nein, nur in diesem Datenpunkt");
                UpdateMessagebox.ShowDialog();

                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "4.F.Modul");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        private void SetNumeration_Modul_Q(TreeViewItem item, int[] Limit)
        {
            // Example: Limit[9] = 6 stores "6" and leaves 7.
            item.CollectionKeys[Functions.DataGrid.Keys.Segmentindex] = Limit[9].ToString();
            Limit[9]++;
        }


        private async void Numeration_LpDevice_Click(object sender, RoutedEventArgs e)
        {
            // The loop handlers scan with GetLoopNumbers before the type check, so the scan runs
            // even when the item does not qualify. The dialog is created before the setter but
            // shown only after the change group is closed. Only a LoopDevice qualifies here, and
            // recursion runs under "6.A.LoopModulPins".
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Modulpins ab 1");
            MaxNummer = Functions.DataGrid.GetLoopNumbers(tree.TreeData);

            if (item.HeaderType == typeof(Functions.DataGrid.LoopDevice))
            {
                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                    "Ja, Nummerierung rekursiv", "Nein, nur in diesem Datenpunkt");

                SetNumeration_LpDevice(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox.ShowDialog();

                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "6.A.LoopModulPins");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Numeration_LpModul_Click(object sender, RoutedEventArgs e)
        {
            // Loop component numbering: only a LoopComponent qualifies. It writes Segmentindex as
            // "<slot 11>.1" and recurses under the same "6.A.LoopModulPins" key as the device
            // handler.
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Modulpins ab 1");
            MaxNummer = Functions.DataGrid.GetLoopNumbers(tree.TreeData);

            if (item.HeaderType == typeof(Functions.DataGrid.LoopComponent))
            {
                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                    "Ja, Nummerierung rekursiv", "Nein, nur in diesem Datenpunkt");

                SetNumeration_LpModul(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox.ShowDialog();

                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "6.A.LoopModulPins");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        private void SetNumeration_LpDevice(TreeViewItem item, int[] Limit)
        {
            // Example: Limit[6] = 4 stores "4.1" in LoopDeviceNr and leaves 5.
            item.CollectionKeys[Functions.DataGrid.Keys.LoopDeviceNr] = Limit[6] + ".1";
            Limit[6]++;
        }

        private void SetNumeration_LpModul(TreeViewItem item, int[] Limit)
        {
            // Example: Limit[11] = 9 stores "9.1" in Segmentindex and leaves 10.
            item.CollectionKeys[Functions.DataGrid.Keys.Segmentindex] = Limit[11] + ".1";
            Limit[11]++;
        }




        private async void Numeration_LpDevice_Q_Click(object sender, RoutedEventArgs e)
        {
            // Q variant for a LoopDevice: it writes the Zider key from two slots and recurses
            // under "6.G.LoopModulPins".
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Modulpins ab 1");
            MaxNummer = Functions.DataGrid.GetLoopNumbers(tree.TreeData);

            if (item.HeaderType == typeof(Functions.DataGrid.LoopDevice))
            {
                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                    "Ja, Nummerierung rekursiv", "Nein, nur in diesem Datenpunkt");

                SetNumeration_LpDevice_Q(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox.ShowDialog();

                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "6.G.LoopModulPins");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Numeration_LpModul_Q_Click(object sender, RoutedEventArgs e)
        {
            // Q variant for a LoopComponent: it writes Segmentindex from slots 14 and 15 and
            // recurses under "6.G.LoopModulPins".
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Modulpins Z. ab 1");
            MaxNummer = Functions.DataGrid.GetLoopNumbers(tree.TreeData);

            if (item.HeaderType == typeof(Functions.DataGrid.LoopComponent))
            {
                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                    "Ja, Nummerierung rekursiv", "Nein, nur in diesem Datenpunkt");

                SetNumeration_LpModul_Q(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox.ShowDialog();

                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "6.G.LoopModulPins");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        private void SetNumeration_LpDevice_Q(TreeViewItem item, int[] Limit)
        {
            // Combines two slots as "<slot 14>.<slot 15>" and advances only slot 15, so repeated
            // calls keep the first part. Example: 2 and 5 store "2.5", and the next call stores
            // "2.6".
            item.CollectionKeys[Functions.DataGrid.Keys.Zider] = Limit[14] + "." + Limit[15];
            Limit[15]++;
        }

        private void SetNumeration_LpModul_Q(TreeViewItem item, int[] Limit)
        {
            // Same two-slot form as the device variant, written into Segmentindex; slot 14 is
            // never advanced here.
            item.CollectionKeys[Functions.DataGrid.Keys.Segmentindex] = Limit[14] + "." + Limit[15];
            Limit[15]++;
        }


        private async void Numeration_LpCable_Click(object sender, RoutedEventArgs e)
        {
            // Cable numbering: only a LoopWire qualifies. It writes LoopCableNrEt from slot 13 and
            // recurses under "6.D.LoopKabelEt".
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Modulpins ab 1");
            MaxNummer = Functions.DataGrid.GetLoopNumbers(tree.TreeData);

            if (item.HeaderType == typeof(Functions.DataGrid.LoopWire))
            {
                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                    "Ja, Nummerierung rekursiv", "Nein, nur in diesem Datenpunkt");

                SetNumeration_LpCable(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox.ShowDialog();

                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "6.D.LoopKabelEt");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        private void SetNumeration_LpCable(TreeViewItem item, int[] Limit)
        {
            // Example: Limit[13] = 15 stores "15" and leaves 16.
            item.CollectionKeys[Functions.DataGrid.Keys.LoopCableNrEt] = Limit[13].ToString();
            Limit[13]++;
        }

        private async void Numeration_LpPins_Click(object sender, RoutedEventArgs e)
        {
            // Pin numbering: only a LoopComponent qualifies. It writes ModulPins from slot 16 and
            // recurses under "6.F.LoopPin".
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Modulpins ab 1");
            MaxNummer = Functions.DataGrid.GetLoopNumbers(tree.TreeData);

            if (item.HeaderType == typeof(Functions.DataGrid.LoopComponent))
            {
                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                    "Ja, Nummerierung rekursiv", "Nein, nur in diesem Datenpunkt");

                SetNumeration_LpPins(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox.ShowDialog();

                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "6.F.LoopPin");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        private void SetNumeration_LpPins(TreeViewItem item, int[] Limit)
        {
            // Example: Limit[16] = 1 stores "1" and leaves 2.
            item.CollectionKeys[Functions.DataGrid.Keys.ModulPins] = Limit[16].ToString();
            Limit[16]++;
        }

        private async void Numeration_LpPins_Q_Click(object sender, RoutedEventArgs e)
        {
            // The Q pin handler writes through SetNumeration_LpModul_Q, so it sets Segmentindex as
            // "<slot 14>.<slot 15>". Its recursive pass uses "6.L.LoopModulPins".
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Nummerierung: Modulpins ab 1");
            MaxNummer = Functions.DataGrid.GetLoopNumbers(tree.TreeData);

            if (item.HeaderType == typeof(Functions.DataGrid.LoopComponent))
            {
                UpdateMessagebox = new UpdateMessagebox("Rekursive Bearbeitung",
                    $"Soll die Nummerierung allen untergeordneten Elementen dieser Anlagenstrukturseite zugeordnet werden?",
                    "Ja, Nummerierung rekursiv", "Nein, nur in diesem Datenpunkt");

                SetNumeration_LpModul_Q(item, MaxNummer);

                ChangeManager.End();

                UpdateMessagebox.ShowDialog();

                if (UpdateMessagebox.Result == "search")
                {
                    Searching(item, MaxNummer, "6.L.LoopModulPins");
                    DiActivity.Busy_Start();
                    AsyncDataUpdate.Start(0, "Seitensuche");
                }
                UndoButton.IsEnabled = true;
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }




        //#########################################################
        //Contextmenü: Abgleich

        private async void Matching_Ports_Click(object sender, RoutedEventArgs e)
        {
            // Replaces the shared MatchingList with an empty list before each check, so results
            // from an earlier run are dropped. Only for a System item does it run Matching_Ports,
            // log the end message and open a CompareWindow. For other types the list stays empty,
            // only the start message is logged, and no window opens.
            var item = tree.SelectedItem as TreeViewItem;
            ProjectData.Functions.DataGrid.MatchingList = new List<ProjectData.Functions.MatchingItem>();
            Msg("AHK", DiText.Get(DiText.Move.MatchingCheckStart));

            if (item.HeaderType == typeof(Functions.DataGrid.System))
            {
                Matching_Ports(item);
                Msg("AHK", DiText.Get(DiText.Move.MatchingCheckEnd));
                CompareWindow compareWindow = new CompareWindow();
                compareWindow.Show();
            }
            RefreshProjectGroups();
        }

        private async void Matching_Wires_Click(object sender, RoutedEventArgs e)
        {
            // Same flow for a Wire item, which is also passed to Matching_Ports; the check and
            // window are skipped for other types.
            var item = tree.SelectedItem as TreeViewItem;
            ProjectData.Functions.DataGrid.MatchingList = new List<ProjectData.Functions.MatchingItem>();
            Msg("AHK", DiText.Get(DiText.Move.MatchingCheckStart));

            if (item.HeaderType == typeof(Functions.DataGrid.Wire))
            {
                Matching_Ports(item);
                Msg("AHK", DiText.Get(DiText.Move.MatchingCheckEnd));
                CompareWindow compareWindow = new CompareWindow();
                compareWindow.Show();
            }
            RefreshProjectGroups();
        }

        //#########################################################
        //Contextmenü: Drucken

        private void Pdf_Click(object sender, RoutedEventArgs e)
        {
            // Opens the plot window with the item's Word document number and page title and a
            // reference to this page. No change group is opened because nothing is written to the
            // tree here.
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            new Project.EditPlotPage(item.CollectionKeys[Functions.DataGrid.Keys.Word_Dokumentnummer], item.CollectionKeys[Functions.DataGrid.Keys.Word_Seitentitel], this).Show();
            RefreshProjectGroups();
        }

        //#########################################################
        //Contextmenü: Dokumentieren

        private void Description_Click(object sender, RoutedEventArgs e)
        {
            // Description pages use one window class, and the string argument selects its mode:
            // "documentation" here, and a functionlist variant in the report handlers below.
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            new Project.AddDescriptionPage(item, "documentation", projectId).Show();
            RefreshProjectGroups();
        }

        //#########################################################
        //Contextmenü: Report

        private void Functionlist_Datapoint_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            // Function list for datapoints; only the mode string differs from the neighbouring
            // report handlers, and no item type is checked.
            new Project.AddDescriptionPage(item, "functionlistDPABS", projectId).Show();
            RefreshProjectGroups();
        }
        private void Functionlist_Component_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            // Function list mode "functionlistESL", opened for whatever item is selected.
            new Project.AddDescriptionPage(item, "functionlistESL", projectId).Show();
            RefreshProjectGroups();
        }

        private void Functionlist_System_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            // Function list mode "functionlistUA", opened for whatever item is selected.
            new Project.AddDescriptionPage(item, "functionlistUA", projectId).Show();
            RefreshProjectGroups();
        }

        private void Functionlist_Asp_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            // Function list mode "functionlistNutzer", opened for whatever item is selected.
            new Project.AddDescriptionPage(item, "functionlistNutzer", projectId).Show();
            RefreshProjectGroups();
        }

        private void Functionlist_Delete_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            // Runs the item's search initialisation first, then an update operation on "PageLinks"
            // for the item's Tag through the main connection. This path opens no change group.
            new Project.Search(item).InitializeSearching();
            Functions.Data.Operation data = new Functions.Data.Operation(item.Tag, "PageLinks", MainWindow.Connection);
            data.SetOperationUpdate();

            // Only an Asp item whose Nutzerrolle is one of the three "(RA)" roles is reset to
            // "Unbehandelt". Other roles and other item types keep their value.
            if (item.HeaderType == typeof(Functions.DataGrid.Asp))
                if (item.CollectionKeys[Functions.DataGrid.Keys.Nutzerrolle] == "Inspektion (RA)" ||
                    item.CollectionKeys[Functions.DataGrid.Keys.Nutzerrolle] == "Archiv (RA)" ||
                    item.CollectionKeys[Functions.DataGrid.Keys.Nutzerrolle] == "Extern (RA)")
                {
                    item.CollectionKeys[Functions.DataGrid.Keys.Nutzerrolle] = "Unbehandelt";
                }

            RefreshProjectGroups();
        }

        //#########################################################
        //Contextmenü: Amev

        private async void Amev_Tree_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("AMEV-Liste zufügen");

            // Adds the AMEV list to the tree only when a Room is selected; other types close the
            // group unchanged.
            if (item.HeaderType == typeof(Functions.DataGrid.Room))
            {
                Functions.DataGrid.AmevListTree();
                UndoButton.IsEnabled = true;
                ChangeManager.End();
            }
            else ChangeManager.End();
            RefreshProjectGroups();
        }

        private void Amev_Excel_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;

            // Excel variant of the AMEV list, for a Room only; it runs without a change group.
            if (item.HeaderType == typeof(Functions.DataGrid.Room))
            {
                Functions.DataGrid.AmevListExcel();
            }
            RefreshProjectGroups();
        }

        //#########################################################
        //Contextmenü: Update

        private async void Update_Evaluation_Click(object sender, RoutedEventArgs e)
        {
            // Runs Calculation before CheckAxisGlobal inside one change group. It does not read
            // the selection, so it acts the same whatever item is selected.
            ChangeManager.Begin("Auswertung zufügen");
            Functions.DataGrid.Calculation();

            Functions.DataGrid.CheckAxisGlobal();

            UndoButton.IsEnabled = true;
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Update_Index_Click(object sender, RoutedEventArgs e)
        {
            // Walks up to nine update steps on an IndexFolder or EvaluationFolder, each in its own
            // change group. For an IndexFolder, step i opens the i-th of nine index-list updates
            // in fixed order. For an EvaluationFolder every step opens UpdateEvaluationList again.
            // For any other type the loop runs nine passes that do nothing.
            var item = tree.SelectedItem as TreeViewItem;

            for (int i = 1; i < 10; i++)
            {
                if (item.HeaderType == typeof(Functions.DataGrid.IndexFolder) || item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
                {
                    ChangeManager.Begin("Ordner aktualisieren");

                    if (item.HeaderType == typeof(Functions.DataGrid.IndexFolder))
                    {
                        // Steps 1 to 9 map one-to-one to these windows, so reordering these lines
                        // changes the order in which the lists are updated.
                        if (i == 1) new Project.UpdateIndexList13(item).Show();
                        if (i == 2) new Project.UpdateIndexList13AB(item).Show();
                        if (i == 3) new Project.UpdateIndexList13KOH(item).Show();
                        if (i == 4) new Project.UpdateIndexList13KS(item).Show();
                        if (i == 5) new Project.UpdateIndexList13VDE(item).Show();
                        if (i == 6) new Project.UpdateIndexList1324(item).Show();
                        if (i == 7) new Project.UpdateIndexList1324KS(item).Show();
                        if (i == 8) new Project.UpdateIndexList1324VDE(item).Show();
                        if (i == 9) new Project.UpdateIndexList21(item).Show();
                    }
                    else if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder)) new Project.UpdateEvaluationList(item).Show();

                    UndoButton.IsEnabled = true;
                    // Between index steps 1 and 8 the user is asked whether to go on; after step 9
                    // no prompt follows and the loop ends. Example: answering No after step 3
                    // closes that step's group and leaves steps 4 to 9 undone.
                    if (i < 9 && item.HeaderType == typeof(Functions.DataGrid.IndexFolder))
                    {
                        Msg("AHK", DiText.Get(DiText.Move.MultiUpdate), DiText.Get(DiText.Move.MultiUpdateMsg));

                        ms = new Messagebox(DiText.Get(DiText.Projektieren.DataNext), DiText.Get(DiText.Move.MultiUpdate2), DiText.Get(DiText.Move.MultiUpdate));
                        ms.ShowDialog();

                        // A "No" answer closes the open change group and stops the loop.
                        if (ms.Answer == MessageBoxResult.No)
                        {
                            ChangeManager.End();
                            break;
                        }
                    }
                    else if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
                    {
                        // For an EvaluationFolder the continue prompt follows every step,
                        // including the ninth.
                        InfoWindow = new InfoWindow(DiText.Get(DiText.Move.AskForolder_Consumption, DiText.Move.AskForolder_Consumption_Msg), true, DiText.Get(DiText.Projektieren.DataNext));
                        InfoWindow.ShowDialog();
                        if (InfoWindow.Answer == MessageBoxResult.No)
                        {
                            ChangeManager.End();
                            break;
                        }
                    }
                    // Reached when the user continues, or after index step 9; it closes this
                    // step's group before the next Begin.
                    ChangeManager.End();
                }
            }
            RefreshProjectGroups();
        }

        //#########################################################
        //Contextmenü: Version

        private async void Version_Press()
        {
            // Only for a System item. It builds a lookup key from two address strings joined by
            // "|". Both halves share Anlage, Linie, KNXGebaeude, KNXLinie, KSystem and KLinie with
            // no separators; the first ends with KS1, the second with KS2. Example: A, L, G, N, S,
            // K with KS1 "1" and KS2 "2" gives "ALGNSK1|ALGNSK2".
            var item = tree.SelectedItem as TreeViewItem;

            if (item.HeaderType == typeof(Functions.DataGrid.System))
            {
                var mbx = item.CollectionKeys[Functions.DataGrid.Keys.Anlage] + item.CollectionKeys[Functions.DataGrid.Keys.Linie]
                    + item.CollectionKeys[Functions.DataGrid.Keys.KNXGebaeude] + item.CollectionKeys[Functions.DataGrid.Keys.KNXLinie] + item.CollectionKeys[Functions.DataGrid.Keys.KSystem]
                    + item.CollectionKeys[Functions.DataGrid.Keys.KLinie] + item.CollectionKeys[Functions.DataGrid.Keys.KS1]
                    + "|" + item.CollectionKeys[Functions.DataGrid.Keys.Anlage] + item.CollectionKeys[Functions.DataGrid.Keys.Linie]
                    + item.CollectionKeys[Functions.DataGrid.Keys.KNXGebaeude] + item.CollectionKeys[Functions.DataGrid.Keys.KNXLinie] + item.CollectionKeys[Functions.DataGrid.Keys.KSystem]
                    + item.CollectionKeys[Functions.DataGrid.Keys.KLinie] + item.CollectionKeys[Functions.DataGrid.Keys.KS2];

                // A null result means no version was found. The message then names a file-name key
                // read from the item's grandparent, so that grandparent must exist.
                var antwort = Functions.Versioning.Search(mbx);

                if (antwort == null)
                    Msg("AHK", "Versionierung:", "* Es konnte keine Version zu dieser DKR " + mbx + " gefunden werden. Bitte prüfen Sie Folgendes:\n"
                        + "1. Starten Sie das MSB-Import-Tool aus Version 2.xx. Verschieben Sie die MSBLogger.log in diesen Ordner: " + item.ParentTreeViewItem.ParentTreeViewItem.CollectionKeys[Functions.DataGrid.Keys.MSBImport_FileName_Txt]);
                else
                {
                    // A version was found: open a change group with the confirmation text and
                    // extra arguments, then write file names from the result into the item and
                    // enable Undo.
                    ChangeManager.Begin("Versionierung aktualisieren",
                            "Achtung: Mit ihrer Bestätigung erlauben Sie die Manipulation von Projektdaten. Bitte lesen Sie die nachfolgende Antwort gründlich, "
                            + "bevor Sie diese Aktion ausführen. Mit ihrem 'Nein' bleiben alle Daten welche diese DKR-Adresse beinhalten erhalten. Es werden aber nur dann die Versionsdaten "
                            + "eingetragen, wenn es nur einen Eintrag je DKR-Adresse gibt. Wenn es mehr als Einen gibt, müssen Sie bitte einen nutzerbasierten "
                            + "Messagebox-Ablauf nutzen. Sie können dann selbst entscheiden, was aus Nutzersicht passend ist. Das Aktualisieren aus Daten der log-Datei "
                            + "funktioniert in keinem anderen Bereich. Mit oben genannten Methoden können Sie das Ergebnis auch nachträglich erreichen. Das Hinzufügen "
                            + "von Datendateien ab Version 3.xx ist wiederum möglich. "
                            + "Hinweis: Bitte stellen Sie (per Foto) die AHK-Antwort ab Version 3.xx in einem Ticket auf Github zur Verfügung.",
                            "Bei Gelegenheit", item.CollectionKeys[Functions.DataGrid.Keys.Projektkennzeichen] + "|" + item.CollectionKeys[Functions.DataGrid.Keys.Anlage],
                            "Abbruch", item.CollectionKeys[Functions.DataGrid.Keys.Toolbox_Console]);
                    if (antwort != null)
                    {
                        Functions.DataGrid.FileNames(item, antwort);
                        UndoButton.IsEnabled = true;
                    }
                    ChangeManager.End();
                }

            }
            RefreshProjectGroups();
        }

        //#########################################################
        //Contextmenü: XML-Transfer

        private async void Article_Files_Export_Click(object sender, RoutedEventArgs e)
        {
            // The change group opens and closes whatever the item type; only a Component is
            // written to a file and enables Undo.
            var item = tree.SelectedItem as TreeViewItem;
            ChangeManager.Begin("Artikel als Datei einlesen");

            if (item.HeaderType == typeof(Functions.DataGrid.Component))
            {
                Functions.DataGrid.AddArticleToFile(item);
                UndoButton.IsEnabled = true;
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        //#########################################################
        //Contextmenü: Excel-Transfer

        private void Excel_Import_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;

            // Reads an Excel file into a Room item. The refresh runs only when the Room branch
            // ran, unlike most handlers that refresh on every path.
            if (item.HeaderType == typeof(Functions.DataGrid.Room))
            {
                Functions.DataGrid.ReadExcelV28(item);
                RefreshProjectGroups();
            }
        }

        private void Excel_Export_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;

            // Writes a Room item to Excel; like the import, it refreshes only after a Room was
            // handled.
            if (item.HeaderType == typeof(Functions.DataGrid.Room))
            {
                Functions.DataGrid.WriteExcelV28(item);
                RefreshProjectGroups();
            }
        }

        //#########################################################
        //Contextmenü: Resources



        private void Resources_Transfer_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;

            // Only an ExcelSheet item qualifies. It passes the value of its Spectrum key rather
            // than the item itself.
            if (item.HeaderType == typeof(Functions.DataGrid.ExcelSheet))
            {
                Functions.DataGrid.TransferExcelSheet(item.CollectionKeys[Functions.DataGrid.Keys.Spectrum]);
            }

            RefreshProjectGroups();
        }

        private void Resource_Drops_Export_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;

            // The AMEV drop, VDI drop and AMEV data export/import handlers below accept only an
            // ExcelSheet item and open no change group.
            if (item.HeaderType == typeof(Functions.DataGrid.ExcelSheet))
            {
                Functions.DataGrid.CreateAmevDropExport(item);
            }

            RefreshProjectGroups();
        }

        private async void Resource_Drops_Import_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelSheet))
            {
                // Import counterpart of the AMEV drop export, working on the same ExcelSheet item.
                Functions.DataGrid.CreateAmevDropImport(item);
            }
            RefreshProjectGroups();
        }

        private void Resource_Vdi_Export_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelSheet))
            {
                // VDI drop export for an ExcelSheet item.
                Functions.DataGrid.CreateVdiDropExport(item);

            }
            RefreshProjectGroups();
        }

        private async void Resource_Vdi_Import_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelSheet))
            {
                // VDI drop import for an ExcelSheet item.
                Functions.DataGrid.CreateVdiDropImport(item);

            }
            RefreshProjectGroups();
        }

        private void Resource_Amev_Export_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelSheet))
            {
                // AMEV data export for an ExcelSheet item.
                Functions.DataGrid.CreateAmevDataExport(item);

            }
            RefreshProjectGroups();
        }

        private async void Resource_Amev_Import_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelSheet))
            {
                // AMEV data import for an ExcelSheet item.
                Functions.DataGrid.CreateAmevDataImport(item);

            }
            RefreshProjectGroups();
        }

        private async void Resource_Sheet_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            // Adds a sheet only under an ExcelSheet item. The change group is closed on both
            // paths, and Undo is not enabled.
            ChangeManager.Begin("Tabellenblatt hinzufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelSheet))
            {
                new Project.AddExcelSheet(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        //#########################################################
        //Contextmenü: Evaluation



        private async void Resource_EvaluationIndexList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Indexliste zufügen");

            // Index lists are added only under an IndexFolder, not under an EvaluationFolder.
            if (item.HeaderType == typeof(Functions.DataGrid.IndexFolder))
            {
                new Project.AddIndexList(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationSystemList_Add_Click(object sender, RoutedEventArgs e)
        {
            // The evaluation list handlers map one-to-one to AddEvaluationList1 to 18 and accept
            // only an EvaluationFolder. Lists 5, 6 and 7 also enable Undo.
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Systemartikel-Liste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList1(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationConsumptionList_Add_Click(object sender, RoutedEventArgs e)
        {
            // Consumption list (AddEvaluationList2), accepted only under an EvaluationFolder.
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Versorgungsartikel-Liste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList2(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationComponentList_Add_Click(object sender, RoutedEventArgs e)
        {
            // Component list (AddEvaluationList3), accepted only under an EvaluationFolder.
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Komponentenliste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList3(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationExtendedComponentList_Add_Click(object sender, RoutedEventArgs e)
        {
            // Extended component list (AddEvaluationList4), accepted only under an
            // EvaluationFolder.
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Erweiterung elektrischer Komponenten-Liste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList4(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationDatapointList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Datapunktliste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                // Enabling Undo inside the branch means a non-matching selection leaves the Undo
                // button as it was.
                new Project.AddEvaluationList5(item, projectId).Show();
                UndoButton.IsEnabled = true;
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationWireList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Verbindungsliste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList6(item, projectId).Show();
                UndoButton.IsEnabled = true;
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationArticleList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Artikellistenliste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList7(item, projectId).Show();
                UndoButton.IsEnabled = true;
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationTotalList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            // Lists 8, 9 and 10 open their change groups under the same name "Summar-Liste
            // zufügen".
            ChangeManager.Begin("Summar-Liste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList8(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationInterfaceList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Summar-Liste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList9(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationMatchingList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Summar-Liste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList10(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationVdi05List_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("VDI05-Gewerkeliste zufügen");

            // VDI05 trade list (AddEvaluationList11), accepted only under an EvaluationFolder.
            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList11(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationVdi05BWList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("VDI05-BWZ-Liste zufügen");

            // VDI05 list (AddEvaluationList12), accepted only under an EvaluationFolder.
            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList12(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationVdi21List_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("VDI21-Tabellenliste zufügen");

            // VDI21 table list (AddEvaluationList13), accepted only under an EvaluationFolder.
            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList13(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationRemarkList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);

            // Remark list (AddEvaluationList14), accepted only under an EvaluationFolder.
            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList14(item, projectId).Show();
            }

            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationLoopCableList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);

            // The loop cable, device, product and total lists (15 to 18) follow the same
            // EvaluationFolder check.
            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList15(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationLoopDeviceList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);

            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList16(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationLoopProductList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);

            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList17(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_EvaluationLoopTotalList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);

            if (item.HeaderType == typeof(Functions.DataGrid.EvaluationFolder))
            {
                new Project.AddEvaluationList18(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }


        //#########################################################
        //Contextmenü: ExcelEvaluation



        private async void Resource_ExcelSystemList_Add_Click(object sender, RoutedEventArgs e)
        {
            // Opens the same windows as the evaluation handlers, but accepts only an
            // ExcelEvaluationFolder, which is passed to the window as its item.
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Systemartikel-Liste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                new Project.AddEvaluationList1(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelConsumptionList_Add_Click(object sender, RoutedEventArgs e)
        {
            // Excel-folder counterpart of the consumption list handler.
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Versorgungsartikel-Liste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                new Project.AddEvaluationList2(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelComponentList_Add_Click(object sender, RoutedEventArgs e)
        {
            // Excel-folder counterpart of the component list handler.
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Komponentenliste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                new Project.AddEvaluationList3(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelExtendedComponentList_Add_Click(object sender, RoutedEventArgs e)
        {
            // Excel-folder counterpart of the extended component list handler.
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Erweiterung elektrischer Komponenten-Liste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                new Project.AddEvaluationList4(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelDatapointList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Datapunktliste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                // As in the EvaluationFolder handlers, lists 5, 6 and 7 enable Undo when the
                // window opens.
                new Project.AddEvaluationList5(item, projectId).Show();
                UndoButton.IsEnabled = true;
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelWireList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Verbindungsliste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                new Project.AddEvaluationList6(item, projectId).Show();
                UndoButton.IsEnabled = true;
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelArticleList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Artikellistenliste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                new Project.AddEvaluationList7(item, projectId).Show();
                UndoButton.IsEnabled = true;
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelTotalList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Summar-Liste zufügen");

            // Lists 8, 9 and 10 share one change-group name here as well.
            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                new Project.AddEvaluationList8(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelInterfaceList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Summar-Liste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                new Project.AddEvaluationList9(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelMatchingList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("Summar-Liste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                new Project.AddEvaluationList10(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelVdi05List_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("VDI05-Gewerkeliste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                // Excel-folder counterpart of the VDI05 trade list handler.
                new Project.AddEvaluationList11(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelVdi05BWList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("VDI05-BWZ-Liste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                // Excel-folder counterpart of the VDI05 list handler.
                new Project.AddEvaluationList12(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelVdi21List_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);
            ChangeManager.Begin("VDI21-Tabellenliste zufügen");

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                // Excel-folder counterpart of the VDI21 table list handler.
                new Project.AddEvaluationList13(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelRemarkList_Add_Click(object sender, RoutedEventArgs e)
        {
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);

            // Excel-folder counterpart of the remark list handler.
            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                new Project.AddEvaluationList14(item, projectId).Show();
            }

            ChangeManager.End();
            RefreshProjectGroups();
        }

        private async void Resource_ExcelLoopDeviceList_Add_Click(object sender, RoutedEventArgs e)
        {
            // List 16, the loop device list, is the only loop list in this file with an
            // ExcelEvaluationFolder handler.
            var item = tree.SelectedItem as TreeViewItem;
            int projectId = (int)(tree.Tag ?? 0);

            if (item.HeaderType == typeof(Functions.DataGrid.ExcelEvaluationFolder))
            {
                new Project.AddEvaluationList16(item, projectId).Show();
            }
            ChangeManager.End();
            RefreshProjectGroups();
        }

    }
}
