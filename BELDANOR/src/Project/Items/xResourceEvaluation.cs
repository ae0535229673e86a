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
    /// One evaluation template.
    /// </summary>
    public class xResourceEvaluation : xItemBase
    {
        public xResourceEvaluation() : base(xItem.xResourceEvaluation, null) { }

        public Evaluations.EvaluationItem Evaluation { get; set; }
    }
}
