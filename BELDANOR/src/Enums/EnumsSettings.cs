namespace BELDANOR.Enums
{
    /// <summary>
    /// Members stand in the order of the codes their serializers write ("0", "1", ...).
    /// </summary>
    public enum OutSource
    {
        never,
        ask,
        allways
    }
    public enum ThemeStyle
    {
        Office2019Black,
        Office2019White,
        Office2019DarkGray,
        Windows11Light,
        Windows11Dark,
        FluentLight,
        FluentDark,
        Material3Light,
        Material3Dark,
        MaterialLight,
        MaterialDark,
        MaterialLightBlue
    }
    public enum Language
    {
        DE,
        ENG,
        FR,
        IT,
        ES
    }
    public enum UserlockState
    {
        None,
        Locked,
        LockedByOther
    }
    public enum Units
    {
        m,
        mm,
        cm
    }
    public enum WireNumeration
    {
        SystemThenComponentPosition,
        WireKey,
        SystemThenComponentKey
    }
    public enum DescSort
    {
        Text,
        Section
    }
    public enum DatapointCommunicationType
    {
        hardware,
        software,
        function,
        function_hidden,
        vdi
    }
    public enum Bundle
    {
        building,
        office,
        school,
        government,
        house,
        industry,
        court,
        floor,
        block
    }
    public enum FunctionListVersion
    {
        FL05,
        FL21,
        FL05BW
    }
    public enum FunctionListLvb
    {
        none,
        software,
        hardware
    }
    public enum PageType
    {
        System,
        Room
    }
    /// <summary>
    /// The explicit numbers are the codes EvaluationSerializer writes; None has no code.
    /// </summary>
    public enum EvaluationType
    {
        ArticleList = 0,
        ComponentList = 1,
        WireList = 2,
        DatapointList = 3,
        InterfaceList = 4,
        MatchingList = 5,
        TotalList = 6,
        SystemList = 7,
        Vdi05BWList = 8,
        Vdi05List = 9,
        Vdi21List = 10,
        IndexList = 11,
        ConsumptionList = 12,
        ExtendedComponentList = 13,
        RemarkList = 14,
        LoopCableList = 20,
        LoopDeviceList = 21,
        LoopProductList = 22,
        LoopTotalList = 23,
        LoopConnectionList = 24,
        None = -1
    }
    /// <summary>
    /// The explicit numbers are the codes ExcelSerializer writes; None has no code.
    /// </summary>
    public enum ExcelType
    {
        ArticleList = 0,
        ComponentList = 1,
        WireList = 2,
        DatapointList = 3,
        InterfaceList = 4,
        MatchingList = 5,
        TotalList = 6,
        SystemList = 7,
        Vdi05BWList = 8,
        Vdi05List = 9,
        Vdi21List = 10,
        ConsumptionList = 12,
        ExtendedComponentList = 13,
        RemarkList = 14,
        LoopDeviceList = 20,
        None = -1
    }
    public enum ExcelOffice
    {
        XLSX,
        DOCX,
        XLSM
    }
    /// <summary>
    /// The AMEV object kinds, one for each Amev*Reference list.
    /// </summary>
    public enum AmevType
    {
        Template,
        Ai,
        AoAv,
        Bi,
        BoBv,
        Cal,
        Dev,
        Ee,
        Lp,
        Mi,
        MoMv,
        Nc,
        Sch,
        Sv,
        Tl
    }
    /// <summary>
    /// Kind of an item of the project tree (IItem.Type, SqlItem.Type).
    /// </summary>
    public enum xItem
    {
        xProject,
        xBundle,
        xAsp,
        xSystemFolder,
        xSystemPage,
        xRoomFolder,
        xRoomPage,
        xIndexFolder,
        xIndexPage,
        xEvaluationFolder,
        xEvaluationPage,
        xCover,
        xComment,
        xLoopPage,
        xFunctionlistPage,
        xPdfPage,
        xImagePage,
        xVirtualComponent,
        xFiles,
        xFile,
        xResources,
        xResourceParameter,
        xResourceKey,
        xResourceColor,
        xResourceMark,
        xResourceDpcom,
        xResourceLog,
        xResourceTextOrientations,
        xResourceFastpicker,
        xResourceVdi,
        xResourceAmev,
        xResourceSheets,
        xResourceEvaluations,
        xResourceExcels,
        xResourceEvaluation,
        xResourceExcel,
        xResourceDrop
    }
}
