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
    /// One Excel template.
    /// </summary>
    public class xResourceExcel : xItemBase
    {
        public xResourceExcel() : base(xItem.xResourceExcel, null) { }

        public Excel.ExcelItem Excel { get; set; }
    }
}
