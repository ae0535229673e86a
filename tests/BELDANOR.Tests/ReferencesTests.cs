using System.Runtime.CompilerServices;
using BELDANOR.Cache;
using BELDANOR.Helper;
using BELDANOR.Project.Items;
using BELDANOR.References;
using BELDANOR.References.AmevBacTwin.AmevBacTwin;
using BELDANOR.Sql;
using Xunit;

namespace BELDANOR.Tests
{
    /// <summary>
    /// References/ on what runs here. CacheResources is made without its constructor: its
    /// xResourceParameter creates a WPF FontFamily. The loop references (RefLp*) hold WPF Points,
    /// MarkReference holds Brushes, and RefWire/RefDatapoint.GetArticle* call LanguageConverter
    /// (WPF resources), so they are not run here.
    /// </summary>
    public class ReferencesTests
    {
        private static xResourceKey UseKeys()
        {
            var resources = (CacheResources)RuntimeHelpers.GetUninitializedObject(typeof(CacheResources));
            resources.xItemResourceKey = new xResourceKey();
            // New key system (OldKeySystem false).
            resources.xItemResourceParameter = (xResourceParameter)RuntimeHelpers.GetUninitializedObject(typeof(xResourceParameter));
            G_CacheResources.G = resources;
            return resources.xItemResourceKey;
        }

        /// <summary>
        /// ProjectDatabase.SetKeys: a page reference filled by GeneratePageReference goes through
        /// RefKeyIndex.InputPage into the key templates.
        /// </summary>
        [Fact]
        public void KeyGenerator_BuildsPageKeysFromThePageReference()
        {
            var keys = UseKeys();
            keys.AspKey = new List<string> { "PropertyKey", "CharLine", "BuildingKey", "CharPoint", "AspKey" };
            keys.SystemLabel = new List<string> { "SystemName", "CharSpace", "CharRoundBracketOpen", "FunctionGroup", "CharRoundBracketClose" };
            var page = new PageReference { PropertyKey = "P1", BuildingKey = "B2", AspKey = "AS3", SystemName = "Heizung", FunctionGroup = "H01" };

            var index = new RefKeyIndex();
            index.InputPage(page);

            Assert.Equal("P1-B2.AS3", KeyGenerator.Get("AspKey", index));
            Assert.Equal("Heizung (H01)", KeyGenerator.Get("SystemLabel", index));
        }

        [Fact]
        public void KeyIndex_InputPageCopiesTheProjectDescription()
        {
            var index = new RefKeyIndex();
            index.InputPage(new PageReference { ProjectDescription = "Neubau", PropertyDescription = "Campus Nord" });

            Assert.Equal("Neubau", index.PageProjectDescription);
            Assert.Equal("Campus Nord", index.PagePropertyDescription);
        }

        [Fact]
        public void KeyGenerator_PercentLoopKeyDropsItsSeparator_UnknownPartsAndKinds()
        {
            var keys = UseKeys();
            keys.LoopModulKey = new List<string> { "AspKey", "CharLine", "LoopKey", "CharLine", "LoopCounter" };
            var index = new RefKeyIndex();
            index.InputPage(new PageReference { AspKey = "A1" });
            index.LoopKey = "%";
            index.LoopCounter = "7";

            // "%" stands for "no loop key": the separator before it goes too.
            Assert.Equal("A1-7", KeyGenerator.Get("LoopModulKey", index));
            index.LoopKey = "M";
            Assert.Equal("A1-M-7", KeyGenerator.Get("LoopModulKey", index));

            keys.LoopPinKey = new List<string> { "LoopKey", "NoSuchPart" };
            Assert.Equal("unknown", KeyGenerator.Get("LoopPinKey", index));
            Assert.Equal("", KeyGenerator.Get("NoSuchKind", index));
        }

        [Fact]
        public void CreateSummedArticles_SumsPerNameAndEan()
        {
            var articles = new List<RefArticle>
            {
                new RefArticle { ArticleName = "Ventil", ArticleEan = "1", ArticleQuantity = 2, ArticleUnit = "Stk" },
                new RefArticle { ArticleName = "Ventil", ArticleEan = "2", ArticleQuantity = 1 },
                new RefArticle { ArticleName = "Ventil", ArticleEan = "1", ArticleQuantity = 0.5, ArticleUnit = "m" },
            };

            var summed = EvaluationHelper.CreateSummedArticles(articles);

            Assert.Equal(2, summed.Count);
            Assert.Equal(2.5, summed[0].ArticleQuantity);
            // Unit and the other texts come from the first entry of the group.
            Assert.Equal("Stk", summed[0].ArticleUnit);
            Assert.Equal(1, summed[1].ArticleQuantity);
            Assert.Empty(EvaluationHelper.CreateSummedArticles(new List<RefArticle>()));
        }

        [Fact]
        public void RefWire_ReadsInvariantNumbersAndFallsBackToZero()
        {
            var row = new SqlComponent { Uid = Guid.NewGuid().ToString(), Cid = Guid.NewGuid().ToString(), X04 = "NYM", X05 = "3x1,5", X10 = "1", X16 = "2.5", X17 = "1,5", X20 = "12.75", X21 = "x" };

            var wire = new RefWire(row);
            var back = wire.GetSql();

            Assert.Equal("2.5", back.X16);
            Assert.Equal("0", back.X17);
            Assert.Equal("12.75", back.X20);
            Assert.Equal("0", back.X21);
            Assert.Equal("1", back.X10);
            Assert.Equal(row.Uid, back.Uid);
            Assert.Equal(row.Cid, back.Cid);
        }

        /// <summary>
        /// FunctionlistExporter.ImportFromExcel stores each template through GetSql; the resource
        /// loader reads the row back.
        /// </summary>
        [Fact]
        public void Functionlist05BW_RowKeepsEveryColumnOfItsGroup()
        {
            var reference = new Functionlist05BWReference { Name = "TEMP", Note = "n", VDI_1_11 = "x", VDI_7_35 = "2", VDI_8_4 = "1" };

            SqlItem10 row = reference.GetSql();
            var back = new Functionlist05BWReference(row);

            Assert.Equal("2", row.X10);
            Assert.Equal(("TEMP", "n", "x", "2", "1", ""), (back.Name, back.Note, back.VDI_1_11, back.VDI_7_35, back.VDI_8_4, back.VDI_1_1));
            // A shorter stored group leaves the missing columns empty.
            row.X02 = "a";
            Assert.Equal(("a", ""), (new Functionlist05BWReference(row).VDI_1_1, new Functionlist05BWReference(row).VDI_1_11));
        }

        [Fact]
        public void AmevReference_RowKeepsTheSheetAndEveryObjectProperty()
        {
            var ai = new AmevAiReference { ObjectNumber = "1", ObjectName = "AI_1", ObjectUnits = "°C", ObjectBacs_1_1_1 = "x" };

            SqlItem10 row = ai.GetSql();
            var back = new AmevAiReference(row);

            Assert.Equal(("AI", "1", "AI_1"), (row.X00, row.X01, row.X03));
            Assert.Equal(("AI", "AI_1", "°C", "x", ""), (back.ObjectType, back.ObjectName, back.ObjectUnits, back.ObjectBacs_1_1_1, back.ObjectHighLimit));
        }
    }
}
