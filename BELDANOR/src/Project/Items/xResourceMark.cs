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
    /// The marks (fill, stroke, decoration) of the project.
    /// </summary>
    public class xResourceMark : xItemBase
    {
        public xResourceMark() : base(xItem.xResourceMark, null) { }
        public ObservableCollection<MarkReference> Marks { get; set; } = new ObservableCollection<MarkReference>();
    }
}
