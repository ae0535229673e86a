/*
 * Builds function-list sheets from the datapoints whose PageID matches a child of the given node.
 * There is one group per S_KEY_SYSTEM_NAME, and each group fills copies of the FL2021.xml template
 * that are added as children. A sheet has 26 row slots; sheets after a group's first open with a
 * carry-over row and take 25 datapoints. Textboxes whose Description contains "Evaluation" are
 * looked up by Name, and clearing the Name of each filled box makes the next lookup reach the next
 * row. VDI columns are summed in last_folder_dp, which feeds carry-over rows and the VDI_S_
 * totals; u_ and folder_hasDP carry position and carry-over state across sheets.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// Node's direct children are the pages that datapoints point to through PageID. The new
        /// sheet nodes are appended to that same Node.Children list, but only after the filtering
        /// loop has finished reading it. Nothing is returned: the results are the new tree nodes
        /// and one XML file per sheet under the project cache path. An empty datapoint list, or one
        /// whose PageIDs match no child, creates nothing. Nodes and files are added one sheet at a
        /// time, so sheets finished before an exception stay in place.
        /// </summary>
        public void InsertFLDatapoints21(TreeNodeProject Node, List<DatapointFL21> FL_Datapoints)
        {
            //Create folders
            List<DatapointFL21> filteredList_pagenr = new List<DatapointFL21>();
            //Only 26 datapoints are allowed per FL21 schema. If there are more than 26 datapoints for an schema create more schemas
            FL_Datapoints = SortFL21(FL_Datapoints);
            // FL_Datapoints now holds the list SortFL21 returned, and FindAll keeps list order. So
            // the result is grouped by child in Node.Children order and, within one child, keeps
            // that returned order. A datapoint whose PageID matches two children with the same ID
            // text is added twice. One that matches no child is dropped and never reaches a sheet.
            foreach (TreeNodeProject subnode in Node.Children)
            {
                // PageID is compared with ordinal string equality against ID.ToString(), so it
                // must match that text exactly. A value that differs only in letter case, or by a
                // trailing space, matches no child.
                filteredList_pagenr.AddRange(FL_Datapoints.FindAll(x => x.PageID == subnode.ID.ToString()));
            }

            // With no matching datapoint the method ends here, before any template is copied or
            // any node is added.
            if (filteredList_pagenr.Count() > 0)
            {
                // S_FOLDER_FL holds each distinct S_KEY_SYSTEM_NAME once, in order of first
                // appearance, and every entry becomes one group of sheets. For names A, B, A in
                // filteredList_pagenr it holds A then B. So all sheets for A are built before any
                // for B, even though one A datapoint comes after the B one.
                List<string> S_FOLDER_FL = new List<string>();
                foreach (DatapointFL21 item in filteredList_pagenr)
                {
                    // Contains compares strings by value and accepts null, so datapoints with a
                    // null system name form a single group. The == filter below matches null with
                    // null, and the sheets of that group get a null Name. Names that differ only
                    // in letter case stay separate groups.
                    if (!S_FOLDER_FL.Contains(item.S_KEY_SYSTEM_NAME))
                        S_FOLDER_FL.Add(item.S_KEY_SYSTEM_NAME);
                }

                // _i starts at 1 and is advanced once per sheet created, across all groups, at the
                // end of the sheet loop.
                int _i = 1;
                // u_, folder_hasDP and last_folder_dp are declared inside this loop, so row
                // numbering, carry-over state and totals start afresh for every group.
                foreach (string _folder in S_FOLDER_FL)
                {
                    List<DatapointFL21> filteredList_folder = new List<DatapointFL21>();
                    // FindAll keeps the order of filteredList_pagenr, so a group's rows follow
                    // page order first and then SortFL21 order. The list is never empty, because
                    // the group name was read from one of its own items. That is what lets
                    // filteredList_folder[0] and filteredList_folder[u_] be read without a count
                    // check.
                    filteredList_folder.AddRange(filteredList_pagenr.FindAll(x => x.S_KEY_SYSTEM_NAME == _folder));

                    // folder_count ends as the number of sheets this group needs, never less than
                    // 1.
                    int folder_count = 0;
                    bool isMoreThan26 = false;
                    // The first sheet takes 26 datapoints, so a group of exactly 26 still fits on
                    // one sheet, and 27 is the smallest count that needs a second.
                    if (filteredList_folder.Count() > 26)
                    {
                        isMoreThan26 = true;
                    }
                    if (isMoreThan26)
                    {
                        // For more than 26 points the sheet count is 1 + ceil((n - 26) / 25),
                        // since later sheets give one row to the carry-over. For example, 60
                        // points give loop_count 34; 34 / 25 is 1 with remainder 9, which makes
                        // 2, and the increment below makes 3 sheets.
                        int loop_count = filteredList_folder.Count() - 26;
                        // Integer division rounds down here, and the remainder check below rounds
                        // up. For 27 points, loop_count is 1 and 1 / 25 is 0; the remainder 1
                        // makes it 1, and the final increment gives 2 sheets. The first holds 26
                        // rows, and the second holds a carry-over row plus 1 datapoint.
                        folder_count = loop_count / 25;
                        // For 51 points, loop_count is 25 and 25 / 25 is 1 with remainder 0. That
                        // gives 2 sheets, filled exactly with 26 and with carry-over plus 25. For
                        // 52 points the remainder 1 adds a third sheet, which holds the carry-over
                        // row and one datapoint.
                        if (loop_count % 25 > 0)
                            folder_count++;
                    }
                    // This increment counts the first sheet. Groups of 1 to 26 datapoints skip the
                    // block above and still end with folder_count 1.
                    folder_count++;

                    // u_ is the index in filteredList_folder of the next datapoint to place. It
                    // advances only on data rows, never on carry-over rows, and it is kept between
                    // sheets. So the second sheet continues at index 26 and the third at index 51.
                    int u_ = 0;
                    // folder_hasDP is false while the first sheet is filled and is set true at the
                    // end of every sheet. When it is true, the next slot becomes a carry-over row
                    // and the flag drops back to false. Every later sheet starts with u_ below the
                    // group's count, so each one gets exactly one carry-over row.
                    bool folder_hasDP = false;
                    // last_folder_dp holds the group's running totals. After each data row, every
                    // numeric VDI field of that datapoint is added into the field of the same name
                    // here. Its starting values are whatever a new DatapointFL21 holds; TryParse
                    // reads a null or non-numeric start as 0. It is never reset between sheets, so
                    // carry-over rows and VDI_S_ boxes show totals over the whole group so far,
                    // not over one sheet.
                    DatapointFL21 last_folder_dp = new DatapointFL21();
                    // i runs from 1 through folder_count, making one template copy per pass. With
                    // folder_count 3 it takes the values 1, 2 and 3.
                    for (int i = 1; i < (folder_count + 1); i++)
                    {
                        // Every sheet of one group gets the same Name, the group's
                        // S_KEY_SYSTEM_NAME. Each also gets a fresh random ID, which names its XML
                        // file and so pairs the tree node with its sheet file. CreatorDate comes
                        // from DateTime.Now.ToString(), so its text follows the current culture.
                        // Level is "0", and Type and Function both read "SchemaF21" on every
                        // sheet.
                        Project projectTemplate = new Project
                        {
                            ID = Guid.NewGuid().ToString(),
                            ID_P = Guid.Empty.ToString(),
                            isExpanded = false,
                            Level = "0",
                            Name = filteredList_folder[0].S_KEY_SYSTEM_NAME,
                            Description = if_languageConverter.ConvertInCode("LANG.IC.FunctionsList"),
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
                            RC30 = ""

                        };

                        //Copy template
                        if (System.IO.File.Exists(G_Settings.G.Pfad_ResourcenXServer + @"\System\Templates\x_FL\FL2021.xml"))
                        {
                            // The server copy of FL2021.xml is used when it exists. The
                            // two-argument File.Copy never overwrites, so a file already at the
                            // GUID-named target throws IOException. The XFilesProject folder must
                            // also exist beforehand.
                            System.IO.File.Copy(G_Settings.G.Pfad_ResourcenXServer + @"\System\Templates\x_FL\FL2021.xml", G_ProjectCache.G.Path + @"\XFilesProject\" + projectTemplate.ID + ".xml");
                        }
                        else
                        {
                            // Falls back to the local resource tree. If the template is missing
                            // there as well, File.Copy throws FileNotFoundException and the method
                            // stops, keeping the sheets already built for earlier passes.
                            System.IO.File.Copy(G_Settings.G.Pfad_ResourcenXLocal + @"\System\Templates\x_FL\FL2021.xml", G_ProjectCache.G.Path + @"\XFilesProject\" + projectTemplate.ID + ".xml");
                        }
                        // The node is appended before its copy is filled and saved, so an
                        // exception while filling leaves a node whose file still holds the bare
                        // template. Sheets are appended after any existing children, in group
                        // order and then sheet order.
                        Node.Children.Add(new TreeNodeProject(projectTemplate, Node));

                        //load template
                        XElement xelement = null;
                        // nameList gathers the fillable textboxes in document order: first the
                        // Textbox elements directly under the root, then those inside each
                        // Combined element. Every lookup below takes the first still-named match
                        // in this order. So the template's element order decides which slot each
                        // datapoint lands in.
                        List<XElement> nameList = new List<XElement>();

                        // Loads the copy just made rather than the template source, so the save at
                        // the end of this pass writes back to the same GUID-named file.
                        xelement = XElement.Load(G_ProjectCache.G.Path + @"\XFilesProject\" + projectTemplate.ID + ".xml");

                        // Only direct Textbox children of the root are scanned here. Deeper
                        // textboxes are reached only through the Combined loop below, and only one
                        // level down.
                        foreach (XElement xtextbox in xelement.Elements("Textbox"))
                        {
                            XAttribute desc = xtextbox.Attribute("Description");
                            // A textbox without a Description attribute is skipped.
                            // String.Contains is ordinal and case-sensitive, so "evaluation" in
                            // lower case does not qualify. Each collected box needs a Name
                            // attribute, because every lookup below reads Attribute("Name").Value
                            // directly.
                            if (desc != null && desc.Value.Contains("Evaluation"))
                            {
                                // Boxes are added in the order they are met, and that order
                                // becomes the row order on the sheet.
                                nameList.Add(xtextbox);
                            }
                        }

                        // Combined elements are opened one level deep, and their Textbox children
                        // are appended after all root-level ones. Boxes grouped this way therefore
                        // come later in every lookup.
                        foreach (XElement xcombined in xelement.Elements("Combined"))
                        {
                            foreach (XElement xtextbox in xcombined.Elements("Textbox"))
                            {
                                XAttribute desc = xtextbox.Attribute("Description");
                                // Uses the same Description test as the root-level boxes, so both
                                // sources feed one list that the lookups treat alike.
                                if (desc != null && desc.Value.Contains("Evaluation"))
                                {
                                    nameList.Add(xtextbox);
                                }
                            }
                        }

                        // i == 1 covers the first sheet, where folder_hasDP is still false. For
                        // each later sheet the end of the previous pass set folder_hasDP true, so
                        // the header is written on every sheet. On sheet 1 the header comes from
                        // datapoint 0. On later sheets u_ already points past the previous sheet's
                        // rows, so it comes from the first datapoint placed on this sheet, for
                        // example index 26 on sheet 2.
                        if (folder_hasDP || i == 1)
                        {
                            // Clearing Name after a match takes the box out of all later lookups,
                            // since no wanted name is empty. If the template has no VDI_SYSTEM
                            // box, this field is skipped. If it has several, only the first in
                            // nameList order is filled, and the rest keep their name in the saved
                            // file.
                            XElement? textbox = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_SYSTEM");
                            if (textbox != null)
                            {
                                textbox.Attribute("Name").Value = "";
                                // Text is assigned through the existing attribute, so the template
                                // must give this box a Text attribute for the assignment to work.
                                textbox.Attribute("Text").Value = filteredList_folder[u_].S_KEY_SYSTEM;
                            }
                            // The system name comes from the same datapoint as the system key, so
                            // all six header values describe one datapoint.
                            XElement? system_name = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_SYSTEM_NAME");
                            if (system_name != null)
                            {
                                system_name.Attribute("Name").Value = "";
                                // ?? "" keeps a null name from reaching the XAttribute.Value
                                // setter, which throws ArgumentNullException on null.
                                system_name.Attribute("Text").Value = filteredList_folder[u_].S_KEY_SYSTEM_NAME ?? "";
                            }
                            XElement? system_desc = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_SYSTEM_DESCRIPTION");
                            if (system_desc != null)
                            {
                                system_desc.Attribute("Name").Value = "";
                                // The description is taken from datapoint u_, like the two values
                                // above it.
                                system_desc.Attribute("Text").Value = filteredList_folder[u_].S_KEY_SYSTEM_DESCRIPTION;
                            }
                            // The ASP fields follow the same pattern as the system fields: find
                            // the first match by Name, clear its Name, then write Text from
                            // datapoint u_.
                            XElement? textbox1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_ASP");
                            if (textbox1 != null)
                            {
                                textbox1.Attribute("Name").Value = "";
                                textbox1.Attribute("Text").Value = filteredList_folder[u_].S_KEY_ASP;
                            }
                            XElement? asp_name = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_ASP_NAME");
                            if (asp_name != null)
                            {
                                asp_name.Attribute("Name").Value = "";
                                // The ASP name of the datapoint at u_. On later sheets this is the
                                // first new datapoint, not the last one of the previous sheet.
                                asp_name.Attribute("Text").Value = filteredList_folder[u_].S_KEY_ASP_NAME;
                            }
                            XElement? asp_desc = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_ASP_DESCRIPTION");
                            if (asp_desc != null)
                            {
                                asp_desc.Attribute("Name").Value = "";
                                asp_desc.Attribute("Text").Value = filteredList_folder[u_].S_KEY_ASP_DESCRIPTION;
                            }
                        }


                        // Each sheet offers 26 slots, and j only counts them. u_ decides which
                        // datapoint fills a slot, and the next still-named box of each name
                        // decides which textboxes it uses. Slots after the last datapoint are left
                        // untouched.
                        for (int j = 0; j < 26; j++)
                        {
                            string _j = j.ToString();
                            // Pads j to two digits: 5 becomes "05", while 12 stays "12" because
                            // its length is already 2.
                            if (_j.Length < 2)
                                _j = "0" + _j;
                            // Once u_ reaches the group's count, the remaining slots are skipped,
                            // and their boxes keep the template's Name and Text in the saved file.
                            // On a last sheet with a carry-over row and 4 datapoints, slots 5 to
                            // 25 stay as in the template.
                            if (u_ < filteredList_folder.Count())
                            {
                                // True only in the first slot of a sheet after the first. That
                                // slot becomes the carry-over row, which shows the totals brought
                                // forward from earlier sheets. It consumes no datapoint, so u_
                                // stays where it is.
                                if (folder_hasDP)
                                {
                                    // The carry-over row leaves the pointer blank because it
                                    // stands for no single datapoint. Its box is still consumed,
                                    // so the first data row takes the second VDI_POINTER box.
                                    XElement? pointer = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_POINTER");
                                    if (pointer != null)
                                    {
                                        pointer.Attribute("Name").Value = "";
                                        pointer.Attribute("Text").Value = "";
                                    }
                                    XElement? key = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_KEY");
                                    if (key != null)
                                    {
                                        key.Attribute("Name").Value = "";
                                        // The key box shows the translated LANG.IC.Transfer text
                                        // instead of a datapoint key, which marks this row as the
                                        // carry-over.
                                        key.Attribute("Text").Value = if_languageConverter.ConvertInCode("LANG.IC.Transfer");
                                    }
                                    // Label, note, warning and communication are blanked on the
                                    // carry-over row. None of its boxes get the strikethrough or
                                    // colour marks used on data rows.
                                    XElement? label = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_LABEL");
                                    if (label != null)
                                    {
                                        label.Attribute("Name").Value = "";
                                        label.Attribute("Text").Value = "";
                                    }
                                    XElement? note = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_NOTE");
                                    if (note != null)
                                    {
                                        note.Attribute("Name").Value = "";
                                        note.Attribute("Text").Value = "";
                                    }
                                    // Blanking still clears the Name, so the warning box of slot 0
                                    // is used up and data rows start from the next one.
                                    XElement? warning = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_WARNING");
                                    if (warning != null)
                                    {
                                        warning.Attribute("Name").Value = "";
                                        warning.Attribute("Text").Value = "";
                                    }
                                    XElement? communication = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_COMMUNICATION");
                                    if (communication != null)
                                    {
                                        communication.Attribute("Name").Value = "";
                                        communication.Attribute("Text").Value = "";
                                    }
                                    // Each VDI column of the carry-over row shows the running
                                    // total in last_folder_dp at this moment. That total covers
                                    // every data row on earlier sheets of the group and none on
                                    // this sheet, since totals grow only in the data branch.
                                    XElement? vdi_1_1_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_1");
                                    if (vdi_1_1_1 != null)
                                    {
                                        vdi_1_1_1.Attribute("Name").Value = "";
                                        // A total of exactly "0" is shown blank, the same rule
                                        // that data rows use, so a column that never counted
                                        // anything stays empty. A negative total such as "-2" is
                                        // shown as it is.
                                        vdi_1_1_1.Attribute("Text").Value = last_folder_dp.VDI_1_1_1 == "0" ? "" : last_folder_dp.VDI_1_1_1;
                                    }
                                    XElement? vdi_1_1_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_2");
                                    if (vdi_1_1_2 != null)
                                    {
                                        vdi_1_1_2.Attribute("Name").Value = "";
                                        // If each of the first sheet's 26 rows has VDI_1_1_2 "2",
                                        // the total here on sheet 2 is "52", and this box reads
                                        // 52.
                                        vdi_1_1_2.Attribute("Text").Value = last_folder_dp.VDI_1_1_2 == "0" ? "" : last_folder_dp.VDI_1_1_2;
                                    }
                                    XElement? vdi_1_1_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_3");
                                    if (vdi_1_1_3 != null)
                                    {
                                        vdi_1_1_3.Attribute("Name").Value = "";
                                        vdi_1_1_3.Attribute("Text").Value = last_folder_dp.VDI_1_1_3 == "0" ? "" : last_folder_dp.VDI_1_1_3;
                                    }
                                    XElement? vdi_1_1_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_4");
                                    if (vdi_1_1_4 != null)
                                    {
                                        vdi_1_1_4.Attribute("Name").Value = "";
                                        // On sheet 3 the total covers rows 1 to 51 of the group:
                                        // 26 from sheet 1 and 25 from sheet 2. With VDI_1_1_4 of
                                        // "1" on every row, this box reads 51.
                                        vdi_1_1_4.Attribute("Text").Value = last_folder_dp.VDI_1_1_4 == "0" ? "" : last_folder_dp.VDI_1_1_4;
                                    }
                                    XElement? vdi_1_2_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_2_1");
                                    if (vdi_1_2_1 != null)
                                    {
                                        vdi_1_2_1.Attribute("Name").Value = "";
                                        // Rows whose VDI_1_2_1 did not parse added 0. So if the
                                        // rows brought forward held "3", "x" and "4", this box
                                        // reads 7.
                                        vdi_1_2_1.Attribute("Text").Value = last_folder_dp.VDI_1_2_1 == "0" ? "" : last_folder_dp.VDI_1_2_1;
                                    }
                                    XElement? vdi_1_2_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_2_2");
                                    if (vdi_1_2_2 != null)
                                    {
                                        vdi_1_2_2.Attribute("Name").Value = "";
                                        vdi_1_2_2.Attribute("Text").Value = last_folder_dp.VDI_1_2_2 == "0" ? "" : last_folder_dp.VDI_1_2_2;
                                    }
                                    XElement? vdi_1_3_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_1");
                                    if (vdi_1_3_1 != null)
                                    {
                                        vdi_1_3_1.Attribute("Name").Value = "";
                                        // Clearing this box's Name here means the first data row
                                        // of the sheet takes the second VDI_1_3_1 box in nameList
                                        // order. The columns of one row stay together as long as
                                        // the template repeats each name once per row.
                                        vdi_1_3_1.Attribute("Text").Value = last_folder_dp.VDI_1_3_1 == "0" ? "" : last_folder_dp.VDI_1_3_1;
                                    }
                                    XElement? vdi_1_3_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_2");
                                    if (vdi_1_3_2 != null)
                                    {
                                        vdi_1_3_2.Attribute("Name").Value = "";
                                        vdi_1_3_2.Attribute("Text").Value = last_folder_dp.VDI_1_3_2 == "0" ? "" : last_folder_dp.VDI_1_3_2;
                                    }
                                    XElement? vdi_1_3_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_3");
                                    if (vdi_1_3_3 != null)
                                    {
                                        vdi_1_3_3.Attribute("Name").Value = "";
                                        // If the template lacks a VDI_1_3_3 box, the carry-over
                                        // box is skipped. The total in last_folder_dp still keeps
                                        // growing and still feeds VDI_S_1_3_3 if that box exists.
                                        vdi_1_3_3.Attribute("Text").Value = last_folder_dp.VDI_1_3_3 == "0" ? "" : last_folder_dp.VDI_1_3_3;
                                    }
                                    XElement? vdi_1_3_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_4");
                                    if (vdi_1_3_4 != null)
                                    {
                                        vdi_1_3_4.Attribute("Name").Value = "";
                                        vdi_1_3_4.Attribute("Text").Value = last_folder_dp.VDI_1_3_4 == "0" ? "" : last_folder_dp.VDI_1_3_4;
                                    }
                                    XElement? vdi_1_3_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_5");
                                    if (vdi_1_3_5 != null)
                                    {
                                        vdi_1_3_5.Attribute("Name").Value = "";
                                        vdi_1_3_5.Attribute("Text").Value = last_folder_dp.VDI_1_3_5 == "0" ? "" : last_folder_dp.VDI_1_3_5;
                                    }
                                    XElement? vdi_2_1_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_1_1");
                                    if (vdi_2_1_1 != null)
                                    {
                                        vdi_2_1_1.Attribute("Name").Value = "";
                                        // Only the exact string "0" is blanked. A carry-over row
                                        // exists only after at least 26 data rows, and each of
                                        // them rewrote every total with int.ToString, so a zero
                                        // total here always reads "0" and shows blank.
                                        vdi_2_1_1.Attribute("Text").Value = last_folder_dp.VDI_2_1_1 == "0" ? "" : last_folder_dp.VDI_2_1_1;
                                    }
                                    XElement? vdi_2_1_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_1_2");
                                    if (vdi_2_1_2 != null)
                                    {
                                        vdi_2_1_2.Attribute("Name").Value = "";
                                        vdi_2_1_2.Attribute("Text").Value = last_folder_dp.VDI_2_1_2 == "0" ? "" : last_folder_dp.VDI_2_1_2;
                                    }
                                    XElement? vdi_2_2_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_1");
                                    if (vdi_2_2_1 != null)
                                    {
                                        vdi_2_2_1.Attribute("Name").Value = "";
                                        // Example: earlier rows with VDI_2_2_1 values "1", "-1"
                                        // and "5" bring forward 5, because negative values
                                        // subtract from the running total.
                                        vdi_2_2_1.Attribute("Text").Value = last_folder_dp.VDI_2_2_1 == "0" ? "" : last_folder_dp.VDI_2_2_1;
                                    }
                                    XElement? vdi_2_2_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_2");
                                    if (vdi_2_2_2 != null)
                                    {
                                        vdi_2_2_2.Attribute("Name").Value = "";
                                        vdi_2_2_2.Attribute("Text").Value = last_folder_dp.VDI_2_2_2 == "0" ? "" : last_folder_dp.VDI_2_2_2;
                                    }
                                    XElement? vdi_2_2_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_3");
                                    if (vdi_2_2_3 != null)
                                    {
                                        vdi_2_2_3.Attribute("Name").Value = "";
                                        // The carry-over box for VDI_2_2_3 reads the same total
                                        // that VDI_S_2_2_3 showed at the end of the previous
                                        // sheet, since nothing changes last_folder_dp in between.
                                        vdi_2_2_3.Attribute("Text").Value = last_folder_dp.VDI_2_2_3 == "0" ? "" : last_folder_dp.VDI_2_2_3;
                                    }
                                    XElement? vdi_2_2_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_4");
                                    if (vdi_2_2_4 != null)
                                    {
                                        vdi_2_2_4.Attribute("Name").Value = "";
                                        vdi_2_2_4.Attribute("Text").Value = last_folder_dp.VDI_2_2_4 == "0" ? "" : last_folder_dp.VDI_2_2_4;
                                    }
                                    XElement? vdi_2_2_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_5");
                                    if (vdi_2_2_5 != null)
                                    {
                                        vdi_2_2_5.Attribute("Name").Value = "";
                                        // With 30 datapoints carrying VDI_2_2_5 "2" each, sheet 2
                                        // opens with 52 here and ends with 60 in VDI_S_2_2_5.
                                        vdi_2_2_5.Attribute("Text").Value = last_folder_dp.VDI_2_2_5 == "0" ? "" : last_folder_dp.VDI_2_2_5;
                                    }
                                    XElement? vdi_2_2_6 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_6");
                                    if (vdi_2_2_6 != null)
                                    {
                                        vdi_2_2_6.Attribute("Name").Value = "";
                                        vdi_2_2_6.Attribute("Text").Value = last_folder_dp.VDI_2_2_6 == "0" ? "" : last_folder_dp.VDI_2_2_6;
                                    }
                                    XElement? vdi_2_2_7 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_7");
                                    if (vdi_2_2_7 != null)
                                    {
                                        vdi_2_2_7.Attribute("Name").Value = "";
                                        // A total of 0 reached from "3" and "-3" also shows empty,
                                        // because it is written back as "0" before this row reads
                                        // it.
                                        vdi_2_2_7.Attribute("Text").Value = last_folder_dp.VDI_2_2_7 == "0" ? "" : last_folder_dp.VDI_2_2_7;
                                    }
                                    XElement? vdi_2_2_8 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_8");
                                    if (vdi_2_2_8 != null)
                                    {
                                        vdi_2_2_8.Attribute("Name").Value = "";
                                        vdi_2_2_8.Attribute("Text").Value = last_folder_dp.VDI_2_2_8 == "0" ? "" : last_folder_dp.VDI_2_2_8;
                                    }
                                    XElement? vdi_2_2_9 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_9");
                                    if (vdi_2_2_9 != null)
                                    {
                                        vdi_2_2_9.Attribute("Name").Value = "";
                                        // The value is copied as text, so no parsing happens on
                                        // the carry-over row itself; parsing happens only when
                                        // data rows add to the totals.
                                        vdi_2_2_9.Attribute("Text").Value = last_folder_dp.VDI_2_2_9 == "0" ? "" : last_folder_dp.VDI_2_2_9;
                                    }
                                    XElement? vdi_2_2_10 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_10");
                                    if (vdi_2_2_10 != null)
                                    {
                                        vdi_2_2_10.Attribute("Name").Value = "";
                                        vdi_2_2_10.Attribute("Text").Value = last_folder_dp.VDI_2_2_10 == "0" ? "" : last_folder_dp.VDI_2_2_10;
                                    }
                                    XElement? vdi_2_2_11 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_11");
                                    if (vdi_2_2_11 != null)
                                    {
                                        vdi_2_2_11.Attribute("Name").Value = "";
                                        vdi_2_2_11.Attribute("Text").Value = last_folder_dp.VDI_2_2_11 == "0" ? "" : last_folder_dp.VDI_2_2_11;
                                    }
                                    XElement? vdi_2_2_12 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_12");
                                    if (vdi_2_2_12 != null)
                                    {
                                        vdi_2_2_12.Attribute("Name").Value = "";
                                        vdi_2_2_12.Attribute("Text").Value = last_folder_dp.VDI_2_2_12 == "0" ? "" : last_folder_dp.VDI_2_2_12;
                                    }
                                    XElement? vdi_2_3_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_1");
                                    if (vdi_2_3_1 != null)
                                    {
                                        vdi_2_3_1.Attribute("Name").Value = "";
                                        // Values out of int range on earlier rows failed TryParse
                                        // and added 0, so they are not part of this carried total.
                                        vdi_2_3_1.Attribute("Text").Value = last_folder_dp.VDI_2_3_1 == "0" ? "" : last_folder_dp.VDI_2_3_1;
                                    }
                                    XElement? vdi_2_3_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_2");
                                    if (vdi_2_3_2 != null)
                                    {
                                        vdi_2_3_2.Attribute("Name").Value = "";
                                        vdi_2_3_2.Attribute("Text").Value = last_folder_dp.VDI_2_3_2 == "0" ? "" : last_folder_dp.VDI_2_3_2;
                                    }
                                    XElement? vdi_2_3_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_3");
                                    if (vdi_2_3_3 != null)
                                    {
                                        vdi_2_3_3.Attribute("Name").Value = "";
                                        vdi_2_3_3.Attribute("Text").Value = last_folder_dp.VDI_2_3_3 == "0" ? "" : last_folder_dp.VDI_2_3_3;
                                    }
                                    XElement? vdi_2_3_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_4");
                                    if (vdi_2_3_4 != null)
                                    {
                                        vdi_2_3_4.Attribute("Name").Value = "";
                                        // All 55 numeric columns follow this read-and-blank step,
                                        // in the same order as the data rows write them.
                                        vdi_2_3_4.Attribute("Text").Value = last_folder_dp.VDI_2_3_4 == "0" ? "" : last_folder_dp.VDI_2_3_4;
                                    }
                                    XElement? vdi_2_3_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_5");
                                    if (vdi_2_3_5 != null)
                                    {
                                        vdi_2_3_5.Attribute("Name").Value = "";
                                        vdi_2_3_5.Attribute("Text").Value = last_folder_dp.VDI_2_3_5 == "0" ? "" : last_folder_dp.VDI_2_3_5;
                                    }
                                    XElement? vdi_2_3_6 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_6");
                                    if (vdi_2_3_6 != null)
                                    {
                                        vdi_2_3_6.Attribute("Name").Value = "";
                                        vdi_2_3_6.Attribute("Text").Value = last_folder_dp.VDI_2_3_6 == "0" ? "" : last_folder_dp.VDI_2_3_6;
                                    }
                                    XElement? vdi_2_3_7 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_7");
                                    if (vdi_2_3_7 != null)
                                    {
                                        vdi_2_3_7.Attribute("Name").Value = "";
                                        vdi_2_3_7.Attribute("Text").Value = last_folder_dp.VDI_2_3_7 == "0" ? "" : last_folder_dp.VDI_2_3_7;
                                    }
                                    XElement? vdi_2_3_8 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_8");
                                    if (vdi_2_3_8 != null)
                                    {
                                        vdi_2_3_8.Attribute("Name").Value = "";
                                        vdi_2_3_8.Attribute("Text").Value = last_folder_dp.VDI_2_3_8 == "0" ? "" : last_folder_dp.VDI_2_3_8;
                                    }
                                    XElement? vdi_2_3_9 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_9");
                                    if (vdi_2_3_9 != null)
                                    {
                                        vdi_2_3_9.Attribute("Name").Value = "";
                                        // Every sheet after the first repeats this block once. A
                                        // group of 52 datapoints fills a VDI_2_3_9 carry-over box
                                        // on sheets 2 and 3, with totals over 26 rows and over 51
                                        // rows.
                                        vdi_2_3_9.Attribute("Text").Value = last_folder_dp.VDI_2_3_9 == "0" ? "" : last_folder_dp.VDI_2_3_9;
                                    }
                                    XElement? vdi_2_4_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_1");
                                    if (vdi_2_4_1 != null)
                                    {
                                        vdi_2_4_1.Attribute("Name").Value = "";
                                        vdi_2_4_1.Attribute("Text").Value = last_folder_dp.VDI_2_4_1 == "0" ? "" : last_folder_dp.VDI_2_4_1;
                                    }
                                    XElement? vdi_2_4_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_2");
                                    if (vdi_2_4_2 != null)
                                    {
                                        vdi_2_4_2.Attribute("Name").Value = "";
                                        vdi_2_4_2.Attribute("Text").Value = last_folder_dp.VDI_2_4_2 == "0" ? "" : last_folder_dp.VDI_2_4_2;
                                    }
                                    XElement? vdi_2_4_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_3");
                                    if (vdi_2_4_3 != null)
                                    {
                                        vdi_2_4_3.Attribute("Name").Value = "";
                                        vdi_2_4_3.Attribute("Text").Value = last_folder_dp.VDI_2_4_3 == "0" ? "" : last_folder_dp.VDI_2_4_3;
                                    }
                                    XElement? vdi_2_4_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_4");
                                    if (vdi_2_4_4 != null)
                                    {
                                        vdi_2_4_4.Attribute("Name").Value = "";
                                        vdi_2_4_4.Attribute("Text").Value = last_folder_dp.VDI_2_4_4 == "0" ? "" : last_folder_dp.VDI_2_4_4;
                                    }
                                    XElement? vdi_2_4_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_5");
                                    if (vdi_2_4_5 != null)
                                    {
                                        vdi_2_4_5.Attribute("Name").Value = "";
                                        // On sheet 2 of a 40-datapoint group whose VDI_2_4_5 is
                                        // "5" on every row, this box reads 130, which is 26 times
                                        // 5.
                                        vdi_2_4_5.Attribute("Text").Value = last_folder_dp.VDI_2_4_5 == "0" ? "" : last_folder_dp.VDI_2_4_5;
                                    }
                                    XElement? vdi_2_5_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_1");
                                    if (vdi_2_5_1 != null)
                                    {
                                        vdi_2_5_1.Attribute("Name").Value = "";
                                        vdi_2_5_1.Attribute("Text").Value = last_folder_dp.VDI_2_5_1 == "0" ? "" : last_folder_dp.VDI_2_5_1;
                                    }
                                    XElement? vdi_2_5_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_2");
                                    if (vdi_2_5_2 != null)
                                    {
                                        vdi_2_5_2.Attribute("Name").Value = "";
                                        vdi_2_5_2.Attribute("Text").Value = last_folder_dp.VDI_2_5_2 == "0" ? "" : last_folder_dp.VDI_2_5_2;
                                    }
                                    XElement? vdi_2_5_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_3");
                                    if (vdi_2_5_3 != null)
                                    {
                                        vdi_2_5_3.Attribute("Name").Value = "";
                                        vdi_2_5_3.Attribute("Text").Value = last_folder_dp.VDI_2_5_3 == "0" ? "" : last_folder_dp.VDI_2_5_3;
                                    }
                                    XElement? vdi_2_5_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_4");
                                    if (vdi_2_5_4 != null)
                                    {
                                        vdi_2_5_4.Attribute("Name").Value = "";
                                        vdi_2_5_4.Attribute("Text").Value = last_folder_dp.VDI_2_5_4 == "0" ? "" : last_folder_dp.VDI_2_5_4;
                                    }
                                    XElement? vdi_2_6_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_1");
                                    if (vdi_2_6_1 != null)
                                    {
                                        vdi_2_6_1.Attribute("Name").Value = "";
                                        // The carry-over step uses no mark attributes, so even if
                                        // every earlier datapoint was struck through, this box
                                        // keeps the template's look.
                                        vdi_2_6_1.Attribute("Text").Value = last_folder_dp.VDI_2_6_1 == "0" ? "" : last_folder_dp.VDI_2_6_1;
                                    }
                                    XElement? vdi_2_6_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_2");
                                    if (vdi_2_6_2 != null)
                                    {
                                        vdi_2_6_2.Attribute("Name").Value = "";
                                        vdi_2_6_2.Attribute("Text").Value = last_folder_dp.VDI_2_6_2 == "0" ? "" : last_folder_dp.VDI_2_6_2;
                                    }
                                    XElement? vdi_2_6_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_3");
                                    if (vdi_2_6_3 != null)
                                    {
                                        vdi_2_6_3.Attribute("Name").Value = "";
                                        vdi_2_6_3.Attribute("Text").Value = last_folder_dp.VDI_2_6_3 == "0" ? "" : last_folder_dp.VDI_2_6_3;
                                    }
                                    XElement? vdi_2_6_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_4");
                                    if (vdi_2_6_4 != null)
                                    {
                                        vdi_2_6_4.Attribute("Name").Value = "";
                                        vdi_2_6_4.Attribute("Text").Value = last_folder_dp.VDI_2_6_4 == "0" ? "" : last_folder_dp.VDI_2_6_4;
                                    }
                                    XElement? vdi_2_6_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_5");
                                    if (vdi_2_6_5 != null)
                                    {
                                        vdi_2_6_5.Attribute("Name").Value = "";
                                        vdi_2_6_5.Attribute("Text").Value = last_folder_dp.VDI_2_6_5 == "0" ? "" : last_folder_dp.VDI_2_6_5;
                                    }
                                    XElement? vdi_2_7_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_7_1");
                                    if (vdi_2_7_1 != null)
                                    {
                                        vdi_2_7_1.Attribute("Name").Value = "";
                                        // The 2_7 series has one column. Like the others, its
                                        // carry-over value is the group total before this sheet.
                                        vdi_2_7_1.Attribute("Text").Value = last_folder_dp.VDI_2_7_1 == "0" ? "" : last_folder_dp.VDI_2_7_1;
                                    }
                                    XElement? vdi_3_1_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_1");
                                    if (vdi_3_1_1 != null)
                                    {
                                        vdi_3_1_1.Attribute("Name").Value = "";
                                        vdi_3_1_1.Attribute("Text").Value = last_folder_dp.VDI_3_1_1 == "0" ? "" : last_folder_dp.VDI_3_1_1;
                                    }
                                    XElement? vdi_3_1_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_2");
                                    if (vdi_3_1_2 != null)
                                    {
                                        vdi_3_1_2.Attribute("Name").Value = "";
                                        // If VDI_3_1_2 was empty on all earlier rows, each added
                                        // 0, the total stays "0", and this box shows blank.
                                        vdi_3_1_2.Attribute("Text").Value = last_folder_dp.VDI_3_1_2 == "0" ? "" : last_folder_dp.VDI_3_1_2;
                                    }
                                    XElement? vdi_3_1_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_3");
                                    if (vdi_3_1_3 != null)
                                    {
                                        vdi_3_1_3.Attribute("Name").Value = "";
                                        vdi_3_1_3.Attribute("Text").Value = last_folder_dp.VDI_3_1_3 == "0" ? "" : last_folder_dp.VDI_3_1_3;
                                    }
                                    XElement? vdi_3_1_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_4");
                                    if (vdi_3_1_4 != null)
                                    {
                                        vdi_3_1_4.Attribute("Name").Value = "";
                                        vdi_3_1_4.Attribute("Text").Value = last_folder_dp.VDI_3_1_4 == "0" ? "" : last_folder_dp.VDI_3_1_4;
                                    }
                                    XElement? vdi_3_1_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_5");
                                    if (vdi_3_1_5 != null)
                                    {
                                        vdi_3_1_5.Attribute("Name").Value = "";
                                        vdi_3_1_5.Attribute("Text").Value = last_folder_dp.VDI_3_1_5 == "0" ? "" : last_folder_dp.VDI_3_1_5;
                                    }
                                    XElement? vdi_3_1_6 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_6");
                                    if (vdi_3_1_6 != null)
                                    {
                                        vdi_3_1_6.Attribute("Name").Value = "";
                                        // This is the last numeric column of the carry-over row.
                                        // After it the flag is cleared, so the remaining slots
                                        // take datapoints.
                                        vdi_3_1_6.Attribute("Text").Value = last_folder_dp.VDI_3_1_6 == "0" ? "" : last_folder_dp.VDI_3_1_6;
                                    }

                                    // Cleared so the remaining 25 slots of this sheet take
                                    // datapoints. It is set true again at the end of the sheet for
                                    // the next one.
                                    folder_hasDP = false;
                                }
                                else
                                {
                                    // A data row writes datapoint u_ into the next still-named box
                                    // of each field and applies its marks. It then adds its
                                    // numbers to last_folder_dp and advances u_. This is the only
                                    // branch that runs on the first sheet.
                                    XElement? pointer = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_POINTER");
                                    if (pointer != null)
                                    {
                                        pointer.Attribute("Name").Value = "";
                                        // The pointer is the datapoint's 1-based position in its
                                        // group, counted across sheets. u_ 0 shows 1, and the
                                        // first data row of sheet 2, at u_ 26, shows 27.
                                        pointer.Attribute("Text").Value = (u_ + 1).ToString();
                                    }
                                    XElement? key = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_KEY");
                                    if (key != null)
                                    {
                                        key.Attribute("Name").Value = "";
                                        // The key box shows VDI_Key as given and then takes the
                                        // row's marks. A marked datapoint is marked across key,
                                        // label, note, communication and all numeric columns, but
                                        // not on the pointer or warning.
                                        key.Attribute("Text").Value = filteredList_folder[u_].VDI_Key;
                                        // mark_style must equal "strikethrough" exactly, in lower
                                        // case. Any other value, null included, leaves
                                        // FontDecoration as the template set it. The box must
                                        // already carry a FontDecoration attribute, because its
                                        // Value is assigned directly.
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            key.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        // A null mark_fill keeps the template's fill colour.
                                        // Otherwise its ToString text becomes FillColor, so the
                                        // attribute holds whatever that type prints.
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            key.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            // Stroke colour follows the same rule as fill: null
                                            // keeps the template value. Each box belongs to one
                                            // row only, so a colour set here never carries into
                                            // another row.
                                            key.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? label = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_LABEL");
                                    if (label != null)
                                    {
                                        label.Attribute("Name").Value = "";
                                        // Label text, with the same three marks as the key.
                                        label.Attribute("Text").Value = filteredList_folder[u_].VDI_Label;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            label.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            label.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            label.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? note = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_NOTE");
                                    if (note != null)
                                    {
                                        note.Attribute("Name").Value = "";
                                        // Note text, marked like the key and label.
                                        note.Attribute("Text").Value = filteredList_folder[u_].VDI_Note;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            note.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            note.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            note.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? warning = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_WARNING");
                                    if (warning != null)
                                    {
                                        warning.Attribute("Name").Value = "";
                                        // Warning text is written without the strikethrough and
                                        // colour marks that the other boxes of the row get.
                                        warning.Attribute("Text").Value = filteredList_folder[u_].VDI_Warning;
                                    }
                                    XElement? communication = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_COMMUNICATION");
                                    if (communication != null)
                                    {
                                        communication.Attribute("Name").Value = "";
                                        // Communication text, followed by the same marks as the
                                        // key.
                                        communication.Attribute("Text").Value = filteredList_folder[u_].VDI_Communication;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            communication.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            communication.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            communication.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_1_1_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_1");
                                    if (vdi_1_1_1 != null)
                                    {
                                        vdi_1_1_1.Attribute("Name").Value = "";
                                        // A value of exactly "0" is shown blank; anything else,
                                        // such as "00" or " 0", is shown as written. The box shows
                                        // the raw string, while the total further down adds its
                                        // parsed number. So " 7" shows with its space and still
                                        // adds 7.
                                        vdi_1_1_1.Attribute("Text").Value = filteredList_folder[u_].VDI_1_1_1 == "0" ? "" : filteredList_folder[u_].VDI_1_1_1;
                                        // Every numeric column repeats this strikethrough and
                                        // colour handling, so a marked datapoint is marked across
                                        // the whole row.
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_1_1_1.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_1_1_1.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_1_1_1.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_1_1_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_2");
                                    if (vdi_1_1_2 != null)
                                    {
                                        vdi_1_1_2.Attribute("Name").Value = "";
                                        // Example: VDI_1_1_2 "3" shows 3, and "0" shows an empty
                                        // box. Either way the value is added to the total after
                                        // all columns are written.
                                        vdi_1_1_2.Attribute("Text").Value = filteredList_folder[u_].VDI_1_1_2 == "0" ? "" : filteredList_folder[u_].VDI_1_1_2;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_1_1_2.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_1_1_2.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_1_1_2.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_1_1_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_3");
                                    if (vdi_1_1_3 != null)
                                    {
                                        vdi_1_1_3.Attribute("Name").Value = "";
                                        // On the nth row of a sheet, counting the carry-over row,
                                        // this takes the nth VDI_1_1_3 box in nameList, because
                                        // each earlier row cleared the Name of the box before it.
                                        vdi_1_1_3.Attribute("Text").Value = filteredList_folder[u_].VDI_1_1_3 == "0" ? "" : filteredList_folder[u_].VDI_1_1_3;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_1_1_3.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_1_1_3.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_1_1_3.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_1_1_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_1_4");
                                    if (vdi_1_1_4 != null)
                                    {
                                        vdi_1_1_4.Attribute("Name").Value = "";
                                        // A value that is not a number, such as "n/a", is shown as
                                        // written here but adds 0 to the total.
                                        vdi_1_1_4.Attribute("Text").Value = filteredList_folder[u_].VDI_1_1_4 == "0" ? "" : filteredList_folder[u_].VDI_1_1_4;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_1_1_4.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_1_1_4.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_1_1_4.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_1_2_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_2_1");
                                    if (vdi_1_2_1 != null)
                                    {
                                        vdi_1_2_1.Attribute("Name").Value = "";
                                        // If the template has fewer VDI_1_2_1 boxes than rows,
                                        // later rows skip this column. The datapoint is still
                                        // placed and still counted into the total.
                                        vdi_1_2_1.Attribute("Text").Value = filteredList_folder[u_].VDI_1_2_1 == "0" ? "" : filteredList_folder[u_].VDI_1_2_1;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_1_2_1.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_1_2_1.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_1_2_1.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_1_2_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_2_2");
                                    if (vdi_1_2_2 != null)
                                    {
                                        vdi_1_2_2.Attribute("Name").Value = "";
                                        vdi_1_2_2.Attribute("Text").Value = filteredList_folder[u_].VDI_1_2_2 == "0" ? "" : filteredList_folder[u_].VDI_1_2_2;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_1_2_2.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_1_2_2.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_1_2_2.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_1_3_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_1");
                                    if (vdi_1_3_1 != null)
                                    {
                                        vdi_1_3_1.Attribute("Name").Value = "";
                                        // With mark_style "strikethrough" and both mark_fill and
                                        // mark_stroke set, this box gets all three attributes.
                                        // With none of them set, it keeps the template's look.
                                        vdi_1_3_1.Attribute("Text").Value = filteredList_folder[u_].VDI_1_3_1 == "0" ? "" : filteredList_folder[u_].VDI_1_3_1;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_1_3_1.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_1_3_1.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_1_3_1.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_1_3_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_2");
                                    if (vdi_1_3_2 != null)
                                    {
                                        vdi_1_3_2.Attribute("Name").Value = "";
                                        vdi_1_3_2.Attribute("Text").Value = filteredList_folder[u_].VDI_1_3_2 == "0" ? "" : filteredList_folder[u_].VDI_1_3_2;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_1_3_2.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_1_3_2.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_1_3_2.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_1_3_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_3");
                                    if (vdi_1_3_3 != null)
                                    {
                                        vdi_1_3_3.Attribute("Name").Value = "";
                                        // Decimal values such as "1.5" are shown as written, but
                                        // they fail int.TryParse below and add nothing to the
                                        // running total.
                                        vdi_1_3_3.Attribute("Text").Value = filteredList_folder[u_].VDI_1_3_3 == "0" ? "" : filteredList_folder[u_].VDI_1_3_3;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_1_3_3.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_1_3_3.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_1_3_3.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_1_3_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_4");
                                    if (vdi_1_3_4 != null)
                                    {
                                        vdi_1_3_4.Attribute("Name").Value = "";
                                        vdi_1_3_4.Attribute("Text").Value = filteredList_folder[u_].VDI_1_3_4 == "0" ? "" : filteredList_folder[u_].VDI_1_3_4;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_1_3_4.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_1_3_4.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_1_3_4.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_1_3_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_1_3_5");
                                    if (vdi_1_3_5 != null)
                                    {
                                        vdi_1_3_5.Attribute("Name").Value = "";
                                        // This is the last of the 1_3 columns; the row continues
                                        // with the 2_1 series in the same way.
                                        vdi_1_3_5.Attribute("Text").Value = filteredList_folder[u_].VDI_1_3_5 == "0" ? "" : filteredList_folder[u_].VDI_1_3_5;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_1_3_5.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_1_3_5.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_1_3_5.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_1_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_1_1");
                                    if (vdi_2_1_1 != null)
                                    {
                                        vdi_2_1_1.Attribute("Name").Value = "";
                                        // The 2_x columns are written exactly like the 1_x ones:
                                        // text with "0" blanked, then marks. Only the source field
                                        // differs.
                                        vdi_2_1_1.Attribute("Text").Value = filteredList_folder[u_].VDI_2_1_1 == "0" ? "" : filteredList_folder[u_].VDI_2_1_1;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_1_1.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_1_1.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_1_1.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_1_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_1_2");
                                    if (vdi_2_1_2 != null)
                                    {
                                        vdi_2_1_2.Attribute("Name").Value = "";
                                        vdi_2_1_2.Attribute("Text").Value = filteredList_folder[u_].VDI_2_1_2 == "0" ? "" : filteredList_folder[u_].VDI_2_1_2;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_1_2.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_1_2.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_1_2.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_2_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_1");
                                    if (vdi_2_2_1 != null)
                                    {
                                        vdi_2_2_1.Attribute("Name").Value = "";
                                        // A negative value such as "-4" is shown, and because
                                        // TryParse accepts a leading sign, it subtracts 4 from the
                                        // running total.
                                        vdi_2_2_1.Attribute("Text").Value = filteredList_folder[u_].VDI_2_2_1 == "0" ? "" : filteredList_folder[u_].VDI_2_2_1;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_2_1.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_2_1.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_2_1.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_2_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_2");
                                    if (vdi_2_2_2 != null)
                                    {
                                        vdi_2_2_2.Attribute("Name").Value = "";
                                        vdi_2_2_2.Attribute("Text").Value = filteredList_folder[u_].VDI_2_2_2 == "0" ? "" : filteredList_folder[u_].VDI_2_2_2;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_2_2.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_2_2.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_2_2.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_2_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_3");
                                    if (vdi_2_2_3 != null)
                                    {
                                        vdi_2_2_3.Attribute("Name").Value = "";
                                        // The 2_2 series has twelve columns, and each one takes
                                        // its own next box, so a row uses one box of each of the
                                        // twelve names.
                                        vdi_2_2_3.Attribute("Text").Value = filteredList_folder[u_].VDI_2_2_3 == "0" ? "" : filteredList_folder[u_].VDI_2_2_3;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_2_3.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_2_3.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_2_3.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_2_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_4");
                                    if (vdi_2_2_4 != null)
                                    {
                                        vdi_2_2_4.Attribute("Name").Value = "";
                                        vdi_2_2_4.Attribute("Text").Value = filteredList_folder[u_].VDI_2_2_4 == "0" ? "" : filteredList_folder[u_].VDI_2_2_4;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_2_4.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_2_4.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_2_4.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_2_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_5");
                                    if (vdi_2_2_5 != null)
                                    {
                                        vdi_2_2_5.Attribute("Name").Value = "";
                                        // Example with pointer 27: the first data row of sheet 2
                                        // writes VDI_2_2_5 of datapoint 26 into the second
                                        // VDI_2_2_5 box, because the first went to the carry-over
                                        // row.
                                        vdi_2_2_5.Attribute("Text").Value = filteredList_folder[u_].VDI_2_2_5 == "0" ? "" : filteredList_folder[u_].VDI_2_2_5;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_2_5.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_2_5.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_2_5.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_2_6 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_6");
                                    if (vdi_2_2_6 != null)
                                    {
                                        vdi_2_2_6.Attribute("Name").Value = "";
                                        vdi_2_2_6.Attribute("Text").Value = filteredList_folder[u_].VDI_2_2_6 == "0" ? "" : filteredList_folder[u_].VDI_2_2_6;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_2_6.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_2_6.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_2_6.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_2_7 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_7");
                                    if (vdi_2_2_7 != null)
                                    {
                                        vdi_2_2_7.Attribute("Name").Value = "";
                                        // Leading and trailing spaces are kept in the box.
                                        // TryParse tolerates them, so "  9" still adds 9.
                                        vdi_2_2_7.Attribute("Text").Value = filteredList_folder[u_].VDI_2_2_7 == "0" ? "" : filteredList_folder[u_].VDI_2_2_7;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_2_7.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_2_7.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_2_7.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_2_8 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_8");
                                    if (vdi_2_2_8 != null)
                                    {
                                        vdi_2_2_8.Attribute("Name").Value = "";
                                        vdi_2_2_8.Attribute("Text").Value = filteredList_folder[u_].VDI_2_2_8 == "0" ? "" : filteredList_folder[u_].VDI_2_2_8;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_2_8.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_2_8.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_2_8.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_2_9 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_9");
                                    if (vdi_2_2_9 != null)
                                    {
                                        vdi_2_2_9.Attribute("Name").Value = "";
                                        vdi_2_2_9.Attribute("Text").Value = filteredList_folder[u_].VDI_2_2_9 == "0" ? "" : filteredList_folder[u_].VDI_2_2_9;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_2_9.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_2_9.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_2_9.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_2_10 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_10");
                                    if (vdi_2_2_10 != null)
                                    {
                                        vdi_2_2_10.Attribute("Name").Value = "";
                                        // Names are matched in full, so a lookup for VDI_2_2_1
                                        // never takes a VDI_2_2_10 box. Each 2_2 column has its
                                        // own set of boxes.
                                        vdi_2_2_10.Attribute("Text").Value = filteredList_folder[u_].VDI_2_2_10 == "0" ? "" : filteredList_folder[u_].VDI_2_2_10;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_2_10.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_2_10.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_2_10.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_2_11 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_11");
                                    if (vdi_2_2_11 != null)
                                    {
                                        vdi_2_2_11.Attribute("Name").Value = "";
                                        vdi_2_2_11.Attribute("Text").Value = filteredList_folder[u_].VDI_2_2_11 == "0" ? "" : filteredList_folder[u_].VDI_2_2_11;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_2_11.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_2_11.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_2_11.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_2_12 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_2_12");
                                    if (vdi_2_2_12 != null)
                                    {
                                        vdi_2_2_12.Attribute("Name").Value = "";
                                        // This is the last column of the 2_2 series. Its value
                                        // lands in the same row as the 2_2_1 value because both
                                        // take the nth box of their name.
                                        vdi_2_2_12.Attribute("Text").Value = filteredList_folder[u_].VDI_2_2_12 == "0" ? "" : filteredList_folder[u_].VDI_2_2_12;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_2_12.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_2_12.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_2_12.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_3_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_1");
                                    if (vdi_2_3_1 != null)
                                    {
                                        vdi_2_3_1.Attribute("Name").Value = "";
                                        // A value with a thousands separator, such as "1,200", is
                                        // shown as written but fails TryParse under integer rules
                                        // and adds 0.
                                        vdi_2_3_1.Attribute("Text").Value = filteredList_folder[u_].VDI_2_3_1 == "0" ? "" : filteredList_folder[u_].VDI_2_3_1;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_3_1.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_3_1.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_3_1.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_3_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_2");
                                    if (vdi_2_3_2 != null)
                                    {
                                        vdi_2_3_2.Attribute("Name").Value = "";
                                        vdi_2_3_2.Attribute("Text").Value = filteredList_folder[u_].VDI_2_3_2 == "0" ? "" : filteredList_folder[u_].VDI_2_3_2;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_3_2.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_3_2.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_3_2.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_3_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_3");
                                    if (vdi_2_3_3 != null)
                                    {
                                        vdi_2_3_3.Attribute("Name").Value = "";
                                        // A mark on the datapoint applies here just as on the key.
                                        // For example, a struck-through datapoint shows its
                                        // VDI_2_3_3 value struck through too.
                                        vdi_2_3_3.Attribute("Text").Value = filteredList_folder[u_].VDI_2_3_3 == "0" ? "" : filteredList_folder[u_].VDI_2_3_3;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_3_3.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_3_3.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_3_3.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_3_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_4");
                                    if (vdi_2_3_4 != null)
                                    {
                                        vdi_2_3_4.Attribute("Name").Value = "";
                                        vdi_2_3_4.Attribute("Text").Value = filteredList_folder[u_].VDI_2_3_4 == "0" ? "" : filteredList_folder[u_].VDI_2_3_4;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_3_4.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_3_4.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_3_4.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_3_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_5");
                                    if (vdi_2_3_5 != null)
                                    {
                                        vdi_2_3_5.Attribute("Name").Value = "";
                                        // When the datapoint's value is "0" the box is blank, but
                                        // the mark attributes are still set, so a coloured fill
                                        // can show on an empty box.
                                        vdi_2_3_5.Attribute("Text").Value = filteredList_folder[u_].VDI_2_3_5 == "0" ? "" : filteredList_folder[u_].VDI_2_3_5;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_3_5.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_3_5.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_3_5.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_3_6 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_6");
                                    if (vdi_2_3_6 != null)
                                    {
                                        vdi_2_3_6.Attribute("Name").Value = "";
                                        vdi_2_3_6.Attribute("Text").Value = filteredList_folder[u_].VDI_2_3_6 == "0" ? "" : filteredList_folder[u_].VDI_2_3_6;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_3_6.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_3_6.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_3_6.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_3_7 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_7");
                                    if (vdi_2_3_7 != null)
                                    {
                                        vdi_2_3_7.Attribute("Name").Value = "";
                                        vdi_2_3_7.Attribute("Text").Value = filteredList_folder[u_].VDI_2_3_7 == "0" ? "" : filteredList_folder[u_].VDI_2_3_7;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_3_7.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_3_7.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_3_7.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_3_8 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_8");
                                    if (vdi_2_3_8 != null)
                                    {
                                        vdi_2_3_8.Attribute("Name").Value = "";
                                        vdi_2_3_8.Attribute("Text").Value = filteredList_folder[u_].VDI_2_3_8 == "0" ? "" : filteredList_folder[u_].VDI_2_3_8;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_3_8.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_3_8.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_3_8.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_3_9 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_3_9");
                                    if (vdi_2_3_9 != null)
                                    {
                                        vdi_2_3_9.Attribute("Name").Value = "";
                                        // This is the last of the nine 2_3 columns; the 2_4 series
                                        // follows with the same steps.
                                        vdi_2_3_9.Attribute("Text").Value = filteredList_folder[u_].VDI_2_3_9 == "0" ? "" : filteredList_folder[u_].VDI_2_3_9;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_3_9.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_3_9.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_3_9.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_4_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_1");
                                    if (vdi_2_4_1 != null)
                                    {
                                        vdi_2_4_1.Attribute("Name").Value = "";
                                        // Each column does a fresh scan of nameList from the
                                        // start, passing over boxes whose Name was already
                                        // cleared. Later rows on a sheet therefore scan further
                                        // before they match.
                                        vdi_2_4_1.Attribute("Text").Value = filteredList_folder[u_].VDI_2_4_1 == "0" ? "" : filteredList_folder[u_].VDI_2_4_1;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_4_1.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_4_1.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_4_1.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_4_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_2");
                                    if (vdi_2_4_2 != null)
                                    {
                                        vdi_2_4_2.Attribute("Name").Value = "";
                                        vdi_2_4_2.Attribute("Text").Value = filteredList_folder[u_].VDI_2_4_2 == "0" ? "" : filteredList_folder[u_].VDI_2_4_2;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_4_2.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_4_2.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_4_2.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_4_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_3");
                                    if (vdi_2_4_3 != null)
                                    {
                                        vdi_2_4_3.Attribute("Name").Value = "";
                                        vdi_2_4_3.Attribute("Text").Value = filteredList_folder[u_].VDI_2_4_3 == "0" ? "" : filteredList_folder[u_].VDI_2_4_3;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_4_3.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_4_3.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_4_3.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_4_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_4");
                                    if (vdi_2_4_4 != null)
                                    {
                                        vdi_2_4_4.Attribute("Name").Value = "";
                                        vdi_2_4_4.Attribute("Text").Value = filteredList_folder[u_].VDI_2_4_4 == "0" ? "" : filteredList_folder[u_].VDI_2_4_4;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_4_4.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_4_4.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_4_4.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_4_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_4_5");
                                    if (vdi_2_4_5 != null)
                                    {
                                        vdi_2_4_5.Attribute("Name").Value = "";
                                        // This is the last of the five 2_4 columns, with the same
                                        // "0" and mark rules.
                                        vdi_2_4_5.Attribute("Text").Value = filteredList_folder[u_].VDI_2_4_5 == "0" ? "" : filteredList_folder[u_].VDI_2_4_5;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_4_5.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_4_5.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_4_5.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_5_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_1");
                                    if (vdi_2_5_1 != null)
                                    {
                                        vdi_2_5_1.Attribute("Name").Value = "";
                                        // The 2_5 series has four columns, each written from
                                        // datapoint u_ like every other column of this row.
                                        vdi_2_5_1.Attribute("Text").Value = filteredList_folder[u_].VDI_2_5_1 == "0" ? "" : filteredList_folder[u_].VDI_2_5_1;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_5_1.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_5_1.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_5_1.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_5_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_2");
                                    if (vdi_2_5_2 != null)
                                    {
                                        vdi_2_5_2.Attribute("Name").Value = "";
                                        vdi_2_5_2.Attribute("Text").Value = filteredList_folder[u_].VDI_2_5_2 == "0" ? "" : filteredList_folder[u_].VDI_2_5_2;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_5_2.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_5_2.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_5_2.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_5_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_3");
                                    if (vdi_2_5_3 != null)
                                    {
                                        vdi_2_5_3.Attribute("Name").Value = "";
                                        vdi_2_5_3.Attribute("Text").Value = filteredList_folder[u_].VDI_2_5_3 == "0" ? "" : filteredList_folder[u_].VDI_2_5_3;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_5_3.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_5_3.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_5_3.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_5_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_5_4");
                                    if (vdi_2_5_4 != null)
                                    {
                                        vdi_2_5_4.Attribute("Name").Value = "";
                                        vdi_2_5_4.Attribute("Text").Value = filteredList_folder[u_].VDI_2_5_4 == "0" ? "" : filteredList_folder[u_].VDI_2_5_4;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_5_4.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_5_4.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_5_4.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_6_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_1");
                                    if (vdi_2_6_1 != null)
                                    {
                                        vdi_2_6_1.Attribute("Name").Value = "";
                                        // For a datapoint with VDI_2_6_1 "12", this box shows 12
                                        // and the running total grows by 12 further down.
                                        vdi_2_6_1.Attribute("Text").Value = filteredList_folder[u_].VDI_2_6_1 == "0" ? "" : filteredList_folder[u_].VDI_2_6_1;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_6_1.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_6_1.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_6_1.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_6_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_2");
                                    if (vdi_2_6_2 != null)
                                    {
                                        vdi_2_6_2.Attribute("Name").Value = "";
                                        vdi_2_6_2.Attribute("Text").Value = filteredList_folder[u_].VDI_2_6_2 == "0" ? "" : filteredList_folder[u_].VDI_2_6_2;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_6_2.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_6_2.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_6_2.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_6_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_3");
                                    if (vdi_2_6_3 != null)
                                    {
                                        vdi_2_6_3.Attribute("Name").Value = "";
                                        vdi_2_6_3.Attribute("Text").Value = filteredList_folder[u_].VDI_2_6_3 == "0" ? "" : filteredList_folder[u_].VDI_2_6_3;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_6_3.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_6_3.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_6_3.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_6_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_4");
                                    if (vdi_2_6_4 != null)
                                    {
                                        vdi_2_6_4.Attribute("Name").Value = "";
                                        vdi_2_6_4.Attribute("Text").Value = filteredList_folder[u_].VDI_2_6_4 == "0" ? "" : filteredList_folder[u_].VDI_2_6_4;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_6_4.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_6_4.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_6_4.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_6_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_6_5");
                                    if (vdi_2_6_5 != null)
                                    {
                                        vdi_2_6_5.Attribute("Name").Value = "";
                                        vdi_2_6_5.Attribute("Text").Value = filteredList_folder[u_].VDI_2_6_5 == "0" ? "" : filteredList_folder[u_].VDI_2_6_5;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_6_5.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_6_5.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_6_5.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_2_7_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_2_7_1");
                                    if (vdi_2_7_1 != null)
                                    {
                                        vdi_2_7_1.Attribute("Name").Value = "";
                                        // The single 2_7 column, written and marked like the rest.
                                        vdi_2_7_1.Attribute("Text").Value = filteredList_folder[u_].VDI_2_7_1 == "0" ? "" : filteredList_folder[u_].VDI_2_7_1;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_2_7_1.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_2_7_1.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_2_7_1.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_3_1_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_1");
                                    if (vdi_3_1_1 != null)
                                    {
                                        vdi_3_1_1.Attribute("Name").Value = "";
                                        // The 3_1 columns close the row. After them the row's
                                        // totals are updated and u_ advances.
                                        vdi_3_1_1.Attribute("Text").Value = filteredList_folder[u_].VDI_3_1_1 == "0" ? "" : filteredList_folder[u_].VDI_3_1_1;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_3_1_1.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_3_1_1.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_3_1_1.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_3_1_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_2");
                                    if (vdi_3_1_2 != null)
                                    {
                                        vdi_3_1_2.Attribute("Name").Value = "";
                                        vdi_3_1_2.Attribute("Text").Value = filteredList_folder[u_].VDI_3_1_2 == "0" ? "" : filteredList_folder[u_].VDI_3_1_2;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_3_1_2.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_3_1_2.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_3_1_2.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_3_1_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_3");
                                    if (vdi_3_1_3 != null)
                                    {
                                        vdi_3_1_3.Attribute("Name").Value = "";
                                        vdi_3_1_3.Attribute("Text").Value = filteredList_folder[u_].VDI_3_1_3 == "0" ? "" : filteredList_folder[u_].VDI_3_1_3;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_3_1_3.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_3_1_3.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_3_1_3.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_3_1_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_4");
                                    if (vdi_3_1_4 != null)
                                    {
                                        vdi_3_1_4.Attribute("Name").Value = "";
                                        vdi_3_1_4.Attribute("Text").Value = filteredList_folder[u_].VDI_3_1_4 == "0" ? "" : filteredList_folder[u_].VDI_3_1_4;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_3_1_4.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_3_1_4.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_3_1_4.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_3_1_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_5");
                                    if (vdi_3_1_5 != null)
                                    {
                                        vdi_3_1_5.Attribute("Name").Value = "";
                                        vdi_3_1_5.Attribute("Text").Value = filteredList_folder[u_].VDI_3_1_5 == "0" ? "" : filteredList_folder[u_].VDI_3_1_5;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_3_1_5.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_3_1_5.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_3_1_5.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }
                                    XElement? vdi_3_1_6 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_3_1_6");
                                    if (vdi_3_1_6 != null)
                                    {
                                        vdi_3_1_6.Attribute("Name").Value = "";
                                        // This is the last column written for this row. Everything
                                        // so far used datapoint u_, which changes only after the
                                        // totals below.
                                        vdi_3_1_6.Attribute("Text").Value = filteredList_folder[u_].VDI_3_1_6 == "0" ? "" : filteredList_folder[u_].VDI_3_1_6;
                                        if (filteredList_folder[u_].mark_style == "strikethrough")
                                        {
                                            vdi_3_1_6.Attribute("FontDecoration").Value = "Strikethrough";
                                        }
                                        if (filteredList_folder[u_].mark_fill != null)
                                        {
                                            vdi_3_1_6.Attribute("FillColor").Value = filteredList_folder[u_].mark_fill.ToString();
                                        }
                                        if (filteredList_folder[u_].mark_stroke != null)
                                        {
                                            vdi_3_1_6.Attribute("StrokeColor").Value = filteredList_folder[u_].mark_stroke.ToString();
                                        }
                                    }

                                    // int.TryParse leaves 0 in its out variable when parsing
                                    // fails, so a null, empty, decimal, non-numeric or
                                    // out-of-range value adds nothing. Totals are updated after
                                    // all boxes of the row are written. The row's boxes therefore
                                    // show its own values, while the totals include it.
                                    int vdi_1_1_1_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_1_1_1, out vdi_1_1_1_temp);
                                    int lastFLvdi_1_1_1_temp;
                                    // The stored total is read back from text the same way. After
                                    // the first data row it always holds int.ToString output, so
                                    // it parses cleanly.
                                    int.TryParse(last_folder_dp.VDI_1_1_1, out lastFLvdi_1_1_1_temp);
                                    // For a running total of "52" and a row value of "3", the
                                    // stored total becomes "55". For "52" and "abc" it stays "52".
                                    last_folder_dp.VDI_1_1_1 = (vdi_1_1_1_temp + lastFLvdi_1_1_1_temp).ToString();

                                    int vdi_1_1_2_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_1_1_2, out vdi_1_1_2_temp);
                                    int lastFLvdi_1_1_2_temp;
                                    int.TryParse(last_folder_dp.VDI_1_1_2, out lastFLvdi_1_1_2_temp);
                                    // Each column has its own pair of temporaries, so a failed
                                    // parse in one column cannot change another column's total.
                                    last_folder_dp.VDI_1_1_2 = (vdi_1_1_2_temp + lastFLvdi_1_1_2_temp).ToString();

                                    int vdi_1_1_3_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_1_1_3, out vdi_1_1_3_temp);
                                    int lastFLvdi_1_1_3_temp;
                                    int.TryParse(last_folder_dp.VDI_1_1_3, out lastFLvdi_1_1_3_temp);
                                    // Example: three rows with VDI_1_1_3 "1", "+2" and " 3 " give
                                    // totals "1", "3" and "6", because TryParse accepts a plus
                                    // sign and surrounding spaces.
                                    last_folder_dp.VDI_1_1_3 = (vdi_1_1_3_temp + lastFLvdi_1_1_3_temp).ToString();

                                    int vdi_1_1_4_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_1_1_4, out vdi_1_1_4_temp);
                                    int lastFLvdi_1_1_4_temp;
                                    int.TryParse(last_folder_dp.VDI_1_1_4, out lastFLvdi_1_1_4_temp);
                                    last_folder_dp.VDI_1_1_4 = (vdi_1_1_4_temp + lastFLvdi_1_1_4_temp).ToString();

                                    int vdi_1_2_1_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_1_2_1, out vdi_1_2_1_temp);
                                    int lastFLvdi_1_2_1_temp;
                                    int.TryParse(last_folder_dp.VDI_1_2_1, out lastFLvdi_1_2_1_temp);
                                    // The total is cumulative over the whole group, so a value
                                    // added on sheet 1 is still part of it when sheet 3 is filled.
                                    last_folder_dp.VDI_1_2_1 = (vdi_1_2_1_temp + lastFLvdi_1_2_1_temp).ToString();

                                    int vdi_1_2_2_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_1_2_2, out vdi_1_2_2_temp);
                                    int lastFLvdi_1_2_2_temp;
                                    int.TryParse(last_folder_dp.VDI_1_2_2, out lastFLvdi_1_2_2_temp);
                                    last_folder_dp.VDI_1_2_2 = (vdi_1_2_2_temp + lastFLvdi_1_2_2_temp).ToString();
                                    int vdi_1_3_1_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_1_3_1, out vdi_1_3_1_temp);
                                    int lastFLvdi_1_3_1_temp;
                                    int.TryParse(last_folder_dp.VDI_1_3_1, out lastFLvdi_1_3_1_temp);
                                    last_folder_dp.VDI_1_3_1 = (vdi_1_3_1_temp + lastFLvdi_1_3_1_temp).ToString();

                                    int vdi_1_3_2_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_1_3_2, out vdi_1_3_2_temp);
                                    int lastFLvdi_1_3_2_temp;
                                    int.TryParse(last_folder_dp.VDI_1_3_2, out lastFLvdi_1_3_2_temp);
                                    // This total changes even when the row's box shows blank. A
                                    // "0" value adds nothing, while a box missing from the
                                    // template does not stop a nonzero value from being added.
                                    last_folder_dp.VDI_1_3_2 = (vdi_1_3_2_temp + lastFLvdi_1_3_2_temp).ToString();

                                    int vdi_1_3_3_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_1_3_3, out vdi_1_3_3_temp);
                                    int lastFLvdi_1_3_3_temp;
                                    int.TryParse(last_folder_dp.VDI_1_3_3, out lastFLvdi_1_3_3_temp);
                                    last_folder_dp.VDI_1_3_3 = (vdi_1_3_3_temp + lastFLvdi_1_3_3_temp).ToString();

                                    int vdi_1_3_4_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_1_3_4, out vdi_1_3_4_temp);
                                    int lastFLvdi_1_3_4_temp;
                                    int.TryParse(last_folder_dp.VDI_1_3_4, out lastFLvdi_1_3_4_temp);
                                    last_folder_dp.VDI_1_3_4 = (vdi_1_3_4_temp + lastFLvdi_1_3_4_temp).ToString();

                                    int vdi_1_3_5_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_1_3_5, out vdi_1_3_5_temp);
                                    int lastFLvdi_1_3_5_temp;
                                    int.TryParse(last_folder_dp.VDI_1_3_5, out lastFLvdi_1_3_5_temp);
                                    last_folder_dp.VDI_1_3_5 = (vdi_1_3_5_temp + lastFLvdi_1_3_5_temp).ToString();

                                    int vdi_2_1_1_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_1_1, out vdi_2_1_1_temp);
                                    int lastFLvdi_2_1_1_temp;
                                    int.TryParse(last_folder_dp.VDI_2_1_1, out lastFLvdi_2_1_1_temp);
                                    // Example: a total of "10" and a row value of "-4" give "6". A
                                    // later carry-over box for VDI_2_1_1 would then show 6.
                                    last_folder_dp.VDI_2_1_1 = (vdi_2_1_1_temp + lastFLvdi_2_1_1_temp).ToString();

                                    int vdi_2_1_2_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_1_2, out vdi_2_1_2_temp);
                                    int lastFLvdi_2_1_2_temp;
                                    int.TryParse(last_folder_dp.VDI_2_1_2, out lastFLvdi_2_1_2_temp);
                                    last_folder_dp.VDI_2_1_2 = (vdi_2_1_2_temp + lastFLvdi_2_1_2_temp).ToString();

                                    int vdi_2_2_1_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_2_1, out vdi_2_2_1_temp);
                                    int lastFLvdi_2_2_1_temp;
                                    int.TryParse(last_folder_dp.VDI_2_2_1, out lastFLvdi_2_2_1_temp);
                                    // The first data row of a group starts from the value of a new
                                    // DatapointFL21. If that start is null or not a number, it
                                    // counts as 0 and the total equals the row value.
                                    last_folder_dp.VDI_2_2_1 = (vdi_2_2_1_temp + lastFLvdi_2_2_1_temp).ToString();

                                    int vdi_2_2_2_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_2_2, out vdi_2_2_2_temp);
                                    int lastFLvdi_2_2_2_temp;
                                    int.TryParse(last_folder_dp.VDI_2_2_2, out lastFLvdi_2_2_2_temp);
                                    last_folder_dp.VDI_2_2_2 = (vdi_2_2_2_temp + lastFLvdi_2_2_2_temp).ToString();

                                    int vdi_2_2_3_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_2_3, out vdi_2_2_3_temp);
                                    int lastFLvdi_2_2_3_temp;
                                    int.TryParse(last_folder_dp.VDI_2_2_3, out lastFLvdi_2_2_3_temp);
                                    last_folder_dp.VDI_2_2_3 = (vdi_2_2_3_temp + lastFLvdi_2_2_3_temp).ToString();

                                    int vdi_2_2_4_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_2_4, out vdi_2_2_4_temp);
                                    int lastFLvdi_2_2_4_temp;
                                    int.TryParse(last_folder_dp.VDI_2_2_4, out lastFLvdi_2_2_4_temp);
                                    last_folder_dp.VDI_2_2_4 = (vdi_2_2_4_temp + lastFLvdi_2_2_4_temp).ToString();

                                    int vdi_2_2_5_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_2_5, out vdi_2_2_5_temp);
                                    int lastFLvdi_2_2_5_temp;
                                    int.TryParse(last_folder_dp.VDI_2_2_5, out lastFLvdi_2_2_5_temp);
                                    // With 30 datapoints of VDI_2_2_5 "2", this total reads "52"
                                    // after the first sheet and "60" after the last row.
                                    last_folder_dp.VDI_2_2_5 = (vdi_2_2_5_temp + lastFLvdi_2_2_5_temp).ToString();

                                    int vdi_2_2_6_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_2_6, out vdi_2_2_6_temp);
                                    int lastFLvdi_2_2_6_temp;
                                    int.TryParse(last_folder_dp.VDI_2_2_6, out lastFLvdi_2_2_6_temp);
                                    last_folder_dp.VDI_2_2_6 = (vdi_2_2_6_temp + lastFLvdi_2_2_6_temp).ToString();

                                    int vdi_2_2_7_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_2_7, out vdi_2_2_7_temp);
                                    int lastFLvdi_2_2_7_temp;
                                    int.TryParse(last_folder_dp.VDI_2_2_7, out lastFLvdi_2_2_7_temp);
                                    last_folder_dp.VDI_2_2_7 = (vdi_2_2_7_temp + lastFLvdi_2_2_7_temp).ToString();

                                    int vdi_2_2_8_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_2_8, out vdi_2_2_8_temp);
                                    int lastFLvdi_2_2_8_temp;
                                    int.TryParse(last_folder_dp.VDI_2_2_8, out lastFLvdi_2_2_8_temp);
                                    last_folder_dp.VDI_2_2_8 = (vdi_2_2_8_temp + lastFLvdi_2_2_8_temp).ToString();

                                    int vdi_2_2_9_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_2_9, out vdi_2_2_9_temp);
                                    int lastFLvdi_2_2_9_temp;
                                    int.TryParse(last_folder_dp.VDI_2_2_9, out lastFLvdi_2_2_9_temp);
                                    last_folder_dp.VDI_2_2_9 = (vdi_2_2_9_temp + lastFLvdi_2_2_9_temp).ToString();

                                    int vdi_2_2_10_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_2_10, out vdi_2_2_10_temp);
                                    int lastFLvdi_2_2_10_temp;
                                    int.TryParse(last_folder_dp.VDI_2_2_10, out lastFLvdi_2_2_10_temp);
                                    // The totals for VDI_2_2_10, VDI_2_2_11 and VDI_2_2_12 are
                                    // kept apart from VDI_2_2_1 because each reads and writes its
                                    // own field.
                                    last_folder_dp.VDI_2_2_10 = (vdi_2_2_10_temp + lastFLvdi_2_2_10_temp).ToString();

                                    int vdi_2_2_11_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_2_11, out vdi_2_2_11_temp);
                                    int lastFLvdi_2_2_11_temp;
                                    int.TryParse(last_folder_dp.VDI_2_2_11, out lastFLvdi_2_2_11_temp);
                                    last_folder_dp.VDI_2_2_11 = (vdi_2_2_11_temp + lastFLvdi_2_2_11_temp).ToString();

                                    int vdi_2_2_12_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_2_12, out vdi_2_2_12_temp);
                                    int lastFLvdi_2_2_12_temp;
                                    int.TryParse(last_folder_dp.VDI_2_2_12, out lastFLvdi_2_2_12_temp);
                                    last_folder_dp.VDI_2_2_12 = (vdi_2_2_12_temp + lastFLvdi_2_2_12_temp).ToString();

                                    int vdi_2_3_1_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_3_1, out vdi_2_3_1_temp);
                                    int lastFLvdi_2_3_1_temp;
                                    int.TryParse(last_folder_dp.VDI_2_3_1, out lastFLvdi_2_3_1_temp);
                                    // After sheet 1 of a 60-datapoint group, this total covers 26
                                    // rows. After sheet 2 it covers 51, and after sheet 3 all 60.
                                    last_folder_dp.VDI_2_3_1 = (vdi_2_3_1_temp + lastFLvdi_2_3_1_temp).ToString();

                                    int vdi_2_3_2_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_3_2, out vdi_2_3_2_temp);
                                    int lastFLvdi_2_3_2_temp;
                                    int.TryParse(last_folder_dp.VDI_2_3_2, out lastFLvdi_2_3_2_temp);
                                    last_folder_dp.VDI_2_3_2 = (vdi_2_3_2_temp + lastFLvdi_2_3_2_temp).ToString();

                                    int vdi_2_3_3_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_3_3, out vdi_2_3_3_temp);
                                    int lastFLvdi_2_3_3_temp;
                                    int.TryParse(last_folder_dp.VDI_2_3_3, out lastFLvdi_2_3_3_temp);
                                    last_folder_dp.VDI_2_3_3 = (vdi_2_3_3_temp + lastFLvdi_2_3_3_temp).ToString();

                                    int vdi_2_3_4_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_3_4, out vdi_2_3_4_temp);
                                    int lastFLvdi_2_3_4_temp;
                                    int.TryParse(last_folder_dp.VDI_2_3_4, out lastFLvdi_2_3_4_temp);
                                    last_folder_dp.VDI_2_3_4 = (vdi_2_3_4_temp + lastFLvdi_2_3_4_temp).ToString();

                                    int vdi_2_3_5_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_3_5, out vdi_2_3_5_temp);
                                    int lastFLvdi_2_3_5_temp;
                                    int.TryParse(last_folder_dp.VDI_2_3_5, out lastFLvdi_2_3_5_temp);
                                    // The written total does not depend on how the value was
                                    // shown. A "0" shown blank and a missing box both leave the
                                    // total to the parsed number alone.
                                    last_folder_dp.VDI_2_3_5 = (vdi_2_3_5_temp + lastFLvdi_2_3_5_temp).ToString();

                                    int vdi_2_3_6_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_3_6, out vdi_2_3_6_temp);
                                    int lastFLvdi_2_3_6_temp;
                                    int.TryParse(last_folder_dp.VDI_2_3_6, out lastFLvdi_2_3_6_temp);
                                    last_folder_dp.VDI_2_3_6 = (vdi_2_3_6_temp + lastFLvdi_2_3_6_temp).ToString();

                                    int vdi_2_3_7_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_3_7, out vdi_2_3_7_temp);
                                    int lastFLvdi_2_3_7_temp;
                                    int.TryParse(last_folder_dp.VDI_2_3_7, out lastFLvdi_2_3_7_temp);
                                    last_folder_dp.VDI_2_3_7 = (vdi_2_3_7_temp + lastFLvdi_2_3_7_temp).ToString();

                                    int vdi_2_3_8_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_3_8, out vdi_2_3_8_temp);
                                    int lastFLvdi_2_3_8_temp;
                                    int.TryParse(last_folder_dp.VDI_2_3_8, out lastFLvdi_2_3_8_temp);
                                    last_folder_dp.VDI_2_3_8 = (vdi_2_3_8_temp + lastFLvdi_2_3_8_temp).ToString();

                                    int vdi_2_3_9_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_3_9, out vdi_2_3_9_temp);
                                    int lastFLvdi_2_3_9_temp;
                                    int.TryParse(last_folder_dp.VDI_2_3_9, out lastFLvdi_2_3_9_temp);
                                    // The total is stored back as text so that it can be copied
                                    // directly into the carry-over and VDI_S_ boxes without
                                    // conversion.
                                    last_folder_dp.VDI_2_3_9 = (vdi_2_3_9_temp + lastFLvdi_2_3_9_temp).ToString();

                                    int vdi_2_4_1_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_4_1, out vdi_2_4_1_temp);
                                    int lastFLvdi_2_4_1_temp;
                                    int.TryParse(last_folder_dp.VDI_2_4_1, out lastFLvdi_2_4_1_temp);
                                    // Example: row values "4", "4" and "x" for VDI_2_4_1 give
                                    // totals "4", "8" and "8".
                                    last_folder_dp.VDI_2_4_1 = (vdi_2_4_1_temp + lastFLvdi_2_4_1_temp).ToString();

                                    int vdi_2_4_2_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_4_2, out vdi_2_4_2_temp);
                                    int lastFLvdi_2_4_2_temp;
                                    int.TryParse(last_folder_dp.VDI_2_4_2, out lastFLvdi_2_4_2_temp);
                                    last_folder_dp.VDI_2_4_2 = (vdi_2_4_2_temp + lastFLvdi_2_4_2_temp).ToString();

                                    int vdi_2_4_3_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_4_3, out vdi_2_4_3_temp);
                                    int lastFLvdi_2_4_3_temp;
                                    int.TryParse(last_folder_dp.VDI_2_4_3, out lastFLvdi_2_4_3_temp);
                                    last_folder_dp.VDI_2_4_3 = (vdi_2_4_3_temp + lastFLvdi_2_4_3_temp).ToString();

                                    int vdi_2_4_4_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_4_4, out vdi_2_4_4_temp);
                                    int lastFLvdi_2_4_4_temp;
                                    int.TryParse(last_folder_dp.VDI_2_4_4, out lastFLvdi_2_4_4_temp);
                                    last_folder_dp.VDI_2_4_4 = (vdi_2_4_4_temp + lastFLvdi_2_4_4_temp).ToString();

                                    int vdi_2_4_5_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_4_5, out vdi_2_4_5_temp);
                                    int lastFLvdi_2_4_5_temp;
                                    int.TryParse(last_folder_dp.VDI_2_4_5, out lastFLvdi_2_4_5_temp);
                                    // This total is what the carry-over row of the next sheet
                                    // shows for VDI_2_4_5.
                                    last_folder_dp.VDI_2_4_5 = (vdi_2_4_5_temp + lastFLvdi_2_4_5_temp).ToString();

                                    int vdi_2_5_1_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_5_1, out vdi_2_5_1_temp);
                                    int lastFLvdi_2_5_1_temp;
                                    int.TryParse(last_folder_dp.VDI_2_5_1, out lastFLvdi_2_5_1_temp);
                                    // The 2_5 totals follow the same parse-and-add steps, one
                                    // column at a time.
                                    last_folder_dp.VDI_2_5_1 = (vdi_2_5_1_temp + lastFLvdi_2_5_1_temp).ToString();

                                    int vdi_2_5_2_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_5_2, out vdi_2_5_2_temp);
                                    int lastFLvdi_2_5_2_temp;
                                    int.TryParse(last_folder_dp.VDI_2_5_2, out lastFLvdi_2_5_2_temp);
                                    last_folder_dp.VDI_2_5_2 = (vdi_2_5_2_temp + lastFLvdi_2_5_2_temp).ToString();

                                    int vdi_2_5_3_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_5_3, out vdi_2_5_3_temp);
                                    int lastFLvdi_2_5_3_temp;
                                    int.TryParse(last_folder_dp.VDI_2_5_3, out lastFLvdi_2_5_3_temp);
                                    last_folder_dp.VDI_2_5_3 = (vdi_2_5_3_temp + lastFLvdi_2_5_3_temp).ToString();

                                    int vdi_2_5_4_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_5_4, out vdi_2_5_4_temp);
                                    int lastFLvdi_2_5_4_temp;
                                    int.TryParse(last_folder_dp.VDI_2_5_4, out lastFLvdi_2_5_4_temp);
                                    last_folder_dp.VDI_2_5_4 = (vdi_2_5_4_temp + lastFLvdi_2_5_4_temp).ToString();

                                    int vdi_2_6_1_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_6_1, out vdi_2_6_1_temp);
                                    int lastFLvdi_2_6_1_temp;
                                    int.TryParse(last_folder_dp.VDI_2_6_1, out lastFLvdi_2_6_1_temp);
                                    // A group whose VDI_2_6_1 values are "3" and "-3" ends with
                                    // total "0", which shows blank in both the carry-over and
                                    // VDI_S_ boxes.
                                    last_folder_dp.VDI_2_6_1 = (vdi_2_6_1_temp + lastFLvdi_2_6_1_temp).ToString();

                                    int vdi_2_6_2_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_6_2, out vdi_2_6_2_temp);
                                    int lastFLvdi_2_6_2_temp;
                                    int.TryParse(last_folder_dp.VDI_2_6_2, out lastFLvdi_2_6_2_temp);
                                    last_folder_dp.VDI_2_6_2 = (vdi_2_6_2_temp + lastFLvdi_2_6_2_temp).ToString();

                                    int vdi_2_6_3_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_6_3, out vdi_2_6_3_temp);
                                    int lastFLvdi_2_6_3_temp;
                                    int.TryParse(last_folder_dp.VDI_2_6_3, out lastFLvdi_2_6_3_temp);
                                    last_folder_dp.VDI_2_6_3 = (vdi_2_6_3_temp + lastFLvdi_2_6_3_temp).ToString();

                                    int vdi_2_6_4_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_6_4, out vdi_2_6_4_temp);
                                    int lastFLvdi_2_6_4_temp;
                                    int.TryParse(last_folder_dp.VDI_2_6_4, out lastFLvdi_2_6_4_temp);
                                    last_folder_dp.VDI_2_6_4 = (vdi_2_6_4_temp + lastFLvdi_2_6_4_temp).ToString();

                                    int vdi_2_6_5_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_6_5, out vdi_2_6_5_temp);
                                    int lastFLvdi_2_6_5_temp;
                                    int.TryParse(last_folder_dp.VDI_2_6_5, out lastFLvdi_2_6_5_temp);
                                    last_folder_dp.VDI_2_6_5 = (vdi_2_6_5_temp + lastFLvdi_2_6_5_temp).ToString();

                                    int vdi_2_7_1_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_2_7_1, out vdi_2_7_1_temp);
                                    int lastFLvdi_2_7_1_temp;
                                    int.TryParse(last_folder_dp.VDI_2_7_1, out lastFLvdi_2_7_1_temp);
                                    // The single 2_7 column is totalled like the others.
                                    last_folder_dp.VDI_2_7_1 = (vdi_2_7_1_temp + lastFLvdi_2_7_1_temp).ToString();

                                    int vdi_3_1_1_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_3_1_1, out vdi_3_1_1_temp);
                                    int lastFLvdi_3_1_1_temp;
                                    int.TryParse(last_folder_dp.VDI_3_1_1, out lastFLvdi_3_1_1_temp);
                                    // The 3_1 totals are the last six, finishing the row's
                                    // contribution to last_folder_dp.
                                    last_folder_dp.VDI_3_1_1 = (vdi_3_1_1_temp + lastFLvdi_3_1_1_temp).ToString();

                                    int vdi_3_1_2_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_3_1_2, out vdi_3_1_2_temp);
                                    int lastFLvdi_3_1_2_temp;
                                    int.TryParse(last_folder_dp.VDI_3_1_2, out lastFLvdi_3_1_2_temp);
                                    last_folder_dp.VDI_3_1_2 = (vdi_3_1_2_temp + lastFLvdi_3_1_2_temp).ToString();

                                    int vdi_3_1_3_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_3_1_3, out vdi_3_1_3_temp);
                                    int lastFLvdi_3_1_3_temp;
                                    int.TryParse(last_folder_dp.VDI_3_1_3, out lastFLvdi_3_1_3_temp);
                                    last_folder_dp.VDI_3_1_3 = (vdi_3_1_3_temp + lastFLvdi_3_1_3_temp).ToString();

                                    int vdi_3_1_4_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_3_1_4, out vdi_3_1_4_temp);
                                    int lastFLvdi_3_1_4_temp;
                                    int.TryParse(last_folder_dp.VDI_3_1_4, out lastFLvdi_3_1_4_temp);
                                    last_folder_dp.VDI_3_1_4 = (vdi_3_1_4_temp + lastFLvdi_3_1_4_temp).ToString();

                                    int vdi_3_1_5_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_3_1_5, out vdi_3_1_5_temp);
                                    int lastFLvdi_3_1_5_temp;
                                    int.TryParse(last_folder_dp.VDI_3_1_5, out lastFLvdi_3_1_5_temp);
                                    last_folder_dp.VDI_3_1_5 = (vdi_3_1_5_temp + lastFLvdi_3_1_5_temp).ToString();

                                    int vdi_3_1_6_temp;
                                    int.TryParse(filteredList_folder[u_].VDI_3_1_6, out vdi_3_1_6_temp);
                                    int lastFLvdi_3_1_6_temp;
                                    int.TryParse(last_folder_dp.VDI_3_1_6, out lastFLvdi_3_1_6_temp);
                                    // This is the last total of the row. Only after it does u_
                                    // move on, so all 55 columns add values from the same
                                    // datapoint.
                                    last_folder_dp.VDI_3_1_6 = (vdi_3_1_6_temp + lastFLvdi_3_1_6_temp).ToString();

                                    // u_ advances only here, after the row's boxes and totals are
                                    // done. Carry-over rows never reach this line, so u_ always
                                    // equals the number of datapoints placed so far in this group.
                                    u_++;
                                }

                            }
                        }
                        // After the 26 slots, the VDI_S_ boxes are filled once per sheet. Pointer,
                        // key, label, note, warning and communication are blanked. Each numeric
                        // column gets the group's running total up to and including this sheet:
                        // for 30 datapoints with VDI_1_1_1 "1" each, sheet 1 shows 26 and sheet 2
                        // shows 30.
                        XElement? vdi_S_pointer = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_POINTER");
                        if (vdi_S_pointer != null)
                        {
                            vdi_S_pointer.Attribute("Name").Value = "";
                            vdi_S_pointer.Attribute("Text").Value = "";
                        }
                        // The key box of the totals row is blanked, unlike the carry-over row,
                        // which labels its key with the Transfer text.
                        XElement? vdi_S_key = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_KEY");
                        if (vdi_S_key != null)
                        {
                            vdi_S_key.Attribute("Name").Value = "";
                            vdi_S_key.Attribute("Text").Value = "";
                        }
                        XElement? vdi_S_label = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_LABEL");
                        if (vdi_S_label != null)
                        {
                            vdi_S_label.Attribute("Name").Value = "";
                            vdi_S_label.Attribute("Text").Value = "";
                        }
                        // The VDI_S_ names are separate from the row names, so no row ever uses
                        // these boxes, and each is filled once per sheet.
                        XElement? vdi_S_note = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_NOTE");
                        if (vdi_S_note != null)
                        {
                            vdi_S_note.Attribute("Name").Value = "";
                            vdi_S_note.Attribute("Text").Value = "";
                        }
                        XElement? vdi_S_warning = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_WARNING");
                        if (vdi_S_warning != null)
                        {
                            vdi_S_warning.Attribute("Name").Value = "";
                            vdi_S_warning.Attribute("Text").Value = "";
                        }
                        XElement? vdi_S_communication = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_COMMUNICATION");
                        if (vdi_S_communication != null)
                        {
                            vdi_S_communication.Attribute("Name").Value = "";
                            vdi_S_communication.Attribute("Text").Value = "";
                        }
                        // Reads the same last_folder_dp field that the carry-over row uses, so the
                        // next sheet's carry-over box shows this very value.
                        XElement? vdi_S_1_1_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_1_1");
                        if (vdi_S_1_1_1 != null)
                        {
                            vdi_S_1_1_1.Attribute("Name").Value = "";
                            // Uses the same rule as the rows: exact "0" shows blank. If the
                            // VDI_S_1_1_1 box is missing, the value is skipped without error.
                            vdi_S_1_1_1.Attribute("Text").Value = last_folder_dp.VDI_1_1_1 == "0" ? "" : last_folder_dp.VDI_1_1_1;
                        }
                        XElement? vdi_S_1_1_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_1_2");
                        if (vdi_S_1_1_2 != null)
                        {
                            vdi_S_1_1_2.Attribute("Name").Value = "";
                            vdi_S_1_1_2.Attribute("Text").Value = last_folder_dp.VDI_1_1_2 == "0" ? "" : last_folder_dp.VDI_1_1_2;
                        }
                        XElement? vdi_S_1_1_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_1_3");
                        if (vdi_S_1_1_3 != null)
                        {
                            vdi_S_1_1_3.Attribute("Name").Value = "";
                            vdi_S_1_1_3.Attribute("Text").Value = last_folder_dp.VDI_1_1_3 == "0" ? "" : last_folder_dp.VDI_1_1_3;
                        }
                        XElement? vdi_S_1_1_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_1_4");
                        if (vdi_S_1_1_4 != null)
                        {
                            vdi_S_1_1_4.Attribute("Name").Value = "";
                            vdi_S_1_1_4.Attribute("Text").Value = last_folder_dp.VDI_1_1_4 == "0" ? "" : last_folder_dp.VDI_1_1_4;
                        }
                        XElement? vdi_S_1_2_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_2_1");
                        if (vdi_S_1_2_1 != null)
                        {
                            vdi_S_1_2_1.Attribute("Name").Value = "";
                            // For a group with one sheet of 10 datapoints, this is the sum of
                            // VDI_1_2_1 over those 10 rows. On that sheet, slots 10 to 25 stay as
                            // in the template.
                            vdi_S_1_2_1.Attribute("Text").Value = last_folder_dp.VDI_1_2_1 == "0" ? "" : last_folder_dp.VDI_1_2_1;
                        }
                        XElement? vdi_S_1_2_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_2_2");
                        if (vdi_S_1_2_2 != null)
                        {
                            vdi_S_1_2_2.Attribute("Name").Value = "";
                            vdi_S_1_2_2.Attribute("Text").Value = last_folder_dp.VDI_1_2_2 == "0" ? "" : last_folder_dp.VDI_1_2_2;
                        }
                        XElement? vdi_S_1_3_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_3_1");
                        if (vdi_S_1_3_1 != null)
                        {
                            vdi_S_1_3_1.Attribute("Name").Value = "";
                            vdi_S_1_3_1.Attribute("Text").Value = last_folder_dp.VDI_1_3_1 == "0" ? "" : last_folder_dp.VDI_1_3_1;
                        }
                        XElement? vdi_S_1_3_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_3_2");
                        if (vdi_S_1_3_2 != null)
                        {
                            vdi_S_1_3_2.Attribute("Name").Value = "";
                            vdi_S_1_3_2.Attribute("Text").Value = last_folder_dp.VDI_1_3_2 == "0" ? "" : last_folder_dp.VDI_1_3_2;
                        }
                        XElement? vdi_S_1_3_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_3_3");
                        if (vdi_S_1_3_3 != null)
                        {
                            vdi_S_1_3_3.Attribute("Name").Value = "";
                            // The total here includes rows from earlier sheets as well, so it can
                            // only be read as a per-sheet value on the first sheet.
                            vdi_S_1_3_3.Attribute("Text").Value = last_folder_dp.VDI_1_3_3 == "0" ? "" : last_folder_dp.VDI_1_3_3;
                        }
                        XElement? vdi_S_1_3_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_3_4");
                        if (vdi_S_1_3_4 != null)
                        {
                            vdi_S_1_3_4.Attribute("Name").Value = "";
                            vdi_S_1_3_4.Attribute("Text").Value = last_folder_dp.VDI_1_3_4 == "0" ? "" : last_folder_dp.VDI_1_3_4;
                        }
                        XElement? vdi_S_1_3_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_1_3_5");
                        if (vdi_S_1_3_5 != null)
                        {
                            vdi_S_1_3_5.Attribute("Name").Value = "";
                            vdi_S_1_3_5.Attribute("Text").Value = last_folder_dp.VDI_1_3_5 == "0" ? "" : last_folder_dp.VDI_1_3_5;
                        }
                        XElement? vdi_S_2_1_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_1_1");
                        if (vdi_S_2_1_1 != null)
                        {
                            vdi_S_2_1_1.Attribute("Name").Value = "";
                            // On the last sheet of a group, these boxes hold the group's grand
                            // totals, since every datapoint has been added by then.
                            vdi_S_2_1_1.Attribute("Text").Value = last_folder_dp.VDI_2_1_1 == "0" ? "" : last_folder_dp.VDI_2_1_1;
                        }
                        XElement? vdi_S_2_1_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_1_2");
                        if (vdi_S_2_1_2 != null)
                        {
                            vdi_S_2_1_2.Attribute("Name").Value = "";
                            vdi_S_2_1_2.Attribute("Text").Value = last_folder_dp.VDI_2_1_2 == "0" ? "" : last_folder_dp.VDI_2_1_2;
                        }
                        XElement? vdi_S_2_2_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_1");
                        if (vdi_S_2_2_1 != null)
                        {
                            vdi_S_2_2_1.Attribute("Name").Value = "";
                            // Example: two sheets with VDI_2_2_1 sums of 40 and 15 show 40 here on
                            // sheet 1 and 55 on sheet 2.
                            vdi_S_2_2_1.Attribute("Text").Value = last_folder_dp.VDI_2_2_1 == "0" ? "" : last_folder_dp.VDI_2_2_1;
                        }
                        XElement? vdi_S_2_2_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_2");
                        if (vdi_S_2_2_2 != null)
                        {
                            vdi_S_2_2_2.Attribute("Name").Value = "";
                            vdi_S_2_2_2.Attribute("Text").Value = last_folder_dp.VDI_2_2_2 == "0" ? "" : last_folder_dp.VDI_2_2_2;
                        }
                        XElement? vdi_S_2_2_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_3");
                        if (vdi_S_2_2_3 != null)
                        {
                            vdi_S_2_2_3.Attribute("Name").Value = "";
                            vdi_S_2_2_3.Attribute("Text").Value = last_folder_dp.VDI_2_2_3 == "0" ? "" : last_folder_dp.VDI_2_2_3;
                        }
                        XElement? vdi_S_2_2_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_4");
                        if (vdi_S_2_2_4 != null)
                        {
                            vdi_S_2_2_4.Attribute("Name").Value = "";
                            vdi_S_2_2_4.Attribute("Text").Value = last_folder_dp.VDI_2_2_4 == "0" ? "" : last_folder_dp.VDI_2_2_4;
                        }
                        XElement? vdi_S_2_2_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_5");
                        if (vdi_S_2_2_5 != null)
                        {
                            vdi_S_2_2_5.Attribute("Name").Value = "";
                            // In the 30-datapoint example with VDI_2_2_5 "2", sheet 1 shows 52
                            // here and sheet 2 shows 60.
                            vdi_S_2_2_5.Attribute("Text").Value = last_folder_dp.VDI_2_2_5 == "0" ? "" : last_folder_dp.VDI_2_2_5;
                        }
                        XElement? vdi_S_2_2_6 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_6");
                        if (vdi_S_2_2_6 != null)
                        {
                            vdi_S_2_2_6.Attribute("Name").Value = "";
                            vdi_S_2_2_6.Attribute("Text").Value = last_folder_dp.VDI_2_2_6 == "0" ? "" : last_folder_dp.VDI_2_2_6;
                        }
                        XElement? vdi_S_2_2_7 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_7");
                        if (vdi_S_2_2_7 != null)
                        {
                            vdi_S_2_2_7.Attribute("Name").Value = "";
                            vdi_S_2_2_7.Attribute("Text").Value = last_folder_dp.VDI_2_2_7 == "0" ? "" : last_folder_dp.VDI_2_2_7;
                        }
                        XElement? vdi_S_2_2_8 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_8");
                        if (vdi_S_2_2_8 != null)
                        {
                            vdi_S_2_2_8.Attribute("Name").Value = "";
                            vdi_S_2_2_8.Attribute("Text").Value = last_folder_dp.VDI_2_2_8 == "0" ? "" : last_folder_dp.VDI_2_2_8;
                        }
                        XElement? vdi_S_2_2_9 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_9");
                        if (vdi_S_2_2_9 != null)
                        {
                            vdi_S_2_2_9.Attribute("Name").Value = "";
                            vdi_S_2_2_9.Attribute("Text").Value = last_folder_dp.VDI_2_2_9 == "0" ? "" : last_folder_dp.VDI_2_2_9;
                        }
                        XElement? vdi_S_2_2_10 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_10");
                        if (vdi_S_2_2_10 != null)
                        {
                            vdi_S_2_2_10.Attribute("Name").Value = "";
                            // Only exact names match, so VDI_S_2_2_10 is not confused with
                            // VDI_S_2_2_1. The VDI_S_ prefix also keeps these boxes apart from the
                            // row boxes named VDI_2_2_10.
                            vdi_S_2_2_10.Attribute("Text").Value = last_folder_dp.VDI_2_2_10 == "0" ? "" : last_folder_dp.VDI_2_2_10;
                        }
                        XElement? vdi_S_2_2_11 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_11");
                        if (vdi_S_2_2_11 != null)
                        {
                            vdi_S_2_2_11.Attribute("Name").Value = "";
                            vdi_S_2_2_11.Attribute("Text").Value = last_folder_dp.VDI_2_2_11 == "0" ? "" : last_folder_dp.VDI_2_2_11;
                        }
                        XElement? vdi_S_2_2_12 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_2_12");
                        if (vdi_S_2_2_12 != null)
                        {
                            vdi_S_2_2_12.Attribute("Name").Value = "";
                            vdi_S_2_2_12.Attribute("Text").Value = last_folder_dp.VDI_2_2_12 == "0" ? "" : last_folder_dp.VDI_2_2_12;
                        }
                        XElement? vdi_S_2_3_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_1");
                        if (vdi_S_2_3_1 != null)
                        {
                            vdi_S_2_3_1.Attribute("Name").Value = "";
                            // If the template has more than one VDI_S_2_3_1 box, only the first in
                            // nameList order is filled, and the others keep their template text.
                            vdi_S_2_3_1.Attribute("Text").Value = last_folder_dp.VDI_2_3_1 == "0" ? "" : last_folder_dp.VDI_2_3_1;
                        }
                        XElement? vdi_S_2_3_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_2");
                        if (vdi_S_2_3_2 != null)
                        {
                            vdi_S_2_3_2.Attribute("Name").Value = "";
                            vdi_S_2_3_2.Attribute("Text").Value = last_folder_dp.VDI_2_3_2 == "0" ? "" : last_folder_dp.VDI_2_3_2;
                        }
                        XElement? vdi_S_2_3_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_3");
                        if (vdi_S_2_3_3 != null)
                        {
                            vdi_S_2_3_3.Attribute("Name").Value = "";
                            vdi_S_2_3_3.Attribute("Text").Value = last_folder_dp.VDI_2_3_3 == "0" ? "" : last_folder_dp.VDI_2_3_3;
                        }
                        XElement? vdi_S_2_3_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_4");
                        if (vdi_S_2_3_4 != null)
                        {
                            vdi_S_2_3_4.Attribute("Name").Value = "";
                            vdi_S_2_3_4.Attribute("Text").Value = last_folder_dp.VDI_2_3_4 == "0" ? "" : last_folder_dp.VDI_2_3_4;
                        }
                        XElement? vdi_S_2_3_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_5");
                        if (vdi_S_2_3_5 != null)
                        {
                            vdi_S_2_3_5.Attribute("Name").Value = "";
                            // A total of "-5", from negative row values, is shown as -5; only
                            // exact "0" is blanked.
                            vdi_S_2_3_5.Attribute("Text").Value = last_folder_dp.VDI_2_3_5 == "0" ? "" : last_folder_dp.VDI_2_3_5;
                        }
                        XElement? vdi_S_2_3_6 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_6");
                        if (vdi_S_2_3_6 != null)
                        {
                            vdi_S_2_3_6.Attribute("Name").Value = "";
                            vdi_S_2_3_6.Attribute("Text").Value = last_folder_dp.VDI_2_3_6 == "0" ? "" : last_folder_dp.VDI_2_3_6;
                        }
                        XElement? vdi_S_2_3_7 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_7");
                        if (vdi_S_2_3_7 != null)
                        {
                            vdi_S_2_3_7.Attribute("Name").Value = "";
                            vdi_S_2_3_7.Attribute("Text").Value = last_folder_dp.VDI_2_3_7 == "0" ? "" : last_folder_dp.VDI_2_3_7;
                        }
                        XElement? vdi_S_2_3_8 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_8");
                        if (vdi_S_2_3_8 != null)
                        {
                            vdi_S_2_3_8.Attribute("Name").Value = "";
                            vdi_S_2_3_8.Attribute("Text").Value = last_folder_dp.VDI_2_3_8 == "0" ? "" : last_folder_dp.VDI_2_3_8;
                        }
                        XElement? vdi_S_2_3_9 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_3_9");
                        if (vdi_S_2_3_9 != null)
                        {
                            vdi_S_2_3_9.Attribute("Name").Value = "";
                            // This is the last of the nine 2_3 total boxes; the 2_4 series
                            // follows.
                            vdi_S_2_3_9.Attribute("Text").Value = last_folder_dp.VDI_2_3_9 == "0" ? "" : last_folder_dp.VDI_2_3_9;
                        }
                        XElement? vdi_S_2_4_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_4_1");
                        if (vdi_S_2_4_1 != null)
                        {
                            vdi_S_2_4_1.Attribute("Name").Value = "";
                            // The totals written here also stay in last_folder_dp, so the next
                            // sheet carries them forward unchanged before adding its own rows.
                            vdi_S_2_4_1.Attribute("Text").Value = last_folder_dp.VDI_2_4_1 == "0" ? "" : last_folder_dp.VDI_2_4_1;
                        }
                        XElement? vdi_S_2_4_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_4_2");
                        if (vdi_S_2_4_2 != null)
                        {
                            vdi_S_2_4_2.Attribute("Name").Value = "";
                            vdi_S_2_4_2.Attribute("Text").Value = last_folder_dp.VDI_2_4_2 == "0" ? "" : last_folder_dp.VDI_2_4_2;
                        }
                        XElement? vdi_S_2_4_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_4_3");
                        if (vdi_S_2_4_3 != null)
                        {
                            vdi_S_2_4_3.Attribute("Name").Value = "";
                            vdi_S_2_4_3.Attribute("Text").Value = last_folder_dp.VDI_2_4_3 == "0" ? "" : last_folder_dp.VDI_2_4_3;
                        }
                        XElement? vdi_S_2_4_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_4_4");
                        if (vdi_S_2_4_4 != null)
                        {
                            vdi_S_2_4_4.Attribute("Name").Value = "";
                            vdi_S_2_4_4.Attribute("Text").Value = last_folder_dp.VDI_2_4_4 == "0" ? "" : last_folder_dp.VDI_2_4_4;
                        }
                        XElement? vdi_S_2_4_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_4_5");
                        if (vdi_S_2_4_5 != null)
                        {
                            vdi_S_2_4_5.Attribute("Name").Value = "";
                            // Example: a single-sheet group with VDI_2_4_5 values "1", "2" and "3"
                            // shows 6 here.
                            vdi_S_2_4_5.Attribute("Text").Value = last_folder_dp.VDI_2_4_5 == "0" ? "" : last_folder_dp.VDI_2_4_5;
                        }
                        XElement? vdi_S_2_5_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_5_1");
                        if (vdi_S_2_5_1 != null)
                        {
                            vdi_S_2_5_1.Attribute("Name").Value = "";
                            // The 2_5 total boxes come next, four in all, each reading its own
                            // field.
                            vdi_S_2_5_1.Attribute("Text").Value = last_folder_dp.VDI_2_5_1 == "0" ? "" : last_folder_dp.VDI_2_5_1;
                        }
                        XElement? vdi_S_2_5_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_5_2");
                        if (vdi_S_2_5_2 != null)
                        {
                            vdi_S_2_5_2.Attribute("Name").Value = "";
                            vdi_S_2_5_2.Attribute("Text").Value = last_folder_dp.VDI_2_5_2 == "0" ? "" : last_folder_dp.VDI_2_5_2;
                        }
                        XElement? vdi_S_2_5_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_5_3");
                        if (vdi_S_2_5_3 != null)
                        {
                            vdi_S_2_5_3.Attribute("Name").Value = "";
                            vdi_S_2_5_3.Attribute("Text").Value = last_folder_dp.VDI_2_5_3 == "0" ? "" : last_folder_dp.VDI_2_5_3;
                        }
                        XElement? vdi_S_2_5_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_5_4");
                        if (vdi_S_2_5_4 != null)
                        {
                            vdi_S_2_5_4.Attribute("Name").Value = "";
                            vdi_S_2_5_4.Attribute("Text").Value = last_folder_dp.VDI_2_5_4 == "0" ? "" : last_folder_dp.VDI_2_5_4;
                        }
                        XElement? vdi_S_2_6_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_6_1");
                        if (vdi_S_2_6_1 != null)
                        {
                            vdi_S_2_6_1.Attribute("Name").Value = "";
                            // Values that were "n/a" or decimal on the rows added 0, so this box
                            // shows only the sum of the integer values.
                            vdi_S_2_6_1.Attribute("Text").Value = last_folder_dp.VDI_2_6_1 == "0" ? "" : last_folder_dp.VDI_2_6_1;
                        }
                        XElement? vdi_S_2_6_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_6_2");
                        if (vdi_S_2_6_2 != null)
                        {
                            vdi_S_2_6_2.Attribute("Name").Value = "";
                            vdi_S_2_6_2.Attribute("Text").Value = last_folder_dp.VDI_2_6_2 == "0" ? "" : last_folder_dp.VDI_2_6_2;
                        }
                        XElement? vdi_S_2_6_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_6_3");
                        if (vdi_S_2_6_3 != null)
                        {
                            vdi_S_2_6_3.Attribute("Name").Value = "";
                            vdi_S_2_6_3.Attribute("Text").Value = last_folder_dp.VDI_2_6_3 == "0" ? "" : last_folder_dp.VDI_2_6_3;
                        }
                        XElement? vdi_S_2_6_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_6_4");
                        if (vdi_S_2_6_4 != null)
                        {
                            vdi_S_2_6_4.Attribute("Name").Value = "";
                            vdi_S_2_6_4.Attribute("Text").Value = last_folder_dp.VDI_2_6_4 == "0" ? "" : last_folder_dp.VDI_2_6_4;
                        }
                        XElement? vdi_S_2_6_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_6_5");
                        if (vdi_S_2_6_5 != null)
                        {
                            vdi_S_2_6_5.Attribute("Name").Value = "";
                            vdi_S_2_6_5.Attribute("Text").Value = last_folder_dp.VDI_2_6_5 == "0" ? "" : last_folder_dp.VDI_2_6_5;
                        }
                        XElement? vdi_S_2_7_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_2_7_1");
                        if (vdi_S_2_7_1 != null)
                        {
                            vdi_S_2_7_1.Attribute("Name").Value = "";
                            // The single 2_7 total box, filled like the rest.
                            vdi_S_2_7_1.Attribute("Text").Value = last_folder_dp.VDI_2_7_1 == "0" ? "" : last_folder_dp.VDI_2_7_1;
                        }
                        XElement? vdi_S_3_1_1 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_1_1");
                        if (vdi_S_3_1_1 != null)
                        {
                            vdi_S_3_1_1.Attribute("Name").Value = "";
                            // The 3_1 totals close the totals row, in the same order as the
                            // columns on the data rows.
                            vdi_S_3_1_1.Attribute("Text").Value = last_folder_dp.VDI_3_1_1 == "0" ? "" : last_folder_dp.VDI_3_1_1;
                        }
                        XElement? vdi_S_3_1_2 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_1_2");
                        if (vdi_S_3_1_2 != null)
                        {
                            vdi_S_3_1_2.Attribute("Name").Value = "";
                            vdi_S_3_1_2.Attribute("Text").Value = last_folder_dp.VDI_3_1_2 == "0" ? "" : last_folder_dp.VDI_3_1_2;
                        }
                        XElement? vdi_S_3_1_3 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_1_3");
                        if (vdi_S_3_1_3 != null)
                        {
                            vdi_S_3_1_3.Attribute("Name").Value = "";
                            vdi_S_3_1_3.Attribute("Text").Value = last_folder_dp.VDI_3_1_3 == "0" ? "" : last_folder_dp.VDI_3_1_3;
                        }
                        XElement? vdi_S_3_1_4 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_1_4");
                        if (vdi_S_3_1_4 != null)
                        {
                            vdi_S_3_1_4.Attribute("Name").Value = "";
                            vdi_S_3_1_4.Attribute("Text").Value = last_folder_dp.VDI_3_1_4 == "0" ? "" : last_folder_dp.VDI_3_1_4;
                        }
                        XElement? vdi_S_3_1_5 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_1_5");
                        if (vdi_S_3_1_5 != null)
                        {
                            vdi_S_3_1_5.Attribute("Name").Value = "";
                            vdi_S_3_1_5.Attribute("Text").Value = last_folder_dp.VDI_3_1_5 == "0" ? "" : last_folder_dp.VDI_3_1_5;
                        }
                        XElement? vdi_S_3_1_6 = nameList.FirstOrDefault(x => x.Attribute("Name").Value == "VDI_S_3_1_6");
                        if (vdi_S_3_1_6 != null)
                        {
                            vdi_S_3_1_6.Attribute("Name").Value = "";
                            // This is the last total box. After it, the filled element is saved.
                            vdi_S_3_1_6.Attribute("Text").Value = last_folder_dp.VDI_3_1_6 == "0" ? "" : last_folder_dp.VDI_3_1_6;
                        }

                        // Writes the filled element back over its GUID-named copy, replacing the
                        // bare template text with this sheet's values.
                        if (xelement != null)
                            xelement.Save(G_ProjectCache.G.Path + @"\XFilesProject\" + projectTemplate.ID + ".xml");

                        // Tells the next sheet of this group to open with a carry-over row. After
                        // a group's last sheet the value is not read again, because the next group
                        // declares its own flag.
                        folder_hasDP = true;
                        // Advances the sheet counter for the next pass.
                        _i++;
                    }

                }
            }
        }
    }
}
