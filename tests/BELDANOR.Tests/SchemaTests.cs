using BELDANOR.Classes;
using Xunit;

namespace BELDANOR.Tests
{
    /// <summary>
    /// IF_KEY (keys built from the key layouts of G_KeyCache); the function-list import is in
    /// SpireReplacementTests. IF_EVALUATION's CALC_ sums are not run here: every CALC_ method asks
    /// the LanguageConverter (an IValueConverter, WPF) for its row description.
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
        public void EvaluationSpecialComparer_PutsFewerPartsFirstAndAnswersBothWaysAlike()
        {
            var comparer = new IF_EVALUATION.SpecialComparer();

            Assert.True(comparer.Compare("003-1", "3-1-2") < 0);
            Assert.Equal(-Math.Sign(comparer.Compare("3-1", "3/1")), Math.Sign(comparer.Compare("3/1", "3-1")));
        }
    }
}
