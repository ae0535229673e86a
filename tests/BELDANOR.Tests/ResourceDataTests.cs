using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.CompilerServices;
using BELDANOR.Classes;
using Xunit;

namespace BELDANOR.Tests
{
    /// <summary>
    /// The data files shipped in BELDANOR/Resources, as the build copies them beside the
    /// program (and so beside these tests): the article database through IF_SQLITE_ARTICLE and
    /// FL_Data.xlsx through IF_FUNCTIONLIST's reader.
    /// </summary>
    [Collection("G_Settings")]
    public class ResourceDataTests
    {
        private static string Shipped(params string[] parts) => Path.Combine([AppContext.BaseDirectory, "Resources", .. parts]);

        private static string TempFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "beldanor-resources-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void ArticleDatabase_TakesAndGivesBackAnArticleInAllFiveTables()
        {
            // A copy: the shipped file stays empty.
            string db = Path.Combine(TempFolder(), "Database.db3");
            File.Copy(Shipped("Article", "Database.db3"), db);
            // A new Article takes its Creator from the settings, which the program loads at start.
            G_Settings.G = new Settings();
            // The field initializer makes a LanguageConverter (WPF); the storage methods do not use it.
            var store = (IF_SQLITE_ARTICLE)RuntimeHelpers.GetUninitializedObject(typeof(IF_SQLITE_ARTICLE));
            var article = new Classes.Article { Name = "Fühler" };

            store.Insert_Article(db, article.ArticleID, article,
                new ObservableCollection<Classes.Article> { new Classes.Article { Name = "Tauchhülse" } },
                new ObservableCollection<Interface> { new Interface { Key = "BUS", Protocol = "BACnet" } },
                new ObservableCollection<Datapoint> { new Datapoint { Key = "TT" } },
                new ObservableCollection<Wire> { new Wire { Key = "W" } });

            Assert.Equal("Fühler", store.ReadData_Article(db, article.ArticleID).Name);
            Assert.Equal("Tauchhülse", Assert.Single(store.ReadData_AdditionalArticles(db, article.ArticleID)).Name);
            Assert.Equal("BACnet", Assert.Single(store.ReadData_Interfaces(db, article.ArticleID)).Protocol);
            Assert.Equal("TT", Assert.Single(store.ReadData_Datapoints(db, article.ArticleID)).Key);
            Assert.Equal("W", Assert.Single(store.ReadData_Wires(db, article.ArticleID)).Key);
        }

        [Fact]
        public void FunctionList_ReadsTheShippedSheets()
        {
            // The code reads <Pfad_ResourcenXLocal>\System\FL_Data.xlsx; on Linux the backslashes
            // are part of the file name, so the shipped file is copied under exactly that name.
            string dir = TempFolder();
            G_Settings.G = new Settings { Pfad_ResourcenXLocal = dir + "/res" };
            File.Copy(Shipped("System", "FL_Data.xlsx"), G_Settings.G.Pfad_ResourcenXLocal + "\\System\\FL_Data.xlsx");
            // The field initialisers create a LanguageConverter (WPF); the readers use none of them.
            var functionList = (IF_FUNCTIONLIST)RuntimeHelpers.GetUninitializedObject(typeof(IF_FUNCTIONLIST));

            var fl2005 = functionList.Get_Local_Data_2005();
            var fl2005BW = functionList.Get_Local_Data_2005BW();
            var fl2021 = functionList.Get_Local_Data_2021();

            Assert.Equal(["Schalten", "Melden", "Messen"], fl2005.Select(x => x.Name));
            Assert.Equal(("1", "Binärer Ausgang"), (fl2005[0].VDI_1_1, fl2005[0].Description));
            Assert.Equal("1", fl2005[2].VDI_1_4);
            Assert.Equal(fl2005.Select(x => x.Name), fl2005BW.Select(x => x.Name));
            Assert.Equal(["Schalten", "Melden", "Messen"], fl2021.Select(x => x.Name));
            Assert.Equal("Analoger Eingang", fl2021[2].Description);
        }
    }

    /// <summary>Test classes that set G_Settings.G run one at a time, so none swaps it under another.</summary>
    [CollectionDefinition("G_Settings", DisableParallelization = true)]
    public class GSettingsCollection { }
}
