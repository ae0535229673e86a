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
    /// A virtual component holding components that belong to no page.
    /// </summary>
    public class xVirtualComponent : xItemBase
    {
        public xVirtualComponent() : base(xItem.xVirtualComponent, null) { }
        public xVirtualComponent(IItem parent) : base(xItem.xVirtualComponent, parent) { }
        public xVirtualComponent(IItem parent, SqlItem item) : base(xItem.xVirtualComponent, parent, item) { }

        public ObservableCollection<RefComponent> Components { get; set; } = new ObservableCollection<RefComponent>();
    }
}
