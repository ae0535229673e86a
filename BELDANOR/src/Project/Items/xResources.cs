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
    /// The folder of the project resources.
    /// </summary>
    public class xResources : xItemBase
    {
        public xResources() : base(xItem.xResources, null) { }
    }
}
