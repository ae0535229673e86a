using System;
using System.Reflection;

namespace BELDANOR.Propertygird.Cells
{
    /// <summary>
    /// One row of the PropertyGrid: the property, its label and its PropertyGridOptions.
    /// </summary>
    public class PropertyGridCell
    {
        public PropertyInfo Property { get; set; }
        public string DisplayName { get; set; }
        public int SortOrder { get; set; }
        public int Declared { get; set; }
        public string EditorKey { get; set; }
        public Type PropertyType { get; set; }
    }
}
