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
    /// The text orientations of components (Orientations) and loop elements (Tendencies).
    /// </summary>
    public class xResourceTextOrientations : xItemBase
    {
        public xResourceTextOrientations() : base(xItem.xResourceTextOrientations, null) { }
        public ObservableCollection<ITextOrientations> Orientations { get; set; } = new ObservableCollection<ITextOrientations>();
        public ObservableCollection<ITextOrientations> Tendencies { get; set; } = new ObservableCollection<ITextOrientations>();
    }
}
