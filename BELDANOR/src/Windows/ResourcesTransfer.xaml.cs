/*
 * Copies chosen parts of the open project's database into other project database files.
 * Search_Click lets the user pick a folder, collects project files with four extensions from it
 * and its direct subfolders into TransferFiles, and shows them in EditGrid. Transfer_Click then
 * goes through the rows selected in the grid. For each target it checks the database version and
 * optionally backs the file up. For every ticked checkbox it replaces a table in the target with
 * the rows read from G_CacheProject.G.Database, and for sheets and evaluations it also copies
 * their element rows, found by GUID.
 */
using Microsoft.Win32;
using BELDANOR.Helper;
using BELDANOR.Converters;
using BELDANOR.Cache;
using BELDANOR.Sql;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Themes;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaction logic for ResourcesTransfer.xaml
    /// </summary>
    public partial class ResourcesTransfer : ChromelessWindow
    {
        /// <summary>
        /// Rows of the last search and the grid's ItemsSource. Each search builds a new list, and
        /// each entry is one candidate target database.
        /// </summary>
        public List<TransferFile> TransferFiles = new List<TransferFile>();

        public ResourcesTransfer()
        {
            InitializeComponent();
            // Clears any application-wide cursor override so the window shows the normal cursor.
            Mouse.OverrideCursor = null;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }


        private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the window at once without asking for confirmation.
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }


        private void Search_Click(object sender, RoutedEventArgs e)
        {
            // A new list is created before the dialog opens, so results from earlier searches are
            // never added to.
            TransferFiles = new List<TransferFile>();
            OpenFolderDialog d = new OpenFolderDialog();
            d.Multiselect = false;
            // Browsing starts in the projects folder from the settings cache, and only one folder
            // can be picked.
            d.InitialDirectory = G_CacheSettings.G.FolderProjects;
            // ShowDialog returns bool?, so a cancel (false) or null counts as no choice and
            // nothing more runs.
            if ((d.ShowDialog()) == true)
            {
                // Pfad
                string path = d.FolderName;

                // Projektformate
                string[] extensions = { "*.rrxp", "*.rrxl", "*.rrxo", "*.rrxop" };

                // Projektdateien im Hauptverzeichnis
                foreach (var ext in extensions)
                {
                    // Grid order follows the loops: the top folder's .rrxp files, then .rrxl,
                    // .rrxo and .rrxop, then the same order in each subfolder. Name holds only the
                    // file name for display, and Path holds the path that is later passed as the
                    // database argument.
                    TransferFiles.AddRange(Directory.GetFiles(path, ext)
                    .Select(f => new TransferFile(Path.GetFileName(f), f)));
                }

                // Projektdateien in den Unterverzeichnissen
                foreach (var dir in Directory.GetDirectories(path))
                {
                    // Only one level of subfolders is searched. For example, path\A\x.rrxp is
                    // listed but path\A\B\y.rrxp is not.
                    foreach (var ext in extensions)
                    {
                        TransferFiles.AddRange(Directory.GetFiles(dir, ext)
                        .Select(f => new TransferFile(Path.GetFileName(f), f)));
                    }
                }

                // Assigning the new list replaces the grid rows, and UpdateLayout makes the grid
                // lay them out right away.
                EditGrid.ItemsSource = TransferFiles;
                EditGrid.UpdateLayout();
            }
        }


        private void Transfer_Click(object sender, RoutedEventArgs e)
        {
            // Einträge einlesen
            var selectedItems = EditGrid.SelectedItems;

            // die Transferverarbeitung
            if (selectedItems != null && selectedItems.Count > 0)
            {
                Mouse.OverrideCursor = Cursors.Wait;
                // The selection is cast to TransferFile and copied to a list before the loop. Each
                // selected row is one target database, and it is handled in full before the next
                // one.
                foreach (var file in selectedItems.Cast<TransferFile>().ToList())
                {
                    // Datenbank ausgewählt
                    string database = file.Path;

                    // The try covers one target only. An exception ends the remaining steps for
                    // that file, shows the exception text, and the loop goes on to the next file.
                    // Steps already finished on that target are not undone by this handler.
                    try
                    {
                        // Version prüfen
                        var version = SqlService.Version(database);
                        // Only targets that report version "3" are changed. For any other value
                        // the message shows the version and path, and return leaves the whole
                        // handler, so later selected files are skipped and the selection is not
                        // cleared.
                        if (version != "3")
                        {
                            CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), LanguageConverter.ConvertInCode("Message.DatabaseVersionInvalid") + "\n" + "Version: " + version + "\n" + database, MessageBoxButton.OK, MessageBoxStyle.Error);
                            Mouse.OverrideCursor = null;
                            return;
                        }

                        // vorherige Sicherung
                        if ((bool)Backup.IsChecked)
                        {
                            // Runs before any table of the target is changed.
                            BackupHelper.BackupDatabase(database, false);
                        }

                        // parameters
                        if ((bool)Parameters.IsChecked)
                        {
                            List<SqlItem99> rs = new List<SqlItem99>();
                            // Each simple block uses the same replace pattern: read all rows from
                            // the open project, delete the target's rows in that table, then
                            // insert the rows that were read. The result replaces the table rather
                            // than merging it, so rows that exist only in the target are lost.
                            // Because reading comes first, a target that is the open project
                            // itself gets its own rows back.
                            rs = SqlService.Sql99Read(G_CacheProject.G.Database, "parameters");

                            SqlService.Sql99Delete(database, "parameters");
                            SqlService.Sql99Insert(database, rs, "parameters");
                        }

                        // keys
                        if ((bool)Keys.IsChecked)
                        {
                            List<SqlItem10> rs = new List<SqlItem10>();
                            // keys, colors, marks, excels, sheets, evaluations, dpcoms,
                            // textorientations, vdi and amev use the Sql10 functions. parameters
                            // uses Sql99, drops uses Sql20, and fastpicker has its own functions,
                            // so each table must use its matching read, delete and insert calls.
                            rs = SqlService.Sql10Read(G_CacheProject.G.Database, "keys");

                            SqlService.Sql10Delete(database, "keys");
                            SqlService.Sql10Insert(database, rs, "keys");
                        }

                        // colors
                        if ((bool)Colors.IsChecked)
                        {
                            List<SqlItem10> rs = new List<SqlItem10>();
                            rs = SqlService.Sql10Read(G_CacheProject.G.Database, "colors");

                            SqlService.Sql10Delete(database, "colors");
                            SqlService.Sql10Insert(database, rs, "colors");
                        }

                        // marks
                        if ((bool)Marks.IsChecked)
                        {
                            List<SqlItem10> rs = new List<SqlItem10>();
                            rs = SqlService.Sql10Read(G_CacheProject.G.Database, "marks");

                            SqlService.Sql10Delete(database, "marks");
                            SqlService.Sql10Insert(database, rs, "marks");
                        }

                        // excels
                        if ((bool)Excels.IsChecked)
                        {
                            List<SqlItem10> rs = new List<SqlItem10>();
                            rs = SqlService.Sql10Read(G_CacheProject.G.Database, "excels");

                            SqlService.Sql10Delete(database, "excels");
                            SqlService.Sql10Insert(database, rs, "excels");
                        }

                        // sheets
                        // und sheets elements
                        if ((bool)Sheets.IsChecked)
                        {
                            List<SqlItem10> items = new List<SqlItem10>();
                            // The target's sheet GUIDs are read before its sheet rows are
                            // replaced. After the replace they would be gone, and the elements of
                            // sheets missing from the source could not be found for deletion.
                            List<SqlItem10> oldItems = SqlService.Sql10Read(database, "sheets");
                            List<Guid> oldGuids = new List<Guid>();

                            foreach (SqlItem10 item in oldItems)
                            {
                                // X00 must hold a GUID string. Otherwise new Guid throws
                                // FormatException, which the catch below reports, and the transfer
                                // of this file stops.
                                oldGuids.Add(new Guid(item.X00));
                            }

                            // Elemente
                            items = new List<SqlItem10>();
                            items = SqlService.Sql10Read(G_CacheProject.G.Database, "sheets");

                            SqlService.Sql10Delete(database, "sheets");
                            SqlService.Sql10Insert(database, items, "sheets");

                            // GUIDs Blätter
                            List<Guid> guids = new List<Guid>();
                            // These are the GUIDs of the source sheets just written to the target.
                            // They decide which element rows are copied.
                            foreach (SqlItem10 item in items)
                            {
                                guids.Add(new Guid(item.X00));
                            }

                            // Elemente Blätter
                            List<SqlElement> elements = new List<SqlElement>();
                            foreach (Guid guid in guids)
                            {
                                // Collects the element rows of every source sheet from the open
                                // project's elements_sheet table before anything is deleted.
                                elements.AddRange(SqlService.SqlDrawingReadElements(guid, G_CacheProject.G.Database, "elements_sheet"));
                            }

                            // erst alle Elemente der Blätter löschen
                            // sonst sind Leichen in der DB
                            // The deletes come after the source elements are read, so a target
                            // that is the open project itself keeps its elements.
                            foreach (Guid guid in oldGuids)
                            {
                                // Example: the target had sheets A and B, and the source has B and
                                // C. Here the elements of A and B are deleted, then the source
                                // elements of B and C are inserted. A keeps no elements, and B's
                                // elements are replaced rather than doubled.
                                SqlService.SqlDrawingDeleteAll(guid, database, "elements_sheet");
                            }

                            SqlService.SqlDrawingInsertAll(database, "elements_sheet", elements);
                        }

                        // evaluations
                        // und evaluations elements
                        if ((bool)Evaluations.IsChecked)
                        {
                            List<SqlItem10> items = new List<SqlItem10>();
                            // This follows the same order as the sheets block: read the target's
                            // evaluations, replace the rows, read the source elements, then delete
                            // the old elements and copy the source ones.
                            List<SqlItem10> oldItems = SqlService.Sql10Read(database, "evaluations");
                            List<Guid> oldGuids = new List<Guid>();

                            foreach (SqlItem10 item in oldItems)
                            {
                                // As with sheets, an X00 that is not a GUID throws and ends this
                                // file's transfer.
                                oldGuids.Add(new Guid(item.X00));
                            }


                            // Elemente
                            items = new List<SqlItem10>();
                            items = SqlService.Sql10Read(G_CacheProject.G.Database, "evaluations");

                            SqlService.Sql10Delete(database, "evaluations");
                            SqlService.Sql10Insert(database, items, "evaluations");

                            // GUIDs Auswertungen
                            List<Guid> guids = new List<Guid>();
                            foreach (SqlItem10 item in items)
                            {
                                guids.Add(new Guid(item.X00));
                            }

                            // Elemente Auswertungen
                            List<SqlElement> elements = new List<SqlElement>();
                            foreach (Guid guid in guids)
                            {
                                elements.AddRange(SqlService.SqlDrawingReadElements(guid, G_CacheProject.G.Database, "elements_evaluation"));
                            }

                            // erst alle Elemente der Auswertungen löschen
                            // sonst sind Leichen in der DB
                            foreach (Guid guid in oldGuids)
                            {
                                // The sheet example applies here too, using the
                                // elements_evaluation table.
                                SqlService.SqlDrawingDeleteAll(guid, database, "elements_evaluation");
                            }

                            SqlService.SqlDrawingInsertAll(database, "elements_evaluation", elements);
                        }

                        // dpcoms
                        if ((bool)Dpcoms.IsChecked)
                        {
                            List<SqlItem10> rs = new List<SqlItem10>();
                            rs = SqlService.Sql10Read(G_CacheProject.G.Database, "dpcoms");

                            SqlService.Sql10Delete(database, "dpcoms");
                            SqlService.Sql10Insert(database, rs, "dpcoms");
                        }

                        // dropdowns
                        if ((bool)Dropdowns.IsChecked)
                        {
                            List<SqlItem20> rs = new List<SqlItem20>();
                            // Dropdowns are stored in the table named drops and use the Sql20 row
                            // type.
                            rs = SqlService.Sql20Read(G_CacheProject.G.Database, "drops");

                            SqlService.Sql20Delete(database, "drops");
                            SqlService.Sql20Insert(database, rs, "drops");
                        }

                        // fastpickers
                        if ((bool)Fastpickers.IsChecked)
                        {
                            List<SqlComponent> rs = new List<SqlComponent>();
                            rs = SqlService.SqlReadFastpicker(G_CacheProject.G.Database, "fastpicker");

                            SqlService.SqlFastpickerDelete(database, "fastpicker");
                            // SqlFastpickerInsert takes the table name before the rows, unlike the
                            // Sql10 and Sql20 insert calls.
                            SqlService.SqlFastpickerInsert(database, "fastpicker", rs);
                        }

                        // textorientations
                        if ((bool)TextOrientations.IsChecked)
                        {
                            List<SqlItem10> rs = new List<SqlItem10>();
                            rs = SqlService.Sql10Read(G_CacheProject.G.Database, "textorientations");

                            SqlService.Sql10Delete(database, "textorientations");
                            SqlService.Sql10Insert(database, rs, "textorientations");
                        }

                        // vdis
                        if ((bool)Vdis.IsChecked)
                        {
                            List<SqlItem10> rs = new List<SqlItem10>();
                            // The vdi and amev checkboxes map to the table names "vdi" and "amev".
                            rs = SqlService.Sql10Read(G_CacheProject.G.Database, "vdi");

                            SqlService.Sql10Delete(database, "vdi");
                            SqlService.Sql10Insert(database, rs, "vdi");
                        }

                        // amevs
                        if ((bool)Amevs.IsChecked)
                        {
                            List<SqlItem10> rs = new List<SqlItem10>();
                            rs = SqlService.Sql10Read(G_CacheProject.G.Database, "amev");

                            SqlService.Sql10Delete(database, "amev");
                            SqlService.Sql10Insert(database, rs, "amev");
                        }

                        // Userlock antasten
                        if ((bool)Userlock.IsChecked)
                        {
                            // Unlike the other options, this one reads nothing from the open
                            // project. It writes a fixed record with an empty Timestamp and User
                            // and State "0" to the target's userlock table.
                            SqlUserlock us = new SqlUserlock();
                            us.Timestamp = "";
                            us.User = "";
                            us.State = "0";

                            SqlService.SqlUserlockInsert(database, us, "userlock");
                        }

                        // Shown once for each target that finished all ticked steps, so selecting
                        // several files produces one message per file.
                        CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Information"), LanguageConverter.ConvertInCode("Message.TransferExecuted") + "\n" + database, MessageBoxButton.OK, MessageBoxStyle.Information);
                    }
                    catch (Exception ex)
                    {
                        // Resets the cursor before the error dialog. The loop then continues, and
                        // later targets run without the wait cursor because it is not set again.
                        Mouse.OverrideCursor = null;
                        CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
                    }
                }
            }

            // Reached after the loop, including after caught failures. Clearing the selection
            // means another click does nothing until rows are selected again.
            EditGrid.ClearSelections(false);
            Mouse.OverrideCursor = null;
        }
    }

    /// <summary>
    /// One grid row. Name is shown to the user, and Path is passed to SqlService as the target
    /// database.
    /// </summary>
    public class TransferFile
    {
        public string Name { get; set; }
        public string Path { get; set; }

        public TransferFile(string name, string fullPath)
        {
            Name = name;
            Path = fullPath;
        }
    }
}
