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
    /// The folder of the index pages.
    /// </summary>
    public class xIndexFolder : xItemBase
    {
        public xIndexFolder() : base(xItem.xIndexFolder, null) { }
        public xIndexFolder(IItem parent) : base(xItem.xIndexFolder, parent) { }
        public xIndexFolder(IItem parent, SqlItem item) : base(xItem.xIndexFolder, parent, item) { }
    }
}
