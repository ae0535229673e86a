/*
 * Handles the project tree's context-menu commands that add, edit, delete, open and print-flag
 * nodes. Most handlers read Docking_Projektbaum_Treeview.SelectedItem as a TreeNodeProject and
 * check its Function string. They then either seed a new Classes.Project record or take one from
 * GetProject, pass it by ref to a modal dialog, and afterwards turn the result into a child node
 * or copy every field back onto the selected node. New pages get their content by copying the XML
 * file named in the record's Format to XFilesProject\<ID>.xml under G_ProjectCache.G.Path before
 * the node is attached. Most changes end with Docking_Projektbaum_SaveTree, called with a tag
 * string naming the action.
 */
using Newtonsoft.Json;
using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.Pops;
using BELDANOR.StyleMessageBox;
using Spire.Doc;
using Spire.Pdf.Fonts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Printing;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Management;
using Microsoft.Win32;

using Forms = System.Windows.Forms;
using Spire.Xls;
using Spire.Pdf;
using SharpVectors.Converters;
using ControlzEx;

namespace BELDANOR
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow, IDropTarget, INotifyPropertyChanged
    {

        #region Projektbaum ASP

        #region ASP Übersicht

        /// <summary>
        /// Adds a cover sheet under a node whose Function is "ASP". It seeds a fresh record and
        /// lets Pop_Cover fill it through the ref parameter. It then copies the file whose path the
        /// record holds in Format into the project cache as &lt;ID&gt;.xml, attaches the new node
        /// only if that copy succeeded, and saves the tree. An exception outside the inner copy
        /// block ends in an error box instead of leaving the handler.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Add_Cover_Click(object sender, RoutedEventArgs e)
        {
            // The outer try covers the selection, the dialog and the save, so a failure in any of
            // them is shown to the user rather than propagated out of the click event.
            try
            {
                // The as cast yields null when nothing is selected or the selected item is some
                // other type, and the null check below then turns the whole click into a no-op
                // apart from marking it handled.
                TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

                if (I_TreeNodeProject != null)
                {
                    // Only an "ASP" node gets a cover child. For any other Function no record is
                    // built and nothing is saved, but the selected node is still expanded further
                    // down.
                    if (I_TreeNodeProject.Function == "ASP")
                    {

                        // The new record starts with a fresh GUID as ID, the empty GUID as ID_P,
                        // Level "0", the localized cover-sheet caption as Name and "Cover" as both
                        // Type and Function. It also gets the current time and the licensed user
                        // as creator. Every other text field is set to an empty string, so no
                        // field is null when the dialog reads the record or the tree is saved.
                        Classes.Project R_Project = new Classes.Project
                        {
                            ID = Guid.NewGuid().ToString(),          //ID
                            ID_P = Guid.Empty.ToString(),
                            isExpanded = false,
                            Level = "0",                                     //Level im Projektbaum
                            Name = if_languageConverter.ConvertInCode("LANG.IC.CoverSheet"),       //Name des Objektes
                            Description = "",                                       //Beschreibung 
                            Type = "Cover",                                       //Typ, welches Objekt
                            Format = "",
                            Function = "Cover",                                   //Funktion, welches Objekt
                            Mark = "",                                              //Kennzeichnung
                            CreatorDate = DateTime.Now.ToString(),                  //Datum daa Objekt angelegt wurde
                            Creator = G_Settings.G.Lic_User,                        //Benutzer, der das Objekt angelegt hat
                            EditorDate = "",
                            Editor = "",
                            Image1 = "",
                            Image2 = "",
                            NoPrint = false,
                            StartpointWire = "",
                            KEY1= "",
                            KEY2= "",
                            KEY3= "",
                            KEY4= "",
                            KEY5= "",
                            R1 = "",
                            R2 = "",
                            R3 = "",
                            R4 = "",
                            R5 = "",
                            R6 = "",
                            R7 = "",
                            R8 = "",
                            R9 = "",
                            R10 = "",
                            R11 = "",
                            R12 = "",
                            R13 = "",
                            R14 = "",
                            R15 = "",
                            R16 = "",
                            R17 = "",
                            R18 = "",
                            R19 = "",
                            R20 = "",
                            R21 = "",
                            R22 = "",
                            R23 = "",
                            R24 = "",
                            R25 = "",
                            R26 = "",
                            R27 = "",
                            R28 = "",
                            R29 = "",
                            R30 = "",
                            RC1 = "",
                            RC2 = "",
                            RC3 = "",
                            RC4 = "",
                            RC5 = "",
                            RC6 = "",
                            RC7 = "",
                            RC8 = "",
                            RC9 = "",
                            RC10 = "",
                            RC11 = "",
                            RC12 = "",
                            RC13 = "",
                            RC14 = "",
                            RC15 = "",
                            RC16 = "",
                            RC17 = "",
                            RC18 = "",
                            RC19 = "",
                            RC20 = "",
                            RC21 = "",
                            RC22 = "",
                            RC23 = "",
                            RC24 = "",
                            RC25 = "",
                            RC26 = "",
                            RC27 = "",
                            RC28 = "",
                            RC29 = "",
                            RC30 = ""
                        };

                        // Pop_Cover receives the record by ref, and the code then treats Format as
                        // the path of the file to copy. The dialog result is not inspected, so a
                        // dialog closed without a file is handled only by the copy step failing.
                        new Pop_Cover( ref R_Project).ShowDialog();

                        //Destaltung
                        #region Cover

                        try
                        {
                            // The source is R_Project.Format and the target is <project cache
                            // path>\XFilesProject\<ID>.xml. File.Copy is called without overwrite,
                            // so an existing target file makes it throw. If Format is still ""
                            // after the dialog, File.Copy throws ArgumentException, the empty
                            // catch swallows it and the two lines below are skipped, so no node is
                            // attached and no error is shown.
                            File.Copy(R_Project.Format, G_ProjectCache.G.Path + @"\XFilesProject\" + R_Project.ID + ".xml");
                            // The child is built from the record with the selected node as parent.
                            // It is added only after the copy has succeeded, so a cover added by
                            // this handler always has its XML file in the cache.
                            I_TreeNodeProject.Children.Add(new TreeNodeProject(R_Project, I_TreeNodeProject));
                            // Format is cleared on the record after the node has been built from
                            // it, so the record itself no longer carries the source file path.
                            R_Project.Format = "";
                        }
                        catch (Exception)
                        {

                        }

                        #endregion

                        //Speichern
                        Docking_Projektbaum_SaveTree("Context_ASP_Add_Cover_Click");
                    }

                    // Runs for every non-null selection, including one whose Function is not
                    // "ASP", so the selected node is expanded even when nothing was added.
                    I_TreeNodeProject.IsExpanded = true;
                }
            }
            catch (Exception er)
            {
                // Resets any cursor override left in place, so the error box is not shown under a
                // busy cursor.
                Mouse.OverrideCursor = null;
                // The title comes from the language key, and the body is the full exception text
                // including its stack trace.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), er.ToString(), XMessageBoxType.Error);
            }
            // Marks the routed event handled so it does not bubble further. This line is reached
            // after both the normal path and the error path.
            e.Handled = true;
        }

        /// <summary>
        /// Adds a numbered schema page under an "ASP" node. The flow matches the cover handler:
        /// seed a record, edit it in Pop_Page via ref, copy the chosen XML into the cache, attach
        /// the node and save. What differs is the dialog, the Type and Function "Schema", the extra
        /// empty Version and the generated name.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Add_Page_Click(object sender, RoutedEventArgs e)
        {
            // Same error handling as the cover handler: any exception outside the inner copy block
            // is reported in a message box instead of escaping the click.
            try
            {
                // A null result, from no selection or a non-project item, skips everything except
                // marking the event handled.
                TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

                if (I_TreeNodeProject != null)
                {
                    // Pages are added here only to "ASP" nodes. Other Functions have their own add
                    // handlers further down, each with its own Function check.
                    if (I_TreeNodeProject.Function == "ASP")
                    {

                        // Name is built by RoundUP from the current child count plus one and the
                        // string "2", then turned into text with ToString(). With three existing
                        // children the count passed is 4. Children.Count() counts every child,
                        // covers and room controls included, not just schema pages. Type and
                        // Function are "Schema", and all other text fields start empty.
                        Classes.Project R_Project = new Classes.Project
                        {
                            ID = Guid.NewGuid().ToString(),          //ID
                            ID_P = Guid.Empty.ToString(),
                            isExpanded = false,
                            Level = "0",                                     //Level im Projektbaum
                            Name = RoundUP(I_TreeNodeProject.Children.Count() + 1,"2").ToString(),       //Name des Objektes
                            Description = "",                                       //Beschreibung 
                            Type = "Schema",                                       //Typ, welches Objekt
                            Format = "",
                            Function = "Schema",                          //Funktion, welches Objekt
                            Mark = "",                                              //Kennzeichnung
                            Version = "",
                            CreatorDate = DateTime.Now.ToString(),                  //Datum daa Objekt angelegt wurde
                            Creator = G_Settings.G.Lic_User,                        //Benutzer, der das Objekt angelegt hat
                            EditorDate = "",
                            Editor = "",
                            Image1 = "",
                            Image2 = "",
                            NoPrint = false,
                            StartpointWire = "",
                            KEY1= "",
                            KEY2= "",
                            KEY3= "",
                            KEY4= "",
                            KEY5= "",
                            R1 = "",
                            R2 = "",
                            R3 = "",
                            R4 = "",
                            R5 = "",
                            R6 = "",
                            R7 = "",
                            R8 = "",
                            R9 = "",
                            R10 = "",
                            R11 = "",
                            R12 = "",
                            R13 = "",
                            R14 = "",
                            R15 = "",
                            R16 = "",
                            R17 = "",
                            R18 = "",
                            R19 = "",
                            R20 = "",
                            R21 = "",
                            R22 = "",
                            R23 = "",
                            R24 = "",
                            R25 = "",
                            R26 = "",
                            R27 = "",
                            R28 = "",
                            R29 = "",
                            R30 = "",
                            RC1 = "",
                            RC2 = "",
                            RC3 = "",
                            RC4 = "",
                            RC5 = "",
                            RC6 = "",
                            RC7 = "",
                            RC8 = "",
                            RC9 = "",
                            RC10 = "",
                            RC11 = "",
                            RC12 = "",
                            RC13 = "",
                            RC14 = "",
                            RC15 = "",
                            RC16 = "",
                            RC17 = "",
                            RC18 = "",
                            RC19 = "",
                            RC20 = "",
                            RC21 = "",
                            RC22 = "",
                            RC23 = "",
                            RC24 = "",
                            RC25 = "",
                            RC26 = "",
                            RC27 = "",
                            RC28 = "",
                            RC29 = "",
                            RC30 = ""
                        };

                        // Pop_Page edits the record through ref. As with the cover, there is no
                        // result check. An empty Format makes the copy below throw and be
                        // swallowed, which leaves the tree unchanged, but the tree is still saved
                        // afterwards.
                        new Pop_Page(ref R_Project).ShowDialog();

                        //Destaltung
                        #region Cover

                        try
                        {
                            // Same cache layout as for the cover: the source path comes from
                            // Format and the target is XFilesProject\<ID>.xml under
                            // G_ProjectCache.G.Path. The node is added only if this line succeeds.
                            File.Copy(R_Project.Format, G_ProjectCache.G.Path + @"\XFilesProject\" + R_Project.ID + ".xml");
                            // The node is created with the selected "ASP" node as its parent and
                            // appended at the end of Children, after any existing pages.
                            I_TreeNodeProject.Children.Add(new TreeNodeProject(R_Project, I_TreeNodeProject));
                            // Clears the source path on the record once the node exists, as in the
                            // cover handler.
                            R_Project.Format = "";
                        }
                        catch (Exception)
                        {

                        }

                        #endregion

                        //Speichern
                        Docking_Projektbaum_SaveTree("Context_ASP_Add_Page_Click");
                    }

                    // Expands the selected node whether or not a page was actually added, as long
                    // as something was selected.
                    I_TreeNodeProject.IsExpanded = true;
                }
            }
            catch (Exception er)
            {
                // Clears any overriding cursor before the error box appears.
                Mouse.OverrideCursor = null;
                // Shows the localized error title with the complete exception text.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), er.ToString(), XMessageBoxType.Error);
            }
            // Reached on both the success and the error path, so the click never bubbles to parent
            // elements.
            e.Handled = true;
        }

        /// <summary>
        /// Adds a room-control node under an "ASP" node. Unlike the page handlers, there is no XML
        /// file to copy and no try/catch. The node is attached whatever the dialog did, and an
        /// exception from the dialog or from saving leaves this handler.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Add_RoomControl_Click(object sender, RoutedEventArgs e)
        {
            // No selection or a non-project item makes the handler fall straight through to
            // marking the event handled.
            TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

            if (I_TreeNodeProject != null)
            {
                // Room controls are added only below "ASP" nodes. Expansion and saving happen
                // inside this branch, unlike the page handlers, where they sit outside the
                // Function check.
                if (I_TreeNodeProject.Function == "ASP")
                {

                    // The defaults here are Name "EZR", KEY1 "EZR", StartpointWire "Controller",
                    // and Type and Function "RoomControl". All other text fields are empty. These
                    // are the values Pop_RoomControl_Edit first sees in the record.
                    Classes.Project R_Project = new Classes.Project
                    {
                        ID = Guid.NewGuid().ToString(),          //ID
                        ID_P = Guid.Empty.ToString(),
                        isExpanded = false,
                        Level = "0",                                     //Level im Projektbaum
                        Name = "EZR",       //Name des Objektes
                        Description = "",                                       //Beschreibung 
                        Type = "RoomControl",                                       //Typ, welches Objekt
                        Format = "",
                        Function = "RoomControl",                          //Funktion, welches Objekt
                        Mark = "",                                              //Kennzeichnung
                        Version = "",
                        CreatorDate = DateTime.Now.ToString(),                  //Datum daa Objekt angelegt wurde
                        Creator = G_Settings.G.Lic_User,                        //Benutzer, der das Objekt angelegt hat
                        EditorDate = "",
                        Editor = "",
                        Image1 = "",
                        Image2 = "",
                        NoPrint = false,
                        StartpointWire = "Controller",
                        KEY1= "EZR",
                        KEY2= "",
                        KEY3= "",
                        KEY4= "",
                        KEY5= "",
                        R1 = "",
                        R2 = "",
                        R3 = "",
                        R4 = "",
                        R5 = "",
                        R6 = "",
                        R7 = "",
                        R8 = "",
                        R9 = "",
                        R10 = "",
                        R11 = "",
                        R12 = "",
                        R13 = "",
                        R14 = "",
                        R15 = "",
                        R16 = "",
                        R17 = "",
                        R18 = "",
                        R19 = "",
                        R20 = "",
                        R21 = "",
                        R22 = "",
                        R23 = "",
                        R24 = "",
                        R25 = "",
                        R26 = "",
                        R27 = "",
                        R28 = "",
                        R29 = "",
                        R30 = "",
                        RC1 = "",
                        RC2 = "",
                        RC3 = "",
                        RC4 = "",
                        RC5 = "",
                        RC6 = "",
                        RC7 = "",
                        RC8 = "",
                        RC9 = "",
                        RC10 = "",
                        RC11 = "",
                        RC12 = "",
                        RC13 = "",
                        RC14 = "",
                        RC15 = "",
                        RC16 = "",
                        RC17 = "",
                        RC18 = "",
                        RC19 = "",
                        RC20 = "",
                        RC21 = "",
                        RC22 = "",
                        RC23 = "",
                        RC24 = "",
                        RC25 = "",
                        RC26 = "",
                        RC27 = "",
                        RC28 = "",
                        RC29 = "",
                        RC30 = ""
                    };

                    // The dialog works on the record through ref. Its result is not checked, so
                    // closing it without changes still adds a node with the default values seeded
                    // above.
                    new Pop_RoomControl_Edit(ref R_Project).ShowDialog();

                    // The node is appended to the selected node's children straight after the
                    // dialog, with no file step and no check on the record's contents.
                    I_TreeNodeProject.Children.Add(new TreeNodeProject(R_Project, I_TreeNodeProject));
                    // The parent is expanded so the new room-control node is visible right away.
                    I_TreeNodeProject.IsExpanded = true;

                    //Speichern
                    Docking_Projektbaum_SaveTree("Context_ASP_Add_RoomControl_Click");
                }

            }
            // Runs even when nothing was selected or the node was not "ASP".
            e.Handled = true;

        }

        #endregion

        #region SYSTEM

        /// <summary>
        /// Adds a numbered schema page under a node whose Function is "System". It returns early
        /// when the dialog leaves Format empty. Otherwise it copies the XML into the cache and
        /// attaches the node. Saving and expanding sit outside the Function check, so they also run
        /// for a selected node of any other Function.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_System_Add_Page_Click(object sender, RoutedEventArgs e)
        {
            // The try reports unexpected failures from the dialog or the save in a message box.
            // The file copy has its own catch that ignores failures.
            try
            {

                // A null selection skips the whole body, including the save below.
                TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

                if (I_TreeNodeProject != null)
                {
                    // Only "System" nodes get a new page. Any other selected node falls through to
                    // the save and expansion steps without a new child.
                    if (I_TreeNodeProject.Function == "System")
                    {

                        // Same seed as the "ASP" page: Type and Function "Schema", with Name from
                        // RoundUP of the child count plus one and "2". Here the List Count
                        // property is used instead of Count(), but the value is the same. An empty
                        // "System" node passes 1.
                        Classes.Project R_Project = new Classes.Project
                        {
                            ID = Guid.NewGuid().ToString(),          //ID
                            ID_P = Guid.Empty.ToString(),
                            isExpanded = false,
                            Level = "0",                                     //Level im Projektbaum
                            Name = RoundUP(I_TreeNodeProject.Children.Count +1,"2").ToString(),       //Name des Objektes
                            Description = "",                                       //Beschreibung 
                            Type = "Schema",                                       //Typ, welches Objekt
                            Format = "",
                            Function = "Schema",                          //Funktion, welches Objekt
                            Mark = "",                                              //Kennzeichnung
                            Version = "",
                            CreatorDate = DateTime.Now.ToString(),                  //Datum daa Objekt angelegt wurde
                            Creator = G_Settings.G.Lic_User,                        //Benutzer, der das Objekt angelegt hat
                            EditorDate = "",
                            Editor = "",
                            Image1 = "",
                            Image2 = "",
                            NoPrint = false,
                            StartpointWire = "",
                            KEY1= "",
                            KEY2= "",
                            KEY3= "",
                            KEY4= "",
                            KEY5= "",
                            R1 = "",
                            R2 = "",
                            R3 = "",
                            R4 = "",
                            R5 = "",
                            R6 = "",
                            R7 = "",
                            R8 = "",
                            R9 = "",
                            R10 = "",
                            R11 = "",
                            R12 = "",
                            R13 = "",
                            R14 = "",
                            R15 = "",
                            R16 = "",
                            R17 = "",
                            R18 = "",
                            R19 = "",
                            R20 = "",
                            R21 = "",
                            R22 = "",
                            R23 = "",
                            R24 = "",
                            R25 = "",
                            R26 = "",
                            R27 = "",
                            R28 = "",
                            R29 = "",
                            R30 = "",
                            RC1 = "",
                            RC2 = "",
                            RC3 = "",
                            RC4 = "",
                            RC5 = "",
                            RC6 = "",
                            RC7 = "",
                            RC8 = "",
                            RC9 = "",
                            RC10 = "",
                            RC11 = "",
                            RC12 = "",
                            RC13 = "",
                            RC14 = "",
                            RC15 = "",
                            RC16 = "",
                            RC17 = "",
                            RC18 = "",
                            RC19 = "",
                            RC20 = "",
                            RC21 = "",
                            RC22 = "",
                            RC23 = "",
                            RC24 = "",
                            RC25 = "",
                            RC26 = "",
                            RC27 = "",
                            RC28 = "",
                            RC29 = "",
                            RC30 = ""
                        };

                        // Pop_Page fills the record through ref. Its Format field is the only
                        // thing checked afterwards.
                        new Pop_Page(ref R_Project).ShowDialog();

                        // An empty Format is taken to mean no template was chosen. The return
                        // leaves before the copy, the save and the expansion, and before e.Handled
                        // is set, so the click event is not marked handled on this path.
                        if(R_Project.Format == "")
                        {
                            // Returning here also means no save happens, so the tree file is left
                            // exactly as it was before the click.
                            return;
                        }
                        //Destaltung
                        #region Cover

                        try
                        {
                            // Copies the chosen file to XFilesProject\<ID>.xml in the project
                            // cache. A failure, such as a missing source file, is swallowed below
                            // and the node is not added.
                            File.Copy(R_Project.Format, G_ProjectCache.G.Path + @"\XFilesProject\" + R_Project.ID + ".xml");
                            // The new page is appended under the "System" node only after the copy
                            // succeeded.
                            I_TreeNodeProject.Children.Add(new TreeNodeProject(R_Project, I_TreeNodeProject));
                            // Removes the source path from the record now that the file has been
                            // copied and the node built.
                            R_Project.Format = "";
                        }
                        catch (Exception)
                        {

                        }

                        #endregion
                    }
                    //Speichern
                    Docking_Projektbaum_SaveTree("Context_System_Add_Page_Click");
                    // Expands the selected node, whatever its Function, once the save has been
                    // requested.
                    I_TreeNodeProject.IsExpanded = true;
                }
            }
            catch (Exception er)
            {
                // Resets the cursor override before reporting the failure.
                Mouse.OverrideCursor = null;
                // Shows the localized error title and the full exception text, then continues to
                // mark the event handled.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), er.ToString(), XMessageBoxType.Error);
            }
            // Not reached when the empty-Format return above was taken.
            e.Handled = true;
        }

        /// <summary>
        /// Delegates to the edit function, which takes no event arguments, and then marks the click
        /// handled.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_System_Edit_Click(object sender, RoutedEventArgs e)
        {
            Docking_Projektbaum_Treeview_Context_System_Edit_Function();
            e.Handled = true;
        }
        /// <summary>
        /// Deletes only when the selection is a TreeNodeProject. DeleteTreeProjectNode is called
        /// without arguments, so this type check is the only guard in the handler. No Function
        /// check is made here.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_System_Delete_Click(object sender, RoutedEventArgs e)
        {
            if(Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject)
            {
                DeleteTreeProjectNode();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Edit flow for a "System" node. It takes the record from GetProject and stamps editor
        /// date and user before the dialog, so the record carries them into Pop_System_Edit and
        /// back. The dialog changes the record via ref, then every field is copied back onto the
        /// node one by one and the tree is saved.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_System_Edit_Function()
        {
	        // Works on the current tree selection rather than a passed node, so whatever is
	        // selected when the menu item is clicked is what gets edited.
	        TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

	        if (I_TreeNodeProject != null)
	        {
		        // Non-"System" nodes are ignored silently, with no message and no save.
		        if (I_TreeNodeProject.Function == "System")
		        {
			        // GetProject supplies the record the dialog edits. The node's own properties
			        // are then set explicitly by the assignments that follow.
			        Classes.Project R_Project = I_TreeNodeProject.GetProject();

			        // The editor stamp is applied before the dialog opens, whether or not anything
			        // is changed in it. EditorDate uses DateTime.Now.ToString(), which formats
			        // with the current culture.
			        R_Project.EditorDate = DateTime.Now.ToString();
			        R_Project.Editor = G_Settings.G.Lic_User;

			        // There is no result check, so the copy-back below runs after every close of
			        // the dialog.
			        new Pop_System_Edit(ref R_Project).ShowDialog();

			        // new Guid throws FormatException if ID is not in a GUID format, and int.Parse
			        // on Level throws for non-integer text. This method has no try/catch, so such
			        // an exception leaves it through the click handler. Level is an int on the
			        // node but a string on the record.
			        I_TreeNodeProject.ID = new Guid(R_Project.ID);
			        I_TreeNodeProject.Level = int.Parse(R_Project.Level);
			        I_TreeNodeProject.Name = R_Project.Name;
			        I_TreeNodeProject.Description = R_Project.Description;
			        I_TreeNodeProject.Type = R_Project.Type;
			        // Format is copied back as well, so whatever value the dialog left there
			        // becomes the node's Format.
			        I_TreeNodeProject.Format = R_Project.Format;
			        I_TreeNodeProject.Function = R_Project.Function;
			        I_TreeNodeProject.Mark = R_Project.Mark;
			        I_TreeNodeProject.Version = R_Project.Version;
			        I_TreeNodeProject.CreatorDate = R_Project.CreatorDate;
			        I_TreeNodeProject.Creator = R_Project.Creator;
			        I_TreeNodeProject.EditorDate = R_Project.EditorDate;
			        I_TreeNodeProject.Editor = R_Project.Editor;
			        I_TreeNodeProject.Image1 = R_Project.Image1;
			        I_TreeNodeProject.Image2 = R_Project.Image2;
			        // NoPrint is carried back here. StartpointWire, ID_P and isExpanded are not
			        // among the fields this method copies.
			        I_TreeNodeProject.NoPrint = R_Project.NoPrint;

			        // The record's KEY1 to KEY5 map to the node's Key1 to Key5, and the names
			        // differ only in case.
			        I_TreeNodeProject.Key1 = R_Project.KEY1;
			        I_TreeNodeProject.Key2 = R_Project.KEY2;
			        I_TreeNodeProject.Key3 = R_Project.KEY3;
			        I_TreeNodeProject.Key4 = R_Project.KEY4;
			        I_TreeNodeProject.Key5 = R_Project.KEY5;

			        // R1 to R30 and then RC1 to RC30 are copied one by one in matching order. A
			        // field added to both types needs its own line here and in the two other edit
			        // functions in this file.
			        I_TreeNodeProject.R1 = R_Project.R1;
			        I_TreeNodeProject.R2 = R_Project.R2;
			        I_TreeNodeProject.R3 = R_Project.R3;
			        I_TreeNodeProject.R4 = R_Project.R4;
			        I_TreeNodeProject.R5 = R_Project.R5;
			        I_TreeNodeProject.R6 = R_Project.R6;
			        I_TreeNodeProject.R7 = R_Project.R7;
			        I_TreeNodeProject.R8 = R_Project.R8;
			        I_TreeNodeProject.R9 = R_Project.R9;
			        I_TreeNodeProject.R10 = R_Project.R10;
			        I_TreeNodeProject.R11 = R_Project.R11;
			        I_TreeNodeProject.R12 = R_Project.R12;
			        I_TreeNodeProject.R13 = R_Project.R13;
			        I_TreeNodeProject.R14 = R_Project.R14;
			        I_TreeNodeProject.R15 = R_Project.R15;
			        I_TreeNodeProject.R16 = R_Project.R16;
			        I_TreeNodeProject.R17 = R_Project.R17;
			        I_TreeNodeProject.R18 = R_Project.R18;
			        I_TreeNodeProject.R19 = R_Project.R19;
			        I_TreeNodeProject.R20 = R_Project.R20;
			        I_TreeNodeProject.R21 = R_Project.R21;
			        I_TreeNodeProject.R22 = R_Project.R22;
			        I_TreeNodeProject.R23 = R_Project.R23;
			        I_TreeNodeProject.R24 = R_Project.R24;
			        I_TreeNodeProject.R25 = R_Project.R25;
			        I_TreeNodeProject.R26 = R_Project.R26;
			        I_TreeNodeProject.R27 = R_Project.R27;
			        I_TreeNodeProject.R28 = R_Project.R28;
			        I_TreeNodeProject.R29 = R_Project.R29;
			        I_TreeNodeProject.R30 = R_Project.R30;

			        // Same one-to-one copy for the RC fields, ending with RC30 just before the
			        // save.
			        I_TreeNodeProject.RC1 = R_Project.RC1;
			        I_TreeNodeProject.RC2 = R_Project.RC2;
			        I_TreeNodeProject.RC3 = R_Project.RC3;
			        I_TreeNodeProject.RC4 = R_Project.RC4;
			        I_TreeNodeProject.RC5 = R_Project.RC5;
			        I_TreeNodeProject.RC6 = R_Project.RC6;
			        I_TreeNodeProject.RC7 = R_Project.RC7;
			        I_TreeNodeProject.RC8 = R_Project.RC8;
			        I_TreeNodeProject.RC9 = R_Project.RC9;
			        I_TreeNodeProject.RC10 = R_Project.RC10;
			        I_TreeNodeProject.RC11 = R_Project.RC11;
			        I_TreeNodeProject.RC12 = R_Project.RC12;
			        I_TreeNodeProject.RC13 = R_Project.RC13;
			        I_TreeNodeProject.RC14 = R_Project.RC14;
			        I_TreeNodeProject.RC15 = R_Project.RC15;
			        I_TreeNodeProject.RC16 = R_Project.RC16;
			        I_TreeNodeProject.RC17 = R_Project.RC17;
			        I_TreeNodeProject.RC18 = R_Project.RC18;
			        I_TreeNodeProject.RC19 = R_Project.RC19;
			        I_TreeNodeProject.RC20 = R_Project.RC20;
			        I_TreeNodeProject.RC21 = R_Project.RC21;
			        I_TreeNodeProject.RC22 = R_Project.RC22;
			        I_TreeNodeProject.RC23 = R_Project.RC23;
			        I_TreeNodeProject.RC24 = R_Project.RC24;
			        I_TreeNodeProject.RC25 = R_Project.RC25;
			        I_TreeNodeProject.RC26 = R_Project.RC26;
			        I_TreeNodeProject.RC27 = R_Project.RC27;
			        I_TreeNodeProject.RC28 = R_Project.RC28;
			        I_TreeNodeProject.RC29 = R_Project.RC29;
			        I_TreeNodeProject.RC30 = R_Project.RC30;
			        //Speichern
			        Docking_Projektbaum_SaveTree("Context_System_Edit");
		        }
	        }
        }
        #endregion

        #region Raumkontrolle
        /// <summary>
        /// Adds a room page under a "RoomControl" node, with Type and Function "SchemaRoom". Unlike
        /// the plain page handlers it has no early return on an empty Format. An empty Format only
        /// makes the copy throw and skips the node, while expansion and saving still happen for any
        /// selected node.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_RoomControl_Add_PageRoom_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // As elsewhere, a null selection skips the body, and the event is then just marked
                // handled.
                TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

                if (I_TreeNodeProject != null)
                {
                    // Only "RoomControl" nodes receive room pages. For other Functions the save
                    // below still runs.
                    if (I_TreeNodeProject.Function == "RoomControl")
                    {

                        // Name follows the same RoundUP numbering from the count of all children.
                        // StartpointWire and KEY1 to KEY5 start as "%" instead of empty strings,
                        // and all other text fields are empty.
                        Classes.Project R_Project = new Classes.Project
                        {
                            ID = Guid.NewGuid().ToString(),          //ID
                            ID_P = Guid.Empty.ToString(),
                            isExpanded = false,
                            Level = "0",                                     //Level im Projektbaum
                            Name = RoundUP(I_TreeNodeProject.Children.Count() + 1,"2").ToString(),       //Name des Objektes
                            Description = "",                                       //Beschreibung 
                            Type = "SchemaRoom",                                       //Typ, welches Objekt
                            Format = "",
                            Function = "SchemaRoom",                          //Funktion, welches Objekt
                            Mark = "",                                              //Kennzeichnung
                            Version = "",
                            CreatorDate = DateTime.Now.ToString(),                  //Datum daa Objekt angelegt wurde
                            Creator = G_Settings.G.Lic_User,                        //Benutzer, der das Objekt angelegt hat
                            EditorDate = "",
                            Editor = "",
                            Image1 = "",
                            Image2 = "",
                            NoPrint = false,
                            StartpointWire = "%",
                            KEY1 = "%",
                            KEY2 = "%",
                            KEY3 = "%",
                            KEY4 = "%",
                            KEY5 = "%",
                            R1 = "",
                            R2 = "",
                            R3 = "",
                            R4 = "",
                            R5 = "",
                            R6 = "",
                            R7 = "",
                            R8 = "",
                            R9 = "",
                            R10 = "",
                            R11 = "",
                            R12 = "",
                            R13 = "",
                            R14 = "",
                            R15 = "",
                            R16 = "",
                            R17 = "",
                            R18 = "",
                            R19 = "",
                            R20 = "",
                            R21 = "",
                            R22 = "",
                            R23 = "",
                            R24 = "",
                            R25 = "",
                            R26 = "",
                            R27 = "",
                            R28 = "",
                            R29 = "",
                            R30 = "",
                            RC1 = "",
                            RC2 = "",
                            RC3 = "",
                            RC4 = "",
                            RC5 = "",
                            RC6 = "",
                            RC7 = "",
                            RC8 = "",
                            RC9 = "",
                            RC10 = "",
                            RC11 = "",
                            RC12 = "",
                            RC13 = "",
                            RC14 = "",
                            RC15 = "",
                            RC16 = "",
                            RC17 = "",
                            RC18 = "",
                            RC19 = "",
                            RC20 = "",
                            RC21 = "",
                            RC22 = "",
                            RC23 = "",
                            RC24 = "",
                            RC25 = "",
                            RC26 = "",
                            RC27 = "",
                            RC28 = "",
                            RC29 = "",
                            RC30 = ""
                        };

                        // The dialog result is ignored, and Format is used directly as the copy
                        // source below.
                        new Pop_Page(ref R_Project).ShowDialog();

                        try
                        {
                            // Same cache target as the other page handlers. An empty or missing
                            // source makes this throw, the catch below swallows it, and the node
                            // is not added.
                            File.Copy(R_Project.Format, G_ProjectCache.G.Path + @"\XFilesProject\" + R_Project.ID + ".xml");
                            // Appends the room page under the room-control node only after its XML
                            // file exists in the cache.
                            I_TreeNodeProject.Children.Add(new TreeNodeProject(R_Project, I_TreeNodeProject));
                            // Clears the copied source path from the record.
                            R_Project.Format = "";
                        }
                        catch (Exception)
                        {

                        }
                    }

                    // Expansion and the save that follows run for every non-null selection, even
                    // when no page was added.
                    I_TreeNodeProject.IsExpanded = true;

                    //Speichern
                    Docking_Projektbaum_SaveTree("Context_RoomControl_Add_PageRoom");
                }
            }
            catch (Exception er)
            {
                // Resets the cursor override before reporting the failure.
                Mouse.OverrideCursor = null;
                // Reports the failure with the localized title and full exception text, then falls
                // through to marking the event handled.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), er.ToString(), XMessageBoxType.Error);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Adds an ordinary "Schema" page under a "RoomControl" node. It follows the "System" page
        /// handler step for step, including the early return on an empty Format that skips saving,
        /// expansion and e.Handled.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_RoomControl_Add_Page_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A null or non-project selection skips straight to marking the event handled.
                TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

                if (I_TreeNodeProject != null)
                {
                    // Only "RoomControl" nodes are accepted. Other Functions fall through to the
                    // save and expansion steps.
                    if (I_TreeNodeProject.Function == "RoomControl")
                    {

                        // Same seed as the other schema pages: Type and Function "Schema", RoundUP
                        // numbering from the count of all children, and empty text fields. Because
                        // the count includes "SchemaRoom" pages, both kinds of page share one
                        // numbering sequence under the room control.
                        Classes.Project R_Project = new Classes.Project
                        {
                            ID = Guid.NewGuid().ToString(),          //ID
                            ID_P = Guid.Empty.ToString(),
                            isExpanded = false,
                            Level = "0",                                     //Level im Projektbaum
                            Name = RoundUP(I_TreeNodeProject.Children.Count() + 1,"2").ToString(),       //Name des Objektes
                            Description = "",                                       //Beschreibung 
                            Type = "Schema",                                       //Typ, welches Objekt
                            Format = "",
                            Function = "Schema",                          //Funktion, welches Objekt
                            Mark = "",                                              //Kennzeichnung
                            Version = "",
                            CreatorDate = DateTime.Now.ToString(),                  //Datum daa Objekt angelegt wurde
                            Creator = G_Settings.G.Lic_User,                        //Benutzer, der das Objekt angelegt hat
                            EditorDate = "",
                            Editor = "",
                            Image1 = "",
                            Image2 = "",
                            NoPrint = false,
                            StartpointWire = "",
                            KEY1= "",
                            KEY2= "",
                            KEY3= "",
                            KEY4= "",
                            KEY5= "",
                            R1 = "",
                            R2 = "",
                            R3 = "",
                            R4 = "",
                            R5 = "",
                            R6 = "",
                            R7 = "",
                            R8 = "",
                            R9 = "",
                            R10 = "",
                            R11 = "",
                            R12 = "",
                            R13 = "",
                            R14 = "",
                            R15 = "",
                            R16 = "",
                            R17 = "",
                            R18 = "",
                            R19 = "",
                            R20 = "",
                            R21 = "",
                            R22 = "",
                            R23 = "",
                            R24 = "",
                            R25 = "",
                            R26 = "",
                            R27 = "",
                            R28 = "",
                            R29 = "",
                            R30 = "",
                            RC1 = "",
                            RC2 = "",
                            RC3 = "",
                            RC4 = "",
                            RC5 = "",
                            RC6 = "",
                            RC7 = "",
                            RC8 = "",
                            RC9 = "",
                            RC10 = "",
                            RC11 = "",
                            RC12 = "",
                            RC13 = "",
                            RC14 = "",
                            RC15 = "",
                            RC16 = "",
                            RC17 = "",
                            RC18 = "",
                            RC19 = "",
                            RC20 =  "",
                            RC21 = "",
                            RC22 = "",
                            RC23 = "",
                            RC24 = "",
                            RC25 = "",
                            RC26 = "",
                            RC27 = "",
                            RC28 = "",
                            RC29 = "",
                            RC30 = ""
                        };

                        // Pop_Page edits the record via ref, and only Format is checked
                        // afterwards.
                        new Pop_Page(ref R_Project).ShowDialog();

                        // An empty Format is treated as a cancelled page. Leaving here skips the
                        // copy, the save, the expansion and setting e.Handled.
                        if(R_Project.Format == "")
                        {
                            // No save is made on this path, so the tree file stays as it was
                            // before the click.
                            return;
                        }
                        //Destaltung
                        #region Cover

                        try
                        {
                            // Copies the chosen template into the cache under the new ID. If this
                            // fails, the node is not added and no message appears.
                            File.Copy(R_Project.Format, G_ProjectCache.G.Path + @"\XFilesProject\" + R_Project.ID + ".xml");
                            // The page is attached only once its file exists in the cache.
                            I_TreeNodeProject.Children.Add(new TreeNodeProject(R_Project, I_TreeNodeProject));
                            // Clears the source path from the record after the node has been
                            // built.
                            R_Project.Format = "";
                        }
                        catch (Exception)
                        {

                        }

                        #endregion
                    }
                    //Speichern
                    Docking_Projektbaum_SaveTree("RoomControl_Add_Page");
                    // Expands the selected node after the save request, whatever its Function.
                    I_TreeNodeProject.IsExpanded = true;
                }
            }
            catch (Exception er)
            {
                // Resets the cursor override before reporting the failure.
                Mouse.OverrideCursor = null;
                // Shows the localized error title and the exception text.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), er.ToString(), XMessageBoxType.Error);
            }
            // Skipped only by the empty-Format return above.
            e.Handled = true;
        }

        /// <summary>
        /// Delete for room-control nodes: the same type check and the same argument-less
        /// DeleteTreeProjectNode call as the System and page delete handlers.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_RoomControl_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject)
            {
                DeleteTreeProjectNode();
            }
            e.Handled = true;
            
        }

        /// <summary>
        /// Forwards to the room-control edit function and marks the click handled.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_RoomControl_Edit_Click(object sender, RoutedEventArgs e)
        {
            Docking_Projektbaum_Treeview_Context_RoomControl_Edit_Function();
            e.Handled = true;
        }

        /// <summary>
        /// Gathers the selected room-control node's "SchemaRoom" children, leaving out other pages,
        /// and hands them to Pop_TabelRoomControlPage. Afterwards it reactivates the main window
        /// and saves. The save runs even with no selection or a node of another Function.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_RoomControl_Tabel_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

            if (I_TreeNodeProject != null)
            {
                if (I_TreeNodeProject.Function == "RoomControl")
                {
                    // The list holds the tree's own node objects, since TreeNodeProject is a
                    // reference type. Any change made to them through the list applies to the
                    // tree's nodes, which the save afterwards persists.
                    List<TreeNodeProject> MyList = new List<TreeNodeProject>();
                    // The filter keeps only children whose Function is exactly "SchemaRoom". Plain
                    // "Schema" pages under the same node are not shown in the table.
                    MyList.AddRange(I_TreeNodeProject.Children.Where(x => x.Function == "SchemaRoom"));

                    // Blocks until the table dialog closes.
                    new Pop_TabelRoomControlPage(MyList).ShowDialog();
                    // Brings the main window back to the foreground once the modal table dialog
                    // has closed.
                    Activate();
                }
            }
            //Speichern
            Docking_Projektbaum_SaveTree("Context_RoomControl_Tabel");
            // Marks the click handled after the save, on every path through this handler.
            e.Handled = true;
        }

        

        /// <summary>
        /// Edit flow for a "RoomControl" node, parallel to the System edit. It uses GetProject,
        /// stamps the editor, shows Pop_RoomControl_Edit via ref, copies the fields back and saves.
        /// It differs by the dialog and by also copying StartpointWire back.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_RoomControl_Edit_Function()
        {
            // Edits whatever is currently selected, so a right-click that did not change the
            // selection edits the previously selected node.
            TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

            if (I_TreeNodeProject != null)
            {
                // Other Functions are ignored without a message.
                if (I_TreeNodeProject.Function == "RoomControl")
                {
                    // The record from GetProject is what the dialog edits, and the node is updated
                    // only by the assignments below.
                    Classes.Project R_Project = I_TreeNodeProject.GetProject();

                    // Editor date and user are stamped before the dialog, with
                    // DateTime.Now.ToString() in the current culture's format.
                    R_Project.EditorDate = DateTime.Now.ToString();
                    R_Project.Editor = G_Settings.G.Lic_User;

                    // There is no dialog result check, so the copy-back runs after every close.
                    new Pop_RoomControl_Edit(ref R_Project).ShowDialog();

                    // new Guid and int.Parse throw on text that is not a GUID or not an integer.
                    // No catch exists in this method, so the exception leaves through the click
                    // handler.
                    I_TreeNodeProject.ID = new Guid(R_Project.ID);
                    I_TreeNodeProject.Level = int.Parse(R_Project.Level);
                    I_TreeNodeProject.Name = R_Project.Name;
                    I_TreeNodeProject.Description = R_Project.Description;
                    I_TreeNodeProject.Type = R_Project.Type;
                    I_TreeNodeProject.Format = R_Project.Format;
                    I_TreeNodeProject.Function = R_Project.Function;
                    I_TreeNodeProject.Mark = R_Project.Mark;
                    I_TreeNodeProject.Version = R_Project.Version;
                    I_TreeNodeProject.CreatorDate = R_Project.CreatorDate;
                    I_TreeNodeProject.Creator = R_Project.Creator;
                    I_TreeNodeProject.EditorDate = R_Project.EditorDate;
                    I_TreeNodeProject.Editor = R_Project.Editor;
                    I_TreeNodeProject.Image1 = R_Project.Image1;
                    I_TreeNodeProject.Image2 = R_Project.Image2;
                    I_TreeNodeProject.NoPrint = R_Project.NoPrint;
                    // StartpointWire is copied back here, unlike in the System and page edit
                    // functions. This keeps changes the room-control dialog makes to it.
                    I_TreeNodeProject.StartpointWire = R_Project.StartpointWire;

                    // The record's upper-case KEY1 to KEY5 map to the node's Key1 to Key5.
                    I_TreeNodeProject.Key1 = R_Project.KEY1;
                    I_TreeNodeProject.Key2 = R_Project.KEY2;
                    I_TreeNodeProject.Key3 = R_Project.KEY3;
                    I_TreeNodeProject.Key4 = R_Project.KEY4;
                    I_TreeNodeProject.Key5 = R_Project.KEY5;

                    // R1 to R30 are copied in order, and a new R field needs a line here too.
                    I_TreeNodeProject.R1 = R_Project.R1;
                    I_TreeNodeProject.R2 = R_Project.R2;
                    I_TreeNodeProject.R3 = R_Project.R3;
                    I_TreeNodeProject.R4 = R_Project.R4;
                    I_TreeNodeProject.R5 = R_Project.R5;
                    I_TreeNodeProject.R6 = R_Project.R6;
                    I_TreeNodeProject.R7 = R_Project.R7;
                    I_TreeNodeProject.R8 = R_Project.R8;
                    I_TreeNodeProject.R9 = R_Project.R9;
                    I_TreeNodeProject.R10 = R_Project.R10;
                    I_TreeNodeProject.R11 = R_Project.R11;
                    I_TreeNodeProject.R12 = R_Project.R12;
                    I_TreeNodeProject.R13 = R_Project.R13;
                    I_TreeNodeProject.R14 = R_Project.R14;
                    I_TreeNodeProject.R15 = R_Project.R15;
                    I_TreeNodeProject.R16 = R_Project.R16;
                    I_TreeNodeProject.R17 = R_Project.R17;
                    I_TreeNodeProject.R18 = R_Project.R18;
                    I_TreeNodeProject.R19 = R_Project.R19;
                    I_TreeNodeProject.R20 = R_Project.R20;
                    I_TreeNodeProject.R21 = R_Project.R21;
                    I_TreeNodeProject.R22 = R_Project.R22;
                    I_TreeNodeProject.R23 = R_Project.R23;
                    I_TreeNodeProject.R24 = R_Project.R24;
                    I_TreeNodeProject.R25 = R_Project.R25;
                    I_TreeNodeProject.R26 = R_Project.R26;
                    I_TreeNodeProject.R27 = R_Project.R27;
                    I_TreeNodeProject.R28 = R_Project.R28;
                    I_TreeNodeProject.R29 = R_Project.R29;
                    I_TreeNodeProject.R30 = R_Project.R30;

                    // RC1 to RC30 are copied in order, matching the System and page edit
                    // functions.
                    I_TreeNodeProject.RC1 = R_Project.RC1;
                    I_TreeNodeProject.RC2 = R_Project.RC2;
                    I_TreeNodeProject.RC3 = R_Project.RC3;
                    I_TreeNodeProject.RC4 = R_Project.RC4;
                    I_TreeNodeProject.RC5 = R_Project.RC5;
                    I_TreeNodeProject.RC6 = R_Project.RC6;
                    I_TreeNodeProject.RC7 = R_Project.RC7;
                    I_TreeNodeProject.RC8 = R_Project.RC8;
                    I_TreeNodeProject.RC9 = R_Project.RC9;
                    I_TreeNodeProject.RC10 = R_Project.RC10;
                    I_TreeNodeProject.RC11 = R_Project.RC11;
                    I_TreeNodeProject.RC12 = R_Project.RC12;
                    I_TreeNodeProject.RC13 = R_Project.RC13;
                    I_TreeNodeProject.RC14 = R_Project.RC14;
                    I_TreeNodeProject.RC15 = R_Project.RC15;
                    I_TreeNodeProject.RC16 = R_Project.RC16;
                    I_TreeNodeProject.RC17 = R_Project.RC17;
                    I_TreeNodeProject.RC18 = R_Project.RC18;
                    I_TreeNodeProject.RC19 = R_Project.RC19;
                    I_TreeNodeProject.RC20 = R_Project.RC20;
                    I_TreeNodeProject.RC21 = R_Project.RC21;
                    I_TreeNodeProject.RC22 = R_Project.RC22;
                    I_TreeNodeProject.RC23 = R_Project.RC23;
                    I_TreeNodeProject.RC24 = R_Project.RC24;
                    I_TreeNodeProject.RC25 = R_Project.RC25;
                    I_TreeNodeProject.RC26 = R_Project.RC26;
                    I_TreeNodeProject.RC27 = R_Project.RC27;
                    I_TreeNodeProject.RC28 = R_Project.RC28;
                    I_TreeNodeProject.RC29 = R_Project.RC29;
                    I_TreeNodeProject.RC30 = R_Project.RC30;
                    //Speichern
                    Docking_Projektbaum_SaveTree("Context_RoomControl_Edit");
                }
            }
        }

        #endregion

        #region Projekt

        /// <summary>
        /// Opens the key dialog and then calls Load_Keys, so the key list is rebuilt after the
        /// dialog closes. The bare catch swallows any exception from either call without a message.
        /// This handler neither checks the selection nor sets e.Handled.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Project_Kennzeichnungsschlüssel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The dialog takes no record and no ref parameter, and nothing is read back from
                // it here.
                new Pop_Key().ShowDialog();
                // Runs only if the dialog returned without throwing. The reload happens whether or
                // not keys were changed.
                Load_Keys();
            }
            catch
            {

            }
        }

        #endregion

        #region Seiten
        /// <summary>
        /// Flags the selected node to be left out of printing. No Function check is made, so any
        /// node type can be flagged. The save runs even when nothing is selected, and e.Handled is
        /// not set.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Page_NoPrint(object sender, RoutedEventArgs e)
        {
            TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

            if (I_TreeNodeProject != null)
            {
                // Only the node's own flag changes. Its children are not touched.
                I_TreeNodeProject.NoPrint = true;
            }
            //Speichern
            Docking_Projektbaum_SaveTree("Context_Page_NoPrint");
        }

        /// <summary>
        /// Clears the no-print flag on the selected node, mirroring the handler above. The save
        /// again runs without a selection and e.Handled is not set.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Page_Print(object sender, RoutedEventArgs e)
        {
            TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

            if(I_TreeNodeProject != null)
            {
                // Only this node's flag is reset, and children keep their own NoPrint values.
                I_TreeNodeProject.NoPrint = false;
            }
            //Speichern
            Docking_Projektbaum_SaveTree("Context_Page_Print");
        }

        /// <summary>
        /// Forwards to the page edit function and marks the click handled.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Page_Edit_Click(object sender, RoutedEventArgs e)
        {
            Docking_Projektbaum_Treeview_Context_Page_Edit_Function();
            e.Handled = true;
        }

        /// <summary>
        /// Page delete uses the same type check and the same DeleteTreeProjectNode call as the
        /// System and room-control delete handlers.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Page_Delete_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject)
            {
                DeleteTreeProjectNode();
            }
            e.Handled = true;
        }

        /// <summary>
        /// Opens a page node in the editor through OpenPageCoverIndex. Only the listed Functions
        /// are opened. Any other, such as "ASP", "System", "RoomControl" or "SchemaRoom", does
        /// nothing, and e.Handled is not set here.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Page_Open_Click(object sender, RoutedEventArgs e)
        {
            TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

            // Returns quietly when nothing, or a non-project item, is selected.
            if (I_TreeNodeProject == null) { return; }
            
            // The accepted set includes "Description", which the edit function below does not
            // accept. Such a page can be opened from this menu but not edited through the page
            // edit dialog.
            if ((I_TreeNodeProject.Function == "Schema") ||
            (I_TreeNodeProject.Function == "Description") ||
            (I_TreeNodeProject.Function == "Evaluation") ||
            (I_TreeNodeProject.Function == "Cover") ||
            (I_TreeNodeProject.Function == "Index") ||
            (I_TreeNodeProject.Function == "SchemaF05") ||
            (I_TreeNodeProject.Function == "SchemaF21"))
            {
                // The node itself is passed, so OpenPageCoverIndex receives the tree object rather
                // than a record from GetProject.
                OpenPageCoverIndex(I_TreeNodeProject);
            }

        }

        /// <summary>
        /// Edit flow for page nodes. It uses GetProject, stamps the editor, edits in Pop_Page_Edit
        /// via ref, copies every field back and saves. StartpointWire is not copied back here, and
        /// nodes whose Function is "Description" or "SchemaRoom" are not accepted.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Page_Edit_Function()
        {
            TreeNodeProject I_TreeNodeProject = Docking_Projektbaum_Treeview.SelectedItem as TreeNodeProject;

            if (I_TreeNodeProject != null)
            {
                // The accepted set lists six Functions: "Schema", "Cover", "Evaluation", "Index",
                // "SchemaF05" and "SchemaF21". Anything else is ignored silently.
                if (   I_TreeNodeProject.Function == "Schema"
                    || I_TreeNodeProject.Function == "Cover"
                    || I_TreeNodeProject.Function == "Evaluation"
                    || I_TreeNodeProject.Function == "Index"
                    || I_TreeNodeProject.Function == "SchemaF05"
                    || I_TreeNodeProject.Function == "SchemaF21")
                {
                    // The record from GetProject is what the dialog changes, and the node only
                    // picks up changes through the assignments below.
                    Classes.Project R_Project = I_TreeNodeProject.GetProject();

                    // The editor stamp is set before the dialog, regardless of whether anything is
                    // edited.
                    R_Project.EditorDate = DateTime.Now.ToString();
                    R_Project.Editor = G_Settings.G.Lic_User;

                    // The dialog's result is not checked, so closing it always leads to the full
                    // copy-back and a save.
                    new Pop_Page_Edit(ref R_Project).ShowDialog();

                    // The GUID and integer conversions throw on malformed text from the dialog.
                    // With no catch in this method, the exception leaves through the click handler
                    // before anything is saved.
                    I_TreeNodeProject.ID = new Guid(R_Project.ID);
                    I_TreeNodeProject.Level = int.Parse(R_Project.Level);
                    I_TreeNodeProject.Name = R_Project.Name;
                    I_TreeNodeProject.Description = R_Project.Description;
                    I_TreeNodeProject.Type = R_Project.Type;
                    I_TreeNodeProject.Format = R_Project.Format;
                    I_TreeNodeProject.Function = R_Project.Function;
                    I_TreeNodeProject.Mark = R_Project.Mark;
                    I_TreeNodeProject.Version = R_Project.Version;
                    I_TreeNodeProject.CreatorDate = R_Project.CreatorDate;
                    I_TreeNodeProject.Creator = R_Project.Creator;
                    I_TreeNodeProject.EditorDate = R_Project.EditorDate;
                    I_TreeNodeProject.Editor = R_Project.Editor;
                    I_TreeNodeProject.Image1 = R_Project.Image1;
                    I_TreeNodeProject.Image2 = R_Project.Image2;
                    I_TreeNodeProject.NoPrint = R_Project.NoPrint;

                    // KEY1 to KEY5 on the record map to Key1 to Key5 on the node.
                    I_TreeNodeProject.Key1 = R_Project.KEY1;
                    I_TreeNodeProject.Key2 = R_Project.KEY2;
                    I_TreeNodeProject.Key3 = R_Project.KEY3;
                    I_TreeNodeProject.Key4 = R_Project.KEY4;
                    I_TreeNodeProject.Key5 = R_Project.KEY5;

                    // R1 to R30 and RC1 to RC30 are copied one by one, as in the other two edit
                    // functions.
                    I_TreeNodeProject.R1 = R_Project.R1;
                    I_TreeNodeProject.R2 = R_Project.R2;
                    I_TreeNodeProject.R3 = R_Project.R3;
                    I_TreeNodeProject.R4 = R_Project.R4;
                    I_TreeNodeProject.R5 = R_Project.R5;
                    I_TreeNodeProject.R6 = R_Project.R6;
                    I_TreeNodeProject.R7 = R_Project.R7;
                    I_TreeNodeProject.R8 = R_Project.R8;
                    I_TreeNodeProject.R9 = R_Project.R9;
                    I_TreeNodeProject.R10 = R_Project.R10;
                    I_TreeNodeProject.R11 = R_Project.R11;
                    I_TreeNodeProject.R12 = R_Project.R12;
                    I_TreeNodeProject.R13 = R_Project.R13;
                    I_TreeNodeProject.R14 = R_Project.R14;
                    I_TreeNodeProject.R15 = R_Project.R15;
                    I_TreeNodeProject.R16 = R_Project.R16;
                    I_TreeNodeProject.R17 = R_Project.R17;
                    I_TreeNodeProject.R18 = R_Project.R18;
                    I_TreeNodeProject.R19 = R_Project.R19;
                    I_TreeNodeProject.R20 = R_Project.R20;
                    I_TreeNodeProject.R21 = R_Project.R21;
                    I_TreeNodeProject.R22 = R_Project.R22;
                    I_TreeNodeProject.R23 = R_Project.R23;
                    I_TreeNodeProject.R24 = R_Project.R24;
                    I_TreeNodeProject.R25 = R_Project.R25;
                    I_TreeNodeProject.R26 = R_Project.R26;
                    I_TreeNodeProject.R27 = R_Project.R27;
                    I_TreeNodeProject.R28 = R_Project.R28;
                    I_TreeNodeProject.R29 = R_Project.R29;
                    I_TreeNodeProject.R30 = R_Project.R30;

                    I_TreeNodeProject.RC1 = R_Project.RC1;
                    I_TreeNodeProject.RC2 = R_Project.RC2;
                    I_TreeNodeProject.RC3 = R_Project.RC3;
                    I_TreeNodeProject.RC4 = R_Project.RC4;
                    I_TreeNodeProject.RC5 = R_Project.RC5;
                    I_TreeNodeProject.RC6 = R_Project.RC6;
                    I_TreeNodeProject.RC7 = R_Project.RC7;
                    I_TreeNodeProject.RC8 = R_Project.RC8;
                    I_TreeNodeProject.RC9 = R_Project.RC9;
                    I_TreeNodeProject.RC10 = R_Project.RC10;
                    I_TreeNodeProject.RC11 = R_Project.RC11;
                    I_TreeNodeProject.RC12 = R_Project.RC12;
                    I_TreeNodeProject.RC13 = R_Project.RC13;
                    I_TreeNodeProject.RC14 = R_Project.RC14;
                    I_TreeNodeProject.RC15 = R_Project.RC15;
                    I_TreeNodeProject.RC16 = R_Project.RC16;
                    I_TreeNodeProject.RC17 = R_Project.RC17;
                    I_TreeNodeProject.RC18 = R_Project.RC18;
                    I_TreeNodeProject.RC19 = R_Project.RC19;
                    I_TreeNodeProject.RC20 = R_Project.RC20;
                    I_TreeNodeProject.RC21 = R_Project.RC21;
                    I_TreeNodeProject.RC22 = R_Project.RC22;
                    I_TreeNodeProject.RC23 = R_Project.RC23;
                    I_TreeNodeProject.RC24 = R_Project.RC24;
                    I_TreeNodeProject.RC25 = R_Project.RC25;
                    I_TreeNodeProject.RC26 = R_Project.RC26;
                    I_TreeNodeProject.RC27 = R_Project.RC27;
                    I_TreeNodeProject.RC28 = R_Project.RC28;
                    I_TreeNodeProject.RC29 = R_Project.RC29;
                    I_TreeNodeProject.RC30 = R_Project.RC30;
                    //Speichern
                    Docking_Projektbaum_SaveTree("Context_Page_Edit");
                }
            }
        }
        #endregion

        #endregion
    }
}
