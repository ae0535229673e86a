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
    /// The project's XFiles folder (its path), under which xFile items stand.
    /// </summary>
    public class xFiles : xItemBase
    {
        public xFiles() : base(xItem.xFiles, null) { }

        protected override Dictionary<string, string> Columns => new Dictionary<string, string>
        {
            ["Path"] = "X00"
        };

        private string _path = "";
        public string Path { get => _path; set => Set(ref _path, value); }
    }
}
