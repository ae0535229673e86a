namespace BELDANOR.Xml.ProjectTree
{
    /// <summary>
    /// Icon path data (WPF geometry in a 24-unit box) that BeldanorProjectTreeItem picks by kind.
    /// </summary>
    internal static class ProjectTreeIconCatalog
    {
        public const string RevitData = "M5 4 L15 4 L19 8 L19 20 L5 20 Z M8 11 L16 11 M8 14 L16 14 M8 17 L13 17";
        public const string Wire = "M4 18 C8 8 16 16 20 6";
        public const string Article = "M5 7 L12 3 L19 7 L12 11 Z M5 7 L5 17 L12 21 L12 11 M19 7 L19 17 L12 21";
        public const string Additional = "M4 4 L20 4 L20 20 L4 20 Z M12 8 L12 16 M8 12 L16 12";
        public const string Equipment = "M4 6 L20 6 L20 18 L4 18 Z M8 10 L11 10 L11 14 L8 14 Z M14 10 L17 10 M14 14 L17 14";
        public const string Component = "M7 3 L17 3 L17 21 L7 21 Z M9 7 L15 7 M9 11 L15 11 M9 15 L15 15";
        public const string Parameter = "M12 20 C8 20 5 17 5 13 C5 9 8 6 12 6 C16 6 19 9 19 13 C19 17 16 20 12 20 Z";
    }
}
