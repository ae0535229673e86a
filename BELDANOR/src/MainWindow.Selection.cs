/*
 * Keeps a multi-selection on the schema canvas in step with the one object whose properties are
 * being edited, and opens a project folder into the project tree.
 * Selectionsservice_CurrentObjekt_Changed handles PropertyChanged from the current object's
 * Properties, and for a DC_Component also from its PositionValues. On each change it marks the
 * project as changed and uses reflection to copy the named property onto every selected object of
 * the same kind. SelectionServiceClearPropertyChanged detaches that handler again, so it has to
 * run while Selectionsservice_CurrentObjekt still holds the object being left.
 * Docking_Projektbaum_OpenStart_Click checks a folder for project files, has IF_UPDATE check the
 * database, writes or reports a UserLock.txt lock file, and then loads the tree, showing any
 * exception in a message box.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using MahApps.Metro.Controls;
using BELDANOR.Schema;
using System.IO;
using System.Windows.Interop;
using System.ComponentModel;
using System.Reflection;
using BELDANOR.DragDrop;
using Spire.Xls;
using Spire.Doc;
using BELDANOR.StyleMessageBox;
using BELDANOR.Classes;
using System.Windows.Media.TextFormatting;
using Spire.Pdf;
using System.Windows.Documents.Serialization;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Security.Policy;
using System.Security.Cryptography;
using BELDANOR.Converters;
using Microsoft.Win32;
using System.Text.Json;
using Newtonsoft.Json;
using SharpVectors.Converters;
using System.Data.SQLite;
using System.Windows.Media.Media3D;

namespace BELDANOR
{
    public partial class MainWindow : MetroWindow, INotifyPropertyChanged, IDropTarget
    {
        #region Auswahl Events
        /// <summary>
        /// Detaches Selectionsservice_CurrentObjekt_Changed from the current object's
        /// Properties.PropertyChanged, and for a DC_Component also from
        /// PositionValues.PropertyChanged. Each branch builds a fresh delegate, and removal still
        /// matches the attached one because delegates to the same method on the same instance
        /// compare equal. The field itself is not cleared. A caller switching the selection must
        /// call this before assigning the new object. Otherwise the old object keeps raising into
        /// the handler, which would then copy values read from the new object.
        /// </summary>
        void SelectionServiceClearPropertyChanged() {
            // With nothing selected there is nothing to detach, and the method returns without
            // doing anything.
            if (this.Selectionsservice_CurrentObjekt != null)
            {
                // Types are compared exactly rather than with is, so an instance of a class
                // derived from one of these types matches no branch and is not detached here.
                // Because an object has one runtime type, at most one branch matches. DC_Page has
                // a branch here but none in the change handler, so edits on a page only set the
                // Changes flag there.
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Page))
                {
                    // The exact type test just above guarantees that the as cast yields a non-null
                    // reference.
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Page);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Component))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Component);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                    // DC_Component is the only type with a second source. Its PositionValues are
                    // detached as well, which matches the handler: it copies PositionValues
                    // properties only in the DC_Component branch.
                    CanvasObject.PositionValues.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Description))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Description);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Line))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Line);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Component_Comb))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Component_Comb);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_EdgeLine))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_EdgeLine);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Edge))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Edge);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Xaml))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Xaml);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Group))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Group);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Image))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Image);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_SVG))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_SVG);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Path))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Path);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Textbox))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Textbox);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Annotation))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Annotation);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Label))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Label);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Polyline))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Polyline);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Hyperlink))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Hyperlink);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Combined))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Combined);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Ellipse))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Ellipse);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Rectangle))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Rectangle);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Component_Info))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Component_Info);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                // Apart from DC_Page, the types handled here are the same set the change handler
                // below tests for, so each object it can react to is also detached here.
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Modul))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Modul);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
                if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Modul_Info))
                {
                    var CanvasObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Modul_Info);
                    CanvasObject.Properties.PropertyChanged -= new PropertyChangedEventHandler(Selectionsservice_CurrentObjekt_Changed);
                }
            }
        }
        /// <summary>
        /// Propagates one property change from the current object to the rest of the selection. The
        /// source value is read from Selectionsservice_CurrentObjekt rather than from sender, which
        /// lets the same handler serve both the Properties and the PositionValues of a
        /// DC_Component. Example: three DC_Line objects are selected and the current one's
        /// Properties raises a change for a property name. That property is read once on the
        /// current line and its value is set on all three, including the current line if it is part
        /// of the selection.
        /// </summary>
        void Selectionsservice_CurrentObjekt_Changed(object sender, PropertyChangedEventArgs e)
        {
            string Propertyname = e.PropertyName;
            // The project is marked as changed before any type test. Even a change on a type with
            // no branch below, such as DC_Page, sets the flag.
            G_ProjectCache.G.Changes = true;
            //Auswahl Component
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Component))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Component);
                // OfType keeps only selected items of the given class or a class derived from it,
                // so other kinds of objects in a mixed selection are skipped. The outer test, in
                // contrast, requires the exact runtime type of the current object.
                foreach (BELDANOR.Schema.DC_Component component in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Component>())
                {
                    // Both lookups use the selected component's own types. A name found on
                    // Properties is copied from the current component's Properties, and a name
                    // found on PositionValues from its PositionValues. A name found on both is
                    // copied twice, and a name found on neither leaves that component unchanged.
                    var C_Property = component.Properties.GetType().GetProperty(Propertyname);
                    var C_PositionValues = component.PositionValues.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        // In this branch the source value is read inside the loop, once per
                        // selected component and only after the name has resolved on that
                        // component. The other types read it once before their loops.
                        var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                        C_Property.SetValue(component.Properties, TempProperty, null);
                    }
                    if (C_PositionValues != null)
                    {
                        // Position values travel separately from Properties. A move or resize
                        // reported by the current component's PositionValues reaches the other
                        // selected components through this pass.
                        var TempProperty = currentObject.PositionValues.GetType().GetProperty(Propertyname).GetValue(currentObject.PositionValues, null);
                        C_PositionValues.SetValue(component.PositionValues, TempProperty, null);
                    }
                }
            }
            //Auswahl Beschreibung
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Description))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Description);
                // The value is read once, before the loop. If the name is not a property of
                // currentObject.Properties, GetProperty returns null and the call throws.
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                // Only objects of the current object's class are updated. A selected DC_Line, for
                // example, is left untouched by a change made on a description.
                foreach (BELDANOR.Schema.DC_Description description in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Description>())
                {
                    var C_Property = description.Properties.GetType().GetProperty(Propertyname);
                    // A selected description whose Properties type lacks the name is skipped
                    // without an error.
                    if (C_Property != null)
                    {
                        C_Property.SetValue(description.Properties, TempProperty, null);
                    }
                }
            }
            // Each remaining branch follows the description pattern. It reads the value once from
            // the current object, then sets it on each selected object of that type whose
            // Properties has a property with the same name.
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Line))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Line);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Line line in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Line>())
                {
                    var C_Property = line.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(line.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_EdgeLine))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_EdgeLine);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_EdgeLine edgeline in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_EdgeLine>())
                {
                    var C_Property = edgeline.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(edgeline.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Xaml))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Xaml);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Xaml xaml in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Xaml>())
                {
                    var C_Property = xaml.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(xaml.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Group))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Group);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Group group in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Group>())
                {
                    var C_Property = group.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(group.Properties, TempProperty, null);
                    }
                }
            }
            // For edges the copy works the same way, but a canvas call follows the loop.
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Edge))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Edge);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Edge edge in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Edge>())
                {
                    var C_Property = edge.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(edge.Properties, TempProperty, null);
                    }
                }
                // UpdateEdges runs once after every selected edge has received the new value, not
                // once per edge. Edges are the only type followed by such a call.
                schemaCanvas.UpdateEdges();
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Image))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Image);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Image image in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Image>())
                {
                    var C_Property = image.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(image.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_SVG))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_SVG);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_SVG svg in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_SVG>())
                {
                    var C_Property = svg.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(svg.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Path))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Path);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Path path in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Path>())
                {
                    var C_Property = path.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(path.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Annotation))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Annotation);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Annotation annotation in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Annotation>())
                {
                    var C_Property = annotation.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(annotation.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Textbox))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Textbox);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Textbox textbox in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Textbox>())
                {
                    var C_Property = textbox.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(textbox.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Label))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Label);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Label label in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Label>())
                {
                    var C_Property = label.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(label.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Polyline))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Polyline);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Polyline polyline in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Polyline>())
                {
                    var C_Property = polyline.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(polyline.Properties, TempProperty, null);
                    }
                }
            }
            // Only DC_Component has the PositionValues pass, so for a DC_Component_Comb only
            // Properties values are copied.
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Component_Comb))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Component_Comb);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Component_Comb comb in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Component_Comb>())
                {
                    var C_Property = comb.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(comb.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Combined))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Combined);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Combined combined in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Combined>())
                {
                    var C_Property = combined.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(combined.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Hyperlink))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Hyperlink);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Hyperlink hyperlink in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Hyperlink>())
                {
                    var C_Property = hyperlink.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(hyperlink.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Ellipse))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Ellipse);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Ellipse ellipse in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Ellipse>())
                {
                    var C_Property = ellipse.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(ellipse.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Rectangle))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Rectangle);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Rectangle rectangle in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Rectangle>())
                {
                    var C_Property = rectangle.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(rectangle.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Component_Info))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Component_Info);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Component_Info Component_Info in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Component_Info>())
                {
                    var C_Property = Component_Info.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(Component_Info.Properties, TempProperty, null);
                    }
                }
            }
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Modul))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Modul);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Modul DC_Modul in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Modul>())
                {
                    var C_Property = DC_Modul.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(DC_Modul.Properties, TempProperty, null);
                    }
                }
            }
            // The branches test mutually exclusive exact types, so at most one of them runs for a
            // given change.
            if (this.Selectionsservice_CurrentObjekt.GetType() == typeof(BELDANOR.Schema.DC_Modul_Info))
            {
                var currentObject = (this.Selectionsservice_CurrentObjekt as BELDANOR.Schema.DC_Modul_Info);
                var TempProperty = currentObject.Properties.GetType().GetProperty(Propertyname).GetValue(currentObject.Properties, null);
                foreach (BELDANOR.Schema.DC_Modul_Info DC_Modul_Info in schemaCanvas.SelectionService.CurrentSelection.OfType<BELDANOR.Schema.DC_Modul_Info>())
                {
                    var C_Property = DC_Modul_Info.Properties.GetType().GetProperty(Propertyname);
                    if (C_Property != null)
                    {
                        C_Property.SetValue(DC_Modul_Info.Properties, TempProperty, null);
                    }
                }
            }
        }
        #endregion
        private void Docking_Schema_Grafisch_FloatingPropertiesUpdated(object sender, EventArgs e)
        {

        }
        #region Projektbaum
        /// <summary>
        /// Opens the project stored in the folder Path. The steps run in a fixed order: the tree is
        /// cleared, the path is stored globally, and the folder is checked for project files. Then
        /// the database is checked through IF_UPDATE, the user lock is handled, and only then is
        /// the tree loaded. If any step before the load throws, control goes to the catch block and
        /// the tree stays cleared.
        /// </summary>
        private void Docking_Projektbaum_OpenStart_Click(string Path)
        {
            // This call runs outside the try block. An exception from clearing the tree goes
            // straight to the caller, without the error box and without the cursor reset.
            Docking_Projektbaum_ClearTree();
            try
            {
                String CurrentFilePath = "";
                CurrentFilePath = Path;
                // The path is stored before the file check, so G_ProjectCache.G.Path holds the new
                // folder even when the check below rejects it. The check fails only when both
                // Database.db3 and Project.beldanor are missing. A folder containing only
                // Project.beldanor, for example, passes on to the update step.
                G_ProjectCache.G.Path = Path;
                //Prüfen ob DB3 Datei vorhanden ist
                if (System.IO.File.Exists(CurrentFilePath + "\\" + "Database.db3") == false && System.IO.File.Exists(CurrentFilePath + "\\" + "Project.beldanor") == false)
                {
                    // The title and text come from the language converter, looked up by their
                    // resource keys.
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), if_languageConverter.ConvertInCode("LANG.IC.ProjectFilesNotFound"), XMessageBoxType.Error);
                    // The return below leaves the try block and skips the cursor reset at the end
                    // of the method, so the cursor has to be reset here.
                    Mouse.OverrideCursor = null;
                    return;
                }
                //Prüfen ob Datenbank aktuell ist und Repariere sie gegebenenfalls
                using (IF_UPDATE IFUpdate = new IF_UPDATE())
                {
                    // The IF_UPDATE instance serves this one check and is disposed when the using
                    // block ends. It only runs for folders that passed the file check above.
                    IFUpdate.UpdateTree_CheckUpDate(CurrentFilePath);
                }
                // UserLock
                if (System.IO.File.Exists(CurrentFilePath + "\\UserLock.txt"))
                {
                    // ReadLine drops line breaks, so all lines of the lock file are joined with
                    // nothing between them. A lock written by this method holds one line with the
                    // user name, which then appears unchanged. The loop ends when ReadLine returns
                    // null at the end of the file, and an empty lock file leaves TempVar empty.
                    string TempVar = "";
                    using (StreamReader Reader = System.IO.File.OpenText(CurrentFilePath + "\\UserLock.txt"))
                    {
                        string LineString = "";
                        while ((LineString = Reader.ReadLine()) != null)
                        {
                            TempVar += LineString;
                        }
                    }
                    // The warning shows the localized text, a line break, and then the lock
                    // contents. This branch neither writes the lock nor sets ProjectEditor, and
                    // the project tree is still loaded after it.
                    XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Warning"), if_languageConverter.ConvertInCode("LANG.IC.ProjectFileAlreadyInUse") + "\n" + TempVar, XMessageBoxType.Information);
                }
                else
                {
                    // ProjectEditor becomes true only here, in the branch where this method
                    // creates the lock file.
                    ProjectEditor = true;
                    // CreateText overwrites any file with this name. It is reached only when no
                    // lock file exists, so the lock holds one line with the user name.
                    using (StreamWriter Writer = System.IO.File.CreateText(CurrentFilePath + "\\UserLock.txt"))
                    {
                        // The lock records G_Settings.G.Lic_User. The warning branch above reads
                        // this value back and shows it when another open of the same folder finds
                        // the file.
                        Writer.WriteLine(G_Settings.G.Lic_User);
                    }
                }
                //Projektbaum neu laden
                Docking_Projektbaum_LoadTree();
            }
            catch (Exception ex)
            {
                // The cursor is reset before the error box appears, so the box does not show under
                // an override cursor.
                Mouse.OverrideCursor = null;
                // ex.ToString() includes the exception type, message, stack trace and any inner
                // exceptions, not just the message.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
            // Reached after a normal run and after the catch block, but not after the early return
            // for a folder without project files, which resets the cursor itself.
            Mouse.OverrideCursor = null;
        }

        #endregion
    }
}
