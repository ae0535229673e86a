using System;

namespace BELDANOR.Propertygird
{
    /// <summary>
    /// Options of one property in the PropertyGrid: its place in the list (SortOrder), the key of
    /// the DataTemplate resource that edits it (EditorDataTemplateResourceKey) and the kind of
    /// editor value it takes (PropertyType, e.g. PropertyGridEnumProperty for pick lists).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PropertyGridOptionsAttribute : Attribute
    {
        public int SortOrder { get; set; }
        public string EditorDataTemplateResourceKey { get; set; }
        public Type PropertyType { get; set; }
    }
}
