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
    /// The AMEV references per datapoint kind and the AMEV templates.
    /// </summary>
    public class xResourceAmev : xItemBase
    {
        public xResourceAmev() : base(xItem.xResourceAmev, null) { }
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevAi { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevAoAv { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevBi { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevBoBv { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevCal { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevDev { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevEe { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevLp { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevMi { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevMoMv { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevNc { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevSch { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevSv { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference> referenceAmevTl { get; set; } = new ObservableCollection<References.AmevBacTwin.AmevBacTwin.AmevReference>();
        public ObservableCollection<Excel.AmevAggregate> referenceAmevTemplate { get; set; } = new ObservableCollection<Excel.AmevAggregate>();
    }
}
