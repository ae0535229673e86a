/*
 * Copies the files linked to every article in two database lists into a folder tree that the user
 * picks. Each article has up to four path slots. A path goes to Export\<manufacturer>\<function>\
 * under the chosen folder. Path tokens are resolved to the local resource folder, the server
 * resource folder or the project cache folder. Paths containing "http" are downloaded and saved as
 * a PDF named after the article; other paths are copied as local files. Existing targets are never
 * overwritten, and missing sources or failed downloads are skipped without notice. Any other
 * exception stops the run and shows a message box. A wait cursor is shown for the duration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace BELDANOR
{
    /// <summary>
    /// Logik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow, BELDANOR.DragDrop.IDropTarget, System.ComponentModel.INotifyPropertyChanged
    {
        // Projektbaum - Artikel (Rechtsklick) - Auf Festplatte exportieren -> "Click"
        private async void Docking_Projektbaum_Treeview_Context_Project_Article_Files_Export_Click(object sender, RoutedEventArgs e)
        {
            string _pathtemp = "";

            // The WinForms folder picker is used from this WPF window, and the whole export
            // happens only when the user confirms it.
            System.Windows.Forms.FolderBrowserDialog _dialog = new System.Windows.Forms.FolderBrowserDialog();
            // The picker opens in the configured project folder. The user may still choose any
            // other folder as the export root.
            _dialog.InitialDirectory = G_Settings.G.Pfad_ProjectX;
            // Cancelling the dialog leaves the method without touching the database or the file
            // system, and the cursor is never changed.
            if (_dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The wait cursor is set before any work starts. It is reset after the outer
                // catch, so it is cleared both after a normal run and after an error has been
                // reported.
                System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                // The export root always ends in a backslash, so folder and file names are
                // appended below without another separator. Example: choosing D:\Out gives
                // D:\Out\Export\, and later targets look like
                // D:\Out\Export\MfrA\Datasheet\Sheet.pdf.
                _pathtemp = _dialog.SelectedPath + "\\Export\\";

                // Any exception not swallowed by a download handler lands in the catch at the end
                // and aborts the whole export. Articles after the failing one are not processed,
                // but files already written stay on disk.
                try
                {
                    List<BELDANOR.Classes.Article> _databaseArticles = new List<BELDANOR.Classes.Article>();
                    List<BELDANOR.Classes.Article> _databaseArticlesAdditional = new List<BELDANOR.Classes.Article>();
                    // Both article lists are read in full before any file is written. The standard
                    // list is processed first. If an article from each list resolves to the same
                    // target path, the standard article's file is the one kept, because existing
                    // targets are never replaced.
                    _databaseArticles = G_Database.G.GetDefaultAllArticlesPages();
                    // The additional articles go through the same four-slot handling in the second
                    // loop below.
                    _databaseArticlesAdditional = G_Database.G.GetDefaultAllAdditionalArticlesPages();

                    // Each article has four slots, File_Path_1 to File_Path_4, each paired with
                    // File_Function_1 to File_Function_4 for its subfolder. The slots are handled
                    // one after another by blocks that differ only in which pair they read, so a
                    // change to the path rules has to be made in all eight blocks of both loops.
                    foreach (BELDANOR.Classes.Article _article in _databaseArticles)
                    {
                        // An empty path skips the slot. A null path would throw here and end the
                        // whole export through the outer catch, since Length is read without a
                        // null check.
                        if (_article.File_Path_1.Length > 0)
                        {
                            #region Funktionsartikel 1

                            // After both assignments, the manufacturer folder is Manufacturer_Long
                            // whenever that string is non-empty; only an empty string falls back
                            // to "M". Example: "MfrA" gives Export\MfrA\, and "" gives Export\M\.
                            // The same text is used for all four slots of the article.
                            string _FatherFolder = _article.Manufacturer_Long.Length == 1 && _article.Manufacturer_Long.Contains(" ") ? "M" : _article.Manufacturer_Long; _FatherFolder = _article.Manufacturer_Long.Length > 0 ? _article.Manufacturer_Long : "M";
                            // The function folder follows the same rule with File_Function_1 and
                            // the fallback "F". Example: "Datasheet" gives Export\MfrA\Datasheet\,
                            // and an empty function gives Export\MfrA\F\.
                            string _MotherFolder = _article.File_Function_1.Length == 1 && _article.File_Function_1.Contains(" ") ? "F" : _article.File_Function_1; _MotherFolder = _article.File_Function_1.Length > 0 ? _article.File_Function_1 : "F";
                            // These locals are rebuilt for every slot. Exactly one of the token
                            // branches, or the final no-token branch, always assigns them, so they
                            // never stay empty for a non-empty path.
                            string _FileName = "";
                            string _filepathFrom = "";
                            string _filepathTo = "";
                            string _pathFolderNew = "";

                            // A $DB$\ prefix maps to Article\XFilesArticle under the local
                            // resource folder. Example: "$DB$\Sheet.pdf" with Pfad_ResourcenXLocal
                            // "C:\Res" reads C:\Res\Article\XFilesArticle\Sheet.pdf and targets
                            // <export>\MfrA\Datasheet\Sheet.pdf. Replace matches only the token
                            // followed by a backslash; a token without one leaves the path
                            // unchanged, the source is then not found, and the copy is skipped.
                            if (_article.File_Path_1.Contains("$DB$")) { _filepathFrom = _article.File_Path_1.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            // The $DBSRV$ token maps to the same Article\XFilesArticle layout
                            // under the server resource folder. "$DBSRV$" does not contain "$DB$",
                            // so a server path does not also run the local branch above.
                            if (_article.File_Path_1.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_1.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            // The $PRJ$ token maps to XFilesArticle directly under the current
                            // project cache path, without the Article level used by the two
                            // resource tokens. If a path contained several tokens, each matching
                            // branch would run in this order and the last one would set the
                            // source.
                            if (_article.File_Path_1.Contains("$PRJ$")) { _filepathFrom = _article.File_Path_1.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            // A path without any token is used as it is. This covers absolute
                            // local paths and URLs; for a URL, the computed target file name is
                            // not used, because the http branch builds its own target.
                            if (!_article.File_Path_1.Contains("$PRJ$") && !_article.File_Path_1.Contains("$DB$") && !_article.File_Path_1.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_1; _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }

                            //Prüfen ob es den Pfadordner gibt, wenn nicht exportieren und neu erstellen...
                            if (System.IO.Directory.Exists(_pathFolderNew) == false)
                            {
                                // CreateDirectory also creates the missing Export and manufacturer
                                // levels in the same call. A manufacturer or function text with
                                // characters that folder names do not allow makes this throw,
                                // which ends the whole export through the outer catch.
                                System.IO.Directory.CreateDirectory(_pathFolderNew);
                            }

                            //Datei Exportieren, wenn es sie noch nicht gibt
                            if (_article.File_Path_1.Contains("http"))
                            {
                                //Webdatei

                                if (System.IO.File.Exists(_pathFolderNew + _article.Name + ".pdf") == false)
                                {
                                    // Any path containing "http" anywhere is downloaded, including
                                    // a token path that happens to contain those letters. The
                                    // target is named after the article, not the URL: Name "K12"
                                    // gives <folder>\K12.pdf. The download is skipped if that file
                                    // already exists, so two URL slots of one article with the
                                    // same function folder produce a single file. Download errors
                                    // are swallowed, and the export continues with the next slot.
                                    try
                                    {
                                        // A new client is created and disposed for every single
                                        // download, and no timeout or headers are set on it here.
                                        using (var httpClient = new System.Net.Http.HttpClient())
                                        {
                                            // Awaiting hands the UI thread back to the message
                                            // loop. The handler resumes on that thread afterwards,
                                            // so the loops and the synchronous file copies still
                                            // run on the UI thread.
                                            var httpResponse = await httpClient.GetAsync(_article.File_Path_1);
                                            // A non-success status throws before the target file
                                            // is opened, so an HTTP error leaves no file behind.
                                            // The empty catch below then moves on.
                                            httpResponse.EnsureSuccessStatusCode();

                                            // FileMode.Create would truncate an existing file, but
                                            // the Exists check above lets only a new file name
                                            // reach this point. The body is written as received,
                                            // whatever its real format is.
                                            using (var contentStream = await httpResponse.Content.ReadAsStreamAsync())
                                            using (var fileStream = new System.IO.FileStream(_pathFolderNew + _article.Name + ".pdf", System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                            {
                                                // The response body is streamed into the file rather
                                                // than loaded into memory as a whole. Both streams
                                                // are closed when the using blocks end.
                                                await contentStream.CopyToAsync(fileStream);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        //Online Datei konnte nicht kopiert werden...
                                    }
                                }
                            }
                            else
                            {
                                //lokale Datei
                                if (System.IO.File.Exists(_filepathTo) == false && System.IO.File.Exists(_filepathFrom) == true)
                                {
                                    // File.Copy runs without overwrite, and the two Exists checks
                                    // decide whether it runs. A target that already exists is left
                                    // alone, and a missing source is skipped without notice. An
                                    // I/O error during the copy is not caught here and aborts the
                                    // export.
                                    System.IO.File.Copy(_filepathFrom, _filepathTo);
                                }
                            }
                            #endregion
                        }

                        // Slot 2 is processed independently of slot 1. An empty first path does
                        // not stop the second from being exported.
                        if (_article.File_Path_2.Length > 0)
                        {
                            #region Funktionsartikel 2

                            // The manufacturer folder is recomputed with the same result as in
                            // slot 1, so all slots of one article share the same top folder.
                            string _FatherFolder = _article.Manufacturer_Long.Length == 1 && _article.Manufacturer_Long.Contains(" ") ? "M" : _article.Manufacturer_Long; _FatherFolder = _article.Manufacturer_Long.Length > 0 ? _article.Manufacturer_Long : "M";
                            // Only the function folder changes between slots. Example:
                            // File_Function_1 "Datasheet" and File_Function_2 "Manual" put the two
                            // files side by side under Export\MfrA\.
                            string _MotherFolder = _article.File_Function_2.Length == 1 && _article.File_Function_2.Contains(" ") ? "F" : _article.File_Function_2; _MotherFolder = _article.File_Function_2.Length > 0 ? _article.File_Function_2 : "F";
                            string _FileName = "";
                            string _filepathFrom = "";
                            string _filepathTo = "";
                            string _pathFolderNew = "";

                            // The token rules match slot 1: $DB$\ is mapped to the local
                            // Article\XFilesArticle folder, applied to File_Path_2.
                            if (_article.File_Path_2.Contains("$DB$")) { _filepathFrom = _article.File_Path_2.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (_article.File_Path_2.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_2.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            // $PRJ$ again resolves against the project currently loaded in the
                            // cache, so the same article can export different files depending on
                            // the open project.
                            if (_article.File_Path_2.Contains("$PRJ$")) { _filepathFrom = _article.File_Path_2.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (!_article.File_Path_2.Contains("$PRJ$") && !_article.File_Path_2.Contains("$DB$") && !_article.File_Path_2.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_2; _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }

                            //Prüfen ob es den Pfadordner gibt, wenn nicht exportieren und neu erstellen...
                            if (System.IO.Directory.Exists(_pathFolderNew) == false)
                            {
                                // The folder is created even when the source file later turns out
                                // to be missing, so empty function folders can remain in the
                                // export.
                                System.IO.Directory.CreateDirectory(_pathFolderNew);
                            }

                            //Datei Exportieren, wenn es sie noch nicht gibt
                            if (_article.File_Path_2.Contains("http"))
                            {
                                //Webdatei


                                if (System.IO.File.Exists(_pathFolderNew + _article.Name + ".pdf") == false)
                                {
                                    // The existence check uses the article name. If slot 1 already
                                    // downloaded K12.pdf into the same function folder, this
                                    // slot's URL is not fetched.
                                    try
                                    {
                                        using (var httpClient = new System.Net.Http.HttpClient())
                                        {
                                            // This request uses File_Path_2 exactly as stored,
                                            // without token replacement.
                                            var httpResponse = await httpClient.GetAsync(_article.File_Path_2);
                                            // A failure status here is swallowed by the empty
                                            // catch, like in slot 1, and the loop continues with
                                            // slot 3.
                                            httpResponse.EnsureSuccessStatusCode();

                                            using (var contentStream = await httpResponse.Content.ReadAsStreamAsync())
                                            using (var fileStream = new System.IO.FileStream(_pathFolderNew + _article.Name + ".pdf", System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                            {
                                                await contentStream.CopyToAsync(fileStream);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        //Online Datei konnte nicht kopiert werden...
                                    }
                                }
                            }
                            else
                            {
                                //lokale Datei
                                if (System.IO.File.Exists(_filepathTo) == false && System.IO.File.Exists(_filepathFrom) == true)
                                {
                                    // The copy is skipped when slot 1 already wrote a file of the
                                    // same name into the same folder.
                                    System.IO.File.Copy(_filepathFrom, _filepathTo);
                                }
                            }
                            #endregion
                        }

                        // Slot 3 follows the same rules, with File_Path_3 and File_Function_3.
                        if (_article.File_Path_3.Length > 0)
                        {
                            #region Funktionsartikel 3

                            string _FatherFolder = _article.Manufacturer_Long.Length == 1 && _article.Manufacturer_Long.Contains(" ") ? "M" : _article.Manufacturer_Long; _FatherFolder = _article.Manufacturer_Long.Length > 0 ? _article.Manufacturer_Long : "M";
                            // An empty File_Function_3 sends the file to the shared "F" folder,
                            // where it can collide by name with files from other slots that also
                            // lack a function.
                            string _MotherFolder = _article.File_Function_3.Length == 1 && _article.File_Function_3.Contains(" ") ? "F" : _article.File_Function_3; _MotherFolder = _article.File_Function_3.Length > 0 ? _article.File_Function_3 : "F";
                            string _FileName = "";
                            string _filepathFrom = "";
                            string _filepathTo = "";
                            string _pathFolderNew = "";

                            // The resolved source and target for slot 3 are built the same way as
                            // for the earlier slots, e.g. "$DB$\Wiring.dwg" is read from <local
                            // resources>\Article\XFilesArticle\Wiring.dwg.
                            if (_article.File_Path_3.Contains("$DB$")) { _filepathFrom = _article.File_Path_3.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (_article.File_Path_3.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_3.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (_article.File_Path_3.Contains("$PRJ$")) { _filepathFrom = _article.File_Path_3.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (!_article.File_Path_3.Contains("$PRJ$") && !_article.File_Path_3.Contains("$DB$") && !_article.File_Path_3.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_3; _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }

                            //Prüfen ob es den Pfadordner gibt, wenn nicht exportieren und neu erstellen...
                            if (System.IO.Directory.Exists(_pathFolderNew) == false)
                            {
                                // This creates the manufacturer and function folders for slot 3,
                                // as in the earlier slots.
                                System.IO.Directory.CreateDirectory(_pathFolderNew);
                            }

                            //Datei Exportieren, wenn es sie noch nicht gibt
                            if (_article.File_Path_3.Contains("http"))
                            {
                                //Webdatei
                                if (System.IO.File.Exists(_pathFolderNew + _article.Name + ".pdf") == false)
                                {
                                    // Failures of the slot 3 download are ignored, and slot 4 is
                                    // still processed.
                                    try
                                    {
                                        using (var httpClient = new System.Net.Http.HttpClient())
                                        {
                                            // The download for slot 3 is awaited, so the order of
                                            // files on disk follows slot order.
                                            var httpResponse = await httpClient.GetAsync(_article.File_Path_3);
                                            httpResponse.EnsureSuccessStatusCode();

                                            using (var contentStream = await httpResponse.Content.ReadAsStreamAsync())
                                            using (var fileStream = new System.IO.FileStream(_pathFolderNew + _article.Name + ".pdf", System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                            {
                                                await contentStream.CopyToAsync(fileStream);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        //Online Datei konnte nicht kopiert werden...
                                    }
                                }
                            }
                            else
                            {
                                //lokale Datei
                                if (System.IO.File.Exists(_filepathTo) == false && System.IO.File.Exists(_filepathFrom) == true)
                                {
                                    // The third file is copied only if its target is still
                                    // missing.
                                    System.IO.File.Copy(_filepathFrom, _filepathTo);
                                }
                            }
                            #endregion
                        }

                        // Slot 4 is the last slot; articles with more linked files than these four
                        // have nothing else exported here.
                        if (_article.File_Path_4.Length > 0)
                        {
                            #region Funktionsartikel 4

                            string _FatherFolder = _article.Manufacturer_Long.Length == 1 && _article.Manufacturer_Long.Contains(" ") ? "M" : _article.Manufacturer_Long; _FatherFolder = _article.Manufacturer_Long.Length > 0 ? _article.Manufacturer_Long : "M";
                            // The function folder for slot 4 comes from File_Function_4, with "F"
                            // as the fallback for an empty text.
                            string _MotherFolder = _article.File_Function_4.Length == 1 && _article.File_Function_4.Contains(" ") ? "F" : _article.File_Function_4; _MotherFolder = _article.File_Function_4.Length > 0 ? _article.File_Function_4 : "F";
                            string _FileName = "";
                            string _filepathFrom = "";
                            string _filepathTo = "";
                            string _pathFolderNew = "";

                            // The local resource mapping is applied to File_Path_4.
                            if (_article.File_Path_4.Contains("$DB$")) { _filepathFrom = _article.File_Path_4.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (_article.File_Path_4.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_4.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            // The project cache mapping for slot 4 reads from the project's own
                            // XFilesArticle folder.
                            if (_article.File_Path_4.Contains("$PRJ$")) { _filepathFrom = _article.File_Path_4.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (!_article.File_Path_4.Contains("$PRJ$") && !_article.File_Path_4.Contains("$DB$") && !_article.File_Path_4.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_4; _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }

                            //Prüfen ob es den Pfadordner gibt, wenn nicht exportieren und neu erstellen...
                            if (System.IO.Directory.Exists(_pathFolderNew) == false)
                            {
                                // Folder creation for the last slot can still throw and abort
                                // before the next article.
                                System.IO.Directory.CreateDirectory(_pathFolderNew);
                            }

                            //Datei Exportieren, wenn es sie noch nicht gibt
                            if (_article.File_Path_4.Contains("http"))
                            {
                                //Webdatei

                                if (System.IO.File.Exists(_pathFolderNew + _article.Name + ".pdf") == false)
                                {
                                    // The slot 4 download uses the same article-named PDF target
                                    // and the same silent error handling.
                                    try
                                    {
                                        using (var httpClient = new System.Net.Http.HttpClient())
                                        {
                                            // The URL from slot 4 is fetched without any change.
                                            var httpResponse = await httpClient.GetAsync(_article.File_Path_4);
                                            httpResponse.EnsureSuccessStatusCode();

                                            using (var contentStream = await httpResponse.Content.ReadAsStreamAsync())
                                            using (var fileStream = new System.IO.FileStream(_pathFolderNew + _article.Name + ".pdf", System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                            {
                                                await contentStream.CopyToAsync(fileStream);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        //Online Datei konnte nicht kopiert werden...
                                    }
                                }
                            }
                            else
                            {
                                //lokale Datei
                                if (System.IO.File.Exists(_filepathTo) == false && System.IO.File.Exists(_filepathFrom) == true)
                                {
                                    // After this copy, the loop continues with the next article in
                                    // the standard list.
                                    System.IO.File.Copy(_filepathFrom, _filepathTo);
                                }
                            }
                            #endregion
                        }

                    }

                    // The second loop runs only after every standard article has been handled. It
                    // applies the identical four-slot logic to the additional articles, so their
                    // files merge into the same manufacturer and function folders.
                    foreach (BELDANOR.Classes.Article _article in _databaseArticlesAdditional)
                    {
                        // Each additional article is skipped slot by slot on empty paths, as in
                        // the first loop; a null path would again abort the whole export.
                        if (_article.File_Path_1.Length > 0)
                        {
                            #region Funktionsartikel 1

                            // The manufacturer folder rule is the same as in the first loop. An
                            // additional article from the same manufacturer writes into the folder
                            // already created for standard articles.
                            string _FatherFolder = _article.Manufacturer_Long.Length == 1 && _article.Manufacturer_Long.Contains(" ") ? "M" : _article.Manufacturer_Long; _FatherFolder = _article.Manufacturer_Long.Length > 0 ? _article.Manufacturer_Long : "M";
                            string _MotherFolder = _article.File_Function_1.Length == 1 && _article.File_Function_1.Contains(" ") ? "F" : _article.File_Function_1; _MotherFolder = _article.File_Function_1.Length > 0 ? _article.File_Function_1 : "F";
                            string _FileName = "";
                            string _filepathFrom = "";
                            string _filepathTo = "";
                            string _pathFolderNew = "";

                            // The token mapping is identical, so a standard article and an
                            // additional article that reference the same $DB$ file resolve to the
                            // same source and target. The second one is then skipped.
                            if (_article.File_Path_1.Contains("$DB$")) { _filepathFrom = _article.File_Path_1.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (_article.File_Path_1.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_1.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (_article.File_Path_1.Contains("$PRJ$")) { _filepathFrom = _article.File_Path_1.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (!_article.File_Path_1.Contains("$PRJ$") && !_article.File_Path_1.Contains("$DB$") && !_article.File_Path_1.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_1; _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }

                            //Prüfen ob es den Pfadordner gibt, wenn nicht exportieren und neu erstellen...
                            if (System.IO.Directory.Exists(_pathFolderNew) == false)
                            {
                                // The folder often exists already from the first loop, in which
                                // case nothing is created.
                                System.IO.Directory.CreateDirectory(_pathFolderNew);
                            }

                            //Datei Exportieren, wenn es sie noch nicht gibt
                            if (_article.File_Path_1.Contains("http"))
                            {
                                //Webdatei

                                if (System.IO.File.Exists(_pathFolderNew + _article.Name + ".pdf") == false)
                                {
                                    // A download for an additional article is skipped if a
                                    // standard article with the same name already produced that
                                    // PDF in the same folder.
                                    try
                                    {
                                        using (var httpClient = new System.Net.Http.HttpClient())
                                        {
                                            var httpResponse = await httpClient.GetAsync(_article.File_Path_1);
                                            httpResponse.EnsureSuccessStatusCode();

                                            using (var contentStream = await httpResponse.Content.ReadAsStreamAsync())
                                            using (var fileStream = new System.IO.FileStream(_pathFolderNew + _article.Name + ".pdf", System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                            {
                                                await contentStream.CopyToAsync(fileStream);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        //Online Datei konnte nicht kopiert werden...
                                    }
                                }
                            }
                            else
                            {
                                //lokale Datei
                                if (System.IO.File.Exists(_filepathTo) == false && System.IO.File.Exists(_filepathFrom) == true)
                                {
                                    // A file already copied for a standard article is not replaced
                                    // by the additional article's file of the same name.
                                    System.IO.File.Copy(_filepathFrom, _filepathTo);
                                }
                            }
                            #endregion
                        }

                        // Slot 2 of the additional articles works the same way as in the first
                        // loop.
                        if (_article.File_Path_2.Length > 0)
                        {
                            #region Funktionsartikel 2

                            string _FatherFolder = _article.Manufacturer_Long.Length == 1 && _article.Manufacturer_Long.Contains(" ") ? "M" : _article.Manufacturer_Long; _FatherFolder = _article.Manufacturer_Long.Length > 0 ? _article.Manufacturer_Long : "M";
                            string _MotherFolder = _article.File_Function_2.Length == 1 && _article.File_Function_2.Contains(" ") ? "F" : _article.File_Function_2; _MotherFolder = _article.File_Function_2.Length > 0 ? _article.File_Function_2 : "F";
                            string _FileName = "";
                            string _filepathFrom = "";
                            string _filepathTo = "";
                            string _pathFolderNew = "";

                            // File_Path_2 of the additional article is resolved with the same
                            // three tokens.
                            if (_article.File_Path_2.Contains("$DB$")) { _filepathFrom = _article.File_Path_2.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (_article.File_Path_2.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_2.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (_article.File_Path_2.Contains("$PRJ$")) { _filepathFrom = _article.File_Path_2.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (!_article.File_Path_2.Contains("$PRJ$") && !_article.File_Path_2.Contains("$DB$") && !_article.File_Path_2.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_2; _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }

                            //Prüfen ob es den Pfadordner gibt, wenn nicht exportieren und neu erstellen...
                            if (System.IO.Directory.Exists(_pathFolderNew) == false)
                            {
                                // Invalid folder characters here also end the export, even though
                                // the standard articles are already done.
                                System.IO.Directory.CreateDirectory(_pathFolderNew);
                            }

                            //Datei Exportieren, wenn es sie noch nicht gibt
                            if (_article.File_Path_2.Contains("http"))
                            {
                                //Webdatei
                                if (System.IO.File.Exists(_pathFolderNew + _article.Name + ".pdf") == false)
                                {
                                    try
                                    {
                                        using (var httpClient = new System.Net.Http.HttpClient())
                                        {
                                            // This download is awaited like the others, so
                                            // additional articles are processed strictly one after
                                            // another.
                                            var httpResponse = await httpClient.GetAsync(_article.File_Path_2);
                                            httpResponse.EnsureSuccessStatusCode();

                                            using (var contentStream = await httpResponse.Content.ReadAsStreamAsync())
                                            using (var fileStream = new System.IO.FileStream(_pathFolderNew + _article.Name + ".pdf", System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                            {
                                                await contentStream.CopyToAsync(fileStream);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        //Online Datei konnte nicht kopiert werden...
                                    }
                                }
                            }
                            else
                            {
                                //lokale Datei
                                if (System.IO.File.Exists(_filepathTo) == false && System.IO.File.Exists(_filepathFrom) == true)
                                {
                                    // The second file of an additional article is copied only into
                                    // a free target name.
                                    System.IO.File.Copy(_filepathFrom, _filepathTo);
                                }
                            }
                            #endregion
                        }

                        // Slot 3 for additional articles.
                        if (_article.File_Path_3.Length > 0)
                        {
                            #region Funktionsartikel 3

                            string _FatherFolder = _article.Manufacturer_Long.Length == 1 && _article.Manufacturer_Long.Contains(" ") ? "M" : _article.Manufacturer_Long; _FatherFolder = _article.Manufacturer_Long.Length > 0 ? _article.Manufacturer_Long : "M";
                            string _MotherFolder = _article.File_Function_3.Length == 1 && _article.File_Function_3.Contains(" ") ? "F" : _article.File_Function_3; _MotherFolder = _article.File_Function_3.Length > 0 ? _article.File_Function_3 : "F";
                            string _FileName = "";
                            string _filepathFrom = "";
                            string _filepathTo = "";
                            string _pathFolderNew = "";

                            // The $DB$ mapping for slot 3 of the additional articles points to the
                            // same local resource folder as for standard articles.
                            if (_article.File_Path_3.Contains("$DB$")) { _filepathFrom = _article.File_Path_3.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (_article.File_Path_3.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_3.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (_article.File_Path_3.Contains("$PRJ$")) { _filepathFrom = _article.File_Path_3.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (!_article.File_Path_3.Contains("$PRJ$") && !_article.File_Path_3.Contains("$DB$") && !_article.File_Path_3.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_3; _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }

                            //Prüfen ob es den Pfadordner gibt, wenn nicht exportieren und neu erstellen...
                            if (System.IO.Directory.Exists(_pathFolderNew) == false)
                            {
                                // This creates the function folder for the additional article's
                                // third file.
                                System.IO.Directory.CreateDirectory(_pathFolderNew);
                            }

                            //Datei Exportieren, wenn es sie noch nicht gibt
                            if (_article.File_Path_3.Contains("http"))
                            {
                                //Webdatei
                                if (System.IO.File.Exists(_pathFolderNew + _article.Name + ".pdf") == false)
                                {
                                    try
                                    {
                                        using (var httpClient = new System.Net.Http.HttpClient())
                                        {
                                            // A URL in slot 3 is fetched as it is stored.
                                            var httpResponse = await httpClient.GetAsync(_article.File_Path_3);
                                            httpResponse.EnsureSuccessStatusCode();

                                            using (var contentStream = await httpResponse.Content.ReadAsStreamAsync())
                                            using (var fileStream = new System.IO.FileStream(_pathFolderNew + _article.Name + ".pdf", System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                            {
                                                await contentStream.CopyToAsync(fileStream);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        //Online Datei konnte nicht kopiert werden...
                                    }
                                }
                            }
                            else
                            {
                                //lokale Datei
                                if (System.IO.File.Exists(_filepathTo) == false && System.IO.File.Exists(_filepathFrom) == true)
                                {
                                    // The third local file of the additional article is copied
                                    // without overwrite.
                                    System.IO.File.Copy(_filepathFrom, _filepathTo);
                                }
                            }
                            #endregion
                        }

                        // Slot 4 is the final slot of the additional articles; after it, the loop
                        // moves to the next additional article.
                        if (_article.File_Path_4.Length > 0)
                        {
                            #region Funktionsartikel 4

                            string _FatherFolder = _article.Manufacturer_Long.Length == 1 && _article.Manufacturer_Long.Contains(" ") ? "M" : _article.Manufacturer_Long; _FatherFolder = _article.Manufacturer_Long.Length > 0 ? _article.Manufacturer_Long : "M";
                            string _MotherFolder = _article.File_Function_4.Length == 1 && _article.File_Function_4.Contains(" ") ? "F" : _article.File_Function_4; _MotherFolder = _article.File_Function_4.Length > 0 ? _article.File_Function_4 : "F";
                            string _FileName = "";
                            string _filepathFrom = "";
                            string _filepathTo = "";
                            string _pathFolderNew = "";

                            // The last slot is resolved like all the others.
                            if (_article.File_Path_4.Contains("$DB$")) { _filepathFrom = _article.File_Path_4.Replace("$DB$\\", G_Settings.G.Pfad_ResourcenXLocal + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (_article.File_Path_4.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_4.Replace("$DBSRV$\\", G_Settings.G.Pfad_ResourcenXServer + "\\Article\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (_article.File_Path_4.Contains("$PRJ$")) { _filepathFrom = _article.File_Path_4.Replace("$PRJ$\\", G_ProjectCache.G.Path + "\\XFilesArticle\\"); _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }
                            if (!_article.File_Path_4.Contains("$PRJ$") && !_article.File_Path_4.Contains("$DB$") && !_article.File_Path_4.Contains("$DBSRV$")) { _filepathFrom = _article.File_Path_4; _FileName = System.IO.Path.GetFileName(_filepathFrom); _filepathTo = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\" + _FileName; _pathFolderNew = _pathtemp + _FatherFolder + "\\" + _MotherFolder + "\\"; }

                            //Prüfen ob es den Pfadordner gibt, wenn nicht exportieren und neu erstellen...
                            if (System.IO.Directory.Exists(_pathFolderNew) == false)
                            {
                                // Folder creation for the final slot of the additional articles.
                                System.IO.Directory.CreateDirectory(_pathFolderNew);
                            }

                            //Datei Exportieren, wenn es sie noch nicht gibt
                            if (_article.File_Path_4.Contains("http"))
                            {
                                //Webdatei

                                if (System.IO.File.Exists(_pathFolderNew + _article.Name + ".pdf") == false)
                                {
                                    try
                                    {
                                        using (var httpClient = new System.Net.Http.HttpClient())
                                        {
                                            // The last download of an article; its errors are
                                            // swallowed like all the others.
                                            var httpResponse = await httpClient.GetAsync(_article.File_Path_4);
                                            httpResponse.EnsureSuccessStatusCode();

                                            using (var contentStream = await httpResponse.Content.ReadAsStreamAsync())
                                            using (var fileStream = new System.IO.FileStream(_pathFolderNew + _article.Name + ".pdf", System.IO.FileMode.Create, System.IO.FileAccess.Write))
                                            {
                                                await contentStream.CopyToAsync(fileStream);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        //Online Datei konnte nicht kopiert werden...
                                    }
                                }
                            }
                            else
                            {
                                //lokale Datei
                                if (System.IO.File.Exists(_filepathTo) == false && System.IO.File.Exists(_filepathFrom) == true)
                                {
                                    // After the last additional article, control leaves the try
                                    // and falls through to the cursor reset.
                                    System.IO.File.Copy(_filepathFrom, _filepathTo);
                                }
                            }
                            #endregion
                        }
                    }
                }
                catch (Exception _ex) { StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), _ex.ToString(), StyleMessageBox.XMessageBoxType.Error); }
                // This line runs after the try or the catch has finished, so the wait cursor is
                // removed both after a full run and after an aborted one.
                System.Windows.Input.Mouse.OverrideCursor = null;
            }
        }
    }
}
