/*
 * Keeps a project's attached files and its structure on disk in step with the main window.
 * Docking_Backup_Files takes every article from the two lists in G_Database.G and copies each
 * attached file that still points at the local store, the server store or an outside path into the
 * given folder. It then rewrites the article's link to a $PRJ$ path and saves both lists to
 * BA-Database.xml under the project path. Docking_Projektbaum_SaveTree writes TreeProject to
 * BA-Structure.xml in the same folder. Docking_Projektbaum_ClearTree resets G_ProjectCache.G.Path
 * to an empty string, so both saves must run before it.
 */
using MahApps.Metro;
using MahApps.Metro.Controls;
using MahApps.Metro.IconPacks;
using Microsoft.Win32;
using Newtonsoft.Json;
using org.matheval;
using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml.Linq;

namespace BELDANOR
{
    public partial class MainWindow : MetroWindow, IDropTarget, INotifyPropertyChanged
    {
        #region Methods - Events - Project Backup

        /// <summary>
        /// Copies the up to four attached files of every article into
        /// _pathtemp\XFilesArticle\&lt;manufacturer&gt;\&lt;function&gt;\ and replaces each link
        /// with a $PRJ$ index. It then writes both article lists to BA-Database.xml in the
        /// project's XFilesProject folder. Links that already contain $PRJ$ are left alone, so
        /// running it a second time copies nothing new for those links. Any exception stops the
        /// loop before the save, but files copied up to that point stay in place.
        /// </summary>
        private void Docking_Backup_Files(string _pathtempdatabase, string _pathtemp)
        {
            try
            {
                // Sets the wait cursor for the whole application. It is reset after the catch, so
                // it is also cleared when an error is shown.
                Mouse.OverrideCursor = Cursors.Wait;

                List<Classes.Article> template1 = new List<Classes.Article>();
                List<Classes.Article> template2 = new List<Classes.Article>();

                //holt die aktuelle Datenbank
                template1 = G_Database.G.GetDefaultAllArticlesPages();
                // Both lists go through the same four-slot handling below and are saved together
                // in one call, so a change to one loop usually has to be made in the other as
                // well.
                template2 = G_Database.G.GetDefaultAllAdditionalArticlesPages();

                //tauscht default-db-path in project-path
                foreach (Classes.Article art in template1)
                {
                    //----------------------------------------------------------
                    //File 1
                    //----------------------------------------------------------
                    if (art.File_Path_1.Length > 0)
                    {
                        //Damit Artikelübergreifende dokumente nicht im selben ordner sind...
                        string manufacturer_temp = (art.Manufacturer_Long.Length == 1) && art.Manufacturer_Long.Contains(" ") ? "M" : art.Manufacturer_Long;
                        // This assignment decides the manufacturer folder. Manufacturer_Long is
                        // used as it is whenever it has at least one character, and an empty value
                        // gives "M". For example, "" becomes "M" and "MfrA" stays "MfrA".
                        manufacturer_temp = art.Manufacturer_Long.Length > 0 ? art.Manufacturer_Long : "M";

                        string function_temp = (art.File_Function_1.Length == 1) && art.File_Function_1.Contains(" ") ? "F" : art.File_Function_1;
                        // The function folder follows the same rule for File_Function_1: an empty
                        // value becomes "F", and any other value, such as "Datasheet", is used
                        // unchanged.
                        function_temp = art.File_Function_1.Length > 0 ? art.File_Function_1 : "F";

                        string filename = "";
                        string srcpath = "";
                        string dstpath = "";
                        string dstindex = "";
                        string dstdir = "";

                        #region

                        //---------------------
                        //lokale Datei wenn vorhanden nutzen
                        if (art.File_Path_1.Contains("$DB$"))
                        {
                            // Maps the local store to a real path. For example, "$DB$\Sub\doc.pdf"
                            // becomes <Pfad_ResourcenXLocal>\Article\XFilesArticle\Sub\doc.pdf.
                            // The replace only matches when the token is followed by a backslash.
                            srcpath = art.File_Path_1.Replace(@"$DB$\", G_Settings.G.Pfad_ResourcenXLocal + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            // Only the file name is kept, so the "Sub" folder of the source is
                            // dropped. The copy lands in
                            // _pathtemp\XFilesArticle\MfrA\Datasheet\doc.pdf.
                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            // The stored link starts with $PRJ$ where the copy path has
                            // _pathtemp\XFilesArticle, giving $PRJ$\MfrA\Datasheet\doc.pdf.
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        if (art.File_Path_1.Contains("$DBSRV$"))
                        {
                            // Same mapping for the server store: "$DBSRV$\X\a.dwg" resolves under
                            // <Pfad_ResourcenXServer>\Article\XFilesArticle\X\a.dwg. "$DBSRV$"
                            // does not contain "$DB$", so the branch above is not also taken.
                            srcpath = art.File_Path_1.Replace(@"$DBSRV$\", G_Settings.G.Pfad_ResourcenXServer + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        //-----------------
                        //inter-article...
                        if (!art.File_Path_1.Contains("$PRJ$") && !art.File_Path_1.Contains("$DB$") && !art.File_Path_1.Contains("$DBSRV$"))
                        {
                            // A link without any of the three tokens is taken as a complete path.
                            // For example, "C:\Docs\manual.pdf" is copied from there as
                            // manual.pdf. A link that contains $PRJ$ matches none of the branches
                            // and keeps its empty paths.
                            srcpath = art.File_Path_1;
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }

                        //---------------------
                        //prj_ doesnt exist
                        if (!art.File_Path_1.Contains("$PRJ$"))
                        {
                            // The target folder is created even when the source file is missing,
                            // so empty manufacturer/function folders can appear.
                            if (!Directory.Exists(dstdir)) { Directory.CreateDirectory(dstdir); }
                            // An existing target is never overwritten. Two articles with the same
                            // manufacturer, function and file name therefore share the file that
                            // was copied first.
                            if (!File.Exists(dstpath) && File.Exists(srcpath))
                            {
                                File.Copy(srcpath, dstpath);
                            }
                            // The link is rewritten even when nothing was copied because the
                            // source is missing, so afterwards it points into the project folder
                            // whether or not the file arrived there.
                            art.File_Path_1 = dstindex;
                        }

                        #endregion
                    }

                    //----------------------------------------------------------
                    //File 2
                    //----------------------------------------------------------
                    if (art.File_Path_2.Length > 0)
                    {
                        //Damit Artikelübergreifende dokumente nicht im selben ordner sind...
                        string manufacturer_temp = (art.Manufacturer_Long.Length == 1) && art.Manufacturer_Long.Contains(" ") ? "M" : art.Manufacturer_Long;
                        // Slot 2 shares the manufacturer folder of slot 1, so all files of one
                        // article end up under the same manufacturer folder and are separated only
                        // by their function folder.
                        manufacturer_temp = art.Manufacturer_Long.Length > 0 ? art.Manufacturer_Long : "M";

                        string function_temp = (art.File_Function_2.Length == 1) && art.File_Function_2.Contains(" ") ? "F" : art.File_Function_2;
                        function_temp = art.File_Function_2.Length > 0 ? art.File_Function_2 : "F";

                        string filename = "";
                        string srcpath = "";
                        string dstpath = "";
                        string dstindex = "";
                        string dstdir = "";

                        #region

                        //---------------------
                        //lokale Datei wenn vorhanden nutzen
                        if (art.File_Path_2.Contains("$DB$"))
                        {
                            // Same local mapping, now for File_Path_2. For example,
                            // "$DB$\pump.pdf" with an empty File_Function_2 ends up as
                            // $PRJ$\<manufacturer>\F\pump.pdf.
                            srcpath = art.File_Path_2.Replace(@"$DB$\", G_Settings.G.Pfad_ResourcenXLocal + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        if (art.File_Path_2.Contains("$DBSRV$"))
                        {
                            // Server-store link of slot 2. It is resolved against
                            // Pfad_ResourcenXServer in place of the local path and then stored
                            // like a local one.
                            srcpath = art.File_Path_2.Replace(@"$DBSRV$\", G_Settings.G.Pfad_ResourcenXServer + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        //-----------------
                        //inter-article...
                        if (!art.File_Path_2.Contains("$PRJ$") && !art.File_Path_2.Contains("$DB$") && !art.File_Path_2.Contains("$DBSRV$"))
                        {
                            // An outside path in slot 2 is copied by its file name alone. Two
                            // slots with the same function and file name from different folders
                            // therefore collapse into one target.
                            srcpath = art.File_Path_2;
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }

                        //---------------------
                        //prj_ doesnt exist
                        if (!art.File_Path_2.Contains("$PRJ$"))
                        {
                            if (!Directory.Exists(dstdir)) { Directory.CreateDirectory(dstdir); }
                            // Skips the copy when the target already exists, for example when slot
                            // 1 of another article already brought in the same file under the same
                            // folders.
                            if (!File.Exists(dstpath) && File.Exists(srcpath))
                            {
                                File.Copy(srcpath, dstpath);
                            }
                            // From here on, File_Path_2 contains $PRJ$, so a later run treats this
                            // slot as already handled.
                            art.File_Path_2 = dstindex;
                        }

                        #endregion
                    }

                    //----------------------------------------------------------
                    //File 3
                    //----------------------------------------------------------
                    if (art.File_Path_3.Length > 0)
                    {
                        //Damit Artikelübergreifende dokumente nicht im selben ordner sind...
                        string manufacturer_temp = (art.Manufacturer_Long.Length == 1) && art.Manufacturer_Long.Contains(" ") ? "M" : art.Manufacturer_Long;
                        // The manufacturer folder for slot 3 is worked out again from the same
                        // field, so it always matches slots 1 and 2 of this article.
                        manufacturer_temp = art.Manufacturer_Long.Length > 0 ? art.Manufacturer_Long : "M";

                        string function_temp = (art.File_Function_3.Length == 1) && art.File_Function_3.Contains(" ") ? "F" : art.File_Function_3;
                        function_temp = art.File_Function_3.Length > 0 ? art.File_Function_3 : "F";

                        string filename = "";
                        string srcpath = "";
                        string dstpath = "";
                        string dstindex = "";
                        string dstdir = "";

                        #region

                        //---------------------
                        //lokale Datei wenn vorhanden nutzen
                        if (art.File_Path_3.Contains("$DB$"))
                        {
                            // Local-store link of slot 3. The part after "$DB$\" is appended below
                            // Article\XFilesArticle of the local resource path.
                            srcpath = art.File_Path_3.Replace(@"$DB$\", G_Settings.G.Pfad_ResourcenXLocal + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        if (art.File_Path_3.Contains("$DBSRV$"))
                        {
                            // Server-store link of slot 3, resolved the same way against the
                            // server resource path.
                            srcpath = art.File_Path_3.Replace(@"$DBSRV$\", G_Settings.G.Pfad_ResourcenXServer + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        //-----------------
                        //inter-article...
                        if (!art.File_Path_3.Contains("$PRJ$") && !art.File_Path_3.Contains("$DB$") && !art.File_Path_3.Contains("$DBSRV$"))
                        {
                            // Outside path of slot 3. Path.GetFileName returns everything after
                            // the last separator, so "D:\a\b\c.txt" gives c.txt.
                            srcpath = art.File_Path_3;
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }

                        //---------------------
                        //prj_ doesnt exist
                        if (!art.File_Path_3.Contains("$PRJ$"))
                        {
                            if (!Directory.Exists(dstdir)) { Directory.CreateDirectory(dstdir); }
                            // File.Copy only runs when the source exists and the target does not,
                            // so a missing source leaves the slot without a physical file.
                            if (!File.Exists(dstpath) && File.Exists(srcpath))
                            {
                                File.Copy(srcpath, dstpath);
                            }
                            // Slot 3 now holds the $PRJ$ index built above.
                            art.File_Path_3 = dstindex;
                        }

                        #endregion
                    }

                    //----------------------------------------------------------
                    //File 4
                    //----------------------------------------------------------
                    if (art.File_Path_4.Length > 0)
                    {
                        //Damit Artikelübergreifende dokumente nicht im selben ordner sind...
                        string manufacturer_temp = (art.Manufacturer_Long.Length == 1) && art.Manufacturer_Long.Contains(" ") ? "M" : art.Manufacturer_Long;
                        // The fourth and last slot of an article uses the same folder rules. An
                        // empty File_Function_4 puts its file under the "F" folder.
                        manufacturer_temp = art.Manufacturer_Long.Length > 0 ? art.Manufacturer_Long : "M";

                        string function_temp = (art.File_Function_4.Length == 1) && art.File_Function_4.Contains(" ") ? "F" : art.File_Function_4;
                        function_temp = art.File_Function_4.Length > 0 ? art.File_Function_4 : "F";

                        string filename = "";
                        string srcpath = "";
                        string dstpath = "";
                        string dstindex = "";
                        string dstdir = "";

                        #region

                        //---------------------
                        //lokale Datei wenn vorhanden nutzen
                        if (art.File_Path_4.Contains("$DB$"))
                        {
                            // Local-store link of slot 4, resolved against Pfad_ResourcenXLocal.
                            srcpath = art.File_Path_4.Replace(@"$DB$\", G_Settings.G.Pfad_ResourcenXLocal + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        if (art.File_Path_4.Contains("$DBSRV$"))
                        {
                            // Server-store link of slot 4, resolved against Pfad_ResourcenXServer.
                            srcpath = art.File_Path_4.Replace(@"$DBSRV$\", G_Settings.G.Pfad_ResourcenXServer + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        //-----------------
                        //inter-article...
                        if (!art.File_Path_4.Contains("$PRJ$") && !art.File_Path_4.Contains("$DB$") && !art.File_Path_4.Contains("$DBSRV$"))
                        {
                            // Outside path of slot 4, which is used directly as the copy source.
                            srcpath = art.File_Path_4;
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }

                        //---------------------
                        //prj_ doesnt exist
                        if (!art.File_Path_4.Contains("$PRJ$"))
                        {
                            if (!Directory.Exists(dstdir)) { Directory.CreateDirectory(dstdir); }
                            // Copy of slot 4 under the same rule: no overwrite and no copy from a
                            // missing source.
                            if (!File.Exists(dstpath) && File.Exists(srcpath))
                            {
                                File.Copy(srcpath, dstpath);
                            }
                            // Slot 4 now points into the project as well, which finishes this
                            // article of the first list.
                            art.File_Path_4 = dstindex;
                        }

                        #endregion
                    }
                }

                // The second list gets exactly the same treatment and uses the same target tree. A
                // file that one article of the first list has already copied is therefore reused
                // here rather than copied again.
                foreach (Classes.Article art in template2)
                {
                    //----------------------------------------------------------
                    //File 1
                    //----------------------------------------------------------
                    if (art.File_Path_1.Length > 0)
                    {
                        //Damit Artikelübergreifende dokumente nicht im selben ordner sind...
                        string manufacturer_temp = (art.Manufacturer_Long.Length == 1) && art.Manufacturer_Long.Contains(" ") ? "M" : art.Manufacturer_Long;
                        // Manufacturer folder for articles of the second list: Manufacturer_Long
                        // when it is not empty, otherwise "M".
                        manufacturer_temp = art.Manufacturer_Long.Length > 0 ? art.Manufacturer_Long : "M";

                        string function_temp = (art.File_Function_1.Length == 1) && art.File_Function_1.Contains(" ") ? "F" : art.File_Function_1;
                        function_temp = art.File_Function_1.Length > 0 ? art.File_Function_1 : "F";

                        string filename = "";
                        string srcpath = "";
                        string dstpath = "";
                        string dstindex = "";
                        string dstdir = "";

                        #region

                        //---------------------
                        //lokale Datei wenn vorhanden nutzen
                        if (art.File_Path_1.Contains("$DB$"))
                        {
                            // Local-store link in slot 1 of a second-list article, mapped like
                            // those of the first list.
                            srcpath = art.File_Path_1.Replace(@"$DB$\", G_Settings.G.Pfad_ResourcenXLocal + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        if (art.File_Path_1.Contains("$DBSRV$"))
                        {
                            // Server-store link in slot 1 of a second-list article.
                            srcpath = art.File_Path_1.Replace(@"$DBSRV$\", G_Settings.G.Pfad_ResourcenXServer + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        //-----------------
                        //inter-article...
                        if (!art.File_Path_1.Contains("$PRJ$") && !art.File_Path_1.Contains("$DB$") && !art.File_Path_1.Contains("$DBSRV$"))
                        {
                            // Outside path in slot 1 of a second-list article. It is copied from
                            // the given location when that file exists.
                            srcpath = art.File_Path_1;
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }

                        //---------------------
                        //prj_ doesnt exist
                        if (!art.File_Path_1.Contains("$PRJ$"))
                        {
                            if (!Directory.Exists(dstdir)) { Directory.CreateDirectory(dstdir); }
                            // The existence check is shared across both lists, so the first list
                            // wins when names collide.
                            if (!File.Exists(dstpath) && File.Exists(srcpath))
                            {
                                File.Copy(srcpath, dstpath);
                            }
                            // Rewrites slot 1 to its project index.
                            art.File_Path_1 = dstindex;
                        }

                        #endregion
                    }

                    //----------------------------------------------------------
                    //File 2
                    //----------------------------------------------------------
                    if (art.File_Path_2.Length > 0)
                    {
                        //Damit Artikelübergreifende dokumente nicht im selben ordner sind...
                        string manufacturer_temp = (art.Manufacturer_Long.Length == 1) && art.Manufacturer_Long.Contains(" ") ? "M" : art.Manufacturer_Long;
                        // Slot 2 of the second list, which uses the same manufacturer folder as
                        // slot 1 of the same article.
                        manufacturer_temp = art.Manufacturer_Long.Length > 0 ? art.Manufacturer_Long : "M";

                        string function_temp = (art.File_Function_2.Length == 1) && art.File_Function_2.Contains(" ") ? "F" : art.File_Function_2;
                        function_temp = art.File_Function_2.Length > 0 ? art.File_Function_2 : "F";

                        string filename = "";
                        string srcpath = "";
                        string dstpath = "";
                        string dstindex = "";
                        string dstdir = "";

                        #region

                        //---------------------
                        //lokale Datei wenn vorhanden nutzen
                        if (art.File_Path_2.Contains("$DB$"))
                        {
                            // Local-store link in slot 2 of a second-list article.
                            srcpath = art.File_Path_2.Replace(@"$DB$\", G_Settings.G.Pfad_ResourcenXLocal + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        if (art.File_Path_2.Contains("$DBSRV$"))
                        {
                            // Server-store link in slot 2 of a second-list article.
                            srcpath = art.File_Path_2.Replace(@"$DBSRV$\", G_Settings.G.Pfad_ResourcenXServer + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        //-----------------
                        //inter-article...
                        if (!art.File_Path_2.Contains("$PRJ$") && !art.File_Path_2.Contains("$DB$") && !art.File_Path_2.Contains("$DBSRV$"))
                        {
                            // Outside path in slot 2 of a second-list article.
                            srcpath = art.File_Path_2;
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }

                        //---------------------
                        //prj_ doesnt exist
                        if (!art.File_Path_2.Contains("$PRJ$"))
                        {
                            if (!Directory.Exists(dstdir)) { Directory.CreateDirectory(dstdir); }
                            // Copies slot 2 only when there is a source file and no target yet.
                            if (!File.Exists(dstpath) && File.Exists(srcpath))
                            {
                                File.Copy(srcpath, dstpath);
                            }
                            // Slot 2 now holds its $PRJ$ index.
                            art.File_Path_2 = dstindex;
                        }

                        #endregion
                    }

                    //----------------------------------------------------------
                    //File 3
                    //----------------------------------------------------------
                    if (art.File_Path_3.Length > 0)
                    {
                        //Damit Artikelübergreifende dokumente nicht im selben ordner sind...
                        string manufacturer_temp = (art.Manufacturer_Long.Length == 1) && art.Manufacturer_Long.Contains(" ") ? "M" : art.Manufacturer_Long;
                        // Slot 3 of the second list. An empty File_Function_3 puts its file under
                        // the "F" folder.
                        manufacturer_temp = art.Manufacturer_Long.Length > 0 ? art.Manufacturer_Long : "M";

                        string function_temp = (art.File_Function_3.Length == 1) && art.File_Function_3.Contains(" ") ? "F" : art.File_Function_3;
                        function_temp = art.File_Function_3.Length > 0 ? art.File_Function_3 : "F";

                        string filename = "";
                        string srcpath = "";
                        string dstpath = "";
                        string dstindex = "";
                        string dstdir = "";

                        #region

                        //---------------------
                        //lokale Datei wenn vorhanden nutzen
                        if (art.File_Path_3.Contains("$DB$"))
                        {
                            // Local-store link in slot 3 of a second-list article.
                            srcpath = art.File_Path_3.Replace(@"$DB$\", G_Settings.G.Pfad_ResourcenXLocal + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        if (art.File_Path_3.Contains("$DBSRV$"))
                        {
                            // Server-store link in slot 3 of a second-list article.
                            srcpath = art.File_Path_3.Replace(@"$DBSRV$\", G_Settings.G.Pfad_ResourcenXServer + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        //-----------------
                        //inter-article...
                        if (!art.File_Path_3.Contains("$PRJ$") && !art.File_Path_3.Contains("$DB$") && !art.File_Path_3.Contains("$DBSRV$"))
                        {
                            // Outside path in slot 3 of a second-list article.
                            srcpath = art.File_Path_3;
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }

                        //---------------------
                        //prj_ doesnt exist
                        if (!art.File_Path_3.Contains("$PRJ$"))
                        {
                            if (!Directory.Exists(dstdir)) { Directory.CreateDirectory(dstdir); }
                            // Copies slot 3 under the same no-overwrite rule.
                            if (!File.Exists(dstpath) && File.Exists(srcpath))
                            {
                                File.Copy(srcpath, dstpath);
                            }
                            // Slot 3 now holds its $PRJ$ index.
                            art.File_Path_3 = dstindex;
                        }

                        #endregion
                    }

                    //----------------------------------------------------------
                    //File 4
                    //----------------------------------------------------------
                    if (art.File_Path_4.Length > 0)
                    {
                        //Damit Artikelübergreifende dokumente nicht im selben ordner sind...
                        string manufacturer_temp = (art.Manufacturer_Long.Length == 1) && art.Manufacturer_Long.Contains(" ") ? "M" : art.Manufacturer_Long;
                        // Slot 4 of the second list, the last slot handled before both lists are
                        // saved.
                        manufacturer_temp = art.Manufacturer_Long.Length > 0 ? art.Manufacturer_Long : "M";

                        string function_temp = (art.File_Function_4.Length == 1) && art.File_Function_4.Contains(" ") ? "F" : art.File_Function_4;
                        function_temp = art.File_Function_4.Length > 0 ? art.File_Function_4 : "F";

                        string filename = "";
                        string srcpath = "";
                        string dstpath = "";
                        string dstindex = "";
                        string dstdir = "";

                        #region

                        //---------------------
                        //lokale Datei wenn vorhanden nutzen
                        if (art.File_Path_4.Contains("$DB$"))
                        {
                            // Local-store link in slot 4 of a second-list article.
                            srcpath = art.File_Path_4.Replace(@"$DB$\", G_Settings.G.Pfad_ResourcenXLocal + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        if (art.File_Path_4.Contains("$DBSRV$"))
                        {
                            // Server-store link in slot 4 of a second-list article.
                            srcpath = art.File_Path_4.Replace(@"$DBSRV$\", G_Settings.G.Pfad_ResourcenXServer + @"\Article\XFilesArticle\");
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }
                        //-----------------
                        //inter-article...
                        if (!art.File_Path_4.Contains("$PRJ$") && !art.File_Path_4.Contains("$DB$") && !art.File_Path_4.Contains("$DBSRV$"))
                        {
                            // Outside path in slot 4 of a second-list article.
                            srcpath = art.File_Path_4;
                            filename = Path.GetFileName(srcpath);

                            dstpath = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                            dstdir = _pathtemp + @"\XFilesArticle\" + manufacturer_temp + @"\" + function_temp + @"\";
                            dstindex = @"$PRJ$\" + manufacturer_temp + @"\" + function_temp + @"\" + filename;
                        }

                        //---------------------
                        //prj_ doesnt exist
                        if (!art.File_Path_4.Contains("$PRJ$"))
                        {
                            if (!Directory.Exists(dstdir)) { Directory.CreateDirectory(dstdir); }
                            // Final copy check for this article.
                            if (!File.Exists(dstpath) && File.Exists(srcpath))
                            {
                                File.Copy(srcpath, dstpath);
                            }
                            // After this rewrite the loop moves on. Once both lists are done, they
                            // are saved together, which replaces the stored article data with the
                            // rewritten links.
                            art.File_Path_4 = dstindex;
                        }
                        #endregion
                    }
                }

                //speichert die Datenbank
                G_Database.G.DeleteAndSaveArticles(G_ProjectCache.G.Path + @"\XFilesProject\BA-Database.xml", template1, template2);
            }
            catch (Exception ex)
            {
                // Shows the full exception text, including the stack trace. When the error comes
                // from the loop, the database save is skipped and the old BA-Database.xml stays as
                // it was.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
            // Runs on success and after an error, so the wait cursor never stays on.
            Mouse.OverrideCursor = null;
        }

        #endregion        

        #region Methods - Events - TreeProject

        /// <summary>
        /// Writes the project tree to BA-Structure.xml under G_ProjectCache.G.Path. The root
        /// "project" element holds, in order, a "settings" element, a "default" element with the
        /// title-block data of the root node, and one element per saved child node. Any exception
        /// ends in a generic localized error message. After saving, it compares the file size
        /// before and after the write to warn about a suspiciously small result.
        /// </summary>
        private void Docking_Projektbaum_SaveTree(string trigger)
        {
            // Wait cursor for the whole save. It is cleared at the end whether or not the save
            // failed.
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                //vars
                var xml = new XElement("project");

                //projekt-settings
                var doc = new XElement("default");
                // Function-list entry. Its version comes from Save_FunctionListVersion, and its
                // path is the fixed "%" value.
                var xfuncts = new XElement("fl");
                xfuncts.Add(new XAttribute("version", Save_FunctionListVersion()));
                xfuncts.Add(new XAttribute("path", @"%"));
                // The amev entry always gets an empty version and the "%" path.
                var xamev = new XElement("amev");
                xamev.Add(new XAttribute("version", ""));
                xamev.Add(new XAttribute("path", @"%"));
                // The docking and dropdown entries only carry the "%" path.
                var xdocking = new XElement("docking");
                xdocking.Add(new XAttribute("path", @"%"));
                var xdropdown = new XElement("dropdown");
                xdropdown.Add(new XAttribute("path", @"%"));

                // Groups the four entries. The settings element is added to the root before
                // "default", so it is always the first child in the file.
                var xsettings = new XElement("settings");
                xsettings.Add(xfuncts);
                xsettings.Add(xamev);
                xsettings.Add(xdocking);
                xsettings.Add(xdropdown);
                xml.Add(xsettings);

                //alles andere...
                xml.Add(doc);

                // Each root node writes its fields as attributes of the one "default" element.
                // With no root node, "default" stays empty. A second root node would add an
                // attribute name that already exists, which throws and ends in the error message.
                foreach (TreeNodeProject parent_node in TreeProject)
                {
                    // R1 to R6 hold the header fields creator, client, project, commission,
                    // drawing number and notice.
                    doc.Add(new XAttribute("creator", parent_node.R1));
                    doc.Add(new XAttribute("client", parent_node.R2));
                    doc.Add(new XAttribute("project", parent_node.R3));
                    doc.Add(new XAttribute("commission", parent_node.R4));
                    doc.Add(new XAttribute("drawingnumber", parent_node.R5));
                    doc.Add(new XAttribute("notice", parent_node.R6));

                    // R7 to R10 hold the names and dates of the creator and the inspector.
                    doc.Add(new XAttribute("creator_name", parent_node.R7));
                    doc.Add(new XAttribute("creator_date", parent_node.R8));
                    doc.Add(new XAttribute("inspector_name", parent_node.R9));
                    doc.Add(new XAttribute("inspector_date", parent_node.R10));

                    // Three revision blocks follow. Each takes three consecutive fields, text then
                    // date then name: R11–R13, R14–R16 and R17–R19.
                    doc.Add(new XAttribute("revision1", parent_node.R11));
                    doc.Add(new XAttribute("revision1_date", parent_node.R12));
                    doc.Add(new XAttribute("revision1_name", parent_node.R13));

                    doc.Add(new XAttribute("revision2", parent_node.R14));
                    doc.Add(new XAttribute("revision2_date", parent_node.R15));
                    doc.Add(new XAttribute("revision2_name", parent_node.R16));

                    doc.Add(new XAttribute("revision3", parent_node.R17));
                    doc.Add(new XAttribute("revision3_date", parent_node.R18));
                    doc.Add(new XAttribute("revision3_name", parent_node.R19));

                    // The two images are written as child elements with their ToString text, not
                    // as attributes.
                    var image1 = new XElement("image1");
                    var image2 = new XElement("image2");
                    image1.Value = parent_node.Image1.ToString();
                    image2.Value = parent_node.Image2.ToString();
                    doc.Add(image1);
                    doc.Add(image2);

                    // Only the direct children of the root node are visited here. Each one
                    // contributes whatever XSave returns.
                    foreach (TreeNodeProject node in parent_node.Children)
                    {
                        // Nodes whose Function is "Report" are left out of the file.
                        if (node.Function != "Report")
                        {
                            // Child elements go straight under "project", after "default", in the
                            // order of the children collection.
                            xml.Add(node.XSave());
                        }
                    }
                }

                // Reads the size before the save, so it can be compared with the size after the
                // file has been overwritten.
                double oldsize = GetFileSize(G_ProjectCache.G.Path + @"\XFilesProject\BA-Structure.xml");
                xml.Save(G_ProjectCache.G.Path + @"\XFilesProject\BA-Structure.xml");
                double newsize = GetFileSize(G_ProjectCache.G.Path + @"\XFilesProject\BA-Structure.xml");

                // Warns only when the file shrank and ended up below 1.5. For example, old 12.4
                // and new 0.8 gives a warning, old 1.2 and new 1.0 gives one as well, and old 3
                // and new 2 gives none. The new file has already been written at this point and is
                // not restored.
                if (newsize < oldsize && newsize < 1.5)
                {
                    // The message labels both sizes as kB and shows them as returned by
                    // GetFileSize.
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), "Output: \nOldSize: " + oldsize.ToString() + " kB" + "\nNewSize: " + newsize.ToString() + " kB", XMessageBoxType.Error);
                }
            }
            catch (Exception)
            {
                // A fresh LanguageConverter is used here to turn the keys into the localized title
                // and text.
                LanguageConverter if_language = new LanguageConverter();
                XMessageBox.Show(if_language.ConvertInCode("LANG.IC.Error"), if_language.ConvertInCode("LANG.IC.ErrorSavingProject"), XMessageBoxType.Error);
            }
            // Clears the wait cursor after both the success path and the error path.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Closes the current project in the window: it releases the edit lock, empties the caches
        /// and collections and detaches the tree view. Afterwards G_ProjectCache.G.Path is empty,
        /// so the save methods above have no project folder to write to until a new path is set.
        /// </summary>
        private void Docking_Projektbaum_ClearTree()
        {
            try
            {
                // The lock file is only removed when this window holds the project as editor. Its
                // path is built from G_ProjectCache.G.Path, so this step has to come before the
                // path is reset below.
                if (ProjectEditor)
                {
                    // When the delete throws, the assignment below is skipped, ProjectEditor keeps
                    // its value, and the empty catch lets the method go on.
                    File.Delete(G_ProjectCache.G.Path + @"\UserLock.txt");
                }
                // Marks this window as no longer holding the project for editing.
                ProjectEditor = false;
            }
            catch
            {

            }
            // Clears the page cover index before the tree collections are emptied.
            ClearPageCoverIndex();

            // Empties the current collection instances first, so anything still bound to them sees
            // no items before they are replaced.
            TreeProject.Clear();
            TreeTemplates.Clear();

            // Resets the project path to an empty string.
            G_ProjectCache.G.Path = "";
            // G_Database.G can be null here, for example when no database was loaded, so it is
            // only cleared when present.
            if (G_Database.G != null)
                G_Database.G.Clear();

            // Refreshes the project tree view's layout after its items are gone.
            Docking_Projektbaum_Treeview.UpdateLayout();
            // Drops the project data held by the function list.
            if_functionlist.Clear_Project_Data();
            // Assigns new, empty collections in place of the cleared ones.
            TreeProject = new ObservableCollection<TreeNodeProject>();
            TreeTemplates = new ObservableCollection<TreeNodeProject>();
            // Hides the control for removing the user lock, since no project is open any more.
            Docking_Projektbaum_Remove_Userlock.Visibility = Visibility.Hidden;
            // Detaches the tree view from its item source.
            Docking_Treeview_Tree.ItemsSource = null;
        }

        #endregion
    }
}
