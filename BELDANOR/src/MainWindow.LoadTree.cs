/*
 * Builds the two trees shown in the docked project panel: one for an open project, read from the
 * project folder's structure XML, and one for a template folder, read from the file system.
 * Project loading creates a root node and attaches the report node. It then handles each top-level
 * XML element: "settings" and "default" feed the function-list version and the root's fields, and
 * every other element becomes a child node. Afterwards it replaces the global database, loads keys
 * and drop data, and binds the tree view. Template loading walks folders recursively, keeps only
 * .xml and .symb_beldanor files, and resets the global key cache.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Xml.Linq;
using MahApps.Metro.Controls;
using BELDANOR.DragDrop;
using BELDANOR.StyleMessageBox;
using SharpVectors.Dom.Stylesheets;
using static System.Windows.Media.Effects.DropShadowEffect;

namespace BELDANOR
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow, IDropTarget, INotifyPropertyChanged
    {
        /// <summary>
        /// Expects G_ProjectCache.G.Path to name the project folder; the root is named after its
        /// last segment, so C:\Work\PlantA gives a root called "PlantA". Any exception ends the
        /// load at that point and skips every later step, including the database reload and the
        /// binding at the end.
        /// </summary>
        private void Docking_Projektbaum_LoadTree()
        {
            // The wait cursor is cleared in the catch and again after the try, so it is reset on
            // both paths; the catch does not rethrow.
            Mouse.OverrideCursor = Cursors.Wait;

            try
            {
                // Initialize a new ObservableCollection object to store the tree view items
                TreeProject = [];

                // The root gets a fresh GUID, an empty GUID as its parent ID and a null parent
                // node, which marks it as the top of the tree at level "0".
                TreeNodeProject node_project = new(new BELDANOR.Classes.Project
                {
                    ID = Guid.NewGuid().ToString(),
                    ID_P = Guid.Empty.ToString(),
                    isExpanded = true,
                    Level = "0",
                    Name = new DirectoryInfo(G_ProjectCache.G.Path).Name,
                    Description = "",
                    Type = "Project",
                    Format = "",
                    Function = "Project"
                }, null);


                // Load reports from Save_Folder_for_Reports
                Docking_Projektbaum_Update_Report();

                // Docking_Projektbaum_Update_Report must run first because it prepares
                // TreeNodeReport; adding it here makes the report node the first child, ahead of
                // every node read from the XML.
                node_project.Children.Add(TreeNodeReport);


                // Load Structure
                XElement xml_fileXML = XElement.Load(G_ProjectCache.G.Path + @"\XFilesProject\BA-Structure.xml");
                // Each top-level element of BA-Structure.xml is dispatched by its element name;
                // the order of elements in the file is the order of the resulting child nodes.
                if (xml_fileXML != null)
                {
                    foreach (XElement xml_fileXML_node in xml_fileXML.Elements())
                    {
                        switch (xml_fileXML_node.Name.ToString())
                        {
                            case "settings":
                                // Only the first "fl" child of "settings" is used. Its "version"
                                // attribute must exist, because Attribute returns null when it is
                                // missing and reading Value on null throws, which ends the load
                                // through the catch.
                                var xml_fileXML_function = xml_fileXML_node.Elements().Where(x => x.Name == "fl").FirstOrDefault();
                                if (xml_fileXML_function != null)
                                {
                                    Load_FunctionListVersion(xml_fileXML_function.Attribute("version").Value.ToString());
                                }
                                break;
                            case "default":
                                // Every attribute read from "default" is required in the same way;
                                // one missing attribute throws and aborts the whole load. The
                                // nineteen attributes are copied in order into R1 to R19 of the
                                // root node.
                                node_project.R1 = xml_fileXML_node.Attribute("creator").Value.ToString();
                                node_project.R2 = xml_fileXML_node.Attribute("client").Value.ToString();
                                node_project.R3 = xml_fileXML_node.Attribute("project").Value.ToString();
                                node_project.R4 = xml_fileXML_node.Attribute("commission").Value.ToString();
                                node_project.R5 = xml_fileXML_node.Attribute("drawingnumber").Value.ToString();
                                node_project.R6 = xml_fileXML_node.Attribute("notice").Value.ToString();

                                node_project.R7 = xml_fileXML_node.Attribute("creator_name").Value.ToString();
                                node_project.R8 = xml_fileXML_node.Attribute("creator_date").Value.ToString();
                                node_project.R9 = xml_fileXML_node.Attribute("inspector_name").Value.ToString();
                                node_project.R10 = xml_fileXML_node.Attribute("inspector_date").Value.ToString();
                                node_project.R11 = xml_fileXML_node.Attribute("revision1").Value.ToString();
                                node_project.R12 = xml_fileXML_node.Attribute("revision1_date").Value.ToString();
                                node_project.R13 = xml_fileXML_node.Attribute("revision1_name").Value.ToString();
                                node_project.R14 = xml_fileXML_node.Attribute("revision2").Value.ToString();
                                node_project.R15 = xml_fileXML_node.Attribute("revision2_date").Value.ToString();
                                node_project.R16 = xml_fileXML_node.Attribute("revision2_name").Value.ToString();
                                node_project.R17 = xml_fileXML_node.Attribute("revision3").Value.ToString();
                                node_project.R18 = xml_fileXML_node.Attribute("revision3_date").Value.ToString();
                                node_project.R19 = xml_fileXML_node.Attribute("revision3_name").Value.ToString();
                                // image1 and image2 are child elements rather than attributes;
                                // their text content is stored, and a missing element also throws.
                                node_project.Image1 = xml_fileXML_node.Element("image1").Value.ToString();
                                node_project.Image2 = xml_fileXML_node.Element("image2").Value.ToString();
                                break;
                            default:
                                // Any element that is not "settings" or "default" is passed with
                                // the root as its parent to TreeNodeProject, which builds the
                                // child node from that element.
                                TreeNodeProject node_object = new(xml_fileXML_node, node_project);
                                node_project.Children.Add(node_object);
                                break;
                        }
                    }
                }
                // Every direct child of the root is expanded except the node whose Function is
                // "Report", which keeps its own expansion state.
                foreach (TreeNodeProject tmp in node_project.Children)
                {
                    if (tmp.Function != "Report")
                    { tmp.IsExpanded = true; }
                }

                // Update database
                G_Database.G = new BELDANOR.Database();
                // The global database is recreated and loaded only after the tree is complete;
                // Load_Keys and Load_Drop_Project then run in that order.
                G_Database.G.XLoad();

                // Load project User-Keys
                Load_Keys();

                // Urheberschutz LOAD
                Load_Drop_Project();

                // Add the tree view item to the Items collection
                TreeProject.Add(node_project);

                // Show remove-userlock button and set treeview element
                Docking_Projektbaum_Remove_Userlock.Visibility = Visibility.Visible;
                // The tree view is bound last, so it only ever shows the finished project tree;
                // the same tree view is later rebound to the template tree.
                Docking_Projektbaum_Treeview.DataContext = this;
                Docking_Projektbaum_Treeview.ItemsSource = TreeProject;
            }
            catch (Exception x)
            {
                Mouse.OverrideCursor = null;
                // The title is a localized error text and the body is the full exception text,
                // including its stack trace.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), x.ToString(), XMessageBoxType.Error);
            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Returns a file's size in kibibytes as a double, for example 2048 bytes gives 2.0 and
        /// 1536 bytes gives 1.5, or -1 when the file does not exist. The catch rethrows unchanged,
        /// so errors from FileInfo, such as an invalid path, reach the caller.
        /// </summary>
        private static double GetFileSize(string filePath)
        {
            try
            {
                FileInfo fileInfo = new(filePath);

                if (fileInfo.Exists)
                {
                    return fileInfo.Length / 1024.0;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the first root of TreeProject, which after a project load is the project node,
        /// or null when the collection is empty. Loading templates does not touch TreeProject, so
        /// this result survives a switch to the template tree.
        /// </summary>
        private TreeNodeProject GetProjectNode()
        {
            return TreeProject.FirstOrDefault();
        }

        /// <summary>
        /// Root of the template tree; it is replaced with a new node each time a template folder is
        /// loaded.
        /// </summary>
        public TreeNodeProject TreeNodeTemplate { get; set; }

        /// <summary>
        /// The parameter named Path hides System.IO.Path inside this method, so Path here is the
        /// template folder string. The root is named after the folder's last segment, and its
        /// Format field holds the folder path itself.
        /// </summary>
        private void Docking_Projektbaum_Templates_LoadTree(string Path)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            
            try
            {

                // Initialize a new ObservableCollection object to store the template tree view items
                TreeTemplates = [];

                // Every string field of the root is set to "", so none of them is null, and the
                // root has no parent node.
                this.TreeNodeTemplate = new(new BELDANOR.Classes.Project
                {
                    ID = Guid.NewGuid().ToString(),
                    ID_P = Guid.Empty.ToString(),
                    isExpanded = true,
                    Level = "0",
                    Name = new DirectoryInfo(Path).Name,
                    Description = "",
                    Type = "Folder",
                    Format = Path,
                    Function = "Template",
                    Mark = "",
                    Version = "",
                    CreatorDate = "",
                    Creator = "",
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
                }, null);

                // Fills the root with the folder's template files and subfolders before the key
                // cache is reset and the tree is bound.
                GetDirectoryTemplateTree(Path, 5, this.TreeNodeTemplate);

                // Initialize keyCache
                G_KeyCache.G = new KeyCache
                {
                    ASP_KEY = [],
                    ASP_PAGE_KEY = [],
                    SYSTEM_KEY = [],
                    SYSTEM_PAGE_KEY = [],
                    COMPONENT_KEY = [],
                    COMPONENT_PAGE_KEY = [],
                    COMPONENT_LABEL_KEY = [],
                    COMPONENT_SYMBOL_KEY = [],
                    COMPONENT_SYMBOL_PRECENT_KEY = [],
                    DATAPOINT_KEY = [],
                    DATAPOINT_PAGE_KEY = [],
                    DATAPOINT_LABEL_KEY = [],
                    WIRE_KEY = [],
                    WIRE_PAGE_KEY = [],
                };

                // Add the tree view item to the Items collection
                TreeTemplates.Add(TreeNodeTemplate);
                // Binding the template collection replaces the project tree in the same tree view;
                // TreeProject itself stays intact.
                Docking_Projektbaum_Treeview.DataContext = this;
                Docking_Projektbaum_Treeview.ItemsSource = TreeTemplates;
            }
            catch (Exception x)
            {
                Mouse.OverrideCursor = null;
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), x.ToString(), XMessageBoxType.Error);

            }

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Adds a directory's matching files to node first and its subfolders after that, so within
        /// each folder the files come before the folders. Recursion follows the real folder depth,
        /// and lvl only decreases on each level. Directory.GetFiles and Directory.GetDirectories
        /// throw on unreadable folders; the caller's catch reports that error.
        /// </summary>
        private void GetDirectoryTemplateTree(string path, int lvl, TreeNodeProject node)
        {
            // Get all files from the current directory
            string[] files = Directory.GetFiles(path);

            // Add all files to the current node
            foreach (string file in files)
            {
                // Here Path is System.IO.Path, because the parameter is the lower-case path. The
                // extension is lower-cased before comparing, so "Pump.XML" and
                // "Pump.SYMB_BELDANOR" both match, while files with any other extension are
                // skipped.
                if (Path.GetExtension(file).ToLower() == ".xml" || Path.GetExtension(file).ToLower() == ".symb_beldanor")
                {

                    // A file node stores the name without extension, the extension with its dot
                    // (for example ".xml") as both Type and Description, and the full path in
                    // Format; ID_P stays the empty GUID even though node is passed as the parent.
                    node.Children.Add(new TreeNodeProject(new BELDANOR.Classes.Project
                    {
                        ID = Guid.NewGuid().ToString(),
                        ID_P = Guid.Empty.ToString(),
                        isExpanded = false,
                        Level = "0",
                        Name = Path.GetFileNameWithoutExtension(file),
                        Description = Path.GetExtension(file),
                        Type = Path.GetExtension(file),
                        Format = Path.GetFullPath(file),
                        Function = "Template File",
                        Mark = "",
                        Version = "",
                        CreatorDate = "",
                        Creator = "",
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
                    }, node));
                }
            }

            // Get all sub-directories from the current directory
            string[] subDirectories = Directory.GetDirectories(path);

            // Add each sub-directory and its files to the current node
            foreach (string subDirectory in subDirectories)
            {
                // A folder node keeps its full path in Format and starts collapsed; unlike file
                // nodes, it leaves Version unset.
                TreeNodeProject subNode = new(new BELDANOR.Classes.Project
                {
                    ID = Guid.NewGuid().ToString(),
                    ID_P = Guid.Empty.ToString(),
                    Level = "0",
                    Name = Path.GetFileName(subDirectory),
                    Description = "",
                    isExpanded = false,
                    Type = "Folder",
                    Format = Path.GetFullPath(subDirectory),
                    Function = "Template Folder",
                    Mark = "",
                    CreatorDate = "",
                    Creator = "",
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
                    R30 = ""
                }, node);
                // The subfolder is filled completely through recursion before it is added to its
                // parent, so the parent receives a finished branch.
                GetDirectoryTemplateTree(subDirectory, lvl - 1, subNode);
                node.Children.Add(subNode);
            }
        }
    }
}
