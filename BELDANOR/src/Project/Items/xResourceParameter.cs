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
    /// Project parameters (function list version, page fonts and sizes, switches).
    /// </summary>
    public class xResourceParameter : xItemBase
    {
        public xResourceParameter() : base(xItem.xResourceParameter, null) { }

        public FunctionListVersion FunctionList { get; set; }
        public bool AmevMacroPicker { get; set; }
        public bool OldKeySystem { get; set; }
        public bool QuestionDisabled { get; set; }
        public bool UseXFiles { get; set; }
        public System.Windows.Media.FontFamily PageFontFamily { get; set; } = new System.Windows.Media.FontFamily("Arial");
        public double PageDockSize { get; set; } = 10;
        public double PageInfoSize { get; set; } = 8;
    }
}
