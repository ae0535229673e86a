// The stored drawings' short XML (Helper/XmlDrawingSerializerHelper) read back into rows by
// Helper/XmlDrawingDeserializeHelper, as cxCombine and the loop references load their parts.
using System.Xml.Linq;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Sql;
using Xunit;

namespace BELDANOR.Tests
{
    public class HelperDrawingXmlTests
    {
        [Fact]
        public void ShortDrawingXml_ReadsBackIntoTheColumnsItWasWrittenFrom()
        {
            var rectangle = new SqlElement { Type = xType.xRectangle, Name = "R1", Points = "0;0|10;5", X01 = "1", X04 = "2", X06 = "sc:#FF000000" };
            var combine = new SqlElement { Type = xType.xCombine, Name = "C1", Points = "0;0|20;20", X08 = "20;20" };
            combine.SubElements.Add(rectangle);

            SqlElement read = XmlDrawingDeserializeHelper.FromShortXElementCombine(XmlDrawingSerializerHelper.GetShortXElementCombine(combine));

            Assert.Equal(xType.xCombine, read.Type);
            Assert.Equal("C1", read.Name);
            SqlElement sub = Assert.Single(read.SubElements);
            Assert.Equal(xType.xRectangle, sub.Type);
            Assert.Equal(("R1", "0;0|10;5", "1", "2", "sc:#FF000000"), (sub.Name, sub.Points, sub.X01, sub.X04, sub.X06));
            Assert.Null(XmlDrawingDeserializeHelper.FromShortXElement(new XElement("x.unknown")));
        }

        [Fact]
        public void GroupWithSubElements_IsWrittenAndReadBackWithThem()
        {
            var group = new SqlElement { Type = xType.xGroup };
            group.SubElements.Add(new SqlElement { Type = xType.xRectangle, Name = "R1" });

            SqlElement read = XmlDrawingDeserializeHelper.FromShortXElementCombine(XmlDrawingSerializerHelper.GetShortXElementCombine(group));

            Assert.Equal(xType.xGroup, read.Type);
            Assert.Equal("R1", Assert.Single(read.SubElements).Name);
        }

        [Fact]
        public void ModuleWrittenWithItsPortsExpanded_GetsItsPortListBack()
        {
            var ports = new XElement("x.lpp", new XElement("x.lpo", new XAttribute("nm", "P1")));
            var modul = new SqlElement { Type = xType.xLpModul, Name = "M1", Ports = CompressionHelper.XElementToCompressedBase64(ports) };

            SqlElement read = XmlDrawingDeserializeHelper.FromShortXElement(XmlDrawingSerializerHelper.GetShortXElement(modul));

            Assert.Equal(("M1", xType.xLpModul), (read.Name, read.Type));
            Assert.Equal("P1", CompressionHelper.CompressedBase64ToXElement(read.Ports).Element("x.lpo").Attribute("nm").Value);
        }
    }
}
