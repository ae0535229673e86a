using System.Runtime.CompilerServices;
using BELDANOR.Classes;
using Spire.Xls;
using Xunit;

namespace BELDANOR.Tests
{
    /// <summary>
    /// IF_KEY (keys built from the key layouts of G_KeyCache) and IF_FUNCTIONLIST (reading
    /// FL_Data.xlsx). IF_EVALUATION's CALC_ sums are not run here: every CALC_ method asks the
    /// LanguageConverter (an IValueConverter, WPF) for its row description.
    /// </summary>
    public class SchemaTests
    {
        private static KeyPart Part(string name, string description = "") => new KeyPart { Name = name, Description = description };

        private static void Layouts(List<KeyPart> asp, List<KeyPart> system)
        {
            G_KeyCache.G = new KeyCache
            {
                ASP_KEY = asp,
                ASP_PAGE_KEY = [],
                SYSTEM_KEY = system,
                SYSTEM_PAGE_KEY = [],
                COMPONENT_KEY = [],
                COMPONENT_PAGE_KEY = [],
                COMPONENT_LABEL_KEY = [],
                COMPONENT_SYMBOL_KEY = [],
                COMPONENT_SYMBOL_PRECENT_KEY = [],
                DATAPOINT_KEY = [],
                DATAPOINT_PAGE_KEY = [],
                DATAPOINT_LABEL_KEY = [],
                WIRE_KEY = [],
                WIRE_PAGE_KEY = [],
            };
        }

        [Fact]
        public void AspKey_FollowsTheLayoutWithItsSymbols()
        {
            Layouts([Part("KEY_PROPERTY"), Part("KEY_SYMBOL", "."), Part("KEY_BUILDING"), Part("KEY_SYMBOL", "-"), Part("KEY_ASP")], []);
            var page = new ProjectPage { KEY_PROPERTY = "P1", KEY_BUILDING = "B2", KEY_ASP = "AS03" };

            Assert.Equal("P1.B2-AS03", new IF_KEY().Create_ASPISP_Key(page));
        }

        [Fact]
        public void Key_OfAnEmptyLayoutIsUnderscore()
        {
            Layouts([], []);

            Assert.Equal("_", new IF_KEY().Create_ASPISP_Key(new KeyValues()));
        }

        [Fact]
        public void SystemKey_PercentTakesTheLocalSystemFromKeyValuesButStaysInProjectPageKeys()
        {
            Layouts([], [Part("KEY_SYSTEM"), Part("KEY_SYMBOL", "-"), Part("KEY_TYP")]);
            var values = new KeyValues { KEY_SYSTEM = "%", KEY_LOCAL_SYSTEM = "RLT1", KEY_TYP = "T" };
            var page = new ProjectPage { KEY_SYSTEM = "%", KEY_TYP = "T" };

            Assert.Equal("RLT1-T", new IF_KEY().Create_System_Key(values));
            Assert.Equal("%-T", new IF_KEY().Create_System_Key(page));
        }

        [Fact]
        public void FunctionList2005_ReadsTheRowsOfFlData()
        {
            // The code reads <Pfad_ResourcenXLocal>\System\FL_Data.xlsx; on Linux the backslashes
            // are part of the file name, so the file is made under exactly that name.
            string dir = Path.Combine(Path.GetTempPath(), "beldanor-fl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            G_Settings.G = new Settings { Pfad_ResourcenXLocal = dir + "/res" };
            string file = G_Settings.G.Pfad_ResourcenXLocal + "\\System\\FL_Data.xlsx";

            var book = new Workbook();
            Worksheet sheet = book.Worksheets.Add("FL2005");
            sheet.Range["A6"].Value = "Heizkreis";
            sheet.Range["B6"].Value = "1";
            sheet.Range["AZ6"].Value = "Pumpe";
            sheet.Range["A8"].Value = "Lüftung";
            sheet.Range["L8"].Value = "2";
            book.SaveToFile(file);

            // IF_FUNCTIONLIST's field initialisers create a LanguageConverter (WPF); the reader
            // uses none of them.
            var functionList = (IF_FUNCTIONLIST)RuntimeHelpers.GetUninitializedObject(typeof(IF_FUNCTIONLIST));
            var rows = functionList.Get_Local_Data_2005();

            // Row 7 is blank and skipped; the scan ends after five blank rows.
            Assert.Equal(2, rows.Count);
            Assert.Equal("Heizkreis", rows[0].Name);
            Assert.Equal("1", rows[0].VDI_1_1);
            Assert.Equal("Pumpe", rows[0].Description);
            Assert.Equal("Lüftung", rows[1].Name);
            Assert.Equal("2", rows[1].VDI_3_1);
            Assert.Equal("", rows[1].VDI_1_1);
        }
    }
}
