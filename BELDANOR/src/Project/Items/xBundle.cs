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
    /// A bundle folder grouping stations under the project.
    /// </summary>
    public class xBundle : xItemBase
    {
        public xBundle() : base(xItem.xBundle, null) { }
        public xBundle(IItem parent) : base(xItem.xBundle, parent) { }
        public xBundle(IItem parent, SqlItem item) : base(xItem.xBundle, parent, item) { }
    }
}
