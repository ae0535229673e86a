/*
 * Builds one or more function-list sheets under a project tree node from a list of datapoints,
 * each sheet being a copy of an XML template whose Textbox placeholders are filled in and saved
 * back. For each sheet it creates a Project record, copies the template to a file named by the new
 * ID, attaches a tree node, then collects the Textboxes whose Description marks them as evaluation
 * fields. Placeholders are used up row by row: each lookup takes the first element still carrying
 * a given Name, writes its Text and blanks the Name, so the next lookup lands on the next row. The
 * first sheet lists up to 26 datapoints, and every later sheet opens with a carry row of running
 * totals and lists up to 25. A single DatapointFL21 accumulates column sums across all sheets and
 * feeds both the carry rows and each sheet's sum row.
 */
using BELDANOR.Classes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        #region Insert FL Project ASP (FunctionsList2021
        /// <summary>
        /// Pages are built strictly in order because three locals carry state from one page to the
        /// next: intCountDp is the index of the next datapoint to place, removeElements says
        /// whether the next page opens with a carry row, and TemporaryDataPoint holds the running
        /// totals. Each page is copied, attached to Node, filled and saved before the next one
        /// begins, so pages finished before an exception stay on disk and in the tree. Node gains
        /// one child per page, appended after any children it already had.
        /// </summary>
        public void InsertFLProjectAsp21(TreeNodeProject Node, List<DatapointFL21> FL_Datapoints)
        {
            // Ends up as the total sheet count: the extra sheets are counted first, and the first
            // sheet is added after that.
            int intCountPages = 0; //Anzahl an FL Seiten
            // Shared by all pages and advanced only when a data row is written, so its value at
            // the start of a page is the index of that page's first datapoint.
            int intCountDp = 0; //Index des aktuellen Datenpunkts

            //Zusatz Seiten zählen
            bool NextPage = false;
            // Twenty-six is what the first sheet can list, so a list of exactly 26 still fits on
            // one sheet and leaves NextPage false. Count() is the LINQ extension, which for a List
            // returns its Count.
            if (FL_Datapoints.Count() > 26)
            {
                NextPage = true;
            }

            if (NextPage)
            {

                // Subtracts what the first sheet holds. The rest is spread over later sheets,
                // which list 25 each because their first row slot goes to the carry row. Example:
                // 27 datapoints leave 1, which needs one more sheet.
                int heck = FL_Datapoints.Count() - 26; //wegen pages 2 und ff.
                // Integer division drops the remainder, and the check below rounds a partial block
                // up, so this yields ceil(heck / 25). The total is 1 + ceil((count − 26) / 25).
                // Example: 60 datapoints give heck 34, and 34 / 25 is 1 remainder 9, so 2 extra
                // pages and 3 in all. 51 datapoints give heck 25, which is 1 remainder 0, so 1
                // extra page and 2 in all.
                intCountPages = heck / 25;

                // A partial block still takes a whole sheet. Example: 52 datapoints leave 26,
                // which is 1 full block with remainder 1, so there are 2 extra sheets and 3 in
                // all, and the third lists only the 52nd datapoint after its carry row.
                if (heck % 25 > 0)
                { intCountPages++; }
            }
            // Adds the first sheet, so every call makes at least one page, and 0 to 26 datapoints
            // give exactly one. With an empty list the page is still copied and attached, and the
            // header step then reads index 0 of the list and throws ArgumentOutOfRangeException.
            intCountPages++;

            // False while the first sheet is built, so its first slot takes a data row rather than
            // a carry row. It is set true at the end of every page and cleared again as soon as a
            // carry row has been written.
            bool removeElements = false;

            // Running totals of all numeric columns across every page so far. It is never reset,
            // so each sum row and each carry row shows the total from the first datapoint onward
            // rather than a subtotal for one page. Its fields start as the DatapointFL21
            // constructor leaves them, and a start value that does not parse as an int counts as 0
            // when the first datapoint is added.
            DatapointFL21 TemporaryDataPoint = new DatapointFL21();

            // The index runs from 1 to intCountPages inclusive and is read only by the header
            // check, where i == 1 marks the first sheet.
            for (int i = 1; i < intCountPages + 1; i++)
            {
                #region wird für jede Seite wiederholt (immer +26)

                // Each page becomes its own Project with a fresh GUID as ID, and that ID also
                // names the XML copy made below, which ties the tree entry to its file. Name and
                // Description are looked up through the language converter for every page, with
                // Description being the same text plus " +". CreatorDate reads DateTime.Now
                // separately for each page and formats it with the current culture.
                Project MyProject = new Project()
                {
                    ID = Guid.NewGuid().ToString(),
                    ID_P = new Guid().ToString(),
                    isExpanded = false,
                    Level = "0",
                    Name = if_languageConverter.ConvertInCode("LANG.IC.FunctionsList"),
                    Description = if_languageConverter.ConvertInCode("LANG.IC.FunctionsList") + " +",
                    Type = "SchemaF21",
                    Format = "",
                    Function = "SchemaF21",
                    Mark = "",

                    Version = "",
                    CreatorDate = DateTime.Now.ToString(),
                    Creator = G_Settings.G.Lic_User,
                    EditorDate = "",
                    Editor = "",
                    Image1 = "",
                    Image2 = "",
                    NoPrint = false,
                    StartpointWire = "",
                    KEY1 = "",
                    KEY2 = "",
                    KEY3 = "",
                    KEY4 = "",
                    KEY5 = "",
                    R1 = "",
                    R2 = "",
                    R3 = "",
                    R4 = "",
                    R5 = "",
                    R6 = "",
                    R7 = "",
                    R8 = "",
                    R9 = "",
                    R10 = "",
                    R11 = "",
                    R12 = "",
                    R13 = "",
                    R14 = "",
                    R15 = "",
                    R16 = "",
                    R17 = "",
                    R18 = "",
                    R19 = "",
                    R20 = "",
                    R21 = "",
                    R22 = "",
                    R23 = "",
                    R24 = "",
                    R25 = "",
                    R26 = "",
                    R27 = "",
                    R28 = "",
                    R29 = "",
                    R30 = "",

                    RC1 = "",
                    RC2 = "",
                    RC3 = "",
                    RC4 = "",
                    RC5 = "",
                    RC6 = "",
                    RC7 = "",
                    RC8 = "",
                    RC9 = "",
                    RC10 = "",
                    RC11 = "",
                    RC12 = "",
                    RC13 = "",
                    RC14 = "",
                    RC15 = "",
                    RC16 = "",
                    RC17 = "",
                    RC18 = "",
                    RC19 = "",
                    RC20 = "",
                    RC21 = "",
                    RC22 = "",
                    RC23 = "",
                    RC24 = "",
                    RC25 = "",
                    RC26 = "",
                    RC27 = "",
                    RC28 = "",
                    RC29 = "",
                    RC30 = "",
                };
                // The template comes from the server resource path when the file exists there and
                // from the local resource path otherwise. Only the server file's existence is
                // checked before copying.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\Templates\x_FL\FL2021.xml"))
                {
                    // File.Copy without the overwrite flag throws IOException when the destination
                    // already exists, which a fresh GUID name is not expected to hit. A missing
                    // XFilesProject folder under the cache path makes it throw
                    // DirectoryNotFoundException instead.
                    File.Copy(G_Settings.G.Pfad_ResourcenXServer + @"\System\Templates\x_FL\FL2021.xml", G_ProjectCache.G.Path + @"\XFilesProject\" + MyProject.ID + ".xml");
                }
                else
                {
                    // If the local template is missing as well, this copy throws
                    // FileNotFoundException before the node is attached, so the failing page
                    // leaves no tree entry, while pages made earlier in the loop remain.
                    File.Copy(G_Settings.G.Pfad_ResourcenXLocal + @"\System\Templates\x_FL\FL2021.xml", G_ProjectCache.G.Path + @"\XFilesProject\" + MyProject.ID + ".xml");
                }

                // The child is attached before any placeholder is filled, so until the Save at the
                // end of this page the file behind the new node still holds the unchanged template
                // text.
                Node.Children.Add(new TreeNodeProject(MyProject, Node));

                #region nicht geänderter code

                // Root of this page's copy. Every edit below goes through elements inside it and
                // reaches disk only through the Save at the end of the page.
                XElement doc = null;
                // Holds live references into doc, not copies, so changing attributes through this
                // list changes the tree that gets saved. The list's order decides which element
                // counts as the first match for a Name, and so which row slot each datapoint lands
                // in.
                List<XElement> listXEl = new List<XElement>();

                // Loads the copy just made and never the template itself, so the shared template
                // file is left unchanged for later pages and later calls.
                doc = XElement.Load(G_ProjectCache.G.Path + @"\XFilesProject\" + MyProject.ID + ".xml");

                // First pass, over Textbox elements directly under the root. They are added ahead
                // of all nested ones, so for a given Name a top-level element is matched before
                // one inside a Combined group.
                foreach (var el in doc.Elements("Textbox"))
                {
                    XAttribute xa = el.Attribute("Description");
                    // Textboxes with no Description attribute are never collected, so no lookup
                    // below can match or change them.
                    if (xa != null)
                    {
                        // Contains is an ordinal, case-sensitive substring test: any Description
                        // with Evaluation anywhere in it qualifies, while a lowercase evaluation
                        // does not.
                        if (xa.Value.Contains("Evaluation"))
                        {
                            listXEl.Add(el);
                        }
                    }
                }

                // Second pass, over Textboxes that are direct children of Combined elements.
                // Elements returns only direct children, so Textboxes nested deeper than that are
                // not collected.
                foreach (var Tel in doc.Elements("Combined"))
                {
                    foreach (var el in Tel.Elements("Textbox"))
                    {
                        XAttribute xa = el.Attribute("Description");
                        if (xa != null)
                        {
                            // Same filter as the first pass. Matches are appended in document
                            // order after every top-level match.
                            if (xa.Value.Contains("Evaluation"))
                            {
                                listXEl.Add(el);
                            }
                        }
                    }
                }
                #endregion

                // On page 1 the i == 1 test holds. On later pages removeElements is still true
                // from the end of the previous page, since it is only cleared inside the carry-row
                // step further down. So the header is filled on every page, always before any row.
                if (removeElements || i == 1)
                {
                    // These lookups read the Name attribute directly, so every collected Textbox
                    // must carry one or the lambda throws NullReferenceException. FirstOrDefault
                    // scans from the front of the list and yields null when no element still has
                    // the name, and the step is then skipped.
                    XElement e1 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_SYSTEM");
                    if (e1 != null)
                    {
                        // Blanking Name marks this placeholder as used: a later search for
                        // VDI_SYSTEM passes over it and finds the next element with that name, if
                        // there is one.
                        e1.Attribute("Name").Value = "";
                        // The system cells get empty text rather than a value, which clears
                        // whatever text the template had there. The Text attribute must exist,
                        // since its Value is set directly.
                        e1.Attribute("Text").Value = "";
                    }

                    // Cleared the same way as the system cell. A template without this name simply
                    // skips the step.
                    XElement e2 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_SYSTEM_NAME");
                    if (e2 != null)
                    {
                        e2.Attribute("Name").Value = "";
                        e2.Attribute("Text").Value = "";
                    }

                    XElement e3 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_SYSTEM_DESCRIPTION");
                    if (e3 != null)
                    {
                        e3.Attribute("Name").Value = "";
                        e3.Attribute("Text").Value = "";
                    }

                    // Header values come from the datapoint at intCountDp, the first one this page
                    // will list. Example: on page 2 of a 60-item list intCountDp is 26, so the
                    // header shows the 27th datapoint, which is also the first data row after the
                    // carry row.
                    XElement asp1 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_ASP");
                    if (asp1 != null)
                    {
                        asp1.Attribute("Name").Value = "";
                        // Copied as is, with no zero-to-blank rule. XAttribute.Value throws
                        // ArgumentNullException on null, so S_KEY_ASP must be a non-null string,
                        // as must the other header fields below.
                        asp1.Attribute("Text").Value = FL_Datapoints[intCountDp].S_KEY_ASP;
                    }

                    // cpu1 holds the VDI_ASP_NAME placeholder of the page header and takes
                    // S_KEY_ASP_NAME from the same datapoint.
                    XElement cpu1 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_ASP_NAME");
                    if (cpu1 != null)
                    {
                        cpu1.Attribute("Name").Value = "";
                        cpu1.Attribute("Text").Value = FL_Datapoints[intCountDp].S_KEY_ASP_NAME;
                    }

                    // doc1 is a placeholder element here, not the loaded root doc. It takes
                    // S_KEY_ASP_DESCRIPTION from the same datapoint.
                    XElement doc1 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_ASP_DESCRIPTION");
                    if (doc1 != null)
                    {
                        doc1.Attribute("Name").Value = "";
                        doc1.Attribute("Text").Value = FL_Datapoints[intCountDp].S_KEY_ASP_DESCRIPTION;
                    }
                }

                // Twenty-six row slots per page. On pages after the first, slot 0 holds the carry
                // row, which does not advance intCountDp, so 25 slots remain for data, as the
                // page-count arithmetic at the top assumes.
                for (int n = 0; n < 26; n++)
                {

                    // Once every datapoint is placed the remaining slots do nothing, so unused row
                    // placeholders on the last page keep their template Name and Text. The carry
                    // row also sits behind this test and is written only when the page has at
                    // least one datapoint left.
                    if (intCountDp < FL_Datapoints.Count())
                    {

                        #region Suchen...
                        // True only in slot 0 of pages after the first. The branch clears the flag
                        // at its end, so slots 1 to 25 take the data-row branch.
                        if (removeElements)
                        {
                            //Suchen...
                            XElement ele01_01 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_POINTER");
                            // The carry row uses up the first VDI_POINTER placeholder and leaves
                            // it blank, so this page's running numbers start one slot down and
                            // continue from where the previous page stopped.
                            if (ele01_01 != null)
                            {
                                ele01_01.Attribute("Name").Value = "";
                                ele01_01.Attribute("Text").Value = @"";
                            }

                            // The key cell of the carry row shows the translated LANG.IC.Transfer
                            // text in place of a datapoint key.
                            XElement ele01_02 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_KEY");
                            if (ele01_02 != null)
                            {
                                ele01_02.Attribute("Name").Value = "";
                                ele01_02.Attribute("Text").Value = if_languageConverter.ConvertInCode("LANG.IC.Transfer");
                            }

                            // Label, note, warning and communication of the carry row are emptied,
                            // and no strikethrough or colour marks are set anywhere in this row.
                            XElement ele01_03 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_LABEL");
                            if (ele01_03 != null)
                            {
                                ele01_03.Attribute("Name").Value = "";
                                ele01_03.Attribute("Text").Value = @"";
                            }

                            XElement ele01_04 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_NOTE");
                            if (ele01_04 != null)
                            {
                                ele01_04.Attribute("Name").Value = "";
                                ele01_04.Attribute("Text").Value = @"";
                            }

                            XElement ele01_05 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_WARNING");
                            if (ele01_05 != null)
                            {
                                ele01_05.Attribute("Name").Value = "";
                                ele01_05.Attribute("Text").Value = @"";
                            }

                            XElement ele01_06 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_COMMUNICATION");
                            if (ele01_06 != null)
                            {
                                ele01_06.Attribute("Name").Value = "";
                                ele01_06.Attribute("Text").Value = @"";
                            }

                            // From here the carry row copies the running totals built on earlier
                            // pages, before any of this page's datapoints have been added. A total
                            // of "0" shows as an empty cell, the same rule data rows use. Example:
                            // if page 1 summed VDI_1_1_1 to 14, this cell shows 14, the same
                            // figure as page 1's VDI_S_1_1_1.
                            XElement ele01_07 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_1");
                            if (ele01_07 != null)
                            {
                                ele01_07.Attribute("Name").Value = "";
                                ele01_07.Attribute("Text").Value = TemporaryDataPoint.VDI_1_1_1 == "0" ? "" : TemporaryDataPoint.VDI_1_1_1;
                            }

                            // Totals are strings made by int.ToString, so they have no leading
                            // zeros or group separators, and "0" is the only form a zero total can
                            // take; comparing with "0" is therefore enough to blank every zero
                            // total.
                            XElement ele01_08 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_2");
                            if (ele01_08 != null)
                            {
                                ele01_08.Attribute("Name").Value = "";
                                ele01_08.Attribute("Text").Value = TemporaryDataPoint.VDI_1_1_2 == "0" ? "" : TemporaryDataPoint.VDI_1_1_2;
                            }

                            // A negative total, which arises when datapoints hold negative
                            // numbers, does not equal "0" and is shown with its sign.
                            XElement ele01_09 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_3");
                            if (ele01_09 != null)
                            {
                                ele01_09.Attribute("Name").Value = "";
                                ele01_09.Attribute("Text").Value = TemporaryDataPoint.VDI_1_1_3 == "0" ? "" : TemporaryDataPoint.VDI_1_1_3;
                            }

                            // Example for VDI_1_1_4: if the 26 datapoints of page 1 add up to 9,
                            // page 2's carry cell shows 9 and page 2's sum cell shows 9 plus
                            // whatever page 2 adds.
                            XElement ele01_10 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_4");
                            if (ele01_10 != null)
                            {
                                ele01_10.Attribute("Name").Value = "";
                                ele01_10.Attribute("Text").Value = TemporaryDataPoint.VDI_1_1_4 == "0" ? "" : TemporaryDataPoint.VDI_1_1_4;
                            }

                            // Carry cells and data cells of a column share one set of placeholder
                            // names; the carry row simply takes the first unused instance of each,
                            // and the data rows below take the following ones.
                            XElement ele01_11 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_2_1");
                            if (ele01_11 != null)
                            {
                                ele01_11.Attribute("Name").Value = "";
                                ele01_11.Attribute("Text").Value = TemporaryDataPoint.VDI_1_2_1 == "0" ? "" : TemporaryDataPoint.VDI_1_2_1;
                            }

                            XElement ele01_12 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_2_2");
                            if (ele01_12 != null)
                            {
                                ele01_12.Attribute("Name").Value = "";
                                ele01_12.Attribute("Text").Value = TemporaryDataPoint.VDI_1_2_2 == "0" ? "" : TemporaryDataPoint.VDI_1_2_2;
                            }

                            // A total that stayed at 0 because every entry so far was empty or
                            // unparsable is stored as "0" and printed empty, exactly like a
                            // genuine zero, so an empty carry cell does not tell the two apart.
                            XElement ele01_13 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_1");
                            if (ele01_13 != null)
                            {
                                ele01_13.Attribute("Name").Value = "";
                                ele01_13.Attribute("Text").Value = TemporaryDataPoint.VDI_1_3_1 == "0" ? "" : TemporaryDataPoint.VDI_1_3_1;
                            }

                            XElement ele01_14 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_2");
                            if (ele01_14 != null)
                            {
                                ele01_14.Attribute("Name").Value = "";
                                ele01_14.Attribute("Text").Value = TemporaryDataPoint.VDI_1_3_2 == "0" ? "" : TemporaryDataPoint.VDI_1_3_2;
                            }

                            XElement ele01_15 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_3");
                            if (ele01_15 != null)
                            {
                                ele01_15.Attribute("Name").Value = "";
                                ele01_15.Attribute("Text").Value = TemporaryDataPoint.VDI_1_3_3 == "0" ? "" : TemporaryDataPoint.VDI_1_3_3;
                            }

                            XElement ele01_16 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_4");
                            if (ele01_16 != null)
                            {
                                ele01_16.Attribute("Name").Value = "";
                                ele01_16.Attribute("Text").Value = TemporaryDataPoint.VDI_1_3_4 == "0" ? "" : TemporaryDataPoint.VDI_1_3_4;
                            }

                            XElement ele01_17 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_5");
                            if (ele01_17 != null)
                            {
                                ele01_17.Attribute("Name").Value = "";
                                ele01_17.Attribute("Text").Value = TemporaryDataPoint.VDI_1_3_5 == "0" ? "" : TemporaryDataPoint.VDI_1_3_5;
                            }

                            // If the template has no unused placeholder left for this name,
                            // FirstOrDefault returns null and the total does not appear in the
                            // carry row; the total itself is not affected.
                            XElement ele01_18 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_1_1");
                            if (ele01_18 != null)
                            {
                                ele01_18.Attribute("Name").Value = "";
                                ele01_18.Attribute("Text").Value = TemporaryDataPoint.VDI_2_1_1 == "0" ? "" : TemporaryDataPoint.VDI_2_1_1;
                            }

                            XElement ele01_19 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_1_2");
                            if (ele01_19 != null)
                            {
                                ele01_19.Attribute("Name").Value = "";
                                ele01_19.Attribute("Text").Value = TemporaryDataPoint.VDI_2_1_2 == "0" ? "" : TemporaryDataPoint.VDI_2_1_2;
                            }

                            // Because this slot consumes no datapoint, the first cell of every
                            // column on pages after the first is the carried total, and the values
                            // listed below it continue the same column.
                            XElement ele01_20 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_1");
                            if (ele01_20 != null)
                            {
                                ele01_20.Attribute("Name").Value = "";
                                ele01_20.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_1 == "0" ? "" : TemporaryDataPoint.VDI_2_2_1;
                            }

                            XElement ele01_21 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_2");
                            if (ele01_21 != null)
                            {
                                ele01_21.Attribute("Name").Value = "";
                                ele01_21.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_2 == "0" ? "" : TemporaryDataPoint.VDI_2_2_2;
                            }

                            XElement ele01_22 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_3");
                            if (ele01_22 != null)
                            {
                                ele01_22.Attribute("Name").Value = "";
                                ele01_22.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_3 == "0" ? "" : TemporaryDataPoint.VDI_2_2_3;
                            }

                            XElement ele01_23 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_4");
                            if (ele01_23 != null)
                            {
                                ele01_23.Attribute("Name").Value = "";
                                ele01_23.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_4 == "0" ? "" : TemporaryDataPoint.VDI_2_2_4;
                            }

                            XElement ele01_24 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_5");
                            if (ele01_24 != null)
                            {
                                ele01_24.Attribute("Name").Value = "";
                                ele01_24.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_5 == "0" ? "" : TemporaryDataPoint.VDI_2_2_5;
                            }

                            XElement ele01_25 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_6");
                            if (ele01_25 != null)
                            {
                                ele01_25.Attribute("Name").Value = "";
                                ele01_25.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_6 == "0" ? "" : TemporaryDataPoint.VDI_2_2_6;
                            }

                            XElement ele01_26 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_7");
                            if (ele01_26 != null)
                            {
                                ele01_26.Attribute("Name").Value = "";
                                ele01_26.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_7 == "0" ? "" : TemporaryDataPoint.VDI_2_2_7;
                            }

                            XElement ele01_27 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_8");
                            if (ele01_27 != null)
                            {
                                ele01_27.Attribute("Name").Value = "";
                                ele01_27.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_8 == "0" ? "" : TemporaryDataPoint.VDI_2_2_8;
                            }

                            // Example for VDI_2_2_9: entries "1" and "2" on page 1 and "4" on page
                            // 2 give a page 1 sum of 3, a page 2 carry of 3 and a page 2 sum of 7.
                            XElement ele01_28 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_9");
                            if (ele01_28 != null)
                            {
                                ele01_28.Attribute("Name").Value = "";
                                ele01_28.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_9 == "0" ? "" : TemporaryDataPoint.VDI_2_2_9;
                            }

                            XElement ele01_29 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_10");
                            if (ele01_29 != null)
                            {
                                ele01_29.Attribute("Name").Value = "";
                                ele01_29.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_10 == "0" ? "" : TemporaryDataPoint.VDI_2_2_10;
                            }

                            XElement ele01_30 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_11");
                            if (ele01_30 != null)
                            {
                                ele01_30.Attribute("Name").Value = "";
                                ele01_30.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_11 == "0" ? "" : TemporaryDataPoint.VDI_2_2_11;
                            }

                            XElement ele01_31 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_12");
                            if (ele01_31 != null)
                            {
                                ele01_31.Attribute("Name").Value = "";
                                ele01_31.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_12 == "0" ? "" : TemporaryDataPoint.VDI_2_2_12;
                            }

                            // Carry cells are never styled, so they keep the fresh template copy's
                            // own FontDecoration and colours even when every datapoint on earlier
                            // pages was marked.
                            XElement ele01_32 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_1");
                            if (ele01_32 != null)
                            {
                                ele01_32.Attribute("Name").Value = "";
                                ele01_32.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_1 == "0" ? "" : TemporaryDataPoint.VDI_2_3_1;
                            }

                            XElement ele01_33 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_2");
                            if (ele01_33 != null)
                            {
                                ele01_33.Attribute("Name").Value = "";
                                ele01_33.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_2 == "0" ? "" : TemporaryDataPoint.VDI_2_3_2;
                            }

                            XElement ele01_34 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_3");
                            if (ele01_34 != null)
                            {
                                ele01_34.Attribute("Name").Value = "";
                                ele01_34.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_3 == "0" ? "" : TemporaryDataPoint.VDI_2_3_3;
                            }

                            XElement ele01_35 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_4");
                            if (ele01_35 != null)
                            {
                                ele01_35.Attribute("Name").Value = "";
                                ele01_35.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_4 == "0" ? "" : TemporaryDataPoint.VDI_2_3_4;
                            }

                            XElement ele01_36 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_5");
                            if (ele01_36 != null)
                            {
                                ele01_36.Attribute("Name").Value = "";
                                ele01_36.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_5 == "0" ? "" : TemporaryDataPoint.VDI_2_3_5;
                            }

                            XElement ele01_37 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_6");
                            if (ele01_37 != null)
                            {
                                ele01_37.Attribute("Name").Value = "";
                                ele01_37.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_6 == "0" ? "" : TemporaryDataPoint.VDI_2_3_6;
                            }

                            XElement ele01_38 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_7");
                            if (ele01_38 != null)
                            {
                                ele01_38.Attribute("Name").Value = "";
                                ele01_38.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_7 == "0" ? "" : TemporaryDataPoint.VDI_2_3_7;
                            }

                            XElement ele01_39 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_8");
                            if (ele01_39 != null)
                            {
                                ele01_39.Attribute("Name").Value = "";
                                ele01_39.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_8 == "0" ? "" : TemporaryDataPoint.VDI_2_3_8;
                            }

                            XElement ele01_40 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_9");
                            if (ele01_40 != null)
                            {
                                ele01_40.Attribute("Name").Value = "";
                                ele01_40.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_9 == "0" ? "" : TemporaryDataPoint.VDI_2_3_9;
                            }

                            XElement ele01_41 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_1");
                            if (ele01_41 != null)
                            {
                                ele01_41.Attribute("Name").Value = "";
                                ele01_41.Attribute("Text").Value = TemporaryDataPoint.VDI_2_4_1 == "0" ? "" : TemporaryDataPoint.VDI_2_4_1;
                            }

                            XElement ele01_42 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_2");
                            if (ele01_42 != null)
                            {
                                ele01_42.Attribute("Name").Value = "";
                                ele01_42.Attribute("Text").Value = TemporaryDataPoint.VDI_2_4_2 == "0" ? "" : TemporaryDataPoint.VDI_2_4_2;
                            }

                            XElement ele01_43 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_3");
                            if (ele01_43 != null)
                            {
                                ele01_43.Attribute("Name").Value = "";
                                ele01_43.Attribute("Text").Value = TemporaryDataPoint.VDI_2_4_3 == "0" ? "" : TemporaryDataPoint.VDI_2_4_3;
                            }

                            XElement ele01_44 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_4");
                            if (ele01_44 != null)
                            {
                                ele01_44.Attribute("Name").Value = "";
                                ele01_44.Attribute("Text").Value = TemporaryDataPoint.VDI_2_4_4 == "0" ? "" : TemporaryDataPoint.VDI_2_4_4;
                            }

                            // On a fresh page copy the first unused VDI_2_4_5 placeholder is the
                            // first one in list order, so the carry value always lands in the top
                            // row slot.
                            XElement ele01_45 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_5");
                            if (ele01_45 != null)
                            {
                                ele01_45.Attribute("Name").Value = "";
                                ele01_45.Attribute("Text").Value = TemporaryDataPoint.VDI_2_4_5 == "0" ? "" : TemporaryDataPoint.VDI_2_4_5;
                            }

                            XElement ele01_46 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_1");
                            if (ele01_46 != null)
                            {
                                ele01_46.Attribute("Name").Value = "";
                                ele01_46.Attribute("Text").Value = TemporaryDataPoint.VDI_2_5_1 == "0" ? "" : TemporaryDataPoint.VDI_2_5_1;
                            }

                            XElement ele01_47 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_2");
                            if (ele01_47 != null)
                            {
                                ele01_47.Attribute("Name").Value = "";
                                ele01_47.Attribute("Text").Value = TemporaryDataPoint.VDI_2_5_2 == "0" ? "" : TemporaryDataPoint.VDI_2_5_2;
                            }

                            XElement ele01_48 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_3");
                            if (ele01_48 != null)
                            {
                                ele01_48.Attribute("Name").Value = "";
                                ele01_48.Attribute("Text").Value = TemporaryDataPoint.VDI_2_5_3 == "0" ? "" : TemporaryDataPoint.VDI_2_5_3;
                            }

                            XElement ele01_49 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_4");
                            if (ele01_49 != null)
                            {
                                ele01_49.Attribute("Name").Value = "";
                                ele01_49.Attribute("Text").Value = TemporaryDataPoint.VDI_2_5_4 == "0" ? "" : TemporaryDataPoint.VDI_2_5_4;
                            }

                            XElement ele01_50 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_1");
                            if (ele01_50 != null)
                            {
                                ele01_50.Attribute("Name").Value = "";
                                ele01_50.Attribute("Text").Value = TemporaryDataPoint.VDI_2_6_1 == "0" ? "" : TemporaryDataPoint.VDI_2_6_1;
                            }

                            XElement ele01_51 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_2");
                            if (ele01_51 != null)
                            {
                                ele01_51.Attribute("Name").Value = "";
                                ele01_51.Attribute("Text").Value = TemporaryDataPoint.VDI_2_6_2 == "0" ? "" : TemporaryDataPoint.VDI_2_6_2;
                            }

                            XElement ele01_52 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_3");
                            if (ele01_52 != null)
                            {
                                ele01_52.Attribute("Name").Value = "";
                                ele01_52.Attribute("Text").Value = TemporaryDataPoint.VDI_2_6_3 == "0" ? "" : TemporaryDataPoint.VDI_2_6_3;
                            }

                            // If the template defines fewer than 26 placeholders for a name, the
                            // carry row still takes one of them, leaving one fewer for the data
                            // rows on that page.
                            XElement ele01_53 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_4");
                            if (ele01_53 != null)
                            {
                                ele01_53.Attribute("Name").Value = "";
                                ele01_53.Attribute("Text").Value = TemporaryDataPoint.VDI_2_6_4 == "0" ? "" : TemporaryDataPoint.VDI_2_6_4;
                            }

                            XElement ele01_54 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_5");
                            if (ele01_54 != null)
                            {
                                ele01_54.Attribute("Name").Value = "";
                                ele01_54.Attribute("Text").Value = TemporaryDataPoint.VDI_2_6_5 == "0" ? "" : TemporaryDataPoint.VDI_2_6_5;
                            }

                            XElement ele01_55 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_7_1");
                            if (ele01_55 != null)
                            {
                                ele01_55.Attribute("Name").Value = "";
                                ele01_55.Attribute("Text").Value = TemporaryDataPoint.VDI_2_7_1 == "0" ? "" : TemporaryDataPoint.VDI_2_7_1;
                            }

                            // The VDI_3_1 group follows the same rule; all 55 numeric cells of the
                            // carry row are filled from the same TemporaryDataPoint object.
                            XElement ele01_56 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_1");
                            if (ele01_56 != null)
                            {
                                ele01_56.Attribute("Name").Value = "";
                                ele01_56.Attribute("Text").Value = TemporaryDataPoint.VDI_3_1_1 == "0" ? "" : TemporaryDataPoint.VDI_3_1_1;
                            }

                            XElement ele01_57 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_2");
                            if (ele01_57 != null)
                            {
                                ele01_57.Attribute("Name").Value = "";
                                ele01_57.Attribute("Text").Value = TemporaryDataPoint.VDI_3_1_2 == "0" ? "" : TemporaryDataPoint.VDI_3_1_2;
                            }

                            XElement ele01_58 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_3");
                            if (ele01_58 != null)
                            {
                                ele01_58.Attribute("Name").Value = "";
                                ele01_58.Attribute("Text").Value = TemporaryDataPoint.VDI_3_1_3 == "0" ? "" : TemporaryDataPoint.VDI_3_1_3;
                            }

                            XElement ele01_59 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_4");
                            if (ele01_59 != null)
                            {
                                ele01_59.Attribute("Name").Value = "";
                                ele01_59.Attribute("Text").Value = TemporaryDataPoint.VDI_3_1_4 == "0" ? "" : TemporaryDataPoint.VDI_3_1_4;
                            }

                            XElement ele01_60 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_5");
                            if (ele01_60 != null)
                            {
                                ele01_60.Attribute("Name").Value = "";
                                ele01_60.Attribute("Text").Value = TemporaryDataPoint.VDI_3_1_5 == "0" ? "" : TemporaryDataPoint.VDI_3_1_5;
                            }

                            // Last carry column. No datapoint has been consumed by this slot, and
                            // the flag is cleared next.
                            XElement ele01_61 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_6");
                            if (ele01_61 != null)
                            {
                                ele01_61.Attribute("Name").Value = "";
                                ele01_61.Attribute("Text").Value = TemporaryDataPoint.VDI_3_1_6 == "0" ? "" : TemporaryDataPoint.VDI_3_1_6;
                            }

                            // Clearing the flag here sends the remaining slots of this page to the
                            // data-row branch. Since this branch leaves intCountDp unchanged, the
                            // datapoint named in this page's header is the one listed in slot 1.
                            removeElements = false;


                        }
                        else
                        {
                            //Suchen...
                            XElement ele02_01 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_POINTER");
                            // Data rows start here. Every write below reads
                            // FL_Datapoints[intCountDp], and intCountDp only moves on after the
                            // totals have been updated at the end of this branch.
                            if (ele02_01 != null)
                            {
                                ele02_01.Attribute("Name").Value = "";
                                // A 1-based running number counted over the whole list rather than
                                // per page. Example: the last row of page 1 shows 26 and the first
                                // data row on page 2 shows 27.
                                ele02_01.Attribute("Text").Value = (intCountDp + 1).ToString();
                            }

                            XElement ele02_02 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_KEY");
                            if (ele02_02 != null)
                            {
                                ele02_02.Attribute("Name").Value = "";
                                // The key is copied as is. A null VDI_Key would make the Value
                                // setter throw ArgumentNullException, so each text field used in
                                // this row must be a string.
                                ele02_02.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_Key;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    // Only the exact lowercase value strikethrough sets the
                                    // decoration; any other mark_style, including null or a
                                    // capitalised Strikethrough, leaves the template's
                                    // FontDecoration in place. The attribute must exist on the
                                    // template element, since its Value is set directly.
                                    ele02_02.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                // Fill and stroke colours are written with ToString() whenever
                                // they are set, independent of mark_style, so a datapoint can be
                                // coloured without being struck through. When null, the template's
                                // colours stay.
                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_02.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                // Stroke is checked separately from fill, so a datapoint may set
                                // either, both or neither.
                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_02.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_03 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_LABEL");
                            if (ele02_03 != null)
                            {
                                ele02_03.Attribute("Name").Value = "";
                                // Label text is copied without the zero-to-blank rule used for
                                // numeric cells, so a label of "0" is shown as 0.
                                ele02_03.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_Label;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_03.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_03.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_03.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }


                            XElement ele02_04 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_NOTE");
                            if (ele02_04 != null)
                            {
                                ele02_04.Attribute("Name").Value = "";
                                // Note takes the same three marks as key and label, so a
                                // struck-through datapoint shows the decoration on every styled
                                // cell of its row.
                                ele02_04.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_Note;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_04.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_04.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_04.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            // The warning cell takes VDI_Warning but, unlike its neighbours, never
                            // gets strikethrough or colour marks, so it keeps the template style
                            // on every row.
                            XElement ele02_05 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_WARNING");
                            if (ele02_05 != null)
                            {
                                ele02_05.Attribute("Name").Value = "";
                                ele02_05.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_Warning;
                            }

                            XElement ele02_06 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_COMMUNICATION");
                            if (ele02_06 != null)
                            {
                                ele02_06.Attribute("Name").Value = "";
                                // Communication text is copied as is and styled like the key,
                                // label and note cells.
                                ele02_06.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_Communication;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_06.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_06.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_06.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_07 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_1");
                            if (ele02_07 != null)
                            {
                                ele02_07.Attribute("Name").Value = "";
                                // Numeric cells are blank only for the exact string "0"; any other
                                // value, including "00", " 0" or text, is shown unchanged.
                                // Example: VDI_1_1_1 = "3" shows 3 here and later adds 3 to the
                                // running total.
                                ele02_07.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_1_1_1 == "0" ? "" : FL_Datapoints[intCountDp].VDI_1_1_1;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_07.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_07.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_07.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            // Each numeric cell reads the datapoint field of the same name, and
                            // its placeholder is used up the same way as the text cells, one row
                            // slot per datapoint.
                            XElement ele02_08 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_2");
                            if (ele02_08 != null)
                            {
                                ele02_08.Attribute("Name").Value = "";
                                ele02_08.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_1_1_2 == "0" ? "" : FL_Datapoints[intCountDp].VDI_1_1_2;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_08.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_08.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_08.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }
                            // Marks are applied per cell, so a struck-through datapoint shows the
                            // decoration on each of its own numeric cells while the cells of other
                            // rows are untouched.
                            XElement ele02_09 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_3");
                            if (ele02_09 != null)
                            {
                                ele02_09.Attribute("Name").Value = "";
                                ele02_09.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_1_1_3 == "0" ? "" : FL_Datapoints[intCountDp].VDI_1_1_3;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_09.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_09.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_09.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }
                            // What is shown and what is summed are separate: a "0" shown as empty
                            // still adds 0, and a value that shows as text, such as "n/a", is
                            // displayed but adds nothing to the total.
                            XElement ele02_10 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_4");
                            if (ele02_10 != null)
                            {
                                ele02_10.Attribute("Name").Value = "";
                                ele02_10.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_1_1_4 == "0" ? "" : FL_Datapoints[intCountDp].VDI_1_1_4;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_10.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_10.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_10.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            // Adding or removing a numeric column means changing four places in
                            // step: the carry cell, this data cell, the accumulation after the
                            // row, and the VDI_S_ sum cell at the page foot.
                            XElement ele02_11 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_2_1");
                            if (ele02_11 != null)
                            {
                                ele02_11.Attribute("Name").Value = "";
                                ele02_11.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_1_2_1 == "0" ? "" : FL_Datapoints[intCountDp].VDI_1_2_1;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_11.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_11.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_11.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            // Example: VDI_1_2_2 = "0" prints empty and leaves its total
                            // unchanged, while "12" prints 12 and raises the total by 12.
                            XElement ele02_12 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_2_2");
                            if (ele02_12 != null)
                            {
                                ele02_12.Attribute("Name").Value = "";
                                ele02_12.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_1_2_2 == "0" ? "" : FL_Datapoints[intCountDp].VDI_1_2_2;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_12.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_12.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_12.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            // Each lookup scans the whole list from the front; elements whose Name
                            // was blanked fail the comparison, so used slots are passed over
                            // rather than removed from the list.
                            XElement ele02_13 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_1");
                            if (ele02_13 != null)
                            {
                                ele02_13.Attribute("Name").Value = "";
                                ele02_13.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_1_3_1 == "0" ? "" : FL_Datapoints[intCountDp].VDI_1_3_1;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_13.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_13.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_13.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            // Colours are set only when the datapoint has one; otherwise this cell
                            // keeps the template colour, and since each page is a fresh copy, no
                            // marks carry over from earlier pages.
                            XElement ele02_14 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_2");
                            if (ele02_14 != null)
                            {
                                ele02_14.Attribute("Name").Value = "";
                                ele02_14.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_1_3_2 == "0" ? "" : FL_Datapoints[intCountDp].VDI_1_3_2;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_14.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_14.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_14.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_15 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_3");
                            if (ele02_15 != null)
                            {
                                ele02_15.Attribute("Name").Value = "";
                                ele02_15.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_1_3_3 == "0" ? "" : FL_Datapoints[intCountDp].VDI_1_3_3;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_15.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_15.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_15.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            // A name the template does not contain leaves this cell unfilled,
                            // while the value still enters the totals further down, so sums can
                            // include figures not printed in any row.
                            XElement ele02_16 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_4");
                            if (ele02_16 != null)
                            {
                                ele02_16.Attribute("Name").Value = "";
                                ele02_16.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_1_3_4 == "0" ? "" : FL_Datapoints[intCountDp].VDI_1_3_4;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_16.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_16.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_16.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_17 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_5");
                            if (ele02_17 != null)
                            {
                                ele02_17.Attribute("Name").Value = "";
                                ele02_17.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_1_3_5 == "0" ? "" : FL_Datapoints[intCountDp].VDI_1_3_5;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_17.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_17.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_17.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            // The writes follow the same column order as the carry row and the sum
                            // row, which keeps the three sections easy to compare column by
                            // column.
                            XElement ele02_18 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_1_1");
                            if (ele02_18 != null)
                            {
                                ele02_18.Attribute("Name").Value = "";
                                ele02_18.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_1_1 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_1_1;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_18.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_18.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_18.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            // The zero rule only changes the displayed text; decoration and
                            // colours are still applied, so a struck-through datapoint with "0"
                            // here gives an empty cell that carries the marks.
                            XElement ele02_19 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_1_2");
                            if (ele02_19 != null)
                            {
                                ele02_19.Attribute("Name").Value = "";
                                ele02_19.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_1_2 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_1_2;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_19.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_19.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_19.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_20 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_1");
                            if (ele02_20 != null)
                            {
                                ele02_20.Attribute("Name").Value = "";
                                ele02_20.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_2_1 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_2_1;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_20.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_20.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_20.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_21 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_2");
                            if (ele02_21 != null)
                            {
                                ele02_21.Attribute("Name").Value = "";
                                ele02_21.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_2_2 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_2_2;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_21.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_21.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_21.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }
                            XElement ele02_22 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_3");
                            if (ele02_22 != null)
                            {
                                ele02_22.Attribute("Name").Value = "";
                                ele02_22.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_2_3 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_2_3;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_22.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_22.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_22.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }
                            XElement ele02_23 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_4");
                            if (ele02_23 != null)
                            {
                                ele02_23.Attribute("Name").Value = "";
                                ele02_23.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_2_4 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_2_4;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_23.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_23.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_23.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }
                            XElement ele02_24 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_5");
                            if (ele02_24 != null)
                            {
                                ele02_24.Attribute("Name").Value = "";
                                ele02_24.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_2_5 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_2_5;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_24.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_24.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_24.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }
                            // Each call on the same name during a page returns a different element
                            // until the template's supply runs out, so the k-th data row of a page
                            // uses the k-th remaining element for this column.
                            XElement ele02_25 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_6");
                            if (ele02_25 != null)
                            {
                                ele02_25.Attribute("Name").Value = "";
                                ele02_25.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_2_6 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_2_6;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_25.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_25.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_25.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_26 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_7");
                            if (ele02_26 != null)
                            {
                                ele02_26.Attribute("Name").Value = "";
                                ele02_26.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_2_7 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_2_7;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_26.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_26.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_26.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_27 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_8");
                            if (ele02_27 != null)
                            {
                                ele02_27.Attribute("Name").Value = "";
                                ele02_27.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_2_8 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_2_8;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_27.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_27.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_27.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }
                            // Example: VDI_2_2_9 = "5" on a datapoint with mark_fill set gives
                            // cell text 5, a FillColor of mark_fill.ToString(), and a total for
                            // this column that grows by 5.
                            XElement ele02_28 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_9");
                            if (ele02_28 != null)
                            {
                                ele02_28.Attribute("Name").Value = "";
                                ele02_28.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_2_9 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_2_9;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_28.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_28.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_28.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }
                            XElement ele02_29 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_10");
                            if (ele02_29 != null)
                            {
                                ele02_29.Attribute("Name").Value = "";
                                ele02_29.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_2_10 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_2_10;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_29.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_29.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_29.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_30 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_11");
                            if (ele02_30 != null)
                            {
                                ele02_30.Attribute("Name").Value = "";
                                ele02_30.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_2_11 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_2_11;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_30.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_30.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_30.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_31 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_12");
                            if (ele02_31 != null)
                            {
                                ele02_31.Attribute("Name").Value = "";
                                ele02_31.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_2_12 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_2_12;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_31.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_31.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_31.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_32 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_1");
                            if (ele02_32 != null)
                            {
                                ele02_32.Attribute("Name").Value = "";
                                ele02_32.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_3_1 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_3_1;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_32.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_32.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_32.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_33 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_2");
                            if (ele02_33 != null)
                            {
                                ele02_33.Attribute("Name").Value = "";
                                ele02_33.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_3_2 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_3_2;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_33.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_33.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_33.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            // The cell text and the amount added to the total come from the same
                            // field through different rules: display compares the raw string with
                            // "0", while the total parses it as an int.
                            XElement ele02_34 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_3");
                            if (ele02_34 != null)
                            {
                                ele02_34.Attribute("Name").Value = "";
                                ele02_34.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_3_3 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_3_3;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_34.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_34.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_34.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }
                            XElement ele02_35 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_4");
                            if (ele02_35 != null)
                            {
                                ele02_35.Attribute("Name").Value = "";
                                ele02_35.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_3_4 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_3_4;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_35.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_35.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_35.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_36 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_5");
                            if (ele02_36 != null)
                            {
                                ele02_36.Attribute("Name").Value = "";
                                ele02_36.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_3_5 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_3_5;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_36.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_36.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_36.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_37 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_6");
                            if (ele02_37 != null)
                            {
                                ele02_37.Attribute("Name").Value = "";
                                ele02_37.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_3_6 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_3_6;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_37.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_37.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_37.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_38 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_7");
                            // Example: VDI_2_3_7 = " 7" with a leading space is shown with the
                            // space and adds 7 to the total, because int.TryParse allows
                            // surrounding whitespace.
                            if (ele02_38 != null)
                            {
                                ele02_38.Attribute("Name").Value = "";
                                ele02_38.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_3_7 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_3_7;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_38.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_38.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_38.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_39 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_8");
                            if (ele02_39 != null)
                            {
                                ele02_39.Attribute("Name").Value = "";
                                ele02_39.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_3_8 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_3_8;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_39.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_39.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_39.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_40 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_9");
                            if (ele02_40 != null)
                            {
                                ele02_40.Attribute("Name").Value = "";
                                ele02_40.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_3_9 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_3_9;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_40.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_40.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_40.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_41 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_1");
                            if (ele02_41 != null)
                            {
                                ele02_41.Attribute("Name").Value = "";
                                ele02_41.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_4_1 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_4_1;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_41.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_41.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_41.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_42 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_2");
                            if (ele02_42 != null)
                            {
                                ele02_42.Attribute("Name").Value = "";
                                ele02_42.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_4_2 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_4_2;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_42.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_42.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_42.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            // Marked datapoints need the template element to carry FontDecoration,
                            // FillColor and StrokeColor attributes, since their Values are set
                            // directly; unmarked datapoints never touch those attributes.
                            XElement ele02_43 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_3");
                            if (ele02_43 != null)
                            {
                                ele02_43.Attribute("Name").Value = "";
                                ele02_43.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_4_3 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_4_3;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_43.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_43.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_43.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_44 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_4");
                            if (ele02_44 != null)
                            {
                                ele02_44.Attribute("Name").Value = "";
                                ele02_44.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_4_4 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_4_4;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_44.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_44.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_44.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_45 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_5");
                            if (ele02_45 != null)
                            {
                                ele02_45.Attribute("Name").Value = "";
                                ele02_45.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_4_5 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_4_5;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_45.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_45.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_45.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_46 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_1");
                            if (ele02_46 != null)
                            {
                                ele02_46.Attribute("Name").Value = "";
                                ele02_46.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_5_1 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_5_1;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_46.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_46.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_46.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_47 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_2");
                            if (ele02_47 != null)
                            {
                                ele02_47.Attribute("Name").Value = "";
                                ele02_47.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_5_2 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_5_2;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_47.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_47.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_47.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_48 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_3");
                            if (ele02_48 != null)
                            {
                                ele02_48.Attribute("Name").Value = "";
                                ele02_48.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_5_3 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_5_3;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_48.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_48.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_48.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }
                            // Example for VDI_2_5_4: values "1.5" and "2" are shown as 1.5 and 2,
                            // but the total grows only by 2, because "1.5" does not parse as an
                            // int.
                            XElement ele02_49 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_4");
                            if (ele02_49 != null)
                            {
                                ele02_49.Attribute("Name").Value = "";
                                ele02_49.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_5_4 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_5_4;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_49.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_49.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_49.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_50 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_1");
                            if (ele02_50 != null)
                            {
                                ele02_50.Attribute("Name").Value = "";
                                ele02_50.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_6_1 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_6_1;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_50.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_50.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_50.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_51 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_2");
                            if (ele02_51 != null)
                            {
                                ele02_51.Attribute("Name").Value = "";
                                ele02_51.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_6_2 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_6_2;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_51.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_51.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_51.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_52 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_3");
                            if (ele02_52 != null)
                            {
                                ele02_52.Attribute("Name").Value = "";
                                ele02_52.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_6_3 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_6_3;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_52.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_52.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_52.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            // Example: VDI_2_6_4 = "-3" is shown as -3 and lowers this column's
                            // total by 3.
                            XElement ele02_53 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_4");
                            if (ele02_53 != null)
                            {
                                ele02_53.Attribute("Name").Value = "";
                                ele02_53.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_6_4 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_6_4;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_53.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_53.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_53.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_54 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_5");
                            if (ele02_54 != null)
                            {
                                ele02_54.Attribute("Name").Value = "";
                                ele02_54.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_6_5 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_6_5;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_54.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_54.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_54.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_55 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_7_1");
                            if (ele02_55 != null)
                            {
                                ele02_55.Attribute("Name").Value = "";
                                ele02_55.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_2_7_1 == "0" ? "" : FL_Datapoints[intCountDp].VDI_2_7_1;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_55.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_55.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_55.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_56 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_1");
                            if (ele02_56 != null)
                            {
                                ele02_56.Attribute("Name").Value = "";
                                ele02_56.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_3_1_1 == "0" ? "" : FL_Datapoints[intCountDp].VDI_3_1_1;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_56.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_56.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_56.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }

                            }

                            XElement ele02_57 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_2");
                            if (ele02_57 != null)
                            {
                                ele02_57.Attribute("Name").Value = "";
                                ele02_57.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_3_1_2 == "0" ? "" : FL_Datapoints[intCountDp].VDI_3_1_2;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_57.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_57.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_57.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            // Example: VDI_3_1_3 = "007" is shown as 007 but adds 7, and the sum
                            // cell later prints the total as a plain number with no leading zeros.
                            XElement ele02_58 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_3");
                            if (ele02_58 != null)
                            {
                                ele02_58.Attribute("Name").Value = "";
                                ele02_58.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_3_1_3 == "0" ? "" : FL_Datapoints[intCountDp].VDI_3_1_3;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_58.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_58.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_58.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_59 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_4");
                            if (ele02_59 != null)
                            {
                                ele02_59.Attribute("Name").Value = "";
                                ele02_59.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_3_1_4 == "0" ? "" : FL_Datapoints[intCountDp].VDI_3_1_4;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_59.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_59.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_59.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_60 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_5");
                            if (ele02_60 != null)
                            {
                                ele02_60.Attribute("Name").Value = "";
                                ele02_60.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_3_1_5 == "0" ? "" : FL_Datapoints[intCountDp].VDI_3_1_5;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_60.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_60.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_60.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            XElement ele02_61 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_6");
                            if (ele02_61 != null)
                            {
                                ele02_61.Attribute("Name").Value = "";
                                // Last cell of the data row. What follows updates the running
                                // totals from the same datapoint before intCountDp advances.
                                ele02_61.Attribute("Text").Value = FL_Datapoints[intCountDp].VDI_3_1_6 == "0" ? "" : FL_Datapoints[intCountDp].VDI_3_1_6;

                                //Richtige härtegradzugehörigkeit wegen strikethrough 
                                if (FL_Datapoints[intCountDp].mark_style == "strikethrough")
                                {
                                    ele02_61.Attribute("FontDecoration").Value = "Strikethrough";
                                }

                                if (FL_Datapoints[intCountDp].mark_fill != null)
                                {
                                    //marked colors
                                    ele02_61.Attribute("FillColor").Value = FL_Datapoints[intCountDp].mark_fill.ToString();
                                }

                                if (FL_Datapoints[intCountDp].mark_stroke != null)
                                {
                                    //marked colors
                                    ele02_61.Attribute("StrokeColor").Value = FL_Datapoints[intCountDp].mark_stroke.ToString();
                                }
                            }

                            // Adds this datapoint to the running totals column by column.
                            // int.TryParse sets its out value to 0 on failure and its result is
                            // ignored, so an empty, null, decimal such as 1.5 or out-of-range
                            // value adds nothing. Example: datapoint "3" and total "5" give "8";
                            // datapoint "" and total "5" give "5".
                            int.TryParse(FL_Datapoints[intCountDp].VDI_1_1_1, out int Temp1);
                            // Parsing uses the current culture with integer style, so surrounding
                            // spaces and a leading sign are accepted: " 4 " adds 4 and "-2"
                            // subtracts 2.
                            int.TryParse(TemporaryDataPoint.VDI_1_1_1, out int Temp2);
                            // Stored back as a string and parsed again for the next datapoint.
                            // After the first datapoint every total is a plain integer string,
                            // even if its starting value could not be parsed.
                            TemporaryDataPoint.VDI_1_1_1 = (Temp1 + Temp2).ToString();

                            // Temp1 and Temp2 are reused for every column; each pair of TryParse
                            // calls overwrites both before the sum is taken, so no value from the
                            // previous column leaks in.
                            int.TryParse(FL_Datapoints[intCountDp].VDI_1_1_2, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_1_1_2, out Temp2);
                            TemporaryDataPoint.VDI_1_1_2 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_1_1_3, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_1_1_3, out Temp2);
                            TemporaryDataPoint.VDI_1_1_3 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_1_1_4, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_1_1_4, out Temp2);
                            TemporaryDataPoint.VDI_1_1_4 = (Temp1 + Temp2).ToString();

                            // Totals are added regardless of mark_style, so struck-through
                            // datapoints count in the sums just like unmarked ones.
                            int.TryParse(FL_Datapoints[intCountDp].VDI_1_2_1, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_1_2_1, out Temp2);
                            TemporaryDataPoint.VDI_1_2_1 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_1_2_2, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_1_2_2, out Temp2);
                            TemporaryDataPoint.VDI_1_2_2 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_1_3_1, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_1_3_1, out Temp2);
                            TemporaryDataPoint.VDI_1_3_1 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_1_3_2, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_1_3_2, out Temp2);
                            TemporaryDataPoint.VDI_1_3_2 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_1_3_3, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_1_3_3, out Temp2);
                            TemporaryDataPoint.VDI_1_3_3 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_1_3_4, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_1_3_4, out Temp2);
                            TemporaryDataPoint.VDI_1_3_4 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_1_3_5, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_1_3_5, out Temp2);
                            TemporaryDataPoint.VDI_1_3_5 = (Temp1 + Temp2).ToString();

                            // Each column has its own total, so the order in which columns are
                            // summed does not change any result.
                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_1_1, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_1_1, out Temp2);
                            TemporaryDataPoint.VDI_2_1_1 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_1_2, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_1_2, out Temp2);
                            TemporaryDataPoint.VDI_2_1_2 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_2_1, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_2_1, out Temp2);
                            TemporaryDataPoint.VDI_2_2_1 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_2_2, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_2_2, out Temp2);
                            TemporaryDataPoint.VDI_2_2_2 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_2_3, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_2_3, out Temp2);
                            TemporaryDataPoint.VDI_2_2_3 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_2_4, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_2_4, out Temp2);
                            TemporaryDataPoint.VDI_2_2_4 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_2_5, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_2_5, out Temp2);
                            TemporaryDataPoint.VDI_2_2_5 = (Temp1 + Temp2).ToString();

                            // Example: three datapoints with VDI_2_2_6 of "2", "x" and "5" move
                            // the total to "2", "2" and then "7", while the three rows print 2, x
                            // and 5.
                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_2_6, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_2_6, out Temp2);
                            TemporaryDataPoint.VDI_2_2_6 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_2_7, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_2_7, out Temp2);
                            TemporaryDataPoint.VDI_2_2_7 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_2_8, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_2_8, out Temp2);
                            TemporaryDataPoint.VDI_2_2_8 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_2_9, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_2_9, out Temp2);
                            TemporaryDataPoint.VDI_2_2_9 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_2_10, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_2_10, out Temp2);
                            TemporaryDataPoint.VDI_2_2_10 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_2_11, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_2_11, out Temp2);
                            TemporaryDataPoint.VDI_2_2_11 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_2_12, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_2_12, out Temp2);
                            TemporaryDataPoint.VDI_2_2_12 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_3_1, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_3_1, out Temp2);
                            TemporaryDataPoint.VDI_2_3_1 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_3_2, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_3_2, out Temp2);
                            TemporaryDataPoint.VDI_2_3_2 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_3_3, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_3_3, out Temp2);
                            TemporaryDataPoint.VDI_2_3_3 = (Temp1 + Temp2).ToString();

                            // Parse failures add 0, so a total only falls when some datapoint
                            // holds a negative number.
                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_3_4, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_3_4, out Temp2);
                            TemporaryDataPoint.VDI_2_3_4 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_3_5, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_3_5, out Temp2);
                            TemporaryDataPoint.VDI_2_3_5 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_3_6, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_3_6, out Temp2);
                            TemporaryDataPoint.VDI_2_3_6 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_3_7, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_3_7, out Temp2);
                            TemporaryDataPoint.VDI_2_3_7 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_3_8, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_3_8, out Temp2);
                            TemporaryDataPoint.VDI_2_3_8 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_3_9, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_3_9, out Temp2);
                            TemporaryDataPoint.VDI_2_3_9 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_4_1, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_4_1, out Temp2);
                            TemporaryDataPoint.VDI_2_4_1 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_4_2, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_4_2, out Temp2);
                            TemporaryDataPoint.VDI_2_4_2 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_4_3, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_4_3, out Temp2);
                            TemporaryDataPoint.VDI_2_4_3 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_4_4, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_4_4, out Temp2);
                            TemporaryDataPoint.VDI_2_4_4 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_4_5, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_4_5, out Temp2);
                            TemporaryDataPoint.VDI_2_4_5 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_5_1, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_5_1, out Temp2);
                            TemporaryDataPoint.VDI_2_5_1 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_5_2, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_5_2, out Temp2);
                            TemporaryDataPoint.VDI_2_5_2 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_5_3, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_5_3, out Temp2);
                            TemporaryDataPoint.VDI_2_5_3 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_5_4, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_5_4, out Temp2);
                            TemporaryDataPoint.VDI_2_5_4 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_6_1, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_6_1, out Temp2);
                            TemporaryDataPoint.VDI_2_6_1 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_6_2, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_6_2, out Temp2);
                            TemporaryDataPoint.VDI_2_6_2 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_6_3, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_6_3, out Temp2);
                            TemporaryDataPoint.VDI_2_6_3 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_6_4, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_6_4, out Temp2);
                            TemporaryDataPoint.VDI_2_6_4 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_6_5, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_6_5, out Temp2);
                            TemporaryDataPoint.VDI_2_6_5 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_2_7_1, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_2_7_1, out Temp2);
                            TemporaryDataPoint.VDI_2_7_1 = (Temp1 + Temp2).ToString();

                            // After VDI_3_1_6 below, every one of the 55 numeric totals has been
                            // updated for this datapoint.
                            int.TryParse(FL_Datapoints[intCountDp].VDI_3_1_1, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_3_1_1, out Temp2);
                            TemporaryDataPoint.VDI_3_1_1 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_3_1_2, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_3_1_2, out Temp2);
                            TemporaryDataPoint.VDI_3_1_2 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_3_1_3, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_3_1_3, out Temp2);
                            TemporaryDataPoint.VDI_3_1_3 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_3_1_4, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_3_1_4, out Temp2);
                            TemporaryDataPoint.VDI_3_1_4 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_3_1_5, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_3_1_5, out Temp2);
                            TemporaryDataPoint.VDI_3_1_5 = (Temp1 + Temp2).ToString();

                            int.TryParse(FL_Datapoints[intCountDp].VDI_3_1_6, out Temp1);
                            int.TryParse(TemporaryDataPoint.VDI_3_1_6, out Temp2);
                            TemporaryDataPoint.VDI_3_1_6 = (Temp1 + Temp2).ToString();

                            // Advancing only here, in the data branch, is what lets the carry row
                            // take a slot without consuming a datapoint. It also leaves intCountDp
                            // pointing at the first unplaced datapoint, which the next page's
                            // header reads.
                            intCountDp++;

                        }
                        #endregion
                    }
                }

                #region Summenfelder der Seite füllen

                //Suchen...
                XElement ele03_01 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_POINTER");
                // The sum row is filled once per page after all 26 slots, whether or not the page
                // was full. Its Names start with VDI_S_, which no row lookup uses, so row
                // placeholders are never taken for sums.
                if (ele03_01 != null)
                {
                    ele03_01.Attribute("Name").Value = "";
                    // The text columns of the sum row are emptied, and their Names are blanked
                    // like every other filled placeholder.
                    ele03_01.Attribute("Text").Value = "";
                }

                XElement ele03_02 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_KEY");
                if (ele03_02 != null)
                {
                    ele03_02.Attribute("Name").Value = "";
                    ele03_02.Attribute("Text").Value = "";
                }

                XElement ele03_03 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_LABEL");
                if (ele03_03 != null)
                {
                    ele03_03.Attribute("Name").Value = "";
                    ele03_03.Attribute("Text").Value = "";
                }

                XElement ele03_04 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_NOTE");
                if (ele03_04 != null)
                {
                    ele03_04.Attribute("Name").Value = "";
                    ele03_04.Attribute("Text").Value = "";
                }

                XElement ele03_05 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_WARNING");
                if (ele03_05 != null)
                {
                    ele03_05.Attribute("Name").Value = "";
                    ele03_05.Attribute("Text").Value = "";
                }

                XElement ele03_06 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_COMMUNICATION");
                if (ele03_06 != null)
                {
                    ele03_06.Attribute("Name").Value = "";
                    ele03_06.Attribute("Text").Value = "";
                }

                // Sum cells show cumulative totals through the last datapoint on this page, not
                // page subtotals. Example: if page 1 ends with a total of 14 and page 2 adds 6,
                // page 2's sum cell shows 20 while its carry row shows 14.
                XElement ele03_07 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_1_1");
                if (ele03_07 != null)
                {
                    ele03_07.Attribute("Name").Value = "";
                    ele03_07.Attribute("Text").Value = TemporaryDataPoint.VDI_1_1_1 == "0" ? "" : TemporaryDataPoint.VDI_1_1_1;
                }

                XElement ele03_08 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_1_2");
                if (ele03_08 != null)
                {
                    ele03_08.Attribute("Name").Value = "";
                    // The sum row and the next page's carry row both read TemporaryDataPoint with
                    // no datapoint added in between, so they always show the same figures.
                    ele03_08.Attribute("Text").Value = TemporaryDataPoint.VDI_1_1_2 == "0" ? "" : TemporaryDataPoint.VDI_1_1_2;
                }

                XElement ele03_09 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_1_3");
                if (ele03_09 != null)
                {
                    ele03_09.Attribute("Name").Value = "";
                    ele03_09.Attribute("Text").Value = TemporaryDataPoint.VDI_1_1_3 == "0" ? "" : TemporaryDataPoint.VDI_1_1_3;
                }

                XElement ele03_10 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_1_4");
                if (ele03_10 != null)
                {
                    ele03_10.Attribute("Name").Value = "";
                    ele03_10.Attribute("Text").Value = TemporaryDataPoint.VDI_1_1_4 == "0" ? "" : TemporaryDataPoint.VDI_1_1_4;
                }


                XElement ele03_11 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_2_1");
                if (ele03_11 != null)
                {
                    ele03_11.Attribute("Name").Value = "";
                    // Zero totals print empty here as well, so a sum cell is blank while its
                    // column holds only zeros or unparsable entries.
                    ele03_11.Attribute("Text").Value = TemporaryDataPoint.VDI_1_2_1 == "0" ? "" : TemporaryDataPoint.VDI_1_2_1;
                }

                XElement ele03_12 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_2_2");
                if (ele03_12 != null)
                {
                    ele03_12.Attribute("Name").Value = "";
                    ele03_12.Attribute("Text").Value = TemporaryDataPoint.VDI_1_2_2 == "0" ? "" : TemporaryDataPoint.VDI_1_2_2;
                }

                XElement ele03_13 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_3_1");
                if (ele03_13 != null)
                {
                    ele03_13.Attribute("Name").Value = "";
                    ele03_13.Attribute("Text").Value = TemporaryDataPoint.VDI_1_3_1 == "0" ? "" : TemporaryDataPoint.VDI_1_3_1;
                }

                XElement ele03_14 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_3_2");
                if (ele03_14 != null)
                {
                    ele03_14.Attribute("Name").Value = "";
                    ele03_14.Attribute("Text").Value = TemporaryDataPoint.VDI_1_3_2 == "0" ? "" : TemporaryDataPoint.VDI_1_3_2;
                }

                XElement ele03_15 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_3_3");
                if (ele03_15 != null)
                {
                    ele03_15.Attribute("Name").Value = "";
                    ele03_15.Attribute("Text").Value = TemporaryDataPoint.VDI_1_3_3 == "0" ? "" : TemporaryDataPoint.VDI_1_3_3;
                }

                XElement ele03_16 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_3_4");
                if (ele03_16 != null)
                {
                    ele03_16.Attribute("Name").Value = "";
                    ele03_16.Attribute("Text").Value = TemporaryDataPoint.VDI_1_3_4 == "0" ? "" : TemporaryDataPoint.VDI_1_3_4;
                }

                XElement ele03_17 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_3_5");
                if (ele03_17 != null)
                {
                    ele03_17.Attribute("Name").Value = "";
                    ele03_17.Attribute("Text").Value = TemporaryDataPoint.VDI_1_3_5 == "0" ? "" : TemporaryDataPoint.VDI_1_3_5;
                }

                XElement ele03_18 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_1_1");
                if (ele03_18 != null)
                {
                    ele03_18.Attribute("Name").Value = "";
                    // Each VDI_S_ name is looked up once per page, so the template needs one such
                    // placeholder per column; any further ones keep their template text.
                    ele03_18.Attribute("Text").Value = TemporaryDataPoint.VDI_2_1_1 == "0" ? "" : TemporaryDataPoint.VDI_2_1_1;
                }

                XElement ele03_19 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_1_2");
                if (ele03_19 != null)
                {
                    ele03_19.Attribute("Name").Value = "";
                    ele03_19.Attribute("Text").Value = TemporaryDataPoint.VDI_2_1_2 == "0" ? "" : TemporaryDataPoint.VDI_2_1_2;
                }

                XElement ele03_20 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_1");
                if (ele03_20 != null)
                {
                    ele03_20.Attribute("Name").Value = "";
                    ele03_20.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_1 == "0" ? "" : TemporaryDataPoint.VDI_2_2_1;
                }

                XElement ele03_21 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_2");
                if (ele03_21 != null)
                {
                    ele03_21.Attribute("Name").Value = "";
                    ele03_21.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_2 == "0" ? "" : TemporaryDataPoint.VDI_2_2_2;
                }

                XElement ele03_22 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_3");
                if (ele03_22 != null)
                {
                    ele03_22.Attribute("Name").Value = "";
                    ele03_22.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_3 == "0" ? "" : TemporaryDataPoint.VDI_2_2_3;
                }

                XElement ele03_23 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_4");
                if (ele03_23 != null)
                {
                    ele03_23.Attribute("Name").Value = "";
                    ele03_23.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_4 == "0" ? "" : TemporaryDataPoint.VDI_2_2_4;
                }

                XElement ele03_24 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_5");
                if (ele03_24 != null)
                {
                    ele03_24.Attribute("Name").Value = "";
                    ele03_24.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_5 == "0" ? "" : TemporaryDataPoint.VDI_2_2_5;
                }

                XElement ele03_25 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_6");
                if (ele03_25 != null)
                {
                    ele03_25.Attribute("Name").Value = "";
                    // Example: 30 datapoints each with VDI_2_2_6 = "1" give a page 1 sum of 26, a
                    // page 2 carry of 26 and a page 2 sum of 30.
                    ele03_25.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_6 == "0" ? "" : TemporaryDataPoint.VDI_2_2_6;
                }


                XElement ele03_26 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_7");
                if (ele03_26 != null)
                {
                    ele03_26.Attribute("Name").Value = "";
                    ele03_26.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_7 == "0" ? "" : TemporaryDataPoint.VDI_2_2_7;
                }

                XElement ele03_27 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_8");
                if (ele03_27 != null)
                {
                    ele03_27.Attribute("Name").Value = "";
                    ele03_27.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_8 == "0" ? "" : TemporaryDataPoint.VDI_2_2_8;
                }

                XElement ele03_28 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_9");
                if (ele03_28 != null)
                {
                    ele03_28.Attribute("Name").Value = "";
                    ele03_28.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_9 == "0" ? "" : TemporaryDataPoint.VDI_2_2_9;
                }


                XElement ele03_29 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_10");
                if (ele03_29 != null)
                {
                    ele03_29.Attribute("Name").Value = "";
                    ele03_29.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_10 == "0" ? "" : TemporaryDataPoint.VDI_2_2_10;
                }

                XElement ele03_30 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_11");
                if (ele03_30 != null)
                {
                    ele03_30.Attribute("Name").Value = "";
                    ele03_30.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_11 == "0" ? "" : TemporaryDataPoint.VDI_2_2_11;
                }

                XElement ele03_31 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_12");
                if (ele03_31 != null)
                {
                    ele03_31.Attribute("Name").Value = "";
                    ele03_31.Attribute("Text").Value = TemporaryDataPoint.VDI_2_2_12 == "0" ? "" : TemporaryDataPoint.VDI_2_2_12;
                }

                XElement ele03_32 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_1");
                if (ele03_32 != null)
                {
                    ele03_32.Attribute("Name").Value = "";
                    ele03_32.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_1 == "0" ? "" : TemporaryDataPoint.VDI_2_3_1;
                }

                XElement ele03_33 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_2");
                if (ele03_33 != null)
                {
                    ele03_33.Attribute("Name").Value = "";
                    ele03_33.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_2 == "0" ? "" : TemporaryDataPoint.VDI_2_3_2;
                }

                XElement ele03_34 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_3");
                if (ele03_34 != null)
                {
                    ele03_34.Attribute("Name").Value = "";
                    ele03_34.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_3 == "0" ? "" : TemporaryDataPoint.VDI_2_3_3;
                }

                XElement ele03_35 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_4");
                if (ele03_35 != null)
                {
                    ele03_35.Attribute("Name").Value = "";
                    ele03_35.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_4 == "0" ? "" : TemporaryDataPoint.VDI_2_3_4;
                }

                XElement ele03_36 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_5");
                if (ele03_36 != null)
                {
                    ele03_36.Attribute("Name").Value = "";
                    ele03_36.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_5 == "0" ? "" : TemporaryDataPoint.VDI_2_3_5;
                }

                XElement ele03_37 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_6");
                if (ele03_37 != null)
                {
                    ele03_37.Attribute("Name").Value = "";
                    ele03_37.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_6 == "0" ? "" : TemporaryDataPoint.VDI_2_3_6;
                }

                XElement ele03_38 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_7");
                if (ele03_38 != null)
                {
                    ele03_38.Attribute("Name").Value = "";
                    ele03_38.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_7 == "0" ? "" : TemporaryDataPoint.VDI_2_3_7;
                }

                XElement ele03_39 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_8");
                if (ele03_39 != null)
                {
                    ele03_39.Attribute("Name").Value = "";
                    ele03_39.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_8 == "0" ? "" : TemporaryDataPoint.VDI_2_3_8;
                }

                XElement ele03_40 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_9");
                if (ele03_40 != null)
                {
                    ele03_40.Attribute("Name").Value = "";
                    ele03_40.Attribute("Text").Value = TemporaryDataPoint.VDI_2_3_9 == "0" ? "" : TemporaryDataPoint.VDI_2_3_9;
                }

                XElement ele03_41 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_4_1");
                if (ele03_41 != null)
                {
                    ele03_41.Attribute("Name").Value = "";
                    ele03_41.Attribute("Text").Value = TemporaryDataPoint.VDI_2_4_1 == "0" ? "" : TemporaryDataPoint.VDI_2_4_1;
                }

                XElement ele03_42 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_4_2");
                if (ele03_42 != null)
                {
                    ele03_42.Attribute("Name").Value = "";
                    ele03_42.Attribute("Text").Value = TemporaryDataPoint.VDI_2_4_2 == "0" ? "" : TemporaryDataPoint.VDI_2_4_2;
                }

                XElement ele03_43 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_4_3");
                if (ele03_43 != null)
                {
                    ele03_43.Attribute("Name").Value = "";
                    ele03_43.Attribute("Text").Value = TemporaryDataPoint.VDI_2_4_3 == "0" ? "" : TemporaryDataPoint.VDI_2_4_3;
                }

                XElement ele03_44 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_4_4");
                if (ele03_44 != null)
                {
                    ele03_44.Attribute("Name").Value = "";
                    ele03_44.Attribute("Text").Value = TemporaryDataPoint.VDI_2_4_4 == "0" ? "" : TemporaryDataPoint.VDI_2_4_4;
                }

                // Example: on the last page of a 52-item list this sum cell shows the VDI_2_4_5
                // total of all 52 datapoints.
                XElement ele03_45 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_4_5");
                if (ele03_45 != null)
                {
                    ele03_45.Attribute("Name").Value = "";
                    ele03_45.Attribute("Text").Value = TemporaryDataPoint.VDI_2_4_5 == "0" ? "" : TemporaryDataPoint.VDI_2_4_5;
                }

                XElement ele03_46 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_5_1");
                if (ele03_46 != null)
                {
                    ele03_46.Attribute("Name").Value = "";
                    ele03_46.Attribute("Text").Value = TemporaryDataPoint.VDI_2_5_1 == "0" ? "" : TemporaryDataPoint.VDI_2_5_1;
                }

                XElement ele03_47 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_5_2");
                if (ele03_47 != null)
                {
                    ele03_47.Attribute("Name").Value = "";
                    ele03_47.Attribute("Text").Value = TemporaryDataPoint.VDI_2_5_2 == "0" ? "" : TemporaryDataPoint.VDI_2_5_2;
                }

                XElement ele03_48 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_5_3");
                if (ele03_48 != null)
                {
                    ele03_48.Attribute("Name").Value = "";
                    ele03_48.Attribute("Text").Value = TemporaryDataPoint.VDI_2_5_3 == "0" ? "" : TemporaryDataPoint.VDI_2_5_3;
                }

                XElement ele03_49 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_5_4");
                if (ele03_49 != null)
                {
                    ele03_49.Attribute("Name").Value = "";
                    ele03_49.Attribute("Text").Value = TemporaryDataPoint.VDI_2_5_4 == "0" ? "" : TemporaryDataPoint.VDI_2_5_4;
                }

                XElement ele03_50 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_6_1");
                if (ele03_50 != null)
                {
                    ele03_50.Attribute("Name").Value = "";
                    ele03_50.Attribute("Text").Value = TemporaryDataPoint.VDI_2_6_1 == "0" ? "" : TemporaryDataPoint.VDI_2_6_1;
                }

                XElement ele03_51 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_6_2");
                if (ele03_51 != null)
                {
                    ele03_51.Attribute("Name").Value = "";
                    ele03_51.Attribute("Text").Value = TemporaryDataPoint.VDI_2_6_2 == "0" ? "" : TemporaryDataPoint.VDI_2_6_2;
                }

                XElement ele03_52 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_6_3");
                if (ele03_52 != null)
                {
                    ele03_52.Attribute("Name").Value = "";
                    ele03_52.Attribute("Text").Value = TemporaryDataPoint.VDI_2_6_3 == "0" ? "" : TemporaryDataPoint.VDI_2_6_3;
                }

                XElement ele03_53 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_6_4");
                if (ele03_53 != null)
                {
                    ele03_53.Attribute("Name").Value = "";
                    ele03_53.Attribute("Text").Value = TemporaryDataPoint.VDI_2_6_4 == "0" ? "" : TemporaryDataPoint.VDI_2_6_4;
                }

                XElement ele03_54 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_6_5");
                if (ele03_54 != null)
                {
                    ele03_54.Attribute("Name").Value = "";
                    ele03_54.Attribute("Text").Value = TemporaryDataPoint.VDI_2_6_5 == "0" ? "" : TemporaryDataPoint.VDI_2_6_5;
                }

                XElement ele03_55 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_7_1");
                if (ele03_55 != null)
                {
                    ele03_55.Attribute("Name").Value = "";
                    ele03_55.Attribute("Text").Value = TemporaryDataPoint.VDI_2_7_1 == "0" ? "" : TemporaryDataPoint.VDI_2_7_1;
                }

                // The VDI_3_1 sums close the row; all sum cells on a page read the same object and
                // so reflect the same set of datapoints.
                XElement ele03_56 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_1_1");
                if (ele03_56 != null)
                {
                    ele03_56.Attribute("Name").Value = "";
                    ele03_56.Attribute("Text").Value = TemporaryDataPoint.VDI_3_1_1 == "0" ? "" : TemporaryDataPoint.VDI_3_1_1;
                }

                XElement ele03_57 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_1_2");
                if (ele03_57 != null)
                {
                    ele03_57.Attribute("Name").Value = "";
                    ele03_57.Attribute("Text").Value = TemporaryDataPoint.VDI_3_1_2 == "0" ? "" : TemporaryDataPoint.VDI_3_1_2;
                }

                XElement ele03_58 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_1_3");
                if (ele03_58 != null)
                {
                    ele03_58.Attribute("Name").Value = "";
                    ele03_58.Attribute("Text").Value = TemporaryDataPoint.VDI_3_1_3 == "0" ? "" : TemporaryDataPoint.VDI_3_1_3;
                }

                XElement ele03_59 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_1_4");
                if (ele03_59 != null)
                {
                    ele03_59.Attribute("Name").Value = "";
                    ele03_59.Attribute("Text").Value = TemporaryDataPoint.VDI_3_1_4 == "0" ? "" : TemporaryDataPoint.VDI_3_1_4;
                }

                XElement ele03_60 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_1_5");
                if (ele03_60 != null)
                {
                    ele03_60.Attribute("Name").Value = "";
                    ele03_60.Attribute("Text").Value = TemporaryDataPoint.VDI_3_1_5 == "0" ? "" : TemporaryDataPoint.VDI_3_1_5;
                }

                XElement ele03_61 = listXEl.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_1_6");
                if (ele03_61 != null)
                {
                    ele03_61.Attribute("Name").Value = "";
                    // Last sum cell; after it the page is complete in memory and is written out
                    // next.
                    ele03_61.Attribute("Text").Value = TemporaryDataPoint.VDI_3_1_6 == "0" ? "" : TemporaryDataPoint.VDI_3_1_6;
                }

                // Writes the changed tree back over this page's copy. XElement.Load either returns
                // an element or throws, so doc is not null here and the save runs whenever this
                // point is reached.
                doc?.Save(G_ProjectCache.G.Path + @"\XFilesProject\" + MyProject.ID + ".xml");

                // Set after the save so it only affects the next page: that page's slot 0 becomes
                // the carry row and its header condition stays true.
                removeElements = true; //auf der nächsten Seite zuerst die Überträge eintragen

                #endregion

                #endregion
            }
        }
        #endregion
    }
}
