using BELDANOR.Enums;

namespace BELDANOR.References;

/// <summary>
/// Everything a drawn page knows about where it stands in the project tree: the page itself and,
/// gathered upward by ProjectDatabase.GeneratePageReference, its system or room folder, its ASP
/// and the project (title block fields, images). Loops and key templates read it through
/// RefKeyIndex.InputPage; SetKeys writes the generated ASP and system keys back. Every text starts
/// empty, so the "fill only if empty" rules of GeneratePageReference work on a fresh instance;
/// Image1 to Image3 are Base64 images ("" when none).
/// </summary>
public class PageReference
{
    #region Paths
    public string PathToDatabase { get; set; } = "";
    public string PathToFolder { get; set; } = "";
    #endregion

    #region Project
    public string ProjectKey { get; set; } = "";
    public string ProjectName { get; set; } = "";
    public string ProjectDescription { get; set; } = "";
    public string Creator { get; set; } = "";
    public string Client { get; set; } = "";
    public string Project { get; set; } = "";
    public string Commission { get; set; } = "";
    public string DrawingNumber { get; set; } = "";
    public string Notice { get; set; } = "";
    public string CreatorName { get; set; } = "";
    public string CreatorDate { get; set; } = "";
    public string InspectorName { get; set; } = "";
    public string InspectorDate { get; set; } = "";
    public string Revision1 { get; set; } = "";
    public string Revision1Date { get; set; } = "";
    public string Revision1Name { get; set; } = "";
    public string Revision2 { get; set; } = "";
    public string Revision2Date { get; set; } = "";
    public string Revision2Name { get; set; } = "";
    public string Revision3 { get; set; } = "";
    public string Revision3Date { get; set; } = "";
    public string Revision3Name { get; set; } = "";
    public string Image1 { get; set; } = "";
    public string Image2 { get; set; } = "";
    public string Image3 { get; set; } = "";
    #endregion

    #region Asp
    public string PropertyKey { get; set; } = "";
    public string PropertyDescription { get; set; } = "";
    public string BuildingKey { get; set; } = "";
    public string BuildingDescription { get; set; } = "";
    public string LocationKey { get; set; } = "";
    public string LocationDescription { get; set; } = "";
    public string CpuKey { get; set; } = "";
    public string CpuDescription { get; set; } = "";
    public string AspKey { get; set; } = "";
    public string AspName { get; set; } = "";
    public string AspDescription { get; set; } = "";
    public string AspGeneratedKey { get; set; } = "";
    public string AspGeneratedLabel { get; set; } = "";
    public string AspGeneratedPageKey { get; set; } = "";
    #endregion

    #region System
    public string SystemKey { get; set; } = "";
    public string SystemName { get; set; } = "";
    public string SystemDescription { get; set; } = "";
    public string SystemMacro { get; set; } = "";
    public string InstallationKey { get; set; } = "";
    public string InstallationDescription { get; set; } = "";
    public string TradeKey { get; set; } = "";
    public string TradeDescription { get; set; } = "";
    public string TypeKey { get; set; } = "";
    public string TypeDescription { get; set; } = "";
    public string FunctionGroup { get; set; } = "";
    public string WireStart { get; set; } = "";
    public string SystemGeneratedKey { get; set; } = "";
    public string SystemGeneratedLabel { get; set; } = "";
    public string SystemGeneratedPageKey { get; set; } = "";
    public string SystemGeneratedPageLabel { get; set; } = "";
    #endregion

    #region Room
    public string Level { get; set; } = "";
    public string Room { get; set; } = "";
    public string Rc01 { get; set; } = "";
    public string Rc02 { get; set; } = "";
    public string Rc03 { get; set; } = "";
    public string Rc04 { get; set; } = "";
    public string Rc05 { get; set; } = "";
    public string Rc06 { get; set; } = "";
    public string Rc07 { get; set; } = "";
    public string Rc08 { get; set; } = "";
    public string Rc09 { get; set; } = "";
    public string Rc10 { get; set; } = "";
    public string Rc11 { get; set; } = "";
    public string Rc12 { get; set; } = "";
    public string Rc13 { get; set; } = "";
    public string Rc14 { get; set; } = "";
    public string Rc15 { get; set; } = "";
    public string Rc16 { get; set; } = "";
    public string Rc17 { get; set; } = "";
    public string Rc18 { get; set; } = "";
    public string Rc19 { get; set; } = "";
    public string Rc20 { get; set; } = "";
    public string Rc21 { get; set; } = "";
    public string Rc22 { get; set; } = "";
    public string Rc23 { get; set; } = "";
    public string Rc24 { get; set; } = "";
    public string Rc25 { get; set; } = "";
    public string Rc26 { get; set; } = "";
    public string Rc27 { get; set; } = "";
    public string Rc28 { get; set; } = "";
    public string Rc29 { get; set; } = "";
    public string Rc30 { get; set; } = "";
    #endregion

    #region Page
    public string PageUid { get; set; } = "";
    public string PageParentUid { get; set; } = "";
    public string PageParentType { get; set; } = "";
    public string PageName { get; set; } = "";
    public string PageDescription { get; set; } = "";
    public string PageKey { get; set; } = "";
    public string PageMark { get; set; } = "";
    public string PagePage { get; set; } = "";
    public string PagePages { get; set; } = "";
    public string SystemPage { get; set; } = "";
    public string SystemPages { get; set; } = "";
    public string Version { get; set; } = "";
    #endregion

    /// <summary>
    /// Seeded by the page's own Printing and ANDed with every folder on the way up.
    /// </summary>
    public bool PagePrinting { get; set; } = true;
    public PageType PageType { get; set; } = PageType.System;
}
