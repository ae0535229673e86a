using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using BELDANOR.Classes;
using BELDANOR.Enums;
using BELDANOR.Sql;
using Xunit;

namespace BELDANOR.Tests
{
    /// <summary>
    /// The data model's stores: SqlService on a temporary SQLite file, the version steps of
    /// UpdateDatabase2, the article database of IF_SQLITE_ARTICLE, and the XElement form of
    /// Database*.cs. (IF_UPDATE is not run here: its steps set Mouse.OverrideCursor and report
    /// through LanguageConverter, an IValueConverter, so the JIT needs the WPF assemblies for
    /// them; Database.XSave/XLoad likewise.)
    /// </summary>
    [Collection("G_Settings")]
    public class DataModelStoreTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "beldanor-datamodel-" + Guid.NewGuid().ToString("N"));

        public DataModelStoreTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        private string Db(string name = "Database.db3") => Path.Combine(folder, name);

        private static void Execute(string database, string sql)
        {
            using var connection = new SQLiteConnection($"Data Source={database}");
            connection.Open();
            using var command = new SQLiteCommand(sql, connection);
            command.ExecuteNonQuery();
        }

        private static List<string> Columns(string database, string table)
        {
            using var connection = new SQLiteConnection($"Data Source={database}");
            connection.Open();
            using var command = new SQLiteCommand($"PRAGMA table_info({table});", connection);
            using var reader = command.ExecuteReader();
            var columns = new List<string>();
            while (reader.Read())
                columns.Add(reader.GetString(1));
            return columns;
        }

        // ---- XElement form of Database*.cs ---------------------------------------------------

        [Fact]
        public void DatabaseComponent_XSave_ReadsBack()
        {
            var component = new DatabaseComponent
            {
                ComponentID = Guid.NewGuid().ToString(), MakroID = "M1", Key = "TT", Counter = "01", Function = "Temperatur",
                Installation = "RLT", TechnicalSpecification = "PT1000", Level = "EG", Room = "001", Segment = "A",
                Engraved = "TT01", FunctionPlace = "Zuluft", Symbol = "S", Local_System_Key = "RLT01",
                Local_System_Description = "Lüftung", Local_System_Name = "Anlage 1", Mark = "Error", BusDevice = true, BusAddress = "12"
            };

            var read = new DatabaseComponent(component.XSave());

            foreach (var property in typeof(DatabaseComponent).GetProperties().Where(p => p.Name is not ("PageID" or "Medium" or "RevitID" or "RevitHistory")))
                Assert.Equal(property.GetValue(component), property.GetValue(read));
        }

        [Fact]
        public void DatabaseWire_XSave_ReadsBackTheStartpointId()
        {
            var wire = new DatabaseWire { Startpoint = "TT01", Startpoint_ID = Guid.NewGuid().ToString() };

            Assert.Equal(wire.Startpoint_ID, new DatabaseWire(wire.XSave()).Startpoint_ID);
        }

        // ---- SqlService ------------------------------------------------------------------------

        [Fact]
        public void SqlService_ResourceRows_InsertReadDelete()
        {
            string db = Db();
            var rows = new List<SqlItem10> { new() { X00 = "AspKey", X01 = "PropertyKey;BuildingKey" }, new() { X00 = "SystemKey", X10 = "x10" } };

            SqlService.Sql10Insert(db, rows, "keys");
            var read = SqlService.Sql10Read(db, "keys");
            SqlService.Sql10Delete(db, "keys");

            Assert.Equal(new[] { "AspKey", "SystemKey" }, read.Select(r => r.X00));
            Assert.Equal("PropertyKey;BuildingKey", read[0].X01);
            Assert.Equal("x10", read[1].X10);
            Assert.Empty(SqlService.Sql10Read(db, "keys"));
            // A table that was never written reads as empty.
            Assert.Empty(SqlService.Sql99Read(db, "parameters"));
        }

        [Fact]
        public void SqlService_Userlock_ReplacesTheRowAndLocksForOthers()
        {
            string db = Db();
            SqlService.SqlUserlockInsert(db, new SqlUserlock { State = "1", User = "other@user.de", Timestamp = "now" }, "userlock");
            Assert.True(SqlService.Locked(db));

            SqlService.SqlUserlockInsert(db, new SqlUserlock { State = "0" }, "userlock");

            Assert.Equal("0", SqlService.SqlUserlockRead(db, "userlock").State);
            Assert.False(SqlService.Locked(db));
            Assert.True(SqlService.Locked(Db("missing.db3")));
        }

        [Fact]
        public void SqlService_ComponentDatabase_KeepsChildListsAndDeletesByUid()
        {
            string db = Db("Article.db3");
            var a = new SqlComponent { Type = "H", Uid = Guid.NewGuid().ToString(), X02 = "Fühler" };
            a.Datapoints.Add(new SqlComponent { Uid = Guid.NewGuid().ToString(), X03 = "AI" });
            var b = new SqlComponent { Type = "H", Uid = Guid.NewGuid().ToString(), X02 = "Ventil" };

            SqlService.SqlComponentDatabaseInsert(db, new List<SqlComponent> { a, b });
            var one = SqlService.SqlComponentDatabaseReadComponents(db, new List<Guid> { new Guid(a.Uid) });
            SqlService.SqlComponentDatabaseDelete(db, new List<Guid> { new Guid(a.Uid) }, true);

            Assert.Equal("AI", Assert.Single(Assert.Single(one).Datapoints).X03);
            Assert.Equal("Ventil", Assert.Single(SqlService.SqlComponentDatabaseReadComponents(db)).X02);
        }

        [Fact]
        public void SqlService_ArticleDatabaseReplace_FailedInsertKeepsTheOldEntry()
        {
            string db = Db("Article.db3");
            // An articles table of an older, narrower layout: it reads, but the insert fails.
            string uid = Guid.NewGuid().ToString();
            Execute(db, $"CREATE TABLE articles (uid TEXT, x02 TEXT); INSERT INTO articles VALUES ('{uid}', 'Fühler');");

            Assert.ThrowsAny<SQLiteException>(() => SqlService.SqlArticleDatabaseReplace(db, new List<Guid> { new Guid(uid) },
                new List<SqlComponent> { new SqlComponent { Type = "H", Uid = uid, X02 = "Fühler neu" } }, true));

            Assert.Equal("Fühler", Assert.Single(SqlService.SqlArticleDatabaseReadArticles(db)).X02);
        }

        [Fact]
        public void SqlService_ArticleDatabaseReplace_ReplacesTheEntriesOfTheList()
        {
            string db = Db("Article.db3");
            var a = new SqlComponent { Type = "H", Uid = Guid.NewGuid().ToString(), X02 = "Fühler" };
            var b = new SqlComponent { Type = "H", Uid = Guid.NewGuid().ToString(), X02 = "Ventil" };
            SqlService.SqlArticleDatabaseInsert(db, new List<SqlComponent> { a, b });

            SqlService.SqlArticleDatabaseReplace(db, new List<Guid> { new Guid(a.Uid) },
                new List<SqlComponent> { new SqlComponent { Type = "H", Uid = a.Uid, X02 = "Fühler neu" } }, true);

            Assert.Equal(new[] { "Ventil", "Fühler neu" }, SqlService.SqlArticleDatabaseReadArticles(db).Select(x => x.X02));
        }

        [Fact]
        public void SqlService_Items_ReadBackTypesAndParents()
        {
            string db = Db();
            var project = new SqlItem { Type = xItem.xProject, Uid = Guid.NewGuid(), Name = "P" };
            var loop = new SqlItem { Type = xItem.xLoopPage, Pid = project.Uid, Uid = Guid.NewGuid(), Name = "Loop", X02 = "1" };

            SqlService.Insert(db, new List<SqlItem> { project, loop });
            var read = SqlService.Read(db);

            Assert.Equal(new[] { xItem.xProject, xItem.xLoopPage }, read.Select(x => x.Type));
            Assert.Equal(project.Uid, read[1].Pid);
            Assert.Equal(Guid.Empty, read[0].Pid);
            SqlService.Delete(db);
            Assert.Empty(SqlService.Read(db));
        }

        // ---- UpdateDatabase2 -------------------------------------------------------------------

        [Fact]
        public void UpdateDatabase2_Version2To3_RebuildsTheElementTablesAndKeepsTheRows()
        {
            string db = Db();
            Execute(db, "CREATE TABLE Version (current TEXT); INSERT INTO Version (current) VALUES ('2');");
            string old = "type TEXT, pid TEXT, uid TEXT, cid TEXT, gid TEXT, name TEXT, points TEXT, sequence TEXT, combined TEXT, " + string.Join(", ", Enumerable.Range(0, 51).Select(i => $"x{i:00} TEXT"));
            foreach (string table in new[] { "elements_normal", "elements_loop", "elements_sheet", "elements_evaluation" })
                Execute(db, $"CREATE TABLE {table} ({old});");
            Guid page = Guid.NewGuid();
            Execute(db, $"INSERT INTO elements_normal (type, pid, uid, cid, gid, name, points, sequence, combined, x00) VALUES ('xLine', '{page}', 'u1', '', '', 'L', '0,0 10,10', '4', '', 'blue');");

            UpdateDatabase2.UpdateProjectVersion2To3Database(db);

            Assert.Equal("3", SqlService.Version(db));
            Assert.Contains("pins", Columns(db, "elements_loop"));
            var element = Assert.Single(SqlService.SqlDrawingReadElements(page, db, "elements_normal"));
            Assert.Equal(xType.xLine, element.Type);
            Assert.Equal(4, element.Sequence);
            Assert.Equal("blue", element.X00);
        }

        [Fact]
        public void UpdateDatabase2_Version2To3_FailedSchemaStepLeavesTheRowsOnce()
        {
            // No Version table: the schema transaction fails and is rolled back.
            string db = Db();
            string layout = "type TEXT, pid TEXT, uid TEXT, cid TEXT, gid TEXT, name TEXT, points TEXT, sequence TEXT, combined TEXT, pins TEXT, ports TEXT, " + string.Join(", ", Enumerable.Range(0, 51).Select(i => $"x{i:00} TEXT"));
            foreach (string table in new[] { "elements_normal", "elements_loop", "elements_sheet", "elements_evaluation" })
                Execute(db, $"CREATE TABLE {table} ({layout});");
            Guid page = Guid.NewGuid();
            Execute(db, $"INSERT INTO elements_normal (type, pid, uid, sequence) VALUES ('xLine', '{page}', 'u1', '4');");

            UpdateDatabase2.UpdateProjectVersion2To3Database(db);

            Assert.Single(SqlService.SqlDrawingReadElements(page, db, "elements_normal"));
        }

        [Fact]
        public void UpdateDatabase2_Version1To3_SplitsTheElementsAndNarrowsTheOrientations()
        {
            string db = Db();
            Execute(db, "CREATE TABLE Version (current TEXT); INSERT INTO Version (current) VALUES ('1');");
            string v1 = "type TEXT, pid TEXT, uid TEXT, cid TEXT, gid TEXT, name TEXT, points TEXT, sequence TEXT, " + string.Join(", ", Enumerable.Range(0, 51).Select(i => $"x{i:00} TEXT"));
            Execute(db, $"CREATE TABLE elements ({v1}); CREATE TABLE subelements ({v1});");
            Guid page = Guid.NewGuid(), sheet = Guid.NewGuid();
            Execute(db, $"INSERT INTO elements (type, pid, uid, sequence) VALUES ('x', '{page}', 'root', '0');");
            Execute(db, $"INSERT INTO elements (type, pid, uid, sequence) VALUES ('xLine', '{page}', 'u1', '1');");
            Execute(db, $"INSERT INTO elements (type, pid, uid, sequence) VALUES ('xRectangle', '{sheet}', 'u2', '2');");
            SqlService.Sql10Insert(db, new List<SqlItem10> { new() { X00 = sheet.ToString(), X01 = "A4" } }, "sheets");
            SqlService.Sql99Insert(db, new List<SqlItem99> { new() { X00 = "Standard", X01 = "1" }, new() { X00 = "unknown kind", X01 = "3" } }, "textorientations");

            UpdateDatabase2.UpdateProjectVersion1To3Database(db);

            Assert.Equal("3", SqlService.Version(db));
            Assert.Equal(xType.xLine, Assert.Single(SqlService.SqlDrawingReadElements(page, db, "elements_normal")).Type);
            Assert.Equal(xType.xRectangle, Assert.Single(SqlService.SqlDrawingReadElements(sheet, db, "elements_sheet")).Type);
            Assert.Empty(Columns(db, "elements"));
            Assert.Empty(Columns(db, "subelements"));
            // Only the known kind (component, "1") is carried over, into the 10-column table.
            Assert.Equal(11, Columns(db, "textorientations").Count);
            var orientation = Assert.Single(SqlService.Sql10Read(db, "textorientations"));
            Assert.Equal("Standard", orientation.X00);
            Assert.StartsWith("<tor nam=\"Standard\">", orientation.X02);
        }

        // ---- IF_SQLITE_ARTICLE -----------------------------------------------------------------

        private static void CreateArticleDatabase(string db)
        {
            string article = "Name, Description, Manufacturer_Long, Manufacturer_Short, Supplier, Topic, EAN, OrderNumber, Unit, Quantity, OnSite, Tender_Short, Tender_Long, Tender_Group, Tender_Type, Creator, CreatorDate, Editor, EditorDate, Mark, Note, Comment, File_Function_1, File_Path_1, File_Function_2, File_Path_2, File_Function_3, File_Path_3, File_Function_4, File_Path_4, FX1, FX2, FX3, FX4, FX5, FX6, FX7, FX8, FX9, FX10, FX11, FX12, FX13, FX14, FX15, A_01, A_02, A_03, A_04, A_05, A_06, A_07, A_08, A_09, A_10";
            string Table(string name, string columns) => $"CREATE TABLE {name} ({string.Join(", ", columns.Split(", ").Select(c => c + " TEXT"))});";
            Execute(db, Table("Articles", "ArticleID, MakroID, LinkID, " + article)
                + Table("AdditionalArticles", "ArticleID, AddArticleID, MakroID, " + article)
                + Table("Datapoints", "ArticleID, DatapointID, MakroID, Key, Counter, Function, FunctionShort, FunctionLong, LVB, Type, Communication, Signal, Function_Name, Function_Source, Comment, Note, DP_01, DP_02, DP_03, DP_04, DP_05, DP_06, DP_07, DP_08, DP_09, DP_10")
                + Table("Wires", "ArticleID, WireID, MakroID, Key, Counter, Startpoint, StartpointID, Function, Consumer, Type, Gauge, Voltage, Current, Power_KW, Power_KVA, Mark, Distance, ConnectionPoints, Note, Comment, W_01, W_02, W_03, W_04, W_05, W_06, W_07, W_08, W_09, W_10")
                + Table("Interfaces", "ArticleID, InterfaceID, Key, Counter, Type, Alias, 'Group', Protocol, Address, HardwareAddress, Gateway, DomainNameSystem1, DomainNameSystem2, Subnetmask, Ports, Tag, Options, Login, Note, Comment, Mark"));
        }

        [Fact]
        public void IfSqliteArticle_InsertReadUpdateDelete()
        {
            string db = Db();
            CreateArticleDatabase(db);
            // A new Article takes its Creator from the settings, which the program loads at start.
            G_Settings.G = new Settings();
            // The constructor's field initializer makes a LanguageConverter (WPF); the storage
            // methods do not use it.
            var store = (IF_SQLITE_ARTICLE)RuntimeHelpers.GetUninitializedObject(typeof(IF_SQLITE_ARTICLE));
            var article = new Classes.Article { Name = "Fühler", Description = "Kanal", Group = "Temperatur", Manufacturer_Long = "Hersteller", OnSite = true };
            var datapoint = new Datapoint { Key = "TT", Function = "Temperatur" };
            var wire = new Wire { Key = "W", Gauge = "2x0,8" };

            store.Insert_Article(db, article.ArticleID, article, new ObservableCollection<Classes.Article>(), new ObservableCollection<Interface>(),
                new ObservableCollection<Datapoint> { datapoint }, new ObservableCollection<Wire> { wire });
            var read = store.ReadData_Article(db, article.ArticleID);
            store.Update_Article(db, article.ArticleID, "Fühler neu", "Rohr", "Approval", "Druck", "Anderer", "");
            var updated = store.ReadData_Article(db, article.ArticleID);

            Assert.Equal("Fühler", read.Name);
            Assert.Equal("Temperatur", read.Group);
            Assert.True(read.OnSite);
            Assert.Equal("TT", Assert.Single(store.ReadData_Datapoints(db, article.ArticleID)).Key);
            Assert.Equal("2x0,8", Assert.Single(store.ReadData_Wires(db, article.ArticleID)).Gauge);
            Assert.Equal(("Fühler neu", "Druck", "Approval"), (updated.Name, updated.Group, updated.Mark));

            store.Delete_Article(db, article.ArticleID);

            Assert.Empty(store.ReadData_All_Articles(db));
            Assert.Empty(store.ReadData_Datapoints(db, article.ArticleID));
        }
    }
}
