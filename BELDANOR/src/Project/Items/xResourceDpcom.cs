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
    /// The datapoint communications of the project.
    /// </summary>
    public class xResourceDpcom : xItemBase
    {
        public xResourceDpcom() : base(xItem.xResourceDpcom, null) { }
        public ObservableCollection<DpcomReference> Dpcoms { get; set; } = new ObservableCollection<DpcomReference>();
    }
}
