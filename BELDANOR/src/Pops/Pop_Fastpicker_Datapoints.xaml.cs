/*
 * Shows saved datapoint templates from a Fastpicker_Datapoint.config XML file, lets the user
 * delete and reorder them, and on close copies the selected rows into a list owned by the caller.
 * The constructor loads the file into File_Datapoints and binds the grid, then points
 * RAM_Datapoints at the caller's collection. Closing, whether by Escape, double-click or the
 * window frame, first appends each selected entry to that collection with a fresh ID. It then
 * writes File_Datapoints back to the same file, which Save_Data skips when loading failed.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using MahApps.Metro.Controls;
using BELDANOR.Classes;

namespace BELDANOR.Pops
{
    /// <summary>  
    /// Lógica de interacción para Pop_Fastpicker_Datapoints.xaml  
    /// </summary>  
    public partial class Pop_Fastpicker_Datapoints : MetroWindow
    {
        /// <summary>
        /// Replaced in the constructor by the caller's collection, so the entries added in
        /// MetroWindow_Closing land in the caller's list: both names refer to the same object. The
        /// empty collection created here is only a placeholder until then.
        /// </summary>
        public ObservableCollection<Datapoint> RAM_Datapoints = new ObservableCollection<Datapoint>();
        /// <summary>
        /// Backing list for the grid and the only source for Save_Data; its order is the order
        /// written to the file.
        /// </summary>
        public ObservableCollection<Datapoint> File_Datapoints = new ObservableCollection<Datapoint>();

        /// <summary>
        /// Set only when loading throws something other than a missing file or folder. While true,
        /// Save_Data returns at once, so a partly read list never overwrites the file.
        /// </summary>
        private bool Load_Failed = false;

        public Pop_Fastpicker_Datapoints(ref ObservableCollection<Datapoint> Push_List_Datapoints)
        {
            InitializeComponent();

            Load_Data();

            RAM_Datapoints = Push_List_Datapoints;
        }

        private void MetroWindow_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }

        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            // Every selected row is added, not just the focused one, so a multi-selection picks
            // several templates at once. Escape closes through this handler too, so rows selected
            // when Escape is pressed are still added.
            if (Docking_Grid_DP_Datagrid.SelectedItem != null)
            {
                foreach (var Items in Docking_Grid_DP_Datagrid.SelectedItems)
                {
                    Datapoint item = Items as Datapoint;
                    int index = File_Datapoints.IndexOf(item);

                    // The picked entry is the same object that sits in File_Datapoints, and the ID
                    // set here is the one the caller receives. The file never keeps it, since
                    // Save_Data writes DatapointID empty.
                    File_Datapoints[index].DatapointID = Guid.NewGuid().ToString();

                    RAM_Datapoints.Add(File_Datapoints[index]);
                }
            }

            // Runs on every close, even with nothing picked, so deletes and reorders are written
            // back unless the load failed.
            Save_Data();
        }

        #region Datagrid

        /// <summary>
        /// A double-click picks the selected row by closing the window, which runs
        /// MetroWindow_Closing; with no row selected the double-click does nothing.
        /// </summary>
        private void Docking_Grid_DP_Datagrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (Docking_Grid_DP_Datagrid.SelectedItem == null) { return; }

            Close();
        }
        #endregion

        #region Buttons

        private void Docking_Grid_DP_Delete_Click(object sender, RoutedEventArgs e)
        {
            // The selected items are copied first, because each Remove also drops the row from the
            // grid's SelectedItems and the loop must not enumerate a collection that changes under
            // it. Deletes reach the file only when the dialog closes.
            foreach (Datapoint item in new ObservableCollection<Datapoint>(Docking_Grid_DP_Datagrid.SelectedItems.Cast<Datapoint>()))
                File_Datapoints.Remove(item);
        }

        private void Docking_Grid_DP_Up_Click(object sender, RoutedEventArgs e)
        {
            Datapoint DP = Docking_Grid_DP_Datagrid.SelectedItem as Datapoint;
            if (DP != null)
            {
                // Moves the row up by removing and reinserting it. With [A, B, C] and B at index
                // 1, Remove gives [A, C] and Insert at 0 gives [B, A, C]; the row at index 0 stays
                // put.
                int currentIndex = File_Datapoints.IndexOf(DP);
                if (currentIndex > 0)
                {
                    File_Datapoints.Remove(DP);
                    File_Datapoints.Insert(currentIndex - 1, DP);
                    // Removing the item from the bound list drops it from the grid's selection, so
                    // it is selected again to keep the moved row highlighted.
                    Docking_Grid_DP_Datagrid.SelectedItems.Add(DP);
                }

                Docking_Grid_DP_Datagrid.Items.Refresh();
            }
        }

        private void Docking_Grid_DP_Dw_Click(object sender, RoutedEventArgs e)
        {
            Datapoint DP = Docking_Grid_DP_Datagrid.SelectedItem as Datapoint;
            int currentIndex = File_Datapoints.IndexOf(DP);

            if (DP != null)
            {
                // With [A, B, C] and B at index 1, the check 1 < 2 holds: Remove gives [A, C] and
                // Insert at 2 gives [A, C, B]. With C at index 2 nothing moves. After the Remove
                // the list is one shorter, so currentIndex + 1 is at most its new count and Insert
                // stays in range.
                if (currentIndex < File_Datapoints.Count - 1)
                {
                    File_Datapoints.Remove(DP);
                    File_Datapoints.Insert(currentIndex + 1, DP);
                    Docking_Grid_DP_Datagrid.SelectedItem = DP;
                }

                Docking_Grid_DP_Datagrid.Items.Refresh();
            }
        }
        #endregion

        #region Data
        public void Load_Data()
        {
            try
            {
                XElement Xml_XElementRoot = null;

                // The server copy is read when it exists, otherwise the local one. If neither
                // exists, XElement.Load throws FileNotFoundException, which is ignored below. The
                // grid then stays unbound and Load_Failed stays false, so closing writes an empty
                // Root to the local path.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Datapoint.config"))
                {
                    Xml_XElementRoot = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Datapoint.config");
                }
                else
                {
                    Xml_XElementRoot = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Fastpicker_Datapoint.config");
                }

                if (Xml_XElementRoot == null) { return; }

                foreach (XElement Xml_XElementComponent in Xml_XElementRoot.Elements("Datapoint"))
                {
                    // These attributes are required. A missing one throws NullReferenceException,
                    // the catch below reports it and blocks saving, and loading stops part way.
                    // Entries read so far stay in the list, but the grid is never bound.
                    Datapoint File_File_Datapoints = new Datapoint()
                    {
                        DatapointID = Guid.NewGuid().ToString(),
                        ComponentID = Xml_XElementComponent.Attribute("ComponentID").Value,
                        PageID = Xml_XElementComponent.Attribute("PageID").Value,
                        MakroID = Xml_XElementComponent.Attribute("MakroID").Value,
                        Key = Xml_XElementComponent.Attribute("Key").Value,
                        Counter = Xml_XElementComponent.Attribute("Counter").Value,
                        Function = Xml_XElementComponent.Attribute("Function").Value,
                        FunctionShort = Xml_XElementComponent.Attribute("FunctionShort").Value,
                        FunctionLong = Xml_XElementComponent.Attribute("FunctionLong").Value,
                        LVB = Xml_XElementComponent.Attribute("LVB").Value,
                        Type = Xml_XElementComponent.Attribute("Type").Value,
                        Communication = Xml_XElementComponent.Attribute("Communication").Value,
                        Signal = Xml_XElementComponent.Attribute("Signal").Value,
                        Function_Name = Xml_XElementComponent.Attribute("Function_Name").Value,
                        Function_Note = "",
                        Function_Source = Xml_XElementComponent.Attribute("Function_Source").Value,
                        Comment = Xml_XElementComponent.Attribute("Comment").Value,
                        Note = Xml_XElementComponent.Attribute("Note").Value,
                        Mark = "",
                    };

                    // Function_Note and Mark are optional on read and default to empty. Save_Data
                    // always writes both, so a file saved once carries them.
                    if (Xml_XElementComponent.Attribute("Function_Note") != null)
                    {
                        File_File_Datapoints.Function_Note = Xml_XElementComponent.Attribute("Function_Note").Value;
                    }
                    if (Xml_XElementComponent.Attribute("Mark") != null)
                    {
                        File_File_Datapoints.Mark = Xml_XElementComponent.Attribute("Mark").Value;
                    }

                    File_Datapoints.Add(File_File_Datapoints);
                }

                Docking_Grid_DP_Datagrid.ItemsSource = null;
                Docking_Grid_DP_Datagrid.CanUserAddRows = false;
                Docking_Grid_DP_Datagrid.ItemsSource = File_Datapoints;
            }
            catch (FileNotFoundException) { }
            catch (DirectoryNotFoundException) { }
            catch (Exception ex)
            {
                Load_Failed = true;
                MessageBox.Show(ex.Message);
            }
        }

        public void Save_Data()
        {
            if (Load_Failed) { return; }

            try
            {
                // The file is rebuilt from File_Datapoints in list order and replaces the old
                // contents completely. DatapointID, ComponentID, PageID and MakroID are written
                // empty and Counter as "?", so those values are not kept between sessions.
                XElement Xml_XElementRoot = new XElement("Root");

                if (File_Datapoints != null)
                {
                    foreach (Datapoint File_Component in File_Datapoints)
                    {
                        // XAttribute rejects a null value with ArgumentNullException. The bare
                        // catch below swallows it, and nothing is written for this close.
                        XElement Xml_XElementComponent = new XElement("Datapoint", "",
                            new XAttribute("DatapointID", ""),
                            new XAttribute("ComponentID", ""),
                            new XAttribute("PageID", ""),
                            new XAttribute("MakroID", ""),
                            new XAttribute("Key", File_Component.Key),
                            new XAttribute("Counter", "?"),
                            new XAttribute("Function", File_Component.Function),
                            new XAttribute("FunctionShort", File_Component.FunctionShort),
                            new XAttribute("FunctionLong", File_Component.FunctionLong),
                            new XAttribute("LVB", File_Component.LVB),
                            new XAttribute("Type", File_Component.Type),
                            new XAttribute("Communication", File_Component.Communication),
                            new XAttribute("Signal", File_Component.Signal),
                            new XAttribute("Function_Name", File_Component.Function_Name),
                            new XAttribute("Function_Source", File_Component.Function_Source),
                            new XAttribute("Function_Note", File_Component.Function_Note),
                            new XAttribute("Comment", File_Component.Comment),
                            new XAttribute("Note", File_Component.Note),
                            new XAttribute("Mark", File_Component.Mark)
                             );

                        Xml_XElementRoot.Add(Xml_XElementComponent);
                    }

                    // Writes to the same place Load_Data reads from: the server file if it already
                    // exists, otherwise the local one, which is created if its folder exists. Any
                    // save error is silently ignored.
                    if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Datapoint.config"))
                    {
                        Xml_XElementRoot.Save(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Datapoint.config");
                    }
                    else
                    {
                        Xml_XElementRoot.Save(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Fastpicker_Datapoint.config");
                    }
                }
            }
            catch { }
        }
        #endregion
    }
}
