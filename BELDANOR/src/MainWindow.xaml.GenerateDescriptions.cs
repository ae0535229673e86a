/*
 * Builds an ExcelASP record for one tree node and the pages beneath it, for use in generated
 * descriptions. The node's keys are copied first, then diagrams and thirty rule texts, each
 * falling back to the project node's value when the node's own is empty. Next come the rule
 * comments, and key strings are produced through if_key. The method then resets the shared
 * ProjectAspIspPages list and lets AspIspFindChildPages fill it. For every page found, it loads
 * descriptions and paragraphs from G_Database.G and attaches copies of them to the result.
 */
using BELDANOR.Classes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using Spire.Doc;
using Spire.Doc.Fields;
using Spire.Doc.Documents;

namespace BELDANOR
{
    public partial class MainWindow : MahApps.Metro.Controls.MetroWindow
    {
        /// <summary>
        /// Returns an empty ExcelASP for a null node. Otherwise it returns the filled record, or a
        /// partly filled one if anything inside the try block throws, because the exception is
        /// discarded. The wait cursor is shown while it works and reset on both return paths.
        /// </summary>
        ExcelASP GetDataDescription(TreeNodeProject _nodeASP)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            ExcelASP eADescription = new ExcelASP();

            // The cursor is reset before this early return so the window does not stay busy.
            if (_nodeASP == null)
            {
                Mouse.OverrideCursor = null;
                return eADescription;
            }
            // Every exception below is swallowed, and the caller cannot tell a failure from
            // success. For example, if a database call fails on the third page, the result keeps
            // the descriptions of the first two pages only.
            try {
                // The node's numbered keys do not map in order: Key1 is property, Key2 building,
                // Key3 installation, Key4 ASP and Key5 CPU.
                eADescription.KEY_PROPERTY = _nodeASP.Key1;
                eADescription.KEY_BUILDING = _nodeASP.Key2;
                eADescription.KEY_ASP = _nodeASP.Key4;
                eADescription.KEY_ASP_NAME = _nodeASP.Name;
                eADescription.KEY_ASP_DESCRIPTION = _nodeASP.Description;
                eADescription.KEY_CPU = _nodeASP.Key5;
                eADescription.KEY_INSTALLATION = _nodeASP.Key3;

                // The project node supplies the defaults below. It is read only when the ASP
                // node's own value is empty, because the conditional operator evaluates just one
                // branch.
                TreeNodeProject _nodeP = GetProjectNode();

                // DIAGRAMS
                eADescription.IMAGE1 = _nodeASP.Image1.Length > 0 ? _nodeASP.Image1 : _nodeP.Image1;
                // A non-empty node value wins and an empty one takes the project value. For
                // example, an empty Image2 on the node with a set Image2 on the project gives the
                // project's Image2.
                eADescription.IMAGE2 = _nodeASP.Image2.Length > 0 ? _nodeASP.Image2 : _nodeP.Image2;
                // RULES -----------------------------------------------------------------------------------
                eADescription.R1 = _nodeASP.R1.Length > 0 ? _nodeASP.R1 : _nodeP.R1;
                // Each of R1 to R30 follows the same rule. A node R5 of "" and a project R5 of
                // "abc" yields "abc", while a node R5 of "xyz" yields "xyz" whatever the project
                // holds.
                eADescription.R2 = _nodeASP.R2.Length > 0 ? _nodeASP.R2 : _nodeP.R2;
                eADescription.R3 = _nodeASP.R3.Length > 0 ? _nodeASP.R3 : _nodeP.R3;
                eADescription.R4 = _nodeASP.R4.Length > 0 ? _nodeASP.R4 : _nodeP.R4;
                eADescription.R5 = _nodeASP.R5.Length > 0 ? _nodeASP.R5 : _nodeP.R5;
                eADescription.R6 = _nodeASP.R6.Length > 0 ? _nodeASP.R6 : _nodeP.R6;
                eADescription.R7 = _nodeASP.R7.Length > 0 ? _nodeASP.R7 : _nodeP.R7;
                eADescription.R8 = _nodeASP.R8.Length > 0 ? _nodeASP.R8 : _nodeP.R8;
                eADescription.R9 = _nodeASP.R9.Length > 0 ? _nodeASP.R9 : _nodeP.R9;
                eADescription.R10 = _nodeASP.R10.Length > 0 ? _nodeASP.R10 : _nodeP.R10;
                eADescription.R11 = _nodeASP.R11.Length > 0 ? _nodeASP.R11 : _nodeP.R11;
                eADescription.R12 = _nodeASP.R12.Length > 0 ? _nodeASP.R12 : _nodeP.R12;
                eADescription.R13 = _nodeASP.R13.Length > 0 ? _nodeASP.R13 : _nodeP.R13;
                eADescription.R14 = _nodeASP.R14.Length > 0 ? _nodeASP.R14 : _nodeP.R14;
                eADescription.R15 = _nodeASP.R15.Length > 0 ? _nodeASP.R15 : _nodeP.R15;
                eADescription.R16 = _nodeASP.R16.Length > 0 ? _nodeASP.R16 : _nodeP.R16;
                eADescription.R17 = _nodeASP.R17.Length > 0 ? _nodeASP.R17 : _nodeP.R17;
                eADescription.R18 = _nodeASP.R18.Length > 0 ? _nodeASP.R18 : _nodeP.R18;
                eADescription.R19 = _nodeASP.R19.Length > 0 ? _nodeASP.R19 : _nodeP.R19;
                eADescription.R20 = _nodeASP.R20.Length > 0 ? _nodeASP.R20 : _nodeP.R20;
                eADescription.R21 = _nodeASP.R21.Length > 0 ? _nodeASP.R21 : _nodeP.R21;
                eADescription.R22 = _nodeASP.R22.Length > 0 ? _nodeASP.R22 : _nodeP.R22;
                eADescription.R23 = _nodeASP.R23.Length > 0 ? _nodeASP.R23 : _nodeP.R23;
                eADescription.R24 = _nodeASP.R24.Length > 0 ? _nodeASP.R24 : _nodeP.R24;
                eADescription.R25 = _nodeASP.R25.Length > 0 ? _nodeASP.R25 : _nodeP.R25;
                eADescription.R26 = _nodeASP.R26.Length > 0 ? _nodeASP.R26 : _nodeP.R26;
                eADescription.R27 = _nodeASP.R27.Length > 0 ? _nodeASP.R27 : _nodeP.R27;
                eADescription.R28 = _nodeASP.R28.Length > 0 ? _nodeASP.R28 : _nodeP.R28;
                eADescription.R29 = _nodeASP.R29.Length > 0 ? _nodeASP.R29 : _nodeP.R29;
                eADescription.R30 = _nodeASP.R30.Length > 0 ? _nodeASP.R30 : _nodeP.R30;
                // ---------------------------------------------------------------------------------------
                // RULES COMMENTS -------------------------------------------------------------------------
                eADescription.RC1 = _nodeASP.RC1;
                // Rule comments come from the node only, with no project fallback, so an empty
                // comment stays empty.
                eADescription.RC2 = _nodeASP.RC2;
                eADescription.RC3 = _nodeASP.RC3;
                eADescription.RC4 = _nodeASP.RC4;
                eADescription.RC5 = _nodeASP.RC5;
                eADescription.RC6 = _nodeASP.RC6;
                eADescription.RC7 = _nodeASP.RC7;
                eADescription.RC8 = _nodeASP.RC8;
                eADescription.RC9 = _nodeASP.RC9;
                eADescription.RC10 = _nodeASP.RC10;
                eADescription.RC11 = _nodeASP.RC11;
                eADescription.RC12 = _nodeASP.RC12;
                eADescription.RC13 = _nodeASP.RC13;
                eADescription.RC14 = _nodeASP.RC14;
                eADescription.RC15 = _nodeASP.RC15;
                eADescription.RC16 = _nodeASP.RC16;
                eADescription.RC17 = _nodeASP.RC17;
                eADescription.RC18 = _nodeASP.RC18;
                eADescription.RC19 = _nodeASP.RC19;
                eADescription.RC20 = _nodeASP.RC20;
                eADescription.RC21 = _nodeASP.RC21;
                eADescription.RC22 = _nodeASP.RC22;
                eADescription.RC23 = _nodeASP.RC23;
                eADescription.RC24 = _nodeASP.RC24;
                eADescription.RC25 = _nodeASP.RC25;
                eADescription.RC26 = _nodeASP.RC26;
                eADescription.RC27 = _nodeASP.RC27;
                eADescription.RC28 = _nodeASP.RC28;
                eADescription.RC29 = _nodeASP.RC29;
                eADescription.RC30 = _nodeASP.RC30;
                // ---------------------------------------------------------------------------------------
                // END
                eADescription.StartpointWire = _nodeASP.StartpointWire;


                // The KEY_ fields above must already be set, since these seven values are copied
                // from them and then passed to Create_ASPISP_Key.
                eADescription.keyValues = new BELDANOR.Classes.KeyValues();
                eADescription.keyValues.KEY_ASP_NAME = eADescription.KEY_ASP_NAME;
                eADescription.keyValues.KEY_ASP_DESCRIPTION = eADescription.KEY_ASP_DESCRIPTION;
                eADescription.keyValues.KEY_PROPERTY = eADescription.KEY_PROPERTY;
                eADescription.keyValues.KEY_BUILDING = eADescription.KEY_BUILDING;
                eADescription.keyValues.KEY_ASP = eADescription.KEY_ASP;
                eADescription.keyValues.KEY_CPU = eADescription.KEY_CPU;
                eADescription.keyValues.KEY_INSTALLATION = eADescription.KEY_INSTALLATION;
                // The ASP-level key is derived from the seven values just set, so changing any of
                // them later does not update it.
                eADescription.key_asp_generated = if_key.Create_ASPISP_Key(eADescription.keyValues);

                // A local list gathers the pages to process.
                List<ProjectPage> projectPages = new List<ProjectPage>();
                // The shared field is cleared so pages from an earlier call do not leak into this
                // result. AspIspFindChildPages adds to it, which is why this reset must come
                // before that call.
                ProjectAspIspPages = new List<ProjectPage>();


                // This check always passes here, since a null node already returned above.
                if (_nodeASP != null)
                {
                    AspIspFindChildPages(_nodeASP, _nodeASP);
                    // The found pages are copied into the local list, so the loop below iterates a
                    // snapshot of the shared field.
                    projectPages.AddRange(ProjectAspIspPages);
                }

                foreach (ProjectPage _page in projectPages)
                {

                    List<ExcelParagraph> excelParagraphs = new List<ExcelParagraph>();
                    // Descriptions and paragraphs are each loaded once per page. Paragraphs are
                    // then matched to descriptions in memory rather than through one query per
                    // description.
                    List<ExcelDescription> eD = G_Database.G.GetExcelDescriptionsPage(_page.PAGE_ID);
                    excelParagraphs = G_Database.G.GetExcelParagraphsPage(_page.PAGE_ID);

                    // Page description
                    foreach (ExcelDescription excelD in eD)
                    {
                        // A new object is filled field by field, so the result holds its own
                        // instances instead of those returned by the database call.
                        ExcelDescription _description = new ExcelDescription();
                        _description.PageID = excelD.PageID;
                        _description.DescriptionID = excelD.DescriptionID;
                        _description.MakroID = excelD.MakroID;
                        _description.Name = excelD.Name;
                        _description.Local_System_Key = excelD.Local_System_Key;
                        _description.Local_System_Description = excelD.Local_System_Description;
                        _description.Local_System_Name = excelD.Local_System_Name;

                        // Page-level keys describe where the page sits in the hierarchy. The local
                        // system values come from the description itself and are used by the "%"
                        // case below.
                        _description.keyValues = new BELDANOR.Classes.KeyValues();
                        _description.keyValues.KEY_ASP_NAME = _page.KEY_ASP_NAME;
                        _description.keyValues.KEY_ASP_DESCRIPTION = _page.KEY_ASP_DESCRIPTION;
                        _description.keyValues.KEY_PROPERTY = _page.KEY_PROPERTY;
                        _description.keyValues.KEY_BUILDING = _page.KEY_BUILDING;
                        _description.keyValues.KEY_ASP = _page.KEY_ASP;
                        _description.keyValues.KEY_CPU = _page.KEY_CPU;
                        _description.keyValues.KEY_INSTALLATION = _page.KEY_INSTALLATION;
                        _description.keyValues.KEY_ASSEMBLY = _page.KEY_ASSEMBLY;

                        _description.keyValues.KEY_SYSTEM_NAME = _page.KEY_SYSTEM_NAME;
                        _description.keyValues.KEY_SYSTEM_DESCRIPTION = _page.KEY_SYSTEM_DESCRIPTION;
                        _description.keyValues.KEY_SYSTEM = _page.KEY_SYSTEM;
                        _description.keyValues.KEY_SYSTEM_TYP = _page.KEY_SYSTEM_TYP;
                        _description.keyValues.KEY_TYP = _page.KEY_TYP;
                        _description.keyValues.KEY_PAGE_NAME = _page.PAGE_NAME;
                        _description.keyValues.KEY_PAGE_DESCRIPTION = _page.PAGE_DESCRIPTION;

                        _description.keyValues.KEY_LOCAL_SYSTEM_NAME = _description.Local_System_Name;
                        _description.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _description.Local_System_Description;
                        _description.keyValues.KEY_LOCAL_SYSTEM = _description.Local_System_Key;


                        // A page whose KEY_SYSTEM is "%" takes its system name and description
                        // from the description's local system instead of the page. Otherwise the
                        // page's own system name and description are used.
                        if (_description.keyValues.KEY_SYSTEM == "%")
                        {
                            _description.system_name = _description.keyValues.KEY_LOCAL_SYSTEM_NAME;
                            _description.system_description = _description.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;

                            _description.keyValues.KEY_SYSTEM_NAME = _description.keyValues.KEY_LOCAL_SYSTEM_NAME;
                            _description.keyValues.KEY_SYSTEM_DESCRIPTION = _description.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                            _description.keyValues.KEY_SYSTEM = _description.keyValues.KEY_SYSTEM;
                        }
                        else
                        {
                            _description.system_name = _description.keyValues.KEY_SYSTEM_NAME;
                            _description.system_description = _description.keyValues.KEY_SYSTEM_DESCRIPTION;
                        }

                        // Both keys are built after the "%" substitution, so for such pages they
                        // include the local system name and description.
                        _description.key_system = if_key.Create_System_Key(_description.keyValues);
                        _description.key_asp = if_key.Create_ASPISP_Key(_description.keyValues);

                        // A paragraph belongs to a description only when both PageID and
                        // DescriptionID match. A description with no matching paragraphs keeps an
                        // empty paragraph collection.
                        List<ExcelParagraph> eps = excelParagraphs.Where(aip => aip.PageID == _description.PageID && aip.DescriptionID == _description.DescriptionID).ToList();
                        foreach (ExcelParagraph excelP in eps)
                        {
                            // Each paragraph is copied into a new object, keeping the order in
                            // which the database call returned them.
                            ExcelParagraph _paragraph = new ExcelParagraph();

                            _paragraph.ParagraphID = excelP.ParagraphID;
                            _paragraph.MakroID = excelP.MakroID;
                            _paragraph.DescriptionID = excelP.DescriptionID;
                            _paragraph.PageID = excelP.PageID;
                            _paragraph.Title = excelP.Title;
                            _paragraph.Text = excelP.Text;
                            _paragraph.Note = excelP.Note;
                            _paragraph.Mark = excelP.Mark;

                            _description.paragraphs.Add(_paragraph);
                        }

                        // Descriptions are appended in page order, then in the order returned for
                        // each page.
                        eADescription.descriptions.Add(_description);
                    }
                }
            }
            catch (Exception)
            {
            }

            // This point is reached after normal completion and after a swallowed exception alike,
            // so the cursor is always reset here.
            Mouse.OverrideCursor = null;
            return eADescription;

        }
    }
}
