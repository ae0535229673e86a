/*
 * Turns one saved project page into a printable WPF canvas and then into PDF pages. Open fetches
 * the page's records from the database by PAGE_ID, adds module text to its datapoints, then reads
 * the XML file at PAGE_PATH and adds each element kind to the shared ToPrint canvas in a fixed
 * order. The page background comes first, and Edge elements and Get_EdgesConnection come before
 * EdgeLine elements. Print lays ToPrint out, writes it to an in-memory XPS package, loads that
 * into Spire.Pdf, redraws each page onto a page of a chosen paper size and appends the result to
 * the caller's document. Clear empties the canvas and resets the page and key strings so the
 * instance can take the next page.
 */
using Spire.Doc;
using Spire.Doc.Documents;
using Spire.Doc.Fields;
using Spire.Pdf.Graphics;
using Spire.Xls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Linq.Expressions;
using System.Management;
using System.Printing;
using System.Windows.Ink;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Effects;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using System.Xml.Linq;
using System.Xml.Serialization;
using MahApps.Metro.Controls;
using Newtonsoft.Json;
using BELDANOR.Converters;
using BELDANOR.Enums;
using SharpVectors.Converters;
using Spire.Pdf;
using Color = System.Windows.Media.Color;
using Point = System.Windows.Point;
using FontStyle = System.Windows.FontStyle;
using Path = System.Windows.Shapes.Path;
using Line = System.Windows.Shapes.Line;
using MahApps.Metro.IconPacks;
using System.Dynamic;
using static System.Net.Mime.MediaTypeNames;
using DataFormat = Spire.Pdf.Graphics.DataFormat;
using ToolTip = System.Windows.Controls.ToolTip;
using Pen = System.Windows.Media.Pen;
using Rectangle = System.Windows.Shapes.Rectangle;
using Ellipse = System.Windows.Shapes.Ellipse;
using System.Drawing.Imaging;
using StringToDoubleCollectionConverter = BELDANOR.Converters.StringToDoubleCollectionConverter;
using Paragraph = BELDANOR.Classes.Paragraph;
using PdfDocument = Spire.Pdf.PdfDocument;
using PixelFormat = System.Windows.Media.PixelFormat;

namespace BELDANOR.Classes
{
    public partial class Printing
    {
        /// <summary>
        /// Single drawing surface shared by all Add methods and serialized by Print; it keeps its
        /// children until Clear is called.
        /// </summary>
        Canvas ToPrint = new()
        {
        };
        /// <summary>
        /// Set by AddPage from the Page element's Height and Width and copied to the canvas size;
        /// Clear does not reset them.
        /// </summary>
        private double PageHeight;
        private double PageWidth;
        List<Edge> ListEdges = new List<Edge>();


        /// <summary>
        /// Turns the Dash attribute string into a StrokeDashArray in AddLine.
        /// </summary>
        private IF_KEY if_key = new IF_KEY();
        private StringToDoubleCollectionConverter stringToDoubleCollectionConverter = new();

        #region | Key |
        /// <summary>
        /// Open reads module IO info from every page listed here, not only from PAGE_ID; Clear
        /// replaces it with a new empty list.
        /// </summary>
        public List<ProjectPage> PAGE_DATAPOINTS_LIST = new();

        /// <summary>
        /// Clear replaces this with a new list rather than emptying it, so a list handed out
        /// earlier keeps its items.
        /// </summary>
        public List<ProjectPage> PAGE_INDEX = new();
        
        public List<ExcelDatapoint> DATAPOINTS_MODULINFO = new();

        #endregion
        /// <summary>
        /// Only stores the visibility switches and the info text size; no data is read and nothing
        /// is drawn until Open is called.
        /// </summary>
        public Printing(bool _InfoWireVisible, bool _InfoInterfaceVisible, bool _InfoHArticleVisible, bool _InfoDatapointVisible, bool _InfoZArticleVisible, bool _InfoModulVisible, bool _InfoParagraphVisible, bool _CombVisible, double _InfoSize)
        {
            InfoWireVisible = _InfoWireVisible;
            InfoHArticleVisible = _InfoHArticleVisible;
            InfoDatapointVisible = _InfoDatapointVisible;
            InfoZArticleVisible = _InfoZArticleVisible;
            InfoModulVisible = _InfoModulVisible;
            InfoInterfaceVisible = _InfoInterfaceVisible;
            InfoParagraphVisible = _InfoParagraphVisible;
            CombVisible = _CombVisible;
            InfoSize = _InfoSize;
        }


        /// <summary>
        /// Fills ToPrint for the page set in PAGE_ID and PAGE_PATH. Database lists are read once
        /// for the whole page and then filtered per XML element. If any step throws, the catch
        /// below stops the remaining elements, but whatever was already added stays on the canvas
        /// and is still laid out.
        /// </summary>
        public void Open()
        {
            List<Component> ListAllComponents = new();
            List<Datapoint> ListAllDatapoints = new();
            List<Wire> ListAllWires = new();
            List<Article> ListAllArticles = new();
            List<Article> ListAllAdditionalArticles = new();
            List<Interface> ListAllInterfaces = new();

            List<Modul> ListAllModuls = new();
            List<ModulIO> ListAllModulIOs = new();
            List<Description> ListAllDescriptions = new();
            List<Paragraph> ListAllParagraphs = new();

            // Each of these lists covers the whole page; the per-element loops below pick their
            // share by ID instead of querying again.
            ListAllComponents = G_Database.G.GetDefaultComponentsPage(PAGE_ID);
            ListAllDatapoints = G_Database.G.GetDefaultDatapointsPage(PAGE_ID);

            ListAllWires = G_Database.G.GetDefaultWiresPage(PAGE_ID);
            ListAllInterfaces = G_Database.G.GetDefaultInterfacesPage(PAGE_ID);

            ListAllArticles = G_Database.G.GetDefaultArticlesPage(PAGE_ID);
           ListAllAdditionalArticles= G_Database.G.GetDefaultAdditionalArticlesPage(PAGE_ID);
            ListAllModuls = G_Database.G.GetDefaultModulsPage(PAGE_ID);
            ListAllModulIOs = G_Database.G.GetDefaultModulIOsPage(PAGE_ID);
            ListAllDescriptions = G_Database.G.GetDefaultDescriptionsPage(PAGE_ID);
            ListAllParagraphs = G_Database.G.GetDefaultParagraphsPage(PAGE_ID);

            #region Get Modul Datenpunkte Infos
            
            List<ExcelModulIOs> ListExcelModulIOs = new List<ExcelModulIOs>();

            // Gathers module IO rows from all pages in PAGE_DATAPOINTS_LIST, so a datapoint can be
            // matched to a module defined on another page.
            foreach (var item in PAGE_DATAPOINTS_LIST)
            {
                ListExcelModulIOs.AddRange(G_Database.G.GetDefaultInfoModulIOsPage(item.PAGE_ID));
            }

            foreach (Datapoint _datapoint in ListAllDatapoints)
            {
                // A row matches only when page, component and datapoint IDs are all equal; with
                // duplicates the first row wins, and with none the datapoint's Modul_Info is left
                // as it was.
                ExcelModulIOs _work = ListExcelModulIOs.Where(x => x.Link_PageID == _datapoint.PageID && x.Link_ComponentID == _datapoint.ComponentID && x.Link_DatapointID == _datapoint.DatapointID).FirstOrDefault();

                if (_work != null)
                {
                    // Joins the three module parts with dashes, e.g. CPU "A", key counter "3" and
                    // IO "7" give "A-3-7".
                    _datapoint.Modul_Info = _work.Modul_Desc_CPU + "-" + _work.Modul_Desc_KeyCounter + "-" + _work.Modul_Desc_IO;
                }
            }




            #endregion


            try
            {
                // Throws if the file is missing or is not valid XML; the catch below then leaves
                // the canvas empty.
                XElement xmlTree = XElement.Load(PAGE_PATH);
                if (xmlTree == null)
                    return;

                // Must run first: it sizes the canvas, sets PageHeight and PageWidth, and puts the
                // background at Z index -50 behind the other elements.
                AddPage(xmlTree, ToPrint);

                // Children are added in the order of these loops, by element kind and not by file
                // order; elements that set a Z index, such as lines, are stacked by that index
                // instead.
                foreach (XElement XMLLine in xmlTree.Elements("Line"))
                {
                    AddLine(XMLLine, ToPrint);
                }

                foreach (XElement XMLRectangle in xmlTree.Elements("Rectangle"))
                {
                    AddRectangle(XMLRectangle, ToPrint);
                }

                foreach (XElement XMLEllipse in xmlTree.Elements("Ellipse"))
                {
                    AddEllipse(XMLEllipse, ToPrint);
                }

                foreach (XElement XMLPolyline in xmlTree.Elements("Polyline"))
                {
                    AddPolyline(XMLPolyline, ToPrint);
                }

                foreach (XElement XMLPath in xmlTree.Elements("Path"))
                {
                    AddPath(XMLPath, ToPrint);
                }


                foreach (XElement XMLImage in xmlTree.Elements("Image"))
                {
                    AddImage(XMLImage, ToPrint);
                }

                foreach (XElement XMLTextbox in xmlTree.Elements("Textbox"))
                {
                    // Top-level text boxes and labels get null as their second argument.
                    AddTextbox(XMLTextbox, null, ToPrint);
                }

                foreach (XElement XMLSVG in xmlTree.Elements("SVG"))
                {
                    AddSVG(XMLSVG, ToPrint);
                }

                foreach (XElement XMLXAML in xmlTree.Elements("Xaml"))
                {
                    AddXaml(XMLXAML, ToPrint);
                }

                foreach (XElement XMLLabel in xmlTree.Elements("Label"))
                {
                    AddLabel(XMLLabel, null, ToPrint);
                }

                foreach (XElement XMLHyperlink in xmlTree.Elements("Hyperlink"))
                {
                    AddHyperlink(XMLHyperlink, ToPrint);
                }


               

                foreach (XElement XMLCombined in xmlTree.Elements("Combined"))
                {
                    AddCombined(XMLCombined, null, ToPrint);
                }

                foreach (XElement XMLLayout in xmlTree.Elements("Layout"))
                {
                    // Layout elements are built exactly like Combined elements.
                    AddCombined(XMLLayout, null, ToPrint);
                }




                foreach (XElement XMLEdge in xmlTree.Elements("Edge"))
                {
                    AddEdge(XMLEdge, ToPrint);
                }

                // Runs after every Edge element has been added and before any EdgeLine element is
                // added.
                Get_EdgesConnection(ToPrint);

                foreach (XElement XMLEdgeLine in xmlTree.Elements("EdgeLine"))
                {
                    AddEdgeLine(XMLEdgeLine, ToPrint);
                }
              
                foreach (XElement XMLComponent in xmlTree.Elements("Component"))
                {
                    // Every Component element needs an ID attribute; without one, Value throws and
                    // the rest of the page is not drawn.
                    string _componentID = XMLComponent.Attribute("ID").Value;

                    List<Datapoint> _datapoints = new List<Datapoint>();
                    List<Wire> _wires = new List<Wire>();
                    List<Article> _articles = new List<Article>();
                    List<Article> _additional_articles = new List<Article>();
                    List<Interface> _interfaces = new List<Interface>();
                    // All of the component's lists are filtered by ComponentID; a component with
                    // no matching record gets null from FirstOrDefault, and AddComponent receives
                    // that null.
                    _datapoints = ListAllDatapoints.Where(x => x.ComponentID == _componentID).ToList();
                    _wires = ListAllWires.Where(x => x.ComponentID == _componentID).ToList();
                    _articles = ListAllArticles.Where(x => x.ComponentID == _componentID).ToList();
                    _additional_articles = ListAllAdditionalArticles.Where(x => x.ComponentID == _componentID).ToList();

                    _interfaces = ListAllInterfaces.Where(x => x.ComponentID == _componentID).ToList();



                    AddComponent(XMLComponent, ListAllComponents.Where(x => x.ComponentID == _componentID).FirstOrDefault(), _datapoints, _wires, _interfaces, _articles, _additional_articles, ToPrint);
                }

                foreach (XElement XMLModul in xmlTree.Elements("Modul"))
                {
                    string _modulID = XMLModul.Attribute("ID").Value;

                    List<Article> _articles = new List<Article>();
                    List<Article> _additional_articles = new List<Article>();
                  
                    List<ModulIO> _modulios = new List<ModulIO>();
                    List<Interface> _interfaces = new List<Interface>();
                    // Articles and interfaces for a module are found by comparing their
                    // ComponentID with the module's ID, while module IOs use ModulID.
                    _articles = ListAllArticles.Where(x => x.ComponentID == _modulID).ToList();
                    _additional_articles = ListAllAdditionalArticles.Where(x => x.ComponentID == _modulID).ToList();
                    _modulios = ListAllModulIOs.Where(x => x.ModulID == _modulID).ToList();
                    _interfaces = ListAllInterfaces.Where(x => x.ComponentID == _modulID).ToList();

                    AddModul(XMLModul, ListAllModuls.Where(x => x.ModulID == _modulID).FirstOrDefault(), _modulios, _articles, _additional_articles, _interfaces, ToPrint);
                }
                foreach (XElement XMLDescription in xmlTree.Elements("Description"))
                {
                    string _descriptionID = XMLDescription.Attribute("ID").Value;
                 

                    List<Paragraph> _paragraphs = new List<Paragraph>();
             
                    // Paragraphs belong to a description through DescriptionID; an empty list is
                    // passed when none match.
                    _paragraphs = ListAllParagraphs.Where(x => x.DescriptionID == _descriptionID).ToList();

                    AddDescription(XMLDescription, ListAllDescriptions.Where(x => x.DescriptionID == _descriptionID).FirstOrDefault(), _paragraphs, ToPrint);
                }
            }
            catch (Exception _ex)
            {
                
            }
            
            // Runs a layout pass over the children added above and requests a redraw, even when
            // the loading ended early in the catch.
            ToPrint.UpdateLayout();
            ToPrint.InvalidateVisual();

           
        }

        /// <summary>
        /// Readies the instance for another page. It removes all canvas children and blanks the
        /// page and key strings. The canvas Width and Height and PageHeight and PageWidth keep the
        /// last page's values until the next AddPage.
        /// </summary>
        public void Clear()
        {
            ToPrint.Children.Clear();

            PAGE_KEY_GENERATED_1 = "";
            PAGE_KEY_GENERATED_2 = "";
            PAGE_ID = "";
            PAGE_PATH = "";
            PAGE_NAME="";
            PAGE_DESCRIPTION = "";
            PAGE_IMAGE1 = "";
            PAGE_IMAGE2 = "";

            PAGE_ASP_NAME = "";
            PAGE_ASP_DESCRIPTION = "";
            PAGE_SYSTEM_NAME = "";
            PAGE_SYSTEM_DESCRIPTION = "";
            PAGE_TYPE = "";
            PAGE_R1 = "";
            PAGE_R2 = "";
            PAGE_R3 = "";
            PAGE_R4 = "";
            PAGE_R5 = "";
            PAGE_R6 = "";
            PAGE_R7 = "";
            PAGE_R8 = "";
            PAGE_R9 = "";
            PAGE_R10 = "";
            PAGE_R11 = "";
            PAGE_R12 = "";
            PAGE_R13 = "";
            PAGE_R14 = "";
            PAGE_R15 = "";
            PAGE_R16 = "";
            PAGE_R17 = "";
            PAGE_R18 = "";
            PAGE_R19 = "";
            PAGE_R20 = "";
            PAGE_R21 = "";
            PAGE_R22 = "";
            PAGE_R23 = "";
            PAGE_R24 = "";
            PAGE_R25 = "";
            PAGE_R26 = "";
            PAGE_R27 = "";
            PAGE_R28 = "";
            PAGE_R29 = "";
            PAGE_R30 = "";

            KEY_PROPERTY = "";
            KEY_BUILDING = "";
            KEY_ASP = "";
            KEY_ASP_NAME = "";
            KEY_ASP_DESCRIPTION = "";
            KEY_CPU = "";
            KEY_INSTALLATION = "";
            KEY_ASSEMBLY = "";
            KEY_SYSTEM = "";
            KEY_SYSTEM_NAME = "";
            KEY_SYSTEM_DESCRIPTION = "";
            KEY_TYP = "";
            KEY_LEVEL = "";
            KEY_ROOM = "";

            PAGE_PAGE = "";
            PAGE_PAGES = "";

            PAGE_DATAPOINTS_LIST = new List<ProjectPage>();
            PAGE_INDEX = new List<ProjectPage>();
           
        }


        /// <summary>
        /// Renders ToPrint to PDF and appends the pages to docX. Any exception is swallowed, and in
        /// that case nothing is appended.
        /// </summary>
        public void Print(int SelectedFileTypeIndex, ref PdfDocument docX)
        {

            try
            {
                MemoryStream memStream = new MemoryStream();
                Package package = Package.Open(memStream, FileMode.Create, FileAccess.ReadWrite);
                XpsDocument doc = new XpsDocument(package);
                XpsDocumentWriter xw = XpsDocument.CreateXpsDocumentWriter(doc);
                // Clears the layout transform so the canvas is measured and written at its own
                // size, without any zoom.
                var _layouttransform = ToPrint.LayoutTransform;
                ToPrint.LayoutTransform = null;

                // measure and arrange the surface
                ToPrint.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                // The first pass measures with unlimited space to get the natural size. The second
                // pass arranges at ActualWidth and ActualHeight, which AddPage set to the page
                // size, so the XPS page matches the page.
                ToPrint.Arrange(new Rect(ToPrint.DesiredSize));
                Size size = new Size(ToPrint.ActualWidth, ToPrint.ActualHeight);
                ToPrint.Measure(size);
                ToPrint.Arrange(new Rect(size)); ;

                // Writes the canvas as one fixed page into the in-memory package. The document and
                // package are closed before memStream is read, so the XPS content is complete.
                xw.Write(ToPrint);
                doc.Close();
                package.Close();

                var PDFDoc = new PdfDocument();
                PDFDoc.LoadFromXPS(memStream);

                
                PdfDocument newDocument = new PdfDocument();
                // Each source page is copied onto a new page. The size is always taken from the
                // first source page, so every page gets that page's size.
                foreach (PdfPageBase page in PDFDoc.Pages)
                {


                    System.Drawing.SizeF pageSize = new System.Drawing.SizeF(0, 0);

                    // Compares the width exactly with a fixed set of values, so any other width,
                    // including a fractional one, falls to default. A known width takes the
                    // paper's long side, so pages come out in landscape; e.g. 1110 gives
                    // A4.Height.
                    switch (PDFDoc.Pages[0].ActualSize.Width)
                    {
                        case 789:
                            {
                                pageSize.Width = PdfPageSize.A5.Height;
                                break;
                            }

                        case 1110:
                            {
                                pageSize.Width = PdfPageSize.A4.Height;
                                break;
                            }


                        case 1578:
                            {
                                pageSize.Width = PdfPageSize.A3.Height;
                                break;
                            }

                        case 2200:
                            {
                                pageSize.Width = PdfPageSize.A2.Height;
                                break;
                            }


                        case 3156:
                            {
                                pageSize.Width = PdfPageSize.A1.Height;
                                break;
                            }



                        case 4400:
                            {
                                pageSize.Width = PdfPageSize.A0.Height;
                                break;
                            }


                        default:
                            {
                                // Default case: the width times 3.02 is converted from points to
                                // millimetres and stored as the width; e.g. 1000 gives 3020
                                // points, which is about 1065.4.
                                var _new_value = new PdfUnitConvertor().ConvertUnits(PDFDoc.Pages[0].ActualSize.Width * 3.02f, PdfGraphicsUnit.Point, PdfGraphicsUnit.Millimeter);
                                pageSize.Width = _new_value;

                                break;
                            }
                    }
                    // Height is matched the same way and takes the paper's short side. For
                    // example, a 1110 by 789 page becomes A4.Height by A4.Width. Note that 789 is
                    // A5 as a width but A4 as a height.
                    switch (PDFDoc.Pages[0].ActualSize.Height)
                    {
                        case 550:
                            {
                                pageSize.Height = PdfPageSize.A5.Width;
                                break;
                            }

                        case 789:
                            {
                                pageSize.Height = PdfPageSize.A4.Width;
                                break;
                            }

                        case 1100:
                            {
                                pageSize.Height = PdfPageSize.A3.Width;
                                break;
                            }


                        case 1578:
                            {
                                pageSize.Height = PdfPageSize.A2.Width;
                                break;
                            }

                        case 2200:
                            {
                                pageSize.Height = PdfPageSize.A1.Width;
                                break;
                            }


                        case 3156:
                            {
                                pageSize.Height = PdfPageSize.A0.Width;
                                break;
                            }

                        default:
                            {
                                var _new_value = new PdfUnitConvertor().ConvertUnits(PDFDoc.Pages[0].ActualSize.Height * 3.02f, PdfGraphicsUnit.Point, PdfGraphicsUnit.Millimeter);
                                pageSize.Height = _new_value;
                                break;
                            }
                    }

                    // Zero margins let the template drawn at 0,0 start at the page's corner.
                    PdfPageBase newPage = newDocument.Pages.Add(pageSize, new PdfMargins(0));

                    PdfTextLayout textLayout = new PdfTextLayout();
                    textLayout.Layout = Spire.Pdf.Graphics.PdfLayoutType.Paginate;
                   

                    // Draws the source page as a template at the top-left corner of the new page.
                    page.CreateTemplate().Draw(newPage, new System.Drawing.PointF(0, 0),textLayout);
                }

                // Adds every page of newDocument to the end of the caller's document; docX is
                // passed by ref.
                docX.AppendPage(newDocument);


                return;
            }
            catch (Exception)
            {

            }
            
            return;
        }

        /// <summary>
        /// Draws the page background and sets the canvas size. It always adds to ToPrint, whatever
        /// canvas is passed in. The Fill string is converted through BrushConverter and cast with
        /// as, so a value that does not give a SolidColorBrush leaves the page unfilled.
        /// </summary>
        public void AddPage(XElement _element, Canvas CanvasToAdd)
        {
            Rectangle _Page = new Rectangle();
            _Page.Fill = new BrushConverter().ConvertFromString(_element.Attribute("Fill").Value) as SolidColorBrush;

            _Page.Height = double.Parse(_element.Attribute("Height").Value, CultureInfo.InvariantCulture);
            _Page.Width = double.Parse(_element.Attribute("Width").Value, CultureInfo.InvariantCulture);
            ToPrint.Children.Add(_Page);
            _Page.SetValue(Canvas.LeftProperty, 0.0);
            _Page.SetValue(Canvas.TopProperty, 0.0);
            _Page.SetValue(Panel.ZIndexProperty, -50);



            // Height and Width are parsed with the invariant culture and copied to the canvas.
            // Print's measure and arrange then produce exactly this page size.
            PageHeight = double.Parse(_element.Attribute("Height").Value, CultureInfo.InvariantCulture);
            PageWidth = double.Parse(_element.Attribute("Width").Value, CultureInfo.InvariantCulture);
            ToPrint.Height = PageHeight;
            ToPrint.Width = PageWidth;

          
        }

        /// <summary>
        /// Builds a Path from the line's Point children and the shape chosen by its Style
        /// attribute. LineCap is used for the dash caps and for both end caps. LineCap, LineJoin,
        /// Dash, Thickness, Opacity, StrokeColor, Z and Style are all required attributes.
        /// </summary>
        public void AddLine(XElement _element, Canvas CanvasToAdd)
        {
            Path _line = new Path();
            _line.StrokeDashCap = (System.Windows.Media.PenLineCap)Enum.Parse(typeof(System.Windows.Media.PenLineCap), _element.Attribute("LineCap").Value);
            _line.StrokeDashArray = stringToDoubleCollectionConverter.ConvertInCode(_element.Attribute("Dash").Value);
            _line.StrokeStartLineCap = (System.Windows.Media.PenLineCap)Enum.Parse(typeof(System.Windows.Media.PenLineCap), _element.Attribute("LineCap").Value);
            _line.StrokeEndLineCap = (System.Windows.Media.PenLineCap)Enum.Parse(typeof(System.Windows.Media.PenLineCap), _element.Attribute("LineCap").Value);
            _line.StrokeLineJoin = (PenLineJoin)Enum.Parse(typeof(System.Windows.Media.PenLineJoin), _element.Attribute("LineJoin").Value);
            _line.StrokeThickness = double.Parse(_element.Attribute("Thickness").Value, CultureInfo.InvariantCulture);
            _line.Opacity = double.Parse(_element.Attribute("Opacity").Value, CultureInfo.InvariantCulture);
            _line.Stroke = new BrushConverter().ConvertFromString(_element.Attribute("StrokeColor").Value) as SolidColorBrush;





            List<Point> _listpoints = new List<Point>();
            foreach (XElement XMLHistory in _element.Elements("Point"))
            {
                // Each Point holds "x;y" and is parsed with the current culture, unlike the
                // attributes above, which use the invariant culture.
                string[] _points = XMLHistory.Value.Split(';');
                _listpoints.Add(new Point(double.Parse(_points[0]), double.Parse(_points[1])));
            }
            // Finds the smallest x and y over all points; e.g. 10;20 and 5;30 give xMin 5 and yMin
            // 20. A NaN coordinate sets that minimum to 0, and later points are then compared with
            // 0.
            double xMin = double.MaxValue;
            double yMin = double.MaxValue;
            foreach (Point point in _listpoints)
            {
                double x = point.X;
                double y = point.Y;
                xMin = double.IsNaN(x) ? 0 : Math.Min(x, xMin);
                yMin = double.IsNaN(y) ? 0 : Math.Min(y, yMin);
            }



            _line.SetValue(Panel.ZIndexProperty, int.Parse(_element.Attribute("Z").Value));
            // Places the path 0.1 above and to the left of the smallest point. The same xMin and
            // yMin are passed to each shape builder below.
            _line.SetValue(Canvas.LeftProperty, xMin - 0.1);
            _line.SetValue(Canvas.TopProperty, yMin - 0.1);


            // At least two points are required; with fewer, this throws and Open stops drawing the
            // page.
            var X1 = _listpoints[0];
            var X2 = _listpoints[1];




            PathGeometry geometry = new PathGeometry();
            // Style is parsed ignoring case. A name that is not in LineStyle throws here instead
            // of reaching the default branch, so default only covers defined values not listed.
            switch ((LineStyle)Enum.Parse(typeof(LineStyle), _element.Attribute("Style").Value.ToString(), true))
            {
                case LineStyle.direct:
                    geometry.Figures.Add(Create_Style_Direct(_listpoints, xMin, yMin));
                    break;
                case LineStyle.rect_vertical:
                    // The bool argument selects the variant: true for vertical or bottom, false
                    // for horizontal or top.
                    geometry.Figures.Add(Create_Style_Rect(_listpoints, xMin, yMin, true));
                    break;

                case LineStyle.rect_horizontal:
                    geometry.Figures.Add(Create_Style_Rect(_listpoints, xMin, yMin, false));
                    break;

                case LineStyle.rect_bottom:
                    geometry.Figures.Add(Create_Style_Rect_TopBottom(_listpoints, xMin, yMin, true));
                    break;

                case LineStyle.rect_top:
                    geometry.Figures.Add(Create_Style_Rect_TopBottom(_listpoints, xMin, yMin, false));
                    break;

                case LineStyle.curve_bottom:
                    geometry.Figures.Add(Create_Style_Curve_TopBottom(_listpoints, xMin, yMin, true));
                    break;

                case LineStyle.curve_top:
                    geometry.Figures.Add(Create_Style_Curve_TopBottom(_listpoints, xMin, yMin, false));
                    break;

                case LineStyle.bezier_horizontal:
                    geometry.Figures.Add(Create_Style_Bezier(_listpoints, xMin, yMin, false));
                    break;

                case LineStyle.bezier_verical:
                    geometry.Figures.Add(Create_Style_Bezier(_listpoints, xMin, yMin, true));
                    break;

                default:
                    geometry.Figures.Add(Create_Style_Direct(_listpoints, xMin, yMin));
                    break;
            }

            // Freezing makes the geometry read-only, which lets WPF render it more cheaply.
            geometry.Freeze();
            _line.Data = geometry;
            CanvasToAdd.Children.Add(_line);

            return;
        }
    }
}
