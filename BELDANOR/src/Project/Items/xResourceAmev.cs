using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;
using BELDANOR.Enums;
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.References.AmevBacTwin;
using BELDANOR.References.AmevBacTwin.AmevBacTwin;

namespace BELDANOR.Project.Items
{
    /// <summary>
    /// The AMEV references per datapoint kind and the AMEV templates.
    /// </summary>
    public class xResourceAmev : xItemBase
    {
        public xResourceAmev() : base(xItem.xResourceAmev, null) { }
        public List<AmevAiReference> referenceAmevAi { get; set; } = new List<AmevAiReference>();
        public List<AmevAoAvReference> referenceAmevAoAv { get; set; } = new List<AmevAoAvReference>();
        public List<AmevBiReference> referenceAmevBi { get; set; } = new List<AmevBiReference>();
        public List<AmevBoBvReference> referenceAmevBoBv { get; set; } = new List<AmevBoBvReference>();
        public List<AmevCalReference> referenceAmevCal { get; set; } = new List<AmevCalReference>();
        public List<AmevDevReference> referenceAmevDev { get; set; } = new List<AmevDevReference>();
        public List<AmevEeReference> referenceAmevEe { get; set; } = new List<AmevEeReference>();
        public List<AmevLpReference> referenceAmevLp { get; set; } = new List<AmevLpReference>();
        public List<AmevMiReference> referenceAmevMi { get; set; } = new List<AmevMiReference>();
        public List<AmevMoMvReference> referenceAmevMoMv { get; set; } = new List<AmevMoMvReference>();
        public List<AmevNcReference> referenceAmevNc { get; set; } = new List<AmevNcReference>();
        public List<AmevSchReference> referenceAmevSch { get; set; } = new List<AmevSchReference>();
        public List<AmevSvReference> referenceAmevSv { get; set; } = new List<AmevSvReference>();
        public List<AmevTlReference> referenceAmevTl { get; set; } = new List<AmevTlReference>();
        public List<AmevTemplateReference> referenceAmevTemplate { get; set; } = new List<AmevTemplateReference>();
    }
}
