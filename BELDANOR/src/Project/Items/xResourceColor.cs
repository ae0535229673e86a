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
    /// The colours and the line definitions of the project.
    /// </summary>
    public class xResourceColor : xItemBase
    {
        public xResourceColor() : base(xItem.xResourceColor, null) { }
        public ObservableCollection<ColorReference> Colors { get; set; } = new ObservableCollection<ColorReference>();
        public ObservableCollection<LpDefinitionReference> Definitions { get; set; } = new ObservableCollection<LpDefinitionReference>();
    }
}
