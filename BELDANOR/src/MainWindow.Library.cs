/*
 * Builds and filters a library panel of symbol tiles in the main window. Three loaders each clear
 * Docking_Library_Stack and then call Docking_Library_Items_Load once per top-level folder. Their
 * sources are an archive downloaded and extracted into the temp folder, the local resource path
 * and the server resource path. Items_Load adds one collapsed expander per folder. In it, each
 * subfolder becomes a nested expander holding a Toolbox of PNG tiles, followed by a Toolbox of the
 * folder's own PNGs. The search handler walks that same expander, StackPanel and Toolbox nesting
 * to show or collapse tiles by tooltip text, so both methods must agree on that shape.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace BELDANOR
{
    public partial class MainWindow
    {
        /// <summary>
        /// Downloads and extracts only on Yes. On No it still rebuilds the panel from whatever an
        /// earlier download left in the temp folder, and if that folder is absent, GetDirectories
        /// throws and the error box is shown.
        /// </summary>
        private void Docking_Library_Online_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MessageBoxResult r_msgboxResult = BELDANOR.StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Update"), if_languageConverter.ConvertInCode("LANG.IC.UpdateQ"), BELDANOR.StyleMessageBox.XMessageBoxType.ConfirmationWithYesNo);
                if (r_msgboxResult == MessageBoxResult.Yes)
                {
                    // Click: Update aus der Cloud

                    Mouse.OverrideCursor = Cursors.Wait;

                   
                    string tempLocalDir = System.IO.Path.GetTempPath() + "BELDANOR\\";
                    string tempLocalZipPfad = System.IO.Path.GetTempPath() + "BELDANOR\\Library.zip";

                    // Online Pfad
                    string onlinePfad = G_Settings.G.Pfad_OnlineLibrary;

                    // A configured path that doesn't already name the archive gets the file name
                    // appended, e.g. a path ending "lib" becomes "lib/Library.zip".
                    if (!G_Settings.G.Pfad_OnlineLibrary.Contains("Library.zip"))
                    {
                        onlinePfad = G_Settings.G.Pfad_OnlineLibrary + "/Library.zip";
                    }

                    // Recreating the temp folder gives ExtractToDirectory an empty target, since
                    // this overload throws when an extracted file already exists.
                    if (!Directory.Exists(tempLocalDir))
                    {
                        Directory.CreateDirectory(tempLocalDir);
                    }
                    else
                    {
                        Directory.Delete(tempLocalDir,true);
                        Directory.CreateDirectory(tempLocalDir);
                    }

                    using (WebClient client = new WebClient())
                    {
                        // DownloadFile blocks the UI thread until the whole archive is written; a
                        // network failure goes to the catch below.
                        client.DownloadFile(new Uri(onlinePfad), tempLocalZipPfad);
                    }

                    // The archive must hold a top-level "Library" folder, because the reload below
                    // reads from BELDANOR\Library in the temp path.
                    ZipFile.ExtractToDirectory(tempLocalZipPfad, tempLocalDir);



                    Mouse.OverrideCursor = null;
                }

                // The wait cursor is set again for the reload, which runs whether or not a
                // download happened.
                Mouse.OverrideCursor = Cursors.Wait;

                Docking_Library_Stack.Children.Clear();

                // Laden der Daten
                String lc_localDir = System.IO.Path.GetTempPath() + "BELDANOR\\Library";

                // Subfolders of the extracted Library folder are collected first and loaded in the
                // order GetDirectories returns them.
                List<string> lr_pathes = new List<string>();

                foreach (var lc_fileEntry in Directory.GetDirectories(lc_localDir))
                {
                    lr_pathes.Add(lc_fileEntry);
                }

                foreach (String lc_fileEntry in lr_pathes)
                {
                    // The folder's own name, not its full path, becomes the expander header.
                    String folderName = new DirectoryInfo(lc_fileEntry).Name;
                    Docking_Library_Items_Load(lc_fileEntry, folderName);
                }

                lr_pathes.Clear();
            }
            catch (Exception ex)
            {
                // Clearing the cursor before showing the error keeps the wait cursor off the
                // message box.
                Mouse.OverrideCursor = null;
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), StyleMessageBox.XMessageBoxType.Error);
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Rebuilds the panel from the local resource path, which must contain System\Library with
        /// one subfolder per category. Loose files directly in that folder are not shown.
        /// </summary>
        private void Docking_Library_Load_()
        {

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                Docking_Library_Stack.Children.Clear();

                // Laden der Daten
                String lc_localDir = G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Library\\";

                // Same pattern as the other loaders: collect the category folders, then build one
                // expander for each.
                List<string> lr_pathes = new List<string>();

                foreach (var lc_fileEntry in Directory.GetDirectories(lc_localDir))
                {
                    lr_pathes.Add(lc_fileEntry);
                }

                foreach (String lc_fileEntry in lr_pathes)
                {
                    String folderName = new DirectoryInfo(lc_fileEntry).Name;
                    Docking_Library_Items_Load(lc_fileEntry, folderName);
                }

                lr_pathes.Clear();
            }
            catch (Exception ex)
            {
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), StyleMessageBox.XMessageBoxType.Error);
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Appends one collapsed expander for the folder at Pfad, headed with Name. Any exception
        /// is reported here, so one bad folder does not stop the calling loop from loading its
        /// siblings.
        /// </summary>
        public void Docking_Library_Items_Load(String Pfad, String Name)
        {
            try
            {
                // Directory info
                DirectoryInfo xi_Dir = new DirectoryInfo(Pfad);

                // New 
                Expander ExHeader = new Expander { IsExpanded = false, Header = Name, Focusable = false };

                StackPanel SpTitle = new StackPanel();

                // Only one level of subfolders is read, and deeper folders are not shown. Each
                // subfolder gets its own collapsed expander.
                foreach (var subDir in Directory.GetDirectories(Pfad))
                {
                    DirectoryInfo xi_subDir = new DirectoryInfo(subDir);

                    // The header is prefixed with "  >> " to set it apart from the top-level
                    // header, and the bottom margin spaces the nested expanders.
                    Expander ExSubTitle = new Expander { IsExpanded = false, Header = "  >> " + new DirectoryInfo(subDir).Name, Focusable = false, Margin = new Thickness(0, 0, 0, 10) };

                    // item
                    BELDANOR.Style.Toolbox tbx = new Style.Toolbox();

                    // Load .png files
                    foreach (FileInfo fileInfo in xi_subDir.GetFiles("*.png"))
                    {
                        BELDANOR.Style.ToolboxItem ti = new BELDANOR.Style.ToolboxItem();
                        // Each tile points to a symbol file beside its image, e.g.
                        // "C:\Lib\Pump.png" gives "C:\Lib\Pump.symb_beldanor". Whether that file
                        // exists is not checked here.
                        ti.PfadXml = fileInfo.FullName.Replace(".png", ".symb_beldanor");
                        // The tooltip is the file name without ".png", e.g. "Pump.png" gives
                        // "Pump". The search handler matches against this text.
                        ti.ToolTipText = fileInfo.Name.Replace(".png", "");
                        ti.Focusable = false;

                        // Image
                        byte[] imageBytes = File.ReadAllBytes(fileInfo.FullName);
                        // The bytes are read fully into memory first, so the image keeps no handle
                        // on the PNG file.
                        BitmapImage image = new BitmapImage();
                        image.BeginInit();
                        image.StreamSource = new MemoryStream(imageBytes);
                        image.EndInit();
                        ti.ImgSource = image;

                        // add
                        tbx.Items.Add(ti);
                    }

                    // Each subfolder's Toolbox is the whole content of its expander. The search
                    // handler checks for exactly that.
                    ExSubTitle.Content = tbx;
                    SpTitle.Children.Add(ExSubTitle);
                }

                // Laden der Daten
                var SubtitleTbx = new BELDANOR.Style.Toolbox();

                // Load .png files
                foreach (FileInfo fileInfo in xi_Dir.GetFiles("*.png"))
                {
                    // Tiles for PNGs directly in the folder are built the same way and go into one
                    // Toolbox placed after all subfolder expanders, so they appear below them.
                    BELDANOR.Style.ToolboxItem ti = new BELDANOR.Style.ToolboxItem();
                    ti.PfadXml = fileInfo.FullName.Replace(".png", ".symb_beldanor");
                    ti.ToolTipText = fileInfo.Name.Replace(".png","");
                    ti.Focusable = false;

                    // Image

                    byte[] imageBytes = File.ReadAllBytes(fileInfo.FullName);
                    BitmapImage image = new BitmapImage();
                    image.BeginInit();
                    image.StreamSource = new MemoryStream(imageBytes);
                    image.EndInit();
                    ti.ImgSource = image;

                    // Add
                    SubtitleTbx.Items.Add(ti);
                }

                // This Toolbox is added even when the folder holds no PNGs, leaving it empty.
                SpTitle.Children.Add(SubtitleTbx);

                // Add
                ExHeader.Content = SpTitle;

                // Forces a full garbage collection after each folder is built.
                GC.Collect();

                // Folders appear in the panel in the order the loaders pass them in.
                Docking_Library_Stack.Children.Add(ExHeader);
            }
            catch (Exception ex)
            {
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), StyleMessageBox.XMessageBoxType.Error);
            }
        }

        /// <summary>
        /// Same as the local loader, but reads System\Library under the server resource path.
        /// </summary>
        private void Docking_Server_Load_()
        {

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                Docking_Library_Stack.Children.Clear();

                // Laden der Daten
                String lc_localDir = G_Settings.G.Pfad_ResourcenXServer + "\\System\\Library\\";

                // Category folders are collected first, then each is built with
                // Docking_Library_Items_Load.
                List<string> lr_pathes = new List<string>();

                foreach (var lc_fileEntry in Directory.GetDirectories(lc_localDir))
                {
                    lr_pathes.Add(lc_fileEntry);
                }

                foreach (String lc_fileEntry in lr_pathes)
                {
                    String folderName = new DirectoryInfo(lc_fileEntry).Name;
                    Docking_Library_Items_Load(lc_fileEntry, folderName);
                }

                lr_pathes.Clear();
            }
            catch (Exception ex)
            {
                StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), StyleMessageBox.XMessageBoxType.Error);
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Filters tiles on each keystroke by walking top-level expanders, their StackPanel, root
        /// Toolboxes and subsection expanders.
        /// </summary>
        private void Docking_Library_Search_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {

                // Under three characters nothing is filtered. Only an all-blank box resets the
                // panel, and one or two visible characters leave the previous result as it was.
                // Length counts spaces, so "  a" has length 3 and is searched with its spaces.
                if (Docking_Library_Search.Text.Trim() == string.Empty || Docking_Library_Search.Text.Length < 3)
                {

                    if (Docking_Library_Search.Text.Trim() == string.Empty)
                    {
                        // The reset makes every tile visible and collapses every top-level
                        // expander. Subsection expanders keep their current state.
                        foreach (var item in Docking_Library_Stack.Children)
                        {
                            // Top-level children whose content isn't a StackPanel are skipped. A
                            // child that isn't an Expander makes the cast throw, and the empty
                            // catch swallows it.
                            if (((Expander)item).Content.GetType() == typeof(StackPanel))
                            {
                                StackPanel spr = ((Expander)item).Content as StackPanel;


                                foreach (BELDANOR.Style.Toolbox toolbox in spr.Children.OfType<BELDANOR.Style.Toolbox>())
                                {
                                    foreach (BELDANOR.Style.ToolboxItem tile in toolbox.Items)
                                    {
                                        tile.Visibility = Visibility.Visible;
                                    }
                                }
                                foreach (Expander subsection in spr.Children.OfType<Expander>())
                                {
                                    if (subsection.Content.GetType() == typeof(BELDANOR.Style.Toolbox))
                                    {

                                        foreach (BELDANOR.Style.ToolboxItem tile in ((BELDANOR.Style.Toolbox)subsection.Content).Items)
                                        {
                                            tile.Visibility = Visibility.Visible;
                                        }
                                    }
                                }
                            }
                            ((Expander)item).IsExpanded = false;
                        }
                    }


                    return;
                }


                String ld_PciItem = "";
                ld_PciItem = Docking_Library_Search.Text;

                // Both sides are lowercased, so matching is a case-insensitive substring test,
                // e.g. "pum" matches "Pump".
                ld_PciItem = ld_PciItem.ToLower();

                // Each top-level expander is collapsed first and reopened only when one of its
                // tiles matches. After a search, only folders with hits stay open.
                foreach (var item in Docking_Library_Stack.Children)
                {
                    ((Expander)item).IsExpanded = false;
                    if (((Expander)item).Content.GetType() == typeof(StackPanel))
                    {
                        StackPanel spr = ((Expander)item).Content as StackPanel;

                        // Tiles directly in the folder hide when they don't match. A single hit
                        // opens the folder.
                        foreach (BELDANOR.Style.Toolbox toolbox in spr.Children.OfType<BELDANOR.Style.Toolbox>())
                        {
                            foreach (BELDANOR.Style.ToolboxItem tile in toolbox.Items)
                            {
                                if (tile.ToolTipText.ToLower().Contains(ld_PciItem))
                                {
                                    tile.Visibility = Visibility.Visible;
                                    ((Expander)item).IsExpanded = true;
                                }
                                else {
                                    tile.Visibility = Visibility.Collapsed;
                                }
                            }
                        }
                        // A hit in a subsection opens both the subsection and its folder. A
                        // subsection without hits is never collapsed here, so it keeps whatever
                        // state it had before.
                        foreach (Expander subsection in spr.Children.OfType<Expander>())
                        {
                            if (subsection.Content.GetType() == typeof(BELDANOR.Style.Toolbox))
                            {

                                foreach (BELDANOR.Style.ToolboxItem tile in ((BELDANOR.Style.Toolbox)subsection.Content).Items)
                                {
                                    if (tile.ToolTipText.ToLower().Contains(ld_PciItem))
                                    {
                                        tile.Visibility = Visibility.Visible;
                                        ((Expander)item).IsExpanded = true;
                                        subsection.IsExpanded = true;
                                    }
                                    else
                                    {
                                        tile.Visibility = Visibility.Collapsed;
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception)
            {

            }
            // Forces an immediate layout pass after the visibility changes. It runs even when the
            // loop above stopped on a swallowed exception.
            Docking_Library_Stack.UpdateLayout();
        }


    }
}
