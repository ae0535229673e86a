namespace BELDANOR.Helper
{
    /// <summary>
    /// Hands values to an edit window and back (passed by ref). Share1 carries the text or the
    /// window's answer (e.g. "ChangesMade", "Clear"), Share2 a second value.
    /// </summary>
    public class ShareWindow
    {
        public string Share1 { get; set; }
        public string Share2 { get; set; }
    }

    /// <summary>
    /// The choices of ComponentTransfer: the mode (Delete, Reflect, Add) and which parts and
    /// fields of a component are transferred; each is the IsChecked state of its box.
    /// </summary>
    public class ShareWindowTransfer
    {
        public bool? Delete { get; set; }
        public bool? Reflect { get; set; }
        public bool? Add { get; set; }
        public bool? Datapoints { get; set; }
        public bool? Wires { get; set; }
        public bool? Interfaces { get; set; }
        public bool? Ports { get; set; }
        public bool? Articles { get; set; }
        public bool? AdditionalArticles { get; set; }
        public bool? ComponentUnique { get; set; }
        public bool? ComponentKey { get; set; }
        public bool? ComponentCounter { get; set; }
        public bool? ComponentType { get; set; }
        public bool? ComponentFunction { get; set; }
        public bool? ComponentInstallation { get; set; }
        public bool? ComponentTechnical { get; set; }
        public bool? ComponentLevel { get; set; }
        public bool? ComponentRoom { get; set; }
        public bool? ComponentSegment { get; set; }
        public bool? ComponentEngraved { get; set; }
        public bool? ComponentSymbol { get; set; }
        public bool? ComponentMark { get; set; }
        public bool? ComponentTemplate { get; set; }
        public bool? ComponentMacro { get; set; }
        public bool? ComponentFaktor { get; set; }
        public bool? ComponentGroupKey { get; set; }
        public bool? ComponentGroupName { get; set; }
        public bool? ComponentMediumKey { get; set; }
        public bool? ComponentMediumName { get; set; }
        public bool? CpuKey { get; set; }
        public bool? CpuDescription { get; set; }
        public bool? SystemName { get; set; }
        public bool? SystemDescription { get; set; }
        public bool? SystemKey { get; set; }
        public bool? SystemMacro { get; set; }
        public bool? InstallationKey { get; set; }
        public bool? InstallationDescription { get; set; }
        public bool? TradeKey { get; set; }
        public bool? TradeDescription { get; set; }
        public bool? TypeKey { get; set; }
        public bool? TypeDescription { get; set; }
        public bool? FunctionGroup { get; set; }
        public bool? ComponentFx1 { get; set; }
        public bool? ComponentFx2 { get; set; }
        public bool? ComponentFx3 { get; set; }
        public bool? ComponentFx4 { get; set; }
        public bool? ComponentFx5 { get; set; }
        public bool? ComponentBusDevice { get; set; }
        public bool? ComponentBusAddress { get; set; }
        public bool? ComponentBusPower { get; set; }
        public bool? ComponentModul { get; set; }
        public bool? ComponentModulCpu { get; set; }
        public bool? ComponentModulPower { get; set; }
    }

    /// <summary>
    /// One row of StringListEdit: Name is the string; Selected, Size and Data are per-row values
    /// that a multi-row edit leaves alone.
    /// </summary>
    public class ShareString
    {
        public string Name { get; set; }
        public bool Selected { get; set; }
        public double Size { get; set; }
        public string Data { get; set; }
    }
}
