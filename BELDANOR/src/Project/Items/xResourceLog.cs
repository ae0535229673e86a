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
    /// The project log.
    /// </summary>
    public class xResourceLog : xItemBase
    {
        public xResourceLog() : base(xItem.xResourceLog, null) { }
        public ObservableCollection<LogReference> Logs { get; set; } = new ObservableCollection<LogReference>();
    }
}
