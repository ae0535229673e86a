using System.IO;
using BELDANOR.Enums;
using BELDANOR.Sql;
using Xunit;

namespace BELDANOR.Tests
{
    /// <summary>
    /// The data model's own forms: the XElement forms of Sql/*, the project tree file
    /// (TreeNodeProject) and the JSON files of SqlUserlock and JsonOutsourced. The stores
    /// (SqlService, UpdateDatabase2, IF_SQLITE_ARTICLE, Database*.cs) are in DataModelStoreTests.
    /// </summary>
    public class DataModelTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "beldanor-datamodel-" + Guid.NewGuid().ToString("N"));

        public DataModelTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        // ---- XElement forms -------------------------------------------------------------------

        [Fact]
        public void SqlComponent_GetXElement_ReadsBackWithChildLists()
        {
            var component = new SqlComponent { Type = "H", Pid = Guid.NewGuid(), Uid = Guid.NewGuid().ToString(), Cid = "", X00 = "A1", X80 = "last" };
            component.Datapoints.Add(new SqlComponent { Uid = "dp", X03 = "Temperatur" });
            component.Wires.Add(new SqlComponent { Uid = "w", X05 = "3x1,5" });
            component.AdditionalArticles.Add(new SqlComponent { Uid = "z" });
            component.AdditionalArticles[0].Ports.Add(new SqlComponent { Uid = "p" });

            var read = new SqlComponent(component.GetXElement("component"));

            Assert.Equal(component.Pid, read.Pid);
            Assert.Equal("last", read.X80);
            Assert.Equal("Temperatur", Assert.Single(read.Datapoints).X03);
            Assert.Equal("3x1,5", Assert.Single(read.Wires).X05);
            Assert.Equal("p", Assert.Single(Assert.Single(read.AdditionalArticles).Ports).Uid);
        }

        [Fact]
        public void SqlItem_GetXElement_ReadsBackTypeAndSubItems()
        {
            var room = new SqlItem { Type = xItem.xRoomPage, Pid = Guid.NewGuid(), Uid = Guid.NewGuid(), Name = "R 1.01", X28 = "1.01", X59 = "rc30" };
            room.SubItems.Add(new SqlItem { Type = xItem.xSystemPage, Pid = room.Uid, Uid = Guid.NewGuid(), Name = "Seite" });

            var read = new SqlItem(room.GetXElement("item"));

            Assert.Equal(xItem.xRoomPage, read.Type);
            Assert.Equal(room.Uid, read.Uid);
            Assert.Equal("rc30", read.X59);
            var sub = Assert.Single(read.SubItems);
            Assert.Equal(xItem.xSystemPage, sub.Type);
            Assert.Equal(room.Uid, sub.Pid);
        }

        [Fact]
        public void TreeNodeProject_XSave_ReadsBackTheSubtree()
        {
            var root = new TreeNodeProject(new Classes.Project { ID = Guid.NewGuid().ToString(), Name = "Projekt", Function = "Project" }, null);
            var asp = new TreeNodeProject(new Classes.Project { ID = Guid.NewGuid().ToString(), Name = "ISP 01", Function = "ASP", KEY1 = "L01", R19 = "rev3", NoPrint = true }, root);
            asp.Children.Add(new TreeNodeProject(new Classes.Project { ID = Guid.NewGuid().ToString(), Name = "RLT", Function = "System", Page = "3" }, asp));
            root.Children.Add(asp);

            var read = new TreeNodeProject(asp.XSave(), root);

            Assert.Equal("ISP 01", read.Name);
            Assert.Equal("L01", read.Key1);
            Assert.Equal("rev3", read.R19);
            Assert.True(read.NoPrint);
            var system = Assert.Single(read.Children);
            Assert.Equal("3", system.Page);
            Assert.Same(read, system._parent);
            // GetProject hands the parent's ID on as ID_P.
            Assert.Equal(asp.ID.ToString(), system.GetProject().ID_P);
            Assert.Equal("L01", read.GetProject().KEY1);
            // DeletePage and the page files take a node by its ToString(): the ID.
            Assert.Equal(system.ID.ToString(), system.ToString());
        }

        // ---- JSON files -----------------------------------------------------------------------

        [Fact]
        public void SqlUserlock_SavesAndLoadsJsonAndXml()
        {
            var userlock = new SqlUserlock { State = "1", User = "a@b.de", Timestamp = "13.12.2026 13:00:00" };
            userlock.SubItems.Add(new SqlUserlock { State = "0", User = "c@d.de" });
            string path = Path.Combine(folder, "userlock.json");

            userlock.SaveToJson(path);
            var json = SqlUserlock.LoadFromJson(path);
            var xml = new SqlUserlock(userlock.GetXElement());

            foreach (var read in new[] { json, xml })
            {
                Assert.Equal("a@b.de", read.User);
                Assert.Equal("c@d.de", Assert.Single(read.SubItems).User);
            }
            Assert.Throws<FileNotFoundException>(() => SqlUserlock.LoadFromJson(Path.Combine(folder, "none.json")));
        }

        [Fact]
        public void JsonOutsourced_SavesIntoANewFolderAndLoads()
        {
            var outsourced = new JsonOutsourced { Name = "Transfer", SourceDatabase = "a.db3", DestinationFolder = "ziel" };
            string path = Path.Combine(folder, "sub", "outsourced.json");

            outsourced.SaveToJson(path);
            var read = JsonOutsourced.LoadFromJson(path);

            Assert.Equal("Transfer", read.Name);
            Assert.Equal("ziel", read.DestinationFolder);
            Assert.Equal(outsourced.Timestamp, read.Timestamp);
            File.WriteAllText(path, "null");
            Assert.Throws<InvalidDataException>(() => JsonOutsourced.LoadFromJson(path));
        }

    }
}
