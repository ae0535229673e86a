/*
 * Builds the background of a schema page on a SchemaCanvas. A DC_Page is a Grid that stacks three
 * non-interactive layers: the filled page rectangle, a half-transparent gray overlay and a tiled
 * dot raster. It adds itself to the canvas children at z-index -50. Each page also gets a locked
 * DrawingComponent entry in the canvas TopComponents list, and the two objects are kept in sync
 * through PropertyChanged handlers wired in the constructors. Edits to DC_Page_Properties flow
 * through OnPropertiesChanged into the layers, while a trigger on the DrawingComponent flows
 * through OnPropertyComponentChanged into the canvas SelectionService; Remove_Geometry undoes the
 * handler wiring and the list entry.
 */
using BELDANOR.Drawing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Numerics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Schema
{
    /// <summary>
    /// Elemente für die geometrische Darstellung von DC_Pages. Page ist `dummy` für DC Typ Page.
    /// </summary>
    public class DC_Page : Grid, ISelect, INotifyPropertyChanged
    {
        #region "Property"

        /// <summary>
        /// _Grid ist Grid als Element für Darstellung der Seite
        /// </summary>
        private Grid _Grid = new Grid();

        /// <summary>
        /// Half-transparent gray layer drawn above the page fill; it is shown only while
        /// Properties.Overlay_Visible is true.
        /// </summary>
        private Grid _GridOverlay = new Grid();

        /// <summary>
        /// Holds the raster dot brush built for Properties.Raster; it is shown only while
        /// Properties.Raster_Visible is true.
        /// </summary>
        private Border _Border = new Border();

        private Canvas _CanvasSelect = new Canvas();
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DC_Page"/> class.
        /// Graphik-Modul Page für XMl-Element Page.
        /// </summary>
        public DC_Page(SchemaCanvas _Canvas, XElement _xElement)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);

            // _Canvas is set first because the raster values and the Children and TopComponents
            // additions below all read it.
            this._Canvas = _Canvas;
            // The backing field is written directly, because the IsSelected setter would call
            // OnPropertyChanged, whose "IsSelected" branch dereferences DrawingElement, which
            // stays null until the DrawingComponent is created below.
            isSelected = false;
            // The ID setter raises "ID" through OnPropertyChanged; that path does not touch
            // DrawingElement, so it runs without needing the component yet.
            ID = Guid.NewGuid();

            Properties = new DC_Page_Properties();
            // Each attribute must be present: XElement.Attribute returns null for a missing name,
            // and reading Value on it throws a NullReferenceException, which aborts construction
            // before the page is added to the canvas.
            Properties.Name = _xElement.Attribute("Name").Value;
            Properties.Version = _xElement.Attribute("Version").Value;
            Properties.Description = _xElement.Attribute("Description").Value;
            // ColorConverter accepts color names such as "White" or hex strings such as
            // "#FFFFFFFF"; a string it cannot read makes ConvertFromString throw.
            Properties.Page_Fill = (Color)ColorConverter.ConvertFromString(_xElement.Attribute("Fill").Value);
            // Invariant culture makes "297.5" parse as 297.5 whatever the user's locale, where a
            // comma-decimal culture would otherwise read it differently or fail.
            Properties.Page_Height = double.Parse(_xElement.Attribute("Height").Value, System.Globalization.CultureInfo.InvariantCulture);
            Properties.Page_Width = double.Parse(_xElement.Attribute("Width").Value, System.Globalization.CultureInfo.InvariantCulture);
            // Raster size and visibility come from the canvas, not from the XML, so each page
            // built here starts with the canvas's current raster settings.
            Properties.Raster = _Canvas.SnapFaktor;
            Properties.Raster_Visible = _Canvas.SnapVisible;
            Properties.Overlay_Visible=_Canvas.OverlayVisible;


            // Load_Geometry reads the Properties filled above, so it must come after them.
            Load_Geometry();

            _Canvas.Children.Add(this);

            // The DrawingComponent is the page's entry in the canvas TopComponents list; IsLocked
            // and Zindex -50 match the visual, and Id carries the same Guid as ID in string form.
            DrawingElement = new DrawingComponent
            {
                IsXSelected = IsSelected,
                IsLocked = true,
                Type = "Page",
                Name = Properties.Name,
                Zindex = -50,
                Id = ID.ToString(),
                Image = "pack://application:,,,/Images/DC_Page.png",
            };

            _Canvas.TopComponents.Add(DrawingElement);

            // Handlers are attached last, so the property assignments above raise no
            // OnPropertiesChanged calls during construction.
            Properties.PropertyChanged += OnPropertiesChanged;
            DrawingElement.PropertyChanged += OnPropertyComponentChanged;
        }

        /// <summary>
        /// Builds a page without reading the XML: fixed "Library" texts, white fill and zero size,
        /// so the page layer has no visible area, while raster settings, layers and
        /// DrawingComponent are set up as in the other constructor.
        /// </summary>
        public DC_Page(SchemaCanvas _Canvas, XElement _xElement, string _String)
        {
            VirtualizingPanel.SetIsVirtualizing(this, true);

            this._Canvas = _Canvas;
            isSelected = false;
            ID = Guid.NewGuid();

            Properties = new DC_Page_Properties();
            Properties.Name = "Library";
            Properties.Version = "Library";
            Properties.Description = "Library";
            Properties.Page_Fill = Colors.White;
            Properties.Page_Height = 0;
            Properties.Page_Width = 0;
            Properties.Raster = _Canvas.SnapFaktor;
            Properties.Raster_Visible = _Canvas.SnapVisible;
            Properties.Overlay_Visible = _Canvas.OverlayVisible;


            Load_Geometry();

            _Canvas.Children.Add(this);

            DrawingElement = new DrawingComponent
            {
                IsXSelected = IsSelected,
                IsLocked = true,
                Type = "Page",
                Name = Properties.Name,
                Zindex = -50,
                Id = ID.ToString(),
                Image = "pack://application:,,,/Images/DC_Page.png",
            };

            _Canvas.TopComponents.Add(DrawingElement);

            Properties.PropertyChanged += OnPropertiesChanged;
            DrawingElement.PropertyChanged += OnPropertyComponentChanged;
        }



        /// <summary>
        /// Erzeugung des Graphik-Elementes.
        /// </summary>
        public void Load_Geometry()
        {
            // Pinned to the canvas origin at z-index -50 and excluded from hit testing, so clicks
            // reach the elements drawn above it; the page is selected through its DrawingComponent
            // trigger instead.
            Canvas.SetLeft(this, 0);
            Canvas.SetTop(this, 0);

            Canvas.SetZIndex(this, -50);
            this.IsHitTestVisible = false;

            // _Grid carries the page size; DC_Page itself has no explicit size, so on the canvas
            // it takes its extent from this layer, and the stretched overlay and raster layers
            // fill the same area.
            _Grid.Height = Properties.Page_Height;
            _Grid.Width = Properties.Page_Width;
            _Grid.Background = new SolidColorBrush(Properties.Page_Fill);
            _Grid.IsHitTestVisible = false;

            _GridOverlay.Background = Brushes.Gray;
            _GridOverlay.Opacity = 0.5;
            // The negative left and top margin extends the layer 0.25 past the page's top-left
            // corner.
            _GridOverlay.Margin = new Thickness(-0.25, -0.25, 0, 0);

            // Hidden rather than Collapsed, so the layer keeps its layout slot when toggled.
            _GridOverlay.Visibility = Visibility.Hidden;

            _GridOverlay.HorizontalAlignment = HorizontalAlignment.Stretch;
            _GridOverlay.VerticalAlignment = VerticalAlignment.Stretch;
            _GridOverlay.IsHitTestVisible = false;

            if (Properties.Overlay_Visible)
            {
                _GridOverlay.Visibility = Visibility.Visible;
            }

            _Border.IsHitTestVisible = false;
            _Border.Margin = new Thickness(-0.25, -0.25, 0, 0);

            _Border.Visibility = Visibility.Hidden;

            _Border.HorizontalAlignment = HorizontalAlignment.Stretch;
            _Border.VerticalAlignment = VerticalAlignment.Stretch;



            if (Properties.Raster_Visible)
            {
                _Border.Visibility = Visibility.Visible;
            }

            // Raster values 1, 5, 10 and 20 each get a tiled VisualBrush; any other value leaves
            // _Border without a background, so no dots are drawn even when the raster is visible.
            if (Properties.Raster == 1)
            {
                // The brush cuts the top-left 20 by 20 corner of a 50 by 50 grid holding one 2 by
                // 2 dot and tiles it into cells the size of the raster step. With the default Fill
                // stretch the dot is scaled by Raster/20: for Raster 1 the scale is 0.05, the dot
                // spans 0 to 0.1, and the 0.1 viewport offset puts its centre at 0.15 in each
                // cell.
                VisualBrush _visualBrush = new VisualBrush();
                _visualBrush.TileMode = TileMode.Tile;
                _visualBrush.ViewboxUnits = BrushMappingMode.Absolute;
                _visualBrush.ViewportUnits = BrushMappingMode.Absolute;
                _visualBrush.Viewbox = new Rect(0, 0, 20, 20);
                _visualBrush.Viewport = new Rect(0.1, 0.1, 1, 1);

                Grid _grid = new Grid();
                _grid.Width = 50;
                _grid.Height = 50;

                Ellipse _ellipse = new Ellipse();
                _ellipse.Width = 2;
                _ellipse.Height = 2;
                _ellipse.StrokeThickness = 1;
                _ellipse.Stroke = Brushes.Black;
                _ellipse.Fill = Brushes.Black;
                _ellipse.HorizontalAlignment = HorizontalAlignment.Left;
                _ellipse.VerticalAlignment = VerticalAlignment.Top;


                _grid.Children.Add(_ellipse);
                _visualBrush.Visual = _grid;


                _Border.Background = _visualBrush;

            }

            if (Properties.Raster == 5)
            {
                // Raster 5: scale 0.25, dot from 0 to 0.5 with centre 0.25, and the -0.1 offset
                // again gives 0.15.
                VisualBrush _visualBrush = new VisualBrush();
                _visualBrush.TileMode = TileMode.Tile;
                _visualBrush.ViewboxUnits = BrushMappingMode.Absolute;
                _visualBrush.ViewportUnits = BrushMappingMode.Absolute;
                _visualBrush.Viewbox = new Rect(0, 0, 20, 20);
                _visualBrush.Viewport = new Rect(-0.1, -0.1, 5, 5);

                Grid _grid = new Grid();
                _grid.Width = 50;
                _grid.Height = 50;

                Ellipse _ellipse = new Ellipse();
                _ellipse.Width = 2;
                _ellipse.Height = 2;
                _ellipse.StrokeThickness = 1;
                _ellipse.Stroke = Brushes.Black;
                _ellipse.Fill = Brushes.Black;
                _ellipse.HorizontalAlignment = HorizontalAlignment.Left;
                _ellipse.VerticalAlignment = VerticalAlignment.Top;


                _grid.Children.Add(_ellipse);
                _visualBrush.Visual = _grid;


                _Border.Background = _visualBrush;

            }

            if (Properties.Raster == 10)
            {
                // Raster 10: scale 0.5, dot from 0 to 1 with centre 0.5, and the -0.35 offset
                // gives 0.15; with the -0.25 border margin the dots sit at multiples of 10 minus
                // 0.1 in page coordinates.
                VisualBrush _visualBrush = new VisualBrush();
                _visualBrush.TileMode = TileMode.Tile;
                _visualBrush.ViewboxUnits = BrushMappingMode.Absolute;
                _visualBrush.ViewportUnits = BrushMappingMode.Absolute;
                _visualBrush.Viewbox = new Rect(0, 0, 20, 20);
                _visualBrush.Viewport = new Rect(-0.35, -0.35, 10, 10);

                Grid _grid = new Grid();
                _grid.Width = 50;
                _grid.Height = 50;

                Ellipse _ellipse = new Ellipse();
                _ellipse.Width = 2;
                _ellipse.Height = 2;
                _ellipse.StrokeThickness = 1;
                _ellipse.Stroke = Brushes.Black;
                _ellipse.Fill = Brushes.Black;
                _ellipse.HorizontalAlignment = HorizontalAlignment.Left;
                _ellipse.VerticalAlignment = VerticalAlignment.Top;


                _grid.Children.Add(_ellipse);
                _visualBrush.Visual = _grid;


                _Border.Background = _visualBrush;

            }

            if (Properties.Raster == 20)
            {
                // Raster 20: scale 1, dot from 0 to 2 with centre 1, and the -0.85 offset gives
                // 0.15 as for the other step sizes.
                VisualBrush _visualBrush = new VisualBrush();
                _visualBrush.TileMode = TileMode.Tile;
                _visualBrush.ViewboxUnits = BrushMappingMode.Absolute;
                _visualBrush.ViewportUnits = BrushMappingMode.Absolute;
                _visualBrush.Viewbox = new Rect(0, 0, 20, 20);
                _visualBrush.Viewport = new Rect(-0.85, -0.85, 20, 20);

                Grid _grid = new Grid();
                _grid.Width = 50;
                _grid.Height = 50;

                Ellipse _ellipse = new Ellipse();
                _ellipse.Width = 2;
                _ellipse.Height = 2;
                _ellipse.StrokeThickness = 1;
                _ellipse.Stroke = Brushes.Black;
                _ellipse.Fill = Brushes.Black;
                _ellipse.HorizontalAlignment = HorizontalAlignment.Left;
                _ellipse.VerticalAlignment = VerticalAlignment.Top;


                _grid.Children.Add(_ellipse);
                _visualBrush.Visual = _grid;


                _Border.Background = _visualBrush;

            }

            // In a Grid, later children draw on top, so the order is page fill, then overlay, then
            // raster dots. The same three field instances are added here, so this method runs once
            // per page, from the constructors.
            Children.Add(_Grid);
            Children.Add(_GridOverlay);
            Children.Add(_Border);
        }

        //This function is used if the raster property is changed.
        public void Update_Border()
        {
   
            // Only switches the raster on; hiding is done by the Raster_Visible branch of
            // OnPropertiesChanged.
            if (Properties.Raster_Visible)
            {
                _Border.Visibility = Visibility.Visible;
            }

            // Same four brushes as in Load_Geometry. A Raster value outside 1, 5, 10 and 20 keeps
            // the brush _Border already has: changing from 10 to 2 leaves the 10-step dots on
            // screen.
            if (Properties.Raster == 1)
            {
                VisualBrush _visualBrush = new VisualBrush();
                _visualBrush.TileMode = TileMode.Tile;
                _visualBrush.ViewboxUnits = BrushMappingMode.Absolute;
                _visualBrush.ViewportUnits = BrushMappingMode.Absolute;
                _visualBrush.Viewbox = new Rect(0, 0, 20, 20);
                _visualBrush.Viewport = new Rect(0.1, 0.1, 1, 1);

                Grid _grid = new Grid();
                _grid.Width = 50;
                _grid.Height = 50;

                Ellipse _ellipse = new Ellipse();
                _ellipse.Width = 2;
                _ellipse.Height = 2;
                _ellipse.StrokeThickness = 1;
                _ellipse.Stroke = Brushes.Black;
                _ellipse.Fill = Brushes.Black;
                _ellipse.HorizontalAlignment = HorizontalAlignment.Left;
                _ellipse.VerticalAlignment = VerticalAlignment.Top;


                _grid.Children.Add(_ellipse);
                _visualBrush.Visual = _grid;


                _Border.Background = _visualBrush;

            }

            if (Properties.Raster == 5)
            {
                VisualBrush _visualBrush = new VisualBrush();
                _visualBrush.TileMode = TileMode.Tile;
                _visualBrush.ViewboxUnits = BrushMappingMode.Absolute;
                _visualBrush.ViewportUnits = BrushMappingMode.Absolute;
                _visualBrush.Viewbox = new Rect(0, 0, 20, 20);
                _visualBrush.Viewport = new Rect(-0.1, -0.1, 5, 5);

                Grid _grid = new Grid();
                _grid.Width = 50;
                _grid.Height = 50;

                Ellipse _ellipse = new Ellipse();
                _ellipse.Width = 2;
                _ellipse.Height = 2;
                _ellipse.StrokeThickness = 1;
                _ellipse.Stroke = Brushes.Black;
                _ellipse.Fill = Brushes.Black;
                _ellipse.HorizontalAlignment = HorizontalAlignment.Left;
                _ellipse.VerticalAlignment = VerticalAlignment.Top;


                _grid.Children.Add(_ellipse);
                _visualBrush.Visual = _grid;


                _Border.Background = _visualBrush;

            }

            if (Properties.Raster == 10)
            {
                VisualBrush _visualBrush = new VisualBrush();
                _visualBrush.TileMode = TileMode.Tile;
                _visualBrush.ViewboxUnits = BrushMappingMode.Absolute;
                _visualBrush.ViewportUnits = BrushMappingMode.Absolute;
                _visualBrush.Viewbox = new Rect(0, 0, 20, 20);
                _visualBrush.Viewport = new Rect(-0.35, -0.35, 10, 10);

                Grid _grid = new Grid();
                _grid.Width = 50;
                _grid.Height = 50;

                Ellipse _ellipse = new Ellipse();
                _ellipse.Width = 2;
                _ellipse.Height = 2;
                _ellipse.StrokeThickness = 1;
                _ellipse.Stroke = Brushes.Black;
                _ellipse.Fill = Brushes.Black;
                _ellipse.HorizontalAlignment = HorizontalAlignment.Left;
                _ellipse.VerticalAlignment = VerticalAlignment.Top;


                _grid.Children.Add(_ellipse);
                _visualBrush.Visual = _grid;


                _Border.Background = _visualBrush;

            }

            if (Properties.Raster == 20)
            {
                VisualBrush _visualBrush = new VisualBrush();
                _visualBrush.TileMode = TileMode.Tile;
                _visualBrush.ViewboxUnits = BrushMappingMode.Absolute;
                _visualBrush.ViewportUnits = BrushMappingMode.Absolute;
                _visualBrush.Viewbox = new Rect(0, 0, 20, 20);
                _visualBrush.Viewport = new Rect(-0.85, -0.85, 20, 20);

                Grid _grid = new Grid();
                _grid.Width = 50;
                _grid.Height = 50;

                Ellipse _ellipse = new Ellipse();
                _ellipse.Width = 2;
                _ellipse.Height = 2;
                _ellipse.StrokeThickness = 1;
                _ellipse.Stroke = Brushes.Black;
                _ellipse.Fill = Brushes.Black;
                _ellipse.HorizontalAlignment = HorizontalAlignment.Left;
                _ellipse.VerticalAlignment = VerticalAlignment.Top;


                _grid.Children.Add(_ellipse);
                _visualBrush.Visual = _grid;


                _Border.Background = _visualBrush;

            }
        }

        /// <summary>
        /// Reverses the constructor's wiring by detaching both handlers and removing the
        /// DrawingComponent from TopComponents; after this, property edits and triggers no longer
        /// reach this page.
        /// </summary>
        public void Remove_Geometry()
        {
       
            Properties.PropertyChanged -= OnPropertiesChanged;
            DrawingElement.PropertyChanged -= OnPropertyComponentChanged;
            _Canvas.TopComponents.Remove(DrawingElement);
        }





        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged and, for "IsSelected", mirrors the new state into
        /// DrawingElement.IsXSelected.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name)); // to let the XAML know that a property has changed
            }

            if (name == "IsSelected")
            {
                // The handler is detached around the write, so any notification DrawingComponent
                // raises for IsXSelected is not handled here while the page pushes its own state.
                DrawingElement.PropertyChanged -= OnPropertyComponentChanged;
                DrawingElement.IsXSelected = IsSelected;
                DrawingElement.PropertyChanged += OnPropertyComponentChanged;
            }
        }

        /// <summary>
        /// Turns a trigger from the DrawingComponent into a selection change, chosen by the
        /// keyboard modifiers held at that moment; other property names are ignored.
        /// </summary>
        private void OnPropertyComponentChanged(object sender, PropertyChangedEventArgs e)
        {


            if (e.PropertyName.Equals("IsTrigger"))
            {
                if (_Canvas != null)
                {
                    // Modifiers are compared with ==, so only Shift alone or Control alone picks
                    // those branches; Shift and Control held together fall through to the
                    // plain-click branch.
                    if (Keyboard.Modifiers == ModifierKeys.Shift)
                    {

                        // With Shift held, an already selected page goes to SelectItemShift and an
                        // unselected one to AddSelectItemShift.
                        if (IsSelected)
                        {
                            _Canvas.SelectionService.SelectItemShift(this);
                        }
                        else
                        {
                            _Canvas.SelectionService.AddSelectItemShift(this);
                        }
                    }
                    else
                    {
                        // Control toggles the page: a selected page is removed from the selection,
                        // an unselected one is added.
                        if (Keyboard.Modifiers == ModifierKeys.Control)
                        {
                            if (IsSelected)
                            {
                                _Canvas.SelectionService.RemoveFromSelection(this);
                            }
                            else
                            {
                                _Canvas.SelectionService.AddToSelection(this);
                            }
                        }
                        else
                        {
                            // A plain click selects the page only if it is not selected yet, so
                            // clicking an already selected page leaves the current selection as it
                            // is.
                            if (!IsSelected)
                            {
                                _Canvas.SelectionService.SelectItem(this);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs for every change on Properties. It first refreshes the DrawingComponent fields,
        /// then updates only the layer tied to the changed property name.
        /// </summary>
        private void OnPropertiesChanged(object sender, PropertyChangedEventArgs e)
        {
            if (DrawingElement != null)
            {
                // Name is copied on every notification, so renaming the page shows in the
                // DrawingComponent, and IsLocked is set back to true each time.
                DrawingElement.Name = Properties.Name;
                DrawingElement.IsLocked = true;
                DrawingElement.IsXSelected = IsSelected;
                DrawingElement.Id = ID.ToString();
            }

            // A Raster change rebuilds the brush, while visibility changes only toggle Visibility
            // and leave the brush in place.
            if (e.PropertyName.Equals("Raster"))
            {
                Update_Border();
            }

            if (e.PropertyName.Equals("Raster_Visible"))
            {
                if (Properties.Raster_Visible)
                {
                    _Border.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden keeps the brush and layout, so switching back to visible shows the
                    // same dots again without rebuilding them.
                    _Border.Visibility = Visibility.Hidden;
                }
            }

            if (e.PropertyName.Equals("Overlay_Visible"))
            {
                if (Properties.Overlay_Visible)
                {
                    _GridOverlay.Visibility = Visibility.Visible;
                }
                else
                {
                    _GridOverlay.Visibility = Visibility.Hidden;
                }
            }


            if (e.PropertyName.Equals("Page_Fill"))
            {
                // A new SolidColorBrush is created for each fill change.
                _Grid.Background = new SolidColorBrush(Properties.Page_Fill);
            }

            // Width and height go only to _Grid; the overlay and raster layers follow because they
            // stretch over the area it defines.
            if (e.PropertyName.Equals("Page_Width"))
            {
                _Grid.Width = Properties.Page_Width;
            }

            if (e.PropertyName.Equals("Page_Height"))
            {
                _Grid.Height = Properties.Page_Height;
            }

         
        }

        #region "Implement Interface ISelect"
        /// <summary>
        /// Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is selected; otherwise, <c>false</c>.
        /// </value>
        public bool IsSelected
        {
            get { return isSelected; }
            set

            {
                // Notifies only on an actual change, so setting the same value twice does not
                // re-sync DrawingElement.
                if (isSelected != value)
                {
                    isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public Guid ID
        {
            get { return iD; }
            set

            {
                // Changing ID raises "ID" but does not update DrawingElement.Id; that copy is
                // refreshed on the next Properties change through OnPropertiesChanged.
                if (iD != value)
                {
                    iD = value;
                    OnPropertyChanged(nameof(ID));
                }
            }
        }

        private bool isSelected;
        private Guid iD;

        #endregion

        #region "Properties"

        

        /// <summary>
        /// Declared nullable, yet the constructors use it at once; OnPropertyComponentChanged
        /// checks it before using SelectionService.
        /// </summary>
        private SchemaCanvas? _Canvas;

        /// <summary>
        /// Gets or sets the drawing element as `dummy`.
        /// </summary>
        /// <value>
        /// The drawing element.
        /// </value>
        public DrawingComponent DrawingElement
        {
            get { return drawingElement; }
            set
            {
                if (drawingElement != value)
                {
                    drawingElement = value;
                    OnPropertyChanged("DrawingElement");
                }
            }
        }

        private DrawingComponent drawingElement;


        /// <summary>
        /// OnPropertiesChanged is subscribed to the instance assigned in the constructor; assigning
        /// a different object here raises "Properties" but does not move that subscription.
        /// </summary>
        public DC_Page_Properties Properties
        {
            get { return properties; }
            set
            {
                if (properties != value)
                {
                    properties = value;
                    OnPropertyChanged("Properties");
                }
            }
        }

        private DC_Page_Properties properties;
        #endregion
    }
}
