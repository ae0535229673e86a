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
    /// The folder of the Excel templates.
    /// </summary>
    public class xResourceExcels : xItemBase
    {
        public xResourceExcels() : base(xItem.xResourceExcels, null) { }
    }
}
