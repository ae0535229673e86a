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
    /// A system (installation) folder: system key, macro and the installation/trade/type keys its pages inherit.
    /// </summary>
    public class xSystemFolder : xItemBase
    {
        public xSystemFolder() : base(xItem.xSystemFolder, null) { }
        public xSystemFolder(IItem parent) : base(xItem.xSystemFolder, parent) { }
        public xSystemFolder(IItem parent, SqlItem item) : base(xItem.xSystemFolder, parent, item) { }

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
            ["FunctionGroup"] = "X24"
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
    }
}
