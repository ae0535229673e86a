/*
 * Upgrades a project's SQLite database to schema version 3, from either version 2 or version 1.
 * Each path first reads all old rows into memory. It then drops and recreates the element tables
 * and sets the Version table to 3 in one transaction, and only after that commit writes the rows
 * back through SqlService. The version-1 path also folds each parent's sub-element rows into a
 * compressed short-XML string in Combined. It sorts the elements into evaluation, sheet, loop and
 * normal tables by Pid, and rewrites each textorientations row as a "tor" XML string. Both public
 * methods catch every exception themselves, so none reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace BELDANOR.Sql
{
    /// <summary>
    /// Holds no fields, so nothing carries over between calls; every method works only on the
    /// database path or the objects it is handed.
    /// </summary>
    public static class UpdateDatabase2
    {
        /// <summary>
        /// Carries a version-2 database to version 3 by rebuilding the four element tables with the
        /// version-3 column layout and putting back the rows that SqlDrawingReadVersion2Elements
        /// returned. Rows are not transformed here; whatever the reader produced is written back
        /// unchanged into the matching table. The Version table is set to 3 before the rows are
        /// reinserted.
        /// </summary>
        public static void UpdateProjectVersion2To3Database(string Database)
        {
            try
            {
                // Ermitteln der 2-er Objekte
                List<SqlElement> list_Normal = new List<SqlElement>();
                List<SqlElement> list_Loop = new List<SqlElement>();
                List<SqlElement> list_Sheet = new List<SqlElement>();
                List<SqlElement> list_Evaluation = new List<SqlElement>();
                // All four reads must finish before the connection below drops the tables, because
                // after the drop these lists are the only copy of the rows. A failure in any read
                // jumps to the outer catch before anything is dropped.
                list_Normal = SqlService.SqlDrawingReadVersion2Elements(null, Database, "elements_normal");
                list_Loop = SqlService.SqlDrawingReadVersion2Elements(null, Database, "elements_loop");
                list_Sheet = SqlService.SqlDrawingReadVersion2Elements(null, Database, "elements_sheet");
                list_Evaluation = SqlService.SqlDrawingReadVersion2Elements(null, Database, "elements_evaluation");

                // The path is put straight into the connection string. The using block disposes
                // the connection even when the inner catch returns early.
                using (SQLiteConnection connection = new SQLiteConnection($"Data Source={Database}"))
                {
                    connection.ParseViaFramework = true;
                    // Löschen und Neuanlegen der Tabellen elements_normal, elements_loop, elements_sheet und elements_evaluation
                    try
                    {
                        connection.Open();
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            // The four drops, four creates and the version update share this one
                            // transaction. SQLite treats DROP and CREATE as transactional, so
                            // another reader of the file sees either the old tables or the new
                            // empty ones with version 3, never a mix.
                            using (var transaction = connection.BeginTransaction())
                            {
                                // IF EXISTS lets a database that lacks one of the four tables
                                // still go through the upgrade instead of failing at this
                                // statement.
                                string sql = "DROP TABLE IF EXISTS elements_normal;";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                sql = "DROP TABLE IF EXISTS elements_loop;";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                sql = "DROP TABLE IF EXISTS elements_sheet;";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                sql = "DROP TABLE IF EXISTS elements_evaluation;";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                // The version-3 element layout has 11 named columns (type through
                                // ports) followed by x00 to x50, which makes 62 TEXT columns. All
                                // four element tables share it. Because the drop above ran in the
                                // same transaction, IF NOT EXISTS always finds the table absent
                                // here.
                                sql = "CREATE TABLE IF NOT EXISTS elements_normal " +
                                               "(type TEXT, pid TEXT, uid TEXT, cid TEXT, gid TEXT, name TEXT, points TEXT, sequence TEXT, combined TEXT, pins TEXT, ports TEXT, " +
                                               "x00 TEXT, x01 TEXT, x02 TEXT, x03 TEXT, x04 TEXT, x05 TEXT, x06 TEXT, x07 TEXT, x08 TEXT, x09 TEXT, x10 TEXT, " +
                                               "x11 TEXT, x12 TEXT, x13 TEXT, x14 TEXT, x15 TEXT, x16 TEXT, x17 TEXT, x18 TEXT, x19 TEXT, x20 TEXT, " +
                                               "x21 TEXT, x22 TEXT, x23 TEXT, x24 TEXT, x25 TEXT, x26 TEXT, x27 TEXT, x28 TEXT, x29 TEXT, x30 TEXT, " +
                                               "x31 TEXT, x32 TEXT, x33 TEXT, x34 TEXT, x35 TEXT, x36 TEXT, x37 TEXT, x38 TEXT, x39 TEXT, x40 TEXT, " +
                                               "x41 TEXT, x42 TEXT, x43 TEXT, x44 TEXT, x45 TEXT, x46 TEXT, x47 TEXT, x48 TEXT, x49 TEXT, x50 TEXT);";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                sql = "CREATE TABLE IF NOT EXISTS elements_loop " +
                                               "(type TEXT, pid TEXT, uid TEXT, cid TEXT, gid TEXT, name TEXT, points TEXT, sequence TEXT, combined TEXT, pins TEXT, ports TEXT, " +
                                               "x00 TEXT, x01 TEXT, x02 TEXT, x03 TEXT, x04 TEXT, x05 TEXT, x06 TEXT, x07 TEXT, x08 TEXT, x09 TEXT, x10 TEXT, " +
                                               "x11 TEXT, x12 TEXT, x13 TEXT, x14 TEXT, x15 TEXT, x16 TEXT, x17 TEXT, x18 TEXT, x19 TEXT, x20 TEXT, " +
                                               "x21 TEXT, x22 TEXT, x23 TEXT, x24 TEXT, x25 TEXT, x26 TEXT, x27 TEXT, x28 TEXT, x29 TEXT, x30 TEXT, " +
                                               "x31 TEXT, x32 TEXT, x33 TEXT, x34 TEXT, x35 TEXT, x36 TEXT, x37 TEXT, x38 TEXT, x39 TEXT, x40 TEXT, " +
                                               "x41 TEXT, x42 TEXT, x43 TEXT, x44 TEXT, x45 TEXT, x46 TEXT, x47 TEXT, x48 TEXT, x49 TEXT, x50 TEXT);";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                sql = "CREATE TABLE IF NOT EXISTS elements_sheet " +
                                               "(type TEXT, pid TEXT, uid TEXT, cid TEXT, gid TEXT, name TEXT, points TEXT, sequence TEXT, combined TEXT, pins TEXT, ports TEXT, " +
                                               "x00 TEXT, x01 TEXT, x02 TEXT, x03 TEXT, x04 TEXT, x05 TEXT, x06 TEXT, x07 TEXT, x08 TEXT, x09 TEXT, x10 TEXT, " +
                                               "x11 TEXT, x12 TEXT, x13 TEXT, x14 TEXT, x15 TEXT, x16 TEXT, x17 TEXT, x18 TEXT, x19 TEXT, x20 TEXT, " +
                                               "x21 TEXT, x22 TEXT, x23 TEXT, x24 TEXT, x25 TEXT, x26 TEXT, x27 TEXT, x28 TEXT, x29 TEXT, x30 TEXT, " +
                                               "x31 TEXT, x32 TEXT, x33 TEXT, x34 TEXT, x35 TEXT, x36 TEXT, x37 TEXT, x38 TEXT, x39 TEXT, x40 TEXT, " +
                                               "x41 TEXT, x42 TEXT, x43 TEXT, x44 TEXT, x45 TEXT, x46 TEXT, x47 TEXT, x48 TEXT, x49 TEXT, x50 TEXT);";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                sql = "CREATE TABLE IF NOT EXISTS elements_evaluation " +
                                               "(type TEXT, pid TEXT, uid TEXT, cid TEXT, gid TEXT, name TEXT, points TEXT, sequence TEXT, combined TEXT, pins TEXT, ports TEXT, " +
                                               "x00 TEXT, x01 TEXT, x02 TEXT, x03 TEXT, x04 TEXT, x05 TEXT, x06 TEXT, x07 TEXT, x08 TEXT, x09 TEXT, x10 TEXT, " +
                                               "x11 TEXT, x12 TEXT, x13 TEXT, x14 TEXT, x15 TEXT, x16 TEXT, x17 TEXT, x18 TEXT, x19 TEXT, x20 TEXT, " +
                                               "x21 TEXT, x22 TEXT, x23 TEXT, x24 TEXT, x25 TEXT, x26 TEXT, x27 TEXT, x28 TEXT, x29 TEXT, x30 TEXT, " +
                                               "x31 TEXT, x32 TEXT, x33 TEXT, x34 TEXT, x35 TEXT, x36 TEXT, x37 TEXT, x38 TEXT, x39 TEXT, x40 TEXT, " +
                                               "x41 TEXT, x42 TEXT, x43 TEXT, x44 TEXT, x45 TEXT, x46 TEXT, x47 TEXT, x48 TEXT, x49 TEXT, x50 TEXT);";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                // The UPDATE has no WHERE clause, so every row of Version gets
                                // current set to the text "3". The reused command's parameter
                                // collection is cleared first so that only @current is bound.
                                command.CommandText = "UPDATE Version SET current = @current;";
                                command.Parameters.Clear();
                                command.Parameters.AddWithValue("@current", "3");
                                int result = command.ExecuteNonQuery();
                                // If any statement throws before this line, the transaction is
                                // disposed without a commit and the drops are rolled back. The
                                // lists read above are then not reinserted.
                                transaction.Commit();
                                // The connection is closed right after the commit and before the
                                // transaction is disposed, so disposing finds nothing left to roll
                                // back.
                                connection.Close();
                            }
                        }
                    }
                    catch (Exception ex) { return; }
                    // A second Close after the inner block runs in its own try, and any exception
                    // it raises is ignored.
                    try
                    {
                        connection.Close();
                    }
                    catch { }
                }
                // These inserts run after the commit and outside the transaction above, one call
                // per table. They write in the order evaluation, sheet, loop, normal, which is the
                // reverse of the read order.
                SqlService.SqlDrawingInsertAll(Database, "elements_evaluation", list_Evaluation);
                SqlService.SqlDrawingInsertAll(Database, "elements_sheet", list_Sheet);
                SqlService.SqlDrawingInsertAll(Database, "elements_loop", list_Loop);
                SqlService.SqlDrawingInsertAll(Database, "elements_normal", list_Normal);
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Carries a version-1 database to version 3. Elements and sub-elements are read and
        /// merged, and text orientations are converted, all in memory. One transaction then drops
        /// the old tables, creates the version-3 ones and sets the version. Finally the merged
        /// elements are split by the evaluation, sheet or loop page their Pid points at, and each
        /// group is inserted into its own table.
        /// </summary>
        public static void UpdateProjectVersion1To3Database(string Database)
        {
            // Everything below runs inside this try. Any exception, including one thrown while
            // building the XML for Combined, ends the upgrade silently.
            try
            {
                // Übertragung in elements_xxx UND elements_normal
                
                List<SqlElement> list_ElementsNew = UpdateSqlElements(Database);

                // TextOrientations von 9 auf 10 anpassen und nach 'textorientations' verschieben.
                List<SqlItem10> list_10 = UpdateTextOrientations(Database);

                // Both conversions above run before this connection opens, because elements,
                // textorientations and subelements are dropped below and no later step reads them.
                // If either conversion throws, control reaches the outer catch before any table is
                // touched.
                using (SQLiteConnection connection = new SQLiteConnection($"Data Source={Database}"))
                {
                    connection.ParseViaFramework = true;
                    // Löschen der alten Tabellen und Anlegen der neuen Tabellen
                    try
                    {
                        connection.Open();
                        using (SQLiteCommand command = new SQLiteCommand(connection))
                        {
                            using (var transaction = connection.BeginTransaction())
                            {
                                // Only elements and textorientations are dropped at this point.
                                // subelements is dropped further down in the same transaction, so
                                // all three drops commit or roll back together.
                                string sql = "DROP TABLE IF EXISTS elements;";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                sql = "DROP TABLE IF EXISTS textorientations;";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();

                                // textorientations comes back with just the 11 columns x00 to x10,
                                // the shape of SqlItem10. The old wide rows already exist only as
                                // the converted list_10.
                                sql = "CREATE TABLE IF NOT EXISTS textorientations (x00 TEXT, x01 TEXT, x02 TEXT, x03 TEXT, x04 TEXT, x05 TEXT, x06 TEXT, x07 TEXT, x08 TEXT, x09 TEXT, x10 TEXT);";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();

                                // trash uses 9 named columns, without pins and ports, plus x00 to
                                // x50, for 60 columns. It is not dropped first, so a trash table
                                // that already exists is kept as it is.
                                sql = "CREATE TABLE IF NOT EXISTS trash (type TEXT, pid TEXT, uid TEXT, cid TEXT, gid TEXT, name TEXT, points TEXT, sequence TEXT, combined TEXT, " +
                                               "x00 TEXT, x01 TEXT, x02 TEXT, x03 TEXT, x04 TEXT, x05 TEXT, x06 TEXT, x07 TEXT, x08 TEXT, x09 TEXT, x10 TEXT, " +
                                               "x11 TEXT, x12 TEXT, x13 TEXT, x14 TEXT, x15 TEXT, x16 TEXT, x17 TEXT, x18 TEXT, x19 TEXT, x20 TEXT, " +
                                               "x21 TEXT, x22 TEXT, x23 TEXT, x24 TEXT, x25 TEXT, x26 TEXT, x27 TEXT, x28 TEXT, x29 TEXT, x30 TEXT, " +
                                               "x31 TEXT, x32 TEXT, x33 TEXT, x34 TEXT, x35 TEXT, x36 TEXT, x37 TEXT, x38 TEXT, x39 TEXT, x40 TEXT, " +
                                               "x41 TEXT, x42 TEXT, x43 TEXT, x44 TEXT, x45 TEXT, x46 TEXT, x47 TEXT, x48 TEXT, x49 TEXT, x50 TEXT);";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();

                                // Unlike the version-2 path, the elements_* tables are not dropped
                                // here. IF NOT EXISTS keeps any existing table and its rows, and
                                // the inserts at the end add to them.
                                sql = "CREATE TABLE IF NOT EXISTS elements_normal (type TEXT, pid TEXT, uid TEXT, cid TEXT, gid TEXT, name TEXT, points TEXT, sequence TEXT, combined TEXT, pins TEXT, ports TEXT, " +
                                                "x00 TEXT, x01 TEXT, x02 TEXT, x03 TEXT, x04 TEXT, x05 TEXT, x06 TEXT, x07 TEXT, x08 TEXT, x09 TEXT, x10 TEXT, " +
                                               "x11 TEXT, x12 TEXT, x13 TEXT, x14 TEXT, x15 TEXT, x16 TEXT, x17 TEXT, x18 TEXT, x19 TEXT, x20 TEXT, " +
                                               "x21 TEXT, x22 TEXT, x23 TEXT, x24 TEXT, x25 TEXT, x26 TEXT, x27 TEXT, x28 TEXT, x29 TEXT, x30 TEXT, " +
                                               "x31 TEXT, x32 TEXT, x33 TEXT, x34 TEXT, x35 TEXT, x36 TEXT, x37 TEXT, x38 TEXT, x39 TEXT, x40 TEXT, " +
                                               "x41 TEXT, x42 TEXT, x43 TEXT, x44 TEXT, x45 TEXT, x46 TEXT, x47 TEXT, x48 TEXT, x49 TEXT, x50 TEXT);";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                sql = "CREATE TABLE IF NOT EXISTS elements_loop (type TEXT, pid TEXT, uid TEXT, cid TEXT, gid TEXT, name TEXT, points TEXT, sequence TEXT, combined TEXT, pins TEXT, ports TEXT, " +
                                               "x00 TEXT, x01 TEXT, x02 TEXT, x03 TEXT, x04 TEXT, x05 TEXT, x06 TEXT, x07 TEXT, x08 TEXT, x09 TEXT, x10 TEXT, " +
                                               "x11 TEXT, x12 TEXT, x13 TEXT, x14 TEXT, x15 TEXT, x16 TEXT, x17 TEXT, x18 TEXT, x19 TEXT, x20 TEXT, " +
                                               "x21 TEXT, x22 TEXT, x23 TEXT, x24 TEXT, x25 TEXT, x26 TEXT, x27 TEXT, x28 TEXT, x29 TEXT, x30 TEXT, " +
                                               "x31 TEXT, x32 TEXT, x33 TEXT, x34 TEXT, x35 TEXT, x36 TEXT, x37 TEXT, x38 TEXT, x39 TEXT, x40 TEXT, " +
                                               "x41 TEXT, x42 TEXT, x43 TEXT, x44 TEXT, x45 TEXT, x46 TEXT, x47 TEXT, x48 TEXT, x49 TEXT, x50 TEXT);";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                sql = "CREATE TABLE IF NOT EXISTS elements_sheet (type TEXT, pid TEXT, uid TEXT, cid TEXT, gid TEXT, name TEXT, points TEXT, sequence TEXT, combined TEXT, pins TEXT, ports TEXT, " +
                                               "x00 TEXT, x01 TEXT, x02 TEXT, x03 TEXT, x04 TEXT, x05 TEXT, x06 TEXT, x07 TEXT, x08 TEXT, x09 TEXT, x10 TEXT, " +
                                               "x11 TEXT, x12 TEXT, x13 TEXT, x14 TEXT, x15 TEXT, x16 TEXT, x17 TEXT, x18 TEXT, x19 TEXT, x20 TEXT, " +
                                               "x21 TEXT, x22 TEXT, x23 TEXT, x24 TEXT, x25 TEXT, x26 TEXT, x27 TEXT, x28 TEXT, x29 TEXT, x30 TEXT, " +
                                               "x31 TEXT, x32 TEXT, x33 TEXT, x34 TEXT, x35 TEXT, x36 TEXT, x37 TEXT, x38 TEXT, x39 TEXT, x40 TEXT, " +
                                               "x41 TEXT, x42 TEXT, x43 TEXT, x44 TEXT, x45 TEXT, x46 TEXT, x47 TEXT, x48 TEXT, x49 TEXT, x50 TEXT);";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                sql = "CREATE TABLE IF NOT EXISTS elements_evaluation (type TEXT, pid TEXT, uid TEXT, cid TEXT, gid TEXT, name TEXT, points TEXT, sequence TEXT, combined TEXT, pins TEXT, ports TEXT, " +
                                               "x00 TEXT, x01 TEXT, x02 TEXT, x03 TEXT, x04 TEXT, x05 TEXT, x06 TEXT, x07 TEXT, x08 TEXT, x09 TEXT, x10 TEXT, " +
                                               "x11 TEXT, x12 TEXT, x13 TEXT, x14 TEXT, x15 TEXT, x16 TEXT, x17 TEXT, x18 TEXT, x19 TEXT, x20 TEXT, " +
                                               "x21 TEXT, x22 TEXT, x23 TEXT, x24 TEXT, x25 TEXT, x26 TEXT, x27 TEXT, x28 TEXT, x29 TEXT, x30 TEXT, " +
                                               "x31 TEXT, x32 TEXT, x33 TEXT, x34 TEXT, x35 TEXT, x36 TEXT, x37 TEXT, x38 TEXT, x39 TEXT, x40 TEXT, " +
                                               "x41 TEXT, x42 TEXT, x43 TEXT, x44 TEXT, x45 TEXT, x46 TEXT, x47 TEXT, x48 TEXT, x49 TEXT, x50 TEXT);";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                // products has 4 named columns plus x00 to x80, for 85 TEXT
                                // columns. It is only created when absent, and this method never
                                // writes to it.
                                sql = "CREATE TABLE IF NOT EXISTS products (type TEXT,pid TEXT, uid TEXT, cid TEXT,x00 TEXT,x01 TEXT,x02 TEXT,x03 TEXT,x04 TEXT,x05 TEXT,x06 TEXT,x07 TEXT,x08 TEXT,x09 TEXT,x10 TEXT,x11 TEXT,x12 TEXT,x13 TEXT,x14 TEXT,x15 TEXT,x16 TEXT,x17 TEXT,x18 TEXT,x19 TEXT,x20 TEXT,x21 TEXT,x22 TEXT,x23 TEXT,x24 TEXT,x25 TEXT,x26 TEXT,x27 TEXT,x28 TEXT,x29 TEXT,x30 TEXT,x31 TEXT,x32 TEXT,x33 TEXT,x34 TEXT,x35 TEXT,x36 TEXT,x37 TEXT,x38 TEXT,x39 TEXT,x40 TEXT,x41 TEXT,x42 TEXT,x43 TEXT,x44 TEXT,x45 TEXT,x46 TEXT,x47 TEXT,x48 TEXT,x49 TEXT,x50 TEXT,x51 TEXT,x52 TEXT,x53 TEXT,x54 TEXT,x55 TEXT,x56 TEXT,x57 TEXT,x58 TEXT,x59 TEXT,x60 TEXT,x61 TEXT,x62 TEXT,x63 TEXT,x64 TEXT,x65 TEXT,x66 TEXT,x67 TEXT,x68 TEXT,x69 TEXT,x70 TEXT,x71 TEXT,x72 TEXT,x73 TEXT,x74 TEXT,x75 TEXT,x76 TEXT,x77 TEXT,x78 TEXT,x79 TEXT,x80 TEXT);";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();


                                // subelements is dropped only after the new tables exist. Its rows
                                // were already attached to their parents and serialized into
                                // Combined by UpdateSqlElements.
                                sql = "DROP TABLE IF EXISTS subelements;";
                                command.CommandText = sql;
                                command.ExecuteNonQuery();
                                // Same version update as the version-2 path: every Version row
                                // gets current = "3". The parameters are cleared first on the
                                // reused command.
                                command.CommandText = "UPDATE Version SET current = @current;";
                                command.Parameters.Clear();
                                command.Parameters.AddWithValue("@current", "3");
                                int result = command.ExecuteNonQuery();
                                transaction.Commit();
                                connection.Close();
                            }
                        }
                    }
                    catch (Exception ex) { return; }
                    try
                    {
                        connection.Close();
                    }
                    catch { }
                }


                // Resets Pid, Uid and Cid on every sub-element at every depth, but never on the
                // top-level element itself. That top-level Pid must survive, because the split
                // into evaluation, sheet and loop lists below matches on it.
                foreach (SqlElement item in list_ElementsNew)
                {
                    ClearCids(item.SubElements);
                }

                // Wobei evaluations, sheets, Loopblöcke usw. die ganzen Unterelemente beinhalten können.
                // Um den Sachverhalt aufzulösen wird hier folgende Methode angewandt:
                // 1. Alle Unterelemente von evaluations und sheets in separate Tabellen einfügen.
                List<SqlElement> Eval_List = new List<SqlElement>();
                // Sql10Read returns the rows of the evaluations table. Each row's X00 is matched
                // against an element's Pid as text.
                List<SqlItem10> evals = SqlService.Sql10Read(Database, "evaluations");
                foreach (SqlItem10 Evaluation in evals)
                {
                    // Guid.ToString() gives the lowercase hyphenated 8-4-4-4-12 form, and == is an
                    // exact, case-sensitive comparison. An X00 written in upper case or with
                    // braces therefore matches nothing, and its elements fall through to
                    // elements_normal.
                    Eval_List.AddRange(list_ElementsNew.Where(x => x.Pid.ToString()
                        == Evaluation.X00));
                    // Removing the matches after copying them moves each element into exactly one
                    // bucket. Evaluations are checked first, then sheets, then loop pages, so an
                    // element whose Pid fits an evaluation and a loop page ends up only in
                    // Eval_List. A second evaluation row with the same X00 finds nothing left.
                    list_ElementsNew.RemoveAll(x => x.Pid.ToString()
                        == Evaluation.X00);
                }

                List<SqlElement> Sheet_List = new List<SqlElement>();
                // Same move as for evaluations, here keyed on the X00 of each row in the sheets
                // table. It only sees the elements that no evaluation claimed.
                List<SqlItem10> sheets = SqlService.Sql10Read(Database, "sheets");
                foreach (SqlItem10 Sheet in sheets)
                {
                    Sheet_List.AddRange(list_ElementsNew.Where(x => x.Pid.ToString()
                        == Sheet.X00));
                    list_ElementsNew.RemoveAll(x => x.Pid.ToString()
                        == Sheet.X00);
                }

                List<SqlElement> Loop_List = new List<SqlElement>();
                // Loop pages come from SqlService.Read, filtered to items of type
                // Enums.xItem.xLoopPage. Here the element Pid is compared with the page's Uid
                // directly, not through ToString().
                List<SqlItem> Loops = SqlService.Read(Database).Where(x => x.Type == Enums.xItem.xLoopPage).ToList();
                foreach (SqlItem LoopPage in Loops)
                {
                    // Moves the elements that belong to this loop page, with the same
                    // copy-then-remove step, so a page listed twice does not duplicate them.
                    Loop_List.AddRange(list_ElementsNew.Where(x => x.Pid
                        == LoopPage.Uid));
                    list_ElementsNew.RemoveAll(x => x.Pid
                        == LoopPage.Uid);
                }

                // Each group is written to its own table. Every element not claimed by an
                // evaluation, sheet or loop page goes to elements_normal, including elements whose
                // Pid matches nothing.
                SqlService.SqlDrawingInsertAll(Database, "elements_evaluation", Eval_List);
                SqlService.SqlDrawingInsertAll(Database, "elements_sheet", Sheet_List);
                SqlService.SqlDrawingInsertAll(Database, "elements_loop", Loop_List);
                SqlService.SqlDrawingInsertAll(Database, "elements_normal", list_ElementsNew);

                // TextOrientations updaten.
                SqlService.Sql10Insert(Database, list_10, "textorientations");

            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Converts every row of the old wide textorientations table into a three-field SqlItem10.
        /// X01 picks the builder. Rows whose X01 is not one of the seven handled values are left
        /// out of the result, so they are gone once the table is recreated. The output keeps the
        /// source order.
        /// </summary>
        private static List<SqlItem10> UpdateTextOrientations(string database)
        {
            List<SqlItem10> list_10 = new List<SqlItem10>();
            // Sql99Read loads all rows into memory at once. The loop below only walks this list
            // and does not touch the database.
            List<SqlItem99> list_99 = SqlService.Sql99Read(database, "textorientations");
            for (int i = 0; i < list_99.Count; i++)
            {
                // The match is an exact string comparison, so a value such as " 1" or "01" falls
                // through every branch and the row is dropped.
                if (list_99[i].X01 == "1") // "Component" = 1
                {
                    list_10.Add(UpdateTextOrientations_TorComponent(list_99[i]));
                }
                else if ((list_99[i].X01 == "4"))// "LoopPageDefault" = 4
                {
                    list_10.Add(UpdateTextOrientations_TorLoopDefault(list_99[i]));
                }
                else if ((list_99[i].X01 == "5"))// "LoopPageCable" = 5
                {
                    list_10.Add(UpdateTextOrientations_TorLoopCable(list_99[i]));
                }
                else if ((list_99[i].X01 == "6"))// "LoopPageLinking" = 6
                {
                    list_10.Add(UpdateTextOrientations_TorLoopLinking(list_99[i]));
                }
                else if ((list_99[i].X01 == "7"))// "LoopPageDefinition" = 7
                {
                    list_10.Add(UpdateTextOrientations_TorLoopDefinition(list_99[i]));
                }
                else if ((list_99[i].X01 == "8"))// "LoopPagePin" = 8
                {
                    list_10.Add(UpdateTextOrientations_TorLoopPin(list_99[i]));
                }
                else if ((list_99[i].X01 == "9"))// "LoopPagePort" = 9
                {
                    list_10.Add(UpdateTextOrientations_TorLoopPort(list_99[i]));
                }
            }
            return list_10;
        }
        /// <summary>
        /// All seven builders share one shape. The root "tor" takes nam from X00, then each child
        /// element takes 13 consecutive fields in the order vis, dok, siz, sty, wgt, str, clr, bkg,
        /// fam, aln, rot, ofx, ofy. Child k starts at field X(2+13k): key X02–X14, lbl X15–X27, fun
        /// X28–X40, ins X41–X53, tec X54–X66, eng X67–X79, lrs X80–X92.
        /// </summary>
        private static SqlItem10 UpdateTextOrientations_TorComponent(SqlItem99 oldItem)
        {
#pragma warning disable CA1854
            // X00 and X01 are copied raw, so a null name stays null in the new row. Only the XML
            // attribute falls back to "".
            SqlItem10 item = new SqlItem10();
            item.X00 = oldItem.X00;
            item.X01 = oldItem.X01;
            // vis becomes "1" only when the source is exactly "1". Any other value, such as "0",
            // "true" or null, becomes an empty string. Every other attribute copies its source
            // field and turns null into "", so no XAttribute is ever built with a null value.
            XElement lvl0 = new XElement("tor", new XAttribute("nam", oldItem.X00 ?? ""),
                                            new XElement("key", new XAttribute("vis", oldItem.X02 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X03 ?? ""), new XAttribute("siz", oldItem.X04 ?? ""), new XAttribute("sty", oldItem.X05 ?? ""), new XAttribute("wgt", oldItem.X06 ?? ""), new XAttribute("str", oldItem.X07 ?? ""), new XAttribute("clr", oldItem.X08 ?? ""), new XAttribute("bkg", oldItem.X09 ?? ""), new XAttribute("fam", oldItem.X10 ?? ""), new XAttribute("aln", oldItem.X11 ?? ""), new XAttribute("rot", oldItem.X12 ?? ""), new XAttribute("ofx", oldItem.X13 ?? ""), new XAttribute("ofy", oldItem.X14 ?? "")),
                                            new XElement("lbl", new XAttribute("vis", oldItem.X15 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X16 ?? ""), new XAttribute("siz", oldItem.X17 ?? ""), new XAttribute("sty", oldItem.X18 ?? ""), new XAttribute("wgt", oldItem.X19 ?? ""), new XAttribute("str", oldItem.X20 ?? ""), new XAttribute("clr", oldItem.X21 ?? ""), new XAttribute("bkg", oldItem.X22 ?? ""), new XAttribute("fam", oldItem.X23 ?? ""), new XAttribute("aln", oldItem.X24 ?? ""), new XAttribute("rot", oldItem.X25 ?? ""), new XAttribute("ofx", oldItem.X26 ?? ""), new XAttribute("ofy", oldItem.X27 ?? "")),
                                            new XElement("fun", new XAttribute("vis", oldItem.X28 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X29 ?? ""), new XAttribute("siz", oldItem.X30 ?? ""), new XAttribute("sty", oldItem.X31 ?? ""), new XAttribute("wgt", oldItem.X32 ?? ""), new XAttribute("str", oldItem.X33 ?? ""), new XAttribute("clr", oldItem.X34 ?? ""), new XAttribute("bkg", oldItem.X35 ?? ""), new XAttribute("fam", oldItem.X36 ?? ""), new XAttribute("aln", oldItem.X37 ?? ""), new XAttribute("rot", oldItem.X38 ?? ""), new XAttribute("ofx", oldItem.X39 ?? ""), new XAttribute("ofy", oldItem.X40 ?? "")),
                                            new XElement("ins", new XAttribute("vis", oldItem.X41 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X42 ?? ""), new XAttribute("siz", oldItem.X43 ?? ""), new XAttribute("sty", oldItem.X44 ?? ""), new XAttribute("wgt", oldItem.X45 ?? ""), new XAttribute("str", oldItem.X46 ?? ""), new XAttribute("clr", oldItem.X47 ?? ""), new XAttribute("bkg", oldItem.X48 ?? ""), new XAttribute("fam", oldItem.X49 ?? ""), new XAttribute("aln", oldItem.X50 ?? ""), new XAttribute("rot", oldItem.X51 ?? ""), new XAttribute("ofx", oldItem.X52 ?? ""), new XAttribute("ofy", oldItem.X53 ?? "")),
                                            new XElement("tec", new XAttribute("vis", oldItem.X54 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X55 ?? ""), new XAttribute("siz", oldItem.X56 ?? ""), new XAttribute("sty", oldItem.X57 ?? ""), new XAttribute("wgt", oldItem.X58 ?? ""), new XAttribute("str", oldItem.X59 ?? ""), new XAttribute("clr", oldItem.X60 ?? ""), new XAttribute("bkg", oldItem.X61 ?? ""), new XAttribute("fam", oldItem.X62 ?? ""), new XAttribute("aln", oldItem.X63 ?? ""), new XAttribute("rot", oldItem.X64 ?? ""), new XAttribute("ofx", oldItem.X65 ?? ""), new XAttribute("ofy", oldItem.X66 ?? "")),
                                            new XElement("eng", new XAttribute("vis", oldItem.X67 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X68 ?? ""), new XAttribute("siz", oldItem.X69 ?? ""), new XAttribute("sty", oldItem.X70 ?? ""), new XAttribute("wgt", oldItem.X71 ?? ""), new XAttribute("str", oldItem.X72 ?? ""), new XAttribute("clr", oldItem.X73 ?? ""), new XAttribute("bkg", oldItem.X74 ?? ""), new XAttribute("fam", oldItem.X75 ?? ""), new XAttribute("aln", oldItem.X76 ?? ""), new XAttribute("rot", oldItem.X77 ?? ""), new XAttribute("ofx", oldItem.X78 ?? ""), new XAttribute("ofy", oldItem.X79 ?? "")),
                                            new XElement("lrs", new XAttribute("vis", oldItem.X80 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X81 ?? ""), new XAttribute("siz", oldItem.X82 ?? ""), new XAttribute("sty", oldItem.X83 ?? ""), new XAttribute("wgt", oldItem.X84 ?? ""), new XAttribute("str", oldItem.X85 ?? ""), new XAttribute("clr", oldItem.X86 ?? ""), new XAttribute("bkg", oldItem.X87 ?? ""), new XAttribute("fam", oldItem.X88 ?? ""), new XAttribute("aln", oldItem.X89 ?? ""), new XAttribute("rot", oldItem.X90 ?? ""), new XAttribute("ofx", oldItem.X91 ?? ""), new XAttribute("ofy", oldItem.X92 ?? "")));
            // DisableFormatting writes the whole tree on one line without indentation or line
            // breaks, for example <tor nam="A"><key vis="1" dok="" ... /></tor>. The string goes
            // into X02, the third and last field this builder sets.
            item.X02 = lvl0.ToString(SaveOptions.DisableFormatting);
            return item;
#pragma warning restore CA1854
        }
        /// <summary>
        /// Same seven 13-field blocks as the component builder, X02 to X92. The seventh child is
        /// named ref instead of lrs.
        /// </summary>
        internal static SqlItem10 UpdateTextOrientations_TorLoopDefault(SqlItem99 oldItem)
        {
#pragma warning disable CA1854
            SqlItem10 item = new SqlItem10();
            item.X00 = oldItem.X00;
            item.X01 = oldItem.X01;
            XElement lvl0 = new XElement("tor", new XAttribute("nam", oldItem.X00 ?? ""),
                                            new XElement("key", new XAttribute("vis", oldItem.X02 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X03 ?? ""), new XAttribute("siz", oldItem.X04 ?? ""), new XAttribute("sty", oldItem.X05 ?? ""), new XAttribute("wgt", oldItem.X06 ?? ""), new XAttribute("str", oldItem.X07 ?? ""), new XAttribute("clr", oldItem.X08 ?? ""), new XAttribute("bkg", oldItem.X09 ?? ""), new XAttribute("fam", oldItem.X10 ?? ""), new XAttribute("aln", oldItem.X11 ?? ""), new XAttribute("rot", oldItem.X12 ?? ""), new XAttribute("ofx", oldItem.X13 ?? ""), new XAttribute("ofy", oldItem.X14 ?? "")),
                                            new XElement("lbl", new XAttribute("vis", oldItem.X15 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X16 ?? ""), new XAttribute("siz", oldItem.X17 ?? ""), new XAttribute("sty", oldItem.X18 ?? ""), new XAttribute("wgt", oldItem.X19 ?? ""), new XAttribute("str", oldItem.X20 ?? ""), new XAttribute("clr", oldItem.X21 ?? ""), new XAttribute("bkg", oldItem.X22 ?? ""), new XAttribute("fam", oldItem.X23 ?? ""), new XAttribute("aln", oldItem.X24 ?? ""), new XAttribute("rot", oldItem.X25 ?? ""), new XAttribute("ofx", oldItem.X26 ?? ""), new XAttribute("ofy", oldItem.X27 ?? "")),
                                            new XElement("fun", new XAttribute("vis", oldItem.X28 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X29 ?? ""), new XAttribute("siz", oldItem.X30 ?? ""), new XAttribute("sty", oldItem.X31 ?? ""), new XAttribute("wgt", oldItem.X32 ?? ""), new XAttribute("str", oldItem.X33 ?? ""), new XAttribute("clr", oldItem.X34 ?? ""), new XAttribute("bkg", oldItem.X35 ?? ""), new XAttribute("fam", oldItem.X36 ?? ""), new XAttribute("aln", oldItem.X37 ?? ""), new XAttribute("rot", oldItem.X38 ?? ""), new XAttribute("ofx", oldItem.X39 ?? ""), new XAttribute("ofy", oldItem.X40 ?? "")),
                                            new XElement("ins", new XAttribute("vis", oldItem.X41 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X42 ?? ""), new XAttribute("siz", oldItem.X43 ?? ""), new XAttribute("sty", oldItem.X44 ?? ""), new XAttribute("wgt", oldItem.X45 ?? ""), new XAttribute("str", oldItem.X46 ?? ""), new XAttribute("clr", oldItem.X47 ?? ""), new XAttribute("bkg", oldItem.X48 ?? ""), new XAttribute("fam", oldItem.X49 ?? ""), new XAttribute("aln", oldItem.X50 ?? ""), new XAttribute("rot", oldItem.X51 ?? ""), new XAttribute("ofx", oldItem.X52 ?? ""), new XAttribute("ofy", oldItem.X53 ?? "")),
                                            new XElement("tec", new XAttribute("vis", oldItem.X54 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X55 ?? ""), new XAttribute("siz", oldItem.X56 ?? ""), new XAttribute("sty", oldItem.X57 ?? ""), new XAttribute("wgt", oldItem.X58 ?? ""), new XAttribute("str", oldItem.X59 ?? ""), new XAttribute("clr", oldItem.X60 ?? ""), new XAttribute("bkg", oldItem.X61 ?? ""), new XAttribute("fam", oldItem.X62 ?? ""), new XAttribute("aln", oldItem.X63 ?? ""), new XAttribute("rot", oldItem.X64 ?? ""), new XAttribute("ofx", oldItem.X65 ?? ""), new XAttribute("ofy", oldItem.X66 ?? "")),
                                            new XElement("eng", new XAttribute("vis", oldItem.X67 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X68 ?? ""), new XAttribute("siz", oldItem.X69 ?? ""), new XAttribute("sty", oldItem.X70 ?? ""), new XAttribute("wgt", oldItem.X71 ?? ""), new XAttribute("str", oldItem.X72 ?? ""), new XAttribute("clr", oldItem.X73 ?? ""), new XAttribute("bkg", oldItem.X74 ?? ""), new XAttribute("fam", oldItem.X75 ?? ""), new XAttribute("aln", oldItem.X76 ?? ""), new XAttribute("rot", oldItem.X77 ?? ""), new XAttribute("ofx", oldItem.X78 ?? ""), new XAttribute("ofy", oldItem.X79 ?? "")),
                                            new XElement("ref", new XAttribute("vis", oldItem.X80 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X81 ?? ""), new XAttribute("siz", oldItem.X82 ?? ""), new XAttribute("sty", oldItem.X83 ?? ""), new XAttribute("wgt", oldItem.X84 ?? ""), new XAttribute("str", oldItem.X85 ?? ""), new XAttribute("clr", oldItem.X86 ?? ""), new XAttribute("bkg", oldItem.X87 ?? ""), new XAttribute("fam", oldItem.X88 ?? ""), new XAttribute("aln", oldItem.X89 ?? ""), new XAttribute("rot", oldItem.X90 ?? ""), new XAttribute("ofx", oldItem.X91 ?? ""), new XAttribute("ofy", oldItem.X92 ?? "")));
            item.X02 = lvl0.ToString(SaveOptions.DisableFormatting);
            return item;
#pragma warning restore CA1854
        }
        /// <summary>
        /// Five children over X02 to X66: key, ref, fun, tyg, int. Fields from X67 on are not read,
        /// so whatever the old row held there is dropped.
        /// </summary>
        private static SqlItem10 UpdateTextOrientations_TorLoopCable(SqlItem99 oldItem)
        {
#pragma warning disable CA1854
            SqlItem10 item = new SqlItem10();
            item.X00 = oldItem.X00;
            item.X01 = oldItem.X01;
            XElement lvl0 = new XElement("tor", new XAttribute("nam", oldItem.X00 ?? ""),
                                            new XElement("key", new XAttribute("vis", oldItem.X02 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X03 ?? ""), new XAttribute("siz", oldItem.X04 ?? ""), new XAttribute("sty", oldItem.X05 ?? ""), new XAttribute("wgt", oldItem.X06 ?? ""), new XAttribute("str", oldItem.X07 ?? ""), new XAttribute("clr", oldItem.X08 ?? ""), new XAttribute("bkg", oldItem.X09 ?? ""), new XAttribute("fam", oldItem.X10 ?? ""), new XAttribute("aln", oldItem.X11 ?? ""), new XAttribute("rot", oldItem.X12 ?? ""), new XAttribute("ofx", oldItem.X13 ?? ""), new XAttribute("ofy", oldItem.X14 ?? "")),
                                            new XElement("ref", new XAttribute("vis", oldItem.X15 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X16 ?? ""), new XAttribute("siz", oldItem.X17 ?? ""), new XAttribute("sty", oldItem.X18 ?? ""), new XAttribute("wgt", oldItem.X19 ?? ""), new XAttribute("str", oldItem.X20 ?? ""), new XAttribute("clr", oldItem.X21 ?? ""), new XAttribute("bkg", oldItem.X22 ?? ""), new XAttribute("fam", oldItem.X23 ?? ""), new XAttribute("aln", oldItem.X24 ?? ""), new XAttribute("rot", oldItem.X25 ?? ""), new XAttribute("ofx", oldItem.X26 ?? ""), new XAttribute("ofy", oldItem.X27 ?? "")),
                                            new XElement("fun", new XAttribute("vis", oldItem.X28 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X29 ?? ""), new XAttribute("siz", oldItem.X30 ?? ""), new XAttribute("sty", oldItem.X31 ?? ""), new XAttribute("wgt", oldItem.X32 ?? ""), new XAttribute("str", oldItem.X33 ?? ""), new XAttribute("clr", oldItem.X34 ?? ""), new XAttribute("bkg", oldItem.X35 ?? ""), new XAttribute("fam", oldItem.X36 ?? ""), new XAttribute("aln", oldItem.X37 ?? ""), new XAttribute("rot", oldItem.X38 ?? ""), new XAttribute("ofx", oldItem.X39 ?? ""), new XAttribute("ofy", oldItem.X40 ?? "")),
                                            new XElement("tyg", new XAttribute("vis", oldItem.X41 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X42 ?? ""), new XAttribute("siz", oldItem.X43 ?? ""), new XAttribute("sty", oldItem.X44 ?? ""), new XAttribute("wgt", oldItem.X45 ?? ""), new XAttribute("str", oldItem.X46 ?? ""), new XAttribute("clr", oldItem.X47 ?? ""), new XAttribute("bkg", oldItem.X48 ?? ""), new XAttribute("fam", oldItem.X49 ?? ""), new XAttribute("aln", oldItem.X50 ?? ""), new XAttribute("rot", oldItem.X51 ?? ""), new XAttribute("ofx", oldItem.X52 ?? ""), new XAttribute("ofy", oldItem.X53 ?? "")),
                                            new XElement("int", new XAttribute("vis", oldItem.X54 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X55 ?? ""), new XAttribute("siz", oldItem.X56 ?? ""), new XAttribute("sty", oldItem.X57 ?? ""), new XAttribute("wgt", oldItem.X58 ?? ""), new XAttribute("str", oldItem.X59 ?? ""), new XAttribute("clr", oldItem.X60 ?? ""), new XAttribute("bkg", oldItem.X61 ?? ""), new XAttribute("fam", oldItem.X62 ?? ""), new XAttribute("aln", oldItem.X63 ?? ""), new XAttribute("rot", oldItem.X64 ?? ""), new XAttribute("ofx", oldItem.X65 ?? ""), new XAttribute("ofy", oldItem.X66 ?? "")));
            item.X02 = lvl0.ToString(SaveOptions.DisableFormatting);
            return item;
#pragma warning restore CA1854
        }
        /// <summary>
        /// Only key (X02–X14) and ref (X15–X27) are built. The remaining source fields are not
        /// carried over.
        /// </summary>
        private static SqlItem10 UpdateTextOrientations_TorLoopLinking(SqlItem99 oldItem)
        {
#pragma warning disable CA1854
            SqlItem10 item = new SqlItem10();
            item.X00 = oldItem.X00;
            item.X01 = oldItem.X01;
            XElement lvl0 = new XElement("tor", new XAttribute("nam", oldItem.X00 ?? ""),
                                            new XElement("key", new XAttribute("vis", oldItem.X02 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X03 ?? ""), new XAttribute("siz", oldItem.X04 ?? ""), new XAttribute("sty", oldItem.X05 ?? ""), new XAttribute("wgt", oldItem.X06 ?? ""), new XAttribute("str", oldItem.X07 ?? ""), new XAttribute("clr", oldItem.X08 ?? ""), new XAttribute("bkg", oldItem.X09 ?? ""), new XAttribute("fam", oldItem.X10 ?? ""), new XAttribute("aln", oldItem.X11 ?? ""), new XAttribute("rot", oldItem.X12 ?? ""), new XAttribute("ofx", oldItem.X13 ?? ""), new XAttribute("ofy", oldItem.X14 ?? "")),
                                            new XElement("ref", new XAttribute("vis", oldItem.X15 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X16 ?? ""), new XAttribute("siz", oldItem.X17 ?? ""), new XAttribute("sty", oldItem.X18 ?? ""), new XAttribute("wgt", oldItem.X19 ?? ""), new XAttribute("str", oldItem.X20 ?? ""), new XAttribute("clr", oldItem.X21 ?? ""), new XAttribute("bkg", oldItem.X22 ?? ""), new XAttribute("fam", oldItem.X23 ?? ""), new XAttribute("aln", oldItem.X24 ?? ""), new XAttribute("rot", oldItem.X25 ?? ""), new XAttribute("ofx", oldItem.X26 ?? ""), new XAttribute("ofy", oldItem.X27 ?? "")));
            item.X02 = lvl0.ToString(SaveOptions.DisableFormatting);
            return item;
#pragma warning restore CA1854
        }
        /// <summary>
        /// Four children over X02 to X53: key, cnt, vol, nam. The child element named nam is
        /// separate from the root's nam attribute, which still comes from X00.
        /// </summary>
        internal static SqlItem10 UpdateTextOrientations_TorLoopPin(SqlItem99 oldItem)
        {
#pragma warning disable CA1854
            SqlItem10 item = new SqlItem10();
            item.X00 = oldItem.X00;
            item.X01 = oldItem.X01;
            XElement lvl0 = new XElement("tor", new XAttribute("nam", oldItem.X00 ?? ""),
                                            new XElement("key", new XAttribute("vis", oldItem.X02 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X03 ?? ""), new XAttribute("siz", oldItem.X04 ?? ""), new XAttribute("sty", oldItem.X05 ?? ""), new XAttribute("wgt", oldItem.X06 ?? ""), new XAttribute("str", oldItem.X07 ?? ""), new XAttribute("clr", oldItem.X08 ?? ""), new XAttribute("bkg", oldItem.X09 ?? ""), new XAttribute("fam", oldItem.X10 ?? ""), new XAttribute("aln", oldItem.X11 ?? ""), new XAttribute("rot", oldItem.X12 ?? ""), new XAttribute("ofx", oldItem.X13 ?? ""), new XAttribute("ofy", oldItem.X14 ?? "")),
                                            new XElement("cnt", new XAttribute("vis", oldItem.X15 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X16 ?? ""), new XAttribute("siz", oldItem.X17 ?? ""), new XAttribute("sty", oldItem.X18 ?? ""), new XAttribute("wgt", oldItem.X19 ?? ""), new XAttribute("str", oldItem.X20 ?? ""), new XAttribute("clr", oldItem.X21 ?? ""), new XAttribute("bkg", oldItem.X22 ?? ""), new XAttribute("fam", oldItem.X23 ?? ""), new XAttribute("aln", oldItem.X24 ?? ""), new XAttribute("rot", oldItem.X25 ?? ""), new XAttribute("ofx", oldItem.X26 ?? ""), new XAttribute("ofy", oldItem.X27 ?? "")),
                                            new XElement("vol", new XAttribute("vis", oldItem.X28 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X29 ?? ""), new XAttribute("siz", oldItem.X30 ?? ""), new XAttribute("sty", oldItem.X31 ?? ""), new XAttribute("wgt", oldItem.X32 ?? ""), new XAttribute("str", oldItem.X33 ?? ""), new XAttribute("clr", oldItem.X34 ?? ""), new XAttribute("bkg", oldItem.X35 ?? ""), new XAttribute("fam", oldItem.X36 ?? ""), new XAttribute("aln", oldItem.X37 ?? ""), new XAttribute("rot", oldItem.X38 ?? ""), new XAttribute("ofx", oldItem.X39 ?? ""), new XAttribute("ofy", oldItem.X40 ?? "")),
                                            new XElement("nam", new XAttribute("vis", oldItem.X41 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X42 ?? ""), new XAttribute("siz", oldItem.X43 ?? ""), new XAttribute("sty", oldItem.X44 ?? ""), new XAttribute("wgt", oldItem.X45 ?? ""), new XAttribute("str", oldItem.X46 ?? ""), new XAttribute("clr", oldItem.X47 ?? ""), new XAttribute("bkg", oldItem.X48 ?? ""), new XAttribute("fam", oldItem.X49 ?? ""), new XAttribute("aln", oldItem.X50 ?? ""), new XAttribute("rot", oldItem.X51 ?? ""), new XAttribute("ofx", oldItem.X52 ?? ""), new XAttribute("ofy", oldItem.X53 ?? "")));
            item.X02 = lvl0.ToString(SaveOptions.DisableFormatting);
            return item;
#pragma warning restore CA1854
        }
        /// <summary>
        /// Seven children over X02 to X92: key, cnt, nam, dip, dky, dlb, ref. This uses the full
        /// block range, like the component builder, but with different names.
        /// </summary>
        internal static SqlItem10 UpdateTextOrientations_TorLoopPort(SqlItem99 oldItem)
        {
#pragma warning disable CA1854
            SqlItem10 item = new SqlItem10();
            item.X00 = oldItem.X00;
            item.X01 = oldItem.X01;
            XElement lvl0 = new XElement("tor", new XAttribute("nam", oldItem.X00 ?? ""),
                                            new XElement("key", new XAttribute("vis", oldItem.X02 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X03 ?? ""), new XAttribute("siz", oldItem.X04 ?? ""), new XAttribute("sty", oldItem.X05 ?? ""), new XAttribute("wgt", oldItem.X06 ?? ""), new XAttribute("str", oldItem.X07 ?? ""), new XAttribute("clr", oldItem.X08 ?? ""), new XAttribute("bkg", oldItem.X09 ?? ""), new XAttribute("fam", oldItem.X10 ?? ""), new XAttribute("aln", oldItem.X11 ?? ""), new XAttribute("rot", oldItem.X12 ?? ""), new XAttribute("ofx", oldItem.X13 ?? ""), new XAttribute("ofy", oldItem.X14 ?? "")),
                                            new XElement("cnt", new XAttribute("vis", oldItem.X15 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X16 ?? ""), new XAttribute("siz", oldItem.X17 ?? ""), new XAttribute("sty", oldItem.X18 ?? ""), new XAttribute("wgt", oldItem.X19 ?? ""), new XAttribute("str", oldItem.X20 ?? ""), new XAttribute("clr", oldItem.X21 ?? ""), new XAttribute("bkg", oldItem.X22 ?? ""), new XAttribute("fam", oldItem.X23 ?? ""), new XAttribute("aln", oldItem.X24 ?? ""), new XAttribute("rot", oldItem.X25 ?? ""), new XAttribute("ofx", oldItem.X26 ?? ""), new XAttribute("ofy", oldItem.X27 ?? "")),
                                            new XElement("nam", new XAttribute("vis", oldItem.X28 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X29 ?? ""), new XAttribute("siz", oldItem.X30 ?? ""), new XAttribute("sty", oldItem.X31 ?? ""), new XAttribute("wgt", oldItem.X32 ?? ""), new XAttribute("str", oldItem.X33 ?? ""), new XAttribute("clr", oldItem.X34 ?? ""), new XAttribute("bkg", oldItem.X35 ?? ""), new XAttribute("fam", oldItem.X36 ?? ""), new XAttribute("aln", oldItem.X37 ?? ""), new XAttribute("rot", oldItem.X38 ?? ""), new XAttribute("ofx", oldItem.X39 ?? ""), new XAttribute("ofy", oldItem.X40 ?? "")),
                                            new XElement("dip", new XAttribute("vis", oldItem.X41 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X42 ?? ""), new XAttribute("siz", oldItem.X43 ?? ""), new XAttribute("sty", oldItem.X44 ?? ""), new XAttribute("wgt", oldItem.X45 ?? ""), new XAttribute("str", oldItem.X46 ?? ""), new XAttribute("clr", oldItem.X47 ?? ""), new XAttribute("bkg", oldItem.X48 ?? ""), new XAttribute("fam", oldItem.X49 ?? ""), new XAttribute("aln", oldItem.X50 ?? ""), new XAttribute("rot", oldItem.X51 ?? ""), new XAttribute("ofx", oldItem.X52 ?? ""), new XAttribute("ofy", oldItem.X53 ?? "")),
                                            new XElement("dky", new XAttribute("vis", oldItem.X54 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X55 ?? ""), new XAttribute("siz", oldItem.X56 ?? ""), new XAttribute("sty", oldItem.X57 ?? ""), new XAttribute("wgt", oldItem.X58 ?? ""), new XAttribute("str", oldItem.X59 ?? ""), new XAttribute("clr", oldItem.X60 ?? ""), new XAttribute("bkg", oldItem.X61 ?? ""), new XAttribute("fam", oldItem.X62 ?? ""), new XAttribute("aln", oldItem.X63 ?? ""), new XAttribute("rot", oldItem.X64 ?? ""), new XAttribute("ofx", oldItem.X65 ?? ""), new XAttribute("ofy", oldItem.X66 ?? "")),
                                            new XElement("dlb", new XAttribute("vis", oldItem.X67 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X68 ?? ""), new XAttribute("siz", oldItem.X69 ?? ""), new XAttribute("sty", oldItem.X70 ?? ""), new XAttribute("wgt", oldItem.X71 ?? ""), new XAttribute("str", oldItem.X72 ?? ""), new XAttribute("clr", oldItem.X73 ?? ""), new XAttribute("bkg", oldItem.X74 ?? ""), new XAttribute("fam", oldItem.X75 ?? ""), new XAttribute("aln", oldItem.X76 ?? ""), new XAttribute("rot", oldItem.X77 ?? ""), new XAttribute("ofx", oldItem.X78 ?? ""), new XAttribute("ofy", oldItem.X79 ?? "")),
                                            new XElement("ref", new XAttribute("vis", oldItem.X80 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X81 ?? ""), new XAttribute("siz", oldItem.X82 ?? ""), new XAttribute("sty", oldItem.X83 ?? ""), new XAttribute("wgt", oldItem.X84 ?? ""), new XAttribute("str", oldItem.X85 ?? ""), new XAttribute("clr", oldItem.X86 ?? ""), new XAttribute("bkg", oldItem.X87 ?? ""), new XAttribute("fam", oldItem.X88 ?? ""), new XAttribute("aln", oldItem.X89 ?? ""), new XAttribute("rot", oldItem.X90 ?? ""), new XAttribute("ofx", oldItem.X91 ?? ""), new XAttribute("ofy", oldItem.X92 ?? "")));
            item.X02 = lvl0.ToString(SaveOptions.DisableFormatting);
            return item;
#pragma warning restore CA1854
        }
        /// <summary>
        /// The only builder with no key child. The first block, X02 to X14, becomes gau and the
        /// second, X15 to X27, becomes pai.
        /// </summary>
        internal static SqlItem10 UpdateTextOrientations_TorLoopDefinition(SqlItem99 oldItem)
        {
#pragma warning disable CA1854
            SqlItem10 item = new SqlItem10();
            item.X00 = oldItem.X00;
            item.X01 = oldItem.X01;
            XElement lvl0 = new XElement("tor", new XAttribute("nam", oldItem.X00 ?? ""),
                                            new XElement("gau", new XAttribute("vis", oldItem.X02 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X03 ?? ""), new XAttribute("siz", oldItem.X04 ?? ""), new XAttribute("sty", oldItem.X05 ?? ""), new XAttribute("wgt", oldItem.X06 ?? ""), new XAttribute("str", oldItem.X07 ?? ""), new XAttribute("clr", oldItem.X08 ?? ""), new XAttribute("bkg", oldItem.X09 ?? ""), new XAttribute("fam", oldItem.X10 ?? ""), new XAttribute("aln", oldItem.X11 ?? ""), new XAttribute("rot", oldItem.X12 ?? ""), new XAttribute("ofx", oldItem.X13 ?? ""), new XAttribute("ofy", oldItem.X14 ?? "")),
                                            new XElement("pai", new XAttribute("vis", oldItem.X15 == "1" ? "1" : ""), new XAttribute("dok", oldItem.X16 ?? ""), new XAttribute("siz", oldItem.X17 ?? ""), new XAttribute("sty", oldItem.X18 ?? ""), new XAttribute("wgt", oldItem.X19 ?? ""), new XAttribute("str", oldItem.X20 ?? ""), new XAttribute("clr", oldItem.X21 ?? ""), new XAttribute("bkg", oldItem.X22 ?? ""), new XAttribute("fam", oldItem.X23 ?? ""), new XAttribute("aln", oldItem.X24 ?? ""), new XAttribute("rot", oldItem.X25 ?? ""), new XAttribute("ofx", oldItem.X26 ?? ""), new XAttribute("ofy", oldItem.X27 ?? "")));
            item.X02 = lvl0.ToString(SaveOptions.DisableFormatting);
            return item;
#pragma warning restore CA1854
        }
        /// <summary>
        /// Builds the version-3 element list from the version-1 elements and subelements tables. It
        /// removes root rows, attaches sub-elements to their parents, resets their ids, and
        /// serializes each parent's children into Combined. Finally it blanks Uid for three types.
        /// The steps depend on their order: attaching is keyed on Uid, so Uid is blanked last, and
        /// Combined has to be built before SubElements is emptied.
        /// </summary>
        private static List<SqlElement> UpdateSqlElements(string Database)
        {
            // Alle Elemente einlesen
            List<SqlElement> list_Elements = new List<SqlElement>();
            List<SqlElement> list_SubElements = new List<SqlElement>();
            // Both tables go through the same version-1 reader. The resulting lists are worked on
            // in memory only; nothing is written back here.
            list_Elements = SqlService.SqlDrawingReadVersion1Elements(null, Database, "elements");
            list_SubElements = SqlService.SqlDrawingReadVersion1Elements(null, Database, "subelements");

            // RootElement entfernen
            list_Elements.RemoveAll(x => x.Type == Enums.xType.x);
            // Rows of type Enums.xType.x are removed from both lists before any linking, so they
            // can never become a parent or a child.
            list_SubElements.RemoveAll(x => x.Type == Enums.xType.x);

            // Only these ten parent types collect children. Elements of any other type keep
            // whatever SubElements the reader gave them.
            foreach (SqlElement item in list_Elements.Where(x => x.Type == Enums.xType.xCombine
                || x.Type == Enums.xType.xComponent || x.Type == Enums.xType.xDescription
                || x.Type == Enums.xType.xLpPart || x.Type == Enums.xType.xLpBlock || x.Type == Enums.xType.xLpDevice || x.Type == Enums.xType.xLpDeviceExt
                || x.Type == Enums.xType.xLpModul || x.Type == Enums.xType.xLpModulExt || x.Type == Enums.xType.xLpComponent))
            {
                // Attachment follows the parent's Uid, so it has to run while Uid still holds its
                // original value. Uid is blanked only at the end of this method.
                GetSubElements(item, list_SubElements);
            }
            // Runs over every element, not only the ten parent types, so nested ids are reset in
            // every tree before serialization.
            foreach (SqlElement item in list_Elements)
            {
                ClearCids(item.SubElements);
            }

            // Bei MAnipulation der Combined muss der Subelement-Teil gelöscht werden, 
            // Bei der Manipulation der SubElemente müssen die SubElements im aktuellen Item ebenfalls manipuliert werden.
            foreach (SqlElement item in list_Elements.Where(x => x.Type == Enums.xType.xCombine
                || x.Type == Enums.xType.xComponent || x.Type == Enums.xType.xDescription || x.Type == Enums.xType.xLpPart
                || x.Type == Enums.xType.xLpBlock || x.Type == Enums.xType.xLpDevice || x.Type == Enums.xType.xLpDeviceExt
                || x.Type == Enums.xType.xLpModul || x.Type == Enums.xType.xLpModulExt || x.Type == Enums.xType.xLpComponent))
            {
                // Reads the SubElements just attached. The short XML takes nothing from Pid, Uid
                // or Cid, so resetting them above changes nothing in it.
                XElement combined = GetShortXmlFromSql(item);
                // Replaces whatever Combined held before with the compressed Base64 text of the
                // short XML. After this step Combined is the only place the children survive.
                item.Combined = BELDANOR.Helper.CompressionHelper.XElementToCompressedBase64(combined);
                // Emptying SubElements right after serializing means the children remain only
                // inside Combined. The ClearCids call in the caller then has nothing nested to
                // walk for these types.
                item.SubElements.Clear();
            }

            // Bei xCombine, xLpPart und xLpBlock die Uid auf "" ändern.
            foreach (SqlElement item in list_Elements.Where(x => x.Type == Enums.xType.xCombine
                || x.Type == Enums.xType.xLpPart || x.Type == Enums.xType.xLpBlock))
            {
                // Only xCombine, xLpPart and xLpBlock lose their Uid. Components, descriptions and
                // the other parent types keep theirs.
                item.Uid = "";
            }

            return list_Elements;
        }
        /// <summary>
        /// Attaches every not-yet-claimed sub-element whose Cid equals the parent's Uid, and
        /// recurses into children that are themselves xCombine. Example: parent Uid "A";
        /// sub-element S1 has Cid "A", type xCombine and Uid "B"; S2 has Cid "B". The result is
        /// parent.SubElements = [S1] and S1.SubElements = [S2], and both S1 and S2 end with Pid
        /// empty.
        /// </summary>
        private static void GetSubElements(SqlElement ElementToAdd, List< SqlElement> sqlSubElements)
        {
            // ToList takes a snapshot before the loop, so changing Pid inside the loop does not
            // disturb the enumeration. A sub-element whose Pid is already empty in the source is
            // never attached anywhere.
            foreach (SqlElement item in sqlSubElements.Where(x => x.Cid == ElementToAdd.Uid
                    && x.Pid != Guid.Empty).ToList())
            {
                ElementToAdd.SubElements.Add(item);
                // An empty Pid marks the sub-element as claimed. A later parent with the same Uid
                // finds nothing, and each sub-element is recursed into at most once, so even a
                // circular Cid/Uid chain ends.
                item.Pid = Guid.Empty;
                if (item.Type == Enums.xType.xCombine)
                {
                    GetSubElements(item, sqlSubElements);
                }
            }
        }
        /// <summary>
        /// Walks the list depth-first and resets Pid, Uid and Cid on every item and its
        /// descendants. The element that owns the list is not touched. An empty list does nothing,
        /// while a null list throws because foreach dereferences it.
        /// </summary>
        private static void ClearCids(List<SqlElement> sqlElements)
        {
            foreach (SqlElement item in sqlElements)
            {
                item.Pid = Guid.Empty;
                item.Uid = "";
                item.Cid = "";
                ClearCids(item.SubElements);
            }
        }
        /// <summary>
        /// Builds the x.sht element: one child per direct sub-element, in list order, plus a dim
        /// attribute. dim holds the width and height of the box around all points of those
        /// sub-elements. Example: points (10,20), (40,5) and (25,30) give Left 10, Right 40, Top 5
        /// and Bottom 30, so dim is (30,25).
        /// </summary>
        private static XElement GetShortXmlFromSql(SqlElement sql)
        {
            XElement x = new XElement("x.sht");
            // A default Point is (0,0). dim keeps that value when SubElements is null or when no
            // sub-element has any point.
            Point p = new Point();
            if (sql.SubElements != null)
            {
#pragma warning disable IDE0059 // Unnecessary assignment of a value
                // Start marks that no point has been seen yet, so the first point seeds all four
                // bounds and no sentinel values are needed.
                bool Start = true;
                double Left = 0, Top = 0, Right = 0, Bottom = 0;
#pragma warning restore IDE0059 // Unnecessary assignment of a value
                foreach (SqlElement item in sql.SubElements)
                {
                    // The child's XML is added before its points are scanned, so a child with an
                    // empty Points string still shows up in x.sht.
                    x.Add(GetShortXmlFromSql_ByType(item));
                    // Points from all direct children are pooled into one box. A nested xCombine
                    // adds only its own Points here; its children's points count only toward its
                    // own x.cmb dim.
                    foreach (Point tmp in BELDANOR.Helper.PointSerializer.Deserialize(item.Points))
                    {
#pragma warning disable IDE0059 // Unnecessary assignment of a value
                        if (Start)
                        {
                            Left = Right = tmp.X;
                            Top = Bottom = tmp.Y;
                            Start = false;
                        }
                        else
                        {
                            if (tmp.X < Left)
                                Left = tmp.X;
                            if (tmp.Y < Top)
                                Top = tmp.Y;
                            if (tmp.X > Right)
                                Right = tmp.X;
                            if (tmp.Y > Bottom)
                                Bottom = tmp.Y;
                        }
#pragma warning restore IDE0059 // Unnecessary assignment of a value
                    }
                }
#pragma warning disable CA1854
                // Start is still true only when no point was found, and in that case dim stays
                // (0,0).
                if (!Start)
                {
                    double w = Right - Left;
                    double h = Bottom - Top;
                    // Only the size is kept, not the position: a box from (100,100) to (130,125)
                    // gives the same dim (30,25) as one starting at the origin.
                    p = new Point(w, h);
                }
#pragma warning restore CA1854
            }
            // dim is written in every case, and SerializeSingle formats the single point.
            x.Add(new XAttribute("dim", BELDANOR.Helper.PointSerializer.SerializeSingle(p)));
            return x;
        }
        /// <summary>
        /// Maps each sub-element type to its short-XML writer. There are 26 handled types, each
        /// with a fixed tag such as x.bez or x.cmb. A type not listed, for example a nested
        /// xComponent, becomes an empty x.ukn element with no attributes, so its position in the
        /// list is kept but its data is not carried into Combined.
        /// </summary>
        private static XElement GetShortXmlFromSql_ByType(SqlElement sql)
        {
            switch (sql.Type)
            {
                // Überprüfen, welcher dieser Typen vorhanden ist. Keine "Physische Elemente verwenden"
                case Enums.xType.xBezier:
                    return GetShortXmlFromSql_Bezier(sql);
                case Enums.xType.xCircle:
                    return GetShortXmlFromSql_Circle(sql);
                case Enums.xType.xCloud:
                    return GetShortXmlFromSql_Cloud(sql);
                case Enums.xType.xCurve:
                    return GetShortXmlFromSql_Curve(sql);
                case Enums.xType.xEdge:
                    return GetShortXmlFromSql_Edge(sql);
                case Enums.xType.xEllipse:
                    return GetShortXmlFromSql_Ellipse(sql);
                case Enums.xType.xImage:
                    return GetShortXmlFromSql_Image(sql);
                case Enums.xType.xLabel:
                    return GetShortXmlFromSql_Label(sql);
                case Enums.xType.xLine:
                    return GetShortXmlFromSql_Line(sql);
                case Enums.xType.xLineSpecial:
                    return GetShortXmlFromSql_LineSpecial(sql);
                case Enums.xType.xLpBlock:
                    return GetShortXmlFromSql_Block(sql);
                case Enums.xType.xLpDuct:
                    return GetShortXmlFromSql_Duct(sql);
                case Enums.xType.xLpRail:
                    return GetShortXmlFromSql_Rail(sql);
                case Enums.xType.xPathFixed:
                    return GetShortXmlFromSql_PathFixed(sql);
                case Enums.xType.xPathReal:
                    return GetShortXmlFromSql_PathReal(sql);
                case Enums.xType.xPie:
                    return GetShortXmlFromSql_Pie(sql);
                case Enums.xType.xPolygon:
                    return GetShortXmlFromSql_Polygon(sql);
                case Enums.xType.xPolyline:
                    return GetShortXmlFromSql_Polyline(sql);
                case Enums.xType.xRectangle:
                    return GetShortXmlFromSql_Rectangle(sql);
                case Enums.xType.xSvg:
                    return GetShortXmlFromSql_Svg(sql);
                case Enums.xType.xTape:
                    return GetShortXmlFromSql_Tape(sql);
                case Enums.xType.xTextbox:
                    return GetShortXmlFromSql_Textbox(sql);
                case Enums.xType.xLpPort:
                    return GetShortXmlFromSql_Port(sql);
                case Enums.xType.xLpPin:
                    return GetShortXmlFromSql_Pin(sql);
                case Enums.xType.xLpCorner:
                    return GetShortXmlFromSql_Corner(sql);
                case Enums.xType.xCombine:
                    // This is the only recursive case. An xCombine child produces a nested x.cmb
                    // with its own children and dim, to whatever depth GetSubElements built.
                    return GetShortXmlFromSql_xCombine(sql);
                default:
                    // x.ukn carries neither name nor points, so this child contributes nothing in
                    // the XML. Its points still count toward the parent's dim in the caller's
                    // loop.
                    return new XElement("x.ukn");
            }
        }
        /// <summary>
        /// Writes a nested combination: nm and pts from Name and Points, then opt, swp, sx and sy
        /// from X02 to X05, then one child per sub-element and its own dim. The box logic is the
        /// same as in GetShortXmlFromSql, so each x.cmb measures only its direct children.
        /// </summary>
        private static XElement GetShortXmlFromSql_xCombine(SqlElement sql)
        {
            XElement x = new XElement("x.cmb");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("swp", sql.X03));
            x.Add(new XAttribute("sx", sql.X04));
            x.Add(new XAttribute("sy", sql.X05));
            Point p = new Point();
            // A null SubElements skips both the children and the box, leaving dim at (0,0).
            if (sql.SubElements != null)
            {
#pragma warning disable IDE0059 // Unnecessary assignment of a value
                bool Start = true;
                double Left = 0, Top = 0, Right = 0, Bottom = 0;
#pragma warning restore IDE0059 // Unnecessary assignment of a value
                foreach (SqlElement item in sql.SubElements)
                {
                    x.Add(GetShortXmlFromSql_ByType(item));
                    foreach (Point tmp in BELDANOR.Helper.PointSerializer.Deserialize(item.Points))
                    {
#pragma warning disable IDE0059 // Unnecessary assignment of a value
                        // As in GetShortXmlFromSql, the first point seeds Left, Right, Top and
                        // Bottom together, and later points only widen them.
                        if (Start)
                        {
                            Left = Right = tmp.X;
                            Top = Bottom = tmp.Y;
                            Start = false;
                        }
                        else
                        {
                            if (tmp.X < Left)
                                Left = tmp.X;
                            if (tmp.Y < Top)
                                Top = tmp.Y;
                            if (tmp.X > Right)
                                Right = tmp.X;
                            if (tmp.Y > Bottom)
                                Bottom = tmp.Y;
                        }
#pragma warning restore IDE0059 // Unnecessary assignment of a value
                    }
                }
#pragma warning disable IDE0059 // Unnecessary assignment of a value
                // With no points among the children, p stays the default (0,0) written below.
                if (!Start)
                {
#pragma warning disable CA1854
                    double w = Right - Left;
                    double h = Bottom - Top;
                    p = new Point(w, h);
#pragma warning restore CA1854
                }
#pragma warning restore IDE0059 // Unnecessary assignment of a value
            }
            // dim is always present on x.cmb, whether or not any child had points.
            x.Add(new XAttribute("dim", BELDANOR.Helper.PointSerializer.SerializeSingle(p)));
            return x;
        }
        /// <summary>
        /// Each shape writer copies a fixed list of fields into short attribute names: nm and pts
        /// from Name and Points, then X fields by position. Bezier takes X02 to X06 as opt, thk,
        /// str, dsh, cap. XAttribute throws ArgumentNullException on a null value, so a null field
        /// ends UpdateSqlElements, and with it the whole version-1 upgrade, in the caller's catch.
        /// </summary>
        private static XElement GetShortXmlFromSql_Bezier(SqlElement sql)
        {
            XElement x = new XElement("x.bez");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("dsh", sql.X05));
            x.Add(new XAttribute("cap", sql.X06));
            return x;
        }
        /// <summary>
        /// Closed shapes put fil at X05, so dsh and cap move one place compared with Bezier: X02 to
        /// X07 become opt, thk, str, fil, dsh, cap.
        /// </summary>
        private static XElement GetShortXmlFromSql_Circle(SqlElement sql)
        {
            XElement x = new XElement("x.cir");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("fil", sql.X05));
            x.Add(new XAttribute("dsh", sql.X06));
            x.Add(new XAttribute("cap", sql.X07));
            return x;
        }
        /// <summary>
        /// Same field layout as Circle, with the x.cld tag.
        /// </summary>
        private static XElement GetShortXmlFromSql_Cloud(SqlElement sql)
        {
            XElement x = new XElement("x.cld");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("fil", sql.X05));
            x.Add(new XAttribute("dsh", sql.X06));
            x.Add(new XAttribute("cap", sql.X07));
            return x;
        }
        /// <summary>
        /// Same field layout as Bezier, with no fil: X02 to X06 become opt, thk, str, dsh, cap.
        /// </summary>
        private static XElement GetShortXmlFromSql_Curve(SqlElement sql)
        {
            XElement x = new XElement("x.crv");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("dsh", sql.X05));
            x.Add(new XAttribute("cap", sql.X06));
            return x;
        }
        /// <summary>
        /// A pin writes no nm attribute. After pts it copies X16 to X20, X25, X30 and X33; the
        /// fields in the gaps are not carried. X19 goes to lpt and X20 to lnm here.
        /// </summary>
        private static XElement GetShortXmlFromSql_Pin(SqlElement sql)
        {
            XElement x = new XElement("x.lpn");
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("pin", sql.X16));
            x.Add(new XAttribute("lky", sql.X17));
            x.Add(new XAttribute("lct", sql.X18));
            x.Add(new XAttribute("lpt", sql.X19));
            x.Add(new XAttribute("lnm", sql.X20));
            x.Add(new XAttribute("lmk", sql.X25));
            x.Add(new XAttribute("lto", sql.X30));
            x.Add(new XAttribute("llk", sql.X33));
            return x;
        }
        /// <summary>
        /// A port writes no nm. It copies X16 to X28, then X30 and X33, and skips X29, X31 and X32.
        /// Unlike a pin, X19 goes to lnm and X20 to dky.
        /// </summary>
        private static XElement GetShortXmlFromSql_Port(SqlElement sql)
        {
            XElement x = new XElement("x.lpp");
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("pin", sql.X16));
            x.Add(new XAttribute("lky", sql.X17));
            x.Add(new XAttribute("lct", sql.X18));
            x.Add(new XAttribute("lnm", sql.X19));
            x.Add(new XAttribute("dky", sql.X20));
            x.Add(new XAttribute("dlb", sql.X21));
            x.Add(new XAttribute("din", sql.X22));
            x.Add(new XAttribute("dsg", sql.X23));
            x.Add(new XAttribute("dui", sql.X24));
            x.Add(new XAttribute("dsc", sql.X25));
            x.Add(new XAttribute("drf", sql.X26));
            x.Add(new XAttribute("lmk", sql.X27));
            x.Add(new XAttribute("lcl", sql.X28));
            x.Add(new XAttribute("lto", sql.X30));
            x.Add(new XAttribute("llk", sql.X33));

            return x;
        }
        /// <summary>
        /// A corner carries only pts, pin from X16 and lck from X22.
        /// </summary>
        private static XElement GetShortXmlFromSql_Corner(SqlElement sql)
        {
            XElement x = new XElement("x.lpc");
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("pin", sql.X16));
            x.Add(new XAttribute("lck", sql.X22));
            return x;
        }
        /// <summary>
        /// An edge has no opt attribute, because X02 is not read. It copies X03 to X16 and X25,
        /// mixing line fields with text fields.
        /// </summary>
        private static XElement GetShortXmlFromSql_Edge(SqlElement sql)
        {
            XElement x = new XElement("x.edg");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("dsh", sql.X05));
            x.Add(new XAttribute("txt", sql.X06));
            x.Add(new XAttribute("fsz", sql.X07));
            x.Add(new XAttribute("fst", sql.X08));
            x.Add(new XAttribute("fwt", sql.X09));
            x.Add(new XAttribute("fstr", sql.X10));
            x.Add(new XAttribute("fcl", sql.X11));
            x.Add(new XAttribute("ffm", sql.X12));
            x.Add(new XAttribute("fdc", sql.X13));
            x.Add(new XAttribute("fal", sql.X14));
            x.Add(new XAttribute("est", sql.X15));
            x.Add(new XAttribute("pin", sql.X16));
            x.Add(new XAttribute("brg", sql.X25));
            return x;
        }
        /// <summary>
        /// Same field layout as Circle and Cloud, with the x.elp tag.
        /// </summary>
        private static XElement GetShortXmlFromSql_Ellipse(SqlElement sql)
        {
            XElement x = new XElement("x.elp");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("fil", sql.X05));
            x.Add(new XAttribute("dsh", sql.X06));
            x.Add(new XAttribute("cap", sql.X07));
            return x;
        }
        /// <summary>
        /// An image shares the combination's opt, swp, sx and sy at X02 to X05, then adds img, str
        /// and lnk from X06 to X08.
        /// </summary>
        private static XElement GetShortXmlFromSql_Image(SqlElement sql)
        {
            XElement x = new XElement("x.img");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("swp", sql.X03));
            x.Add(new XAttribute("sx", sql.X04));
            x.Add(new XAttribute("sy", sql.X05));
            x.Add(new XAttribute("img", sql.X06));
            x.Add(new XAttribute("str", sql.X07));
            x.Add(new XAttribute("lnk", sql.X08));
            return x;
        }

        /// <summary>
        /// A label copies X02 to X17 in sequence: the placement fields opt, swp, sx and sy come
        /// first, then the text and font fields from X06.
        /// </summary>
        private static XElement GetShortXmlFromSql_Label(SqlElement sql)
        {
            XElement x = new XElement("x.lbl");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("swp", sql.X03));
            x.Add(new XAttribute("sx", sql.X04));
            x.Add(new XAttribute("sy", sql.X05));
            x.Add(new XAttribute("txt", sql.X06));
            x.Add(new XAttribute("fsz", sql.X07));
            x.Add(new XAttribute("fst", sql.X08));
            x.Add(new XAttribute("fwt", sql.X09));
            x.Add(new XAttribute("fstr", sql.X10));
            x.Add(new XAttribute("fcl", sql.X11));
            x.Add(new XAttribute("ffm", sql.X12));
            x.Add(new XAttribute("fdc", sql.X13));
            x.Add(new XAttribute("fal", sql.X14));
            x.Add(new XAttribute("tln", sql.X15));
            x.Add(new XAttribute("lkv", sql.X16));
            x.Add(new XAttribute("ast", sql.X17));
            return x;
        }
        /// <summary>
        /// Same layout as Bezier with an extra ast from X07.
        /// </summary>
        private static XElement GetShortXmlFromSql_Line(SqlElement sql)
        {
            XElement x = new XElement("x.lin");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("dsh", sql.X05));
            x.Add(new XAttribute("cap", sql.X06));
            x.Add(new XAttribute("ast", sql.X07));
            return x;
        }
        /// <summary>
        /// Same layout as Line, except that X07 goes to lst instead of ast.
        /// </summary>
        private static XElement GetShortXmlFromSql_LineSpecial(SqlElement sql)
        {
            XElement x = new XElement("x.lsp");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("dsh", sql.X05));
            x.Add(new XAttribute("cap", sql.X06));
            x.Add(new XAttribute("lst", sql.X07));
            return x;
        }
        /// <summary>
        /// A block has no opt and does not read X02 to X05. It copies X06 to X14, from rsz through
        /// row.
        /// </summary>
        private static XElement GetShortXmlFromSql_Block(SqlElement sql)
        {
            XElement x = new XElement("x.lpb");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("rsz", sql.X06));
            x.Add(new XAttribute("rns", sql.X07));
            x.Add(new XAttribute("psn", sql.X08));
            x.Add(new XAttribute("ori", sql.X09));
            x.Add(new XAttribute("txt", sql.X10));
            x.Add(new XAttribute("fsz", sql.X11));
            x.Add(new XAttribute("fil", sql.X12));
            x.Add(new XAttribute("clm", sql.X13));
            x.Add(new XAttribute("row", sql.X14));
            return x;
        }
        /// <summary>
        /// A duct copies X06, then X08 to X10; X07 is not read.
        /// </summary>
        private static XElement GetShortXmlFromSql_Duct(SqlElement sql)
        {
            XElement x = new XElement("x.lpd");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("rsz", sql.X06));
            x.Add(new XAttribute("ori", sql.X08));
            x.Add(new XAttribute("txt", sql.X09));
            x.Add(new XAttribute("fsz", sql.X10));
            return x;
        }
        /// <summary>
        /// A rail copies X06, X08 and X09 only.
        /// </summary>
        private static XElement GetShortXmlFromSql_Rail(SqlElement sql)
        {
            XElement x = new XElement("x.lpr");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("rsz", sql.X06));
            x.Add(new XAttribute("ori", sql.X08));
            x.Add(new XAttribute("srt", sql.X09));
            return x;
        }
        /// <summary>
        /// PathFixed copies X02 to X11. The fields after dat at X08 are swp, sx and sy.
        /// </summary>
        private static XElement GetShortXmlFromSql_PathFixed(SqlElement sql)
        {
            XElement x = new XElement("x.ptf");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("fil", sql.X05));
            x.Add(new XAttribute("dsh", sql.X06));
            x.Add(new XAttribute("cap", sql.X07));
            x.Add(new XAttribute("dat", sql.X08));
            x.Add(new XAttribute("swp", sql.X09));
            x.Add(new XAttribute("sx", sql.X10));
            x.Add(new XAttribute("sy", sql.X11));
            return x;
        }
        /// <summary>
        /// Same as PathFixed but stops at dat (X08), without swp, sx and sy.
        /// </summary>
        private static XElement GetShortXmlFromSql_PathReal(SqlElement sql)
        {
            XElement x = new XElement("x.ptr");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("fil", sql.X05));
            x.Add(new XAttribute("dsh", sql.X06));
            x.Add(new XAttribute("cap", sql.X07));
            x.Add(new XAttribute("dat", sql.X08));
            return x;
        }
        /// <summary>
        /// A pie copies X02 to X10: the closed-shape fields, then acl, ast and asw.
        /// </summary>
        private static XElement GetShortXmlFromSql_Pie(SqlElement sql)
        {
            XElement x = new XElement("x.pie");
            List<Point> points = BELDANOR.Helper.PointSerializer.Deserialize(sql.Points);
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("fil", sql.X05));
            x.Add(new XAttribute("dsh", sql.X06));
            x.Add(new XAttribute("cap", sql.X07));
            x.Add(new XAttribute("acl", sql.X08));
            x.Add(new XAttribute("ast", sql.X09));
            x.Add(new XAttribute("asw", sql.X10));
            return x;
        }
        /// <summary>
        /// Same field layout as Circle, with the x.pol tag.
        /// </summary>
        private static XElement GetShortXmlFromSql_Polygon(SqlElement sql)
        {
            XElement x = new XElement("x.pol");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("fil", sql.X05));
            x.Add(new XAttribute("dsh", sql.X06));
            x.Add(new XAttribute("cap", sql.X07));
            return x;
        }
        /// <summary>
        /// Same field layout as Bezier, with the x.ply tag.
        /// </summary>
        private static XElement GetShortXmlFromSql_Polyline(SqlElement sql)
        {
            XElement x = new XElement("x.ply");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("dsh", sql.X05));
            x.Add(new XAttribute("cap", sql.X06));
            return x;
        }
        /// <summary>
        /// A rectangle puts rx and ry at X04 and X05, so str, fil, dsh and cap sit at X06 to X09
        /// instead of X04 to X07.
        /// </summary>
        private static XElement GetShortXmlFromSql_Rectangle(SqlElement sql)
        {
            XElement x = new XElement("x.rec");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("rx", sql.X04));
            x.Add(new XAttribute("ry", sql.X05));
            x.Add(new XAttribute("str", sql.X06));
            x.Add(new XAttribute("fil", sql.X07));
            x.Add(new XAttribute("dsh", sql.X08));
            x.Add(new XAttribute("cap", sql.X09));
            return x;
        }
        /// <summary>
        /// Same opening as Image (X02 to X05), then svg from X06 and str from X07, without lnk.
        /// </summary>
        private static XElement GetShortXmlFromSql_Svg(SqlElement sql)
        {
            XElement x = new XElement("x.svg");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("swp", sql.X03));
            x.Add(new XAttribute("sx", sql.X04));
            x.Add(new XAttribute("sy", sql.X05));
            x.Add(new XAttribute("svg", sql.X06));
            x.Add(new XAttribute("str", sql.X07));
            return x;
        }
        /// <summary>
        /// A tape copies X02 to X04, then jumps to X12 to X19 for aut and the text and font fields,
        /// and ends with ori from X30.
        /// </summary>
        private static XElement GetShortXmlFromSql_Tape(SqlElement sql)
        {
            XElement x = new XElement("x.tap");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("str", sql.X04));
            x.Add(new XAttribute("aut", sql.X12));
            x.Add(new XAttribute("txt", sql.X13));
            x.Add(new XAttribute("fsz", sql.X14));
            x.Add(new XAttribute("fst", sql.X15));
            x.Add(new XAttribute("fwt", sql.X16));
            x.Add(new XAttribute("fstr", sql.X17));
            x.Add(new XAttribute("fcl", sql.X18));
            x.Add(new XAttribute("ffm", sql.X19));
            x.Add(new XAttribute("ori", sql.X30));

            return x;
        }
        /// <summary>
        /// A textbox copies X02 to X25 in sequence: the rectangle fields X02 to X09, then swp, sx
        /// and sy, then the text, font, alignment, wrap and link fields.
        /// </summary>
        private static XElement GetShortXmlFromSql_Textbox(SqlElement sql)
        {
            XElement x = new XElement("x.txb");
            x.Add(new XAttribute("nm", sql.Name));
            x.Add(new XAttribute("pts", sql.Points));
            x.Add(new XAttribute("opt", sql.X02));
            x.Add(new XAttribute("thk", sql.X03));
            x.Add(new XAttribute("rx", sql.X04));
            x.Add(new XAttribute("ry", sql.X05));
            x.Add(new XAttribute("str", sql.X06));
            x.Add(new XAttribute("fil", sql.X07));
            x.Add(new XAttribute("dsh", sql.X08));
            x.Add(new XAttribute("cap", sql.X09));
            x.Add(new XAttribute("swp", sql.X10));
            x.Add(new XAttribute("sx", sql.X11));
            x.Add(new XAttribute("sy", sql.X12));
            x.Add(new XAttribute("txt", sql.X13));
            x.Add(new XAttribute("fsz", sql.X14));
            x.Add(new XAttribute("fst", sql.X15));
            x.Add(new XAttribute("fwt", sql.X16));
            x.Add(new XAttribute("fstr", sql.X17));
            x.Add(new XAttribute("fcl", sql.X18));
            x.Add(new XAttribute("ffm", sql.X19));
            x.Add(new XAttribute("fha", sql.X20));
            x.Add(new XAttribute("fva", sql.X21));
            x.Add(new XAttribute("fdc", sql.X22));
            x.Add(new XAttribute("wrp", sql.X23));
            x.Add(new XAttribute("tln", sql.X24));
            x.Add(new XAttribute("lkv", sql.X25));
            return x;
        }
    }
}
