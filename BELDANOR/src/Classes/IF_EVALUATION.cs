/*
 * Builds evaluation documents for a project tree node from XML templates. InsertEvaluation stores
 * the target node and the list of ExcelASP objects, then calls Load. Load reads Evaluation.config
 * and registers the template entries of eight kinds in TemplatesEvaluation. It then picks the
 * entry whose cell matches the node's Template, parses that entry's File, Filter, CellSpecial and
 * Cells settings, and hands it to the export method for its kind. Export_EvaluationSystem writes
 * one row per distinct system key into copies of the template file, starting a new child node and
 * file each time a copy fills. Load sets pathsource and the exports read node, so InsertEvaluation
 * (or setting those fields) must come first.
 */
using Newtonsoft.Json;
using BELDANOR.Converters;
using BELDANOR.StyleMessageBox;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BELDANOR.Classes
{
    public partial class IF_EVALUATION
    {
        /// <summary>
        /// Every ASP passed to InsertEvaluation; starts as an empty list, so it is not null before
        /// the first call.
        /// </summary>
        public List<ExcelASP> project = new List<ExcelASP>();
        /// <summary>
        /// First entry of project, assigned by InsertEvaluation.
        /// </summary>
        public ExcelASP asp = new ExcelASP();
        /// <summary>
        /// Tree node the evaluation is built for: Load takes the template name from it, and
        /// Export_EvaluationSystem adds its generated documents as children and derives their names
        /// from its child count.
        /// </summary>
        public TreeNodeProject node = new TreeNodeProject();
        /// <summary>
        /// Requires a non-empty _project: indexing [0] on an empty list throws
        /// ArgumentOutOfRangeException, and because this call is outside Load's try block, the
        /// exception reaches the caller. The fields are set before Load runs because the export
        /// methods read node.
        /// </summary>
        public void InsertEvaluation(TreeNodeProject _node, List<ExcelASP> _project)
        {
            project = _project;
            asp = _project[0];
            node = _node;
            Load(node.Template);
        }
        /// <summary>
        /// Looks up the configured template entry whose cell equals _templateName and runs the
        /// export for its kind. It returns quietly when no entry matches or the template's file is
        /// missing, and any exception is shown in an error box rather than rethrown.
        /// </summary>
        public void Load(string _templateName)
        {
            try
            {
                // The server copy of the configuration is used whenever it exists, and pathsource
                // is set from the same root, so template files are resolved beside the
                // configuration that named them.
                XElement xml = null;
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Evaluation.config"))
                {
                    xml = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Evaluation.config");
                    pathsource = G_Settings.G.Pfad_ResourcenXServer + @"\System\Templates\x_Evaluation\";
                }
                else
                {
                    xml = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Evaluation.config");
                    pathsource = G_Settings.G.Pfad_ResourcenXLocal + @"\System\Templates\x_Evaluation\";
                }
               
                // Each of the eight loops covers one kind of top-level element, passing the kind
                // as the first two arguments and the Name attribute as the third. An element
                // without a Name attribute throws, which ends the load through the catch. Entries
                // are appended to TemplatesEvaluation in loop order.
                foreach (XElement element in xml.Elements("EvaluationSystem"))
                {
                    TemplateEvaluation templateWire = new TemplateEvaluation("EvaluationSystem", "EvaluationSystem", element.Attribute("Name").Value, element);
                    TemplatesEvaluation.Add(templateWire);
                }
                foreach (XElement element in xml.Elements("EvaluationWire"))
                {
                    TemplateEvaluation templateWire = new TemplateEvaluation("EvaluationWire", "EvaluationWire", element.Attribute("Name").Value, element);
                    TemplatesEvaluation.Add(templateWire);
                }
                foreach (XElement element in xml.Elements("EvaluationInterface"))
                {
                    TemplateEvaluation templateWire = new TemplateEvaluation("EvaluationInterface", "EvaluationInterface", element.Attribute("Name").Value, element);
                    TemplatesEvaluation.Add(templateWire);
                }
                foreach (XElement element in xml.Elements("EvaluationArticle"))
                {
                    TemplateEvaluation templateWire = new TemplateEvaluation("EvaluationArticle", "EvaluationArticle", element.Attribute("Name").Value, element);
                    TemplatesEvaluation.Add(templateWire);
                }

                foreach (XElement element in xml.Elements("EvaluationDatapoint"))
                {
                    TemplateEvaluation templateWire = new TemplateEvaluation("EvaluationDatapoint", "EvaluationDatapoint", element.Attribute("Name").Value, element);
                    TemplatesEvaluation.Add(templateWire);
                }
                foreach (XElement element in xml.Elements("EvaluationComponent"))
                {
                    TemplateEvaluation templateWire = new TemplateEvaluation("EvaluationComponent", "EvaluationComponent", element.Attribute("Name").Value, element);
                    TemplatesEvaluation.Add(templateWire);
                }
                foreach (XElement element in xml.Elements("EvaluationTotalArticle"))
                {
                    TemplateEvaluation templateWire = new TemplateEvaluation("EvaluationTotalArticle", "EvaluationTotalArticle", element.Attribute("Name").Value, element);
                    TemplatesEvaluation.Add(templateWire);
                }
                foreach (XElement element in xml.Elements("EvaluationIndex"))
                {
                    TemplateEvaluation templateWire = new TemplateEvaluation("EvaluationIndex", "EvaluationIndex", element.Attribute("Name").Value, element);
                    TemplatesEvaluation.Add(templateWire);
                }
                // FirstOrDefault returns the earliest appended entry whose cell matches. If two
                // kinds share a name, the kind added first by the loops above (System, then Wire,
                // Interface, Article and so on) is chosen.
                TemplateEvaluation sT = TemplatesEvaluation.FirstOrDefault(x => x.cell == _templateName);
                if (sT != null)
                {
                    // When several File elements exist, each overwrites the previous one, so the
                    // last Val is kept; the same holds for Filter below.
                    foreach (XElement file in sT.element.Elements("File"))
                    {
                        sT.file = file.Attribute("Val").Value;
                    }
                    foreach (XElement file in sT.element.Elements("Filter"))
                    {
                        sT.filter = file.Attribute("Val").Value;
                    }
                    // cellspecial is replaced with a fresh list holding the raw top-level
                    // CellSpecial elements, which are separate from the CellSpecial entries nested
                    // under Cells.
                    sT.cellspecial = new List<XElement>();

                    foreach (XElement xc in sT.element.Elements("CellSpecial"))
                    {
                        sT.cellspecial.Add(xc);
                    }

                    // Builds a tree with one node per Cells element (its Val as the third
                    // argument). CellValue and CellSpecial children sit under each node, and
                    // CellFilter entries sit under those. For each child, Name goes in as the
                    // first argument and Val as the third; Export_EvaluationSystem reads them back
                    // as the value key (name) and the target textbox name (cell).
                    foreach (XElement cells in sT.element.Elements("Cells"))
                    {
                        TemplateElementsEvaluation tel = new TemplateElementsEvaluation("Cells", "Cells", cells.Attribute("Val").Value, null);
                        sT.children.Add(tel);
                        foreach (XElement cellvalues in cells.Elements("CellValue"))
                        {
                            TemplateElementsEvaluation telcv = new TemplateElementsEvaluation(cellvalues.Attribute("Name").Value, "CellValue", cellvalues.Attribute("Val").Value, null);
                            tel.children.Add(telcv);
                            foreach (XElement cellfilter in cellvalues.Elements("CellFilter"))
                            {
                                TemplateElementsEvaluation telclc = new TemplateElementsEvaluation(cellfilter.Attribute("Name").Value, "CellFilter", cellfilter.Attribute("Val").Value, null);
                                telcv.children.Add(telclc);
                            }
                        }
                        foreach (XElement cellvalues in cells.Elements("CellSpecial"))
                        {
                            TemplateElementsEvaluation telcv = new TemplateElementsEvaluation(cellvalues.Attribute("Name").Value, "CellSpecial", cellvalues.Attribute("Val").Value, null);
                            tel.children.Add(telcv);
                            foreach (XElement cellfilter in cellvalues.Elements("CellFilter"))
                            {
                                TemplateElementsEvaluation telclc = new TemplateElementsEvaluation(cellfilter.Attribute("Name").Value, "CellFilter", cellfilter.Attribute("Val").Value, null);
                                telcv.children.Add(telclc);
                            }
                        }
                    }
                }
                else
                {
                    // No matching template: nothing is exported and no message is shown.
                    return;
                }
                // Each kind is exported only if its template file exists under pathsource, and a
                // missing file returns without any message. At most one branch runs, since name
                // holds a single kind.
                if (sT.name == "EvaluationWire")
                {
                    if (!File.Exists(pathsource +  sT.file))
                    {
                        return;
                    }
                    Export_EvaluationWire(sT, project);
                }
                if (sT.name == "EvaluationArticle")
                {
                    if (!File.Exists(pathsource +  sT.file))
                    {
                        return;
                    }
                    Export_EvaluationArticle(sT, project);
                }
                if (sT.name == "EvaluationDatapoint")
                {
                    if (!File.Exists(pathsource +  sT.file))
                    {
                        return;
                    }
                    Export_EvaluationDatapoint(sT, project);
                }
                if (sT.name == "EvaluationComponent")
                {
                    if (!File.Exists(pathsource +  sT.file))
                    {
                        return;
                    }
                    Export_EvaluationComponent(sT, project);
                }
                if (sT.name == "EvaluationTotalArticle")
                {
                    if (!File.Exists(pathsource +  sT.file))
                    {
                        return;
                    }
                    Export_EvaluationArticleTotal(sT, project);
                }
                if (sT.name == "EvaluationInterface")
                {
                    if (!File.Exists(pathsource +  sT.file))
                    {
                        return;
                    }
                    Export_EvaluationInterface(sT, project);
                }
                if (sT.name == "EvaluationSystem")
                {
                    if (!File.Exists(pathsource +  sT.file))
                    {
                        return;
                    }
                    Export_EvaluationSystem(sT, project);
                }
            }
            catch (System.Exception ex)
            {
                // Any failure in loading or exporting is reported with the full exception text,
                // including the stack trace.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        /// <summary>
        /// Writes one row per distinct key_system across all components of _project into copies of
        /// the template, with up to maxrows rows per copy. Each copy is registered as a new
        /// Evaluation child of node.
        /// </summary>
        public void Export_EvaluationSystem(TemplateEvaluation _template, List<ExcelASP> _project)
        {
            try
            {
                List<ExcelComponent> list1 = new List<ExcelComponent>();
                List<ExcelASP> aSP = new List<ExcelASP>();
                // Components of every ASP are gathered into one list before sorting, so the rows
                // are not grouped by ASP.
                aSP.AddRange(_project);
                foreach (ExcelASP p in aSP)
                {
                    foreach (ExcelComponent c in p.components)
                    {
                        list1.Add(c);
                    }
                }
                list1 = New_Sort_Components(list1);
                List<string> stringsType = new List<string>();
                List<ExcelComponent> sortExcelComponent = new List<ExcelComponent>();
                // Keeps the first component for each key_system in sorted order. Example: keys A,
                // A, B, A after sorting yield rows for the first A and for B only.
                for (int i = 0; i < list1.Count(); i++)
                {
                    if (!stringsType.Contains(list1[i].key_system))
                    {
                        stringsType.Add(list1[i].key_system);
                        sortExcelComponent.Add(list1[i]);
                    }
                }
                // cnt counts the rows written into the current copy. It returns to 0 when a copy
                // is full, which makes the next iteration start a new copy.
                int cnt = 0;
                int maxrows = 0;
                // Row capacity of one copy, read from the template file itself.
                maxrows = Get_Template_Rows(pathsource + _template.file);
                string path = "";
                XElement xmloI = null;
                List<XElement> xlts = new List<XElement>();
                for (int i = 0; i < sortExcelComponent.Count; i++)
                {
                    // Opens a new output document: a project entry with a fresh GUID and blank
                    // fields, a copy of the template named after that GUID in the project cache,
                    // and a child tree node pointing at it.
                    if (cnt == 0)
                    {
                        Project newProject = new Project()
                        {
                            ID = System.Guid.NewGuid().ToString(),
                            ID_P = System.Guid.Empty.ToString(),
                            isExpanded = false,
                            Level = "0",
                            Name = RoundUP(node.Children.Count() + 1, "2").ToString(),
                            Description = "",
                            Type = "Evaluation",
                            Format = "",
                            Function = "Evaluation",
                            Mark = "",
                            Version = "",
                            CreatorDate = System.DateTime.Now.ToString(),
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
                        // The copy is named after the new GUID, and both path and xmloI refer to
                        // that copy, so the template file under pathsource is never written to.
                        File.Copy(pathsource + _template.file, G_ProjectCache.G.Path + "\\XFilesProject\\" + newProject.ID + ".xml");
                        node.Children.Add(new TreeNodeProject(newProject, node));
                        newProject.Format = "";
                        path = G_ProjectCache.G.Path + "\\XFilesProject\\" + newProject.ID + ".xml";
                        xmloI = XElement.Load(G_ProjectCache.G.Path + "\\XFilesProject\\" + newProject.ID + ".xml");
                        // Only textboxes whose Description contains Evaluation are fill targets,
                        // both at top level and one level down inside Combined elements. They are
                        // collected in document order, and that order decides which same-named box
                        // is filled first.
                        foreach (XElement t in xmloI.Elements("Textbox"))
                        {
                            XAttribute att1 = t.Attribute("Description");
                            if (att1 != null)
                            {
                                if (att1.Value.Contains("Evaluation"))
                                {
                                    xlts.Add(t);
                                }
                            }
                        }
                        foreach (XElement c in xmloI.Elements("Combined"))
                        {
                            foreach (XElement t in c.Elements("Textbox"))
                            {
                                XAttribute att1 = t.Attribute("Description");
                                if (att1 != null)
                                {
                                    if (att1.Value.Contains("Evaluation"))
                                    {
                                        xlts.Add(t);
                                    }
                                }
                            }
                        }
                    }

                    // Requires a child named Cells. Without one, FirstOrDefault yields null, the
                    // children access throws, and the catch reports it. Only the first Cells
                    // node's entries are used, including its CellSpecial children.
                    foreach (TemplateElementsEvaluation telClumn in _template.children.FirstOrDefault(x => x.name == "Cells").children)
                    {
                        string NameCell = telClumn.cell;
                        string type = telClumn.name;
                        string text = "";
                        // Entries with an empty target name are skipped and write nothing.
                        if (NameCell.Length > 0)
                        {
                            ExcelComponent comp = sortExcelComponent[i];
                            // The entry's name chooses which component value to write.
                            // KEY_SYSTEM_GENERATED writes key_system, the same value used for
                            // de-duplication, and any unrecognised key writes nD.
                            switch (type)
                            {
                                case "KEY_SYSTEM_NAME": text = comp.keyValues.KEY_SYSTEM_NAME; break;
                                case "KEY_SYSTEM_DESCRIPTION": text = comp.keyValues.KEY_SYSTEM_DESCRIPTION; break;
                                case "KEY_ASSEMBLY": text = comp.keyValues.KEY_ASSEMBLY; break;
                                case "KEY_SYSTEM": text = comp.keyValues.KEY_SYSTEM; break;
                                case "KEY_TYP": text = comp.keyValues.KEY_TYP; break;
                                case "KEY_SYSTEM_GENERATED": text = comp.key_system; break;
                                default: text = "nD"; break;
                            }
                            // Finds the first collected textbox with this Name; every collected
                            // textbox needs a Name attribute, or this lookup throws. Clearing the
                            // Name after filling means the next row finds the next box with the
                            // same Name. For example, a template with ten boxes named Col1 gets
                            // them filled in document order, one per row. If no matching box is
                            // left, the value is dropped.
                            XElement xtb = xlts.FirstOrDefault(x => x.Attribute("Name").Value == NameCell);
                            if (xtb != null)
                            {
                                xtb.Attribute("Name").Value = "";
                                xtb.Attribute("Text").Value = text;
                            }
                        }
                    }
                    cnt++;
                    // Example: 25 distinct systems with maxrows 10 save after rows 10, 20 and 25,
                    // giving three documents with 10, 10 and 5 rows. Resetting xlts discards the
                    // boxes of the copy just saved.
                    if (cnt == maxrows || i == (sortExcelComponent.Count - 1))
                    {
                        cnt = 0;
                        xlts = new List<XElement>();

                        // Saves the filled XML over the copy created by File.Copy for this page.
                        xmloI?.Save(path);
                    }
                }
            }
            catch (System.Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }

        /// <summary>
        /// Holds a TemplateEvaluation separately from the local entry that Load selects and passes
        /// to the export.
        /// </summary>
        public TemplateEvaluation SelectedTemplateEvaluation { get; set; }
    }
}
