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
    /// The cover page.
    /// </summary>
    public class xCover : xItemBase, IItemPage
    {
        public xCover() : base(xItem.xCover, null) { }
        public xCover(IItem parent) : base(xItem.xCover, parent) { }
        public xCover(IItem parent, SqlItem item) : base(xItem.xCover, parent, item) { }

        protected override Dictionary<string, string> Columns => new Dictionary<string, string>
        {
            ["Mark"] = "X01",
            ["Page"] = "X03",
            ["Pages"] = "X04",
            ["SystemPage"] = "X05",
            ["SystemPages"] = "X06"
        };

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

        public ObservableCollection<RefComponent> Components { get; set; } = new ObservableCollection<RefComponent>();
        private PageReference pageReference;
        public PageReference PageReference { get => pageReference; set => Set(ref pageReference, value); }
    }
}
