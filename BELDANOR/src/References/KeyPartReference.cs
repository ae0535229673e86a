namespace BELDANOR.References
{
    /// <summary>
    /// One part of a key template in ResourcesKeyEdit: the name KeyGenerator resolves (a RefKeyIndex
    /// property such as "AspKey", or a "Char*" separator) and the icon type of its group ("asp",
    /// "system", "component", "datapoint", "wire", "interface", "loop", "char"). Only Name is
    /// stored; the icon type is derived from the name again on load.
    /// </summary>
    public class KeyPartReference
    {
        public KeyPartReference(string name, string icon)
        {
            Name = name;
            Icon = icon;
        }

        public string Name { get; set; }
        public string Icon { get; set; }
    }
}
