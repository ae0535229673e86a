using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using BELDANOR.References;

namespace BELDANOR.Project.Excel
{
    /// <summary>
    /// One Excel template offered for selection: the file it writes. As template the column properties hold the target cell or text box key; as row
    /// they hold the values.
    /// </summary>
    public class ExcelSelectList
    {
        public string FileName { get; set; } = "";
        public bool Selected { get; set; } = false;

    }
}
