/*
 * Reads lists of function names from three spreadsheets, one each from the local resource folder,
 * the server resource folder and the project folder, and stores them in the shared drop cache.
 * Each Set_*_Data method opens its workbook, reads column A of the sheets FL2005, FL2005BW and
 * FL2021, and then replaces three cache lists together. GetFLFunctions clears six function-list
 * fields and then fills the local, server and project lists for one variant, chosen by a selector
 * value in the drop cache. The remaining GetFLFunctions_* methods return one source and variant
 * directly and leave those fields untouched.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Spire.Doc;
using Spire.Doc.Fields;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows;

namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        /// <summary>
        /// The three cache lists are assigned only after all three sheets have been read. A failure
        /// partway through, such as a missing sheet, is swallowed by the empty catch and leaves the
        /// previous cache lists in place. If the workbook file does not exist, the cache lists are
        /// still replaced, but with empty lists.
        /// </summary>
        public void Set_Local_Data()
        {
            try
            {
                // These lists are built locally and handed to the cache as whole objects, so
                // readers of the cache never see a half-filled list.
                List<string> DPFunctionNames05 = new List<string>();
                List<string> DPFunctionNames05BW = new List<string>();
                List<string> DPFunctionNames21 = new List<string>();

                if (File.Exists(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\FL_Data.xlsx"))
                {
                    Spire.Xls.Workbook wb = new Spire.Xls.Workbook();
                    wb.LoadFromFile(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\FL_Data.xlsx");
                    // Formulas are recalculated before reading, so cells in column A that hold
                    // formulas show their computed result in DisplayedText.
                    wb.CalculateAllValue();

                    Spire.Xls.Worksheet wst_F_Lists_05 = wb.Worksheets["FL2005"];
                    int z = 0;
                    // Reading starts at row 6, so rows 1 to 5 of each sheet are never read.
                    int iStart = 6;
                    int keinWert = 0;
                    // The scan stops after five blank cells in a row. With names in rows 6 and 7,
                    // blanks in rows 8 to 11 and a name in row 12, the counter climbs to 4 and
                    // resets, so row 12 is read. The loop ends after blanks in rows 13 to 17 take
                    // the counter to 5.
                    while (keinWert < 5)
                    {
                        string sThemaB = "";
                        // A null DisplayedText is treated the same as an empty cell, so it counts
                        // toward the blank run and is not added.
                        if (wst_F_Lists_05.Range["A" + (iStart + z).ToString()].DisplayedText != null) { sThemaB = wst_F_Lists_05.Range["A" + (iStart + z).ToString()].DisplayedText; }
                        // Only non-empty text is added, so the list holds no empty strings but
                        // keeps duplicates in sheet order. Any filled cell restarts the count of
                        // blank cells.
                        if (sThemaB.Length > 0) { DPFunctionNames05.Add(sThemaB); keinWert = 0; }
                        else
                        {
                            keinWert += 1;
                        }
                        z += 1;
                    }

                    // The FL2005BW sheet uses the same scan from row 6 with its own counters, so a
                    // blank run on the previous sheet has no effect here.
                    Spire.Xls.Worksheet wst_F_Lists_05BW = wb.Worksheets["FL2005BW"];
                    int z2 = 0;
                    int iStart2 = 6;
                    int keinWert2 = 0;
                    while (keinWert2 < 5)
                    {
                        string sThemaB2 = "";
                        if (wst_F_Lists_05BW.Range["A" + (iStart2 + z2).ToString()].DisplayedText != null) { sThemaB2 = wst_F_Lists_05BW.Range["A" + (iStart2 + z2).ToString()].DisplayedText; }
                        if (sThemaB2.Length > 0) { DPFunctionNames05BW.Add(sThemaB2); keinWert2 = 0; }
                        else
                        {
                            keinWert2 += 1;
                        }
                        z2 += 1;
                    }

                    // The FL2021 sheet uses the same scan and the same stop rule of five blank
                    // cells in a row.
                    Spire.Xls.Worksheet wst_F_Lists_21 = wb.Worksheets["FL2021"];
                    int z3 = 0;
                    int iStart3 = 6;
                    int keinWert3 = 0;
                    while (keinWert3 < 5)
                    {
                        string sThemaB3 = "";
                        if (wst_F_Lists_21.Range["A" + (iStart3 + z3).ToString()].DisplayedText != null) { sThemaB3 = wst_F_Lists_21.Range["A" + (iStart3 + z3).ToString()].DisplayedText; }
                        if (sThemaB3.Length > 0) { DPFunctionNames21.Add(sThemaB3); keinWert3 = 0; }
                        else
                        {
                            keinWert3 += 1;
                        }
                        z3 += 1;
                    }
                }

                // If the cache instance does not exist, the lists that were read are dropped and
                // nothing is stored.
                if ((G_DropCache.G != null))
                {
                    G_DropCache.G.Datapoint_Function_Name_2005_Local = DPFunctionNames05;
                    G_DropCache.G.Datapoint_Function_Name_2005BW_Local = DPFunctionNames05BW;
                    G_DropCache.G.Datapoint_Function_Name_2021_Local = DPFunctionNames21;
                }
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Same read as Set_Local_Data, but the workbook path comes from the server resource
        /// setting and the results go to the *_Server cache lists.
        /// </summary>
        public void Set_Server_Data()
        {
            try
            {
                List<string> DPFunctionNames05 = new List<string>();
                List<string> DPFunctionNames05BW = new List<string>();
                List<string> DPFunctionNames21 = new List<string>();

                // If the server workbook is missing, the three *_Server lists become empty lists.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\FL_Data.xlsx"))
                {
                    Spire.Xls.Workbook wb = new Spire.Xls.Workbook();
                    wb.LoadFromFile(G_Settings.G.Pfad_ResourcenXServer + "\\System\\FL_Data.xlsx");
                    wb.CalculateAllValue();

                    // Uses the same start row and the same stop rule of five blank cells in a row
                    // as the local reader.
                    Spire.Xls.Worksheet wst_F_Lists_05 = wb.Worksheets["FL2005"];
                    int z = 0;
                    int iStart = 6;
                    int keinWert = 0;
                    while (keinWert < 5)
                    {
                        string sThemaB = "";
                        if (wst_F_Lists_05.Range["A" + (iStart + z).ToString()].DisplayedText != null) { sThemaB = wst_F_Lists_05.Range["A" + (iStart + z).ToString()].DisplayedText; }
                        if (sThemaB.Length > 0) { DPFunctionNames05.Add(sThemaB); keinWert = 0; }
                        else
                        {
                            keinWert += 1;
                        }
                        z += 1;
                    }

                    Spire.Xls.Worksheet wst_F_Lists_05BW = wb.Worksheets["FL2005BW"];
                    int z2 = 0;
                    int iStart2 = 6;
                    int keinWert2 = 0;
                    while (keinWert2 < 5)
                    {
                        string sThemaB2 = "";
                        if (wst_F_Lists_05BW.Range["A" + (iStart2 + z2).ToString()].DisplayedText != null) { sThemaB2 = wst_F_Lists_05BW.Range["A" + (iStart2 + z2).ToString()].DisplayedText; }
                        if (sThemaB2.Length > 0) { DPFunctionNames05BW.Add(sThemaB2); keinWert2 = 0; }
                        else
                        {
                            keinWert2 += 1;
                        }
                        z2 += 1;
                    }

                    Spire.Xls.Worksheet wst_F_Lists_21 = wb.Worksheets["FL2021"];
                    int z3 = 0;
                    int iStart3 = 6;
                    int keinWert3 = 0;
                    while (keinWert3 < 5)
                    {
                        string sThemaB3 = "";
                        if (wst_F_Lists_21.Range["A" + (iStart3 + z3).ToString()].DisplayedText != null) { sThemaB3 = wst_F_Lists_21.Range["A" + (iStart3 + z3).ToString()].DisplayedText; }
                        if (sThemaB3.Length > 0) { DPFunctionNames21.Add(sThemaB3); keinWert3 = 0; }
                        else
                        {
                            keinWert3 += 1;
                        }
                        z3 += 1;
                    }
                }

                // As in the local reader, the lists are stored only when the cache instance
                // exists.
                if ((G_DropCache.G != null))
                {
                    G_DropCache.G.Datapoint_Function_Name_2005_Server = DPFunctionNames05;
                    G_DropCache.G.Datapoint_Function_Name_2005BW_Server = DPFunctionNames05BW;
                    G_DropCache.G.Datapoint_Function_Name_2021_Server = DPFunctionNames21;
                }
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Reads BA-Fl.xlsx from the XFilesProject folder under the current project path, using the
        /// same sheet names and scan, and writes the *_Project cache lists.
        /// </summary>
        public void Set_Project_Data()
        {
            try
            {
                List<string> DPFunctionNames05 = new List<string>();
                List<string> DPFunctionNames05BW = new List<string>();
                List<string> DPFunctionNames21 = new List<string>();

                // If the project workbook is missing, the *_Project lists are replaced with empty
                // lists, so data from an earlier project does not remain.
                if (File.Exists(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Fl.xlsx"))
                {
                    Spire.Xls.Workbook wb = new Spire.Xls.Workbook();
                    wb.LoadFromFile(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Fl.xlsx");
                    wb.CalculateAllValue();

                    Spire.Xls.Worksheet wst_F_Lists_05 = wb.Worksheets["FL2005"];
                    int z = 0;
                    int iStart = 6;
                    int keinWert = 0;
                    while (keinWert < 5)
                    {
                        string sThemaB = "";
                        if (wst_F_Lists_05.Range["A" + (iStart + z).ToString()].DisplayedText != null) { sThemaB = wst_F_Lists_05.Range["A" + (iStart + z).ToString()].DisplayedText; }
                        if (sThemaB.Length > 0) { DPFunctionNames05.Add(sThemaB); keinWert = 0; }
                        else
                        {
                            keinWert += 1;
                        }
                        z += 1;
                    }

                    Spire.Xls.Worksheet wst_F_Lists_05BW = wb.Worksheets["FL2005BW"];
                    int z2 = 0;
                    int iStart2 = 6;
                    int keinWert2 = 0;
                    while (keinWert2 < 5)
                    {
                        string sThemaB2 = "";
                        if (wst_F_Lists_05BW.Range["A" + (iStart2 + z2).ToString()].DisplayedText != null) { sThemaB2 = wst_F_Lists_05BW.Range["A" + (iStart2 + z2).ToString()].DisplayedText; }
                        if (sThemaB2.Length > 0) { DPFunctionNames05BW.Add(sThemaB2); keinWert2 = 0; }
                        else
                        {
                            keinWert2 += 1;
                        }
                        z2 += 1;
                    }

                    Spire.Xls.Worksheet wst_F_Lists_21 = wb.Worksheets["FL2021"];
                    int z3 = 0;
                    int iStart3 = 6;
                    int keinWert3 = 0;
                    while (keinWert3 < 5)
                    {
                        string sThemaB3 = "";
                        if (wst_F_Lists_21.Range["A" + (iStart3 + z3).ToString()].DisplayedText != null) { sThemaB3 = wst_F_Lists_21.Range["A" + (iStart3 + z3).ToString()].DisplayedText; }
                        if (sThemaB3.Length > 0) { DPFunctionNames21.Add(sThemaB3); keinWert3 = 0; }
                        else
                        {
                            keinWert3 += 1;
                        }
                        z3 += 1;
                    }
                }

                if ((G_DropCache.G != null))
                {
                    G_DropCache.G.Datapoint_Function_Name_2005_Project = DPFunctionNames05;
                    G_DropCache.G.Datapoint_Function_Name_2005BW_Project = DPFunctionNames05BW;
                    G_DropCache.G.Datapoint_Function_Name_2021_Project = DPFunctionNames21;
                }
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// Unlike the Set methods, this method does not check the cache instance first. If the
        /// instance is null, the resulting exception is swallowed and nothing changes.
        /// </summary>
        public void Clear_Project_Data()
        {
            try
            {
                G_DropCache.G.Datapoint_Function_Name_2005_Project = new List<string>();
                G_DropCache.G.Datapoint_Function_Name_2005BW_Project = new List<string>();
                G_DropCache.G.Datapoint_Function_Name_2021_Project = new List<string>();
            }
            catch (Exception ex) { }
        }
        /// <summary>
        /// This method has no try block, so exceptions from the cache or from the Get_* helpers
        /// reach the caller. All six fields are reset first, so the fields of the variant not
        /// chosen end up empty rather than stale. A selector value other than 0, 1 or 2 leaves all
        /// six fields empty.
        /// </summary>
        public void GetFLFunctions()
        {
            G_Local_F_List_2005 = new List<F_List_2005>();
            G_Local_F_List_2021 = new List<F_List_2021>();
            G_Server_F_List_2005 = new List<F_List_2005>();
            G_Server_F_List_2021 = new List<F_List_2021>();
            G_Project_F_List_2005 = new List<F_List_2005>();
            G_Project_F_List_2021 = new List<F_List_2021>();

            // Selector 0 fills the three 2005 fields with the 2005 data.
            if (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 0)
            {
                G_Local_F_List_2005 = Get_Local_Data_2005();
                G_Server_F_List_2005 = Get_Server_Data_2005();
                G_Project_F_List_2005 = Get_Project_Data_2005();
            }
            // Selector 1 loads the 2005BW data into the same 2005-typed fields, because the BW
            // getters also return List<F_List_2005>. The fields alone therefore cannot show which
            // of the two variants was loaded.
            if (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 1)
            {
                G_Local_F_List_2005 = Get_Local_Data_2005BW();
                G_Server_F_List_2005 = Get_Server_Data_2005BW();
                G_Project_F_List_2005 = Get_Project_Data_2005BW();
            }
            // Selector 2 fills only the 2021 fields, and the 2005 fields stay as the empty lists
            // created above.
            if (G_DropCache.G.Datapoint_Function_2005_2005BW_2021 == 2)
            {
                G_Local_F_List_2021 = Get_Local_Data_2021();
                G_Server_F_List_2021 = Get_Server_Data_2021();
                G_Project_F_List_2021 = Get_Project_Data_2021();
            }
        }
        /// <summary>
        /// Each wrapper runs its getter again on every call and returns that result directly,
        /// without storing it in the G_* fields set by GetFLFunctions.
        /// </summary>
        public List<F_List_2005> GetFLFunctions_Local05()
        {
            return Get_Local_Data_2005();
        }
        public List<F_List_2005> GetFLFunctions_Server05()
        {
            return Get_Server_Data_2005();
        }
        public List<F_List_2005> GetFLFunctions_Project05()
        {
            return Get_Project_Data_2005();
        }
        /// <summary>
        /// These wrappers return the 2005BW data typed as F_List_2005, the same element type as the
        /// plain 2005 variant.
        /// </summary>
        public List<F_List_2005> GetFLFunctions_Local05BW()
        {
            return Get_Local_Data_2005BW();
        }
        public List<F_List_2005> GetFLFunctions_Server05BW()
        {
            return Get_Server_Data_2005BW();
        }
        public List<F_List_2005> GetFLFunctions_Project05BW()
        {
            return Get_Project_Data_2005BW();
        }

        /// <summary>
        /// These wrappers return the 2021 variant directly and, like the others, leave the G_*
        /// fields unchanged.
        /// </summary>
        public List<F_List_2021> GetFLFunctions_Local21()
        {
            return Get_Local_Data_2021();
        }
        public List<F_List_2021> GetFLFunctions_Server21()
        {
            return Get_Server_Data_2021();
        }
        public List<F_List_2021> GetFLFunctions_Project21()
        {
            return Get_Project_Data_2021();
        }
    }
}
