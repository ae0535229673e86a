using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using BELDANOR.Enums;
using BELDANOR.Sql;
using Xunit;

namespace BELDANOR.Tests
{
    /// <summary>
    /// The QUAVOLIA export (.rrxp) as far as it runs here. ExportingQUAVOLIA itself does not:
    /// already its constructor loads RefComponent, which holds a WPF Point (WindowsBase), and
    /// AddElements/AddPage build Points and brushes; MainWindow.QuavoliaSave (the flattening and the calls)
    /// is a window. On the reading side UpdateDatabase2's UpdateSqlElements packs every owner
    /// through GetShortXmlFromSql, which holds a Point, so UpdateProjectVersion1To3Database
    /// swallows the failure for any file with owners. What runs: the rows in the form the export
    /// writes them (top-level "elements", flat "subelements" with their owner's uid as cid,
    /// drawn components as xComponent under their component's uid) through SqlService into a
    /// SQLite file, and back through the reader's own pieces (SqlService's version 1 read,
    /// UpdateDatabase2.GetSubElements, GetShortXmlFromSql_ByType, SqlService.SqlReadComponents).
    /// </summary>
    public class QuavoliaExportTests : IDisposable
    {
        private readonly string db = Path.Combine(Path.GetTempPath(), "beldanor-quavolia-" + Guid.NewGuid().ToString("N") + ".rrxp");

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            try { File.Delete(db); } catch (IOException) { }
        }

        private static SqlElement Element(xType type, Guid page, string cid = "") =>
            new SqlElement { Type = type, Pid = page, Uid = Guid.NewGuid().ToString(), Cid = cid, Points = "0,0 10,10" };

        [Fact]
        public void ExportRows_ReadBackWithChildrenUnderTheirOwnerAndComponentDataByUid()
        {
            Guid page = Guid.NewGuid();
            SqlElement component = Element(xType.xComponent, page), symbol = Element(xType.xCombine, page);
            SqlElement line = Element(xType.xLine, page, component.Uid), frame = Element(xType.xRectangle, page, symbol.Uid);
            SqlService.SqlDrawingInsertAll(db, "elements", "subelements", [component, symbol], [line, frame]);
            SqlService.SqlInsertComponents(db, [new SqlComponent { Pid = page, Uid = component.Uid, X03 = "TT01" }]);

            var owners = SqlService.SqlDrawingReadVersion1Elements(null, db, "elements");
            var subs = SqlService.SqlDrawingReadVersion1Elements(null, db, "subelements");
            MethodInfo attach = typeof(UpdateDatabase2).GetMethod("GetSubElements", BindingFlags.NonPublic | BindingFlags.Static);
            foreach (SqlElement owner in owners)
                attach.Invoke(null, [owner, subs]);

            SqlElement readComponent = owners.Single(x => x.Type == xType.xComponent);
            Assert.Equal(xType.xLine, Assert.Single(readComponent.SubElements).Type);
            Assert.Equal(xType.xRectangle, Assert.Single(owners.Single(x => x.Type == xType.xCombine).SubElements).Type);
            Assert.Equal("TT01", SqlService.SqlReadComponents(db).Single(c => c.Uid == readComponent.Uid).X03);
        }

        [Fact]
        public void ExportRows_WireImageAndSvg_ReadBackInTheReaderLayouts()
        {
            // As AddElements writes them: a wire as an xLine through its edges' nodes, an image and
            // an SVG with their data in X06, the stretch code in X07 and the image's link in X08.
            Guid page = Guid.NewGuid();
            SqlElement symbol = Element(xType.xCombine, page);
            SqlElement wire = Element(xType.xLine, page, symbol.Uid), image = Element(xType.xImage, page, symbol.Uid), svg = Element(xType.xSvg, page, symbol.Uid);
            (wire.Points, wire.X02, wire.X03, wire.X06) = ("0;0|5;5|10;10", "1", "2", "2");
            (image.X02, image.X03, image.X06, image.X07, image.X08) = ("0.5", "90", "iVBORw0K", "2", "1");
            (svg.X06, svg.X07) = ("PHN2Zy8+", "1");
            SqlService.SqlDrawingInsertAll(db, "elements", "subelements", [symbol], [wire, image, svg]);

            SqlElement owner = Assert.Single(SqlService.SqlDrawingReadVersion1Elements(null, db, "elements"));
            typeof(UpdateDatabase2).GetMethod("GetSubElements", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, [owner, SqlService.SqlDrawingReadVersion1Elements(null, db, "subelements")]);
            MethodInfo shortXml = typeof(UpdateDatabase2).GetMethod("GetShortXmlFromSql_ByType", BindingFlags.NonPublic | BindingFlags.Static);
            var read = owner.SubElements.Select(x => (XElement)shortXml.Invoke(null, [x])).ToDictionary(x => x.Name.LocalName);

            Assert.Equal(("0;0|5;5|10;10", "1", "2", "2"), ((string)read["x.lin"].Attribute("pts"), (string)read["x.lin"].Attribute("opt"), (string)read["x.lin"].Attribute("thk"), (string)read["x.lin"].Attribute("cap")));
            Assert.Equal(("0.5", "90", "iVBORw0K", "2", "1"), ((string)read["x.img"].Attribute("opt"), (string)read["x.img"].Attribute("swp"), (string)read["x.img"].Attribute("img"), (string)read["x.img"].Attribute("str"), (string)read["x.img"].Attribute("lnk")));
            Assert.Equal(("PHN2Zy8+", "1"), ((string)read["x.svg"].Attribute("svg"), (string)read["x.svg"].Attribute("str")));
        }

        [Fact]
        public void SqlService_EmptyTypeColumn_ReadsAsTheEnumDefault()
        {
            SqlService.SqlDrawingInsertAll(db, "elements", [Element(xType.xLine, Guid.NewGuid())]);
            using (var connection = new SQLiteConnection($"Data Source={db}"))
            {
                connection.Open();
                using var command = new SQLiteCommand("INSERT INTO elements (type, uid) VALUES ('', 'root');", connection);
                command.ExecuteNonQuery();
            }

            // The reader drops the root rows (xType.x) that an empty type reads as.
            Assert.Equal([xType.xLine, xType.x], SqlService.SqlDrawingReadVersion1Elements(null, db, "elements").Select(x => x.Type));
        }

        [Fact]
        public void ShippedTemplate_IsVersion1_AndTheReaderTakesTheWideTextOrientationRows()
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, "Templates", "empty.rrxp"), db);
            Assert.Equal("1", SqlService.Version(db));
            // A row in the form QUAVOLIA_SavePostionsValues writes: name, kind "1", key's vis, dok, siz ...
            SqlService.Sql99Insert(db, [new SqlItem99 { X00 = "Top", X01 = "1", X02 = "1", X03 = "TopLeft", X04 = "12.5" }], "textorientations");

            UpdateDatabase2.UpdateProjectVersion1To3Database(db);

            Assert.Equal("3", SqlService.Version(db));
            var key = System.Xml.Linq.XElement.Parse(Assert.Single(SqlService.Sql10Read(db, "textorientations")).X02).Element("key");
            Assert.Equal(["1", "TopLeft", "12.5"], new[] { "vis", "dok", "siz" }.Select(a => key.Attribute(a).Value));
        }

        [Fact]
        public void VdiRead_2005BWWorkbookWithoutItsSheet_FailsInsteadOfGivingAnEmptyList()
        {
            // The "vdi" step's read of BA-Fl.xlsx whose FL2005BW sheet was renamed.
            string path = Path.ChangeExtension(db, ".xlsx");
            using (var wb = new ClosedXML.Excel.XLWorkbook())
            {
                wb.AddWorksheet("Renamed").Cell("A6").Value = "Pumpe";
                wb.SaveAs(path);
            }

            try { Assert.ThrowsAny<Exception>(() => BELDANOR.Classes.IF_FUNCTIONLIST.Get_QUAVOLIA_Data_2005BW(path)); }
            finally { File.Delete(path); }
        }
    }
}
