using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Automation;
using System.Windows.Input;
using System.Xml.Linq;
using BELDANOR.Converters;
using BELDANOR.StyleMessageBox;

namespace BELDANOR.Classes
{
    /// <summary>
    /// Migrates a project folder in stages. It backs up before each stage, upgrades the SQLite
    /// schema, then converts the database into XML files and Project.beldanor. Errors are shown in a
    /// message box rather than thrown.
    /// </summary>
    public class IF_UPDATE(nint handle) : IDisposable
    {
        private nint handle = handle;
        private LanguageConverter if_languageConverter = new();
        private bool migrationFailed;
        /// <summary>
        /// Uses zero as the handle.
        /// </summary>
        public IF_UPDATE() : this(0) { }

        #region UpdateTree
        /// <summary>
        /// UpdateTree_CheckUpDate
        /// </summary>
        public void UpdateTree_CheckUpDate(string path_project)
        {
            try
            {
                // The cursor is reset after the outer catch, so it is restored even when a step
                // fails.
                Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

                // The numbered flags match the three steps below. All stay false unless the folder
                // lacks Project.beldanor.
                bool Structure_2023_00_00 = false; // 1
                bool Structure_2023_04_00 = false; // 2
                bool LoadXXX = false; // 3
                migrationFailed = false;

                string path_project_2 = $"Data Source={path_project}\\Database.db3;Version=3;New=False;Compress=True;";
                path_project_2.Replace("\\", "/");

                using (var conn = new SQLiteConnection(path_project_2))
                {
                    conn.ParseViaFramework = true;
                    try
                    {
                        // Project.beldanor marks a folder that is already converted, and then nothing
                        // runs. LoadXXX is set whenever Project.beldanor is missing, even when
                        // Database.db3 is also missing.
                        if (!File.Exists(path_project + "\\Project.beldanor"))
                        {
                            LoadXXX = true;

                            // Checked before Open so that a folder without a database is never
                            // opened. The schema flags then stay false and only the XML step runs.
                            if (File.Exists(path_project + "\\Database.db3"))
                            {
                                conn.Open();
                                // The transaction wraps a read-only query and is committed right
                                // after reading.
                                using (var cmd = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table'", conn))
                                using (var transaction = conn.BeginTransaction())
                                using (var reader = cmd.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        string tableName = reader.GetString(0);
                                        if (tableName.Equals("Project", StringComparison.OrdinalIgnoreCase))
                                        {
                                            Structure_2023_00_00 = true;  // Tablo "Project" adına sahip kaydı bulduk
                                            Structure_2023_04_00 = true;   // Tablo "Project" adına sahip kaydı bulduk
                                        }
                                        if (tableName.Equals("Projecttree", StringComparison.OrdinalIgnoreCase))
                                        {
                                            Structure_2023_00_00 = false;
                                            Structure_2023_04_00 = true;
                                        }
                                    }
                                    reader.Close();
                                    transaction.Commit();
                                }
                                conn.Close();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
                    }
                }
             
                // The steps must run in this order. The 2023.04 step renames Project to
                // Projecttree, the 2023.11 step renames Projecttree to Tree, and the XML step
                // reads Tree. A "Project" database sets both flags and goes through all three
                // steps. A "Projecttree" database skips the first step.
                if (Structure_2023_00_00)
                { 
                    UpdateTree_Backup(path_project, " 2023.00"); // Backup
                    UpdateTree_2023_04(path_project);
                }
                // Errors inside each step are reported there and not rethrown. A failed schema step
                // does not stop the next schema step, but the XML step is then skipped. A failed
                // backup is rethrown and stops all steps that follow it.
                if (Structure_2023_04_00)
                { 
                    UpdateTree_Backup(path_project, " 2023.04"); // Backup
                    UpdateTree_2023_11(path_project);
                }
                if (LoadXXX && !migrationFailed)
                { 
                    UpdateTree_Backup(path_project, " 2023.09"); // Backup
                    UpdateTree_2023_XML(path_project); 
                }
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }

            Mouse.OverrideCursor = null;
        }
        /// <summary>
        /// UpdateTree_2023_04
        /// </summary>
        private void UpdateTree_2023_04(string path_project)
        {
            try
            {
                string path_project_2 = $"Data Source={path_project}\\Database.db3;Version=3;New=False;Compress=True;";
                path_project_2.Replace("\\", "/");

                using var conn = new SQLiteConnection(path_project_2);
                conn.ParseViaFramework = true;
                try
                {
                    conn.Open();
                    Thread.Sleep(100);

                    // All schema changes share one transaction. An exception before Commit leaves
                    // the transaction undisposed-committed, so it is rolled back on Dispose. The
                    // database then keeps its old schema and gains no marker table.
                    using (var cmd = new SQLiteCommand(conn))
                    using (var transaction = conn.BeginTransaction())
                    {
                        // The rename must come first, because every following statement addresses
                        // the table as Projecttree.
                        cmd.CommandText = $"ALTER TABLE Project RENAME TO Projecttree;";
                        cmd.ExecuteNonQuery();

                        // ALTER TABLE ADD COLUMN appends at the end of the table, and
                        // UpdateXML_Project reads Tree by position. Version must land at ordinal
                        // 54 and Template at 55, so the original Project table must have exactly
                        // 54 columns (0 to 53). Keep these statements in this order.
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN Version TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN Template TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();

                        // RC1 to RC30 become ordinals 56 to 85 in UpdateXML_Project. Adding,
                        // removing or reordering any of them shifts every later read.
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC1 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC2 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC3 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC4 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC5 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC6 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC7 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC8 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC9 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC10 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC11 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC12 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC13 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC14 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC15 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC16 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC17 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC18 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC19 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC20 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC21 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC22 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC23 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC24 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC25 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC26 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC27 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC28 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC29 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Projecttree ADD COLUMN RC30 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();

                        // UpdateXML_Components reads FunctionPlace at ordinal 25, so Components
                        // must have exactly 25 columns (0 to 24) before this step. Factor then
                        // lands at 26 and KEY_1 to KEY_20 at 27 to 46.
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN FunctionPlace TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN Factor TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_1 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_2 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_3 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_4 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_5 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_6 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_7 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_8 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_9 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_10 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_11 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_12 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_13 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_14 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_15 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_16 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_17 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_18 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_19 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Components ADD COLUMN KEY_20 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();

                        // Rows in Ports are not carried over. Interfaces is created empty.
                        cmd.CommandText = $"DROP TABLE Ports;";
                        cmd.ExecuteNonQuery();
                        // The 21 columns here are ordinals 0 to 20 in UpdateXML_Interfaces. The
                        // 2023.11 step appends Gateway, DomainNameSystem1, DomainNameSystem2 and
                        // Subnetmask as 21 to 24, in that order. 'Group' is quoted because GROUP
                        // is an SQL keyword.
                        cmd.CommandText = $"CREATE TABLE Interfaces (PageID TEXT, ComponentID TEXT, InterfaceID TEXT, Link_PageID TEXT, Link_ComponentID TEXT, Link_InterfaceID TEXT, Key TEXT, Counter TEXT, Type TEXT, Alias TEXT, 'Group' TEXT, Protocol TEXT, Address TEXT, HardwareAddress TEXT, Ports TEXT, Tag TEXT, Options TEXT, Login TEXT, Note TEXT, Comment TEXT, Mark TEXT);";
                        cmd.ExecuteNonQuery();

                        // An empty marker table named after the schema version. The name is quoted
                        // because it starts with a digit.
                        cmd.CommandText = $"CREATE TABLE '2023_04' (Version TEXT);";
                        cmd.ExecuteNonQuery();
                    
                        transaction.Commit();
                    }
                    conn.Close();
                    // Shown only after Commit succeeded.
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Information"), if_languageConverter.ConvertInCode("LANG.IC.UpdateSuccessfully04"), XMessageBoxType.Information);
                }
                catch (Exception ex)
                {
                    migrationFailed = true;
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
                }
                // Closing an already closed connection does nothing. The using declaration
                // disposes it in any case.
                conn.Close();
            }
            catch (Exception ex)
            {
                migrationFailed = true;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        /// <summary>
        /// Upgrades the 2023.04 schema. It renames Projecttree to Tree, appends columns and adds
        /// the Descriptions table and a marker table.
        /// </summary>
        private void UpdateTree_2023_11(string path_project)
        {
            try
            {
                string path_project_2 = $"Data Source={path_project}\\Database.db3;Version=3;New=False;Compress=True;";
                path_project_2.Replace("\\", "/");

                using var conn = new SQLiteConnection(path_project_2);
                conn.ParseViaFramework = true;
                try
                {
                    conn.Open();
                    Thread.Sleep(100);

                    using (var cmd = new SQLiteCommand(conn))
                    using (var transaction = conn.BeginTransaction())
                    {
                        // UpdateXML_Project later selects from Tree, so this rename is required
                        // before the XML step.
                        cmd.CommandText = $"ALTER TABLE Projecttree RENAME TO Tree;";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = $"ALTER TABLE Interfaces ADD COLUMN Gateway TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Interfaces ADD COLUMN DomainNameSystem1 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Interfaces ADD COLUMN DomainNameSystem2 TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE Interfaces ADD COLUMN Subnetmask TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();

                        // UpdateXML_Moduls reads Power at ordinal 7, so Moduls must have 7 columns
                        // (0 to 6) before this step. Size lands at 8.
                        cmd.CommandText = $"ALTER TABLE Moduls ADD COLUMN Power TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = $"ALTER TABLE Moduls ADD COLUMN Size TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();

                        cmd.CommandText = $"ALTER TABLE ModulIOs ADD COLUMN Type TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE ModulIOs ADD COLUMN Communication TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = $"ALTER TABLE ModulIOs ADD COLUMN Number TEXT DEFAULT '';";
                        cmd.ExecuteNonQuery();

                        // 'Index' is quoted because INDEX is an SQL keyword.
                        cmd.CommandText = $"CREATE TABLE Descriptions (PageID TEXT, DescriptionID TEXT, 'Index' TEXT, Name TEXT, Local_System_Key TEXT, Local_System_Name TEXT, Local_System_Description TEXT, Description TEXT, Path TEXT);";
                        cmd.ExecuteNonQuery();

                        // An empty marker table for this schema version. It is quoted because the
                        // name starts with a digit.
                        cmd.CommandText = $"CREATE TABLE '2023_11' (Version TEXT);";
                        cmd.ExecuteNonQuery();

                        // Same rule as the 2023.04 step: any failure before this line rolls back
                        // every change in the block.
                        transaction.Commit();
                    }
                    conn.Close();
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Information"), if_languageConverter.ConvertInCode("LANG.IC.UpdateSuccessfully09"), XMessageBoxType.Information);
                }
                catch (Exception ex)
                {
                    migrationFailed = true;
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                migrationFailed = true;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        /// <summary>
        /// Final step. It loads all tables, groups rows by PageID into pages, saves them, writes
        /// Project.beldanor, deletes the database and renames the old config files.
        /// </summary>
        private void UpdateTree_2023_XML(string path_project)
        {
            try
            {
                //Database loaded
                bool hasDatabase = File.Exists(path_project + "\\Database.db3");
                UpdateXML_Project(path_project);
                Database database = new(); 
                List<DatabaseModul> Moduls = [];
                List<DatabaseModulIO> IOs = [];
                List<DatabaseComponent> Components = [];
                List<DatabaseDatapoint> Datapoints = [];
                List<DatabaseInterface> Interfaces = [];
                List<DatabaseWire> Wires = [];
                List<DatabaseArticle> Articles = [];
                List<DatabaseArticle> AdditionalArticles = [];
                Moduls = UpdateXML_Moduls(path_project);
                IOs = UpdateXML_IOs(path_project);
                Components = UpdateXML_Components(path_project);
                Datapoints = UpdateXML_Datapoints(path_project);
                Interfaces = UpdateXML_Interfaces(path_project);
                Wires = UpdateXML_Wires(path_project);
                Articles = UpdateXML_Articles(path_project);
                AdditionalArticles = UpdateXML_AdditionalArticles(path_project);
                //
                List<string> UniqueList = [];
                foreach (DatabaseModul item in Moduls)
                {
                    if (!UniqueList.Contains(item.PageID))
                    {
                        UniqueList.Add(item.PageID);
                    }
                }
                foreach (DatabaseModulIO item in IOs)
                {
                    if (!UniqueList.Contains(item.PageID))
                    {
                        UniqueList.Add(item.PageID);
                    }
                }
                foreach (DatabaseComponent item in Components)
                {
                    if (!UniqueList.Contains(item.PageID))
                    {
                        UniqueList.Add(item.PageID);
                    }
                }
                foreach (DatabaseDatapoint item in Datapoints)
                {
                    if (!UniqueList.Contains(item.PageID))
                    {
                        UniqueList.Add(item.PageID);
                    }
                }
                foreach (DatabaseInterface item in Interfaces)
                {
                    if (!UniqueList.Contains(item.PageID))
                    {
                        UniqueList.Add(item.PageID);
                    }
                }
                foreach (DatabaseWire item in Wires)
                {
                    if (!UniqueList.Contains(item.PageID))
                    {
                        UniqueList.Add(item.PageID);
                    }
                }
                foreach (DatabaseArticle item in Articles)
                {
                    if (!UniqueList.Contains(item.PageID))
                    {
                        UniqueList.Add(item.PageID);
                    }
                }
                foreach (DatabaseArticle item in AdditionalArticles)
                {
                    if (!UniqueList.Contains(item.PageID))
                    {
                        UniqueList.Add(item.PageID);
                    }
                }
                //
                foreach (var Page in UniqueList)
                {
                    DatabasePage databasePage = new(Page);
                    databasePage.DatabaseModuls.AddRange(Moduls.Where(x => x.PageID == Page).ToList());
                    databasePage.DatabaseModulIOs.AddRange(IOs.Where(x => x.PageID == Page).ToList());
                    databasePage.DatabaseComponents.AddRange(Components.Where(x => x.PageID == Page).ToList());
                    databasePage.DatabaseDatapoints.AddRange(Datapoints.Where(x => x.PageID == Page).ToList());
                    databasePage.DatabaseInterfaces.AddRange(Interfaces.Where(x => x.PageID == Page).ToList());
                    databasePage.DatabaseWires.AddRange(Wires.Where(x => x.PageID == Page).ToList());
                    databasePage.DatabaseArticles.AddRange(Articles.Where(x => x.PageID == Page).ToList());
                    databasePage.DatabaseAdditionalArticles.AddRange(AdditionalArticles.Where(x => x.PageID == Page).ToList());
                    database.DatabasePages.Add(databasePage);
                }
                //Database unloaded    
                // A table that could not be read completely keeps the database unconverted.
                if (migrationFailed && hasDatabase)
                {
                    throw new InvalidOperationException("Database.db3 could not be read completely.");
                }
                database.XSave();
                database.Clear();
                // Project.beldanor is written only after XSave returns. If XSave throws, the database
                // is kept and the next check repeats the conversion. Once this file exists,
                // UpdateTree_CheckUpDate skips all migration.
                XElement BELDANOR = new("project");
                BELDANOR.Add(new XAttribute("version", "2023.11"));
                BELDANOR.Save(path_project + "\\Project.beldanor");
                // The database is deleted only after Project.beldanor is saved. Every reader above has
                // already finished with it.
                File.Delete(path_project + "\\Database.db3");
                // RenameFile skips missing files. FileInfo.MoveTo throws if the target name
                // already exists. That jumps to the catch, which skips the remaining renames and
                // the success message.
                RenameFile($"{path_project}\\XFilesProject\\Key.config", "BA-Key.config");
                RenameFile($"{path_project}\\XFilesProject\\ISPASP.config", "BA-Default.config");
                RenameFile($"{path_project}\\XFilesProject\\FL_Data.config", "BA-Fl.config");
                RenameFile($"{path_project}\\XFilesProject\\FL_Data_Project.xlsx", "BA-Fl.xlsx");
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Information"), if_languageConverter.ConvertInCode("LANG.IC.UpdateSuccessfully12"), XMessageBoxType.Information);
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        #endregion

        #region Tools
        /// <summary>
        /// UpdateTree_Backup
        /// </summary>
        private void UpdateTree_Backup(string path_project, string BackupName)
        {
            if (path_project != null)
            {
                // A GUID-named folder under the temp path keeps runs from sharing a staging
                // folder.
                string path = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString();
                try
                {
                    // CreateDirectory does nothing if the folder already exists.
                    Directory.CreateDirectory(path_project + "\\XBackup\\");
                    DateTime dateTime = DateTime.Now;
                    string datestr = string.Format("{0:yyyyMMdd HHmm}", dateTime);
                    DirectoryInfo directoryinfo = new(path_project);
                    // ZipFile.CreateFromDirectory throws if the target zip exists. A backup with
                    // the same suffix is therefore replaced. It is deleted before the copy so it
                    // is not packed into itself.
                    if (File.Exists(path_project + "\\XBackup\\" + directoryinfo.Name + BackupName + ".zip"))
                    {
                        File.Delete(path_project + "\\XBackup\\" + directoryinfo.Name + BackupName + ".zip");
                    }

                    // The project is copied to a temporary folder first, so UserLock.txt can be
                    // left out without touching the original. The copy includes XBackup, so older
                    // backups with other suffixes end up inside the new zip. For example, the "
                    // 2023.04" zip contains the " 2023.00" zip.
                    CopyFilesRecursively(path_project, path);
                    // Removed from the copy only. The lock file in the project folder stays.
                    if (File.Exists(path + "\\UserLock.txt"))
                    {
                        File.Delete(path + "\\UserLock.txt");
                    }

                    // includeBaseDirectory is false, so entries are stored relative to the project
                    // root.
                    System.IO.Compression.ZipFile.CreateFromDirectory(path, path_project + "\\XBackup\\" + directoryinfo.Name + BackupName + ".zip", System.IO.Compression.CompressionLevel.Fastest, false);
                    Directory.Delete(path, true);
                }
                catch (Exception)
                {
                    // Without a backup no step may run; UpdateTree_CheckUpDate shows the error.
                    throw;
                }
            }
        }
        /// <summary>
        /// CopyFilesRecursively
        /// </summary>
        private static void CopyFilesRecursively(string sourcePath, string targetPath)
        {
            //Now Create all of the directories
            foreach (string dirPath in Directory.GetDirectories(sourcePath, "*", SearchOption.AllDirectories))
            {
                Directory.CreateDirectory(dirPath.Replace(sourcePath, targetPath));
            }

            //Copy all the files & Replaces any files with the same name
            foreach (string newPath in Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories))
            {
                // Overwrites existing files in the target.
                File.Copy(newPath, newPath.Replace(sourcePath, targetPath), true);
            }
        }
        /// <summary>
        /// GetStringBetweenCharacters
        /// </summary>
        private static string GetStringBetweenCharacters(string input, char charFrom, char charTo)
        {
            int posFrom = input.IndexOf(charFrom);
            if (posFrom != -1) //if found char
            {
                // The search starts after posFrom, so equal delimiters find the second occurrence.
                int posTo = input.IndexOf(charTo, posFrom + 1);
                if (posTo != -1) //if found char
                {
                    return input.Substring(posFrom + 1, posTo - posFrom - 1);
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// RenameFile
        /// </summary>
        public void RenameFile(string filePath, string newName)
        {
            if (File.Exists(filePath))
            {
                FileInfo fileInfo = new FileInfo(filePath);

                // Yeni dosya adını oluştur ve taşı
                fileInfo.MoveTo(fileInfo.Directory.FullName + "\\" + newName);
            }
        }
        #endregion

        #region UpdateTree_2023_09
        /// <summary>
        /// UpdateXML_Project
        /// </summary>
        private void UpdateXML_Project(string path_project)
        {
            try
            {
                TreeNodeProject treeProject = new();
                string connectionstring = $"Data Source={path_project}\\Database.db3;Version=3;New=False;Compress=True;";
                List<Project> ProjectList = [];

                // Any read error ends reading and marks the migration as failed. The tree is then
                // built from the rows read so far.
                try
                {
                    using var conn = new SQLiteConnection(connectionstring);
                    conn.ParseViaFramework = true;
                    conn.Open();

                    using (var cmd = new SQLiteCommand(conn))
                    using (var transaction = conn.BeginTransaction())
                    {
                        cmd.CommandText = $"SELECT * FROM Tree;";
                        var rdrpro = cmd.ExecuteReader();
                        while (rdrpro.Read())
                        {
                            // Every column is read by position from SELECT *, so the Tree layout
                            // must match these ordinals exactly. GetString throws on NULL or
                            // non-text values. The catch below then keeps only the rows read so
                            // far.
                            Project pr = new()
                            {
                                ID = rdrpro.GetString(0),
                                ID_P = rdrpro.GetString(1),
                                Level = rdrpro.GetString(2),
                                Name = rdrpro.GetString(3),
                                Description = rdrpro.GetString(4),
                                isExpanded = false,
                                Type = rdrpro.GetString(5),
                                Format = rdrpro.GetString(6),
                                Function = rdrpro.GetString(7),
                                Mark = rdrpro.GetString(8),
                                CreatorDate = rdrpro.GetString(9),
                                Creator = rdrpro.GetString(10),
                                EditorDate = rdrpro.GetString(11),
                                Editor = rdrpro.GetString(12),
                                NoPrint = rdrpro.GetString(13) == "True" ? true : false,
                                Image1 = rdrpro.GetString(14),
                                Image2 = rdrpro.GetString(15),
                                MakroID = rdrpro.GetString(16),
                                StartpointWire = rdrpro.GetString(17),
                                KEY1 = rdrpro.GetString(18),
                                KEY2 = rdrpro.GetString(19),
                                KEY3 = rdrpro.GetString(20),
                                KEY4 = rdrpro.GetString(21),
                                KEY5 = rdrpro.GetString(22),
                                R1 = rdrpro.GetString(23),
                                R2 = rdrpro.GetString(24),
                                R3 = rdrpro.GetString(25),
                                R4 = rdrpro.GetString(26),
                                R5 = rdrpro.GetString(27),
                                R6 = rdrpro.GetString(28),
                                R7 = rdrpro.GetString(29),
                                R8 = rdrpro.GetString(30),
                                R9 = rdrpro.GetString(31),
                                R10 = rdrpro.GetString(32),
                                R11 = rdrpro.GetString(33),
                                R12 = rdrpro.GetString(34),
                                R13 = rdrpro.GetString(35),
                                R14 = rdrpro.GetString(36),
                                R15 = rdrpro.GetString(37),
                                R16 = rdrpro.GetString(38),
                                R17 = rdrpro.GetString(39),
                                R18 = rdrpro.GetString(40),
                                R19 = rdrpro.GetString(41),
                                R20 = rdrpro.GetString(42),
                                R21 = rdrpro.GetString(43),
                                R22 = rdrpro.GetString(44),
                                R23 = rdrpro.GetString(45),
                                R24 = rdrpro.GetString(46),
                                R25 = rdrpro.GetString(47),
                                R26 = rdrpro.GetString(48),
                                R27 = rdrpro.GetString(49),
                                R28 = rdrpro.GetString(50),
                                R29 = rdrpro.GetString(51),
                                R30 = rdrpro.GetString(52),
                                Page = GetStringBetweenCharacters(rdrpro.GetString(53), '$', '$'),
                                Pages = GetStringBetweenCharacters(rdrpro.GetString(53), '%', '%'),
                                Version = rdrpro.GetString(54),
                                Template = rdrpro.GetString(55),
                                RC1 = rdrpro.GetString(56),
                                RC2 = rdrpro.GetString(57),
                                RC3 = rdrpro.GetString(58),
                                RC4 = rdrpro.GetString(59),
                                RC5 = rdrpro.GetString(60),
                                RC6 = rdrpro.GetString(61),
                                RC7 = rdrpro.GetString(62),
                                RC8 = rdrpro.GetString(63),
                                RC9 = rdrpro.GetString(64),
                                RC10 = rdrpro.GetString(65),
                                RC11 = rdrpro.GetString(66),
                                RC12 = rdrpro.GetString(67),
                                RC13 = rdrpro.GetString(68),
                                RC14 = rdrpro.GetString(69),
                                RC15 = rdrpro.GetString(70),
                                RC16 = rdrpro.GetString(71),
                                RC17 = rdrpro.GetString(72),
                                RC18 = rdrpro.GetString(73),
                                RC19 = rdrpro.GetString(74),
                                RC20 = rdrpro.GetString(75),
                                RC21 = rdrpro.GetString(76),
                                RC22 = rdrpro.GetString(77),
                                RC23 = rdrpro.GetString(78),
                                RC24 = rdrpro.GetString(79),
                                RC25 = rdrpro.GetString(80),
                                RC26 = rdrpro.GetString(81),
                                RC27 = rdrpro.GetString(82),
                                RC28 = rdrpro.GetString(83),
                                RC29 = rdrpro.GetString(84),
                                RC30 = rdrpro.GetString(85),
                            };
                            ProjectList.Add(pr);
                        }
                        rdrpro.Close();
                        transaction.Commit();
                    }
                    try
                    {
                        conn.Close();
                    }
                    catch
                    {
                        conn.Close();
                    }
                }
                catch (Exception)
                {
                    migrationFailed = true;
                }

                // Roots are rows whose ID_P equals the all-zero GUID text,
                // "00000000-0000-0000-0000-000000000000". Rows whose parent is not in the list are
                // never attached.
                foreach (Project project in ProjectList.Where(x => x.ID_P == Guid.Empty.ToString()))
                {
                    TreeNodeProject tnp = new(project, treeProject);
                    treeProject.Children.Add(tnp);
                    GetSubNodes(tnp, ProjectList);
                }

                #region default                 

                // All default fields start empty.
                XElement PROJECT = new("project");
                //
                XElement default_xml = new("default");
                default_xml.Add(new XAttribute("creator", ""));
                default_xml.Add(new XAttribute("client", ""));
                default_xml.Add(new XAttribute("project", ""));
                default_xml.Add(new XAttribute("commission", ""));
                default_xml.Add(new XAttribute("drawingnumber", ""));
                default_xml.Add(new XAttribute("notice", ""));
                default_xml.Add(new XAttribute("creator_name", ""));
                default_xml.Add(new XAttribute("creator_date", ""));
                default_xml.Add(new XAttribute("inspector_name", ""));
                default_xml.Add(new XAttribute("inspector_date", ""));
                default_xml.Add(new XAttribute("revision1", ""));
                default_xml.Add(new XAttribute("revision1_date", ""));
                default_xml.Add(new XAttribute("revision1_name", ""));
                default_xml.Add(new XAttribute("revision2", ""));
                default_xml.Add(new XAttribute("revision2_date", ""));
                default_xml.Add(new XAttribute("revision2_name", ""));
                default_xml.Add(new XAttribute("revision3", ""));
                default_xml.Add(new XAttribute("revision3_date", ""));
                default_xml.Add(new XAttribute("revision3_name", ""));
                //
                XElement image1 = new("image1");
                XElement image2 = new("image2");
                image1.Value = "";
                image2.Value = "";
                default_xml.Add(image1);
                default_xml.Add(image2);
                #endregion
                #region settings.FL
                XElement fl = new("fl");
                // GetFLVersion deletes FL.config after reading it. Calling it again would return
                // the default.
                fl.Add(new XAttribute("version", GetFLVersion(path_project)));
                fl.Add(new XAttribute("path", "%"));
                #endregion
                #region settings.AMEV
                XElement amev = new("amev");
                amev.Add(new XAttribute("version", ""));
                amev.Add(new XAttribute("path", "%"));
                #endregion
                #region settings.DOC
                XElement docking = new("docking");
                docking.Add(new XAttribute("path", "%"));
                #endregion
                #region settings.DR
                XElement dropdown = new("dropdown");
                dropdown.Add(new XAttribute("path", "%"));
                #endregion
                #region settings.Finish
                XElement settings = new("settings");
                settings.Add(fl);
                settings.Add(amev);
                settings.Add(docking);
                settings.Add(dropdown);
                PROJECT.Add(settings);
                #endregion
                PROJECT.Add(default_xml);

                // Only direct children of the root are filtered by Function. Nodes below them are
                // written by their parent's XSave.
                foreach (TreeNodeProject tree in treeProject.Children)
                {
                    if (tree.Function != "Report")
                    {
                        PROJECT.Add(tree.XSave());
                    }
                }

                // XElement.Save does not create folders, so XFilesProject must already exist.
                PROJECT.Save(path_project + "\\XFilesProject\\BA-Structure.xml");
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        /// <summary>
        /// Attaches every row whose ID_P matches this node's ID, depth first. The parent links must
        /// form a tree; a cycle would recurse until the stack overflows.
        /// </summary>
        private void GetSubNodes(TreeNodeProject node, List<Project> list)
        {
            foreach (Project project in list.Where(x => x.ID_P == node.ID.ToString()))
            {
                TreeNodeProject TreeNodeProject = new(project, node);
                node.Children.Add(TreeNodeProject);
                GetSubNodes(TreeNodeProject, list);
            }
        }
        /// <summary>
        /// GetFLVersion
        /// </summary>
        private string GetFLVersion(string path_project)
        {
            string FLVersion = "2005";
            try
            {
                if (!File.Exists(path_project + "\\XFilesProject\\FL.config"))
                {
                    return FLVersion;
                }
                XElement xFL = XElement.Load(path_project + "\\XFilesProject\\FL.config");

                if (xFL == null)
                {
                    return FLVersion;
                }

                FLVersion = xFL.Element("Version").Value;
                File.Delete(path_project + "\\XFilesProject\\FL.config");
                return FLVersion;
            }
            catch
            {

            }
            return FLVersion;
        }
        /// <summary>
        /// UpdateXML_Moduls
        /// </summary>
        private List<DatabaseModul> UpdateXML_Moduls(string path_project)
        {
            List<DatabaseModul> template = [];
            string connectionstring = $"Data Source={path_project}\\Database.db3;Version=3;New=False;Compress=True;";
            using var conn = new SQLiteConnection(connectionstring);
            conn.ParseViaFramework = true;
            try
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(conn))
                using (var transaction = conn.BeginTransaction())
                {
                    cmd.CommandText = $"SELECT * FROM Moduls;";
                    // Position 7 is the Power column appended in the 2023.11 step. Size at 8 is
                    // not read.
                    var rdrmbtp = cmd.ExecuteReader();
                    while (rdrmbtp.Read())
                    {
                        DatabaseModul data = new();
                        data.PageID = rdrmbtp.GetString(0);
                        data.ModulID = rdrmbtp.GetString(1);
                        data.MakroID = rdrmbtp.GetString(2);
                        data.Key = rdrmbtp.GetString(3);
                        data.Counter = rdrmbtp.GetString(4);
                        data.CPU = rdrmbtp.GetString(5);
                        data.Type = rdrmbtp.GetString(6);
                        data.Power = rdrmbtp.GetString(7);

                        template.Add(data);
                    }
                    rdrmbtp.Close();
                    transaction.Commit();
                }

                conn.Close();
            }
            catch (Exception)
            { migrationFailed = true; }
            try
            {
                conn.Close();
            }
            catch { }
            return template;
        }
        /// <summary>
        /// UpdateXML_IOs
        /// </summary>
        private List<DatabaseModulIO> UpdateXML_IOs(string path_project)
        {
            List<DatabaseModulIO> template = [];

            string connectionstring = $"Data Source={path_project}\\Database.db3;Version=3;New=False;Compress=True;";
            using var conn = new SQLiteConnection(connectionstring);
            conn.ParseViaFramework = true;
            try
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(conn))
                using (var transaction = conn.BeginTransaction())
                {
                    cmd.CommandText = $"SELECT * FROM ModulIOs;";
                    var rdrmbtmioprt = cmd.ExecuteReader();
                    while (rdrmbtmioprt.Read())
                    {
                        DatabaseModulIO data = new();
                        data.PageID = rdrmbtmioprt.GetString(0);
                        data.ModulID = rdrmbtmioprt.GetString(1);
                        data.IoID = rdrmbtmioprt.GetString(2);
                        data.Name = rdrmbtmioprt.GetString(3);
                        data.Description = rdrmbtmioprt.GetString(4);
                        data.Filter = rdrmbtmioprt.GetString(5);
                        // Only the exact text "TRUE" gives true. "true", "1" or empty text give
                        // false.
                        data.AI = rdrmbtmioprt.GetString(6) == "TRUE" ? true : false;
                        data.AO = rdrmbtmioprt.GetString(7) == "TRUE" ? true : false;
                        data.BI = rdrmbtmioprt.GetString(8) == "TRUE" ? true : false;
                        data.BO = rdrmbtmioprt.GetString(9) == "TRUE" ? true : false;
                        data.Link_PageID = rdrmbtmioprt.GetString(10);
                        data.Link_ComponentID = rdrmbtmioprt.GetString(11);
                        data.Link_DatapointID = rdrmbtmioprt.GetString(12);

                        // Link_PageID may hold XML with BusDevice elements. Plain IDs fail to
                        // parse and are kept unchanged. Each BusDevice appends its IDs in braces
                        // to the original text. For example, "<x><BusDevice Link_Page_ID=\"A\"
                        // Link_Component_ID=\"B\"/></x>" becomes that text plus "{A}", and
                        // Link_ComponentID gets "{B}".
                        try
                        {
                            XElement xeTP = XElement.Parse(data.Link_PageID);
                            if (xeTP != null)
                            {
                                foreach (var pagebd in xeTP.Elements("BusDevice"))
                                {
                                    // A BusDevice without this attribute throws and ends the loop.
                                    // Appends already made stay.
                                    string Link_Page_ID = pagebd.Attribute("Link_Page_ID").Value;
                                    string Link_Component_ID = pagebd.Attribute("Link_Component_ID").Value;
                                    data.Link_PageID = data.Link_PageID + "{" + Link_Page_ID.ToString() + "}";
                                    data.Link_ComponentID = data.Link_ComponentID + "{" + Link_Component_ID.ToString() + "}";
                                    // Cleared once any BusDevice is found, because the link then
                                    // points at components rather than datapoints.
                                    data.Link_DatapointID = "";
                                }
                            }
                        }
                        catch { }

                        template.Add(data);
                    }
                    rdrmbtmioprt.Close();
                    transaction.Commit();
                }

                conn.Close();
            }
            catch (Exception)
            { migrationFailed = true; }
            try
            {
                conn.Close();
            }
            catch { }
            return template;
        }
        /// <summary>
        /// UpdateXML_Components
        /// </summary>
        private List<DatabaseComponent> UpdateXML_Components(string path_project)
        {
            List<DatabaseComponent> template = [];
            string connectionstring = $"Data Source={path_project}\\Database.db3;Version=3;New=False;Compress=True;";
            using var conn = new SQLiteConnection(connectionstring);
            conn.ParseViaFramework = true;
            try
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(conn))
                using (var transaction = conn.BeginTransaction())
                {
                    cmd.CommandText = $"SELECT * FROM Components;";
                    var rdr = cmd.ExecuteReader();
                    while (rdr.Read())
                    {
                        DatabaseComponent data = new();
                        data.PageID = rdr.GetString(0);
                        data.ComponentID = rdr.GetString(1);
                        data.MakroID = rdr.GetString(2);
                        data.Key = rdr.GetString(3);
                        data.Counter = rdr.GetString(4);
                        data.Function = rdr.GetString(5);
                        data.Installation = rdr.GetString(6);
                        data.TechnicalSpecification = rdr.GetString(7);
                        data.Engraved = rdr.GetString(8);
                        data.Level = rdr.GetString(9);
                        data.Room = rdr.GetString(10);
                        data.Segment = rdr.GetString(11);
                        data.Local_System_Key = rdr.GetString(12);
                        data.Local_System_Name = rdr.GetString(13);
                        data.Local_System_Description = rdr.GetString(14);
                        data.BusDevice = rdr.GetString(15) == "TRUE" ? true : false;
                        data.BusAddress = rdr.GetString(16);
                        data.Mark = rdr.GetString(17);
                        data.Symbol = rdr.GetString(18);
                        // Ordinals 19 to 24 are skipped. Ordinal 25 is the FunctionPlace column
                        // appended in the 2023.04 step.
                        data.FunctionPlace = rdr.GetString(25);
                        template.Add(data);
                    }
                    rdr.Close();
                    transaction.Commit();
                }

                conn.Close();
            }
            catch (Exception)
            { migrationFailed = true; }
            try
            {
                conn.Close();
            }
            catch { }
            return template;
        }
        /// <summary>
        /// UpdateXML_Datapoints
        /// </summary>
        private List<DatabaseDatapoint> UpdateXML_Datapoints(string path_project)
        {
            List<DatabaseDatapoint> template = [];
            string connectionstring = $"Data Source={path_project}\\Database.db3;Version=3;New=False;Compress=True;";
            using var conn = new SQLiteConnection(connectionstring);
            conn.ParseViaFramework = true;
            try
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(conn))
                using (var transaction = conn.BeginTransaction())
                {
                    cmd.CommandText = $"SELECT * FROM Datapoints;";
                    var rdrmbtp = cmd.ExecuteReader();
                    while (rdrmbtp.Read())
                    {
                        DatabaseDatapoint data = new();
                        data.PageID = rdrmbtp.GetString(0);
                        data.ComponentID = rdrmbtp.GetString(1);
                        data.DatapointID = rdrmbtp.GetString(2);
                        data.MakroID = rdrmbtp.GetString(3);
                        data.Key = rdrmbtp.GetString(4);
                        data.Counter = rdrmbtp.GetString(5);
                        data.Function = rdrmbtp.GetString(6);
                        data.FunctionShort = rdrmbtp.GetString(7);
                        data.FunctionLong = rdrmbtp.GetString(8);
                        data.LVB = rdrmbtp.GetString(9);
                        data.Type = rdrmbtp.GetString(10);
                        data.Communication = rdrmbtp.GetString(11);
                        data.Signal = rdrmbtp.GetString(12);
                        data.Function_Name = rdrmbtp.GetString(13);
                        data.Function_Source = rdrmbtp.GetString(14);
                        data.Comment = rdrmbtp.GetString(15);
                        data.Note = rdrmbtp.GetString(16);
                        data.Mark = rdrmbtp.GetString(17);
                        data.Hidden = rdrmbtp.GetString(18) == "TRUE" ? true : false;
                        data.Function_Note = rdrmbtp.GetString(19);

                        // Set to empty because the Datapoints table has no source column for it.
                        data.Option = "";
                        template.Add(data);
                    }
                    rdrmbtp.Close();
                    transaction.Commit();
                }

                conn.Close();
            }
            catch (Exception)
            { migrationFailed = true; }
            try
            {
                conn.Close();
            }
            catch { }
            return template;
        }
        /// <summary>
        /// UpdateXML_Interfaces
        /// </summary>
        private List<DatabaseInterface> UpdateXML_Interfaces(string path_project)
        {
            List<DatabaseInterface> template = [];
            string connectionstring = $"Data Source={path_project}\\Database.db3;Version=3;New=False;Compress=True;";
            using var conn = new SQLiteConnection(connectionstring);
            conn.ParseViaFramework = true;
            try
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(conn))
                using (var transaction = conn.BeginTransaction())
                {
                    cmd.CommandText = $"SELECT * FROM Interfaces;";
                    var rdrpo = cmd.ExecuteReader();
                    while (rdrpo.Read())
                    {
                        DatabaseInterface data = new();
                        data.PageID = rdrpo.GetString(0);
                        data.ComponentID = rdrpo.GetString(1);
                        data.InterfaceID = rdrpo.GetString(2);
                        data.Link_PageID = rdrpo.GetString(3);
                        data.Link_ComponentID = rdrpo.GetString(4);
                        data.Link_InterfaceID = rdrpo.GetString(5);
                        data.Key = rdrpo.GetString(6);
                        data.Counter = rdrpo.GetString(7);
                        data.Type = rdrpo.GetString(8);
                        data.Alias = rdrpo.GetString(9);
                        data.Group = rdrpo.GetString(10);
                        data.Protocol = rdrpo.GetString(11);
                        data.Address = rdrpo.GetString(12);
                        data.HardwareAddress = rdrpo.GetString(13);
                        data.Ports = rdrpo.GetString(14);
                        data.Tag = rdrpo.GetString(15);
                        data.Options = rdrpo.GetString(16);
                        data.Login = rdrpo.GetString(17);
                        data.Note = rdrpo.GetString(18);
                        data.Comment = rdrpo.GetString(19);
                        data.Mark = rdrpo.GetString(20);
                        // Ordinals 21 to 24 are the columns appended in the 2023.11 step, in the
                        // same order.
                        data.Gateway = rdrpo.GetString(21);
                        data.Domainnamesystem_1 = rdrpo.GetString(22);
                        data.Domainnamesystem_2 = rdrpo.GetString(23);
                        data.Subnetmask = rdrpo.GetString(24);
                        template.Add(data);
                    }
                    rdrpo.Close();
                    transaction.Commit();
                }

                conn.Close();
            }
            catch (Exception)
            { migrationFailed = true; }
            try
            {
                conn.Close();
            }
            catch { }
            return template;
        }
        /// <summary>
        /// UpdateXML_Wires
        /// </summary>
        private List<DatabaseWire> UpdateXML_Wires(string path_project)
        {
            List<DatabaseWire> template = [];
            string connectionstring = $"Data Source={path_project}\\Database.db3;Version=3;New=False;Compress=True;";
            using var conn = new SQLiteConnection(connectionstring);
            conn.ParseViaFramework = true;
            try
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(conn))
                using (var transaction = conn.BeginTransaction())
                {
                    cmd.CommandText = $"SELECT * FROM Wires;";
                    var rdrpl = cmd.ExecuteReader();
                    while (rdrpl.Read())
                    {
                        DatabaseWire data = new();
                        data.PageID = rdrpl.GetString(0);
                        data.ComponentID = rdrpl.GetString(1);
                        data.WireID = rdrpl.GetString(2);
                        data.MakroID = rdrpl.GetString(3);
                        data.Key = rdrpl.GetString(4);
                        data.Counter = rdrpl.GetString(5);
                        data.Startpoint = rdrpl.GetString(6);
                        data.Startpoint_ID = rdrpl.GetString(7);
                        data.Function = rdrpl.GetString(8);
                        data.Consumer = rdrpl.GetString(9) == "TRUE" ? true : false;
                        data.Type = rdrpl.GetString(10);
                        data.Gauge = rdrpl.GetString(11);
                        data.Voltage = rdrpl.GetString(12);
                        data.Current = rdrpl.GetString(13);
                        data.Power = rdrpl.GetString(14);
                        // Ordinal 15 is not read. Mark is at 16.
                        data.Mark = rdrpl.GetString(16);
                        data.Distance = rdrpl.GetString(17);
                        data.ConnectionPoints = rdrpl.GetString(18);
                        data.Note = rdrpl.GetString(19);
                        data.Comment = rdrpl.GetString(20);
                        template.Add(data);
                    }
                    rdrpl.Close();
                    transaction.Commit();
                }

                conn.Close();
            }
            catch (Exception)
            { migrationFailed = true; }
            try
            {
                conn.Close();
            }
            catch { }
            return template;
        }
        /// <summary>
        /// UpdateXML_Articles
        /// </summary>
        private List<DatabaseArticle> UpdateXML_Articles(string path_project)
        {
            List<DatabaseArticle> template = [];
            string connectionstring = $"Data Source={path_project}\\Database.db3;Version=3;New=False;Compress=True;";
            using var conn = new SQLiteConnection(connectionstring);
            conn.ParseViaFramework = true;
            try
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(conn))
                using (var transaction = conn.BeginTransaction())
                {
                    cmd.CommandText = $"SELECT * FROM Articles;";
                    var rdrpa = cmd.ExecuteReader();
                    while (rdrpa.Read())
                    {
                        DatabaseArticle data = new();
                        data.PageID = rdrpa.GetString(0);
                        data.ComponentID = rdrpa.GetString(1);
                        data.ArticleID = rdrpa.GetString(2);
                        data.MakroID = rdrpa.GetString(3);
                        data.LinkID = rdrpa.GetString(4);
                        data.Name = rdrpa.GetString(5);
                        data.Description = rdrpa.GetString(6);
                        data.Manufacturer_Long = rdrpa.GetString(7);
                        data.Manufacturer_Short = rdrpa.GetString(8);
                        data.Supplier = rdrpa.GetString(9);
                        data.Group = rdrpa.GetString(10);
                        data.EAN = rdrpa.GetString(11);
                        data.OrderNumber = rdrpa.GetString(12);
                        data.Unit = rdrpa.GetString(13);
                        data.Quantity = rdrpa.GetString(14);
                        data.OnSite = rdrpa.GetString(15) == "TRUE" ? true : false;
                        data.Tender_Short = rdrpa.GetString(16);
                        data.Tender_Long = rdrpa.GetString(17);
                        data.Tender_Group = rdrpa.GetString(18);
                        data.Tender_Type = rdrpa.GetString(19);
                        data.Creator = rdrpa.GetString(20);
                        data.CreatorDate = rdrpa.GetString(21);
                        data.Editor = rdrpa.GetString(22);
                        data.EditorDate = rdrpa.GetString(23);
                        data.Mark = rdrpa.GetString(24);
                        data.Note = rdrpa.GetString(25);
                        data.Comment = rdrpa.GetString(26);
                        data.File_Function_1 = rdrpa.GetString(27);
                        data.File_Path_1 = rdrpa.GetString(28);
                        data.File_Function_2 = rdrpa.GetString(29);
                        data.File_Path_2 = rdrpa.GetString(30);
                        data.File_Function_3 = rdrpa.GetString(31);
                        data.File_Path_3 = rdrpa.GetString(32);
                        data.File_Function_4 = rdrpa.GetString(33);
                        data.File_Path_4 = rdrpa.GetString(34);
                        // FX1 to FX15 are ordinals 35 to 49. Articles and AdditionalArticles share
                        // this layout and both map to DatabaseArticle.
                        data.FX1 = rdrpa.GetString(35);
                        data.FX2 = rdrpa.GetString(36);
                        data.FX3 = rdrpa.GetString(37);
                        data.FX4 = rdrpa.GetString(38);
                        data.FX5 = rdrpa.GetString(39);
                        data.FX6 = rdrpa.GetString(40);
                        data.FX7 = rdrpa.GetString(41);
                        data.FX8 = rdrpa.GetString(42);
                        data.FX9 = rdrpa.GetString(43);
                        data.FX10 = rdrpa.GetString(44);
                        data.FX11 = rdrpa.GetString(45);
                        data.FX12 = rdrpa.GetString(46);
                        data.FX13 = rdrpa.GetString(47);
                        data.FX14 = rdrpa.GetString(48);
                        data.FX15 = rdrpa.GetString(49);
                        template.Add(data);
                    }
                    rdrpa.Close();
                    transaction.Commit();
                }

                conn.Close();
            }
            catch (Exception)
            { migrationFailed = true; }
            try
            {
                conn.Close();
            }
            catch { }
            return template;
        }
        /// <summary>
        /// UpdateXML_AdditionalArticles
        /// </summary>
        private List<DatabaseArticle> UpdateXML_AdditionalArticles(string path_project)
        {
            List<DatabaseArticle> template = [];
            string connectionstring = $"Data Source={path_project}\\Database.db3;Version=3;New=False;Compress=True;";
            using var conn = new SQLiteConnection(connectionstring);
            conn.ParseViaFramework = true;
            try
            {
                conn.Open();

                using (var cmd = new SQLiteCommand(conn))
                using (var transaction = conn.BeginTransaction())
                {
                    cmd.CommandText = $"SELECT * FROM AdditionalArticles;";
                    var rdrpaa = cmd.ExecuteReader();
                    while (rdrpaa.Read())
                    {
                        DatabaseArticle data = new();
                        data.PageID = rdrpaa.GetString(0);
                        data.ComponentID = rdrpaa.GetString(1);
                        data.ArticleID = rdrpaa.GetString(2);
                        data.MakroID = rdrpaa.GetString(3);
                        data.LinkID = rdrpaa.GetString(4);
                        data.Name = rdrpaa.GetString(5);
                        data.Description = rdrpaa.GetString(6);
                        data.Manufacturer_Long = rdrpaa.GetString(7);
                        data.Manufacturer_Short = rdrpaa.GetString(8);
                        data.Supplier = rdrpaa.GetString(9);
                        data.Group = rdrpaa.GetString(10);
                        data.EAN = rdrpaa.GetString(11);
                        data.OrderNumber = rdrpaa.GetString(12);
                        data.Unit = rdrpaa.GetString(13);
                        data.Quantity = rdrpaa.GetString(14);
                        data.OnSite = rdrpaa.GetString(15) == "TRUE" ? true : false;
                        data.Tender_Short = rdrpaa.GetString(16);
                        data.Tender_Long = rdrpaa.GetString(17);
                        data.Tender_Group = rdrpaa.GetString(18);
                        data.Tender_Type = rdrpaa.GetString(19);
                        data.Creator = rdrpaa.GetString(20);
                        data.CreatorDate = rdrpaa.GetString(21);
                        data.Editor = rdrpaa.GetString(22);
                        data.EditorDate = rdrpaa.GetString(23);
                        data.Mark = rdrpaa.GetString(24);
                        data.Note = rdrpaa.GetString(25);
                        data.Comment = rdrpaa.GetString(26);
                        data.File_Function_1 = rdrpaa.GetString(27);
                        data.File_Path_1 = rdrpaa.GetString(28);
                        data.File_Function_2 = rdrpaa.GetString(29);
                        data.File_Path_2 = rdrpaa.GetString(30);
                        data.File_Function_3 = rdrpaa.GetString(31);
                        data.File_Path_3 = rdrpaa.GetString(32);
                        data.File_Function_4 = rdrpaa.GetString(33);
                        data.File_Path_4 = rdrpaa.GetString(34);
                        data.FX1 = rdrpaa.GetString(35);
                        data.FX2 = rdrpaa.GetString(36);
                        data.FX3 = rdrpaa.GetString(37);
                        data.FX4 = rdrpaa.GetString(38);
                        data.FX5 = rdrpaa.GetString(39);
                        data.FX6 = rdrpaa.GetString(40);
                        data.FX7 = rdrpaa.GetString(41);
                        data.FX8 = rdrpaa.GetString(42);
                        data.FX9 = rdrpaa.GetString(43);
                        data.FX10 = rdrpaa.GetString(44);
                        data.FX11 = rdrpaa.GetString(45);
                        data.FX12 = rdrpaa.GetString(46);
                        data.FX13 = rdrpaa.GetString(47);
                        data.FX14 = rdrpaa.GetString(48);
                        data.FX15 = rdrpaa.GetString(49);
                        template.Add(data);
                    }
                    rdrpaa.Close();
                    transaction.Commit();
                }

                conn.Close();
            }
            catch (Exception)
            { migrationFailed = true; }
            try
            {
                conn.Close();
            }
            catch { }
            return template;
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// Standard dispose pattern. This class holds nothing to release, and derived classes may
        /// override Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        { }
        #endregion
    }
}
