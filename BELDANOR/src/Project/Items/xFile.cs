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
    /// A file or sub-folder of the XFiles folder.
    /// </summary>
    public class xFile : xItemBase
    {
        public xFile(IItem parent) : base(xItem.xFile, parent) { }

        protected override Dictionary<string, string> Columns => new Dictionary<string, string>
        {
            ["Path"] = "X00"
        };

        private string _path = "";
        public string Path { get => _path; set => Set(ref _path, value); }
    }
}
