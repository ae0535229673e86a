/*
 * Shows saved wire templates from a Fastpicker_Wire.config XML file, lets the user delete and
 * reorder them, and on close copies the selected rows into a list owned by the caller. The
 * constructor reads the file into File_Wires, binds the grid, and then points RAM_Wires at the
 * caller's collection. Closing, by Escape, double-click or the window frame, appends each selected
 * wire with a fresh WireID and then calls Save_Data. Save_Data writes only if File_Wires_Loaded
 * was set.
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
    /// Lógica de interacción para Pop_Fastpicker_Wires.xaml  
    /// </summary>  
    public partial class Pop_Fastpicker_Wires : MetroWindow
    {
        /// <summary>
        /// Replaced in the constructor by the caller's collection, so wires added here on close
        /// appear in the caller's list, because both names refer to the same object.
        /// </summary>
        public ObservableCollection<Wire> RAM_Wires = new ObservableCollection<Wire>();
        /// <summary>
        /// Backing list for the grid and the only source for Save_Data; its order is the order
        /// written to the file.
        /// </summary>
        public ObservableCollection<Wire> File_Wires = new ObservableCollection<Wire>();
        /// <summary>
        /// Set once the config file has been read in full or found missing. The list is only saved back when this is true.
        /// </summary>
        private bool File_Wires_Loaded = false;

        public Pop_Fastpicker_Wires(ref ObservableCollection<Wire> Push_List_Wires)
        {
            InitializeComponent();

            Load_Data();

            RAM_Wires = Push_List_Wires;
        }

        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }

        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            // Every selected row is added, so a multi-selection picks several wires. Escape also
            // closes through this handler, so rows selected at that moment are still added.
            if (Docking_Grid_Wire_Datagrid.SelectedItem != null)
            {
                foreach (var Items in Docking_Grid_Wire_Datagrid.SelectedItems)
                {
                    Wire item = Items as Wire;
                    int index = File_Wires.IndexOf(item);

                    // The caller receives the same object held in File_Wires, with the new ID set
                    // here. Save_Data writes WireID empty, so the file never keeps it.
                    File_Wires[index].WireID = Guid.NewGuid().ToString();

                    RAM_Wires.Add(File_Wires[index]);
                }
            }

            // Saves on every close, so deletes and reorders are kept even when nothing was picked,
            // unless the config file failed to load.
            Save_Data();
        }

        #region Datagrid
        /// <summary>
        /// A double-click picks by closing the window, which runs MetroWindow_Closing. With no row
        /// selected it does nothing.
        /// </summary>
        private void Docking_Grid_Wire_Datagrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (Docking_Grid_Wire_Datagrid.SelectedItem == null) { return; }

            Close();
        }
        #endregion

        #region Buttons

        private void Docking_Grid_Wire_Delete_Click(object sender, RoutedEventArgs e)
        {
            // The selection is copied before removing, since each Remove also changes the grid's
            // SelectedItems while it would be enumerated. The deletions are saved only on close.
            foreach (Wire item in new ObservableCollection<Wire>(Docking_Grid_Wire_Datagrid.SelectedItems.Cast<Wire>()))
                File_Wires.Remove(item);
        }

        private void Docking_Grid_Wire_Up_Click(object sender, RoutedEventArgs e)
        {
            Wire DP = Docking_Grid_Wire_Datagrid.SelectedItem as Wire;
            if (DP != null)
            {
                // With [A, B, C] and B at index 1, Remove gives [A, C] and Insert at 0 gives [B,
                // A, C]. The first row (index 0) is left in place.
                int currentIndex = File_Wires.IndexOf(DP);
                if (currentIndex > 0)
                {
                    File_Wires.Remove(DP);
                    File_Wires.Insert(currentIndex - 1, DP);
                    // Removing the item from the bound list drops it from the grid's selection, so
                    // it is selected again.
                    Docking_Grid_Wire_Datagrid.SelectedItems.Add(DP);
                }

                Docking_Grid_Wire_Datagrid.Items.Refresh();
            }
        }

        private void Docking_Grid_Wire_Dw_Click(object sender, RoutedEventArgs e)
        {
            Wire DP = Docking_Grid_Wire_Datagrid.SelectedItem as Wire;
            if (DP != null)
            {
                int currentIndex = File_Wires.IndexOf(DP);
                // With [A, B, C] and B at index 1, the check 1 < 2 holds and the list becomes [A,
                // C, B]; the last row does not move. After the Remove the list is one shorter, so
                // Insert at currentIndex + 1 stays in range.
                if (currentIndex < File_Wires.Count - 1)
                {
                    File_Wires.Remove(DP);
                    File_Wires.Insert(currentIndex + 1, DP);
                    Docking_Grid_Wire_Datagrid.SelectedItem = DP;
                }

                Docking_Grid_Wire_Datagrid.Items.Refresh();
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
                // exists, FileNotFoundException still marks the list as loaded, so closing writes
                // an empty Root to the local path. A DirectoryNotFoundException or any other error
                // falls into the bare catch: the flag stays false, nothing is saved, and no
                // message is shown.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Wire.config"))
                {
                    Xml_XElementRoot = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Wire.config");
                }
                else
                {
                    Xml_XElementRoot = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Fastpicker_Wire.config");
                }

                if (Xml_XElementRoot == null) { return; }

                foreach (XElement Xml_XElementWire in Xml_XElementRoot.Elements("Wire"))
                {
                    // All attributes are required, and a missing one throws NullReferenceException
                    // into the bare catch, which leaves the grid unbound and saving blocked.
                    // Consumer is true only for the exact text "TRUE"; "true" or any other value
                    // reads as false. Save_Data writes it back as "TRUE" or "FALSE".
                    File_Wires.Add(new Wire()
                    {
                        WireID = Guid.NewGuid().ToString(),
                        ComponentID = Xml_XElementWire.Attribute("ComponentID").Value,
                        PageID = Xml_XElementWire.Attribute("PageID").Value,
                        MakroID = Xml_XElementWire.Attribute("MakroID").Value,
                        Key = Xml_XElementWire.Attribute("Key").Value,
                        Counter = Xml_XElementWire.Attribute("Counter").Value,
                        Function = Xml_XElementWire.Attribute("Function").Value,
                        Startpoint = Xml_XElementWire.Attribute("Startpoint").Value,
                        Startpoint_ID = Xml_XElementWire.Attribute("Startpoint_ID").Value,
                        Type = Xml_XElementWire.Attribute("Type").Value,
                        Gauge = Xml_XElementWire.Attribute("Gauge").Value,
                        Voltage = Xml_XElementWire.Attribute("Voltage").Value,
                        Current = Xml_XElementWire.Attribute("Current").Value,
                        Power = Xml_XElementWire.Attribute("Power").Value,
                        Consumer = Xml_XElementWire.Attribute("Consumer").Value == "TRUE" ? true : false,
                        Mark = Xml_XElementWire.Attribute("Mark").Value,
                        Distance = Xml_XElementWire.Attribute("Distance").Value,
                        ConnectionPoints = Xml_XElementWire.Attribute("ConnectionPoints").Value,
                        Comment = Xml_XElementWire.Attribute("Comment").Value,
                        Note = Xml_XElementWire.Attribute("Note").Value,
                    });
                }

                Docking_Grid_Wire_Datagrid.ItemsSource = null;
                Docking_Grid_Wire_Datagrid.CanUserAddRows = false;
                Docking_Grid_Wire_Datagrid.ItemsSource = File_Wires;
                // Set last, after every wire has been read and the grid bound, so only a complete
                // read allows saving.
                File_Wires_Loaded = true;
            }
            catch (FileNotFoundException) { File_Wires_Loaded = true; }
            catch { }
        }

        public void Save_Data()
        {
            try
            {
                XElement Xml_XElementRoot = new XElement("Root");

                // Without a completed load nothing is written, so a list cut short by a bad entry
                // never replaces the file.
                if (File_Wires != null && File_Wires_Loaded)
                {
                    foreach (Wire File_Component in File_Wires)
                    {
                        // WireID, ComponentID, PageID and MakroID are written empty and Counter as
                        // "?", so those values do not survive a save. A null property makes
                        // XAttribute throw ArgumentNullException, the bare catch swallows it, and
                        // no file is written.
                        XElement Xml_XElementComponent = new XElement("Wire", "",
                            new XAttribute("WireID", ""),
                            new XAttribute("ComponentID", ""),
                            new XAttribute("PageID", ""),
                            new XAttribute("MakroID", ""),
                            new XAttribute("Key", File_Component.Key),
                            new XAttribute("Counter", "?"),
                            new XAttribute("Function", File_Component.Function),
                            new XAttribute("Startpoint", File_Component.Startpoint),
                            new XAttribute("Startpoint_ID", File_Component.Startpoint_ID),
                            new XAttribute("Type", File_Component.Type),
                            new XAttribute("Gauge", File_Component.Gauge),
                            new XAttribute("Voltage", File_Component.Voltage),
                            new XAttribute("Current", File_Component.Current),
                            new XAttribute("Power", File_Component.Power),
                            new XAttribute("Consumer", File_Component.Consumer ? "TRUE" : "FALSE"),
                            new XAttribute("Mark", File_Component.Mark),
                            new XAttribute("Distance", File_Component.Distance),
                            new XAttribute("ConnectionPoints", File_Component.ConnectionPoints),
                            new XAttribute("Comment", File_Component.Comment),
                            new XAttribute("Note", File_Component.Note)
                             );

                        Xml_XElementRoot.Add(Xml_XElementComponent);
                    }

                    // Saves back to where Load_Data reads from: the server file if it exists,
                    // otherwise the local one, created if its folder exists. Write errors are
                    // ignored.
                    if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Wire.config"))
                    {
                        Xml_XElementRoot.Save(G_Settings.G.Pfad_ResourcenXServer + "\\System\\Fastpicker_Wire.config");
                    }
                    else
                    {
                        Xml_XElementRoot.Save(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\Fastpicker_Wire.config");
                    }
                }
            }
            catch { }
        }
        #endregion
    }
}
