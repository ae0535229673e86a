/*
 * Imports an Excel workbook for an ASP project node. The user picks an .xlsx or .xlsm file, the
 * pages under the selected tree node are gathered into ProjectAspIspPages, and the file name and
 * that list are passed to a modal Pop_TabelImport dialog. Errors reset the cursor and are shown in
 * a message box.
 */
using MahApps.Metro.Controls;
using BELDANOR.Classes;
using BELDANOR.DragDrop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using BELDANOR.Pops;

namespace BELDANOR
{
    /// <summary>
    /// Represents the main window of the application, providing core functionality for 
    /// handling user interface operations and workflows. Implements interfaces to facilitate 
    /// drag-and-drop operations and property change notifications.
    /// </summary>
    public partial class MainWindow : MetroWindow, IDropTarget, INotifyPropertyChanged
    {
        /// <summary>
        /// The file dialog opens before the tree selection is checked. Nothing is imported if the
        /// user cancels or the selected item is not a TreeNodeProject whose Function is exactly
        /// "ASP".
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Excel_Import_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ClearPageCoverIndex();

                System.Windows.Forms.OpenFileDialog fileObject = new System.Windows.Forms.OpenFileDialog();
                fileObject.InitialDirectory = "%USERPROFILE%\\Desktop";
                fileObject.Filter = "Microsoft Excel-Arbeitsblatt (*.xlsx;*.xlsm)|*.xlsx;*.xlsm";
                fileObject.Title = "Import";
                fileObject.FilterIndex = 1;
                fileObject.RestoreDirectory = true;

                System.Windows.Forms.DialogResult resultFileObject = fileObject.ShowDialog();
                if (resultFileObject == System.Windows.Forms.DialogResult.OK)
                {
                    // The wait cursor stays set through page collection and the modal dialog. Both
                    // the normal path and the catch clear it.
                    Mouse.OverrideCursor = Cursors.Wait;

                    // Projektknoten für ASP aktuell
                    var pr = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
                    if (pr != null && pr.Function == "ASP")
                    {
                        // A new list replaces the old one, so pages from an earlier import do not
                        // carry over.
                        ProjectAspIspPages = new List<ProjectPage>();
                        AspIspFindChildPages(pr, pr);
                        Pop_TabelImport newf = new Pop_TabelImport(fileObject.FileName, ProjectAspIspPages);
                        newf.ShowDialog();
                        Activate();
                    }
                    Mouse.OverrideCursor = null;
                }
            }
            catch (Exception ex)
            {
                Mouse.OverrideCursor = null;
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), StyleMessageBox.XMessageBoxType.Error);
            }
            // Runs after success, cancel and error, bringing the main window back to the front.
            Activate();
        }
    }
}
