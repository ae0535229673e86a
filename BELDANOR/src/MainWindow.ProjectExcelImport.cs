/*
 * Imports an Excel workbook into the selected project from the project tree's context menu. The
 * user picks an .xlsx or .xlsm file, then the pages under the project's "ASP" children are
 * gathered into the shared ProjectAspIspPages list. That list and the file path go to the
 * Pop_TabelImport dialog, which is shown modally. A wait cursor covers the run, and any exception
 * is shown in an error box.
 */
using MahApps.Metro.Controls;
using Microsoft.Win32;
using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.Pops;
using BELDANOR.StyleMessageBox;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Clipboard = System.Windows.Clipboard;
using Cursor = System.Windows.Input.Cursor;
using Cursors = System.Windows.Input.Cursors;
using DragEventArgs = System.Windows.DragEventArgs;
using Exception = System.Exception;
using Mouse = System.Windows.Input.Mouse;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using Path = System.IO.Path;

namespace BELDANOR
{
	public partial class MainWindow : MetroWindow, IDropTarget, INotifyPropertyChanged
	{
		#region Project - Import
		private void Docking_Projektbaum_Treeview_Context_Project_Excel_Import_Click(object sender, RoutedEventArgs e)
		{
			
			try
			{
                // This runs before the file dialog, so it happens even if the user cancels.
                ClearPageCoverIndex();

                System.Windows.Forms.OpenFileDialog openFile = new System.Windows.Forms.OpenFileDialog();
				openFile.InitialDirectory = "%USERPROFILE%" + @"\Desktop";
                openFile.Filter = "Microsoft Excel-Arbeitsblatt (*.xlsx;*.xlsm)|*.xlsx;*.xlsm";
				openFile.Title = "Import";
				openFile.FilterIndex = 1;
				openFile.RestoreDirectory = true;
				// Any result other than OK skips the import and falls through to the cursor reset
				// at the end.
				if (openFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// The wait cursor is reset after the import finishes or fails.
					Mouse.OverrideCursor = Cursors.Wait;

					TreeNodeProject? root = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;
					if (root != null)
					{
						if (root.Function == "Project")
						{
							if (root != null)
							{
                                List<ProjectPage> projectPages = new List<ProjectPage>();
                                // The shared list is replaced on each import, so pages from
                                // earlier runs do not reach the dialog.
                                ProjectAspIspPages = new List<ProjectPage>();
                                foreach (TreeNodeProject TreeNodeProject_Pages in root.Children)
								{
									// Only direct children whose Function is "ASP" are searched,
									// and each is passed as both arguments.
									if (TreeNodeProject_Pages.Function == "ASP")
									{
										AspIspFindChildPages(TreeNodeProject_Pages, TreeNodeProject_Pages);//children auslesen
									}
								}

								projectPages.AddRange(ProjectAspIspPages);

                                Window app = new Pop_TabelImport(openFile.FileName, ProjectAspIspPages);
                                // Pop up bis eine Auswahl getroffen wurde
                                app.ShowDialog();
                                Activate();
                            }
                        }
                        
                        
					}
					
					
				}
				
			}
			catch (Exception ex)
			{			
				// The cursor is cleared before the error box so it does not show a wait cursor,
				// and the box shows the full exception text.
				Mouse.OverrideCursor = null;
				XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);							
			}
			// This runs after success, cancel or a handled error.
			Mouse.OverrideCursor = null;
			this.Activate();
		}

        #endregion
    }
}
