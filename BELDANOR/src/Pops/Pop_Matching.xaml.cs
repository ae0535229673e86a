using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// IO matching of one ASP: the modules of its pages with their inputs/outputs on the left
    /// (TreeNodeMatching "CPU" > "Modul" > "Modul_IO"), the datapoints of its components on the
    /// right ("System" > "Datapoint"). Link ties the selected datapoint to the selected IO
    /// (Link_PageID / Link_ComponentID / Link_DatapointID), Unlink clears it. On closing, the
    /// modules and IOs of the ASP's pages are written back with G_Database.DeleteAndSaveMatching.
    /// Export opens Pop_Export_Select in matching mode (the ExcelMatch templates) for this ASP.
    /// </summary>
    public partial class Pop_Matching : MetroWindow
    {
        public ExcelASP asp;
        public List<ProjectPage> pages;
        public ObservableCollection<TreeNodeMatching> TreeModuls { get; set; } = new ObservableCollection<TreeNodeMatching>();
        public ObservableCollection<TreeNodeMatching> TreeDatapoints { get; set; } = new ObservableCollection<TreeNodeMatching>();

        public Pop_Matching(ExcelASP _asp, List<ProjectPage> _pages)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
            asp = _asp;
            pages = _pages;
            Load();
            Tree_Moduls.ItemsSource = TreeModuls;
            Tree_Datapoints.ItemsSource = TreeDatapoints;
        }

        public void Load()
        {
            // Datapoints, grouped by the system they belong to.
            Dictionary<string, TreeNodeMatching> systems = new Dictionary<string, TreeNodeMatching>();
            foreach (ExcelComponent component in asp.components)
            {
                foreach (ExcelDatapoint datapoint in component.datapoints)
                {
                    string system = datapoint.key_system ?? "";
                    if (!systems.TryGetValue(system, out TreeNodeMatching systemNode))
                    {
                        systemNode = new TreeNodeMatching("System");
                        systemNode.Datapoint_KeyValues_Key = system;
                        systemNode.Datapoint_Function = datapoint.system_name;
                        systemNode.IsExpanded = true;
                        systems.Add(system, systemNode);
                        TreeDatapoints.Add(systemNode);
                    }
                    TreeNodeMatching node = new TreeNodeMatching("Datapoint");
                    node.Datapoint_Page_ID = datapoint.PageID;
                    node.Datapoint_Component_ID = datapoint.ComponentID;
                    node.Datapoint_Datapoint_ID = datapoint.DatapointID;
                    node.Datapoint_Type = datapoint.Type;
                    node.Datapoint_Key = datapoint.Key;
                    node.Datapoint_Counter = datapoint.Counter;
                    node.Datapoint_Function = datapoint.Function;
                    node.Datapoint_KeyValues_Key = datapoint.key_datapoint;
                    node.Datapoint_KeyValues_Label = datapoint.key_datapoint_label;
                    node.UpdateImage();
                    node._parent = systemNode;
                    systemNode.Children.Add(node);
                }
            }

            // Modules with their IOs, grouped by CPU.
            Dictionary<string, TreeNodeMatching> cpus = new Dictionary<string, TreeNodeMatching>();
            foreach (ExcelModul modul in asp.moduls)
            {
                string cpu = modul.CPU ?? "";
                if (!cpus.TryGetValue(cpu, out TreeNodeMatching cpuNode))
                {
                    cpuNode = new TreeNodeMatching("CPU");
                    cpuNode.Modul_Key = cpu;
                    cpuNode.IsExpanded = true;
                    cpus.Add(cpu, cpuNode);
                    TreeModuls.Add(cpuNode);
                }
                TreeNodeMatching modulNode = new TreeNodeMatching("Modul");
                modulNode.Modul_ID = modul.ModulID;
                modulNode.Modul_PageID = modul.PageID;
                modulNode.Modul_MakroID = modul.MakroID;
                modulNode.Modul_Key = modul.Key;
                modulNode.Modul_Counter = modul.Counter;
                modulNode.Modul_Type = modul.Type;
                modulNode.Modul_Power = modul.Power;
                modulNode.Modul_CPUName = modul.CPU;
                modulNode.IsExpanded = true;
                modulNode._parent = cpuNode;
                cpuNode.Children.Add(modulNode);
                foreach (ExcelModulIOs io in modul.IOs)
                {
                    TreeNodeMatching ioNode = new TreeNodeMatching("Modul_IO");
                    ioNode.IO_ID = io.IoID;
                    ioNode.IO_Name = io.Name;
                    ioNode.IO_Description = io.Description;
                    ioNode.IO_Filter = io.Filter;
                    ioNode.IO_AI = io.AI;
                    ioNode.IO_AO = io.AO;
                    ioNode.IO_BI = io.BI;
                    ioNode.IO_BO = io.BO;
                    ioNode._parent = modulNode;
                    modulNode.Children.Add(ioNode);
                    TreeNodeMatching linked = Datapoints().FirstOrDefault(x => x.Datapoint_Page_ID == io.Link_PageID && x.Datapoint_Component_ID == io.Link_ComponentID && x.Datapoint_Datapoint_ID == io.Link_DatapointID);
                    if (linked != null) Link(ioNode, linked);
                }
            }
        }

        private IEnumerable<TreeNodeMatching> Datapoints()
        {
            return TreeDatapoints.SelectMany(x => x.Children);
        }

        /// <summary>
        /// Ties datapoint to io: the IO keeps the datapoint's page, component and datapoint ID,
        /// shows its key and type, and both are marked matched. The ASP's copy of the IO follows,
        /// so an export started from here sees the link.
        /// </summary>
        private void Link(TreeNodeMatching io, TreeNodeMatching datapoint)
        {
            io.IO_Link_Page_ID = datapoint.Datapoint_Page_ID;
            io.IO_Link_Component_ID = datapoint.Datapoint_Component_ID;
            io.IO_Link_Datapoint_ID = datapoint.Datapoint_Datapoint_ID;
            io.Datapoint_KeyValues_Key = datapoint.Datapoint_KeyValues_Key;
            io.Datapoint_Type = datapoint.Datapoint_Type;
            io.Datapoint_Function = datapoint.Datapoint_Function;
            io.Matched = true;
            datapoint.Matched = true;
            SetAspLink(io);
        }

        private void Unlink(TreeNodeMatching io)
        {
            TreeNodeMatching linked = Datapoints().FirstOrDefault(x => x.Datapoint_Page_ID == io.IO_Link_Page_ID && x.Datapoint_Component_ID == io.IO_Link_Component_ID && x.Datapoint_Datapoint_ID == io.IO_Link_Datapoint_ID);
            io.IO_Link_Page_ID = "";
            io.IO_Link_Component_ID = "";
            io.IO_Link_Datapoint_ID = "";
            io.Datapoint_KeyValues_Key = "";
            io.Datapoint_Type = "";
            io.Datapoint_Function = "";
            io.Matched = false;
            // The datapoint stays matched while another IO still points at it.
            if (linked != null)
                linked.Matched = IOs().Any(x => x.Matched && x.IO_Link_Datapoint_ID == linked.Datapoint_Datapoint_ID && x.IO_Link_Component_ID == linked.Datapoint_Component_ID && x.IO_Link_Page_ID == linked.Datapoint_Page_ID);
            SetAspLink(io);
        }

        private IEnumerable<TreeNodeMatching> IOs()
        {
            return TreeModuls.SelectMany(x => x.Children).SelectMany(x => x.Children);
        }

        private void SetAspLink(TreeNodeMatching io)
        {
            ExcelModul modul = asp.moduls.FirstOrDefault(x => x.ModulID == io._parent.Modul_ID && x.PageID == io._parent.Modul_PageID);
            ExcelModulIOs excelIO = modul?.IOs.FirstOrDefault(x => x.IoID == io.IO_ID);
            if (excelIO == null) return;
            excelIO.Link_PageID = io.IO_Link_Page_ID;
            excelIO.Link_ComponentID = io.IO_Link_Component_ID;
            excelIO.Link_DatapointID = io.IO_Link_Datapoint_ID;
        }

        private void Btn_Link_Click(object sender, RoutedEventArgs e)
        {
            if (Tree_Moduls.SelectedItem is TreeNodeMatching io && io.Type == "Modul_IO" &&
                Tree_Datapoints.SelectedItem is TreeNodeMatching datapoint && datapoint.Type == "Datapoint")
            {
                if (io.Matched) Unlink(io);
                Link(io, datapoint);
            }
        }

        private void Btn_Unlink_Click(object sender, RoutedEventArgs e)
        {
            if (Tree_Moduls.SelectedItem is TreeNodeMatching io && io.Type == "Modul_IO" && io.Matched)
            {
                Unlink(io);
            }
        }

        private void Btn_Export_Click(object sender, RoutedEventArgs e)
        {
            Pop_Export_Select pop = new Pop_Export_Select(new List<ExcelASP> { asp }, true);
            pop.ShowDialog();
        }

        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape) { Close(); }
        }

        /// <summary>
        /// Writes the links back: the modules and IOs of every page of the ASP are read from the
        /// database, each IO takes the link of its tree node (same module and IO ID), and the pages
        /// are saved with DeleteAndSaveMatching.
        /// </summary>
        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            Save();
        }

        public void Save()
        {
            List<string> pageIDs = pages.Select(x => x.PAGE_ID).Distinct().ToList();
            List<Modul> moduls = new List<Modul>();
            List<ModulIO> modulIOs = new List<ModulIO>();
            foreach (string page in pageIDs)
            {
                moduls.AddRange(G_Database.G.GetDefaultModulsPage(page));
                modulIOs.AddRange(G_Database.G.GetDefaultModulIOsPage(page));
            }
            foreach (TreeNodeMatching io in IOs())
            {
                ModulIO modulIO = modulIOs.FirstOrDefault(x => x.PageID == io._parent.Modul_PageID && x.ModulID == io._parent.Modul_ID && x.IoID == io.IO_ID);
                if (modulIO == null) continue;
                modulIO.Link_PageID = io.IO_Link_Page_ID;
                modulIO.Link_ComponentID = io.IO_Link_Component_ID;
                modulIO.Link_DatapointID = io.IO_Link_Datapoint_ID;
            }
            G_Database.G.DeleteAndSaveMatching(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Database.xml", pageIDs, moduls, modulIOs);
        }
    }
}
