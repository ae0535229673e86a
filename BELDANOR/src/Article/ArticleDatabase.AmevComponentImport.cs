/*
 * Imports components from an .xlsx workbook's "Tabelle1" sheet into the page's component database.
 * After a lock check, a confirmation and a file dialog, the handler scans the sheet into flat
 * AmevAggregate records, each holding the child rows that follow it. Three passes then build
 * RefComponent lists: aggregates, BGP groups and ANL plants. The order matters because the group
 * pass copies entries out of the aggregate list, and the plant pass copies entries out of both
 * earlier lists by UUID. All components are then converted to SqlComponent rows and passed to
 * SqlService.SqlComponentDatabaseReplace with the IDs to delete, and the page's lists are
 * reloaded.
 */
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.Project.Excel;
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.Windows;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Mouse = System.Windows.Input.Mouse;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace BELDANOR.Article;

/// <summary>
/// Interaktionslogik für ArticleDatabase.xaml
/// </summary>
public partial class ArticleDatabase : Page, IDropTarget
{
    /// <summary>
    /// Runs the whole import synchronously on the UI thread. Any exception from reading, mapping or
    /// the database call lands in the single catch below, which shows it in a message box.
    /// </summary>
    private void Import_Component_Amev_Click(object sender, RoutedEventArgs e)
    {
        try
        {
            // When SqlService.Locked reports the database as locked, the import stops before
            // anything is asked or read.
            if (SqlService.Locked(Database))
            {
                return;
            }
            // Any answer other than Yes cancels the import, because it replaces existing component
            // entries.
            var resultMessageBox = CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Warning"), LanguageConverter.ConvertInCode("Message.QuestionImportDatabase"), MessageBoxButton.YesNo, MessageBoxStyle.Warning);
            if (resultMessageBox != MessageBoxResult.Yes)
            {
                return;
            }
            // The dialog offers only .xlsx files and suggests "ComponentDatabase" as the file
            // name. RestoreDirectory puts the process's current directory back after the dialog
            // closes.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Microsoft Excel-Worksheet (.xlsx)|*.xlsx";
            openFileDialog.Title = "Import";
            openFileDialog.FilterIndex = 1;
            openFileDialog.DefaultExt = ".xlsx";
            openFileDialog.FileName = "ComponentDatabase";
            openFileDialog.RestoreDirectory = true;
            var resultFileDialog = openFileDialog.ShowDialog();
            if (resultFileDialog != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // The wait cursor is set only after all early returns. This means those returns never
            // leave a cursor override behind.
            Mouse.OverrideCursor = Cursors.Wait;

            var excel = new Workbook();
            excel.LoadFromFile(openFileDialog.FileName);
            // Calculating all formulas first makes DisplayedText return computed values for
            // formula cells.
            excel.CalculateAllValue();
            // The sheet is looked up by its name, not by its position.
            var worksheet = excel.Worksheets["Tabelle1"];
            
            // A header row holds Type and UUID in columns A and B. The child rows after it that
            // share its template in column D become entries of ObjectChildren.
            var aggregates = new List<AmevAggregate>();
            var row = 1;
            var count = 0;
            // Scanning ends after 50 consecutive rows that lack a value in A or B. Example: if the
            // last header is at row 120, rows 121 to 170 raise count to 50 and the loop ends
            // there.
            while (count < 50)
            {
                // The null-conditional and empty-string fallback make a missing cell read as
                // empty. A row counts as a header only when both A and B hold non-blank text.
                var uuid = worksheet.Range[$"B{row}"]?.DisplayedText ?? string.Empty;
                var type = worksheet.Range[$"A{row}"]?.DisplayedText ?? string.Empty;
                if (!string.IsNullOrWhiteSpace(uuid) && !string.IsNullOrWhiteSpace(type))
                {
                    count = 0;
                    var aggregate = new AmevAggregate();
                    aggregate.Type = type;
                    aggregate.UUID = uuid;
                    // Template and TemplateName come from columns D and E of the header row
                    // itself.
                    aggregate.Template = worksheet.Range[$"D{row}"]?.DisplayedText ?? string.Empty;
                    aggregate.TemplateName = worksheet.Range[$"E{row}"]?.DisplayedText ?? string.Empty;
                    // The object fields H through AA are read from the row below the header.
                    // Example: a header at row 5 takes its descriptions and keys from H6 to AA6.
                    aggregate.SystemDescription = worksheet.Range[$"H{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectDescription = worksheet.Range[$"I{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectName = worksheet.Range[$"K{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectTrade = worksheet.Range[$"M{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectPlant = worksheet.Range[$"N{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectPlantNumber = worksheet.Range[$"O{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectAssembly = worksheet.Range[$"P{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectAssemblyNumber = worksheet.Range[$"Q{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectMedium = worksheet.Range[$"R{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectAggregate = worksheet.Range[$"S{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectAggregateNumber = worksheet.Range[$"T{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectEquipment = worksheet.Range[$"U{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectEquipmentNumber = worksheet.Range[$"V{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectFunction = worksheet.Range[$"W{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectFunctionNumber = worksheet.Range[$"X{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectExtension = worksheet.Range[$"Y{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectComment = worksheet.Range[$"Z{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregate.ObjectVersion = worksheet.Range[$"AA{row + 1}"]?.DisplayedText ?? string.Empty;
                    aggregates.Add(aggregate);

                    // Child rows start at row + 1 and continue while column D equals the header's
                    // template. The first row with a different D value ends the loop. Row + 1
                    // therefore feeds both the header's object fields and, when its D matches, the
                    // first child.
                    for (var i = 1;worksheet.Range[$"D{row + i}"].DisplayedText == aggregate.Template; i++)
                    {
                        // Column F holds the child's raw template text. The chain below reduces it
                        // to a datapoint type.
                        var child = worksheet.Range[$"F{row + i}"].DisplayedText;
                        // The checks run in order and the first substring found wins. Example:
                        // "XY_AI_01" becomes "AI". A text that contains both "SV_" and "AI_"
                        // becomes "AI", because AI is checked first. A text with none of the
                        // prefixes keeps its full column F value.
                        if (child.Contains("AI_")) child = "AI";
                        else if (child.Contains("AO_")) child = "AO";
                        else if (child.Contains("AV_")) child = "AV";
                        else if (child.Contains("BI_")) child = "BI";
                        else if (child.Contains("BO_")) child = "BO";
                        else if (child.Contains("BV_")) child = "BV";
                        else if (child.Contains("CAL_")) child = "CAL";
                        else if (child.Contains("DEV_")) child = "DEV";
                        else if (child.Contains("EE_")) child = "EE";
                        else if (child.Contains("LP_")) child = "LP";
                        else if (child.Contains("MI_")) child = "MI";
                        else if (child.Contains("MO_")) child = "MO";
                        else if (child.Contains("MV_")) child = "MV";
                        else if (child.Contains("NC_")) child = "NC";
                        else if (child.Contains("SCH_")) child = "SCH";
                        else if (child.Contains("SV_")) child = "SV";
                        else if (child.Contains("TL_")) child = "TL";
                        else if (child.Contains("AGG_")) child = "AGG";
                        else if (child.Contains("BGP_")) child = "BGP";
                        
                        // Each child reads its fields from its own row (row + i), unlike the
                        // header, which reads from the row below it.
                        var children = new AmevAggregate();
                        children.UUID = worksheet.Range[$"B{row + i}"]?.DisplayedText ?? string.Empty;
                        // The child's Template keeps the unreduced column F text. ObjectDatapoint
                        // below receives the reduced type.
                        children.Template = worksheet.Range[$"F{row + i}"]?.DisplayedText ?? string.Empty;
                        // The child's TemplateName comes from column I, the same cell as
                        // ObjectDescription, while the header takes it from column E.
                        children.TemplateName = worksheet.Range[$"I{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectDatapoint = child;
                        children.SystemDescription = worksheet.Range[$"H{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectDescription = worksheet.Range[$"I{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectName = worksheet.Range[$"K{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectTrade = worksheet.Range[$"M{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectPlant = worksheet.Range[$"N{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectPlantNumber = worksheet.Range[$"O{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectAssembly = worksheet.Range[$"P{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectAssemblyNumber = worksheet.Range[$"Q{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectMedium = worksheet.Range[$"R{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectAggregate = worksheet.Range[$"S{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectAggregateNumber = worksheet.Range[$"T{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectEquipment = worksheet.Range[$"U{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectEquipmentNumber = worksheet.Range[$"V{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectFunction = worksheet.Range[$"W{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectFunctionNumber = worksheet.Range[$"X{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectExtension = worksheet.Range[$"Y{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectComment = worksheet.Range[$"Z{row + i}"]?.DisplayedText ?? string.Empty;
                        children.ObjectVersion = worksheet.Range[$"AA{row + i}"]?.DisplayedText ?? string.Empty;
                        aggregate.ObjectChildren.Add(children);
                    }
                    // The outer row moves on by only one. The outer loop therefore visits the
                    // child rows again, and each one with both A and B filled becomes a header of
                    // its own.
                    row++;
                    count = 0;
                }
                else
                {
                    row++;
                    // Only rows without a header raise the empty-row counter. The next header
                    // resets it to zero.
                    count++;
                }
            }

            // First pass: each record whose template does not end in "BGP" becomes an "Aggregat"
            // component. Templates ending in "ANL" pass this filter too, so they yield an Aggregat
            // here as well as an Anlage in the third pass.
            var nodes = new List<RefComponent>();
            foreach (var item in aggregates.Where(i => !i.Template.EndsWith("BGP")))
            {
                var node = new RefComponent();
                node.ComponentUnique = item.UUID;
                // The component key and counter come from the header's aggregate columns S and T,
                // read from the row below the header.
                node.ComponentKey = item.ObjectAggregate;
                node.ComponentCounter = item.ObjectAggregateNumber;
                // The group key joins assembly and number without a separator. Example: "BG" and
                // "01" give "BG01". The grouping steps below compare this combined value.
                node.ComponentGroupKey = item.ObjectAssembly + item.ObjectAssemblyNumber;
                node.ComponentFunction = item.TemplateName;
                node.ComponentMediumKey = item.ObjectMedium;
                node.ComponentMacro = item.Template;
                node.ComponentType = "Aggregat";
                // Each child becomes a datapoint of this component, whatever its type.
                foreach (var childern in item.ObjectChildren)
                {
                    var nodechild = new RefDatapoint();
                    // The key joins equipment and function with an underscore. Example: equipment
                    // "P", number "01", function "BM", number "1" gives "P01_BM1".
                    nodechild.DatapointKey = childern.ObjectEquipment + childern.ObjectEquipmentNumber + "_" + childern.ObjectFunction+childern.ObjectFunctionNumber;
                    nodechild.DatapointCounter = "";
                    nodechild.DatapointFunction = childern.ObjectFunction;
                    nodechild.DatapointFunctionL = childern.ObjectDescription;
                    // Datapoints default to "physikalisch". Only the "SV" type is switched to
                    // "software".
                    nodechild.DatapointProtocol = "physikalisch";
                    if (childern.ObjectDatapoint == "SV")
                    {
                        nodechild.DatapointProtocol = "software";
                    }
                    nodechild.DatapointType = childern.ObjectDatapoint;
                    // This assigns the parent component's medium key, not the datapoint's. Each
                    // child overwrites it, so the last child's medium wins. Without children, the
                    // header's own medium stays.
                    node.ComponentMediumKey = childern.ObjectMedium;
                    nodechild.DatapointMacro = childern.Template;
                    nodechild.DatapointComment = childern.ObjectComment;
                    node.ComponentDatapoints.Add(nodechild);
                }
                nodes.Add(node);
            }

            // Second pass: records whose template ends in "BGP" become "Baugruppe" components.
            // Their AGG children pull in copies of first-pass aggregates.
            var groups = new List<RefComponent>();
            foreach (var item in aggregates.Where(i => i.Template.EndsWith("BGP")))
            {
                var node = new RefComponent();
                node.ComponentUnique = item.UUID;
                // Group components get the placeholder key "###" and counter "##" instead of
                // aggregate columns.
                node.ComponentKey = "###";
                node.ComponentCounter = "##";
                node.ComponentGroupKey = item.ObjectAssembly + item.ObjectAssemblyNumber;
                node.ComponentFunction = item.TemplateName;
                node.ComponentMediumKey = item.ObjectMedium;
                node.ComponentTemplate = item.Template;
                node.ComponentMacro = item.Template;
                node.ComponentType = "Baugruppe";
                groups.Add(node);
                // Every child except AGG becomes a normal datapoint here, including children of
                // type BGP.
                foreach (var childern in item.ObjectChildren.Where(i => i.ObjectDatapoint != "AGG"))
                {
                    var nodechild = new RefDatapoint();
                    nodechild.DatapointKey = childern.ObjectEquipment + childern.ObjectEquipmentNumber + "_" + childern.ObjectFunction+childern.ObjectFunctionNumber;
                    nodechild.DatapointCounter = "";
                    nodechild.DatapointFunction = childern.ObjectFunction;
                    nodechild.DatapointFunctionL = childern.ObjectDescription;
                    nodechild.DatapointProtocol = "physikalisch";
                    if (childern.ObjectDatapoint == "SV")
                    {
                        nodechild.DatapointProtocol = "software";
                    }
                    nodechild.DatapointType = childern.ObjectDatapoint;
                    nodechild.DatapointMacro = childern.Template;
                    nodechild.DatapointComment = childern.ObjectComment;
                    node.ComponentDatapoints.Add(nodechild);
                }
                // AGG children get a placeholder datapoint with key "#####_#####" and protocol
                // "software". They also get a copy of the first-pass aggregate with the same UUID.
                foreach (var childern in item.ObjectChildren.Where(i => i.ObjectDatapoint == "AGG"))
                {
                    var nodechild = new RefDatapoint();
                    nodechild.DatapointKey = "#####_#####";
                    nodechild.DatapointCounter = "";
                    nodechild.DatapointFunction = childern.ObjectFunction;
                    nodechild.DatapointFunctionL = childern.ObjectDescription;
                    nodechild.DatapointProtocol = "software";
                    nodechild.DatapointType = childern.ObjectDatapoint;
                    nodechild.DatapointMacro = childern.Template;
                    nodechild.DatapointComment = childern.ObjectComment;
                    node.ComponentDatapoints.Add(nodechild);
                    // The UUID lookup runs only for AGG children.
                    if (childern.ObjectDatapoint == "AGG")
                    {
                        // Any guarantees a match, so FirstOrDefault below cannot return null. Only
                        // the first match is copied if several share the UUID. Without a match,
                        // only the placeholder datapoint is added.
                        if (nodes.Any(i => i.ComponentUnique == childern.UUID))
                        {
                            var add = nodes.FirstOrDefault(i => i.ComponentUnique == childern.UUID).Copy(false);
                            // The copy gets counter "xx" plus this group's template and group key,
                            // and it is appended to groups.
                            add.ComponentCounter = "xx";
                            add.ComponentTemplate = item.Template;
                            add.ComponentGroupKey = item.ObjectAssembly + item.ObjectAssemblyNumber;
                            groups.Add(add);
                        }
                    }
                }

                // The list is created anew for each group record, so children merge only within
                // the same group.
                var equipmentGroups = new List<RefComponent>();
                foreach (var childern in item.ObjectChildren.Where(i => i.ObjectDatapoint == "BGP" || i.ObjectDatapoint == "BGP"))
                {
                    // Children are grouped by assembly and number. The first child with a new key
                    // creates an EQUIPMENT component, and later children with the same key add
                    // datapoints to it. Example: two BGP children with "BG"+"02" give one
                    // EQUIPMENT with two datapoints.
                    var group = equipmentGroups.FirstOrDefault(i => i.ComponentGroupKey == childern.ObjectAssembly + childern.ObjectAssemblyNumber);
                    if (group != null)
                    {
                        var nodechild = new RefDatapoint();
                        nodechild.DatapointKey = childern.ObjectEquipment + childern.ObjectEquipmentNumber + "_" + childern.ObjectFunction+childern.ObjectFunctionNumber;
                        nodechild.DatapointCounter = "";
                        nodechild.DatapointFunction = childern.ObjectFunction;
                        nodechild.DatapointFunctionL = childern.ObjectDescription;
                        nodechild.DatapointProtocol = "physikalisch";
                        nodechild.DatapointType = childern.ObjectDatapoint;
                        nodechild.DatapointMacro = childern.Template;
                        nodechild.DatapointComment = childern.ObjectComment;
                        group.ComponentDatapoints.Add(nodechild);
                    }
                    else if (childern.ObjectDatapoint != "AGG")
                    {
                        var equip = new RefComponent();
                        // The component carries the parent group's UUID, not the child's. The
                        // third pass's UUID lookup in groups therefore finds these entries along
                        // with the Baugruppe.
                        equip.ComponentUnique = item.UUID;
                        equip.ComponentKey = childern.ObjectAggregate;
                        equip.ComponentCounter = childern.ObjectAggregateNumber;
                        equip.ComponentGroupKey = childern.ObjectAssembly + childern.ObjectAssemblyNumber;
                        equip.ComponentFunction = childern.TemplateName;
                        equip.ComponentMediumKey = childern.ObjectMedium;
                        equip.ComponentTemplate = item.Template;
                        equip.ComponentType = "EQUIPMENT";
                        equipmentGroups.Add(equip);
                        var nodechild = new RefDatapoint();
                        nodechild.DatapointKey = childern.ObjectEquipment + childern.ObjectEquipmentNumber + "_" + childern.ObjectFunction+childern.ObjectFunctionNumber;
                        nodechild.DatapointCounter = "";
                        nodechild.DatapointFunction = childern.ObjectFunction;
                        nodechild.DatapointFunctionL = childern.ObjectDescription;
                        nodechild.DatapointProtocol = "physikalisch";
                        nodechild.DatapointType = childern.ObjectDatapoint;
                        nodechild.DatapointMacro = childern.Template;
                        nodechild.DatapointComment = childern.ObjectComment;
                        equip.ComponentDatapoints.Add(nodechild);
                    }
                }
                // The equipment entries follow this group's Baugruppe node and its aggregate
                // copies in groups.
                groups.AddRange(equipmentGroups);
            }

            // Third pass: records whose template ends in "ANL" become "Anlage" components. Copies
            // of aggregates and groups found by UUID go to equipments.
            var equipments = new List<RefComponent>();
            foreach (var item in aggregates.Where(i => i.Template.EndsWith("ANL")))
            {
                var node = new RefComponent();
                node.ComponentUnique = item.UUID;
                node.ComponentKey = "###";
                node.ComponentCounter = "##";
                node.ComponentGroupKey = item.ObjectAssembly + item.ObjectAssemblyNumber;
                node.ComponentFunction = item.TemplateName;
                node.ComponentMediumKey = item.ObjectMedium;
                node.ComponentTemplate = item.Template;
                node.ComponentMacro = item.Template;
                node.ComponentType = "Anlage";
                // The Anlage node itself goes into groups, not equipments. In the final order it
                // therefore comes after the BGP entries.
                groups.Add(node);
                // Children that are neither AGG nor BGP become normal datapoints, with the same SV
                // rule as above.
                foreach (var childern in item.ObjectChildren.Where(i => i.ObjectDatapoint != "AGG" && i.ObjectDatapoint != "BGP"))
                {
                    var nodechild = new RefDatapoint();
                    nodechild.DatapointKey = childern.ObjectEquipment + childern.ObjectEquipmentNumber + "_" + childern.ObjectFunction+childern.ObjectFunctionNumber;
                    nodechild.DatapointCounter = "";
                    nodechild.DatapointFunction = childern.ObjectFunction;
                    nodechild.DatapointFunctionL = childern.ObjectDescription;
                    nodechild.DatapointProtocol = "physikalisch";
                    if (childern.ObjectDatapoint == "SV")
                    {
                        nodechild.DatapointProtocol = "software";
                    }
                    nodechild.DatapointType = childern.ObjectDatapoint;
                    nodechild.DatapointMacro = childern.Template;
                    nodechild.DatapointComment = childern.ObjectComment;
                    node.ComponentDatapoints.Add(nodechild);
                }
                // AGG and BGP children only get a placeholder datapoint on the plant. Their
                // content arrives through the copies made below.
                foreach (var childern in item.ObjectChildren.Where(i => i.ObjectDatapoint == "AGG" || i.ObjectDatapoint == "BGP"))
                {
                    var nodechild = new RefDatapoint();
                    nodechild.DatapointKey = "#####_#####";
                    nodechild.DatapointCounter = "";
                    nodechild.DatapointFunction = childern.ObjectFunction;
                    nodechild.DatapointFunctionL = childern.ObjectDescription;
                    nodechild.DatapointProtocol = "software";
                    nodechild.DatapointType = childern.ObjectDatapoint;
                    nodechild.DatapointMacro = childern.Template;
                    nodechild.DatapointComment = childern.ObjectComment;
                    node.ComponentDatapoints.Add(nodechild);
                    if (childern.ObjectDatapoint == "AGG")
                    {
                        // Any guarantees that FirstOrDefault finds the aggregate. The copy gets
                        // counter "xx" and the plant's template and group key.
                        if (nodes.Any(i => i.ComponentUnique == childern.UUID))
                        {
                            var add = nodes.FirstOrDefault(i => i.ComponentUnique == childern.UUID).Copy(false);
                            add.ComponentCounter = "xx";
                            add.ComponentTemplate = item.Template;
                            add.ComponentGroupKey = item.ObjectAssembly + item.ObjectAssemblyNumber;
                            equipments.Add(add);
                        }
                    }
                    else if (childern.ObjectDatapoint == "BGP")
                    {
                        // A BGP child pulls in every groups entry whose ComponentUnique equals its
                        // UUID. This includes the Baugruppe node and the EQUIPMENT entries built
                        // from its children.
                        if (groups.Any(i => i.ComponentUnique == childern.UUID))
                        {
                            // ToList collects the copies before the loop changes them. The loop
                            // adjusts only these copies.
                            foreach (var childnodes in groups.Where(i => i.ComponentUnique == childern.UUID).Select(i => i.Copy(false)).ToList() !)
                            {
                                // The plant template is prefixed with a tilde. Example: "X_ANL"
                                // and "Y_BGP" give "X_ANL~Y_BGP".
                                childnodes.ComponentTemplate = item.Template + "~" + childnodes.ComponentTemplate;
                                childnodes.ComponentGroupKey = item.ObjectAssembly + item.ObjectAssemblyNumber;
                                equipments.Add(childnodes);
                            }
                        }
                    }
                }

                // Created anew for each plant, so children merge only within the same plant.
                var equipmentAggregates = new List<RefComponent>();
                // These children already became datapoints on the Anlage node above. Here they are
                // grouped again by assembly key into Aggregat components, so each such child
                // yields two datapoints in total.
                foreach (var childern in item.ObjectChildren.Where(i => i.ObjectDatapoint != "AGG" && i.ObjectDatapoint != "BGP"))
                {
                    var aggregateNode = equipmentAggregates.FirstOrDefault(i => i.ComponentGroupKey == childern.ObjectAssembly + childern.ObjectAssemblyNumber);
                    if (aggregateNode != null)
                    {
                        var nodechild = new RefDatapoint();
                        nodechild.DatapointKey = childern.ObjectEquipment + childern.ObjectEquipmentNumber + "_" + childern.ObjectFunction+childern.ObjectFunctionNumber;
                        nodechild.DatapointCounter = "";
                        nodechild.DatapointFunction = childern.ObjectFunction;
                        nodechild.DatapointFunctionL = childern.ObjectDescription;
                        nodechild.DatapointProtocol = "physikalisch";
                        nodechild.DatapointType = childern.ObjectDatapoint;
                        nodechild.DatapointMacro = childern.Template;
                        nodechild.DatapointComment = childern.ObjectComment;
                        aggregateNode.ComponentDatapoints.Add(nodechild);
                    }
                    else if (childern.ObjectDatapoint != "AGG" && childern.ObjectDatapoint != "BGP")
                    {
                        // The first child with an unseen assembly key creates the component. Its
                        // UUID is the plant's, and its key and counter come from the child's
                        // aggregate columns.
                        var equip = new RefComponent();
                        equip.ComponentUnique = item.UUID;
                        equip.ComponentKey = childern.ObjectAggregate;
                        equip.ComponentCounter = childern.ObjectAggregateNumber;
                        equip.ComponentGroupKey = childern.ObjectAssembly + childern.ObjectAssemblyNumber;
                        equip.ComponentFunction = childern.TemplateName;
                        equip.ComponentMediumKey = childern.ObjectMedium;
                        equip.ComponentTemplate = item.Template;
                        equip.ComponentType = "Aggregat";
                        equipmentAggregates.Add(equip);
                        var nodechild = new RefDatapoint();
                        nodechild.DatapointKey = childern.ObjectEquipment + childern.ObjectEquipmentNumber + "_" + childern.ObjectFunction+childern.ObjectFunctionNumber;
                        nodechild.DatapointCounter = "";
                        nodechild.DatapointFunction = childern.ObjectFunction;
                        nodechild.DatapointFunctionL = childern.ObjectDescription;
                        nodechild.DatapointProtocol = "physikalisch";
                        nodechild.DatapointType = childern.ObjectDatapoint;
                        nodechild.DatapointMacro = childern.Template;
                        nodechild.DatapointComment = childern.ObjectComment;
                        equip.ComponentDatapoints.Add(nodechild);
                    }
                }
                // The plant's grouped aggregates follow its AGG and BGP copies in equipments.
                equipments.AddRange(equipmentAggregates);
            }

            // Final order: first-pass aggregates, then groups (Baugruppe, copies, EQUIPMENT and
            // Anlage nodes), then the plant copies and aggregates.
            var nodestotal = new List<RefComponent>();
            nodestotal.AddRange(nodes);
            nodestotal.AddRange(groups);
            nodestotal.AddRange(equipments);
            // The IDs to delete are the ComponentUid values of the newly built components, copies
            // included.
            var delete = new List<Guid>();
            foreach (var node in nodestotal)
            {
                delete.Add(node.ComponentUid);
            }
            // With nothing imported, the database is not touched and the lists are not reloaded.
            if (nodestotal.Count > 0)
            {
                var nodesConvert = new List<SqlComponent>();
                // GetSql runs on several threads at once. PLINQ without AsOrdered does not keep
                // the source order, so the rows may reach the database in a different order than
                // nodestotal.
                nodesConvert = nodestotal.AsParallel().Select(i => i.GetSql()).ToList();

                // The delete must run before the insert. Otherwise the fresh rows would be removed
                // by their own IDs. Both run in one transaction, so a failed insert keeps the old
                // entries.
                SqlService.SqlComponentDatabaseReplace(Database, delete, nodesConvert, true);

                // The default item's children are cleared before the load methods rebuild the
                // page's lists.
                aItemDefault.Children.Clear();
                Load_Articles();
                Load_Descriptions();
                Load_Components();
            }

        }
        catch (Exception exception)
        {
            // The cursor is reset first, so the error box does not appear under the wait cursor.
            // The message shows the full exception text, stack trace included.
            Mouse.OverrideCursor = null;
            CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), exception.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
        }
        // These lines run after success or a caught error. The early returns inside try skip them,
        // but those happen before the wait cursor is set.
        GC.Collect();
        Mouse.OverrideCursor = null;
    }
}
