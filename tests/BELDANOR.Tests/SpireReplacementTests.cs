// Tests of BELDANOR's own Excel import (Classes/IF_FUNCTIONLIST.Import2005.cs) running on the Spire.Xls
// replacement (stubs/Spire.Xls, on ClosedXML). The workbooks are written with ClosedXML as a
// user's file would be; the reading goes through the program's code. And a formula as
// Windows/TextEdit hands it to the org.matheval replacement (stubs/org.matheval, on NCalc).
using System.IO;
using BELDANOR.Classes;
using ClosedXML.Excel;
using Xunit;

namespace BELDANOR.Tests
{
    public class SpireReplacementTests
    {
        private static string NewPath(string ext) =>
            Path.Combine(Directory.CreateTempSubdirectory("spire").FullName, "Functionlist" + ext);

        [Fact]
        public void Import2005_ReadsNamedRowsWithComputedAndFormattedValues_FromMacroWorkbook()
        {
            string path = NewPath(".xlsm");
            using (var wb = new XLWorkbook())
            {
                var ws = wb.AddWorksheet("FL2005");
                ws.Cell("A6").Value = "Pumpe";
                ws.Cell("B6").FormulaA1 = "2*3";   // computed by CalculateAllValue before reading
                ws.Cell("AZ6").Value = "Notiz";     // the note column
                // row 7 empty: a gap of fewer than five rows does not end the list
                ws.Cell("A8").Value = "Ventil";
                ws.Cell("AY8").Value = 1.5;
                ws.Cell("AY8").Style.NumberFormat.Format = "0.00"; // read as displayed
                ws.Cell("A20").Value = "after five empty rows"; // never reached
                wb.SaveAs(path);
            }

            var list = IF_FUNCTIONLIST.Get_QUAVOLIA_Data_2005(path);

            Assert.Equal(2, list.Count);
            Assert.Equal("Pumpe", list[0].Name);
            Assert.Equal("6", list[0].VDI_1_1);
            Assert.Equal("Notiz", list[0].Note);
            Assert.Equal("Ventil", list[1].Name);
            Assert.Equal("1.50", list[1].VDI_8_4);
            Assert.Equal("", list[1].VDI_1_1);
        }

        [Fact]
        public void Import2005_WorkbookWithoutTheSheet_FailsInsteadOfGivingAnEmptyList()
        {
            string path = NewPath(".xlsx");
            using (var wb = new XLWorkbook())
            {
                wb.AddWorksheet("Other").Cell("A6").Value = "Pumpe";
                wb.SaveAs(path);
            }

            Assert.ThrowsAny<Exception>(() => IF_FUNCTIONLIST.Get_QUAVOLIA_Data_2005(path));
        }

        [Fact]
        public void TextEditFormula_WithPowerAndFunction_GivesItsValue()
        {
            // TextEdit.Calculate: "var a=3", "var b=4", "var c=2", "formula=ROUND(sqrt(a^2+b^2)*c^0.5,2)", "unit=m"
            var result = new org.matheval.Expression("ROUND(sqrt(a^2+b^2)*c^0.5,2)");
            result.Bind("a", Convert.ToDecimal("3"));
            result.Bind("b", Convert.ToDecimal("4"));
            result.Bind("c", Convert.ToDecimal("2"));

            Assert.Equal("7.07", Convert.ToString(result.Eval(), System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
