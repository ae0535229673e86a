using System;

namespace BELDANOR.Project.Excel
{
    /// <summary>
    /// One Excel template offered for selection: the file it writes.
    /// </summary>
    public class ExcelSelectList
    {
        public string FileName { get; set; } = "";
        public bool Selected { get; set; } = false;

    }
}
