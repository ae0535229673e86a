using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;
using BELDANOR.Enums;
using BELDANOR.References;
using BELDANOR.Sql;

namespace BELDANOR.Project.Items
{
    /// <summary>
    /// A room control page: page numbering, the room's keys and its room control values RC01..RC30.
    /// </summary>
    public class xRoomPage : xItemBase, IItemPage
    {
        public xRoomPage() : base(xItem.xRoomPage, null) { }
        public xRoomPage(IItem parent) : base(xItem.xRoomPage, parent) { }
        public xRoomPage(IItem parent, SqlItem item) : base(xItem.xRoomPage, parent, item) { }

        protected override Dictionary<string, string> Columns => new Dictionary<string, string>
        {
            ["Key"] = "X00",
            ["Macro"] = "X16",
            ["InstallationKey"] = "X18",
            ["InstallationDescription"] = "X19",
            ["TradeKey"] = "X20",
            ["TradeDescription"] = "X21",
            ["TypeKey"] = "X22",
            ["TypeDescription"] = "X23",
            ["FunctionGroup"] = "X24",
            ["Mark"] = "X01",
            ["Page"] = "X03",
            ["Pages"] = "X04",
            ["SystemPage"] = "X05",
            ["SystemPages"] = "X06",
            ["Sheet"] = "X08",
            ["Version"] = "X09",
            ["Level"] = "X27",
            ["Room"] = "X28",
            ["WireStart"] = "X29",
            ["RC01"] = "X30",
            ["RC02"] = "X31",
            ["RC03"] = "X32",
            ["RC04"] = "X33",
            ["RC05"] = "X34",
            ["RC06"] = "X35",
            ["RC07"] = "X36",
            ["RC08"] = "X37",
            ["RC09"] = "X38",
            ["RC10"] = "X39",
            ["RC11"] = "X40",
            ["RC12"] = "X41",
            ["RC13"] = "X42",
            ["RC14"] = "X43",
            ["RC15"] = "X44",
            ["RC16"] = "X45",
            ["RC17"] = "X46",
            ["RC18"] = "X47",
            ["RC19"] = "X48",
            ["RC20"] = "X49",
            ["RC21"] = "X50",
            ["RC22"] = "X51",
            ["RC23"] = "X52",
            ["RC24"] = "X53",
            ["RC25"] = "X54",
            ["RC26"] = "X55",
            ["RC27"] = "X56",
            ["RC28"] = "X57",
            ["RC29"] = "X58",
            ["RC30"] = "X59"
        };

        private string _key = "";
        public string Key { get => _key; set => Set(ref _key, value); }
        private string _macro = "";
        public string Macro { get => _macro; set => Set(ref _macro, value); }
        private string _installationKey = "";
        public string InstallationKey { get => _installationKey; set => Set(ref _installationKey, value); }
        private string _installationDescription = "";
        public string InstallationDescription { get => _installationDescription; set => Set(ref _installationDescription, value); }
        private string _tradeKey = "";
        public string TradeKey { get => _tradeKey; set => Set(ref _tradeKey, value); }
        private string _tradeDescription = "";
        public string TradeDescription { get => _tradeDescription; set => Set(ref _tradeDescription, value); }
        private string _typeKey = "";
        public string TypeKey { get => _typeKey; set => Set(ref _typeKey, value); }
        private string _typeDescription = "";
        public string TypeDescription { get => _typeDescription; set => Set(ref _typeDescription, value); }
        private string _functionGroup = "";
        public string FunctionGroup { get => _functionGroup; set => Set(ref _functionGroup, value); }
        private string _mark = "";
        public string Mark { get => _mark; set => Set(ref _mark, value); }
        private string _page = "";
        public string Page { get => _page; set => Set(ref _page, value); }
        private string _pages = "";
        public string Pages { get => _pages; set => Set(ref _pages, value); }
        private string _systemPage = "";
        public string SystemPage { get => _systemPage; set => Set(ref _systemPage, value); }
        private string _systemPages = "";
        public string SystemPages { get => _systemPages; set => Set(ref _systemPages, value); }
        private string _sheet = "";
        public string Sheet { get => _sheet; set => Set(ref _sheet, value); }
        private string _version = "";
        public string Version { get => _version; set => Set(ref _version, value); }
        private string _level = "";
        public string Level { get => _level; set => Set(ref _level, value); }
        private string _room = "";
        public string Room { get => _room; set => Set(ref _room, value); }
        private string _wireStart = "";
        public string WireStart { get => _wireStart; set => Set(ref _wireStart, value); }
        private string _rC01 = "";
        public string RC01 { get => _rC01; set => Set(ref _rC01, value); }
        private string _rC02 = "";
        public string RC02 { get => _rC02; set => Set(ref _rC02, value); }
        private string _rC03 = "";
        public string RC03 { get => _rC03; set => Set(ref _rC03, value); }
        private string _rC04 = "";
        public string RC04 { get => _rC04; set => Set(ref _rC04, value); }
        private string _rC05 = "";
        public string RC05 { get => _rC05; set => Set(ref _rC05, value); }
        private string _rC06 = "";
        public string RC06 { get => _rC06; set => Set(ref _rC06, value); }
        private string _rC07 = "";
        public string RC07 { get => _rC07; set => Set(ref _rC07, value); }
        private string _rC08 = "";
        public string RC08 { get => _rC08; set => Set(ref _rC08, value); }
        private string _rC09 = "";
        public string RC09 { get => _rC09; set => Set(ref _rC09, value); }
        private string _rC10 = "";
        public string RC10 { get => _rC10; set => Set(ref _rC10, value); }
        private string _rC11 = "";
        public string RC11 { get => _rC11; set => Set(ref _rC11, value); }
        private string _rC12 = "";
        public string RC12 { get => _rC12; set => Set(ref _rC12, value); }
        private string _rC13 = "";
        public string RC13 { get => _rC13; set => Set(ref _rC13, value); }
        private string _rC14 = "";
        public string RC14 { get => _rC14; set => Set(ref _rC14, value); }
        private string _rC15 = "";
        public string RC15 { get => _rC15; set => Set(ref _rC15, value); }
        private string _rC16 = "";
        public string RC16 { get => _rC16; set => Set(ref _rC16, value); }
        private string _rC17 = "";
        public string RC17 { get => _rC17; set => Set(ref _rC17, value); }
        private string _rC18 = "";
        public string RC18 { get => _rC18; set => Set(ref _rC18, value); }
        private string _rC19 = "";
        public string RC19 { get => _rC19; set => Set(ref _rC19, value); }
        private string _rC20 = "";
        public string RC20 { get => _rC20; set => Set(ref _rC20, value); }
        private string _rC21 = "";
        public string RC21 { get => _rC21; set => Set(ref _rC21, value); }
        private string _rC22 = "";
        public string RC22 { get => _rC22; set => Set(ref _rC22, value); }
        private string _rC23 = "";
        public string RC23 { get => _rC23; set => Set(ref _rC23, value); }
        private string _rC24 = "";
        public string RC24 { get => _rC24; set => Set(ref _rC24, value); }
        private string _rC25 = "";
        public string RC25 { get => _rC25; set => Set(ref _rC25, value); }
        private string _rC26 = "";
        public string RC26 { get => _rC26; set => Set(ref _rC26, value); }
        private string _rC27 = "";
        public string RC27 { get => _rC27; set => Set(ref _rC27, value); }
        private string _rC28 = "";
        public string RC28 { get => _rC28; set => Set(ref _rC28, value); }
        private string _rC29 = "";
        public string RC29 { get => _rC29; set => Set(ref _rC29, value); }
        private string _rC30 = "";
        public string RC30 { get => _rC30; set => Set(ref _rC30, value); }

        public ObservableCollection<RefComponent> Components { get; set; } = new ObservableCollection<RefComponent>();
        private PageReference pageReference;
        public PageReference PageReference { get => pageReference; set => Set(ref pageReference, value); }

        /// <summary>
        /// The room type as an article (key, description, macro), counted once per room type in
        /// the total list.
        /// </summary>
        public RefArticle GetArticle()
        {
            return new RefArticle
            {
                ArticleName = TypeKey,
                ArticleDescription = TypeDescription,
                ArticleMacro = Macro,
                ArticleQuantity = 1
            };
        }
    }
}
