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
    /// The fast picker: datapoints, wires and interfaces ready to drop on components.
    /// </summary>
    public class xResourceFastpicker : xItemBase
    {
        public xResourceFastpicker() : base(xItem.xResourceFastpicker, null) { }
        public ObservableCollection<RefDatapoint> ComponentDatapoints { get; set; } = new ObservableCollection<RefDatapoint>();
        public ObservableCollection<RefWire> ComponentWires { get; set; } = new ObservableCollection<RefWire>();
        public ObservableCollection<RefInterface> ComponentInterfaces { get; set; } = new ObservableCollection<RefInterface>();
    }
}
