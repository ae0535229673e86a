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
    /// The function list references (VDI 3814 05, 05 BW, 21).
    /// </summary>
    public class xResourceVdi : xItemBase
    {
        public xResourceVdi() : base(xItem.xResourceVdi, null) { }
        public ObservableCollection<Functionlist05Reference> reference05 { get; set; } = new ObservableCollection<Functionlist05Reference>();
        public ObservableCollection<Functionlist05BWReference> reference05BW { get; set; } = new ObservableCollection<Functionlist05BWReference>();
        public ObservableCollection<Functionlist21Reference> reference21 { get; set; } = new ObservableCollection<Functionlist21Reference>();
    }
}
