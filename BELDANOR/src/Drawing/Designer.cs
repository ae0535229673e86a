using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Xml.Linq;
using BELDANOR.Drawing.Elements;
using BELDANOR.Enums;
using BELDANOR.References;
using BELDANOR.Sql;

namespace BELDANOR.Drawing
{
    /// <summary>
    /// The newer generation's canvas host. The elements draw their Visual onto CanvasBoard, info
    /// and dock boxes onto CanvasInfoDock, and selection marks and move handles onto CanvasHost,
    /// all three stacked in one board of the page's size. The designer keeps the page's elements,
    /// their selection and the undo history (TrashService), and the page's settings and
    /// references the elements read while they draw.
    /// </summary>
    public class Designer : UserControl
    {
        private readonly Grid Board;
        private Point MoveStart;
        private bool MoveActive;

        public Designer()
        {
            Elements = new ObservableCollection<IElement>();
            SelectionService = new SelectionService(this);
            TrashService = new TrashService(this);
            DefaultPage = new xPage();
            PageReference = new PageReference();
            ComponentProjectReference = new ObservableCollection<RefComponent>();
            ComponentAspReference = new ObservableCollection<RefComponent>();
            LoopReferences = new List<RefLoop>();
            Mode = DesignerMode.Normal;

            CanvasBoard = new Canvas { Background = Brushes.White, ClipToBounds = true };
            CanvasInfoDock = new Canvas();
            CanvasHost = new Canvas();

            Board = new Grid { Width = DefaultPage.Width, Height = DefaultPage.Height };
            Board.Children.Add(CanvasBoard);
            Board.Children.Add(CanvasInfoDock);
            Board.Children.Add(CanvasHost);
            Board.MouseLeftButtonDown += Board_MouseLeftButtonDown;
            Board.MouseMove += Board_MouseMove;
            Board.MouseLeftButtonUp += Board_MouseLeftButtonUp;

            Content = new ScrollViewer
            {
                Content = Board,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                Background = Brushes.LightGray,
            };
            Focusable = true;
            KeyDown += Designer_KeyDown;
        }

        #region Properties

        /// <summary>
        /// Id of the page open in the designer; every element writes it into its record.
        /// </summary>
        public Guid Pid { get; set; }

        public DesignerMode Mode { get; set; }

        /// <summary>
        /// True while the selection is dragged: the visuals then carry the drag as a
        /// TranslateTransform, which the dock and info boxes add to their leader lines.
        /// </summary>
        public bool Move { get; set; }

        public ObservableCollection<IElement> Elements { get; }

        public Canvas CanvasBoard { get; }

        public Canvas CanvasInfoDock { get; }

        public Canvas CanvasHost { get; }

        public SelectionService SelectionService { get; }

        internal TrashService TrashService { get; }

        /// <summary>
        /// The page's settings; the board takes the page's size.
        /// </summary>
        public xPage DefaultPage
        {
            get => defaultPage;
            set
            {
                defaultPage = value;
                if (Board != null && value != null)
                {
                    Board.Width = value.Width;
                    Board.Height = value.Height;
                }
            }
        }
        private xPage defaultPage;

        public PageReference PageReference { get; set; }

        /// <summary>
        /// The components of the whole project and of the page's station (ASP), which cables,
        /// annotations and info boxes look their linked components up in.
        /// </summary>
        public ObservableCollection<RefComponent> ComponentProjectReference { get; set; }

        public ObservableCollection<RefComponent> ComponentAspReference { get; set; }

        /// <summary>
        /// The loop references of the page, built by Loops_References.
        /// </summary>
        public List<RefLoop> LoopReferences { get; private set; }

        #endregion

        #region Host

        /// <summary>
        /// Redraws one element: its new Visual takes the place of the old one on the board, and its
        /// selection mark and handles follow.
        /// </summary>
        public void Host_Single_Update(IElement element)
        {
            if (element == null || !Elements.Contains(element)) return;

            UIElement old = element.Visual;
            int index = old != null ? CanvasBoard.Children.IndexOf(old) : -1;
            element.GetVisual();
            if (!ReferenceEquals(old, element.Visual))
            {
                if (index >= 0)
                {
                    CanvasBoard.Children.RemoveAt(index);
                    if (element.Visual != null) CanvasBoard.Children.Insert(index, element.Visual);
                }
                else if (element.Visual != null && !CanvasBoard.Children.Contains(element.Visual))
                {
                    CanvasBoard.Children.Add(element.Visual);
                }
            }
            element.Host_Update();
            element.MovePoints_Update();
        }

        /// <summary>
        /// Adds an element to the page and draws it. With trash, adding it becomes an undo step.
        /// </summary>
        public void Host_Single_Add(IElement element, bool trash)
        {
            if (element == null || Elements.Contains(element)) return;
            if (trash)
            {
                TrashService.NewIndex();
                TrashService.Add(element.Uid, element.GetType(), TashFunction.Add, "", null, null);
            }
            element.Sequence = Elements.Count;
            Elements.Add(element);
            element.GetVisual();
            if (element.Visual != null && !CanvasBoard.Children.Contains(element.Visual)) CanvasBoard.Children.Add(element.Visual);
        }

        /// <summary>
        /// Takes an element off the page. With trash, its record is kept so undo adds it back; with
        /// newIndex, the deletion starts its own undo step.
        /// </summary>
        public void Host_Single_Delete(IElement element, bool trash, bool newIndex)
        {
            if (element == null) return;
            if (trash)
            {
                if (newIndex) TrashService.NewIndex();
                TrashService.Add(element.Uid, element.GetType(), TashFunction.Delete, "", Board_Element_GetXml(element), typeof(XElement));
            }
            SelectionService.RemoveFromSelection(element);
            element.Host_Remove();
            element.MovePoints_Remove();
            element.Remove();
            if (element.Visual != null) CanvasBoard.Children.Remove(element.Visual);
            Elements.Remove(element);
        }

        /// <summary>
        /// Adds a dock or info box that an element made for itself (a device's contact dock): it
        /// belongs to the page like any element, but is no undo step of its own.
        /// </summary>
        public void Host_DockInfo_Create(IElement element)
        {
            Host_Single_Add(element, false);
        }

        /// <summary>
        /// Undo of an add: the element goes without a new undo record.
        /// </summary>
        public void Host_TrashService_Delete(IElement element)
        {
            Host_Single_Delete(element, false, false);
        }

        /// <summary>
        /// Undo of a delete or update: the element is rebuilt from its stored record.
        /// </summary>
        public void Host_TrashService_Add(XElement xml)
        {
            if (xml == null) return;
            IElement element = Board_Element_Create(new SqlElement(xml), 0, 0);
            if (element != null) Host_Single_Add(element, false);
        }

        #endregion

        #region Board

        /// <summary>
        /// The element's full record with its own Uid, so that an element rebuilt from it (undo)
        /// keeps the identity the later undo records refer to.
        /// </summary>
        public XElement Board_Element_GetXml(IElement element)
        {
            XElement xml = element.GetXml();
            xml.SetAttributeValue("uid", element.Uid.ToString());
            return xml;
        }

        /// <summary>
        /// Builds the element a record describes, moved by offsetX and offsetY. Types without an
        /// element of their own give null.
        /// </summary>
        public IElement Board_Element_Create(SqlElement sql, double offsetX, double offsetY)
        {
            IElement element = sql.Type switch
            {
                xType.xLine => new xLine(this, sql, offsetX, offsetY),
                xType.xRectangle => new xRectangle(this, sql, offsetX, offsetY),
                xType.xPolyline => new xPolyline(this, sql, offsetX, offsetY),
                xType.xCircle => new xCircle(this, sql, offsetX, offsetY),
                xType.xCloud => new xCloud(this, sql, offsetX, offsetY),
                xType.xCurve => new xCurve(this, sql, offsetX, offsetY),
                xType.xBezier => new xBezier(this, sql, offsetX, offsetY),
                xType.xEdge => new xEdge(this, sql, offsetX, offsetY),
                xType.xTape => new xTape(this, sql, offsetX, offsetY),
                xType.xPathFixed => new xPathFixed(this, sql, offsetX, offsetY),
                xType.xRemark => new xRemark(this, sql, offsetX, offsetY),
                xType.xAnnotation => new xAnnotation(this, sql, offsetX, offsetY),
                xType.xTextbox => new xTextbox(this, sql, offsetX, offsetY),
                xType.xCable => new xCable(this, sql, offsetX, offsetY),
                xType.xCombine => new xCombine(true, this, sql, offsetX, offsetY),
                xType.xGroup => new xGroup(this, sql, offsetX, offsetY),
                xType.xComponent => new xComponent(this, sql, offsetX, offsetY),
                xType.xDescription => new xDescription(this, sql, offsetX, offsetY),
                xType.xLpDuct => new xLpDuct(this, sql, offsetX, offsetY),
                xType.xLpDefinition => new xLpDefinition(this, sql, offsetX, offsetY),
                xType.xDefinition => new xDefinition(this, sql, offsetX, offsetY),
                xType.xLpCable => new xLpCable(this, sql, offsetX, offsetY),
                xType.xLpComponent => new xLpComponent(this, sql, offsetX, offsetY),
                xType.xLpModul => new xLpModul(this, sql, offsetX, offsetY),
                xType.xLpModulExt => new xLpModulExt(this, sql, offsetX, offsetY),
                xType.xLpDevice => new xLpDevice(this, sql, offsetX, offsetY),
                xType.xLpDeviceExt => new xLpDeviceExt(this, sql, offsetX, offsetY),
                _ => null,
            };
            return element;
        }

        /// <summary>
        /// Renders the page as it stands into a one-page PDF (through XPS), without selection marks
        /// and handles.
        /// </summary>
        public Spire.Pdf.PdfDocument Board_Print()
        {
            DesignerMode mode = Mode;
            SelectionService.ClearSelection();
            Mode = DesignerMode.Print;
            foreach (IElement element in Elements.ToList()) Host_Single_Update(element);
            CanvasHost.Visibility = Visibility.Collapsed;

            Board.Measure(new Size(Board.Width, Board.Height));
            Board.Arrange(new Rect(0, 0, Board.Width, Board.Height));
            Board.UpdateLayout();

            MemoryStream stream = new MemoryStream();
            Package package = Package.Open(stream, FileMode.Create, FileAccess.ReadWrite);
            XpsDocument xpsDoc = new XpsDocument(package);
            XpsDocumentWriter writer = XpsDocument.CreateXpsDocumentWriter(xpsDoc);
            writer.Write(Board);
            xpsDoc.Close();
            package.Close();

            Spire.Pdf.PdfDocument document = new Spire.Pdf.PdfDocument();
            stream.Position = 0;
            document.LoadFromXPS(stream);

            CanvasHost.Visibility = Visibility.Visible;
            Mode = mode;
            foreach (IElement element in Elements.ToList()) Host_Single_Update(element);
            return document;
        }

        #endregion

        #region Selection

        /// <summary>
        /// Refreshes the marks and handles of the selected elements after their points changed.
        /// </summary>
        public void Selection_Points_Update()
        {
            foreach (IElement element in SelectionService.CurrentSelection.OfType<IElement>())
            {
                element.Host_Update();
                element.MovePoints_Update();
            }
        }

        /// <summary>
        /// Puts an element at a place in the drawing order (undo of an order change).
        /// </summary>
        public void Selection_MoveToIndex(IElement element, int index)
        {
            int old = Elements.IndexOf(element);
            if (old < 0) return;
            index = Math.Max(0, Math.Min(index, Elements.Count - 1));
            Elements.Move(old, index);
            if (element.Visual != null && CanvasBoard.Children.Contains(element.Visual))
            {
                CanvasBoard.Children.Remove(element.Visual);
                CanvasBoard.Children.Insert(Math.Min(index, CanvasBoard.Children.Count), element.Visual);
            }
            for (int i = 0; i < Elements.Count; i++) Elements[i].Sequence = i;
        }

        /// <summary>
        /// Deletes the selected, unlocked elements as one undo step.
        /// </summary>
        public void Selection_Delete()
        {
            List<IElement> selected = SelectionService.CurrentSelection.OfType<IElement>().Where(e => !e.Locked).ToList();
            if (selected.Count == 0) return;
            TrashService.NewIndex();
            foreach (IElement element in selected) Host_Single_Delete(element, true, false);
        }

        /// <summary>
        /// Starts dragging the selection from a board point.
        /// </summary>
        public void Selection_Move_Start(Point start)
        {
            MoveStart = start;
            MoveActive = true;
            Board.CaptureMouse();
        }

        /// <summary>
        /// Sets one property of an element through reflection as one part of the current undo
        /// step: the old value is recorded first. The caller opens the step with NewIndex.
        /// </summary>
        public void ElementSetProperty(IElement element, string property, object value)
        {
            PropertyInfo info = element.GetType().GetProperty(property);
            if (info == null || !info.CanWrite) return;
            TrashService.Add(element.Uid, element.GetType(), TashFunction.Property, property, info.GetValue(element), info.PropertyType);
            info.SetValue(element, value);
        }

        /// <summary>
        /// Rounds a board point to the page's snap grid.
        /// </summary>
        public Point Snap(Point point)
        {
            double snap = DefaultPage.Snap;
            if (snap <= 0) return point;
            return new Point(Math.Round(point.X / snap) * snap, Math.Round(point.Y / snap) * snap);
        }

        #endregion

        #region Info and dock

        /// <summary>
        /// Rewrites the text of every component info box (after the components' data changed).
        /// </summary>
        public void Info_Update()
        {
            foreach (xComponentInfo info in Elements.OfType<xComponentInfo>().ToList())
            {
                info.UpdateText();
                Host_Single_Update(info);
            }
        }

        /// <summary>
        /// Redraws every component dock (after the components' data changed).
        /// </summary>
        public void Dock_Update()
        {
            foreach (xComponentDock dock in Elements.OfType<xComponentDock>().ToList())
            {
                Host_Single_Update(dock);
            }
        }

        #endregion

        #region Loops

        /// <summary>
        /// Builds the loop references of the page from its loop elements, on this page's reference,
        /// and lets each work out its generated key. With refresh the loop elements are redrawn so
        /// that their labels show the new keys.
        /// </summary>
        public void Loops_References(bool refresh)
        {
            List<RefLoop> references = new List<RefLoop>();
            foreach (ILoopReference loop in Elements.OfType<ILoopReference>().OrderBy(l => l.Sequence).ToList())
            {
                RefLoop reference = loop.GetRefLoop();
                if (reference == null) continue;
                reference.Page = PageReference;
                reference.UpdateGenerated();
                references.Add(reference);
            }
            LoopReferences = references;

            if (refresh)
            {
                foreach (IElement element in Elements.Where(e => e is ILoopReference).ToList()) Host_Single_Update(element);
            }
        }

        /// <summary>
        /// The ports of all combined loop elements (modules, devices) of the page.
        /// </summary>
        public ObservableCollection<RefLpPort> Loops_GetPorts()
        {
            Loops_References(false);
            return new ObservableCollection<RefLpPort>(LoopReferences.OfType<RefLoopCombined>().SelectMany(l => l.LoopPorts));
        }

        /// <summary>
        /// The contacts of all devices of the page.
        /// </summary>
        public ObservableCollection<RefLpContact> Loops_GetContacts()
        {
            Loops_References(false);
            return new ObservableCollection<RefLpContact>(LoopReferences.OfType<RefLpDevice>().SelectMany(l => l.LoopContacts));
        }

        #endregion

        #region Mouse and keys

        /// <summary>
        /// A click on the board selects the topmost element under it (with Ctrl added to the
        /// selection), a double click on it opens its editor, and a click on empty board clears the
        /// selection.
        /// </summary>
        private void Board_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Focus();
            if (Mode != DesignerMode.Normal && Mode != DesignerMode.Draw) return;
            Point point = e.GetPosition(CanvasBoard);
            IElement hit = Elements.Reverse().FirstOrDefault(element => Element_Hit(element, point));

            if (hit == null)
            {
                SelectionService.ClearSelection();
                return;
            }
            if (e.ClickCount == 2)
            {
                hit.Host_DoubleClick();
                return;
            }
            if (Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                if (hit.Selected) SelectionService.RemoveFromSelection(hit);
                else SelectionService.AddToSelection(hit);
            }
            else if (!hit.Selected)
            {
                SelectionService.SelectItem(hit);
            }
            hit.Host_SingleClick();
            Selection_Move_Start(point);
        }

        private static bool Element_Hit(IElement element, Point point)
        {
            System.Windows.Shapes.Path mouse = element.GetMouse();
            if (mouse?.Data == null) return false;
            return mouse.Data.FillContains(point) || mouse.Data.StrokeContains(new Pen(Brushes.Black, 6), point);
        }

        private void Board_MouseMove(object sender, MouseEventArgs e)
        {
            if (!MoveActive || e.LeftButton != MouseButtonState.Pressed) return;
            Vector offset = Snap(e.GetPosition(CanvasBoard)) - Snap(MoveStart);
            if (!Move && offset.Length == 0) return;
            Move = true;
            foreach (IElement element in SelectionService.CurrentSelection.OfType<IElement>().Where(el => !el.Locked))
            {
                if (element.Visual != null) element.Visual.RenderTransform = new TranslateTransform(offset.X, offset.Y);
            }
            // Docks and info boxes draw their leader lines to the moving visuals.
            Docks_Update();
        }

        private void Docks_Update()
        {
            foreach (IElement element in Elements.Where(e => e is xComponentDock || e is xComponentInfo || e is xLpContactDock || e is xMotorDock).ToList())
            {
                Host_Single_Update(element);
            }
        }

        /// <summary>
        /// Ends a drag: the moved elements take the offset into their points, as one undo step.
        /// </summary>
        private void Board_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!MoveActive) return;
            MoveActive = false;
            Board.ReleaseMouseCapture();
            if (!Move) return;

            Vector offset = Snap(e.GetPosition(CanvasBoard)) - Snap(MoveStart);
            List<IElement> moved = SelectionService.CurrentSelection.OfType<IElement>().Where(el => !el.Locked).ToList();
            foreach (IElement element in moved)
            {
                if (element.Visual != null) element.Visual.RenderTransform = Transform.Identity;
            }
            Move = false;
            TrashService.NewIndex();
            foreach (IElement element in moved)
            {
                TrashService.Add(element.Uid, element.GetType(), TashFunction.MovePoint, "Points", Helper.PointSerializer.Serialize(element.Points), typeof(string));
                element.Points = element.Points.Select(p => p + offset).ToList();
            }
            foreach (IElement element in moved) Host_Single_Update(element);
            Docks_Update();
            Selection_Points_Update();
        }

        private void Designer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                Selection_Delete();
                e.Handled = true;
            }
            else if (e.Key == Key.Z && Keyboard.Modifiers.HasFlag(ModifierKeys.Control))
            {
                TrashService.Undo();
                e.Handled = true;
            }
        }

        #endregion
    }
}
