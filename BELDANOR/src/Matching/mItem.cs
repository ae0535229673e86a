namespace BELDANOR.Enums
{
    /// <summary>
    /// Kind of an item of the matching tree (IMatch.Type), the kinds TreeNodeMatching tells apart
    /// by name.
    /// </summary>
    public enum mItem
    {
        Database,
        Database_DP,
        System,
        CPU,
        Modul,
        Modul_IO,
        BusDevice,
        Datapoint,
        BusDatapoint
    }
}
