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
    /// The key definitions: for each key kind the ordered list of the parts it is joined from.
    /// </summary>
    public class xResourceKey : xItemBase
    {
        public xResourceKey() : base(xItem.xResourceKey, null) { }
        public List<string> AspKey { get; set; } = new List<string>();
        public List<string> AspKeyPage { get; set; } = new List<string>();
        public List<string> AspLabel { get; set; } = new List<string>();
        public List<string> ComponentKey { get; set; } = new List<string>();
        public List<string> ComponentKeyDock { get; set; } = new List<string>();
        public List<string> ComponentKeySymbol { get; set; } = new List<string>();
        public List<string> ComponentLabel { get; set; } = new List<string>();
        public List<string> ComponentLabelSymbol { get; set; } = new List<string>();
        public List<string> DatapointKey { get; set; } = new List<string>();
        public List<string> DatapointKeyDock { get; set; } = new List<string>();
        public List<string> DatapointLabel { get; set; } = new List<string>();
        public List<string> InterfaceKey { get; set; } = new List<string>();
        public List<string> LoopCableKey { get; set; } = new List<string>();
        public List<string> LoopComponentKey { get; set; } = new List<string>();
        public List<string> LoopDeviceKey { get; set; } = new List<string>();
        public List<string> LoopModulKey { get; set; } = new List<string>();
        public List<string> LoopPinKey { get; set; } = new List<string>();
        public List<string> ModulKey { get; set; } = new List<string>();
        public List<string> SystemKey { get; set; } = new List<string>();
        public List<string> SystemKeyPage { get; set; } = new List<string>();
        public List<string> SystemLabel { get; set; } = new List<string>();
        public List<string> SystemLabelPage { get; set; } = new List<string>();
        public List<string> WireKey { get; set; } = new List<string>();
    }
}
