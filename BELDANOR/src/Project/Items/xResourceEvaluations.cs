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
    /// The folder of the evaluation templates.
    /// </summary>
    public class xResourceEvaluations : xItemBase
    {
        public xResourceEvaluations() : base(xItem.xResourceEvaluations, null) { }
    }
}
