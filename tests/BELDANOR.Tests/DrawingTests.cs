using BELDANOR.Drawing.Elements;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
using System.Xml.Linq;
using Xunit;

namespace BELDANOR.Tests
{
    /// <summary>
    /// The designer's page record (xPage, Designer.DefaultPage) on its way through the drawing
    /// serializers. The x*/cx* elements themselves are not run here: each holds WPF brushes,
    /// points or visuals, and LoopHelper's static geometries load WPF too.
    /// </summary>
    public class DrawingTests
    {
        private static xPage Page()
        {
            return new xPage
            {
                Name = "A01",
                Snap = 2.5,
                Scale = 2,
                Height = 800,
                Width = 1200,
                Unit = Units.cm,
                Dock = false,
                Background = "grid",
                InfoWires = false,
                InfoPorts = false,
            };
        }

        [Fact]
        public void PageRecord_RoundTripsThroughXml()
        {
            Guid pid = Guid.NewGuid();
            XElement xml = Page().GetSql(pid).GetXElement();

            SqlElement sql = new SqlElement(xml);
            xPage page = new xPage(sql);

            Assert.Equal(xType.xPage, sql.Type);
            Assert.Equal(pid, sql.Pid);
            Assert.Equal("A01", page.Name);
            Assert.Equal(2.5, page.Snap);
            Assert.Equal(2, page.Scale);
            Assert.Equal(800, page.Height);
            Assert.Equal(1200, page.Width);
            Assert.Equal(Units.cm, page.Unit);
            Assert.False(page.Dock);
            Assert.Equal("grid", page.Background);
            Assert.False(page.InfoWires);
            Assert.False(page.InfoPorts);
            Assert.True(page.InfoDatapoints);
        }

        [Fact]
        public void PageShortXml_ReadsTheColumnsThePageWrites()
        {
            XElement shortXml = XmlDrawingSerializerHelper.GetShortXElement(Page().GetSql(Guid.NewGuid()));

            Assert.Equal("x.pag", shortXml.Name.LocalName);
            Assert.Equal("A01", shortXml.Attribute("nm").Value);
            Assert.Equal("2.5", shortXml.Attribute("snp").Value);
            Assert.Equal("2", shortXml.Attribute("scl").Value);
            Assert.Equal("800", shortXml.Attribute("hgt").Value);
            Assert.Equal("1200", shortXml.Attribute("wdt").Value);
            Assert.Equal(UnitSerializer.Serialize(Units.cm), shortXml.Attribute("unt").Value);
            Assert.Equal("grid", shortXml.Attribute("bkg").Value);
        }

        [Fact]
        public void PageRecord_WithEmptyColumns_ReadsAsDefaultPage()
        {
            xPage page = new xPage(new SqlElement { Type = xType.xPage });

            Assert.Equal(1, page.Scale);
            Assert.Equal(Units.mm, page.Unit);
            Assert.True(page.Dock);
            Assert.True(page.InfoWires);
        }
    }
}
