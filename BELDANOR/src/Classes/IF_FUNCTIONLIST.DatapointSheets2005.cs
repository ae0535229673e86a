/*
 * Turns function-list datapoints into filled sheet files under a project tree node. It takes the
 * datapoints whose PageID matches a child of the node and groups them by S_KEY_SYSTEM_NAME. Each
 * group gets as many sheets as it needs: 24 rows on the first sheet, then 23 on each later sheet
 * after a transfer row that repeats the running totals. Each sheet is a new Project item plus a
 * copy of the FL2005.xml template whose "Evaluation" textboxes are filled by Name; that Name is
 * then cleared, so the next lookup reaches the next free slot. Running totals and a page-break
 * flag carry state between the sheets of one group.
 */
using MahApps.Metro.IconPacks;
using BELDANOR.Classes;
using BELDANOR.Propertygrid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// Returns nothing; all results are side effects. For each system-name group it appends new
        /// child TreeNodeProject entries to Node and writes one XML file per sheet into the
        /// XFilesProject folder under G_ProjectCache.G.Path. FL_Datapoints is only read, never
        /// changed. Node.Children and FL_Datapoints must be non-null, the template must exist in
        /// one of the two resource paths, and the target folder must exist. A failing copy, load or
        /// save throws out of the method and leaves in place the sheets already created.
        /// </summary>
        public void InsertFLDatapoints05(TreeNodeProject Node, List<DatapointFL05> FL_Datapoints)
        {
            // Gathers every datapoint that belongs to one of Node's direct children, in child
            // order; grandchildren are not visited. Within one child the points keep their order
            // in FL_Datapoints, and that combined order becomes the row order on the sheets and
            // the numbering shown in the pointer column.
            List<DatapointFL05> datapoints_node = new List<DatapointFL05>();
            // This scan of Node.Children finishes before any sheet node is added by the
            // Node.Children.Add call further down. The collection is therefore not changed while
            // it is enumerated, and the new sheet nodes never feed back into this selection.
            foreach (TreeNodeProject subnode in Node.Children)
            {
                // A point matches when its PageID string equals the child's ID rendered with
                // ToString, compared case-sensitively; a point whose PageID matches no child is
                // ignored. If two children had the same ID, the same points would be appended
                // twice, would appear twice on the sheets and would be counted twice in the
                // totals.
                datapoints_node.AddRange(FL_Datapoints.FindAll(delegate (DatapointFL05 x) { return x.PageID == subnode.ID.ToString(); }));
            }
            // With no matching point the method returns without creating a node or touching any
            // file. Count() on a List reads the list's count directly rather than walking it.
            if (datapoints_node.Count() > 0)
            {
                // Distinct system names in order of first appearance; each becomes one group of
                // sheets. Example: points named A, B, A, C give folders A, B, C. The groups are
                // processed in that order, so their sheet nodes are appended to Node in that order
                // too.
                List<string> folders = new List<string>();
                foreach (DatapointFL05 dp in datapoints_node)
                {
                    // List.Contains uses default string equality, so names that differ only in
                    // case form separate groups. A null S_KEY_SYSTEM_NAME is accepted and forms
                    // its own group; the null-safe assignment for VDI_SYSTEM_NAME in the header is
                    // prepared for that case.
                    if (!folders.Contains(dp.S_KEY_SYSTEM_NAME))
                    {
                        folders.Add(dp.S_KEY_SYSTEM_NAME);
                    }
                }
                // Each pass builds a separate series of sheets. The page count, row index,
                // page-break flag and totals are all declared inside this loop, so nothing from
                // one group leaks into the next.
                foreach (string _folder in folders)
                {
                    List<DatapointFL05> folder_datapoints = new List<DatapointFL05>();
                    // Selects the group's points with string ==, which also matches null to null.
                    // The order of datapoints_node is kept. The list has at least one entry,
                    // because the name came from a point in datapoints_node, and the Name
                    // assignment below relies on that when it reads index 0.
                    folder_datapoints.AddRange(datapoints_node.FindAll(delegate (DatapointFL05 x) { return x.S_KEY_SYSTEM_NAME == _folder; }));
                    // ringe ends up as the number of sheets for the group. The first sheet takes
                    // up to 24 points. Each further sheet gives its first slot to the transfer row
                    // and takes up to 23 points.
                    int ringe = 0;
                    bool ig_create = false;
                    // More than 24 points do not fit on one sheet, so follow-up sheets are needed.
                    // With exactly 24 points a single sheet suffices and no transfer row is ever
                    // written.
                    if (folder_datapoints.Count() > 24) ig_create = true;
                    if (ig_create)
                    {
                        // Worked example: 60 points leave rest = 36 after the first sheet. 36 / 23
                        // is 1 and 36 % 23 is 13, so ringe becomes 2 follow-up sheets, and the
                        // first sheet makes 3. Capacity check: 24 + 23 + 23 = 70 covers 60, while
                        // 24 + 23 = 47 would not.
                        int rest = folder_datapoints.Count() - 24;
                        ringe = rest / 23;
                        // Integer division rounds down, so a remainder adds one more sheet for the
                        // leftover points. With 47 points rest is 23, giving exactly one follow-up
                        // sheet. With 48 points rest is 24, which is 1 plus a remainder of 1, so
                        // two follow-up sheets.
                        if ((rest % 23) > 0) ringe++;
                    }
                    // Adds the first sheet, so a group of 1 to 24 points gives ringe = 1. This
                    // count must agree with the 24 row slots and the transfer slot. If it came out
                    // one too large, the extra sheet would start with zaehler equal to the group
                    // size, and the header reads by zaehler would go past the end of the list.
                    ringe++;
                    // Index of the next point to place, kept across all sheets of the group. It
                    // starts at 0, rises only when a data row is written, and after the last sheet
                    // equals the group size, because the sheet count leaves room for every point.
                    int zaehler = 0;
                    // False while the first sheet is filled. It is set to true at the end of every
                    // sheet, so the next sheet begins with a transfer row, and it is set back to
                    // false once that transfer row is written.
                    bool abbrechen = false;
                    // Running totals of the 50 numeric value columns for the whole group, held as
                    // strings in a spare DatapointFL05; only its VDI_ value fields are used. It
                    // starts with whatever values the constructor gives. int.TryParse reads null
                    // or non-numeric text as 0, so a non-numeric starting value acts as 0 in the
                    // first addition.
                    DatapointFL05 summe_datensatz = new DatapointFL05();
                    // Runs once per sheet, with zahl going from 1 to ringe. zahl is used only to
                    // recognise the first sheet in the header condition; the row position is
                    // tracked by zaehler.
                    for (int zahl = 1; zahl < ringe + 1; zahl++)
                    {
                        // Each sheet is described by its own Project record. The record is wrapped
                        // in a tree node and added under Node once its template file has been
                        // copied.
                        Project DGItem = new Project();
                        // The new Guid is also the file name of the sheet's XML copy, which ties
                        // the tree entry to its file. File.Copy here does not overwrite, so a
                        // fresh value per sheet keeps it from meeting an existing target.
                        DGItem.ID = Guid.NewGuid().ToString();
                        // ID_P gets the text of the empty Guid rather than Node's ID. The sheet is
                        // placed under Node through the TreeNodeProject added after the template
                        // copy.
                        DGItem.ID_P = Guid.Empty.ToString();
                        DGItem.isExpanded = false;
                        DGItem.Level = "0";
                        // Every sheet of a group takes the group's system name from its first
                        // point. A group spread over three sheets therefore yields three tree
                        // entries with the same Name, told apart only by their IDs. For the null
                        // group this Name is null.
                        DGItem.Name = folder_datapoints[0].S_KEY_SYSTEM_NAME;
                        // Description is the text that if_languageConverter returns for the key
                        // "LANG.IC.FunctionsList", looked up again for each sheet.
                        DGItem.Description = if_languageConverter.ConvertInCode("LANG.IC.FunctionsList");
                        // Type and Function are both "SchemaF05"; Format, Mark and Version stay
                        // empty strings.
                        DGItem.Type = "SchemaF05";
                        DGItem.Format = "";
                        DGItem.Function = "SchemaF05";
                        DGItem.Mark = "";
                        DGItem.Version = "";
                        // CreatorDate is the local time when this sheet is created, formatted by
                        // DateTime.ToString with the current culture, so sheets of one run can
                        // differ by seconds. Creator comes from G_Settings.G.Lic_User, and the
                        // editor fields start empty.
                        DGItem.CreatorDate = DateTime.Now.ToString();
                        DGItem.Creator = G_Settings.G.Lic_User;
                        DGItem.EditorDate = "";
                        DGItem.Editor = "";
                        DGItem.Image1 = "";
                        DGItem.Image2 = "";
                        DGItem.NoPrint = false;
                        DGItem.StartpointWire = "";
                        // KEY1 to KEY5, R1 to R30 and RC1 to RC30 are all set to empty strings.
                        // The filling code below works only on the XML copy and never writes these
                        // Project fields.
                        DGItem.KEY1 = "";
                        DGItem.KEY2 = "";
                        DGItem.KEY3 = "";
                        DGItem.KEY4 = "";
                        DGItem.KEY5 = "";
                        DGItem.R1 = "";
                        DGItem.R2 = "";
                        DGItem.R3 = "";
                        DGItem.R4 = "";
                        DGItem.R5 = "";
                        DGItem.R6 = "";
                        DGItem.R7 = "";
                        DGItem.R8 = "";
                        DGItem.R9 = "";
                        DGItem.R10 = "";
                        DGItem.R11 = "";
                        DGItem.R12 = "";
                        DGItem.R13 = "";
                        DGItem.R14 = "";
                        DGItem.R15 = "";
                        DGItem.R16 = "";
                        DGItem.R17 = "";
                        DGItem.R18 = "";
                        DGItem.R19 = "";
                        DGItem.R20 = "";
                        DGItem.R21 = "";
                        DGItem.R22 = "";
                        DGItem.R23 = "";
                        DGItem.R24 = "";
                        DGItem.R25 = "";
                        DGItem.R26 = "";
                        DGItem.R27 = "";
                        DGItem.R28 = "";
                        DGItem.R29 = "";
                        DGItem.R30 = "";
                        DGItem.RC1 = "";
                        DGItem.RC2 = "";
                        DGItem.RC3 = "";
                        DGItem.RC4 = "";
                        DGItem.RC5 = "";
                        DGItem.RC6 = "";
                        DGItem.RC7 = "";
                        DGItem.RC8 = "";
                        DGItem.RC9 = "";
                        DGItem.RC10 = "";
                        DGItem.RC11 = "";
                        DGItem.RC12 = "";
                        DGItem.RC13 = "";
                        DGItem.RC14 = "";
                        DGItem.RC15 = "";
                        DGItem.RC16 = "";
                        DGItem.RC17 = "";
                        DGItem.RC18 = "";
                        DGItem.RC19 = "";
                        DGItem.RC20 = "";
                        DGItem.RC21 = "";
                        DGItem.RC22 = "";
                        DGItem.RC23 = "";
                        DGItem.RC24 = "";
                        DGItem.RC25 = "";
                        DGItem.RC26 = "";
                        DGItem.RC27 = "";
                        DGItem.RC28 = "";
                        DGItem.RC29 = "";
                        DGItem.RC30 = "";
                        // Uses the template under G_Settings.G.Pfad_ResourcenXServer when it
                        // exists there. Otherwise it falls back to Pfad_ResourcenXLocal without
                        // checking that the local file exists; if neither path has
                        // System\Templates\x_FL\FL2005.xml, File.Copy throws
                        // FileNotFoundException. The test runs once per sheet, so a server file
                        // that appears or disappears during a run switches the source between
                        // sheets.
                        if (System.IO.File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_FL\\FL2005.xml"))
                        {
                            // Copies the template into XFilesProject under the project cache path,
                            // named after the sheet's ID. File.Copy without an overwrite argument
                            // throws IOException if that file name already exists, and
                            // DirectoryNotFoundException if the folder does not exist.
                            System.IO.File.Copy(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Templates\\x_FL\\FL2005.xml", G_ProjectCache.G.Path + "\\XFilesProject\\" + DGItem.ID + ".xml");
                        }
                        else
                        {
                            System.IO.File.Copy(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Templates\\x_FL\\FL2005.xml", G_ProjectCache.G.Path + "\\XFilesProject\\" + DGItem.ID + ".xml");
                        }
                        // The sheet node is appended to Node before its file is filled. Until the
                        // Save at the end of this pass, the file on disk still holds the unfilled
                        // template. Sheets are appended after Node's existing children, in
                        // creation order.
                        Node.Children.Add(new TreeNodeProject(DGItem, Node));


                        //new Doc
                        System.Xml.Linq.XElement doc = null;
                        // all2 collects the template's placeholder textboxes, those whose
                        // Description contains "Evaluation". Every lookup below searches this list
                        // by Name, and each filled placeholder has its Name cleared. A repeated
                        // Name such as VDI_KEY therefore resolves to the next unused copy on each
                        // row.
                        List<System.Xml.Linq.XElement> all2 = new List<System.Xml.Linq.XElement>();
                        //öffne die X.Project-Datei
                        doc = System.Xml.Linq.XElement.Load(G_ProjectCache.G.Path + "\\XFilesProject\\" + DGItem.ID + ".xml");
                        // Scans only the direct Textbox children of the root element, in document
                        // order. Textboxes nested deeper are not picked up, except those exactly
                        // one level inside a Combined element.
                        foreach (var item in doc.Elements("Textbox"))
                        {
                            // A Textbox without a Description attribute is skipped rather than
                            // dereferenced.
                            if (item.Attribute("Description") != null)
                            {
                                // string.Contains is an ordinal, case-sensitive test. A
                                // Description of "evaluation" in lower case is not picked up,
                                // while any text that contains "Evaluation" anywhere is.
                                if (item.Attribute("Description").Value.Contains("Evaluation"))
                                {
                                    all2.Add(item);
                                }
                            }
                        }
                        // Textboxes inside Combined elements are appended after all top-level
                        // ones. Lookups take the first match in all2, so for a given Name the
                        // top-level placeholders are used before those inside Combined, wherever
                        // they sit on the page.
                        foreach (var item in doc.Elements("Combined"))
                        {
                            foreach (var item3 in item.Elements("Textbox"))
                            {
                                if (item3.Attribute("Description") != null)
                                {
                                    if (item3.Attribute("Description").Value.Contains("Evaluation"))
                                    {
                                        all2.Add(item3);
                                    }
                                }
                            }
                        }
                        // On the first sheet zahl is 1. On every later sheet abbrechen is still
                        // true from the end of the previous sheet, because it is reset only inside
                        // the row loop below. The header is therefore filled on every sheet, each
                        // time from the point at the current zaehler.
                        if (abbrechen || zahl == 1)
                        {
                            // Takes the first unused VDI_SYSTEM textbox. The lambda reads the Name
                            // attribute of every item it passes, so each collected textbox must
                            // carry a Name attribute; one without it raises NullReferenceException
                            // here and in every later lookup. Clearing Name afterwards keeps the
                            // slot from matching again.
                            var item = all2.Where(x => x.Attribute("Name").Value == "VDI_SYSTEM").FirstOrDefault();
                            if (item != null)
                            {
                                item.Attribute("Name").Value = "";
                                // Header values come from folder_datapoints[zaehler], the first
                                // point placed on this sheet: index 0 on sheet 1 and index 24 on
                                // sheet 2. Assigning null to XAttribute.Value throws
                                // ArgumentNullException, so S_KEY_SYSTEM and the other unguarded
                                // header fields must not be null.
                                item.Attribute("Text").Value = folder_datapoints[zaehler].S_KEY_SYSTEM;
                            }
                            // All points of the group share S_KEY_SYSTEM_NAME, so this cell shows
                            // the same text on every sheet of the group.
                            item = all2.Where(x => x.Attribute("Name").Value == "VDI_SYSTEM_NAME").FirstOrDefault();
                            if (item != null)
                            {
                                item.Attribute("Name").Value = "";
                                // The system name is the only header field guarded with ?? "",
                                // which covers the null group that the folder grouping allows.
                                item.Attribute("Text").Value = folder_datapoints[zaehler].S_KEY_SYSTEM_NAME ?? "";
                            }
                            // The system description is read from the current point as well.
                            // Unlike the name, it may differ between points of a group, and each
                            // sheet then shows the description of its own first row.
                            item = all2.Where(x => x.Attribute("Name").Value == "VDI_SYSTEM_DESCRIPTION").FirstOrDefault();
                            if (item != null)
                            {
                                item.Attribute("Name").Value = "";
                                item.Attribute("Text").Value = folder_datapoints[zaehler].S_KEY_SYSTEM_DESCRIPTION;
                            }
                            // The ASP fields come from the same point as the system fields. If
                            // points with one system name carry different ASP values, each sheet's
                            // header shows the ASP of its own first row.
                            item = all2.Where(x => x.Attribute("Name").Value == "VDI_ASP").FirstOrDefault();
                            if (item != null)
                            {
                                item.Attribute("Name").Value = "";
                                item.Attribute("Text").Value = folder_datapoints[zaehler].S_KEY_ASP;
                            }
                            // ASP name and ASP description follow the same rule as the other
                            // header cells: value from the current point, Name cleared after use,
                            // null not allowed.
                            item = all2.Where(x => x.Attribute("Name").Value == "VDI_ASP_NAME").FirstOrDefault();
                            if (item != null)
                            {
                                item.Attribute("Name").Value = "";
                                item.Attribute("Text").Value = folder_datapoints[zaehler].S_KEY_ASP_NAME;
                            }
                            item = all2.Where(x => x.Attribute("Name").Value == "VDI_ASP_DESCRIPTION").FirstOrDefault();
                            if (item != null)
                            {
                                item.Attribute("Name").Value = "";
                                item.Attribute("Text").Value = folder_datapoints[zaehler].S_KEY_ASP_DESCRIPTION;
                            }
                        }
                        // Each sheet has 24 row slots. On the first sheet all 24 can take points;
                        // on a later sheet the first slot becomes the transfer row and up to 23
                        // take points. Example with 30 points: sheet 1 places points 1 to 24;
                        // sheet 2 writes the transfer row, then points 25 to 30, and leaves its
                        // remaining 17 slots alone.
                        for (int i = 0; i < 24; i++)
                        {
                            // Once every point of the group is placed, the remaining slots do
                            // nothing. Their textboxes keep the template's Name and Text and are
                            // saved that way. The transfer row also needs a point still waiting,
                            // and the sheet count guarantees one at the start of every later
                            // sheet.
                            if (zaehler < folder_datapoints.Count())
                            {
                                // True only for the first slot of a later sheet. The flag is
                                // cleared at the end of this branch, so the transfer row appears
                                // once per sheet and does not advance zaehler.
                                if (abbrechen)
                                {
                                    // The transfer row has no running number. Its label, note and
                                    // warning cells are emptied; only its key and value cells
                                    // carry content.
                                    var item = all2.Where(x => x.Attribute("Name").Value == "VDI_POINTER").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = "";
                                    }
                                    // The key cell shows the text that if_languageConverter
                                    // returns for "LANG.IC.Transfer", which marks the row as a
                                    // carry-over rather than a datapoint.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_KEY").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = if_languageConverter.ConvertInCode("LANG.IC.Transfer");
                                    }
                                    // Label, note and warning of the transfer row get empty text,
                                    // which replaces whatever text the template had in these
                                    // cells.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_LABEL").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = "";
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_NOTE").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = "";
                                    }
                                    // The transfer row applies no strikethrough, fill or stroke
                                    // mark to any of its cells; only data rows are styled.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_WARNING").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = "";
                                    }
                                    // The value cells receive the running totals of all earlier
                                    // sheets of the group, the same figures the previous sheet's
                                    // totals row showed. Example: if the points on sheet 1 add up
                                    // to 17 in VDI_1_1, this cell shows 17. A total of exactly "0"
                                    // is shown blank.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_1_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_1_1 == "0" ? "" : summe_datensatz.VDI_1_1;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_1_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_1_2 == "0" ? "" : summe_datensatz.VDI_1_2;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_1_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_1_3 == "0" ? "" : summe_datensatz.VDI_1_3;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_1_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_1_4 == "0" ? "" : summe_datensatz.VDI_1_4;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_1_5").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_1_5 == "0" ? "" : summe_datensatz.VDI_1_5;
                                    }
                                    // Group 2 has five columns, VDI_2_1 to VDI_2_5. Each total was
                                    // produced by int.ToString on an earlier row, so it is plain
                                    // integer text such as "12" or "-3"; the only blank case is a
                                    // total of exactly 0.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_2_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_2_1 == "0" ? "" : summe_datensatz.VDI_2_1;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_2_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_2_2 == "0" ? "" : summe_datensatz.VDI_2_2;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_2_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_2_3 == "0" ? "" : summe_datensatz.VDI_2_3;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_2_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_2_4 == "0" ? "" : summe_datensatz.VDI_2_4;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_2_5").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_2_5 == "0" ? "" : summe_datensatz.VDI_2_5;
                                    }
                                    // Group 3 has six columns, VDI_3_1 to VDI_3_6, one more than
                                    // groups 1, 2 and 4. If the template has no free VDI_3_6 slot
                                    // for this row, the null check skips the cell silently.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_3_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_3_1 == "0" ? "" : summe_datensatz.VDI_3_1;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_3_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_3_2 == "0" ? "" : summe_datensatz.VDI_3_2;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_3_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_3_3 == "0" ? "" : summe_datensatz.VDI_3_3;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_3_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_3_4 == "0" ? "" : summe_datensatz.VDI_3_4;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_3_5").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_3_5 == "0" ? "" : summe_datensatz.VDI_3_5;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_3_6").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_3_6 == "0" ? "" : summe_datensatz.VDI_3_6;
                                    }
                                    // Group 4 holds VDI_4_1 to VDI_4_5. A negative total, possible
                                    // when points carry values such as "-2", is shown with its
                                    // sign, because only the exact text "0" is blanked.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_4_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_4_1 == "0" ? "" : summe_datensatz.VDI_4_1;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_4_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_4_2 == "0" ? "" : summe_datensatz.VDI_4_2;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_4_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_4_3 == "0" ? "" : summe_datensatz.VDI_4_3;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_4_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_4_4 == "0" ? "" : summe_datensatz.VDI_4_4;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_4_5").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_4_5 == "0" ? "" : summe_datensatz.VDI_4_5;
                                    }
                                    // Group 5 holds eight columns, VDI_5_1 to VDI_5_8. The
                                    // transfer row uses the same placeholder names as a data row,
                                    // so it takes the first unused set, and each following data
                                    // row moves one set further down the template.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_5_1 == "0" ? "" : summe_datensatz.VDI_5_1;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_5_2 == "0" ? "" : summe_datensatz.VDI_5_2;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_5_3 == "0" ? "" : summe_datensatz.VDI_5_3;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_5_4 == "0" ? "" : summe_datensatz.VDI_5_4;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_5").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_5_5 == "0" ? "" : summe_datensatz.VDI_5_5;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_6").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_5_6 == "0" ? "" : summe_datensatz.VDI_5_6;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_7").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_5_7 == "0" ? "" : summe_datensatz.VDI_5_7;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_8").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_5_8 == "0" ? "" : summe_datensatz.VDI_5_8;
                                    }
                                    // Group 6 is the widest block, thirteen columns from VDI_6_1
                                    // to VDI_6_13. Names are compared as whole strings, so a
                                    // lookup for VDI_6_1 never picks up a VDI_6_10 to VDI_6_13
                                    // placeholder.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_6_1 == "0" ? "" : summe_datensatz.VDI_6_1;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_6_2 == "0" ? "" : summe_datensatz.VDI_6_2;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_6_3 == "0" ? "" : summe_datensatz.VDI_6_3;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_6_4 == "0" ? "" : summe_datensatz.VDI_6_4;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_5").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_6_5 == "0" ? "" : summe_datensatz.VDI_6_5;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_6").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_6_6 == "0" ? "" : summe_datensatz.VDI_6_6;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_7").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_6_7 == "0" ? "" : summe_datensatz.VDI_6_7;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_8").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_6_8 == "0" ? "" : summe_datensatz.VDI_6_8;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_9").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_6_9 == "0" ? "" : summe_datensatz.VDI_6_9;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_10").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_6_10 == "0" ? "" : summe_datensatz.VDI_6_10;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_11").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_6_11 == "0" ? "" : summe_datensatz.VDI_6_11;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_12").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_6_12 == "0" ? "" : summe_datensatz.VDI_6_12;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_13").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_6_13 == "0" ? "" : summe_datensatz.VDI_6_13;
                                    }
                                    // Group 7 holds four columns, VDI_7_1 to VDI_7_4. Across the
                                    // eight groups a row carries 5 + 5 + 6 + 5 + 8 + 13 + 4 + 4 =
                                    // 50 value cells. Together with pointer, key, label, note and
                                    // warning, each row uses up to 55 placeholders.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_7_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_7_1 == "0" ? "" : summe_datensatz.VDI_7_1;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_7_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_7_2 == "0" ? "" : summe_datensatz.VDI_7_2;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_7_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_7_3 == "0" ? "" : summe_datensatz.VDI_7_3;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_7_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_7_4 == "0" ? "" : summe_datensatz.VDI_7_4;
                                    }
                                    // Group 8 holds the last four columns, VDI_8_1 to VDI_8_4, and
                                    // ends the transfer row.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_8_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_8_1 == "0" ? "" : summe_datensatz.VDI_8_1;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_8_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_8_2 == "0" ? "" : summe_datensatz.VDI_8_2;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_8_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_8_3 == "0" ? "" : summe_datensatz.VDI_8_3;
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_8_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = summe_datensatz.VDI_8_4 == "0" ? "" : summe_datensatz.VDI_8_4;
                                    }
                                    // Clearing the flag makes the next slot a data row. zaehler is
                                    // not advanced, so this slot uses one of the 24 without
                                    // placing a point, which is why later sheets hold 23 points.
                                    abbrechen = false;
                                }
                                else
                                {
                                    // VDI_POINTER shows the 1-based position of the point within
                                    // its whole group, not within the sheet. The first data row of
                                    // sheet 2 shows 25, and the first data row of sheet 3 shows
                                    // 48.
                                    var item = all2.Where(x => x.Attribute("Name").Value == "VDI_POINTER").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = (zaehler + 1).ToString();
                                    }
                                    // VDI_KEY takes the point's key text unchanged. A null VDI_Key
                                    // is not allowed, because assigning null to XAttribute.Value
                                    // throws ArgumentNullException; the same holds for label,
                                    // note, warning and the value fields.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_KEY").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_Key;
                                        // Strikethrough is applied only when mark_style is exactly
                                        // "strikethrough", compared case-sensitively; any other
                                        // value leaves the template's FontDecoration. The
                                        // attribute must already exist on the textbox, because
                                        // Attribute returns null for a missing one and .Value
                                        // would then throw NullReferenceException. The same holds
                                        // for FillColor and StrokeColor.
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        // Fill and stroke take the ToString form of mark_fill and
                                        // mark_stroke when these are not null; a null mark leaves
                                        // the template's colour in place. The same three marks are
                                        // applied to the key, label, note and every value cell of
                                        // the row.
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    // The label cell of the row, styled with the same marks as the
                                    // key.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_LABEL").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_Label;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    // The note cell, also styled with the row's marks.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_NOTE").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_Note;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    // The warning cell gets VDI_Warning as text but none of the
                                    // row's marks. A struck-through or coloured row therefore
                                    // keeps a plain warning cell.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_WARNING").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_Warning;
                                    }
                                    // Value cells show the point's raw text, with exactly "0"
                                    // replaced by an empty cell. The text is not parsed here, so
                                    // "07" or " 3" appear unchanged even though the totals count
                                    // them as 7 and 3. Example: a VDI_1_1 of "4" shows 4, and "0"
                                    // shows blank.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_1_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_1_1 == "0" ? "" : folder_datapoints[zaehler].VDI_1_1;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_1_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_1_2 == "0" ? "" : folder_datapoints[zaehler].VDI_1_2;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_1_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_1_3 == "0" ? "" : folder_datapoints[zaehler].VDI_1_3;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_1_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_1_4 == "0" ? "" : folder_datapoints[zaehler].VDI_1_4;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_1_5").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_1_5 == "0" ? "" : folder_datapoints[zaehler].VDI_1_5;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    // Group 2, VDI_2_1 to VDI_2_5. The marks are read from the
                                    // same point for every cell, so all styled cells of a row
                                    // share one style.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_2_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_2_1 == "0" ? "" : folder_datapoints[zaehler].VDI_2_1;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_2_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_2_2 == "0" ? "" : folder_datapoints[zaehler].VDI_2_2;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_2_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_2_3 == "0" ? "" : folder_datapoints[zaehler].VDI_2_3;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_2_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_2_4 == "0" ? "" : folder_datapoints[zaehler].VDI_2_4;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_2_5").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_2_5 == "0" ? "" : folder_datapoints[zaehler].VDI_2_5;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    // Group 3, six cells from VDI_3_1 to VDI_3_6. Each lookup
                                    // walks all2 from its start, past entries already cleared, so
                                    // the work per lookup grows with the number of placeholders in
                                    // the template.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_3_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_3_1 == "0" ? "" : folder_datapoints[zaehler].VDI_3_1;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_3_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_3_2 == "0" ? "" : folder_datapoints[zaehler].VDI_3_2;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_3_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_3_3 == "0" ? "" : folder_datapoints[zaehler].VDI_3_3;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_3_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_3_4 == "0" ? "" : folder_datapoints[zaehler].VDI_3_4;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_3_5").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_3_5 == "0" ? "" : folder_datapoints[zaehler].VDI_3_5;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_3_6").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_3_6 == "0" ? "" : folder_datapoints[zaehler].VDI_3_6;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    // Group 4, VDI_4_1 to VDI_4_5. A placeholder the template
                                    // lacks is skipped without error, yet the value is still added
                                    // to the totals below. Totals can therefore include columns
                                    // the sheet does not display.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_4_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_4_1 == "0" ? "" : folder_datapoints[zaehler].VDI_4_1;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_4_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_4_2 == "0" ? "" : folder_datapoints[zaehler].VDI_4_2;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_4_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_4_3 == "0" ? "" : folder_datapoints[zaehler].VDI_4_3;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_4_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_4_4 == "0" ? "" : folder_datapoints[zaehler].VDI_4_4;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_4_5").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_4_5 == "0" ? "" : folder_datapoints[zaehler].VDI_4_5;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    // Group 5, eight cells from VDI_5_1 to VDI_5_8. Names are
                                    // cleared after use, so the n-th VDI_5_1 textbox in all2
                                    // receives the n-th row of the sheet, with the transfer row
                                    // counting as a row.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_5_1 == "0" ? "" : folder_datapoints[zaehler].VDI_5_1;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_5_2 == "0" ? "" : folder_datapoints[zaehler].VDI_5_2;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_5_3 == "0" ? "" : folder_datapoints[zaehler].VDI_5_3;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_5_4 == "0" ? "" : folder_datapoints[zaehler].VDI_5_4;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_5").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_5_5 == "0" ? "" : folder_datapoints[zaehler].VDI_5_5;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_6").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_5_6 == "0" ? "" : folder_datapoints[zaehler].VDI_5_6;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_7").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_5_7 == "0" ? "" : folder_datapoints[zaehler].VDI_5_7;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_5_8").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_5_8 == "0" ? "" : folder_datapoints[zaehler].VDI_5_8;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    // Group 6, thirteen cells from VDI_6_1 to VDI_6_13, the
                                    // largest block of the row. A value of "0" shown blank still
                                    // enters the totals as 0, so blanking never changes the sums.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_6_1 == "0" ? "" : folder_datapoints[zaehler].VDI_6_1;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_6_2 == "0" ? "" : folder_datapoints[zaehler].VDI_6_2;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_6_3 == "0" ? "" : folder_datapoints[zaehler].VDI_6_3;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_6_4 == "0" ? "" : folder_datapoints[zaehler].VDI_6_4;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_5").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_6_5 == "0" ? "" : folder_datapoints[zaehler].VDI_6_5;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_6").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_6_6 == "0" ? "" : folder_datapoints[zaehler].VDI_6_6;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_7").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_6_7 == "0" ? "" : folder_datapoints[zaehler].VDI_6_7;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_8").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_6_8 == "0" ? "" : folder_datapoints[zaehler].VDI_6_8;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_9").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_6_9 == "0" ? "" : folder_datapoints[zaehler].VDI_6_9;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_10").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_6_10 == "0" ? "" : folder_datapoints[zaehler].VDI_6_10;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_11").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_6_11 == "0" ? "" : folder_datapoints[zaehler].VDI_6_11;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_12").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_6_12 == "0" ? "" : folder_datapoints[zaehler].VDI_6_12;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_6_13").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_6_13 == "0" ? "" : folder_datapoints[zaehler].VDI_6_13;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    // Group 7, VDI_7_1 to VDI_7_4. Value text is written without
                                    // any check that it is numeric, so a cell can show text such
                                    // as "x" that the totals count as 0.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_7_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_7_1 == "0" ? "" : folder_datapoints[zaehler].VDI_7_1;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_7_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_7_2 == "0" ? "" : folder_datapoints[zaehler].VDI_7_2;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_7_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_7_3 == "0" ? "" : folder_datapoints[zaehler].VDI_7_3;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_7_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_7_4 == "0" ? "" : folder_datapoints[zaehler].VDI_7_4;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    // Group 8, VDI_8_1 to VDI_8_4, closes the data row. The
                                    // running totals are updated only after all cells of the row
                                    // are written.
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_8_1").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_8_1 == "0" ? "" : folder_datapoints[zaehler].VDI_8_1;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_8_2").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_8_2 == "0" ? "" : folder_datapoints[zaehler].VDI_8_2;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_8_3").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_8_3 == "0" ? "" : folder_datapoints[zaehler].VDI_8_3;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    item = all2.Where(x => x.Attribute("Name").Value == "VDI_8_4").FirstOrDefault();
                                    if (item != null)
                                    {
                                        item.Attribute("Name").Value = "";
                                        item.Attribute("Text").Value = folder_datapoints[zaehler].VDI_8_4 == "0" ? "" : folder_datapoints[zaehler].VDI_8_4;
                                        if (folder_datapoints[zaehler].mark_style == "strikethrough") item.Attribute("FontDecoration").Value = "Strikethrough";
                                        if (folder_datapoints[zaehler].mark_fill != null)
                                        {
                                            item.Attribute("FillColor").Value = folder_datapoints[zaehler].mark_fill.ToString();
                                        }
                                        if (folder_datapoints[zaehler].mark_stroke != null)
                                        {
                                            item.Attribute("StrokeColor").Value = folder_datapoints[zaehler].mark_stroke.ToString();
                                        }
                                    }
                                    // Adds this point's value to the group total for each of the
                                    // 50 columns. int.TryParse leaves 0 in the out variable when
                                    // the text is null, empty, not an integer or outside the int
                                    // range, so such values count as 0 and never stop the loop.
                                    // Example: a total of "12" plus a point of "5" gives "17";
                                    // "12" plus "2.5" stays "12".
                                    int.TryParse(folder_datapoints[zaehler].VDI_1_1, out int int_x);
                                    int.TryParse(summe_datensatz.VDI_1_1, out int int_y);
                                    summe_datensatz.VDI_1_1 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_1_2, out int_x);
                                    int.TryParse(summe_datensatz.VDI_1_2, out int_y);
                                    summe_datensatz.VDI_1_2 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_1_3, out int_x);
                                    int.TryParse(summe_datensatz.VDI_1_3, out int_y);
                                    summe_datensatz.VDI_1_3 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_1_4, out int_x);
                                    int.TryParse(summe_datensatz.VDI_1_4, out int_y);
                                    summe_datensatz.VDI_1_4 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_1_5, out int_x);
                                    int.TryParse(summe_datensatz.VDI_1_5, out int_y);
                                    summe_datensatz.VDI_1_5 = (int_x + int_y).ToString();

                                    // Group 2 totals. int_x and int_y are reused for every column,
                                    // and each TryParse call overwrites them, so no value from a
                                    // previous column carries over.
                                    int.TryParse(folder_datapoints[zaehler].VDI_2_1, out int_x);
                                    int.TryParse(summe_datensatz.VDI_2_1, out int_y);
                                    summe_datensatz.VDI_2_1 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_2_2, out int_x);
                                    int.TryParse(summe_datensatz.VDI_2_2, out int_y);
                                    summe_datensatz.VDI_2_2 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_2_3, out int_x);
                                    int.TryParse(summe_datensatz.VDI_2_3, out int_y);
                                    summe_datensatz.VDI_2_3 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_2_4, out int_x);
                                    int.TryParse(summe_datensatz.VDI_2_4, out int_y);
                                    summe_datensatz.VDI_2_4 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_2_5, out int_x);
                                    int.TryParse(summe_datensatz.VDI_2_5, out int_y);
                                    summe_datensatz.VDI_2_5 = (int_x + int_y).ToString();

                                    // Group 3 totals. Parsing uses the default integer style with
                                    // the current culture, which allows surrounding spaces and a
                                    // leading sign but no thousands separators. " 8" adds 8, "-1"
                                    // subtracts 1, and "1,000" adds 0.
                                    int.TryParse(folder_datapoints[zaehler].VDI_3_1, out int_x);
                                    int.TryParse(summe_datensatz.VDI_3_1, out int_y);
                                    summe_datensatz.VDI_3_1 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_3_2, out int_x);
                                    int.TryParse(summe_datensatz.VDI_3_2, out int_y);
                                    summe_datensatz.VDI_3_2 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_3_3, out int_x);
                                    int.TryParse(summe_datensatz.VDI_3_3, out int_y);
                                    summe_datensatz.VDI_3_3 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_3_4, out int_x);
                                    int.TryParse(summe_datensatz.VDI_3_4, out int_y);
                                    summe_datensatz.VDI_3_4 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_3_5, out int_x);
                                    int.TryParse(summe_datensatz.VDI_3_5, out int_y);
                                    summe_datensatz.VDI_3_5 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_3_6, out int_x);
                                    int.TryParse(summe_datensatz.VDI_3_6, out int_y);
                                    summe_datensatz.VDI_3_6 = (int_x + int_y).ToString();

                                    // Group 4 totals. Every total is written back with ToString on
                                    // each data row, so after the first data row every total is
                                    // plain integer text, whatever the constructor started with.
                                    int.TryParse(folder_datapoints[zaehler].VDI_4_1, out int_x);
                                    int.TryParse(summe_datensatz.VDI_4_1, out int_y);
                                    summe_datensatz.VDI_4_1 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_4_2, out int_x);
                                    int.TryParse(summe_datensatz.VDI_4_2, out int_y);
                                    summe_datensatz.VDI_4_2 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_4_3, out int_x);
                                    int.TryParse(summe_datensatz.VDI_4_3, out int_y);
                                    summe_datensatz.VDI_4_3 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_4_4, out int_x);
                                    int.TryParse(summe_datensatz.VDI_4_4, out int_y);
                                    summe_datensatz.VDI_4_4 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_4_5, out int_x);
                                    int.TryParse(summe_datensatz.VDI_4_5, out int_y);
                                    summe_datensatz.VDI_4_5 = (int_x + int_y).ToString();

                                    // Group 5 totals, eight columns. Each step adds two ints and
                                    // stores their text, so a stored total can always be read back
                                    // by TryParse on the next row.
                                    int.TryParse(folder_datapoints[zaehler].VDI_5_1, out int_x);
                                    int.TryParse(summe_datensatz.VDI_5_1, out int_y);
                                    summe_datensatz.VDI_5_1 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_5_2, out int_x);
                                    int.TryParse(summe_datensatz.VDI_5_2, out int_y);
                                    summe_datensatz.VDI_5_2 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_5_3, out int_x);
                                    int.TryParse(summe_datensatz.VDI_5_3, out int_y);
                                    summe_datensatz.VDI_5_3 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_5_4, out int_x);
                                    int.TryParse(summe_datensatz.VDI_5_4, out int_y);
                                    summe_datensatz.VDI_5_4 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_5_5, out int_x);
                                    int.TryParse(summe_datensatz.VDI_5_5, out int_y);
                                    summe_datensatz.VDI_5_5 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_5_6, out int_x);
                                    int.TryParse(summe_datensatz.VDI_5_6, out int_y);
                                    summe_datensatz.VDI_5_6 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_5_7, out int_x);
                                    int.TryParse(summe_datensatz.VDI_5_7, out int_y);
                                    summe_datensatz.VDI_5_7 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_5_8, out int_x);
                                    int.TryParse(summe_datensatz.VDI_5_8, out int_y);
                                    summe_datensatz.VDI_5_8 = (int_x + int_y).ToString();

                                    // Group 6 totals, thirteen columns. The totals belong to the
                                    // whole group and are not reset between sheets, so after sheet
                                    // 2 they cover every point of sheets 1 and 2.
                                    int.TryParse(folder_datapoints[zaehler].VDI_6_1, out int_x);
                                    int.TryParse(summe_datensatz.VDI_6_1, out int_y);
                                    summe_datensatz.VDI_6_1 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_6_2, out int_x);
                                    int.TryParse(summe_datensatz.VDI_6_2, out int_y);
                                    summe_datensatz.VDI_6_2 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_6_3, out int_x);
                                    int.TryParse(summe_datensatz.VDI_6_3, out int_y);
                                    summe_datensatz.VDI_6_3 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_6_4, out int_x);
                                    int.TryParse(summe_datensatz.VDI_6_4, out int_y);
                                    summe_datensatz.VDI_6_4 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_6_5, out int_x);
                                    int.TryParse(summe_datensatz.VDI_6_5, out int_y);
                                    summe_datensatz.VDI_6_5 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_6_6, out int_x);
                                    int.TryParse(summe_datensatz.VDI_6_6, out int_y);
                                    summe_datensatz.VDI_6_6 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_6_7, out int_x);
                                    int.TryParse(summe_datensatz.VDI_6_7, out int_y);
                                    summe_datensatz.VDI_6_7 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_6_8, out int_x);
                                    int.TryParse(summe_datensatz.VDI_6_8, out int_y);
                                    summe_datensatz.VDI_6_8 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_6_9, out int_x);
                                    int.TryParse(summe_datensatz.VDI_6_9, out int_y);
                                    summe_datensatz.VDI_6_9 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_6_10, out int_x);
                                    int.TryParse(summe_datensatz.VDI_6_10, out int_y);
                                    summe_datensatz.VDI_6_10 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_6_11, out int_x);
                                    int.TryParse(summe_datensatz.VDI_6_11, out int_y);
                                    summe_datensatz.VDI_6_11 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_6_12, out int_x);
                                    int.TryParse(summe_datensatz.VDI_6_12, out int_y);
                                    summe_datensatz.VDI_6_12 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_6_13, out int_x);
                                    int.TryParse(summe_datensatz.VDI_6_13, out int_y);
                                    summe_datensatz.VDI_6_13 = (int_x + int_y).ToString();

                                    // Group 7 totals. Struck-through or coloured points are summed
                                    // like any other point; the marks only change how a cell is
                                    // drawn, not whether its value counts.
                                    int.TryParse(folder_datapoints[zaehler].VDI_7_1, out int_x);
                                    int.TryParse(summe_datensatz.VDI_7_1, out int_y);
                                    summe_datensatz.VDI_7_1 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_7_2, out int_x);
                                    int.TryParse(summe_datensatz.VDI_7_2, out int_y);
                                    summe_datensatz.VDI_7_2 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_7_3, out int_x);
                                    int.TryParse(summe_datensatz.VDI_7_3, out int_y);
                                    summe_datensatz.VDI_7_3 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_7_4, out int_x);
                                    int.TryParse(summe_datensatz.VDI_7_4, out int_y);
                                    summe_datensatz.VDI_7_4 = (int_x + int_y).ToString();

                                    // Group 8 totals, the last four columns. After this block
                                    // summe_datensatz holds the totals up to and including the
                                    // current point.
                                    int.TryParse(folder_datapoints[zaehler].VDI_8_1, out int_x);
                                    int.TryParse(summe_datensatz.VDI_8_1, out int_y);
                                    summe_datensatz.VDI_8_1 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_8_2, out int_x);
                                    int.TryParse(summe_datensatz.VDI_8_2, out int_y);
                                    summe_datensatz.VDI_8_2 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_8_3, out int_x);
                                    int.TryParse(summe_datensatz.VDI_8_3, out int_y);
                                    summe_datensatz.VDI_8_3 = (int_x + int_y).ToString();
                                    int.TryParse(folder_datapoints[zaehler].VDI_8_4, out int_x);
                                    int.TryParse(summe_datensatz.VDI_8_4, out int_y);
                                    summe_datensatz.VDI_8_4 = (int_x + int_y).ToString();

                                    // Only data rows advance zaehler. The next slot, on this sheet
                                    // or on the next one, takes the following point.
                                    zaehler++;
                                }
                            }
                        }
                        // After the row slots, the sheet's totals row is filled from
                        // summe_datensatz. The totals are cumulative: the first sheet shows its
                        // own sum, the second shows sheets 1 and 2 together, and the last sheet
                        // shows the group's grand total. Example: sheets whose points sum to 10
                        // and 6 in VDI_1_1 show 10 and 16.
                        var item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_1_1").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            // Every sheet places at least one point, so each total here is integer
                            // text produced by ToString. It is blanked only when it is exactly 0.
                            item2.Attribute("Text").Value = summe_datensatz.VDI_1_1 == "0" ? "" : summe_datensatz.VDI_1_1;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_1_2").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_1_2 == "0" ? "" : summe_datensatz.VDI_1_2;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_1_3").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_1_3 == "0" ? "" : summe_datensatz.VDI_1_3;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_1_4").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_1_4 == "0" ? "" : summe_datensatz.VDI_1_4;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_1_5").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_1_5 == "0" ? "" : summe_datensatz.VDI_1_5;
                        }
                        // Group 2 sums. Each VDI_S_ name is looked up once per sheet, so only the
                        // first matching textbox receives the total; any further textbox with that
                        // name keeps its template Name and Text.
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_2_1").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_2_1 == "0" ? "" : summe_datensatz.VDI_2_1;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_2_2").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_2_2 == "0" ? "" : summe_datensatz.VDI_2_2;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_2_3").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_2_3 == "0" ? "" : summe_datensatz.VDI_2_3;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_2_4").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_2_4 == "0" ? "" : summe_datensatz.VDI_2_4;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_2_5").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_2_5 == "0" ? "" : summe_datensatz.VDI_2_5;
                        }
                        // Group 3 sums, six columns from VDI_S_3_1 to VDI_S_3_6, read from the
                        // same VDI_3_ fields that the rows added into.
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_3_1").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_3_1 == "0" ? "" : summe_datensatz.VDI_3_1;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_3_2").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_3_2 == "0" ? "" : summe_datensatz.VDI_3_2;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_3_3").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_3_3 == "0" ? "" : summe_datensatz.VDI_3_3;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_3_4").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_3_4 == "0" ? "" : summe_datensatz.VDI_3_4;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_3_5").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_3_5 == "0" ? "" : summe_datensatz.VDI_3_5;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_3_6").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_3_6 == "0" ? "" : summe_datensatz.VDI_3_6;
                        }
                        // Group 4 sums. A total of exactly 0 leaves the cell blank, as a zero
                        // value does in the rows; negative totals are written with their sign.
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_4_1").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_4_1 == "0" ? "" : summe_datensatz.VDI_4_1;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_4_2").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_4_2 == "0" ? "" : summe_datensatz.VDI_4_2;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_4_3").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_4_3 == "0" ? "" : summe_datensatz.VDI_4_3;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_4_4").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_4_4 == "0" ? "" : summe_datensatz.VDI_4_4;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_4_5").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_4_5 == "0" ? "" : summe_datensatz.VDI_4_5;
                        }
                        // Group 5 sums, eight columns. On a sheet that ends early, such as the
                        // last sheet of a group, the totals still cover every point placed so far,
                        // since unused slots add nothing.
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_5_1").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_5_1 == "0" ? "" : summe_datensatz.VDI_5_1;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_5_2").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_5_2 == "0" ? "" : summe_datensatz.VDI_5_2;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_5_3").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_5_3 == "0" ? "" : summe_datensatz.VDI_5_3;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_5_4").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_5_4 == "0" ? "" : summe_datensatz.VDI_5_4;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_5_5").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_5_5 == "0" ? "" : summe_datensatz.VDI_5_5;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_5_6").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_5_6 == "0" ? "" : summe_datensatz.VDI_5_6;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_5_7").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_5_7 == "0" ? "" : summe_datensatz.VDI_5_7;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_5_8").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_5_8 == "0" ? "" : summe_datensatz.VDI_5_8;
                        }
                        // Group 6 sums, thirteen columns from VDI_S_6_1 to VDI_S_6_13. The same
                        // figures reappear in the transfer row at the top of the next sheet,
                        // because summe_datensatz is not changed between this block and that row.
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_6_1").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_6_1 == "0" ? "" : summe_datensatz.VDI_6_1;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_6_2").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_6_2 == "0" ? "" : summe_datensatz.VDI_6_2;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_6_3").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_6_3 == "0" ? "" : summe_datensatz.VDI_6_3;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_6_4").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_6_4 == "0" ? "" : summe_datensatz.VDI_6_4;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_6_5").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_6_5 == "0" ? "" : summe_datensatz.VDI_6_5;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_6_6").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_6_6 == "0" ? "" : summe_datensatz.VDI_6_6;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_6_7").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_6_7 == "0" ? "" : summe_datensatz.VDI_6_7;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_6_8").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_6_8 == "0" ? "" : summe_datensatz.VDI_6_8;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_6_9").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_6_9 == "0" ? "" : summe_datensatz.VDI_6_9;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_6_10").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_6_10 == "0" ? "" : summe_datensatz.VDI_6_10;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_6_11").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_6_11 == "0" ? "" : summe_datensatz.VDI_6_11;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_6_12").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_6_12 == "0" ? "" : summe_datensatz.VDI_6_12;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_6_13").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_6_13 == "0" ? "" : summe_datensatz.VDI_6_13;
                        }
                        // Group 7 sums, VDI_S_7_1 to VDI_S_7_4. Like the header and transfer
                        // cells, the totals cells get no strikethrough or colour marks.
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_7_1").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_7_1 == "0" ? "" : summe_datensatz.VDI_7_1;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_7_2").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_7_2 == "0" ? "" : summe_datensatz.VDI_7_2;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_7_3").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_7_3 == "0" ? "" : summe_datensatz.VDI_7_3;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_7_4").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_7_4 == "0" ? "" : summe_datensatz.VDI_7_4;
                        }
                        // Group 8 sums, the last four totals of the sheet.
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_8_1").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_8_1 == "0" ? "" : summe_datensatz.VDI_8_1;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_8_2").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_8_2 == "0" ? "" : summe_datensatz.VDI_8_2;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_8_3").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_8_3 == "0" ? "" : summe_datensatz.VDI_8_3;
                        }
                        item2 = all2.Where(x => x.Attribute("Name").Value == "VDI_S_8_4").FirstOrDefault();
                        if (item2 != null)
                        {
                            item2.Attribute("Name").Value = "";
                            item2.Attribute("Text").Value = summe_datensatz.VDI_8_4 == "0" ? "" : summe_datensatz.VDI_8_4;
                        }
                        // Writes the filled XML back to the path it was loaded from, replacing the
                        // unfilled template copy. Only after this save does the sheet's file carry
                        // its data.
                        if (doc != null) doc.Save(G_ProjectCache.G.Path + "\\XFilesProject\\" + DGItem.ID + ".xml");
                        // Marks the sheet as finished, so the next sheet of this group starts with
                        // a transfer row. The flag is dropped when the group loop moves on, and
                        // the next group starts with a new flag set to false.
                        abbrechen = true;
                    }
                }
            }
        }
    }
}
