/*
 * Handles the project tree's context-menu actions: evaluating a whole project or a single ASP
 * node, opening a table editor for one ASP, and gathering info rows for the currently selected
 * node. Every handler starts from the selected item of Docking_Projektbaum_Treeview and tells
 * nodes apart by their Function string ("Project", "ASP" or "System"). The evaluation handlers
 * build a list of ExcelASP rows with GetDataEvaluation and pass it to a modal Pop_Export_Select.
 * When the dialog closes, they reactivate the main window and reload the report folder. Project
 * evaluation puts a synthetic "Project" header row in front of the rows for its ASP children.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Win32;

using System.ComponentModel;

using MahApps.Metro.Controls;
using System.Windows.Controls.Primitives;
using BELDANOR.Classes;
using System.Printing;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using System.Xml.Serialization;
using System.Windows.Ink;
using System.Security.Cryptography;
using BELDANOR.Pops;
using Microsoft.Win32.SafeHandles;

using org.matheval;
using MahApps.Metro.IconPacks;
using System.Text.Json;
using System.Text.Encodings.Web;
using System.Text.Json.Serialization;
using System.Reflection.Emit;
using System.ComponentModel.Design.Serialization;

using ControlzEx;
using SharpVectors.Renderers.Wpf;

namespace BELDANOR
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>

    public partial class MainWindow : MetroWindow, BELDANOR.DragDrop.IDropTarget, INotifyPropertyChanged
    {
  
        #region Projekttestbaum Kontextmenü
        /// <summary>
        /// Evaluates every ASP child of a selected "Project" node. If the selection is not a
        /// project node, the list stays empty, but the popup still opens with no rows and the
        /// folder reload still runs.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_Project_Evaluate_Click(object sender, RoutedEventArgs e)
        {
            List<ExcelASP> Project_Containing_Parametersets = new List<ExcelASP>();

            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject item && item.Function == "Project")
            {
                // Runs once per click, before any child is evaluated; the single-ASP handler keeps
                // the same order.
                if_functionlist.GetFLFunctions();

                List<ExcelASP> ParameterSets = new List<ExcelASP>();
                // Only direct children whose Function is "ASP" are taken, in tree order. Deeper
                // descendants and children of other kinds are skipped.
                foreach (TreeNodeProject child in item.Children)
                {
                    if (child.Function == "ASP")
                    {
                        ParameterSets.Add(GetDataEvaluation(child));
                    }
                }

                // Builds the header row for the project. For example, a project with two ASP
                // children produces three rows in total: this header first, then the two ASP rows.
                ExcelASP excelASPProject = new ExcelASP();
                {
                    // Only Type and KEY_ASP_NAME carry data; every other key, R, RC and wire field
                    // starts as an empty string rather than null.
                    excelASPProject.Type = "Project";
                    excelASPProject.KEY_PROPERTY = "";
                    excelASPProject.KEY_BUILDING = "";
                    excelASPProject.KEY_ASP = "";
                    excelASPProject.KEY_ASP_NAME = item.Name;
                    excelASPProject.KEY_ASP_DESCRIPTION = "";
                    excelASPProject.KEY_CPU = "";
                    excelASPProject.KEY_INSTALLATION = "";
                    excelASPProject.R1 = "";
                    excelASPProject.R2 = "";
                    excelASPProject.R3 = "";
                    excelASPProject.R4 = "";
                    excelASPProject.R5 = "";
                    excelASPProject.R6 = "";
                    excelASPProject.R7 = "";
                    excelASPProject.R8 = "";
                    excelASPProject.R9 = "";
                    excelASPProject.R10 = "";
                    excelASPProject.R11 = "";
                    excelASPProject.R12 = "";
                    excelASPProject.R13 = "";
                    excelASPProject.R14 = "";
                    excelASPProject.R15 = "";
                    excelASPProject.R16 = "";
                    excelASPProject.R17 = "";
                    excelASPProject.R18 = "";
                    excelASPProject.R19 = "";
                    excelASPProject.R20 = "";
                    excelASPProject.R21 = "";
                    excelASPProject.R22 = "";
                    excelASPProject.R23 = "";
                    excelASPProject.R24 = "";
                    excelASPProject.R25 = "";
                    excelASPProject.R26 = "";
                    excelASPProject.R27 = "";
                    excelASPProject.R28 = "";
                    excelASPProject.R29 = "";
                    excelASPProject.R30 = "";
                    excelASPProject.RC1 = "";
                    excelASPProject.RC2 = "";
                    excelASPProject.RC3 = "";
                    excelASPProject.RC4 = "";
                    excelASPProject.RC5 = "";
                    excelASPProject.RC6 = "";
                    excelASPProject.RC7 = "";
                    excelASPProject.RC8 = "";
                    excelASPProject.RC9 = "";
                    excelASPProject.RC10 = "";
                    excelASPProject.RC11 = "";
                    excelASPProject.RC12 = "";
                    excelASPProject.RC13 = "";
                    excelASPProject.RC14 = "";
                    excelASPProject.RC15 = "";
                    excelASPProject.RC16 = "";
                    excelASPProject.RC17 = "";
                    excelASPProject.RC18 = "";
                    excelASPProject.RC19 = "";
                    excelASPProject.RC20 = "";
                    excelASPProject.RC21 = "";
                    excelASPProject.RC22 = "";
                    excelASPProject.RC23 = "";
                    excelASPProject.RC24 = "";
                    excelASPProject.RC25 = "";
                    excelASPProject.RC26 = "";
                    excelASPProject.RC27 = "";
                    excelASPProject.RC28 = "";
                    excelASPProject.RC29 = "";
                    excelASPProject.RC30 = "";
                    excelASPProject.StartpointWire = "";
                    // A fresh KeyValues with all keys empty, so the header row never shares the
                    // key object of an ASP row.
                    excelASPProject.keyValues = new KeyValues();
                    excelASPProject.keyValues.KEY_ASP_NAME = "";
                    excelASPProject.keyValues.KEY_ASP_DESCRIPTION = "";
                    excelASPProject.keyValues.KEY_PROPERTY = "";
                    excelASPProject.keyValues.KEY_BUILDING = "";
                    excelASPProject.keyValues.KEY_ASP = "";
                    excelASPProject.keyValues.KEY_CPU = "";
                    excelASPProject.keyValues.KEY_INSTALLATION = "";
                    excelASPProject.key_asp_generated = "";

                    // Copies only R1 to R19 from the first ASP row. R20 to R30 and every RC field
                    // keep the empty strings set above. If there are no ASP children, or the first
                    // entry is null, all R fields stay empty.
                    if (ParameterSets.Count > 0 && ParameterSets[0] != null)
                    {
                        excelASPProject.R1 = ParameterSets[0].R1;
                        excelASPProject.R2 = ParameterSets[0].R2;
                        excelASPProject.R3 = ParameterSets[0].R3;
                        excelASPProject.R4 = ParameterSets[0].R4;
                        excelASPProject.R5 = ParameterSets[0].R5;
                        excelASPProject.R6 = ParameterSets[0].R6;
                        excelASPProject.R7 = ParameterSets[0].R7;
                        excelASPProject.R8 = ParameterSets[0].R8;
                        excelASPProject.R9 = ParameterSets[0].R9;
                        excelASPProject.R10 = ParameterSets[0].R10;
                        excelASPProject.R11 = ParameterSets[0].R11;
                        excelASPProject.R12 = ParameterSets[0].R12;
                        excelASPProject.R13 = ParameterSets[0].R13;
                        excelASPProject.R14 = ParameterSets[0].R14;
                        excelASPProject.R15 = ParameterSets[0].R15;
                        excelASPProject.R16 = ParameterSets[0].R16;
                        excelASPProject.R17 = ParameterSets[0].R17;
                        excelASPProject.R18 = ParameterSets[0].R18;
                        excelASPProject.R19 = ParameterSets[0].R19;
                    }
                }

                // The header row is added first so that consumers see the project row at index 0,
                // followed by the ASP rows in child order.
                Project_Containing_Parametersets.Add(excelASPProject);
                Project_Containing_Parametersets.AddRange(ParameterSets);
            }

            Pop_Export_Select PopUP = new Pop_Export_Select(Project_Containing_Parametersets, false);
            PopUP.ShowDialog();
            // Brings the main window back to the foreground after the modal dialog returns.
            this.Activate();

            // Runs on every click after the dialog closes, including when the list was empty.
            Docking_Projektbaum_Treeview_Context_Report_FolderReload();
        }

        /// <summary>
        /// Evaluates one selected ASP node: the list holds at most one row and has no project
        /// header. With any other selection, an empty list is shown.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Evaluate_Click(object sender, RoutedEventArgs e)
        {
           List<ExcelASP> ParameterSets = new List<ExcelASP>();
           if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject item && item.Function == "ASP")
            {
                if_functionlist.GetFLFunctions();

                ParameterSets.Add(GetDataEvaluation(item));
            }
           
            Pop_Export_Select PopUP = new Pop_Export_Select(ParameterSets, false);
            PopUP.ShowDialog();
            this.Activate();

            Docking_Projektbaum_Treeview_Context_Report_FolderReload();
        }

        /// <summary>
        /// Opens the table editor for a single ASP node. It takes its data from GetDataExport, not
        /// GetDataEvaluation, and passes along the window's ProjectAspIspPages.
        /// </summary>
        private void Docking_Projektbaum_Treeview_Context_ASP_Tabel_Click(object sender, RoutedEventArgs e)
        {
            // Runs before the selection check, so the page cover index is cleared even when no
            // editor opens.
            ClearPageCoverIndex();

            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject item && item.Function == "ASP")
            {
                Pop_Tabel_Edit PopUp = new Pop_Tabel_Edit(GetDataExport(item), this.ProjectAspIspPages);
                PopUp.ShowDialog();
                this.Activate();
            }
        }

        /// <summary>
        /// Returns info rows for the current selection. A System or ASP node yields one row, a
        /// Project node yields one row per direct ASP child, and any other node, or no selection,
        /// yields an empty list.
        /// </summary>
        public List<ExcelASP> GetDataInfoGrid()
        {
            List<ExcelASP> ParameterSets = new List<ExcelASP>();

            if (Docking_Projektbaum_Treeview.SelectedItem is TreeNodeProject item )
            {
                // These three checks are independent ifs. Because Function holds one value at a
                // time, at most one of them adds rows.
                if (item.Function == "System")
                {
                    ParameterSets.Add(GetDataInfo(item));
                }

                if (item.Function == "ASP")
                {
                    ParameterSets.Add(GetDataInfo(item));
                }

                if (item.Function == "Project")
                {
                    // Unlike the evaluate handler, no header row is produced for the project
                    // itself here; only its ASP children contribute.
                    foreach (TreeNodeProject child in item.Children)
                    {
                        if (child.Function == "ASP")
                        {
                            ParameterSets.Add(GetDataInfo(child));
                        }
                    }
                }

            }

            // The list is never null, so callers can bind or iterate it without checking.
            return ParameterSets;
        }

        #endregion

    }
}
