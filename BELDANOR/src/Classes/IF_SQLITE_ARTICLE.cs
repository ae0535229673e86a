/*
 * Keeps articles and the rows that belong to them in an SQLite file, whose path every public
 * method takes as its first argument. Each call opens its own connection, runs its statements
 * inside one transaction, commits, and closes again. Apart from the language converter used for
 * messages, nothing is shared between calls. Child rows in AdditionalArticles, Datapoints, Wires
 * and Interfaces point to their article through a column named ArticleID. The insert methods fill
 * that column from the owner, and the readers return it as PageID. Booleans are stored as the text
 * TRUE or FALSE, and Interfaces is added to files that lack it, after a backup copy.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;

using System.Data.SQLite;
using BELDANOR.StyleMessageBox;
using BELDANOR.Converters;

using BELDANOR.Classes;

namespace BELDANOR.Classes
{
    /// <summary>
    /// Holds no state besides the converter field, so an instance can be created wherever one is
    /// needed. The methods need no particular call order, with one exception: any method that reads
    /// or writes Interfaces needs that table to exist. Update_Sqllite_Article_2023_12 creates the
    /// table when a file lacks it.
    /// </summary>
    public class IF_SQLITE_ARTICLE
    {
        /// <summary>
        /// Turns keys such as LANG.IC.Error into display text for the message boxes. Only ShowError
        /// and the upgrade method read it, so the silent readers and updaters never touch it.
        /// </summary>
        LanguageConverter if_languageConverter = new LanguageConverter();

        // Kept apart from the storage methods so that they run without loading the WPF message box.
        private void ShowError(Exception exp)
        {
            // The title is translated from the language key, but the body is exp.ToString(). The
            // user therefore sees the exception type, its message and the stack trace, not a
            // translated sentence.
            BELDANOR.StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"),
            exp.ToString(), BELDANOR.StyleMessageBox.XMessageBoxType.Error);
        }

        /// <summary>
        /// die Datenbank wird nach 2023 geupdatet
        /// </summary>
        public void Update_Sqllite_Article_2023_12(string PFAD_DATENBANK)
        {
            // The outer handler catches what fails outside the connection's own try. FileInfo
            // throws on a null or empty path, for example. Both handlers show the same error box,
            // so this method never passes an exception to its caller.
            try
            {
                System.DateTime theTime = DateTime.Now;

                // The pattern gives the backup name a minute stamp: eight date digits, a space,
                // then hour and minute in 24-hour form. For 2:07 pm the time part is 1407, so the
                // file ends in a space followed by 1407 and .db3.
                String theTime1 = String.Format("{0:yyyyMMdd HHmm}", theTime);

                // The backup is written into the directory this FileInfo reports, next to the
                // database itself.
                FileInfo fileinfo_42 = new FileInfo(PFAD_DATENBANK);

                String fileName = fileinfo_42.Name; // test.db3
                String fullName = fileinfo_42.FullName; // C:\\VMSX\\DATABASES\\PROJECT_1\\test.db3
                String extension = fileinfo_42.Extension; // .db3
                String directoryName = fileinfo_42.DirectoryName; // C:\\VMSX\\DATABASES\\PROJECT_1
                bool exists = fileinfo_42.Exists; // true / false

                // Starts true, so a file whose table list has no Interfaces entry gets the backup
                // and the new table; that includes a file with no tables at all. The scan below
                // can only turn the flag off, never back on.
                bool update = true;

                // The path goes into the connection string unchanged. Disposing the connection at
                // the end of this block also closes it if an earlier step left it open.
                using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
                {
                    // Makes the connection parse its connection string with the .NET framework's
                    // parser rather than the library's own.
                    connection.ParseViaFramework = true;
                    try
                    {
                        connection.Open();

                        // suchen die Tabelle, die geändert oder hinzugefügt werden sollen
                        using (SQLiteCommand command = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table'", connection))
                        {
                            // The table scan runs inside a transaction that writes nothing. Its
                            // commit only ends the transaction and changes no data.
                            using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                            {
                                using (SQLiteDataReader reader = command.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        // The comparison ignores case, as SQLite does for table
                                        // names, so interfaces or INTERFACES also count as present
                                        // and the upgrade is skipped. The loop keeps reading after
                                        // a match, but it can only set the flag to false.
                                        if (reader.GetString(0).Equals("Interfaces", StringComparison.OrdinalIgnoreCase))
                                        {
                                           update = false;
                                        }
                                    }

                                    // Closing the reader before the commit leaves no query open on
                                    // the connection when the read transaction ends.
                                    reader.Close();

                                }

                                sqlTransaction.Commit();
                            }
                        }

                        // Runs only when no Interfaces table was found. Otherwise the method ends
                        // with no backup, no new table and no message, so repeated calls make no
                        // further changes once the table exists.
                        if (update)
                        {

                            // es werden copy der datei erstellt
                            Thread.Sleep(100);

                            // The backup name has minute precision. A second run within the same
                            // minute finds the existing file and keeps the earlier copy, because
                            // File.Copy without its overwrite flag would throw if the target
                            // already existed.
                            if (!System.IO.File.Exists(fileinfo_42.DirectoryName + "\\" + "Database_" + theTime1 + ".db3" ))
                            {
                                // The copy is taken while this connection is still open: after the
                                // scan has committed, but before the new table exists. The backup
                                // therefore holds the file without Interfaces. If the copy fails,
                                // for example because the folder is not writable, the exception
                                // goes to the catch below and no table is created.
                                System.IO.File.Copy(PFAD_DATENBANK, fileinfo_42.DirectoryName + "\\" + "Database_" + theTime1 + ".db3");
                            }                          

                            // es werden neueTabellen erstellt
                            using (SQLiteCommand command = new SQLiteCommand(connection))
                            {
                                // If CREATE TABLE fails, this transaction is disposed without a
                                // commit and the schema stays as it was. The backup written above
                                // remains on disk either way.
                                using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                                {
                                    // Every column is TEXT. The order here is exactly what
                                    // ReadData_Interfaces indexes by position, from ArticleID at 0
                                    // to Mark at 20, so moving or inserting a column shifts every
                                    // later index there. Group is quoted because GROUP is an SQL
                                    // keyword; the insert statements quote the column name the
                                    // same way.
                                    command.CommandText = "CREATE TABLE Interfaces (ArticleID TEXT, InterfaceID TEXT, Key TEXT, Counter TEXT, Type TEXT, Alias TEXT, 'Group' TEXT, Protocol TEXT, Address TEXT, HardwareAddress TEXT, Gateway TEXT, DomainNameSystem1 TEXT, DomainNameSystem2 TEXT, Subnetmask TEXT, Ports TEXT, Tag TEXT, Options TEXT, Login TEXT, Note TEXT, Comment TEXT, Mark TEXT);";
                                    command.ExecuteNonQuery();

                                    sqlTransaction.Commit();
                                }
                            }


                            // Closed before the dialog opens, so the database file is not held
                            // while the message is on screen.
                            connection.Close();

                            // Success is reported only on the path that actually created the
                            // table. A file that already had Interfaces gets no message at all.
                            BELDANOR.StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Information"),
                            if_languageConverter.ConvertInCode("LANG.IC.UpdateSuccessfully12"),
                                BELDANOR.StyleMessageBox.XMessageBoxType.Information);
                        }
                    }
                    catch (Exception exp)
                    {
                        // Errors from opening, scanning, copying or creating the table all end
                        // here. The user sees the full exception, and the method returns normally
                        // to its caller.
                        BELDANOR.StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"),
                       exp.ToString(),
                            BELDANOR.StyleMessageBox.XMessageBoxType.Error);
                    }
                    // Reached after success and after a handled error alike. Calling Close on a
                    // connection that is already closed is allowed, so it does not conflict with
                    // the Close inside the success path.
                    connection.Close();

                   
                }
            }
            catch (Exception exp)
            {
                // Only failures raised before or around the using block reach this handler, such
                // as an invalid path given to FileInfo or the connection constructor.
                BELDANOR.StyleMessageBox.XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"),
                exp.ToString(), BELDANOR.StyleMessageBox.XMessageBoxType.Error);
            }
        }

        /// <summary>
        /// Loads every row of Articles into a new collection, in whatever order SQLite returns
        /// them, since the query has no ORDER BY. Values are taken by column position, so the
        /// table's physical column order must match the insert statements' column lists. The ten A_
        /// columns the inserts write are not read.
        /// </summary>
        public ObservableCollection<Article> ReadData_All_Articles(string PFAD_DATENBANK)
        {
            // Created before the connection is opened, so every exit returns this collection,
            // which is empty if nothing could be read.
            ObservableCollection<Article> temp = new ObservableCollection<Article>();

            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    // Opening fails if the file cannot be opened as a database; that error is
                    // shown by the catch below and an empty collection comes back.
                    connection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // SELECT * ties the mapping below to the table's physical column
                            // order, not to column names.
                            command.CommandText = "SELECT * FROM Articles;";

                            // The read runs inside the transaction begun above. It writes nothing,
                            // and the commit further down only ends that transaction.
                            SQLiteDataReader reader = command.ExecuteReader();

                            // PageID is not set here, unlike in the AdditionalArticles readers,
                            // because an Articles row has no owner column. Properties not listed
                            // keep the defaults of a new Article.
                            while (reader.Read())
                            {  
                                // Column 8 is stored as Topic but loaded into Group. Column 13
                                // becomes true only for the exact text "TRUE". Any other text,
                                // including "true", reads as false. A NULL in any read column
                                // makes GetString throw. The catch below then shows the error,
                                // and the caller gets the rows read so far.
                                temp.Add(new Article
                                {
                                    ArticleID = reader.GetString(0),
                                    MakroID = reader.GetString(1),
                                    LinkID = reader.GetString(2),
                                    Name = reader.GetString(3),
                                    Description = reader.GetString(4),
                                    Manufacturer_Long = reader.GetString(5),
                                    Manufacturer_Short = reader.GetString(6),
                                    Supplier = reader.GetString(7),
                                    Group = reader.GetString(8),
                                    EAN = reader.GetString(9),
                                    OrderNumber = reader.GetString(10),
                                    Unit = reader.GetString(11),
                                    Quantity = reader.GetString(12),
                                    OnSite = (reader.GetString(13) == "TRUE" ? true : false),
                                    Tender_Short = reader.GetString(14),
                                    Tender_Long = reader.GetString(15),
                                    Tender_Group = reader.GetString(16),
                                    Tender_Type = reader.GetString(17),
                                    Creator = reader.GetString(18),
                                    CreatorDate = reader.GetString(19),
                                    Editor = reader.GetString(20),
                                    EditorDate = reader.GetString(21),
                                    Mark = reader.GetString(22),
                                    Note = reader.GetString(23),
                                    Comment = reader.GetString(24),
                                    File_Function_1 = reader.GetString(25),
                                    File_Path_1 = reader.GetString(26),
                                    File_Function_2 = reader.GetString(27),
                                    File_Path_2 = reader.GetString(28),
                                    File_Function_3 = reader.GetString(29),
                                    File_Path_3 = reader.GetString(30),
                                    File_Function_4 = reader.GetString(31),
                                    File_Path_4 = reader.GetString(32),
                                    FX1 = reader.GetString(33),
                                    FX2 = reader.GetString(34),
                                    FX3 = reader.GetString(35),
                                    FX4 = reader.GetString(36),
                                    FX5 = reader.GetString(37),
                                    FX6 = reader.GetString(38),
                                    FX7 = reader.GetString(39),
                                    FX8 = reader.GetString(40),
                                    FX9 = reader.GetString(41),
                                    FX10 = reader.GetString(42),
                                    FX11 = reader.GetString(43),
                                    FX12 = reader.GetString(44),
                                    FX13 = reader.GetString(45),
                                    FX14 = reader.GetString(46),
                                    FX15 = reader.GetString(47),
                                });
                            }

                            // The reader is closed before the commit, so no statement is still
                            // open when the transaction ends.
                            reader.Close();
                            sqlTransaction.Commit();
                        }
                    }
                    // Closes on the success path. If an exception skipped this step, the second
                    // Close below covers it.
                    connection.Close();
                }
                catch(Exception exp)
                {
                    // This is the only collection reader in this class that reports its failure to
                    // the user. The Datapoints, Wires, AdditionalArticles, Interfaces and
                    // single-article readers drop their errors without a message.
                    ShowError(exp);
                }

                
                // Any error from the repeated Close is swallowed, so the return below is always
                // reached.
                try
                {
                    connection.Close();
                }
                catch
                {

                }

                // Returned from inside the using block, so the connection is disposed as the
                // method leaves.
                return temp;
            }
        }

        /// <summary>
        /// Loads every Datapoints row across all articles. Position 0 is the owner column,
        /// ArticleID, and it is read into PageID. Insert_All_Article writes that same property back
        /// as the owner, so loading and then inserting keeps each datapoint with its article.
        /// </summary>
        public ObservableCollection<Datapoint> ReadData_All_Datapoints(string PFAD_DATENBANK)
        {
            // Every exit, including a failed open, returns this collection, never null.
            ObservableCollection<Datapoint> temp = new ObservableCollection<Datapoint>();

            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // No WHERE clause, so the result holds the datapoints of all articles
                            // mixed together. ReadData_Datapoints filters by owner instead.
                            command.CommandText = "SELECT * FROM Datapoints;";

                            SQLiteDataReader reader = command.ExecuteReader();

                            while (reader.Read())
                            {
                                // Positions 16 to 19 are the DP_01 to DP_04 columns the insert
                                // methods fill. DP_01 holds Mark, DP_02 holds Hidden as TRUE or
                                // FALSE, DP_03 holds Function_Note and DP_04 holds Option. DP_05
                                // to DP_10 are written empty and not read.
                                temp.Add(new Datapoint
                                {
                                    PageID = reader.GetString(0),
                                    DatapointID = reader.GetString(1),
                                    MakroID = reader.GetString(2),
                                    Key = reader.GetString(3),
                                    Counter = reader.GetString(4),
                                    Function = reader.GetString(5),
                                    FunctionShort = reader.GetString(6),
                                    FunctionLong = reader.GetString(7),
                                    LVB = reader.GetString(8),
                                    Type = reader.GetString(9),
                                    Communication = reader.GetString(10),
                                    Signal = reader.GetString(11),
                                    Function_Name = reader.GetString(12),
                                    Function_Source = reader.GetString(13),
                                    Comment = reader.GetString(14),
                                    Note = reader.GetString(15),
                                    Mark = reader.GetString(16),
                                    Hidden = (reader.GetString(17) == "TRUE" ? true : false),
                                    Function_Note = reader.GetString(18),
                                    Option = reader.GetString(19)
                                });
                            }

                            // Closing the reader first means the commit ends a transaction with no
                            // query still in progress.
                            reader.Close();
                            sqlTransaction.Commit();
                        }
                    }
                    // If any step fails, the empty catch below ends the read with no message and
                    // no exception. The collection keeps the rows added before the failure: if the
                    // fourth row has NULL in a column read with GetString, the caller gets three
                    // datapoints.
                    connection.Close();
                }
                catch (Exception) { }

                // Repeats the Close for the path where an exception skipped the first one;
                // anything it throws is dropped.
                try
                {
                    connection.Close();
                }
                catch
                {

                }

                // The caller cannot tell a failed read from a short table by the result alone,
                // since both return a collection.
                return temp;
            }
        }

        /// <summary>
        /// Loads every Wires row. Position 14, the Power_KVA column the inserts always fill with an
        /// empty string, is not read. Mark therefore comes from 15, and from there on each column
        /// index is one higher than the property's place in the list.
        /// </summary>
        public ObservableCollection<Wire> ReadData_All_Wires(string PFAD_DATENBANK)
        {
            ObservableCollection<Wire> temp = new ObservableCollection<Wire>();

            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // Reads all wires of all articles. ReadData_Wires applies the owner
                            // filter.
                            command.CommandText = "SELECT * FROM Wires;";

                            SQLiteDataReader reader = command.ExecuteReader();

                            while (reader.Read())
                            {
                                // Consumer becomes true only for the exact text TRUE, which
                                // matches what the inserts write. Power is read from Power_KW, and
                                // the property Startpoint_ID comes from the column named
                                // StartpointID.
                                temp.Add(new Wire
                                {
                                    PageID = reader.GetString(0),
                                    WireID = reader.GetString(1),
                                    MakroID = reader.GetString(2),
                                    Key = reader.GetString(3),
                                    Counter = reader.GetString(4),
                                    Startpoint = reader.GetString(5),
                                    Startpoint_ID = reader.GetString(6),
                                    Function = reader.GetString(7),
                                    Consumer = (reader.GetString(8) == "TRUE" ? true : false),
                                    Type = reader.GetString(9),
                                    Gauge = reader.GetString(10),
                                    Voltage = reader.GetString(11),
                                    Current = reader.GetString(12),
                                    Power = reader.GetString(13),
                                    Mark = reader.GetString(15),
                                    Distance = reader.GetString(16),
                                    ConnectionPoints = reader.GetString(17),
                                    Note = reader.GetString(18),
                                    Comment = reader.GetString(19),
                                }); 
                            }

                            reader.Close();
                            sqlTransaction.Commit();
                        }
                    }
                    // Errors such as a missing Wires table, or a NULL in any column read with
                    // GetString, go to the silent catch below. The rows built before the error are
                    // still returned.
                    connection.Close();
                }
                catch (Exception) { }

                // A second Close for the error path; its own exceptions are ignored.
                try
                {
                    connection.Close();
                }
                catch
                {

                }

                // Always a non-null collection, empty when the open or the query failed.
                return temp;
            }
        }

        /// <summary>
        /// Loads every AdditionalArticles row of every article. The table keeps the owning
        /// article's ID in a column named ArticleID and the item's own ID in AddArticleID. So
        /// position 0 goes to PageID and position 1 to ArticleID, the reverse of what the column
        /// names suggest.
        /// </summary>
        public ObservableCollection<Article> ReadData_All_AdditionalArticles(string PFAD_DATENBANK)
        {
            ObservableCollection<Article> temp = new ObservableCollection<Article>();

            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // No owner filter, so additional articles of all articles come back in
                            // one collection. Their PageID tells them apart.
                            command.CommandText = "SELECT * FROM AdditionalArticles;";

                            SQLiteDataReader reader = command.ExecuteReader();

                            while (reader.Read())
                            {
                                // From Name at position 3 onward, the positions equal those of
                                // Articles, so only the first three columns are mapped
                                // differently. LinkID is set to an empty string because the
                                // AdditionalArticles inserts have no LinkID column.
                                temp.Add(new Article
                                {   
                                    PageID = reader.GetString(0),
                                    ArticleID = reader.GetString(1),
                                    MakroID = reader.GetString(2),
                                    Name = reader.GetString(3),
                                    Description = reader.GetString(4),
                                    Manufacturer_Long = reader.GetString(5),
                                    Manufacturer_Short = reader.GetString(6),
                                    Supplier = reader.GetString(7),
                                    Group = reader.GetString(8),
                                    EAN = reader.GetString(9),
                                    OrderNumber = reader.GetString(10),
                                    Unit = reader.GetString(11),
                                    Quantity = reader.GetString(12),
                                    OnSite = (reader.GetString(13) == "TRUE" ? true : false),
                                    Tender_Short = reader.GetString(14),
                                    Tender_Long = reader.GetString(15),
                                    Tender_Group = reader.GetString(16),
                                    Tender_Type = reader.GetString(17),
                                    Creator = reader.GetString(18),
                                    CreatorDate = reader.GetString(19),
                                    Editor = reader.GetString(20),
                                    EditorDate = reader.GetString(21),
                                    Mark = reader.GetString(22),
                                    Note = reader.GetString(23),
                                    Comment = reader.GetString(24),
                                    File_Function_1 = reader.GetString(25),
                                    File_Path_1 = reader.GetString(26),
                                    File_Function_2 = reader.GetString(27),
                                    File_Path_2 = reader.GetString(28),
                                    File_Function_3 = reader.GetString(29),
                                    File_Path_3 = reader.GetString(30),
                                    File_Function_4 = reader.GetString(31),
                                    File_Path_4 = reader.GetString(32),
                                    FX1 = reader.GetString(33),
                                    FX2 = reader.GetString(34),
                                    FX3 = reader.GetString(35),
                                    FX4 = reader.GetString(36),
                                    FX5 = reader.GetString(37),
                                    FX6 = reader.GetString(38),
                                    FX7 = reader.GetString(39),
                                    FX8 = reader.GetString(40),
                                    FX9 = reader.GetString(41),
                                    FX10 = reader.GetString(42),
                                    FX11 = reader.GetString(43),
                                    FX12 = reader.GetString(44),
                                    FX13 = reader.GetString(45),
                                    FX14 = reader.GetString(46),
                                    FX15 = reader.GetString(47),

                                    LinkID = "",
                                });
                            }

                            // The reader is closed before the commit that ends the read-only
                            // transaction.
                            reader.Close();
                            sqlTransaction.Commit();
                        }
                    }
                    // Failures are dropped in the empty catch below, with no message, and the
                    // partly filled collection is returned.
                    connection.Close();
                }
                catch (Exception) { }

                try
                {
                    connection.Close();
                }
                catch
                {

                }

                // Returned inside the using block; the connection is disposed when the method
                // leaves.
                return temp;
            }
        }

        /// <summary>
        /// Writes whole articles with all their child rows in one transaction. Either every row is
        /// committed, or, after any failure, nothing is committed. Child rows take their owner from
        /// each item's PageID, not from a separate argument. Failures are shown to the user in an
        /// error message.
        /// </summary>
        public void Insert_All_Article(string PFAD_DATENBANK, List<Article> Articles, List<Article> AdditionalArticles, List<Interface> Interfaces, List<Datapoint> Datapoints, List<Wire> Wires)
        {
            
            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    // Opening happens inside the try, so an unreadable path is shown through
                    // ShowError like any insert failure.
                    connection.Open();

                    Stopwatch stopwatch = new Stopwatch();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        // A single transaction spans all five loops. Disposing it without reaching
                        // the commit discards every row written so far.
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // Writes Articles first, then additional articles, datapoints, wires
                            // and interfaces. Each row sets the command text again, because one
                            // command object serves all five loops.
                            foreach (var temp in Articles)
                            {
                                // Names 58 columns: the 48 that the readers map by position, plus
                                // A_01 to A_10, which are always written as empty strings below.
                                string parameters = "INSERT INTO Articles (ArticleID, MakroID, LinkID, Name, Description, Manufacturer_Long, Manufacturer_Short, Supplier, Topic, EAN, OrderNumber, Unit, Quantity, OnSite, Tender_Short, Tender_Long, Tender_Group, Tender_Type, Creator, CreatorDate, Editor, EditorDate, Mark, Note, Comment, File_Function_1, File_Path_1, File_Function_2, File_Path_2, File_Function_3, File_Path_3, File_Function_4, File_Path_4, FX1, FX2, FX3, FX4, FX5, FX6, FX7, FX8, FX9, FX10, FX11, FX12, FX13, FX14, FX15, A_01, A_02, A_03, A_04, A_05, A_06, A_07, A_08, A_09, A_10) VALUES";
                                parameters += "(@ArticleID, @MakroID, @LinkID, @Name, @Description, @Manufacturer_Long, @Manufacturer_Short, @Supplier, @Topic, @EAN, @OrderNumber, @Unit, @Quantity, @OnSite, @Tender_Short, @Tender_Long, @Tender_Group, @Tender_Type, @Creator, @CreatorDate, @Editor, @EditorDate, @Mark, @Note, @Comment, @File_Function_1, @File_Path_1, @File_Function_2, @File_Path_2, @File_Function_3, @File_Path_3, @File_Function_4, @File_Path_4, @FX1, @FX2, @FX3, @FX4, @FX5, @FX6, @FX7, @FX8, @FX9, @FX10, @FX11, @FX12, @FX13, @FX14, @FX15, @A_01, @A_02, @A_03, @A_04, @A_05, @A_06, @A_07, @A_08, @A_09, @A_10)";

                                // The statement text is rebuilt and assigned for every article,
                                // even though it is identical each time.
                                command.CommandText = parameters;
                                command.Parameters.AddWithValue("@ArticleID",  temp.ArticleID);
                                command.Parameters.AddWithValue("@MakroID",  temp.MakroID);
                                command.Parameters.AddWithValue("@LinkID",  temp.LinkID);
                                command.Parameters.AddWithValue("@Name",  temp.Name);
                                command.Parameters.AddWithValue("@Description",  temp.Description);
                                command.Parameters.AddWithValue("@Manufacturer_Long",  temp.Manufacturer_Long);
                                command.Parameters.AddWithValue("@Manufacturer_Short",  temp.Manufacturer_Short);
                                command.Parameters.AddWithValue("@Supplier",  temp.Supplier);
                                // Topic is the only Articles column whose name differs from its
                                // property. Update_Article and Update_Article_Group write the same
                                // column.
                                command.Parameters.AddWithValue("@Topic",  temp.Group);
                                command.Parameters.AddWithValue("@EAN",  temp.EAN);
                                command.Parameters.AddWithValue("@OrderNumber",  temp.OrderNumber);
                                command.Parameters.AddWithValue("@Unit",  temp.Unit);
                                command.Parameters.AddWithValue("@Quantity",  temp.Quantity);
                                // Stored as the text TRUE or FALSE. The readers turn only TRUE
                                // back into true, so the flag survives a save and a load
                                // unchanged.
                                command.Parameters.AddWithValue("@OnSite",  (temp.OnSite == true ? "TRUE" : "FALSE"));
                                command.Parameters.AddWithValue("@Tender_Short",  temp.Tender_Short);
                                command.Parameters.AddWithValue("@Tender_Long",  temp.Tender_Long);
                                command.Parameters.AddWithValue("@Tender_Group",  temp.Tender_Group);
                                command.Parameters.AddWithValue("@Tender_Type",  temp.Tender_Type);
                                command.Parameters.AddWithValue("@Creator",  temp.Creator);
                                command.Parameters.AddWithValue("@CreatorDate",  temp.CreatorDate);
                                command.Parameters.AddWithValue("@Editor",  temp.Editor);
                                command.Parameters.AddWithValue("@EditorDate",  temp.EditorDate);
                                command.Parameters.AddWithValue("@Mark",  temp.Mark);
                                command.Parameters.AddWithValue("@Note",  temp.Note);
                                command.Parameters.AddWithValue("@Comment",  temp.Comment);
                                command.Parameters.AddWithValue("@File_Function_1",  temp.File_Function_1);
                                command.Parameters.AddWithValue("@File_Path_1",  temp.File_Path_1);
                                command.Parameters.AddWithValue("@File_Function_2",  temp.File_Function_2);
                                command.Parameters.AddWithValue("@File_Path_2",  temp.File_Path_2);
                                command.Parameters.AddWithValue("@File_Function_3",  temp.File_Function_3);
                                command.Parameters.AddWithValue("@File_Path_3",  temp.File_Path_3);
                                command.Parameters.AddWithValue("@File_Function_4",  temp.File_Function_4);
                                command.Parameters.AddWithValue("@File_Path_4",  temp.File_Path_4);
                                command.Parameters.AddWithValue("@FX1",  temp.FX1);
                                command.Parameters.AddWithValue("@FX2",  temp.FX2);
                                command.Parameters.AddWithValue("@FX3",  temp.FX3);
                                command.Parameters.AddWithValue("@FX4",  temp.FX4);
                                command.Parameters.AddWithValue("@FX5",  temp.FX5);
                                command.Parameters.AddWithValue("@FX6",  temp.FX6);
                                command.Parameters.AddWithValue("@FX7",  temp.FX7);
                                command.Parameters.AddWithValue("@FX8",  temp.FX8);
                                command.Parameters.AddWithValue("@FX9",  temp.FX9);
                                command.Parameters.AddWithValue("@FX10",  temp.FX10);
                                command.Parameters.AddWithValue("@FX11",  temp.FX11);
                                command.Parameters.AddWithValue("@FX12",  temp.FX12);
                                command.Parameters.AddWithValue("@FX13",  temp.FX13);
                                command.Parameters.AddWithValue("@FX14",  temp.FX14);
                                command.Parameters.AddWithValue("@FX15",  temp.FX15);
                                // A_01 to A_10 are filled with empty strings instead of being left
                                // out of the statement, so each new row holds empty text there,
                                // whatever the column default is.
                                command.Parameters.AddWithValue("@A_01",  "");
                                command.Parameters.AddWithValue("@A_02",  "");
                                command.Parameters.AddWithValue("@A_03",  "");
                                command.Parameters.AddWithValue("@A_04",  "");
                                command.Parameters.AddWithValue("@A_05",  "");
                                command.Parameters.AddWithValue("@A_06",  "");
                                command.Parameters.AddWithValue("@A_07",  "");
                                command.Parameters.AddWithValue("@A_08",  "");
                                command.Parameters.AddWithValue("@A_09",  "");
                                command.Parameters.AddWithValue("@A_10",  ""); 

                                // A failing insert throws before the commit. The transaction, and
                                // with it every row from every list, is then discarded.
                                int number = command.ExecuteNonQuery();
                            }
                           
                            // A null list in any of the five arguments throws when its loop
                            // starts, so nothing at all is committed.
                            foreach (var temp in AdditionalArticles)
                            {
                                // Same layout as Articles, except that LinkID is gone and
                                // AddArticleID follows the owner column.
                                string parameters = "INSERT INTO AdditionalArticles (ArticleID, AddArticleID, MakroID, Name, Description, Manufacturer_Long, Manufacturer_Short, Supplier, Topic, EAN, OrderNumber, Unit, Quantity, OnSite, Tender_Short, Tender_Long, Tender_Group, Tender_Type, Creator, CreatorDate, Editor, EditorDate, Mark, Note, Comment, File_Function_1, File_Path_1, File_Function_2, File_Path_2, File_Function_3, File_Path_3, File_Function_4, File_Path_4, FX1, FX2, FX3, FX4, FX5, FX6, FX7, FX8, FX9, FX10, FX11, FX12, FX13, FX14, FX15, A_01, A_02, A_03, A_04, A_05, A_06, A_07, A_08, A_09, A_10) VALUES";
                                parameters += "(@ArticleID, @AddArticleID, @MakroID, @Name, @Description, @Manufacturer_Long, @Manufacturer_Short, @Supplier, @Topic, @EAN, @OrderNumber, @Unit, @Quantity, @OnSite, @Tender_Short, @Tender_Long, @Tender_Group, @Tender_Type, @Creator, @CreatorDate, @Editor, @EditorDate, @Mark, @Note, @Comment, @File_Function_1, @File_Path_1, @File_Function_2, @File_Path_2, @File_Function_3, @File_Path_3, @File_Function_4, @File_Path_4, @FX1, @FX2, @FX3, @FX4, @FX5, @FX6, @FX7, @FX8, @FX9, @FX10, @FX11, @FX12, @FX13, @FX14, @FX15, @A_01, @A_02, @A_03, @A_04, @A_05, @A_06, @A_07, @A_08, @A_09, @A_10)";

                                command.CommandText = parameters;
                                // The owner column named ArticleID receives PageID, and the item's
                                // own ArticleID goes to AddArticleID. The AdditionalArticles
                                // readers reverse this swap.
                                command.Parameters.AddWithValue("@ArticleID", temp.PageID);
                                command.Parameters.AddWithValue("@AddArticleID", temp.ArticleID);
                                command.Parameters.AddWithValue("@MakroID", temp.MakroID);
                                command.Parameters.AddWithValue("@Name", temp.Name);
                                command.Parameters.AddWithValue("@Description", temp.Description);
                                command.Parameters.AddWithValue("@Manufacturer_Long", temp.Manufacturer_Long);
                                command.Parameters.AddWithValue("@Manufacturer_Short", temp.Manufacturer_Short);
                                command.Parameters.AddWithValue("@Supplier", temp.Supplier);
                                // As in Articles, Group is stored in Topic.
                                command.Parameters.AddWithValue("@Topic", temp.Group);
                                command.Parameters.AddWithValue("@EAN", temp.EAN);
                                command.Parameters.AddWithValue("@OrderNumber", temp.OrderNumber);
                                command.Parameters.AddWithValue("@Unit", temp.Unit);
                                command.Parameters.AddWithValue("@Quantity", temp.Quantity);
                                // The same TRUE or FALSE encoding as for articles, so the readers'
                                // exact match on TRUE restores the flag.
                                command.Parameters.AddWithValue("@OnSite", (temp.OnSite == true ? "TRUE" : "FALSE"));
                                command.Parameters.AddWithValue("@Tender_Short", temp.Tender_Short);
                                command.Parameters.AddWithValue("@Tender_Long", temp.Tender_Long);
                                command.Parameters.AddWithValue("@Tender_Group", temp.Tender_Group);
                                command.Parameters.AddWithValue("@Tender_Type", temp.Tender_Type);
                                command.Parameters.AddWithValue("@Creator", temp.Creator);
                                command.Parameters.AddWithValue("@CreatorDate", temp.CreatorDate);
                                command.Parameters.AddWithValue("@Editor", temp.Editor);
                                command.Parameters.AddWithValue("@EditorDate", temp.EditorDate);
                                command.Parameters.AddWithValue("@Mark", temp.Mark);
                                command.Parameters.AddWithValue("@Note", temp.Note);
                                command.Parameters.AddWithValue("@Comment", temp.Comment);
                                command.Parameters.AddWithValue("@File_Function_1", temp.File_Function_1);
                                command.Parameters.AddWithValue("@File_Path_1", temp.File_Path_1);
                                command.Parameters.AddWithValue("@File_Function_2", temp.File_Function_2);
                                command.Parameters.AddWithValue("@File_Path_2", temp.File_Path_2);
                                command.Parameters.AddWithValue("@File_Function_3", temp.File_Function_3);
                                command.Parameters.AddWithValue("@File_Path_3", temp.File_Path_3);
                                command.Parameters.AddWithValue("@File_Function_4", temp.File_Function_4);
                                command.Parameters.AddWithValue("@File_Path_4", temp.File_Path_4);
                                command.Parameters.AddWithValue("@FX1", temp.FX1);
                                command.Parameters.AddWithValue("@FX2", temp.FX2);
                                command.Parameters.AddWithValue("@FX3", temp.FX3);
                                command.Parameters.AddWithValue("@FX4", temp.FX4);
                                command.Parameters.AddWithValue("@FX5", temp.FX5);
                                command.Parameters.AddWithValue("@FX6", temp.FX6);
                                command.Parameters.AddWithValue("@FX7", temp.FX7);
                                command.Parameters.AddWithValue("@FX8", temp.FX8);
                                command.Parameters.AddWithValue("@FX9", temp.FX9);
                                command.Parameters.AddWithValue("@FX10", temp.FX10);
                                command.Parameters.AddWithValue("@FX11", temp.FX11);
                                command.Parameters.AddWithValue("@FX12", temp.FX12);
                                command.Parameters.AddWithValue("@FX13", temp.FX13);
                                command.Parameters.AddWithValue("@FX14", temp.FX14);
                                command.Parameters.AddWithValue("@FX15", temp.FX15);
                                // Ten spare columns written as empty text, matching the Articles
                                // rows.
                                command.Parameters.AddWithValue("@A_01", "");
                                command.Parameters.AddWithValue("@A_02", "");
                                command.Parameters.AddWithValue("@A_03", "");
                                command.Parameters.AddWithValue("@A_04", "");
                                command.Parameters.AddWithValue("@A_05", "");
                                command.Parameters.AddWithValue("@A_06", "");
                                command.Parameters.AddWithValue("@A_07", "");
                                command.Parameters.AddWithValue("@A_08", "");
                                command.Parameters.AddWithValue("@A_09", "");
                                command.Parameters.AddWithValue("@A_10", "");

                                // An exception here abandons the remaining lists and leaves the
                                // transaction uncommitted.
                                int number = command.ExecuteNonQuery();
                            }

                            // Datapoints stores Mark, Hidden, Function_Note and Option in the
                            // generic columns DP_01 to DP_04. DP_05 to DP_10 get empty strings.
                            foreach (var temp in Datapoints)
                            {
                                // Twenty-six columns. The readers take the first twenty by
                                // position, which is why DP_01 to DP_04 must keep their place.
                                string parameters = "INSERT INTO Datapoints (ArticleID, DatapointID, MakroID, Key, Counter, Function, FunctionShort, FunctionLong, LVB, Type, Communication, Signal, Function_Name, Function_Source, Comment, Note, DP_01, DP_02, DP_03, DP_04, DP_05, DP_06, DP_07, DP_08, DP_09, DP_10) VALUES";
                                parameters += "(@ArticleID, @DatapointID, @MakroID, @Key, @Counter, @Function, @FunctionShort, @FunctionLong, @LVB, @Type, @Communication, @Signal, @Function_Name, @Function_Source ,@Comment, @Note, @DP_01, @DP_02, @DP_03, @DP_04, @DP_05, @DP_06, @DP_07, @DP_08, @DP_09, @DP_10)";

                                command.CommandText = parameters;
                                // The owner comes from the datapoint's PageID, so a datapoint
                                // whose PageID is empty is stored without a usable owner and no
                                // owner-filtered reader will find it.
                                command.Parameters.AddWithValue("@ArticleID", temp.PageID);
                                command.Parameters.AddWithValue("@DatapointID", temp.DatapointID);
                                command.Parameters.AddWithValue("@MakroID", temp.MakroID);
                                command.Parameters.AddWithValue("@Key", temp.Key);
                                command.Parameters.AddWithValue("@Counter", temp.Counter);
                                command.Parameters.AddWithValue("@Function", temp.Function);
                                command.Parameters.AddWithValue("@FunctionShort", temp.FunctionShort);
                                command.Parameters.AddWithValue("@FunctionLong", temp.FunctionLong);
                                command.Parameters.AddWithValue("@LVB", temp.LVB);
                                command.Parameters.AddWithValue("@Type", temp.Type);
                                command.Parameters.AddWithValue("@Communication", temp.Communication);
                                command.Parameters.AddWithValue("@Signal", temp.Signal);
                                command.Parameters.AddWithValue("@Function_Name", temp.Function_Name);
                                command.Parameters.AddWithValue("@Function_Source", temp.Function_Source);
                                command.Parameters.AddWithValue("@Comment", temp.Comment);
                                command.Parameters.AddWithValue("@Note", temp.Note);
                                // Mark goes into DP_01, which the readers read back from position
                                // 16.
                                command.Parameters.AddWithValue("@DP_01", temp.Mark);
                                // Hidden is written as TRUE or FALSE into DP_02, and the readers
                                // compare position 17 with TRUE exactly.
                                command.Parameters.AddWithValue("@DP_02", (temp.Hidden == true ? "TRUE" : "FALSE"));
                                command.Parameters.AddWithValue("@DP_03", temp.Function_Note);
                                command.Parameters.AddWithValue("@DP_04", temp.Option);
                                command.Parameters.AddWithValue("@DP_05", "");
                                command.Parameters.AddWithValue("@DP_06", "");
                                command.Parameters.AddWithValue("@DP_07", "");
                                command.Parameters.AddWithValue("@DP_08", "");
                                command.Parameters.AddWithValue("@DP_09", "");
                                command.Parameters.AddWithValue("@DP_10", "");

                                int number = command.ExecuteNonQuery();
                            }


                            // Each wire stores Power in Power_KW and an empty Power_KVA. The
                            // property Startpoint_ID maps to the column StartpointID.
                            foreach (var temp in Wires)
                            {
                                // Thirty columns, ten of them the spare W_ columns at the end.
                                String parameters = "INSERT INTO Wires (ArticleID, WireID, MakroID, Key, Counter, Startpoint, StartpointID, Function, Consumer, Type, Gauge, Voltage, Current, Power_KW, Power_KVA, Mark, Distance, ConnectionPoints, Note, Comment, W_01, W_02, W_03, W_04, W_05, W_06, W_07, W_08, W_09, W_10) VALUES";
                                parameters += "(@ArticleID, @WireID, @MakroID, @Key, @Counter, @Startpoint, @StartpointID, @Function, @Consumer, @Type, @Gauge, @Voltage, @Current, @Power_KW, @Power_KVA, @Mark, @Distance, @ConnectionPoints, @Note, @Comment, @W_01, @W_02, @W_03, @W_04, @W_05, @W_06, @W_07, @W_08, @W_09, @W_10)";

                                command.CommandText = parameters;
                                // The owner is taken from the wire's PageID, the same property the
                                // Wires readers fill from position 0.
                                command.Parameters.AddWithValue("@ArticleID", temp.PageID);
                                command.Parameters.AddWithValue("@WireID", temp.WireID);
                                command.Parameters.AddWithValue("@MakroID", temp.MakroID);
                                command.Parameters.AddWithValue("@Key", temp.Key);
                                command.Parameters.AddWithValue("@Counter", temp.Counter);
                                command.Parameters.AddWithValue("@Startpoint", temp.Startpoint);
                                // The underscore exists only in the property name; the column is
                                // StartpointID.
                                command.Parameters.AddWithValue("@StartpointID", temp.Startpoint_ID);
                                command.Parameters.AddWithValue("@Function", temp.Function);
                                command.Parameters.AddWithValue("@Consumer",(temp.Consumer == true ? "TRUE" : "FALSE"));
                                command.Parameters.AddWithValue("@Type", temp.Type);
                                command.Parameters.AddWithValue("@Gauge", temp.Gauge);
                                command.Parameters.AddWithValue("@Voltage", temp.Voltage);
                                command.Parameters.AddWithValue("@Current", temp.Current);
                                // Power goes into Power_KW, which the readers read back from
                                // position 13.
                                command.Parameters.AddWithValue("@Power_KW", temp.Power);
                                // Power_KVA is always empty text. No Wire property is written
                                // there, and the readers skip its position.
                                command.Parameters.AddWithValue("@Power_KVA", "");
                                command.Parameters.AddWithValue("@Mark", temp.Mark);
                                command.Parameters.AddWithValue("@Distance", temp.Distance);
                                command.Parameters.AddWithValue("@ConnectionPoints", temp.ConnectionPoints);
                                command.Parameters.AddWithValue("@Note", temp.Note);
                                command.Parameters.AddWithValue("@Comment", temp.Comment);
                                command.Parameters.AddWithValue("@W_01", "");
                                command.Parameters.AddWithValue("@W_02", "");
                                command.Parameters.AddWithValue("@W_03", "");
                                command.Parameters.AddWithValue("@W_04", "");
                                command.Parameters.AddWithValue("@W_05", "");
                                command.Parameters.AddWithValue("@W_06", "");
                                command.Parameters.AddWithValue("@W_07", "");
                                command.Parameters.AddWithValue("@W_08", "");
                                command.Parameters.AddWithValue("@W_09", "");
                                command.Parameters.AddWithValue("@W_10", "");

                                // A failure here also abandons the Interfaces loop and the commit.
                                int number = command.ExecuteNonQuery();
                            } 

                            // interfaces
                           
                            foreach (var _interface in Interfaces)
                            {
                                // Inserts into Interfaces need the table. On a file without it,
                                // the first interface throws, and because all lists share one
                                // transaction, the articles, additional articles, datapoints and
                                // wires above are discarded too. An empty Interfaces list never
                                // runs this statement.
                                String parameters = "INSERT INTO Interfaces (ArticleID, InterfaceID, Key, Counter, Type, Alias, 'Group', Protocol, Address, HardwareAddress, Gateway, DomainNameSystem1, DomainNameSystem2, Subnetmask, Ports, Tag, Options, Login, Note, Comment, Mark) VALUES";
                                // The parameter @Group needs no quotes; only the column name in
                                // the list above is quoted, because GROUP is an SQL keyword.
                                parameters += "(@ArticleID, @InterfaceID, @Key, @Counter, @Type, @Alias, @Group, @Protocol, @Address, @HardwareAddress, @Gateway, @DomainNameSystem1, @DomainNameSystem2, @Subnetmask, @Ports, @Tag, @Options, @Login, @Note, @Comment, @Mark)";

                                // Interfaces has no MakroID and no spare columns, unlike the other
                                // child tables.
                                command.CommandText = parameters;
                                // The owner comes from the interface's PageID, which
                                // ReadData_Interfaces fills from position 0.
                                command.Parameters.AddWithValue("@ArticleID", _interface.PageID);
                                command.Parameters.AddWithValue("@InterfaceID", _interface.InterfaceID);
                                command.Parameters.AddWithValue("@Key", _interface.Key);
                                command.Parameters.AddWithValue("@Counter", _interface.Counter);
                                command.Parameters.AddWithValue("@Type", _interface.Type);
                                command.Parameters.AddWithValue("@Alias", _interface.Alias);
                                command.Parameters.AddWithValue("@Group", _interface.Group);
                                command.Parameters.AddWithValue("@Protocol", _interface.Protocol);
                                command.Parameters.AddWithValue("@Address", _interface.Address);
                                command.Parameters.AddWithValue("@HardwareAddress", _interface.HardwareAddress);
                                command.Parameters.AddWithValue("@Gateway", _interface.Gateway);
                                // Domainnamesystem_1 and Domainnamesystem_2 are written to
                                // DomainNameSystem1 and DomainNameSystem2, the names used in the
                                // CREATE TABLE statement.
                                command.Parameters.AddWithValue("@DomainNameSystem1", _interface.Domainnamesystem_1);
                                command.Parameters.AddWithValue("@DomainNameSystem2", _interface.Domainnamesystem_2);
                                command.Parameters.AddWithValue("@Subnetmask", _interface.Subnetmask);
                                command.Parameters.AddWithValue("@Ports", _interface.Ports);
                                command.Parameters.AddWithValue("@Tag", _interface.Tag);
                                command.Parameters.AddWithValue("@Options", _interface.Options);
                                command.Parameters.AddWithValue("@Login", _interface.Login);
                                command.Parameters.AddWithValue("@Note", _interface.Note);
                                command.Parameters.AddWithValue("@Comment", _interface.Comment);
                                // Mark is the last column of Interfaces, so the readers find it at
                                // position 20.
                                command.Parameters.AddWithValue("@Mark", _interface.Mark);

                                // The last statement of the batch. If it fails, the same
                                // all-or-nothing rule applies as for the loops above.
                                int number = command.ExecuteNonQuery();
                            }


                            // Reached only if every insert succeeded. A call with five empty lists
                            // still opens and commits an empty transaction.
                            sqlTransaction.Commit();
                        }
                    }
                    // Closes after a successful commit. The repeated Close further down covers the
                    // error path.
                    connection.Close();
                }
                catch (Exception exp)
                {
                    // Shows the exception and returns normally. By then the uncommitted
                    // transaction has been disposed, so the file is unchanged.
                    ShowError(exp);
                }

                // A second Close whose own errors are ignored, so the method never throws after
                // its catch.
                try
                {
                    connection.Close();
                }
                catch
                {

                }

            }
            
        }

        /// <summary>
        /// Removes an article and everything it owns: the Articles row with this ID, and every
        /// child row whose owner column ArticleID holds it. Additional-article rows whose own ID in
        /// AddArticleID equals this value are not touched. It removes exactly the rows
        /// Insert_Article or Insert_All_Article wrote for that owner.
        /// </summary>
        public void Delete_Article(string PFAD_DATENBANK,string ArticleID)
        {
     
            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        // All five deletes share one transaction, so either the article and all of
                        // its children go, or nothing does.
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // Added once and reused by all five statements, since each text refers
                            // to the same @ArticleID.
                            command.Parameters.AddWithValue("@ArticleID", ArticleID);

                            // An ID with no rows is not an error; each statement then simply
                            // affects zero rows.
                            command.CommandText = "DELETE FROM Articles WHERE ArticleID = @ArticleID; ";
                            command.ExecuteNonQuery();

                            // Matches the owner column, so this deletes the additional articles
                            // that belong to the article, not rows whose own ID is equal.
                            command.CommandText = "DELETE FROM AdditionalArticles WHERE ArticleID = @ArticleID; ";
                            command.ExecuteNonQuery();

                            // Datapoints are matched through their owner column, the one the
                            // inserts fill from PageID or from the ArticleID argument.
                            command.CommandText = "DELETE FROM Datapoints WHERE ArticleID = @ArticleID; ";
                            command.ExecuteNonQuery();

                            command.CommandText = "DELETE FROM Wires WHERE ArticleID = @ArticleID; ";
                            command.ExecuteNonQuery();

                            // Needs the Interfaces table. On a file without it, this statement
                            // throws, the commit is never reached and the four deletes above are
                            // undone. No message is shown, because the catch below is empty.
                            command.CommandText = "DELETE FROM Interfaces WHERE ArticleID = @ArticleID; ";
                            command.ExecuteNonQuery();

                            // Only reached when all five deletes ran.
                            sqlTransaction.Commit();
                        }
                    }
                    // Failures of any kind end in the empty catch, so the caller gets no sign of
                    // whether the article was deleted.
                    connection.Close();
                }
                catch (Exception) { }

                // Repeats the Close for the error path and ignores its exceptions.
                try
                {
                    connection.Close();
                }
                catch
                {

                }

            }
        }

        /// <summary>
        /// Writes one article and its children in one transaction. The Articles row is keyed by
        /// Article.ArticleID, but every child row gets the separate ArticleID argument as its
        /// owner, and each item's PageID is ignored. Both IDs must agree, or the readers and
        /// Delete_Article will not find the children with the article. Nothing is removed first, so
        /// rows already stored for this article stay in place.
        /// </summary>
        public void Insert_Article(string PFAD_DATENBANK, string ArticleID, Article Article, ObservableCollection<Article> AdditionalArticles, ObservableCollection<Interface> Interfaces, 
            ObservableCollection<Datapoint> Datapoints, ObservableCollection<Wire> Wires)
        { 
     
            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    // A failed open goes to ShowError like any other failure in this method.
                    connection.Open();

                    Stopwatch stopwatch = new Stopwatch();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        // One transaction covers the article and all four child lists.
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // The same 58-column layout as in Insert_All_Article. A change must be
                            // made in both methods and in the positions the readers use.
                            string parameters = "INSERT INTO Articles (ArticleID, MakroID, LinkID, Name, Description, Manufacturer_Long, Manufacturer_Short, Supplier, Topic, EAN, OrderNumber, Unit, Quantity, OnSite, Tender_Short, Tender_Long, Tender_Group, Tender_Type, Creator, CreatorDate, Editor, EditorDate, Mark, Note, Comment, File_Function_1, File_Path_1, File_Function_2, File_Path_2, File_Function_3, File_Path_3, File_Function_4, File_Path_4, FX1, FX2, FX3, FX4, FX5, FX6, FX7, FX8, FX9, FX10, FX11, FX12, FX13, FX14, FX15, A_01, A_02, A_03, A_04, A_05, A_06, A_07, A_08, A_09, A_10) VALUES";
                            parameters += "(@ArticleID, @MakroID, @LinkID, @Name, @Description, @Manufacturer_Long, @Manufacturer_Short, @Supplier, @Topic, @EAN, @OrderNumber, @Unit, @Quantity, @OnSite, @Tender_Short, @Tender_Long, @Tender_Group, @Tender_Type, @Creator, @CreatorDate, @Editor, @EditorDate, @Mark, @Note, @Comment, @File_Function_1, @File_Path_1, @File_Function_2, @File_Path_2, @File_Function_3, @File_Path_3, @File_Function_4, @File_Path_4, @FX1, @FX2, @FX3, @FX4, @FX5, @FX6, @FX7, @FX8, @FX9, @FX10, @FX11, @FX12, @FX13, @FX14, @FX15, @A_01, @A_02, @A_03, @A_04, @A_05, @A_06, @A_07, @A_08, @A_09, @A_10)";

                            // The first statement written is the article itself; its failure
                            // prevents every child insert.
                            command.CommandText = parameters;
                            // This is the article's own key; the children below use the ArticleID
                            // argument instead.
                            command.Parameters.AddWithValue("@ArticleID", Article.ArticleID);
                            command.Parameters.AddWithValue("@MakroID", Article.MakroID);
                            command.Parameters.AddWithValue("@LinkID", Article.LinkID);
                            command.Parameters.AddWithValue("@Name", Article.Name);
                            command.Parameters.AddWithValue("@Description", Article.Description);
                            command.Parameters.AddWithValue("@Manufacturer_Long", Article.Manufacturer_Long);
                            command.Parameters.AddWithValue("@Manufacturer_Short", Article.Manufacturer_Short);
                            command.Parameters.AddWithValue("@Supplier", Article.Supplier);
                            // Group is stored in Topic, the column the readers load back into
                            // Group.
                            command.Parameters.AddWithValue("@Topic", Article.Group);
                            command.Parameters.AddWithValue("@EAN", Article.EAN);
                            command.Parameters.AddWithValue("@OrderNumber", Article.OrderNumber);
                            command.Parameters.AddWithValue("@Unit", Article.Unit);
                            command.Parameters.AddWithValue("@Quantity", Article.Quantity);
                            // Written as TRUE or FALSE, so it reads back exactly through the
                            // readers' comparison with TRUE.
                            command.Parameters.AddWithValue("@OnSite", (Article.OnSite == true ? "TRUE" : "FALSE"));
                            command.Parameters.AddWithValue("@Tender_Short", Article.Tender_Short);
                            command.Parameters.AddWithValue("@Tender_Long", Article.Tender_Long);
                            command.Parameters.AddWithValue("@Tender_Group", Article.Tender_Group);
                            command.Parameters.AddWithValue("@Tender_Type", Article.Tender_Type);
                            command.Parameters.AddWithValue("@Creator", Article.Creator);
                            command.Parameters.AddWithValue("@CreatorDate", Article.CreatorDate);
                            command.Parameters.AddWithValue("@Editor", Article.Editor);
                            command.Parameters.AddWithValue("@EditorDate", Article.EditorDate);
                            command.Parameters.AddWithValue("@Mark", Article.Mark);
                            command.Parameters.AddWithValue("@Note", Article.Note);
                            command.Parameters.AddWithValue("@Comment", Article.Comment);
                            command.Parameters.AddWithValue("@File_Function_1", Article.File_Function_1);
                            command.Parameters.AddWithValue("@File_Path_1", Article.File_Path_1);
                            command.Parameters.AddWithValue("@File_Function_2", Article.File_Function_2);
                            command.Parameters.AddWithValue("@File_Path_2", Article.File_Path_2);
                            command.Parameters.AddWithValue("@File_Function_3", Article.File_Function_3);
                            command.Parameters.AddWithValue("@File_Path_3", Article.File_Path_3);
                            command.Parameters.AddWithValue("@File_Function_4", Article.File_Function_4);
                            command.Parameters.AddWithValue("@File_Path_4", Article.File_Path_4);
                            command.Parameters.AddWithValue("@FX1", Article.FX1);
                            command.Parameters.AddWithValue("@FX2", Article.FX2);
                            command.Parameters.AddWithValue("@FX3", Article.FX3);
                            command.Parameters.AddWithValue("@FX4", Article.FX4);
                            command.Parameters.AddWithValue("@FX5", Article.FX5);
                            command.Parameters.AddWithValue("@FX6", Article.FX6);
                            command.Parameters.AddWithValue("@FX7", Article.FX7);
                            command.Parameters.AddWithValue("@FX8", Article.FX8);
                            command.Parameters.AddWithValue("@FX9", Article.FX9);
                            command.Parameters.AddWithValue("@FX10", Article.FX10);
                            command.Parameters.AddWithValue("@FX11", Article.FX11);
                            command.Parameters.AddWithValue("@FX12", Article.FX12);
                            command.Parameters.AddWithValue("@FX13", Article.FX13);
                            command.Parameters.AddWithValue("@FX14", Article.FX14);
                            command.Parameters.AddWithValue("@FX15", Article.FX15);
                            // The spare columns A_01 to A_10 receive empty text for the article
                            // row.
                            command.Parameters.AddWithValue("@A_01", "");
                            command.Parameters.AddWithValue("@A_02", "");
                            command.Parameters.AddWithValue("@A_03", "");
                            command.Parameters.AddWithValue("@A_04", "");
                            command.Parameters.AddWithValue("@A_05", "");
                            command.Parameters.AddWithValue("@A_06", "");
                            command.Parameters.AddWithValue("@A_07", "");
                            command.Parameters.AddWithValue("@A_08", "");
                            command.Parameters.AddWithValue("@A_09", "");
                            command.Parameters.AddWithValue("@A_10", "");

                            // If this insert throws, the loops below never run and the transaction
                            // is discarded.
                            int number = command.ExecuteNonQuery();

                            // Zusatz Artikel 

                            foreach (var temp in AdditionalArticles)
                            {
                                // AdditionalArticles keeps the owner in ArticleID and the item's
                                // own ID in AddArticleID.
                                string parameters1 = "INSERT INTO AdditionalArticles (ArticleID, AddArticleID, MakroID, Name, Description, Manufacturer_Long, Manufacturer_Short, Supplier, Topic, EAN, OrderNumber, Unit, Quantity, OnSite, Tender_Short, Tender_Long, Tender_Group, Tender_Type, Creator, CreatorDate, Editor, EditorDate, Mark, Note, Comment, File_Function_1, File_Path_1, File_Function_2, File_Path_2, File_Function_3, File_Path_3, File_Function_4, File_Path_4, FX1, FX2, FX3, FX4, FX5, FX6, FX7, FX8, FX9, FX10, FX11, FX12, FX13, FX14, FX15, A_01, A_02, A_03, A_04, A_05, A_06, A_07, A_08, A_09, A_10) VALUES";
                                parameters1 += "(@ArticleID, @AddArticleID, @MakroID, @Name, @Description, @Manufacturer_Long, @Manufacturer_Short, @Supplier, @Topic, @EAN, @OrderNumber, @Unit, @Quantity, @OnSite, @Tender_Short, @Tender_Long, @Tender_Group, @Tender_Type, @Creator, @CreatorDate, @Editor, @EditorDate, @Mark, @Note, @Comment, @File_Function_1, @File_Path_1, @File_Function_2, @File_Path_2, @File_Function_3, @File_Path_3, @File_Function_4, @File_Path_4, @FX1, @FX2, @FX3, @FX4, @FX5, @FX6, @FX7, @FX8, @FX9, @FX10, @FX11, @FX12, @FX13, @FX14, @FX15, @A_01, @A_02, @A_03, @A_04, @A_05, @A_06, @A_07, @A_08, @A_09, @A_10)";

                                // The statement text is set again because the command last held
                                // the Articles insert.
                                command.CommandText = parameters1;
                                // The owner is the method's ArticleID argument, not temp.PageID.
                                // Additional articles loaded from another article are therefore
                                // stored under this one.
                                command.Parameters.AddWithValue("@ArticleID", ArticleID);
                                // The item's own ID goes to AddArticleID, which the readers return
                                // as ArticleID.
                                command.Parameters.AddWithValue("@AddArticleID", temp.ArticleID);
                                command.Parameters.AddWithValue("@MakroID", temp.MakroID);
                                command.Parameters.AddWithValue("@Name", temp.Name);
                                command.Parameters.AddWithValue("@Description", temp.Description);
                                command.Parameters.AddWithValue("@Manufacturer_Long", temp.Manufacturer_Long);
                                command.Parameters.AddWithValue("@Manufacturer_Short", temp.Manufacturer_Short);
                                command.Parameters.AddWithValue("@Supplier", temp.Supplier);
                                command.Parameters.AddWithValue("@Topic", temp.Group);
                                command.Parameters.AddWithValue("@EAN", temp.EAN);
                                command.Parameters.AddWithValue("@OrderNumber", temp.OrderNumber);
                                command.Parameters.AddWithValue("@Unit", temp.Unit);
                                command.Parameters.AddWithValue("@Quantity", temp.Quantity);
                                command.Parameters.AddWithValue("@OnSite", (temp.OnSite == true ? "TRUE" : "FALSE"));
                                command.Parameters.AddWithValue("@Tender_Short", temp.Tender_Short);
                                command.Parameters.AddWithValue("@Tender_Long", temp.Tender_Long);
                                command.Parameters.AddWithValue("@Tender_Group", temp.Tender_Group);
                                command.Parameters.AddWithValue("@Tender_Type", temp.Tender_Type);
                                command.Parameters.AddWithValue("@Creator", temp.Creator);
                                command.Parameters.AddWithValue("@CreatorDate", temp.CreatorDate);
                                command.Parameters.AddWithValue("@Editor", temp.Editor);
                                command.Parameters.AddWithValue("@EditorDate", temp.EditorDate);
                                command.Parameters.AddWithValue("@Mark", temp.Mark);
                                command.Parameters.AddWithValue("@Note", temp.Note);
                                command.Parameters.AddWithValue("@Comment", temp.Comment);
                                command.Parameters.AddWithValue("@File_Function_1", temp.File_Function_1);
                                command.Parameters.AddWithValue("@File_Path_1", temp.File_Path_1);
                                command.Parameters.AddWithValue("@File_Function_2", temp.File_Function_2);
                                command.Parameters.AddWithValue("@File_Path_2", temp.File_Path_2);
                                command.Parameters.AddWithValue("@File_Function_3", temp.File_Function_3);
                                command.Parameters.AddWithValue("@File_Path_3", temp.File_Path_3);
                                command.Parameters.AddWithValue("@File_Function_4", temp.File_Function_4);
                                command.Parameters.AddWithValue("@File_Path_4", temp.File_Path_4);
                                command.Parameters.AddWithValue("@FX1", temp.FX1);
                                command.Parameters.AddWithValue("@FX2", temp.FX2);
                                command.Parameters.AddWithValue("@FX3", temp.FX3);
                                command.Parameters.AddWithValue("@FX4", temp.FX4);
                                command.Parameters.AddWithValue("@FX5", temp.FX5);
                                command.Parameters.AddWithValue("@FX6", temp.FX6);
                                command.Parameters.AddWithValue("@FX7", temp.FX7);
                                command.Parameters.AddWithValue("@FX8", temp.FX8);
                                command.Parameters.AddWithValue("@FX9", temp.FX9);
                                command.Parameters.AddWithValue("@FX10", temp.FX10);
                                command.Parameters.AddWithValue("@FX11", temp.FX11);
                                command.Parameters.AddWithValue("@FX12", temp.FX12);
                                command.Parameters.AddWithValue("@FX13", temp.FX13);
                                command.Parameters.AddWithValue("@FX14", temp.FX14);
                                command.Parameters.AddWithValue("@FX15", temp.FX15);
                                command.Parameters.AddWithValue("@A_01", "");
                                command.Parameters.AddWithValue("@A_02", "");
                                command.Parameters.AddWithValue("@A_03", "");
                                command.Parameters.AddWithValue("@A_04", "");
                                command.Parameters.AddWithValue("@A_05", "");
                                command.Parameters.AddWithValue("@A_06", "");
                                command.Parameters.AddWithValue("@A_07", "");
                                command.Parameters.AddWithValue("@A_08", "");
                                command.Parameters.AddWithValue("@A_09", "");
                                command.Parameters.AddWithValue("@A_10", "");

                                // Any failure here stops the remaining lists and leaves the whole
                                // write uncommitted.
                                int number1 = command.ExecuteNonQuery();
                            }
                           
                         
                            // Datenpunkt 

                            foreach (var temp in Datapoints)
                            {
                                // Same 26-column Datapoints layout as the bulk insert. The readers
                                // depend on DP_01 to DP_04 holding their positions.
                                string parameters1 = "INSERT INTO Datapoints (ArticleID, DatapointID, MakroID, Key, Counter, Function, FunctionShort, FunctionLong, LVB, Type, Communication, Signal, Function_Name, Function_Source, Comment, Note, DP_01, DP_02, DP_03, DP_04, DP_05, DP_06, DP_07, DP_08, DP_09, DP_10) VALUES";
                                parameters1 += "(@ArticleID, @DatapointID, @MakroID, @Key, @Counter, @Function, @FunctionShort, @FunctionLong, @LVB, @Type, @Communication, @Signal, @Function_Name, @Function_Source ,@Comment, @Note, @DP_01, @DP_02, @DP_03, @DP_04, @DP_05, @DP_06, @DP_07, @DP_08, @DP_09, @DP_10)";

                                command.CommandText = parameters1;
                                // Owner from the argument, so every datapoint is attached to this
                                // article whatever its PageID says.
                                command.Parameters.AddWithValue("@ArticleID", ArticleID);
                                command.Parameters.AddWithValue("@DatapointID", temp.DatapointID);
                                command.Parameters.AddWithValue("@MakroID", temp.MakroID);
                                command.Parameters.AddWithValue("@Key", temp.Key);
                                command.Parameters.AddWithValue("@Counter", temp.Counter);
                                command.Parameters.AddWithValue("@Function", temp.Function);
                                command.Parameters.AddWithValue("@FunctionShort", temp.FunctionShort);
                                command.Parameters.AddWithValue("@FunctionLong", temp.FunctionLong);
                                command.Parameters.AddWithValue("@LVB", temp.LVB);
                                command.Parameters.AddWithValue("@Type", temp.Type);
                                command.Parameters.AddWithValue("@Communication", temp.Communication);
                                command.Parameters.AddWithValue("@Signal", temp.Signal);
                                command.Parameters.AddWithValue("@Function_Name", temp.Function_Name);
                                command.Parameters.AddWithValue("@Function_Source", temp.Function_Source);
                                command.Parameters.AddWithValue("@Comment", temp.Comment);
                                command.Parameters.AddWithValue("@Note", temp.Note);
                                // Mark goes into DP_01, read back from position 16.
                                command.Parameters.AddWithValue("@DP_01", temp.Mark);
                                // Hidden is stored as TRUE or FALSE in DP_02.
                                command.Parameters.AddWithValue("@DP_02", (temp.Hidden == true ? "TRUE" : "FALSE"));
                                command.Parameters.AddWithValue("@DP_03", temp.Function_Note);
                                command.Parameters.AddWithValue("@DP_04", temp.Option);
                                command.Parameters.AddWithValue("@DP_05", "");
                                command.Parameters.AddWithValue("@DP_06", "");
                                command.Parameters.AddWithValue("@DP_07", "");
                                command.Parameters.AddWithValue("@DP_08", "");
                                command.Parameters.AddWithValue("@DP_09", "");
                                command.Parameters.AddWithValue("@DP_10", "");

                                // A thrown error discards this datapoint and everything written
                                // before it in this call.
                                int number1 = command.ExecuteNonQuery();
                            }

                            
                            // Wire
                            foreach (var temp in Wires)
                            {
                                // Same Wires layout as in Insert_All_Article, including the empty
                                // Power_KVA.
                                String parameters1 = "INSERT INTO Wires (ArticleID, WireID, MakroID, Key, Counter, Startpoint, StartpointID, Function, Consumer, Type, Gauge, Voltage, Current, Power_KW, Power_KVA, Mark, Distance, ConnectionPoints, Note, Comment, W_01, W_02, W_03, W_04, W_05, W_06, W_07, W_08, W_09, W_10) VALUES";
                                parameters1 += "(@ArticleID, @WireID, @MakroID, @Key, @Counter, @Startpoint, @StartpointID, @Function, @Consumer, @Type, @Gauge, @Voltage, @Current, @Power_KW, @Power_KVA, @Mark, @Distance, @ConnectionPoints, @Note, @Comment, @W_01, @W_02, @W_03, @W_04, @W_05, @W_06, @W_07, @W_08, @W_09, @W_10)";
                               
                                command.CommandText = parameters1;  
                                // Owner from the argument, not from the wire's PageID.
                                command.Parameters.AddWithValue("@ArticleID", ArticleID);
                                command.Parameters.AddWithValue("@WireID", temp.WireID);
                                command.Parameters.AddWithValue("@MakroID", temp.MakroID);
                                command.Parameters.AddWithValue("@Key", temp.Key);
                                command.Parameters.AddWithValue("@Counter", temp.Counter);
                                command.Parameters.AddWithValue("@Startpoint", temp.Startpoint);
                                command.Parameters.AddWithValue("@StartpointID", temp.Startpoint_ID);
                                command.Parameters.AddWithValue("@Function", temp.Function);
                                command.Parameters.AddWithValue("@Consumer", (temp.Consumer == true ? "TRUE" : "FALSE"));
                                command.Parameters.AddWithValue("@Type", temp.Type);
                                command.Parameters.AddWithValue("@Gauge", temp.Gauge);
                                command.Parameters.AddWithValue("@Voltage", temp.Voltage);
                                command.Parameters.AddWithValue("@Current", temp.Current);
                                command.Parameters.AddWithValue("@Power_KW", temp.Power);
                                // Always empty. The readers skip this position and take Mark from
                                // the next one.
                                command.Parameters.AddWithValue("@Power_KVA", "");
                                command.Parameters.AddWithValue("@Mark", temp.Mark);
                                command.Parameters.AddWithValue("@Distance", temp.Distance);
                                command.Parameters.AddWithValue("@ConnectionPoints", temp.ConnectionPoints);
                                command.Parameters.AddWithValue("@Note", temp.Note);
                                command.Parameters.AddWithValue("@Comment", temp.Comment);
                                command.Parameters.AddWithValue("@W_01", "");
                                command.Parameters.AddWithValue("@W_02", "");
                                command.Parameters.AddWithValue("@W_03", "");
                                command.Parameters.AddWithValue("@W_04", "");
                                command.Parameters.AddWithValue("@W_05", "");
                                command.Parameters.AddWithValue("@W_06", "");
                                command.Parameters.AddWithValue("@W_07", "");
                                command.Parameters.AddWithValue("@W_08", "");
                                command.Parameters.AddWithValue("@W_09", "");
                                command.Parameters.AddWithValue("@W_10", "");

                                // A failure discards the whole article write, not just this wire.
                                int number1 = command.ExecuteNonQuery();
                            }
                        

                            // Inserting interfaces needs the Interfaces table. A non-empty list on
                            // a file without the table makes the whole call fail, with the error
                            // shown to the user.
                            foreach (var _interface in Interfaces)
                            {
                                // The column list follows the CREATE TABLE order, with Group
                                // quoted.
                                String parameters1 = "INSERT INTO Interfaces (ArticleID, InterfaceID, Key, Counter, Type, Alias, 'Group', Protocol, Address, HardwareAddress, Gateway, DomainNameSystem1, DomainNameSystem2, Subnetmask, Ports, Tag, Options, Login, Note, Comment, Mark) VALUES";
                                parameters1 += "(@ArticleID, @InterfaceID, @Key, @Counter, @Type, @Alias, @Group, @Protocol, @Address, @HardwareAddress, @Gateway, @DomainNameSystem1, @DomainNameSystem2, @Subnetmask, @Ports, @Tag, @Options, @Login, @Note, @Comment, @Mark)";

                                command.CommandText = parameters1;
                                // Owner from the argument, as for the other child rows in this
                                // method.
                                command.Parameters.AddWithValue("@ArticleID", ArticleID);
                                command.Parameters.AddWithValue("@InterfaceID", _interface.InterfaceID);
                                command.Parameters.AddWithValue("@Key", _interface.Key);
                                command.Parameters.AddWithValue("@Counter", _interface.Counter);
                                command.Parameters.AddWithValue("@Type", _interface.Type);
                                command.Parameters.AddWithValue("@Alias", _interface.Alias);
                                command.Parameters.AddWithValue("@Group", _interface.Group);
                                command.Parameters.AddWithValue("@Protocol", _interface.Protocol);
                                command.Parameters.AddWithValue("@Address", _interface.Address);
                                command.Parameters.AddWithValue("@HardwareAddress", _interface.HardwareAddress);
                                command.Parameters.AddWithValue("@Gateway", _interface.Gateway);
                                command.Parameters.AddWithValue("@DomainNameSystem1", _interface.Domainnamesystem_1);
                                command.Parameters.AddWithValue("@DomainNameSystem2", _interface.Domainnamesystem_2);
                                command.Parameters.AddWithValue("@Subnetmask", _interface.Subnetmask);
                                command.Parameters.AddWithValue("@Ports", _interface.Ports);
                                command.Parameters.AddWithValue("@Tag", _interface.Tag);
                                command.Parameters.AddWithValue("@Options", _interface.Options);
                                command.Parameters.AddWithValue("@Login", _interface.Login);
                                command.Parameters.AddWithValue("@Note", _interface.Note);
                                command.Parameters.AddWithValue("@Comment", _interface.Comment);
                                command.Parameters.AddWithValue("@Mark", _interface.Mark);

                                // Its failure undoes the article and all the children written
                                // above.
                                int number1 = command.ExecuteNonQuery();
                            }
                            
                            // Commits the article and all four child lists together.
                            sqlTransaction.Commit();
                        }
                    }
                    connection.Close();
                }
                catch (Exception exp)
                {
                    // Shows the exception. The uncommitted transaction has already been disposed,
                    // so the file keeps its previous contents.
                    ShowError(exp);
                }
                // A repeated Close with its errors ignored, so nothing escapes after the message.
                try
                {
                    connection.Close();
                }
                catch
                {

                }

            }
        }

        /// <summary>
        /// Overwrites six columns of the Articles row with this ID and leaves all other columns as
        /// stored. _group goes to Topic, and _manufacturer only to Manufacturer_Long, so
        /// Manufacturer_Short is unchanged. Child tables are not touched.
        /// </summary>
        public void Update_Article(string PFAD_DATENBANK, string ArticleID, string _name, string _description, string _mark, string _group, string _manufacturer, string _link)
        {
            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {

                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    Stopwatch stopwatch = new Stopwatch();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // The WHERE clause uses the article's key, so only Articles rows with
                            // exactly this ID are changed.
                            string parameters = "UPDATE Articles SET Name = @Name, Description = @Description, Mark = @Mark, Topic = @Topic, Manufacturer_Long = @Manufacturer_Long, LinkID = @LinkID where ArticleID = @ArticleID;";
                           
                            command.CommandText = parameters;
                            // Parameters are matched by name, so the order in which they are added
                            // does not need to follow the order in the statement.
                            command.Parameters.AddWithValue("@ArticleID", ArticleID);
                            command.Parameters.AddWithValue("@LinkID", _link);
                            command.Parameters.AddWithValue("@Name", _name);  
                            command.Parameters.AddWithValue("@Description", _description);
                            command.Parameters.AddWithValue("@Manufacturer_Long", _manufacturer);
                            command.Parameters.AddWithValue("@Topic", _group);
                            command.Parameters.AddWithValue("@Mark", _mark);

                            // ExecuteNonQuery returns the number of rows changed. A result of 1
                            // prints the console line. A result of 0 means no such ID: nothing is
                            // printed and it is not treated as an error. A result above 1 means
                            // every row with that ID was updated, and again nothing is printed.
                            if (command.ExecuteNonQuery() == 1)
                            {
                                Console.WriteLine("Article Updated Successfully!");
                            }

                            // Committed whatever the row count was.
                            sqlTransaction.Commit();
                        }
                    }
                    connection.Close();
                }
                catch (Exception) { }
               

                try
                {
                    // Errors from this second Close are ignored, as are all errors above, so the
                    // caller never learns whether the update happened.
                    connection.Close();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Sets only the Mark of the matching Articles row. An unknown ID changes nothing, and any
        /// failure is dropped in the empty catch.
        /// </summary>
        public void Update_Article_Mark(string PFAD_DATENBANK, string ArticleID,string _mark)
        {
            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    Stopwatch stopwatch = new Stopwatch();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // Only Articles is updated; child rows keep their own Mark values.
                            string parameters = "UPDATE Articles SET Mark = @Mark where ArticleID = @ArticleID;";

                            command.CommandText = parameters;
                            command.Parameters.AddWithValue("@ArticleID", ArticleID);
                            command.Parameters.AddWithValue("@Mark", _mark);

                            // The affected row count is not looked at, so zero rows and one row
                            // are treated alike.
                            command.ExecuteNonQuery();

                            sqlTransaction.Commit();
                        }
                    }
                    connection.Close();
                }
                catch (Exception) { }
                try
                {
                    connection.Close();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Sets LinkID alone. Additional articles have no link column, and their readers always
        /// return an empty LinkID.
        /// </summary>
        public void Update_Article_Link(string PFAD_DATENBANK, string ArticleID, string _link)
        {
            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {

                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    Stopwatch stopwatch = new Stopwatch();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // Changes every Articles row with this ID, and no other table.
                            string parameters = "UPDATE Articles SET LinkID = @LinkID where ArticleID = @ArticleID;";
             
                            command.CommandText = parameters;
                            command.Parameters.AddWithValue("@ArticleID", ArticleID);
                            command.Parameters.AddWithValue("@LinkID", _link);
                            // Errors from this statement leave the transaction uncommitted and are
                            // dropped without a message.
                            command.ExecuteNonQuery();

                            sqlTransaction.Commit();
                        }
                    }
                    connection.Close();
                }
                catch (Exception) { }
                try
                {
                    connection.Close();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Writes only Manufacturer_Long. Manufacturer_Short stays as stored, and the readers
        /// return the two separately.
        /// </summary>
        public void Update_Article_Manufacturer(string PFAD_DATENBANK, string ArticleID, string _manufacturer)
        {
            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    Stopwatch stopwatch = new Stopwatch();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // Matches by article key only; additional articles with the same own
                            // ID are not affected.
                            string parameters = "UPDATE Articles SET Manufacturer_Long = @Manufacturer_Long where ArticleID = @ArticleID;";

                            command.CommandText = parameters;
                            command.Parameters.AddWithValue("@ArticleID", ArticleID);
                            command.Parameters.AddWithValue("@Manufacturer_Long", _manufacturer);

                            command.ExecuteNonQuery();

                            sqlTransaction.Commit();
                        }
                    }
                    connection.Close();
                }
                catch (Exception) { }
                try
                {
                    connection.Close();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// The value lands in Topic, the column the readers load into Group.
        /// </summary>
        public void Update_Article_Group(string PFAD_DATENBANK, string ArticleID, string _group)
        {
            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    Stopwatch stopwatch = new Stopwatch();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // Matches rows by article key; an unknown ID changes nothing.
                            string parameters = "UPDATE Articles SET Topic = @Topic where ArticleID = @ArticleID;";
                            
                            command.CommandText = parameters;
                            command.Parameters.AddWithValue("@ArticleID", ArticleID);
                            command.Parameters.AddWithValue("@Topic", _group);
                            command.ExecuteNonQuery();

                            sqlTransaction.Commit();
                        }
                    }
                    connection.Close();
                }
                catch (Exception) { }

                try
                {
                    connection.Close();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Returns the Articles row with this ID, or a new default Article when none matches or the
        /// read fails. Null is never returned, so a default Article is what signals not found.
        /// </summary>
        public Article ReadData_Article(string PFAD_DATENBANK, string ArticleID)
        {
            // This default object is what the caller receives when no row matches or when the read
            // fails before the first row.
            Article temp = new Article();

            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // Filters by the article key, so additional articles whose own ID
                            // equals it are not found here.
                            command.CommandText = "SELECT * FROM Articles WHERE ArticleID = @ArticleID;";
                            command.Parameters.AddWithValue("@ArticleID", ArticleID);

                            SQLiteDataReader reader = command.ExecuteReader();

                            // If several rows share the ID, each pass replaces temp, so the last
                            // row read is returned.
                            while (reader.Read())
                            {
                                // A NULL column throws before the assignment completes, so temp
                                // keeps the previously read row, or the default Article if this
                                // was the first.
                                temp = new Article
                                {
                                    ArticleID = reader.GetString(0),
                                    MakroID = reader.GetString(1),
                                    LinkID = reader.GetString(2),
                                    Name = reader.GetString(3),
                                    Description = reader.GetString(4),
                                    Manufacturer_Long = reader.GetString(5),
                                    Manufacturer_Short = reader.GetString(6),
                                    Supplier = reader.GetString(7),
                                    Group = reader.GetString(8),
                                    EAN = reader.GetString(9),
                                    OrderNumber = reader.GetString(10),
                                    Unit = reader.GetString(11),
                                    Quantity = reader.GetString(12),
                                    OnSite = (reader.GetString(13) == "TRUE" ? true : false),
                                    Tender_Short = reader.GetString(14),
                                    Tender_Long = reader.GetString(15),
                                    Tender_Group = reader.GetString(16),
                                    Tender_Type = reader.GetString(17),
                                    Creator = reader.GetString(18),
                                    CreatorDate = reader.GetString(19),
                                    Editor = reader.GetString(20),
                                    EditorDate = reader.GetString(21),
                                    Mark = reader.GetString(22),
                                    Note = reader.GetString(23),
                                    Comment = reader.GetString(24),
                                    File_Function_1 = reader.GetString(25),
                                    File_Path_1 = reader.GetString(26),
                                    File_Function_2 = reader.GetString(27),
                                    File_Path_2 = reader.GetString(28),
                                    File_Function_3 = reader.GetString(29),
                                    File_Path_3 = reader.GetString(30),
                                    File_Function_4 = reader.GetString(31),
                                    File_Path_4 = reader.GetString(32),
                                    FX1 = reader.GetString(33),
                                    FX2 = reader.GetString(34),
                                    FX3 = reader.GetString(35),
                                    FX4 = reader.GetString(36),
                                    FX5 = reader.GetString(37),
                                    FX6 = reader.GetString(38),
                                    FX7 = reader.GetString(39),
                                    FX8 = reader.GetString(40),
                                    FX9 = reader.GetString(41),
                                    FX10 = reader.GetString(42),
                                    FX11 = reader.GetString(43),
                                    FX12 = reader.GetString(44),
                                    FX13 = reader.GetString(45),
                                    FX14 = reader.GetString(46),
                                    FX15 = reader.GetString(47),
                                };
                            }

                            // The reader is closed before the commit that ends the read-only
                            // transaction.
                            reader.Close();
                            sqlTransaction.Commit();
                        }
                    }
                    connection.Close();
                }
                catch (Exception) { }
             

                try
                {
                    connection.Close();
                }
                catch
                {

                }

                // Returned from inside the using block; the connection is disposed as the method
                // leaves.
                return temp;
            }
        }

        /// <summary>
        /// Returns the additional articles owned by the given article. The filter is on the owner
        /// column, so the ID must be the parent's, not the own ID of an additional article.
        /// </summary>
        public ObservableCollection<Article> ReadData_AdditionalArticles(string PFAD_DATENBANK, string ArticleID)
        {
            ObservableCollection<Article> temp = new ObservableCollection<Article>();

            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // The ArticleID column here holds the owner, filled by the inserts
                            // from PageID or from their ArticleID argument.
                            command.CommandText = "SELECT * FROM AdditionalArticles WHERE ArticleID = @ArticleID;";
                            command.Parameters.AddWithValue("@ArticleID", ArticleID);

                            SQLiteDataReader reader = command.ExecuteReader();

                            while (reader.Read())
                            {
                                    // Because the WHERE clause matches position 0, each returned
                                    // item's PageID equals the ArticleID argument. The own ID at
                                    // position 1 becomes ArticleID, and LinkID is set empty.
                                    temp.Add(new Article
                                    {
                                        PageID = reader.GetString(0),
                                        ArticleID = reader.GetString(1),
                                        MakroID = reader.GetString(2),
                                        Name = reader.GetString(3),
                                        Description = reader.GetString(4),
                                        Manufacturer_Long = reader.GetString(5),
                                        Manufacturer_Short = reader.GetString(6),
                                        Supplier = reader.GetString(7),
                                        Group = reader.GetString(8),
                                        EAN = reader.GetString(9),
                                        OrderNumber = reader.GetString(10),
                                        Unit = reader.GetString(11),
                                        Quantity = reader.GetString(12),
                                        OnSite = (reader.GetString(13) == "TRUE" ? true : false),
                                        Tender_Short = reader.GetString(14),
                                        Tender_Long = reader.GetString(15),
                                        Tender_Group = reader.GetString(16),
                                        Tender_Type = reader.GetString(17),
                                        Creator = reader.GetString(18),
                                        CreatorDate = reader.GetString(19),
                                        Editor = reader.GetString(20),
                                        EditorDate = reader.GetString(21),
                                        Mark = reader.GetString(22),
                                        Note = reader.GetString(23),
                                        Comment = reader.GetString(24),
                                        File_Function_1 = reader.GetString(25),
                                        File_Path_1 = reader.GetString(26),
                                        File_Function_2 = reader.GetString(27),
                                        File_Path_2 = reader.GetString(28),
                                        File_Function_3 = reader.GetString(29),
                                        File_Path_3 = reader.GetString(30),
                                        File_Function_4 = reader.GetString(31),
                                        File_Path_4 = reader.GetString(32),
                                        FX1 = reader.GetString(33),
                                        FX2 = reader.GetString(34),
                                        FX3 = reader.GetString(35),
                                        FX4 = reader.GetString(36),
                                        FX5 = reader.GetString(37),
                                        FX6 = reader.GetString(38),
                                        FX7 = reader.GetString(39),
                                        FX8 = reader.GetString(40),
                                        FX9 = reader.GetString(41),
                                        FX10 = reader.GetString(42),
                                        FX11 = reader.GetString(43),
                                        FX12 = reader.GetString(44),
                                        FX13 = reader.GetString(45),
                                        FX14 = reader.GetString(46),
                                        FX15 = reader.GetString(47),

                                        LinkID = "",
                                    });
                                
                            }

                            reader.Close();
                            sqlTransaction.Commit();
                        }
                    }
                    connection.Close();
                }
                catch (Exception) { }

                try
                {
                    connection.Close();
                }
                catch
                {

                }

                // Empty when the article has no additional articles, and also when the query
                // failed, since errors are dropped.
                return temp;
            }
        }

        /// <summary>
        /// Returns the datapoints owned by one article, using the same positions as
        /// ReadData_All_Datapoints. On failure it returns whatever was read before, with no
        /// message.
        /// </summary>
        public ObservableCollection<Datapoint> ReadData_Datapoints(string PFAD_DATENBANK, string ArticleID)
        {
            ObservableCollection<Datapoint> temp = new ObservableCollection<Datapoint>();

            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // Matches the owner column, which the readers expose as PageID.
                            command.CommandText = "SELECT * FROM Datapoints WHERE ArticleID = @ArticleID;";
                            command.Parameters.AddWithValue("@ArticleID", ArticleID);

                            SQLiteDataReader reader = command.ExecuteReader();

                            while (reader.Read())
                            {
                                // Each item's PageID equals the ArticleID argument. Positions 16
                                // to 19 are DP_01 to DP_04: Mark, Hidden, Function_Note and
                                // Option.
                                temp.Add(new Datapoint
                                {
                                    PageID = reader.GetString(0),
                                    DatapointID = reader.GetString(1),
                                    MakroID = reader.GetString(2),
                                    Key = reader.GetString(3),
                                    Counter = reader.GetString(4),
                                    Function = reader.GetString(5),
                                    FunctionShort = reader.GetString(6),
                                    FunctionLong = reader.GetString(7),
                                    LVB = reader.GetString(8),
                                    Type = reader.GetString(9),
                                    Communication = reader.GetString(10),
                                    Signal = reader.GetString(11),
                                    Function_Name = reader.GetString(12),
                                    Function_Source = reader.GetString(13),
                                    Comment = reader.GetString(14),
                                    Note = reader.GetString(15),
                                    Mark = reader.GetString(16),
                                    Hidden = (reader.GetString(17) == "TRUE" ? true : false),
                                    Function_Note = reader.GetString(18),
                                    Option = reader.GetString(19)
                                });
                            }

                            reader.Close();
                            sqlTransaction.Commit();
                        }
                    }
                    connection.Close();
                }
                catch (Exception) { }

                try
                {
                    connection.Close();
                }
                catch
                {

                }

                // Never null: an empty collection means either no datapoints or a failed read.
                return temp;
            }
        }

        /// <summary>
        /// Returns the wires owned by one article. As in ReadData_All_Wires, position 14
        /// (Power_KVA) is skipped.
        /// </summary>
        public ObservableCollection<Wire> ReadData_Wires(string PFAD_DATENBANK, string ArticleID)
        {
            ObservableCollection<Wire> temp = new ObservableCollection<Wire>();

            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // Filters by the owner column, so the ID must be the parent article's.
                            command.CommandText = "SELECT * FROM Wires WHERE ArticleID = @ArticleID;";
                            command.Parameters.AddWithValue("@ArticleID", ArticleID);

                            SQLiteDataReader reader = command.ExecuteReader();

                            while (reader.Read())
                            {
                                // Consumer is true only for the exact text TRUE. Mark comes from
                                // 15, after the skipped Power_KVA at 14.
                                temp.Add(new Wire
                                {
                                    PageID = reader.GetString(0),
                                    WireID = reader.GetString(1),
                                    MakroID = reader.GetString(2),
                                    Key = reader.GetString(3),
                                    Counter = reader.GetString(4),
                                    Startpoint = reader.GetString(5),
                                    Startpoint_ID = reader.GetString(6),
                                    Function = reader.GetString(7),
                                    Consumer = (reader.GetString(8) == "TRUE" ? true : false),
                                    Type = reader.GetString(9),
                                    Gauge = reader.GetString(10),
                                    Voltage = reader.GetString(11),
                                    Current = reader.GetString(12),
                                    Power = reader.GetString(13),
                                    Mark = reader.GetString(15),
                                    Distance = reader.GetString(16),
                                    ConnectionPoints = reader.GetString(17),
                                    Note = reader.GetString(18),
                                    Comment = reader.GetString(19),
                                });
                            }

                            reader.Close();
                            sqlTransaction.Commit();
                        }
                    }
                    connection.Close();
                }
                catch (Exception) { }

                try
                {
                    connection.Close();
                }
                catch
                {

                }

                // An empty collection covers both no wires and a swallowed error.
                return temp;
            }
        }

        /// <summary>
        /// Returns the interfaces owned by one article. On a file without the Interfaces table, the
        /// SELECT throws and an empty collection is returned, with no message.
        /// </summary>
        public ObservableCollection<Interface> ReadData_Interfaces(string PFAD_DATENBANK, string ArticleID)
        {
            ObservableCollection<Interface> temp = new ObservableCollection<Interface>();

            using (SQLiteConnection connection = new SQLiteConnection(string.Format("Data Source={0}", PFAD_DATENBANK)))
            {
                connection.ParseViaFramework = true;
                try
                {
                    connection.Open();

                    using (SQLiteCommand command = new SQLiteCommand(connection))
                    {
                        using (SQLiteTransaction sqlTransaction = connection.BeginTransaction())
                        {
                            // The owner column is the first one in the CREATE TABLE statement that
                            // defines Interfaces.
                            command.CommandText = "SELECT * FROM Interfaces WHERE ArticleID = @ArticleID;";
                            command.Parameters.AddWithValue("@ArticleID", ArticleID);

                            SQLiteDataReader reader = command.ExecuteReader();

                            while (reader.Read())
                            {
                                // Positions follow that CREATE TABLE one for one, from PageID
                                // taken from ArticleID at 0 to Mark at 20. Unlike the other child
                                // tables, there is no MakroID and no skipped column.
                                temp.Add(new Interface
                                {
                                    PageID = reader.GetString(0),
                                    InterfaceID = reader.GetString(1),
                                    Key = reader.GetString(2),
                                    Counter = reader.GetString(3),
                                    Type = reader.GetString(4),           
                                    Alias = reader.GetString(5),
                                    Group = reader.GetString(6),
                                    Protocol = reader.GetString(7),
                                    Address = reader.GetString(8),
                                    HardwareAddress = reader.GetString(9),
                                    Gateway = reader.GetString(10),
                                    Domainnamesystem_1 = reader.GetString(11),
                                    Domainnamesystem_2 = reader.GetString(12),
                                    Subnetmask = reader.GetString(13),
                                    Ports = reader.GetString(14),
                                    Tag = reader.GetString(15),
                                    Options = reader.GetString(16),
                                    Login = reader.GetString(17),
                                    Note = reader.GetString(18),
                                    Comment = reader.GetString(19),
                                    Mark = reader.GetString(20)
                                });
                            }

                            reader.Close();
                            sqlTransaction.Commit();
                        }
                    }
                    connection.Close();
                }
                catch (Exception) { }

                try
                {
                    connection.Close();
                }
                catch
                {

                }

                // Always a non-null collection, returned from inside the using block.
                return temp;
            }
        }
    }
}
