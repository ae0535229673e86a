/*
 * Keeps a short history of canvas edits and reverses the most recent one on request. Each user
 * action becomes a batch of TrashCanItem entries that share one Number. GenerateTrashNumber picks
 * a fresh random Number and drops the oldest batch when more than four exist. AddTrash then
 * records the current selection under that Number as a move, delete, add or order step. UndoTrash
 * takes the batch of the last entry, reverses it on the canvas and removes it from the list.
 * Callers must call GenerateTrashNumber before AddTrash, or the new entries join the previous
 * batch and are undone together with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.Globalization;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Undo store bound to one SchemaCanvas. Entries are only appended at the end, so list order is
    /// recording order: the oldest batch is at index 0 and the newest at the end.
    /// </summary>
    internal class TrashService : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Canvas whose selection AddTrash reads and whose children UndoTrash changes; it is set
        /// once, in the constructor.
        /// </summary>
        SchemaCanvas schemaCanvas;
        /// <summary>
        /// Backing list of undo entries. ClearTrash replaces the whole instance instead of emptying
        /// it, so a reference taken earlier still points at the old list.
        /// </summary>
        private ObservableCollection<TrashCanItem> trashcollection;
        /// <summary>
        /// Returns the backing list, and creates an empty one first if the field is null. The
        /// constructor already fills the field, so the lazy branch runs only if it is null again
        /// later.
        /// </summary>
        public ObservableCollection<TrashCanItem> Trashcollection => 
        trashcollection is null ? 
        trashcollection = new ObservableCollection<TrashCanItem>() : 
        trashcollection;
        /// <summary>
        /// Batch key written into every entry that AddTrash creates. It starts as "0" and
        /// ClearTrash sets it back to "0", so entries recorded before any GenerateTrashNumber call
        /// share that key.
        /// </summary>
        string Number = "0";
        public TrashService(SchemaCanvas canvas)
        {
            schemaCanvas = canvas;
            this.trashcollection = new ObservableCollection<TrashCanItem>();

        }
        /// <summary>
        /// Starts a new undo batch and caps the history. The cap is checked before the new batch
        /// has any entries, because the new Number does not appear in the list yet.
        /// </summary>
        public void GenerateTrashNumber()
        {
            // A new Random is made on each call, and Next() returns a non-negative int below
            // int.MaxValue. Its text becomes the key of the coming batch.
            var rnd = new Random();
            Number = rnd.Next().ToString();
            // Collects each distinct batch key in the list, ignoring repeats, so the count below
            // is a number of batches rather than entries.
            List<string> checknumber = new List<string>();
            foreach (var item in trashcollection)
            {
                if (!checknumber.Contains(item.Number))
                    checknumber.Add(item.Number);
            }


            // Trims only when five or more batches are stored. Example: with batches A to E
            // stored, the count is 5, so batch A is removed and four remain; the next AddTrash
            // then makes five again. So after recording, at most five undo steps are held.
            if (checknumber.Count() > 4)
            { 
                // Index 0 holds the oldest batch because entries are only appended. Every entry
                // with its Number is removed, not just the first one.
                string _lastNumber = trashcollection[0].Number;
                // The list is materialised before removing, because changing an
                // ObservableCollection while enumerating it throws.
                var listSelected = trashcollection.Where(x => x.Number == _lastNumber).ToList();
                foreach (var itemtodelete in listSelected)
                {
                    trashcollection.Remove(itemtodelete);
                }
            }
        }

        /// <summary>
        /// Records one entry per selected IDrawingElement under the current Number, and the
        /// _function text chooses what is stored. An unknown _function adds nothing. Any exception
        /// is caught and dropped, so entries added before a failure stay in the batch.
        /// </summary>
        public void AddTrash(string _function)
        {
            try
            { 
                // With no canvas nothing is recorded, and the call returns without error.
                if (schemaCanvas is not null)
                {
                    var selectedItems = schemaCanvas.SelectionService.CurrentSelection
                        .OfType<IDrawingElement>()
                        .Select(item => item)
                        .ToList();

                    foreach (var _element in selectedItems)
                    {
                        // A move stores each element's point positions so that UndoTrash can put
                        // them back by index. DC_Group elements are left out of move steps.
                        if (_function == "move")
                        {
                            if (_element.GetType() != typeof(DC_Group))
                            {
                                TrashCanItem newItem = new TrashCanItem()
                                {
                                    ID = _element.ID.ToString(),
                                    Data = this.ElementGetPoints(_element),
                                    Object = _element.GetType().ToString(),
                                    Format = "point",
                                    Number = Number,
                                    Function = "move"
                                };

                                trashcollection.Add(newItem);
                            }
                        }

                        // A delete stores the element's XSaveTrash XML, which UndoTrash rebuilds
                        // by its root tag name. DC_Component_Info and DC_Modul_Info elements are
                        // never recorded for delete.
                        if (_function == "delete")
                        {
                            if (_element.GetType() != typeof(DC_Component_Info) && _element.GetType() != typeof(DC_Modul_Info))
                            {
                                TrashCanItem newItem = new TrashCanItem()
                                {
                                    ID = _element.ID.ToString(),
                                    Data = _element.XSaveTrash().ToString(),
                                    Object = _element.GetType().ToString(),
                                    Format = "xml",
                                    Number = Number,
                                    Function = "delete"
                                };
                                trashcollection.Add(newItem);
                            }
                        }

                        // An add needs no data or format. Only the ID is stored, and it is used
                        // later to find the element again.
                        if (_function == "add")
                        {
                            TrashCanItem newItem = new TrashCanItem()
                            {
                                ID = _element.ID.ToString(),
                                Data = "",
                                Object = _element.GetType().ToString(),
                                Format = "",
                                Number = Number,
                                Function = "add"
                            };

                            trashcollection.Add(newItem);
                        }

                        // An order step stores Geometry_Z as text with Format "int"; UndoTrash
                        // reads it back with int.Parse.
                        if (_function == "order")
                        {
                            TrashCanItem newItem = new TrashCanItem()
                            {
                                ID = _element.ID.ToString(),
                                Data = _element.Geometry_Z.ToString(),
                                Object = _element.GetType().ToString(),
                                Format = "int",
                                Number = Number,
                                Function = "order"
                            };

                            trashcollection.Add(newItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Serialises the element's points, in the order of its Points list, as an Element root
        /// holding one Point per point. Example: points (10.5, 3) and (0, -2) give Point texts
        /// "10.5;3" and "0;-2". UndoTrash writes them back to Points[0], Points[1] and so on in the
        /// same order.
        /// </summary>
        string ElementGetPoints(IDrawingElement _element) 
        {
            XElement result = new XElement("Element");
            // The text of each Point is PositionPoint's X and Y in invariant form joined by ';'.
            // UndoTrash splits it on ';' and parses both halves, so the two sides must keep
            // matching formats.
            foreach (var point in _element.Points)
            {
                XElement element = new XElement("Point", point.PositionPoint.X.ToString(CultureInfo.InvariantCulture) + ";" + point.PositionPoint.Y.ToString(CultureInfo.InvariantCulture));
                result.Add(element);
            }
            return result.ToString();
        }
        /// <summary>
        /// Builds the same Element/Point shape as ElementGetPoints. Here, however, each Point's
        /// text is the Point object's own string form rather than the invariant "x;y" pair that
        /// UndoTrash splits.
        /// </summary>
        string ElementSetPoints(IDrawingElement _element)
        {
            XElement result = new XElement("Element");
            foreach (var point in _element.Points)
            {
                XElement element = new XElement("Point", point.PositionPoint);
                result.Add(element);
            }
            return result.ToString();
        }
        /// <summary>
        /// Empties the history by resetting the key to "0" and swapping in a new list. After this,
        /// UndoTrash finds no entries until new ones are recorded.
        /// </summary>
        public void ClearTrash()
        {
            Number = "0";
            this.trashcollection = new ObservableCollection<TrashCanItem>();
        }
        /// <summary>
        /// Reverses the newest batch. The Function of the very last entry decides how all entries
        /// with its Number are treated. If any step throws, the exception is dropped before the
        /// cleanup at the end, so that batch stays in the list.
        /// </summary>
        public void UndoTrash()
        {
            try
            {
                // An empty history makes this a no-op.
                if (trashcollection.Count() > 0)
                {
                    string _lastNumber = trashcollection.Last().Number;
                    string _lastFunction = trashcollection.Last().Function;

                    if (_lastFunction == "move")
                    {
                        // Every entry of the batch is matched against a snapshot of the canvas
                        // children by ID text, so an element that is no longer on the canvas is
                        // skipped.
                        var listSelected = trashcollection.Where(x => x.Number == _lastNumber).ToList();
                        var AllElements = schemaCanvas.Children.OfType<IDrawingElement>().ToList();
                        foreach (var item in listSelected)
                        {
                            foreach (var elt in AllElements.Where(x => x.ID.ToString() == item.ID).ToList())
                            {
                                // Stored points are written back by position: the nth Point goes
                                // to Points[n]. Example:
                                // "<Element><Point>10;20</Point><Point>30;40</Point></Element>"
                                // sets Points[0] to (10,20) and Points[1] to (30,40). If the
                                // element now has fewer points, the index fails and the caught
                                // exception stops the undo.
                                XElement XmlPoints = XElement.Parse(item.Data);
                                int i = 0;
                                foreach (var point in XmlPoints.Elements("Point"))
                                {
                                    string[] _poin = point.Value.Split(';');
                                    // Both halves are parsed with the invariant culture, to match
                                    // how ElementGetPoints wrote them.
                                    elt.Points[i].PositionPoint = new System.Windows.Point(Double.Parse(_poin[0], CultureInfo.InvariantCulture), Double.Parse(_poin[1], CultureInfo.InvariantCulture));
                                    i++;
                                }
                            }
                        }
                    }

                    // Rebuilds deleted elements from their saved XML in two passes: first every
                    // element is created, then group parents are linked.
                    if (_lastFunction == "delete")
                    {
                        // The selection is cleared first, so nothing selected before the undo
                        // stays selected next to the restored elements.
                        schemaCanvas.SelectionService.ClearSelection();

                        var listSelected = trashcollection.Where(x => x.Number == _lastNumber).ToList();
                        var Restore_Elements = new List<ISelect>();

                        foreach (var item in listSelected)
                        {
                            // The saved element is wrapped in an Elements root so that the
                            // Elements("tag") loops below can find it by its own root name. Each
                            // entry holds one saved element, so at most one loop matches per
                            // entry. A tag none of them lists is not rebuilt.
                            XElement XmlGeo = new XElement("Elements");
                            XElement Selected = XElement.Parse(item.Data);
                            XmlGeo.Add(Selected);
                            // Both offsets stay zero, so the restored elements keep the
                            // coordinates stored in their XML.
                            double _offsetX = 0;
                            double _offsetY = 0;

                            foreach (XElement el in XmlGeo.Elements("Group"))
                            {
                                // Groups are built from the canvas and their XML alone; unlike the
                                // other types, they take no offset or extra arguments.
                                DC_Group drawingElt = new DC_Group(this.schemaCanvas, el);
                                Restore_Elements.Add(drawingElt);
                            }

                            foreach (XElement el in XmlGeo.Elements("Xaml"))
                            {
                                DC_Xaml drawingElt = new DC_Xaml(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Line"))
                            {
                                DC_Line drawingElt = new DC_Line(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Edge"))
                            {
                                DC_Edge drawingElt = new DC_Edge(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Ellipse"))
                            {
                                DC_Ellipse drawingElt = new DC_Ellipse(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Rectangle"))
                            {
                                DC_Rectangle drawingElt = new DC_Rectangle(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Polyline"))
                            {
                                DC_Polyline drawingElt = new DC_Polyline(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Textbox"))
                            {
                                DC_Textbox drawingElt = new DC_Textbox(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Label"))
                            {
                                DC_Label drawingElt = new DC_Label(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Hyperlink"))
                            {
                                DC_Hyperlink drawingElt = new DC_Hyperlink(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("SVG"))
                            {
                                DC_SVG drawingElt = new DC_SVG(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Image"))
                            {
                                DC_Image drawingElt = new DC_Image(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Path"))
                            {
                                DC_Path drawingElt = new DC_Path(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Component"))
                            {
                                DC_Component drawingElt = new DC_Component(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Description"))
                            {
                                DC_Description drawingElt = new DC_Description(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Modul"))
                            {
                                DC_Modul drawingElt = new DC_Modul(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                            foreach (XElement el in XmlGeo.Elements("Combined"))
                            {
                                DC_Combined drawingElt = new DC_Combined(this.schemaCanvas, el, _offsetX, _offsetY, 0, true);
                                Restore_Elements.Add(drawingElt);
                            }
                        }

                        // Parents are linked only after the whole batch has been rebuilt, because
                        // a member may come before its group in the list. The parent is looked up
                        // by Group_ID among the restored DC_Group objects only; if there is no
                        // match, FirstOrDefault gives null.
                        foreach (var Group in Restore_Elements.OfType<DC_Group>().Where(x => x.IsGroup))
                        {
                            Group.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == Group.Group_ID);
                            Group.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Xaml>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Line>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Edge>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Ellipse>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Rectangle>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Polyline>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Textbox>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Label>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Hyperlink>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_SVG>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Image>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Path>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        // Descriptions are refreshed through Update_DC_Description, whereas the
                        // other types use Update_DC_component.
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Description>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_Description();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Component>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Modul>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        foreach (var drawingElt in Restore_Elements.OfType<DC_Combined>().Where(x => x.IsGroup))
                        {
                            drawingElt.Group_DC_Parent = Restore_Elements.OfType<DC_Group>()
                                        .FirstOrDefault(x => x.ID == drawingElt.Group_ID);
                            drawingElt.Update_DC_component();
                        }
                        // WPF's UpdateLayout runs a layout pass at once, so the restored elements
                        // are measured and arranged before this method returns.
                        this.schemaCanvas.UpdateLayout();
                    }

                    if (_lastFunction == "add")
                    {
                        var listSelected = trashcollection.Where(x => x.Number == _lastNumber).ToList();
                        var AllElements = schemaCanvas.Children.OfType<IDrawingElement>().ToList();
                        foreach (var item in listSelected)
                        {
                            // Undoing an add removes every canvas child whose ID matches, with its
                            // handles and tree entry. The item holds no data because only the ID
                            // is needed.
                            foreach (var elt in AllElements.Where(x => x.ID.ToString() == item.ID).ToList())
                            {
                                // The element is dropped from the selection before it is taken off
                                // the canvas.
                                schemaCanvas.SelectionService.RemoveFromSelection(elt as ISelect);
                                // Remove_Geometry is found by reflection on the runtime type and
                                // is called only if that type has a public method of that name;
                                // the ?. skips types without one.
                                elt.GetType().GetMethod("Remove_Geometry")?.Invoke(elt, null);
                                schemaCanvas.Children.Remove(elt as System.Windows.UIElement);
                            }
                        }
                    }

                    if (_lastFunction == "order")
                    {
                        var listSelected = trashcollection.Where(x => x.Number == _lastNumber).ToList();
                        var AllElements = schemaCanvas.Children.OfType<IDrawingElement>().ToList();
                        foreach (var item in listSelected)
                        {
                            // Undoing an order change puts every element with the stored ID back
                            // at the z-index it had when the step was recorded.
                            foreach (var elt in AllElements.Where(x => x.ID.ToString() == item.ID).ToList())
                            {
                                // Uses int.Parse on the text that AddTrash wrote with
                                // Geometry_Z.ToString().
                                elt.Geometry_Z = int.Parse(item.Data);
                            }
                        }
                    }

                    //clean up the current lastnumber functions wich were undo
                    var listDone = trashcollection.Where(x => x.Number == _lastNumber).ToList();
                    // Removes the whole undone batch, using a snapshot taken before removing, so
                    // the next UndoTrash reaches the batch recorded before it. This step is
                    // skipped when an earlier step threw.
                    foreach (var item in listDone)
                    {
                        trashcollection.Remove(item);
                    }

                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Change event required by INotifyPropertyChanged; it is raised only through
        /// OnPropertyChanged.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;


        /// <summary>
        /// Raises PropertyChanged with the given property name, and does nothing when no handler is
        /// attached.
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
                PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
}
