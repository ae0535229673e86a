using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;
using BELDANOR.Classes;
using Spire.Pdf;

namespace BELDANOR.Schema
{
    /// <summary>
    /// The page editor of MainWindow (the older canvas). A page is an XML file under
    /// XFilesProject (PAGE_PATH): its root carries the page size and fill (DC_Page), its children
    /// are the elements (Line, Rectangle, ..., Component, Modul, Description, Edge, EdgeLine,
    /// Group, Layout) which become DC_* elements on this canvas. MainWindow fills the PAGE_ and
    /// KEY_ header values before it opens a page; labels and IF_KEY read them back.
    /// Save (Ctrl+S), Delete, Undo (Ctrl+Z), Select all (Ctrl+A) and Paste (Ctrl+V) are bound on
    /// the canvas; a symbol library tile dropped on it puts the symbol there, and a drag from one
    /// DC_Edge that is not selected to another draws a DC_EdgeLine between them.
    /// </summary>
    public class SchemaCanvas : Canvas, INotifyPropertyChanged
    {
        #region | Services and lists |

        public SelectionService SelectionService { get; }
        internal TrashService TrashService { get; }

        /// <summary>
        /// Tree entries of the page (the page itself); the elements' entries hang below it
        /// (SubComponents).
        /// </summary>
        public ObservableCollection<DrawingComponent> TopComponents { get; } = new ObservableCollection<DrawingComponent>();
        public ObservableCollection<DrawingComponent> SubComponents { get; } = new ObservableCollection<DrawingComponent>();

        public BELDANOR.Docks.Articledatabase articleDatabaseDock;

        private Printing printer;
        /// <summary>
        /// Draws the element kinds that Printing already knows (hyperlinks, XAML) for the canvas.
        /// </summary>
        internal Printing Printer => printer ??= new Printing(InfoWireVisible, InfoInterfaceVisible, InfoHArticleVisible, InfoDatapointVisible, InfoZArticleVisible, InfoModulVisible, InfoParagraphVisible, CombVisible, InfoSize);

        private List<System.Windows.Shapes.Path> edgePaths = new List<System.Windows.Shapes.Path>();
        private DC_Page page;

        #endregion

        #region | Settings |

        public bool SchemaQuestion { get; set; } = true;
        public bool DrawingSpeedUp { get; set; }
        public double SnapFaktor { get; set; } = 5;
        public bool SnapVisible { get; set; } = true;
        public bool OverlayVisible { get; set; } = true;

        public bool InfoWireVisible { get; set; } = true;
        public bool InfoInterfaceVisible { get; set; } = true;
        public bool InfoHArticleVisible { get; set; } = true;
        public bool InfoDatapointVisible { get; set; } = true;
        public bool InfoZArticleVisible { get; set; } = true;
        public bool InfoModulVisible { get; set; } = true;
        public bool InfoParagraphVisible { get; set; } = true;
        public bool CombVisible { get; set; } = true;
        public double InfoSize { get; set; } = 6;

        #endregion

        #region | Key |

        public List<ProjectPage> PAGES_ASP = new();
        public List<ProjectPage> PAGES_PROJECT = new();
        public List<ExcelDatapoint> MODULINFO_DATAPOINTS = new();

        public string PAGE_KEY_GENERATED_1 { get; set; } = "";
        public string PAGE_KEY_GENERATED_2 { get; set; } = "";
        public string PAGE_ID { get; set; } = "";
        public string PAGE_PATH { get; set; } = "";
        public string PAGE_NAME { get; set; } = "";
        public string PAGE_DESCRIPTION { get; set; } = "";
        public string PAGE_IMAGE1 { get; set; } = "";
        public string PAGE_IMAGE2 { get; set; } = "";
        public string PAGE_ASP_NAME { get; set; } = "";
        public string PAGE_ASP_DESCRIPTION { get; set; } = "";
        public string PAGE_SYSTEM_NAME { get; set; } = "";
        public string PAGE_SYSTEM_DESCRIPTION { get; set; } = "";
        public string PAGE_TYPE { get; set; } = "";
        public string PAGE_PAGE { get; set; } = "";
        public string PAGE_PAGES { get; set; } = "";
        public string PAGE_R1 { get; set; } = "";
        public string PAGE_R2 { get; set; } = "";
        public string PAGE_R3 { get; set; } = "";
        public string PAGE_R4 { get; set; } = "";
        public string PAGE_R5 { get; set; } = "";
        public string PAGE_R6 { get; set; } = "";
        public string PAGE_R7 { get; set; } = "";
        public string PAGE_R8 { get; set; } = "";
        public string PAGE_R9 { get; set; } = "";
        public string PAGE_R10 { get; set; } = "";
        public string PAGE_R11 { get; set; } = "";
        public string PAGE_R12 { get; set; } = "";
        public string PAGE_R13 { get; set; } = "";
        public string PAGE_R14 { get; set; } = "";
        public string PAGE_R15 { get; set; } = "";
        public string PAGE_R16 { get; set; } = "";
        public string PAGE_R17 { get; set; } = "";
        public string PAGE_R18 { get; set; } = "";
        public string PAGE_R19 { get; set; } = "";
        public string PAGE_R20 { get; set; } = "";
        public string PAGE_R21 { get; set; } = "";
        public string PAGE_R22 { get; set; } = "";
        public string PAGE_R23 { get; set; } = "";
        public string PAGE_R24 { get; set; } = "";
        public string PAGE_R25 { get; set; } = "";
        public string PAGE_R26 { get; set; } = "";
        public string PAGE_R27 { get; set; } = "";
        public string PAGE_R28 { get; set; } = "";
        public string PAGE_R29 { get; set; } = "";
        public string PAGE_R30 { get; set; } = "";
        public string PAGE_RC1 { get; set; } = "";
        public string PAGE_RC2 { get; set; } = "";
        public string PAGE_RC3 { get; set; } = "";
        public string PAGE_RC4 { get; set; } = "";
        public string PAGE_RC5 { get; set; } = "";
        public string PAGE_RC6 { get; set; } = "";
        public string PAGE_RC7 { get; set; } = "";
        public string PAGE_RC8 { get; set; } = "";
        public string PAGE_RC9 { get; set; } = "";
        public string PAGE_RC10 { get; set; } = "";
        public string PAGE_RC11 { get; set; } = "";
        public string PAGE_RC12 { get; set; } = "";
        public string PAGE_RC13 { get; set; } = "";
        public string PAGE_RC14 { get; set; } = "";
        public string PAGE_RC15 { get; set; } = "";
        public string PAGE_RC16 { get; set; } = "";
        public string PAGE_RC17 { get; set; } = "";
        public string PAGE_RC18 { get; set; } = "";
        public string PAGE_RC19 { get; set; } = "";
        public string PAGE_RC20 { get; set; } = "";
        public string PAGE_RC21 { get; set; } = "";
        public string PAGE_RC22 { get; set; } = "";
        public string PAGE_RC23 { get; set; } = "";
        public string PAGE_RC24 { get; set; } = "";
        public string PAGE_RC25 { get; set; } = "";
        public string PAGE_RC26 { get; set; } = "";
        public string PAGE_RC27 { get; set; } = "";
        public string PAGE_RC28 { get; set; } = "";
        public string PAGE_RC29 { get; set; } = "";
        public string PAGE_RC30 { get; set; } = "";

        public string KEY_PROPERTY { get; set; } = "";
        public string KEY_BUILDING { get; set; } = "";
        public string KEY_ASP { get; set; } = "";
        public string KEY_ASP_NAME { get; set; } = "";
        public string KEY_ASP_DESCRIPTION { get; set; } = "";
        public string KEY_CPU { get; set; } = "";
        public string KEY_INSTALLATION { get; set; } = "";
        public string KEY_ASSEMBLY { get; set; } = "";
        public string KEY_SYSTEM { get; set; } = "";
        public string KEY_SYSTEM_NAME { get; set; } = "";
        public string KEY_SYSTEM_DESCRIPTION { get; set; } = "";
        public string KEY_TYP { get; set; } = "";
        public string KEY_LEVEL { get; set; } = "";
        public string KEY_ROOM { get; set; } = "";

        #endregion

        public SchemaCanvas()
        {
            SelectionService = new SelectionService(this);
            TrashService = new TrashService(this);
            Background = Brushes.Transparent;
            Focusable = true;
            AllowDrop = true;
            Drop += (s, e) => Drop_Library(e);

            CommandBindings.Add(new CommandBinding(ApplicationCommands.Save, (s, e) => Save_Executed()));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Delete, (s, e) => Delete_Executed()));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Undo, (s, e) => { TrashService.UndoTrash(); UpdateEdges(); }));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.SelectAll, (s, e) => SelectionService.SelectAll()));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, (s, e) => Paste_Executed(), (s, e) => e.CanExecute = Clipboard.ContainsData(DataFormats.Xaml)));
        }

        #region | Geometry helpers |

        /// <summary>
        /// One above the highest z-index on the canvas (1 on an empty canvas).
        /// </summary>
        public int MaxZIndex()
        {
            int max = 0;
            foreach (UIElement element in Children)
            {
                max = Math.Max(max, GetZIndex(element));
            }
            return max + 1;
        }

        /// <summary>
        /// Rounds a point to the raster when the raster is on.
        /// </summary>
        public Point Snap(Point _point)
        {
            if (!SnapVisible || SnapFaktor <= 0) return _point;
            return new Point(Math.Round(_point.X / SnapFaktor) * SnapFaktor, Math.Round(_point.Y / SnapFaktor) * SnapFaktor);
        }

        /// <summary>
        /// Draws every edge line again from its two edges (the lines hold no path of their own).
        /// </summary>
        public void UpdateEdges()
        {
            foreach (System.Windows.Shapes.Path path in edgePaths)
            {
                Children.Remove(path);
            }
            edgePaths.Clear();

            foreach (DC_EdgeLine edgeLine in Children.OfType<DC_EdgeLine>().ToList())
            {
                if (edgeLine._EdgeStart == null || edgeLine._EdgeEnd == null || edgeLine.Properties == null) continue;
                if (edgeLine._EdgeStart.Points.Count == 0 || edgeLine._EdgeEnd.Points.Count == 0) continue;
                edgeLine.Update_Center();
                edgeLine.Update_Geometry();

                PathGeometry geometry = new PathGeometry();
                geometry.Figures.Add(edgeLine.Create_Style());
                System.Windows.Shapes.Path path = new System.Windows.Shapes.Path
                {
                    Data = geometry,
                    Stroke = new SolidColorBrush(edgeLine.Properties.Geometry_Stroke),
                    StrokeThickness = edgeLine.Properties.Geometry_Thickness,
                    Opacity = edgeLine.Properties.Geometry_Opacity,
                    StrokeStartLineCap = edgeLine.Properties.Geometry_LineCap,
                    StrokeEndLineCap = edgeLine.Properties.Geometry_LineCap,
                    StrokeLineJoin = edgeLine.Properties.Geometry_LineJoin,
                    IsHitTestVisible = false
                };
                if (edgeLine.Properties.Geometry_Dash != "0")
                {
                    try { path.StrokeDashArray = DoubleCollection.Parse(edgeLine.Properties.Geometry_Dash); } catch { }
                }
                SetZIndex(path, Math.Max(edgeLine.Geometry_Z, 0));
                edgePaths.Add(path);
                Children.Add(path);
            }
        }

        #endregion

        #region | Open, Save, Clear |

        public void Clear_Executed()
        {
            SelectionService.ClearSelection();
            Children.Clear();
            edgePaths.Clear();
            TopComponents.Clear();
            SubComponents.Clear();
            TrashService.ClearTrash();
            page = null;
            printer = null;
        }

        /// <summary>
        /// Opens the page file PAGE_PATH.
        /// </summary>
        public void Open_Default_Executed()
        {
            Clear_Executed();
            if (!File.Exists(PAGE_PATH)) return;
            Load_Elements(XElement.Load(PAGE_PATH), false);
        }

        /// <summary>
        /// Opens a page template (.xml) to look at or edit it; saving writes the template.
        /// </summary>
        public void Open_Template_Executed(string _path)
        {
            PAGE_PATH = _path;
            Open_Default_Executed();
        }

        /// <summary>
        /// Opens a symbol library (.symb_beldanor): its elements on a page without size.
        /// </summary>
        public void Open_Library_Executed(string _path)
        {
            Clear_Executed();
            PAGE_PATH = _path;
            if (!File.Exists(PAGE_PATH)) return;
            Load_Elements(XElement.Load(PAGE_PATH), true);
        }

        /// <summary>
        /// Builds the page and its elements.
        /// </summary>
        private void Load_Elements(XElement _root, bool _library)
        {
            page = _library ? new DC_Page(this, _root, "Library") : new DC_Page(this, _root);
            page.Properties.PropertyChanged += OnPagePropertiesChanged;
            if (page.DrawingElement != null)
            {
                page.DrawingElement.SubSubComponents = SubComponents;
            }

            Load_Children(_root, 0, 0, 0);
            Width = page.Properties.Page_Width;
            Height = page.Properties.Page_Height;
        }

        /// <summary>
        /// Builds the elements below _root, their points shifted by _offsetX/_offsetY and their
        /// z-index by _offsetZ (a page opens with none, a paste or a dropped symbol with some).
        /// Edge lines are built after the edges they join, grouped elements are hung under their
        /// groups once all are built; both are looked up among these elements only.
        /// </summary>
        private List<object> Load_Children(XElement _root, double _offsetX, double _offsetY, int _offsetZ)
        {
            var elements = new List<object>();
            foreach (XElement el in _root.Elements())
            {
                switch (el.Name.LocalName)
                {
                    case "Group": elements.Add(new DC_Group(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Layout": elements.Add(new DC_Layout(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Xaml": elements.Add(new DC_Xaml(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Line": elements.Add(new DC_Line(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Edge": elements.Add(new DC_Edge(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Ellipse": elements.Add(new DC_Ellipse(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Rectangle": elements.Add(new DC_Rectangle(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Polyline": elements.Add(new DC_Polyline(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Textbox": elements.Add(new DC_Textbox(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Label": elements.Add(new DC_Label(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Annotation": elements.Add(new DC_Annotation(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Hyperlink": elements.Add(new DC_Hyperlink(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "SVG": elements.Add(new DC_SVG(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Image": elements.Add(new DC_Image(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Path": elements.Add(new DC_Path(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Component": elements.Add(new DC_Component(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Description": elements.Add(new DC_Description(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Modul": elements.Add(new DC_Modul(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                    case "Combined": elements.Add(new DC_Combined(this, el, _offsetX, _offsetY, _offsetZ, true)); break;
                }
            }

            var edges = elements.OfType<DC_Edge>().ToList();
            foreach (XElement el in _root.Elements("EdgeLine"))
            {
                DC_Edge start = edges.FirstOrDefault(x => x.ID.ToString() == el.Attribute("Start")?.Value);
                DC_Edge end = edges.FirstOrDefault(x => x.ID.ToString() == el.Attribute("End")?.Value);
                if (start != null && end != null)
                {
                    elements.Add(new DC_EdgeLine(this, el, _offsetX, _offsetY, _offsetZ, true, start, end));
                }
            }

            var groups = elements.OfType<DC_Group>().ToList();
            foreach (IGroupable member in elements.OfType<IGroupable>().Where(x => x.IsGroup))
            {
                DC_Group parent = groups.FirstOrDefault(x => x.ID == member.Group_ID);
                if (parent == null) continue;
                switch (member)
                {
                    case DC_EdgeLine edgeLine: edgeLine.Group_DC_Parent = parent; edgeLine.Update_DC_component(); break;
                    case DC_Layout layout: layout.Group_DC_Parent = parent; layout.Update_DC_component(); break;
                    default:
                        var field = member.GetType().GetField("Group_DC_Parent");
                        field?.SetValue(member, parent);
                        member.GetType().GetMethod("Update_DC_component")?.Invoke(member, null);
                        break;
                }
            }

            UpdateEdges();
            return elements;
        }

        /// <summary>
        /// Puts the elements below _root on the open page, shifted by _offset and above the
        /// others: every ID they carry is made new (Group_ID, Start and End follow it), and the
        /// new elements are selected and recorded as one "add" step, so Undo takes them off.
        /// </summary>
        private void Add_Elements(XElement _root, Vector _offset)
        {
            var ids = _root.Descendants().Attributes("ID").Select(x => x.Value).Distinct().ToDictionary(x => x, x => Guid.NewGuid().ToString());
            foreach (XAttribute link in _root.Descendants().Attributes().Where(x => (x.Name == "ID" || x.Name == "Group_ID" || x.Name == "Start" || x.Name == "End") && ids.ContainsKey(x.Value)))
            {
                link.Value = ids[link.Value];
            }
            Record_Add(Load_Children(_root, _offset.X, _offset.Y, MaxZIndex()));
        }

        private void Record_Add(List<object> _elements)
        {
            SelectionService.ClearSelection();
            foreach (ISelect item in _elements.OfType<ISelect>())
            {
                SelectionService.AddToSelection(item);
            }
            TrashService.GenerateTrashNumber();
            TrashService.AddTrash("add");
            UpdateEdges();
            Focus();
        }

        /// <summary>
        /// Pastes the "Elements" that Generate_Graph (IF_GRAPH) puts on the clipboard as XAML,
        /// a little below and right of where they were.
        /// </summary>
        public void Paste_Executed()
        {
            Add_Elements(XElement.Parse(Clipboard.GetData(DataFormats.Xaml).ToString()), new Vector(10, 10));
        }

        /// <summary>
        /// A tile of the symbol library (Style.ToolboxItem) dropped on the page: its
        /// .symb_beldanor file, read as Open_Library_Executed reads it, lands with the top left of
        /// its elements at the drop point.
        /// </summary>
        private void Drop_Library(DragEventArgs e)
        {
            if (e.Data.GetData(typeof(BELDANOR.Style.ToolboxItem)) is not BELDANOR.Style.ToolboxItem tile || !File.Exists(tile.PfadXml)) return;
            XElement root = XElement.Load(tile.PfadXml);
            var points = root.Elements().Where(x => x.Name != "EdgeLine").Elements("Point").Select(x => x.Value.Split(';')).ToList();
            Point origin = points.Count == 0 ? new Point() : new Point(points.Min(x => double.Parse(x[0])), points.Min(x => double.Parse(x[1])));
            Add_Elements(root, Snap(e.GetPosition(this)) - origin);
        }

        private void OnPagePropertiesChanged(object sender, PropertyChangedEventArgs e)
        {
            if (page == null) return;
            SnapFaktor = page.Properties.Raster;
            SnapVisible = page.Properties.Raster_Visible;
            OverlayVisible = page.Properties.Overlay_Visible;
            Width = page.Properties.Page_Width;
            Height = page.Properties.Page_Height;
        }

        /// <summary>
        /// The page as XML: the page values on the root, every element in canvas order.
        /// </summary>
        public XElement XSave()
        {
            XElement root = new XElement("Page");
            if (page != null)
            {
                root.Add(new XAttribute("Name", page.Properties.Name ?? ""));
                root.Add(new XAttribute("Version", page.Properties.Version ?? ""));
                root.Add(new XAttribute("Description", page.Properties.Description ?? ""));
                root.Add(new XAttribute("Fill", page.Properties.Page_Fill));
                root.Add(new XAttribute("Height", page.Properties.Page_Height));
                root.Add(new XAttribute("Width", page.Properties.Page_Width));
            }
            foreach (UIElement element in Children)
            {
                // Info boxes and combs are written inside their component or module.
                if (element is DC_Component_Info || element is DC_Modul_Info || element is DC_Component_Comb) continue;
                if (element is DC_EdgeLine edgeLine) root.Add(edgeLine.XSave());
                else if (element is IDrawingElement drawing) root.Add(drawing.XSaveTrash());
                else if (element is DC_Layout layout) root.Add(layout.XSave());
            }
            return root;
        }

        /// <summary>
        /// Writes the open page back to PAGE_PATH.
        /// </summary>
        public void Save_Executed()
        {
            if (page == null || string.IsNullOrEmpty(PAGE_PATH)) return;
            XSave().Save(PAGE_PATH);
            Save_Database();
        }

        /// <summary>
        /// Writes the rows of the page's components, modules and descriptions (with their
        /// datapoints, wires, interfaces, articles, IOs and paragraphs) into the project database.
        /// Pages opened without a project page (templates, libraries) have no rows.
        /// </summary>
        private void Save_Database()
        {
            if (string.IsNullOrEmpty(PAGE_ID) || G_Database.G == null) return;
            var components = Children.OfType<DC_Component>().ToList();
            var moduls = Children.OfType<DC_Modul>().ToList();
            var descriptions = Children.OfType<DC_Description>().ToList();

            G_Database.G.DeleteAndSavePage(PAGE_ID,
                components.Select(x => x.GetComponent(PAGE_ID)).ToList(),
                components.SelectMany(x => x.Datapoints).ToList(),
                components.SelectMany(x => x.Wire).ToList(),
                components.SelectMany(x => x.Interfaces).Concat(moduls.SelectMany(x => x.Interfaces)).ToList(),
                components.SelectMany(x => x.HArticle).Concat(moduls.SelectMany(x => x.HArticle)).ToList(),
                components.SelectMany(x => x.ZArticle).Concat(moduls.SelectMany(x => x.ZArticle)).ToList(),
                moduls.Select(x => x.GetModul(PAGE_ID)).ToList(),
                moduls.SelectMany(x => x.Modul_IOs).ToList(),
                descriptions.Select(x => x.GetDescription(PAGE_ID)).ToList(),
                descriptions.SelectMany(x => x.Paragraphs).ToList());
        }

        /// <summary>
        /// Removes the selected elements; undo restores them from the trash.
        /// </summary>
        public void Delete_Executed()
        {
            TrashService.GenerateTrashNumber();
            TrashService.AddTrash("delete");
            foreach (ISelect item in SelectionService.CurrentSelection.ToList())
            {
                if (item is DC_Page) continue;
                item.GetType().GetMethod("Remove_Geometry")?.Invoke(item, null);
                Children.Remove(item as UIElement);
            }
            SelectionService.ClearSelection();
            UpdateEdges();
        }

        /// <summary>
        /// Hides the overlay of the page (before exporting or printing).
        /// </summary>
        public void Overlay_False_Executed()
        {
            OverlayVisible = false;
            if (page != null)
            {
                page.Properties.Overlay_Visible = false;
            }
        }

        /// <summary>
        /// Prints the open page through Printing with the canvas' header values and appends it to
        /// docX.
        /// </summary>
        public void Print_Command(int SelectedFileTypeIndex, ref PdfDocument docX)
        {
            Printing printing = new Printing(InfoWireVisible, InfoInterfaceVisible, InfoHArticleVisible, InfoDatapointVisible, InfoZArticleVisible, InfoModulVisible, InfoParagraphVisible, CombVisible, InfoSize);
            foreach (var property in typeof(Printing).GetProperties())
            {
                if (property.PropertyType != typeof(string) || !property.CanWrite) continue;
                if (!property.Name.StartsWith("PAGE_") && !property.Name.StartsWith("KEY_")) continue;
                var own = typeof(SchemaCanvas).GetProperty(property.Name);
                if (own != null)
                {
                    property.SetValue(printing, own.GetValue(this));
                }
            }
            printing.PAGE_DATAPOINTS_LIST = PAGES_ASP;
            printing.PAGE_INDEX = PAGES_PROJECT;
            printing.DATAPOINTS_MODULINFO = MODULINFO_DATAPOINTS;
            printing.Open();
            printing.Print(SelectedFileTypeIndex, ref docX);
        }

        #endregion

        #region | Moving the selection |

        private Point? moveStart;

        /// <summary>
        /// Starts moving the selected elements with the mouse (called on a press on a selected
        /// element); the old points go to the trash first, so Undo puts them back.
        /// </summary>
        public void Begin_Move(Point _start)
        {
            TrashService.GenerateTrashNumber();
            TrashService.AddTrash("move");
            moveStart = Snap(_start);
            Focus();
            CaptureMouse();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (moveStart == null || e.LeftButton != MouseButtonState.Pressed) return;
            Point now = Snap(e.GetPosition(this));
            Vector delta = now - moveStart.Value;
            if (delta.X == 0 && delta.Y == 0) return;
            moveStart = now;

            foreach (IDrawingElement element in SelectionService.CurrentSelection.OfType<IDrawingElement>())
            {
                if (element is DC_EdgeLine) continue;
                foreach (DC_Point point in element.Points)
                {
                    point.PositionPoint = point.PositionPoint + delta;
                }
            }
            if (SelectionService.CurrentSelection.OfType<DC_Edge>().Any())
            {
                UpdateEdges();
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (wireStart != null)
            {
                ReleaseMouseCapture();
                DC_Edge end = EdgeOf(InputHitTest(e.GetPosition(this)));
                if (end == null || end == wireStart) SelectionService.SelectItem(wireStart);
                else Record_Add(new List<object> { new DC_EdgeLine(this, wireStart, end) });
                wireStart = null;
                return;
            }
            if (moveStart == null) return;
            moveStart = null;
            ReleaseMouseCapture();
        }

        #endregion

        #region | Wires |

        private DC_Edge wireStart;

        /// <summary>
        /// A press on an edge that is not selected (nor locked) starts a wire, a selected edge
        /// moves; the release on another edge draws the wire, a release elsewhere only selects
        /// the edge. The wire clears the selection, so no selected edge's handle covers its end.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            wireStart = Keyboard.Modifiers == ModifierKeys.None ? EdgeOf(e.OriginalSource) : null;
            if (wireStart == null || wireStart.IsSelected || wireStart.IsLocked)
            {
                wireStart = null;
                return;
            }
            SelectionService.ClearSelection();
            Focus();
            CaptureMouse();
            e.Handled = true;
        }

        private static DC_Edge EdgeOf(object _source)
        {
            DependencyObject element = _source as DependencyObject;
            while (element is Visual && element is not DC_Edge)
            {
                element = VisualTreeHelper.GetParent(element);
            }
            return element as DC_Edge;
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
