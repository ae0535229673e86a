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
    /// The folder of the evaluation pages.
    /// </summary>
    public class xEvaluationFolder : xItemBase
    {
        public xEvaluationFolder() : base(xItem.xEvaluationFolder, null) { }
        public xEvaluationFolder(IItem parent) : base(xItem.xEvaluationFolder, parent) { }
        public xEvaluationFolder(IItem parent, SqlItem item) : base(xItem.xEvaluationFolder, parent, item) { }
    }
}
