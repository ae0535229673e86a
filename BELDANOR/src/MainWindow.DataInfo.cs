/*
 * Builds one report object from a tree node and all pages found beneath it, reading each page's
 * rows from the database and turning them into nested copies that carry their own key records. The
 * node's header fields are copied first, with the project node used as a fallback for images and
 * the R fields. AspIspFindChildPages then fills the shared ProjectAspIspPages field, which must be
 * reset just before that call and is read right after it. For each page, eight page-wide row lists
 * are loaded once and then filtered in memory: moduls get their IOs, articles, additional articles
 * and interfaces, and components get their datapoints, wires, interfaces, articles and additional
 * articles. Every child's KeyValues is filled from its parent's values before the if_key calls
 * build its keys, so the parent must be finished before its children are copied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Management;
using System.Printing;
using System.Runtime;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.XPath;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Win32;
using BELDANOR.Classes;
using DataTable = System.Data.DataTable;
using Button = System.Windows.Controls.Button;
using Cursors = System.Windows.Input.Cursors;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using TextBox = System.Windows.Controls.TextBox;
using MessageBox = System.Windows.MessageBox;
using System.Windows.Interop;
using System.Windows.Shell;
using DataColumn = System.Data.DataColumn;
using BELDANOR.DragDrop;
using Path = System.IO.Path;
using TreeView = System.Windows.Controls.TreeView;
using ToolTip = System.Windows.Controls.ToolTip;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using VerticalAlignment = System.Windows.VerticalAlignment;
using Thickness = System.Windows.Thickness;
using Point = System.Windows.Point;
using BELDANOR.Propertygrid;
using System.Windows.Media.Media3D;
using Color = System.Windows.Media.Color;
using DataRow = System.Data.DataRow;
using ListView = System.Windows.Controls.ListView;
using Spire.Doc.Documents;
using Spire.Pdf;

namespace BELDANOR
{
  /// <summary>
  /// MainWindow.xaml einen Interaktionslogik
  /// </summary>
  public partial class MainWindow : MetroWindow, BELDANOR.DragDrop.IDropTarget, INotifyPropertyChanged
  {
    /// <summary>
    /// Builds the report data for one panel node and its child pages. A null node returns an empty
    /// ExcelASP. If any step throws, the catch below resets the cursor and passes the exception
    /// on, so no partly built object is returned.
    /// </summary>
    private ExcelASP GetDataInfo(TreeNodeProject _nodeASP)
    {
      // The wait cursor is set before any work starts. It is reset at the end of the method, or
      // in the catch when a step throws.
      Mouse.OverrideCursor = Cursors.Wait;

      // The result object exists before the null check, so a null node skips the whole try block
      // and the method returns this object with no keys set and nothing added to moduls or
      // components. The cursor is still reset further down in that case, because the reset sits
      // outside the if.
      ExcelASP _aspdata = new ExcelASP();
      if (_nodeASP != null)
      {
        // Every database read and every if_key call sits inside this try. Any exception from them
        // leaves through the catch at the end, which resets the cursor and rethrows the same
        // exception, so callers never get a half-filled object back.
        try
        {
          // The node's numbered keys do not map in order: Key1 goes to KEY_PROPERTY, Key2 to
          // KEY_BUILDING, Key3 to KEY_INSTALLATION, Key4 to KEY_ASP and Key5 to KEY_CPU. Anyone
          // adding or moving a key has to keep this mapping, since the same values are copied into
          // keyValues a few lines below and used to build the generated key.
          _aspdata.KEY_PROPERTY = _nodeASP.Key1;
          _aspdata.KEY_BUILDING = _nodeASP.Key2;
          _aspdata.KEY_ASP = _nodeASP.Key4;
          _aspdata.KEY_ASP_NAME = _nodeASP.Name;
          _aspdata.KEY_ASP_DESCRIPTION = _nodeASP.Description;
          _aspdata.KEY_CPU = _nodeASP.Key5;
          _aspdata.KEY_INSTALLATION = _nodeASP.Key3;

          // The project node is fetched once here and used only as the fallback source for the two
          // images and the thirty R fields. It is not read again after those assignments, so
          // nothing later in the method depends on it.
          TreeNodeProject _nodePRJ = GetProjectNode();

          // The choice is made by Length: a node value with at least one character wins, otherwise
          // the project's value is taken. For example, a node Image1 of "" and a project Image1 of
          // "p.png" gives IMAGE1 = "p.png". Both sides are read through .Length, so the node value
          // must not be null; a null there throws, and the catch rethrows it.
          _aspdata.IMAGE1 = _nodeASP.Image1.Length > 0 ? _nodeASP.Image1 : _nodePRJ.Image1;
          _aspdata.IMAGE2 = _nodeASP.Image2.Length > 0 ? _nodeASP.Image2 : _nodePRJ.Image2;

          // Each R field is decided on its own, so the result can mix node and project values. For
          // example, node R1 = "A" and node R2 = "" give R1 = "A" and R2 = the project's R2. A
          // project value is taken as it is, even when it is empty too.
          _aspdata.R1 = _nodeASP.R1.Length > 0 ? _nodeASP.R1 : _nodePRJ.R1;
          _aspdata.R2 = _nodeASP.R2.Length > 0 ? _nodeASP.R2 : _nodePRJ.R2;
          _aspdata.R3 = _nodeASP.R3.Length > 0 ? _nodeASP.R3 : _nodePRJ.R3;
          _aspdata.R4 = _nodeASP.R4.Length > 0 ? _nodeASP.R4 : _nodePRJ.R4;
          _aspdata.R5 = _nodeASP.R5.Length > 0 ? _nodeASP.R5 : _nodePRJ.R5;
          _aspdata.R6 = _nodeASP.R6.Length > 0 ? _nodeASP.R6 : _nodePRJ.R6;
          _aspdata.R7 = _nodeASP.R7.Length > 0 ? _nodeASP.R7 : _nodePRJ.R7;
          _aspdata.R8 = _nodeASP.R8.Length > 0 ? _nodeASP.R8 : _nodePRJ.R8;
          _aspdata.R9 = _nodeASP.R9.Length > 0 ? _nodeASP.R9 : _nodePRJ.R9;
          _aspdata.R10 = _nodeASP.R10.Length > 0 ? _nodeASP.R10 : _nodePRJ.R10;
          _aspdata.R11 = _nodeASP.R11.Length > 0 ? _nodeASP.R11 : _nodePRJ.R11;
          _aspdata.R12 = _nodeASP.R12.Length > 0 ? _nodeASP.R12 : _nodePRJ.R12;
          _aspdata.R13 = _nodeASP.R13.Length > 0 ? _nodeASP.R13 : _nodePRJ.R13;
          _aspdata.R14 = _nodeASP.R14.Length > 0 ? _nodeASP.R14 : _nodePRJ.R14;
          _aspdata.R15 = _nodeASP.R15.Length > 0 ? _nodeASP.R15 : _nodePRJ.R15;
          _aspdata.R16 = _nodeASP.R16.Length > 0 ? _nodeASP.R16 : _nodePRJ.R16;
          _aspdata.R17 = _nodeASP.R17.Length > 0 ? _nodeASP.R17 : _nodePRJ.R17;
          _aspdata.R18 = _nodeASP.R18.Length > 0 ? _nodeASP.R18 : _nodePRJ.R18;
          _aspdata.R19 = _nodeASP.R19.Length > 0 ? _nodeASP.R19 : _nodePRJ.R19;
          _aspdata.R20 = _nodeASP.R20.Length > 0 ? _nodeASP.R20 : _nodePRJ.R20;
          _aspdata.R21 = _nodeASP.R21.Length > 0 ? _nodeASP.R21 : _nodePRJ.R21;
          _aspdata.R22 = _nodeASP.R22.Length > 0 ? _nodeASP.R22 : _nodePRJ.R22;
          _aspdata.R23 = _nodeASP.R23.Length > 0 ? _nodeASP.R23 : _nodePRJ.R23;
          _aspdata.R24 = _nodeASP.R24.Length > 0 ? _nodeASP.R24 : _nodePRJ.R24;
          _aspdata.R25 = _nodeASP.R25.Length > 0 ? _nodeASP.R25 : _nodePRJ.R25;
          _aspdata.R26 = _nodeASP.R26.Length > 0 ? _nodeASP.R26 : _nodePRJ.R26;
          _aspdata.R27 = _nodeASP.R27.Length > 0 ? _nodeASP.R27 : _nodePRJ.R27;
          _aspdata.R28 = _nodeASP.R28.Length > 0 ? _nodeASP.R28 : _nodePRJ.R28;
          _aspdata.R29 = _nodeASP.R29.Length > 0 ? _nodeASP.R29 : _nodePRJ.R29;
          _aspdata.R30 = _nodeASP.R30.Length > 0 ? _nodeASP.R30 : _nodePRJ.R30;

          // Unlike the R fields, the RC fields are copied from the node with no project fallback.
          // An empty RC value on the node stays empty in the result, whatever the project holds.
          _aspdata.RC1 = _nodeASP.RC1;
          _aspdata.RC2 = _nodeASP.RC2;
          _aspdata.RC3 = _nodeASP.RC3;
          _aspdata.RC4 = _nodeASP.RC4;
          _aspdata.RC5 = _nodeASP.RC5;
          _aspdata.RC6 = _nodeASP.RC6;
          _aspdata.RC7 = _nodeASP.RC7;
          _aspdata.RC8 = _nodeASP.RC8;
          _aspdata.RC9 = _nodeASP.RC9;
          _aspdata.RC10 = _nodeASP.RC10;
          _aspdata.RC11 = _nodeASP.RC11;
          _aspdata.RC12 = _nodeASP.RC12;
          _aspdata.RC13 = _nodeASP.RC13;
          _aspdata.RC14 = _nodeASP.RC14;
          _aspdata.RC15 = _nodeASP.RC15;
          _aspdata.RC16 = _nodeASP.RC16;
          _aspdata.RC17 = _nodeASP.RC17;
          _aspdata.RC18 = _nodeASP.RC18;
          _aspdata.RC19 = _nodeASP.RC19;
          _aspdata.RC20 = _nodeASP.RC20;
          _aspdata.RC21 = _nodeASP.RC21;
          _aspdata.RC22 = _nodeASP.RC22;
          _aspdata.RC23 = _nodeASP.RC23;
          _aspdata.RC24 = _nodeASP.RC24;
          _aspdata.RC25 = _nodeASP.RC25;
          _aspdata.RC26 = _nodeASP.RC26;
          _aspdata.RC27 = _nodeASP.RC27;
          _aspdata.RC28 = _nodeASP.RC28;
          _aspdata.RC29 = _nodeASP.RC29;
          _aspdata.RC30 = _nodeASP.RC30;

          // StartpointWire is also taken from the node only, with no project fallback.
          _aspdata.StartpointWire = _nodeASP.StartpointWire;

          // Only the seven header keys are set on this top-level record, all of them copied from
          // the fields filled above. The generated key that follows is built from these seven
          // values alone.
          _aspdata.keyValues = new KeyValues();
          _aspdata.keyValues.KEY_ASP_NAME = _aspdata.KEY_ASP_NAME;
          _aspdata.keyValues.KEY_ASP_DESCRIPTION = _aspdata.KEY_ASP_DESCRIPTION;
          _aspdata.keyValues.KEY_PROPERTY = _aspdata.KEY_PROPERTY;
          _aspdata.keyValues.KEY_BUILDING = _aspdata.KEY_BUILDING;
          _aspdata.keyValues.KEY_ASP = _aspdata.KEY_ASP;
          _aspdata.keyValues.KEY_CPU = _aspdata.KEY_CPU;
          _aspdata.keyValues.KEY_INSTALLATION = _aspdata.KEY_INSTALLATION;


          //Erzeugt den Key
          _aspdata.key_asp_generated = if_key.Create_ASPISP_Key(_aspdata.keyValues);

          //Seiten holen
          List<ProjectPage> _pages = new List<ProjectPage>();
          // ProjectAspIspPages is a field shared with AspIspFindChildPages. It gets a new empty
          // list just before the search, so pages left over from an earlier call are not included,
          // and it is read as the page list right after the search returns.
          ProjectAspIspPages = new List<ProjectPage>();

          if (_nodeASP != null)
          {
            // The same node is passed as both arguments. After the search, the found pages are
            // copied into the local _pages list, so the loop below walks this local list rather
            // than the shared field.
            AspIspFindChildPages(_nodeASP, _nodeASP);
            _pages.AddRange(ProjectAspIspPages);
          }
          //Hauptschleife
          foreach (var page in _pages)
          {
            List<ExcelComponent> components = new List<ExcelComponent>();
            List<ExcelDatapoint> datapoints = new List<ExcelDatapoint>();
            List<ExcelWire> wires = new List<ExcelWire>();
            List<ExcelArticle> articles = new List<ExcelArticle>();
            List<ExcelArticle> zarticles = new List<ExcelArticle>();
            List<ExcelModul> moduls = new List<ExcelModul>();
            List<ExcelModulIOs> moduls_ios = new List<ExcelModulIOs>();
            List<ExcelInterface> interfaces = new List<ExcelInterface>();

            // Each page costs eight database reads, all keyed by PAGE_ID, and each returns the
            // page-wide rows of one kind. All the per-modul and per-component matching below is
            // done in memory on these lists with Where filters, so no further database calls are
            // made inside the inner loops.
            components = G_Database.G.GetExcelComponentsPage(page.PAGE_ID);
            datapoints = G_Database.G.GetExcelDatapointsPage(page.PAGE_ID);
            wires = G_Database.G.GetExcelWiresPage(page.PAGE_ID);
            articles = G_Database.G.GetExcelArticlesPage(page.PAGE_ID);
            zarticles = G_Database.G.GetExcelAdditionalArticlesPage(page.PAGE_ID);
            moduls = G_Database.G.GetExcelModulsPage(page.PAGE_ID);
            moduls_ios = G_Database.G.GetExcelModulIOsPage(page.PAGE_ID);
            interfaces = G_Database.G.GetExcelInterfacesPage(page.PAGE_ID);

            // Moduls of a page are handled before its components. Both are appended to the flat
            // lists on _aspdata, so those lists hold page one's entries, then page two's, in the
            // order AspIspFindChildPages produced the pages.
            foreach (ExcelModul asp_modul in moduls)
            {
              // A fresh ExcelModul is built and its fields copied one by one, rather than the
              // fetched object being reused; the nested IOs, articles and interfaces are added to
              // this new object's lists.
              ExcelModul _modul = new ExcelModul();
              _modul.PageID = asp_modul.PageID;
              _modul.ModulID = asp_modul.ModulID;
              _modul.MakroID = asp_modul.MakroID;
              _modul.Key = asp_modul.Key;
              _modul.Counter = asp_modul.Counter;
              _modul.KeyCounter = asp_modul.Key + asp_modul.Counter;
              _modul.CPU = asp_modul.CPU;
              _modul.Type = asp_modul.Type;
              _modul.Power = asp_modul.Power;

              // The modul's keys come from the page's fields, not from the top-level _aspdata, so
              // every modul carries the property, building, system and page values of the page it
              // was found on. KEY_SYSTEM_TYP is not set on this record; the modul's articles and
              // interfaces take it from page directly.
              _modul.keyValues = new KeyValues();
              _modul.keyValues.KEY_ASP_NAME = page.KEY_ASP_NAME;
              _modul.keyValues.KEY_ASP_DESCRIPTION = page.KEY_ASP_DESCRIPTION;
              _modul.keyValues.KEY_PROPERTY = page.KEY_PROPERTY;
              _modul.keyValues.KEY_BUILDING = page.KEY_BUILDING;
              _modul.keyValues.KEY_ASP = page.KEY_ASP;
              _modul.keyValues.KEY_CPU = page.KEY_CPU;
              _modul.keyValues.KEY_INSTALLATION = page.KEY_INSTALLATION;
              _modul.keyValues.KEY_ASSEMBLY = page.KEY_ASSEMBLY;
              _modul.keyValues.KEY_SYSTEM_NAME = page.KEY_SYSTEM_NAME;
              _modul.keyValues.KEY_SYSTEM_DESCRIPTION = page.KEY_SYSTEM_DESCRIPTION;
              _modul.keyValues.KEY_SYSTEM = page.KEY_SYSTEM;
              _modul.keyValues.KEY_TYP = page.KEY_TYP;
              _modul.keyValues.KEY_PAGE_NAME = page.PAGE_NAME;
              _modul.keyValues.KEY_PAGE_DESCRIPTION = page.PAGE_DESCRIPTION;

              // The system key is built from the page-level fields just filled and then handed
              // down unchanged to every article, additional article and interface of this modul.
              // The label is not generated: it is the page's system description as it stands.
              _modul.key_system = if_key.Create_System_Key(_modul.keyValues);
              _modul.key_system_label = page.KEY_SYSTEM_DESCRIPTION;

              List<ExcelModulIOs> _moduls_ios = new List<ExcelModulIOs>();
              // IOs are matched by ModulID alone, with no PageID test. The list being filtered was
              // already loaded for this page, so only IOs of this page's moduls can match.
              foreach (ExcelModulIOs modul_io in moduls_ios.Where(x => x.ModulID == _modul.ModulID).ToList())
              {
                ExcelModulIOs _modul_io = new ExcelModulIOs();

                _modul_io.ModulID =  modul_io.ModulID;
                _modul_io.PageID = modul_io.PageID;

                _modul_io.IoID =  modul_io.IoID;
                _modul_io.Name =  modul_io.Name;
                _modul_io.Description =  modul_io.Description;
                _modul_io.Filter =  modul_io.Filter;
                _modul_io.AI =  modul_io.AI;
                _modul_io.AO =  modul_io.AO;
                _modul_io.BI =  modul_io.BI;
                _modul_io.BO =  modul_io.BO;
                _modul_io.Link_PageID =  modul_io.Link_PageID;
                _modul_io.Link_ComponentID =  modul_io.Link_ComponentID;
                _modul_io.Link_DatapointID =  modul_io.Link_DatapointID;

                // Each IO also gets copies of the modul's KeyCounter, Type and CPU, and its own
                // Name as Modul_Desc_IO, so an IO row can be printed without looking up its modul.
                _modul_io.Modul_Desc_IO = _modul_io.Name;
                _modul_io.Modul_Desc_KeyCounter = _modul.KeyCounter;
                _modul_io.Modul_Desc_Type = _modul.Type;
                _modul_io.Modul_Desc_CPU = _modul.CPU;

                _modul.IOs.Add(_modul_io);
              }

              List<ExcelArticle> _harticles = new List<ExcelArticle>();
              // Modul articles are matched by MakroID and PageID only, without a ComponentID test.
              // An article on this page with the modul's MakroID is listed under the modul here,
              // and if it also matches a component by MakroID and ComponentID it is listed under
              // that component as well.
              foreach (ExcelArticle article in articles.Where(x => x.MakroID == _modul.MakroID && x.PageID == page.PAGE_ID ).ToList())
              {
                ExcelArticle _article = new ExcelArticle();
                _article.ArticleID = article.ArticleID;
                _article.MakroID = article.MakroID;
                _article.ComponentID = article.ComponentID;
                _article.PageID = article.PageID;
                _article.LinkID = article.LinkID;
                _article.Name = article.Name;
                _article.Description = article.Description;
                _article.Manufacturer_Long = article.Manufacturer_Long;
                _article.Manufacturer_Short = article.Manufacturer_Short;
                _article.Supplier = article.Supplier;
                _article.Group = article.Group;
                _article.OnSite = article.OnSite;
                _article.EAN = article.EAN;
                _article.OrderNumber = article.OrderNumber;
                _article.Quantity = article.Quantity;
                _article.Unit = article.Unit;
                _article.Tender_Group = article.Tender_Group;
                _article.Tender_Type = article.Tender_Type;
                _article.Tender_Short = article.Tender_Short;
                _article.Tender_Long = article.Tender_Long;
                _article.Editor = article.Editor;
                _article.EditorDate = article.EditorDate;
                _article.Creator = article.Creator;
                _article.CreatorDate = article.CreatorDate;
                _article.Mark = article.Mark;
                _article.File_Function_1 = article.File_Function_1;
                _article.File_Path_1 = article.File_Path_1;
                _article.File_Function_2 = article.File_Function_2;
                _article.File_Path_2 = article.File_Path_2;
                _article.File_Function_3 = article.File_Function_3;
                _article.File_Path_3 = article.File_Path_3;
                _article.File_Function_4 = article.File_Function_4;
                _article.File_Path_4 = article.File_Path_4;
                _article.FX1 = article.FX1;
                _article.FX2 = article.FX2;
                _article.FX3 = article.FX3;
                _article.FX4 = article.FX4;
                _article.FX5 = article.FX5;
                _article.FX6 = article.FX6;
                _article.FX7 = article.FX7;
                _article.FX8 = article.FX8;
                _article.FX9 = article.FX9;
                _article.FX10 = article.FX10;
                _article.FX11 = article.FX11;
                _article.FX12 = article.FX12;
                _article.FX13 = article.FX13;
                _article.FX14 = article.FX14;
                _article.FX15 = article.FX15;
                _article.Comment = article.Comment;
                _article.Note = article.Note;

                // The article's page-level and system keys are copied from the modul's record,
                // while KEY_SYSTEM_TYP comes straight from page because the modul's record does
                // not carry it.
                _article.keyValues = new KeyValues();
                _article.keyValues.KEY_ASP_NAME = _modul.keyValues.KEY_ASP_NAME;
                _article.keyValues.KEY_ASP_DESCRIPTION = _modul.keyValues.KEY_ASP_DESCRIPTION;
                _article.keyValues.KEY_PROPERTY = _modul.keyValues.KEY_PROPERTY;
                _article.keyValues.KEY_BUILDING = _modul.keyValues.KEY_BUILDING;
                _article.keyValues.KEY_ASP = _modul.keyValues.KEY_ASP;
                _article.keyValues.KEY_CPU = _modul.keyValues.KEY_CPU;
                _article.keyValues.KEY_INSTALLATION = _modul.keyValues.KEY_INSTALLATION;
                _article.keyValues.KEY_ASSEMBLY = _modul.keyValues.KEY_ASSEMBLY;
                _article.keyValues.KEY_SYSTEM_NAME = _modul.keyValues.KEY_SYSTEM_NAME;
                _article.keyValues.KEY_SYSTEM_DESCRIPTION = _modul.keyValues.KEY_SYSTEM_DESCRIPTION;
                _article.keyValues.KEY_SYSTEM = _modul.keyValues.KEY_SYSTEM;
                _article.keyValues.KEY_SYSTEM_TYP = page.KEY_SYSTEM_TYP;
                _article.keyValues.KEY_TYP = _modul.keyValues.KEY_TYP;
                _article.keyValues.KEY_PAGE_NAME = _modul.keyValues.KEY_PAGE_NAME;
                _article.keyValues.KEY_PAGE_DESCRIPTION = _modul.keyValues.KEY_PAGE_DESCRIPTION;

                // An article hung on a modul has no component, datapoint, wire or local system of
                // its own, so all those keys are set to empty text rather than left at whatever
                // KeyValues starts with.
                _article.keyValues.KEY_COMPONENT_SIGN = "";
                _article.keyValues.KEY_COMPONENT_COUNT = "";
                _article.keyValues.KEY_COMPONENT_FUNCTION = "";
                _article.keyValues.KEY_COMPONENT_ENGRAVED = "";
                _article.keyValues.KEY_COMPONENT_INSTALLATION = "";
                _article.keyValues.KEY_COMPONENT_TECHNICAL = "";
                _article.keyValues.KEY_COMPONENT_LEVEL = "";
                _article.keyValues.KEY_COMPONENT_ROOM = "";
                _article.keyValues.KEY_COMPONENT_SEGMENT = "";
                _article.keyValues.KEY_COMPONENT_MARK = "";

                _article.keyValues.KEY_DATAPOINT_SIGN = "";
                _article.keyValues.KEY_DATAPOINT_COUNTER = "";
                _article.keyValues.KEY_DATAPOINT_TYPE = "";
                _article.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                _article.keyValues.KEY_DATAPOINT_LVB = "";
                _article.keyValues.KEY_DATAPOINT_SIGNAL = "";
                _article.keyValues.KEY_DATAPOINT_FUNCTION = "";
                _article.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                _article.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";

                _article.keyValues.KEY_WIRE_SIGN = "";
                _article.keyValues.KEY_WIRE_COUNTER = "";
                _article.keyValues.KEY_WIRE_FUNCTION = "";
                _article.keyValues.KEY_LOCAL_SYSTEM_NAME = "";
                _article.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = "";
                _article.keyValues.KEY_LOCAL_SYSTEM = "";

                // The modul's system key is passed on, while system name, description and the
                // component keys stay empty because no component is involved at this level.
                _article.system_name = "";
                _article.system_description = "";
                _article.key_system = _modul.key_system;
                _article.key_component = "";
                _article.key_component_label = "";
                // Source is the only field that tells these rows apart from the additional
                // articles below, since both use the same ExcelArticle type; it reads "Article"
                // here.
                _article.Source = "Article";

                _modul.harticles.Add(_article);
              }

              List<ExcelArticle> _zarticles = new List<ExcelArticle>();
              // Additional articles follow the same matching as modul articles: MakroID and
              // PageID, with no ComponentID test.
              foreach (ExcelArticle article in zarticles.Where(x => x.MakroID == _modul.MakroID && x.PageID == page.PAGE_ID ).ToList())
              {
                ExcelArticle _article = new ExcelArticle();
                _article.ArticleID = article.ArticleID;
                _article.MakroID = article.MakroID;
                _article.ComponentID = article.ComponentID;
                _article.PageID = article.PageID;
                _article.LinkID = article.LinkID;
                _article.Name = article.Name;
                _article.Description = article.Description;
                _article.Manufacturer_Long = article.Manufacturer_Long;
                _article.Manufacturer_Short = article.Manufacturer_Short;
                _article.Supplier = article.Supplier;
                _article.Group = article.Group;
                _article.OnSite = article.OnSite;
                _article.EAN = article.EAN;
                _article.OrderNumber = article.OrderNumber;
                _article.Quantity = article.Quantity;
                _article.Unit = article.Unit;
                _article.Tender_Group = article.Tender_Group;
                _article.Tender_Type = article.Tender_Type;
                _article.Tender_Short = article.Tender_Short;
                _article.Tender_Long = article.Tender_Long;
                _article.Editor = article.Editor;
                _article.EditorDate = article.EditorDate;
                _article.Creator = article.Creator;
                _article.CreatorDate = article.CreatorDate;
                _article.Mark = article.Mark;
                _article.File_Function_1 = article.File_Function_1;
                _article.File_Path_1 = article.File_Path_1;
                _article.File_Function_2 = article.File_Function_2;
                _article.File_Path_2 = article.File_Path_2;
                _article.File_Function_3 = article.File_Function_3;
                _article.File_Path_3 = article.File_Path_3;
                _article.File_Function_4 = article.File_Function_4;
                _article.File_Path_4 = article.File_Path_4;
                _article.FX1 = article.FX1;
                _article.FX2 = article.FX2;
                _article.FX3 = article.FX3;
                _article.FX4 = article.FX4;
                _article.FX5 = article.FX5;
                _article.FX6 = article.FX6;
                _article.FX7 = article.FX7;
                _article.FX8 = article.FX8;
                _article.FX9 = article.FX9;
                _article.FX10 = article.FX10;
                _article.FX11 = article.FX11;
                _article.FX12 = article.FX12;
                _article.FX13 = article.FX13;
                _article.FX14 = article.FX14;
                _article.FX15 = article.FX15;
                _article.Comment = article.Comment;
                _article.Note = article.Note;

                // The key record is built exactly like the one for a normal modul article, with
                // the page-level values from the modul, KEY_SYSTEM_TYP from page, and every
                // component, datapoint, wire and local system key set to empty text.
                _article.keyValues = new KeyValues();
                _article.keyValues.KEY_ASP_NAME = _modul.keyValues.KEY_ASP_NAME;
                _article.keyValues.KEY_ASP_DESCRIPTION = _modul.keyValues.KEY_ASP_DESCRIPTION;
                _article.keyValues.KEY_PROPERTY = _modul.keyValues.KEY_PROPERTY;
                _article.keyValues.KEY_BUILDING = _modul.keyValues.KEY_BUILDING;
                _article.keyValues.KEY_ASP = _modul.keyValues.KEY_ASP;
                _article.keyValues.KEY_CPU = _modul.keyValues.KEY_CPU;
                _article.keyValues.KEY_INSTALLATION = _modul.keyValues.KEY_INSTALLATION;
                _article.keyValues.KEY_ASSEMBLY = _modul.keyValues.KEY_ASSEMBLY;
                _article.keyValues.KEY_SYSTEM_NAME = _modul.keyValues.KEY_SYSTEM_NAME;
                _article.keyValues.KEY_SYSTEM_DESCRIPTION = _modul.keyValues.KEY_SYSTEM_DESCRIPTION;
                _article.keyValues.KEY_SYSTEM = _modul.keyValues.KEY_SYSTEM;
                _article.keyValues.KEY_SYSTEM_TYP = page.KEY_SYSTEM_TYP;
                _article.keyValues.KEY_TYP = _modul.keyValues.KEY_TYP;
                _article.keyValues.KEY_PAGE_NAME = _modul.keyValues.KEY_PAGE_NAME;
                _article.keyValues.KEY_PAGE_DESCRIPTION = _modul.keyValues.KEY_PAGE_DESCRIPTION;

                _article.keyValues.KEY_COMPONENT_SIGN = "";
                _article.keyValues.KEY_COMPONENT_COUNT = "";
                _article.keyValues.KEY_COMPONENT_FUNCTION = "";
                _article.keyValues.KEY_COMPONENT_ENGRAVED = "";
                _article.keyValues.KEY_COMPONENT_INSTALLATION = "";
                _article.keyValues.KEY_COMPONENT_TECHNICAL = "";
                _article.keyValues.KEY_COMPONENT_LEVEL = "";
                _article.keyValues.KEY_COMPONENT_ROOM = "";
                _article.keyValues.KEY_COMPONENT_SEGMENT = "";
                _article.keyValues.KEY_COMPONENT_MARK = "";

                _article.keyValues.KEY_DATAPOINT_SIGN = "";
                _article.keyValues.KEY_DATAPOINT_COUNTER = "";
                _article.keyValues.KEY_DATAPOINT_TYPE = "";
                _article.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                _article.keyValues.KEY_DATAPOINT_LVB = "";
                _article.keyValues.KEY_DATAPOINT_SIGNAL = "";
                _article.keyValues.KEY_DATAPOINT_FUNCTION = "";
                _article.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                _article.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";

                _article.keyValues.KEY_WIRE_SIGN = "";
                _article.keyValues.KEY_WIRE_COUNTER = "";
                _article.keyValues.KEY_WIRE_FUNCTION = "";
                _article.keyValues.KEY_LOCAL_SYSTEM_NAME = "";
                _article.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = "";
                _article.keyValues.KEY_LOCAL_SYSTEM = "";

                _article.system_name = "";
                _article.system_description = "";
                _article.key_system = _modul.key_system;
                _article.key_component = "";
                _article.key_component_label = "";
                // "AdditionalArticle" marks this copy as coming from the additional-article list
                // rather than the normal one.
                _article.Source = "AdditionalArticle";

                _modul.zarticles.Add(_article);
              }

              List<ExcelInterface> _interfaces = new List<ExcelInterface>();
              // Interfaces are matched by their ComponentID on the modul's MakroID and page. An interface that matches here and
              // also matches a component by ComponentID below is listed under both.
              foreach (ExcelInterface _interface in interfaces.Where(x => x.ComponentID == _modul.MakroID && x.PageID == page.PAGE_ID ).ToList())
              {
                // KeyCounter is formed with Key + Counter, the same way as for moduls.
                // key_interface stays empty: no interface key is generated for these copies.
                ExcelInterface _newinterface = new ExcelInterface();
                _newinterface.InterfaceID = _interface.InterfaceID;
                _newinterface.ComponentID = _interface.ComponentID;
                _newinterface.PageID = _interface.PageID;
                _newinterface.Key = _interface.Key;
                _newinterface.Counter = _interface.Counter;
                _newinterface.Alias = _interface.Alias;
                _newinterface.Type = _interface.Type;
                _newinterface.Protocol = _interface.Protocol;
                _newinterface.Address = _interface.Address;
                _newinterface.HardwareAddress = _interface.HardwareAddress;
                _newinterface.Gateway = _interface.Gateway;
                _newinterface.Domainnamesystem_1 = _interface.Domainnamesystem_1;
                _newinterface.Domainnamesystem_2 = _interface.Domainnamesystem_2;
                _newinterface.Subnetmask = _interface.Subnetmask;
                _newinterface.Ports = _interface.Ports;
                _newinterface.Options = _interface.Options;
                _newinterface.Tag = _interface.Tag;
                _newinterface.Login = _interface.Login;
                _newinterface.Group = _interface.Group;
                _newinterface.Comment = _interface.Comment;
                _newinterface.Note = _interface.Note;
                _newinterface.Mark = _interface.Mark;
                _newinterface.KeyCounter = _interface.Key+_interface.Counter;
                _newinterface.key_interface = "";
                _newinterface.keyValues = new KeyValues();
                // The interface's page-level keys come from the modul's record and KEY_SYSTEM_TYP
                // from page; the component, datapoint, wire and local system keys are all empty
                // because the interface hangs on a modul.
                _newinterface.keyValues.KEY_ASP_NAME = _modul.keyValues.KEY_ASP_NAME;
                _newinterface.keyValues.KEY_ASP_DESCRIPTION = _modul.keyValues.KEY_ASP_DESCRIPTION;
                _newinterface.keyValues.KEY_PROPERTY = _modul.keyValues.KEY_PROPERTY;
                _newinterface.keyValues.KEY_BUILDING = _modul.keyValues.KEY_BUILDING;
                _newinterface.keyValues.KEY_ASP = _modul.keyValues.KEY_ASP;
                _newinterface.keyValues.KEY_CPU = _modul.keyValues.KEY_CPU;
                _newinterface.keyValues.KEY_INSTALLATION = _modul.keyValues.KEY_INSTALLATION;
                _newinterface.keyValues.KEY_ASSEMBLY = _modul.keyValues.KEY_ASSEMBLY;
                _newinterface.keyValues.KEY_SYSTEM_NAME = _modul.keyValues.KEY_SYSTEM_NAME;
                _newinterface.keyValues.KEY_SYSTEM_DESCRIPTION = _modul.keyValues.KEY_SYSTEM_DESCRIPTION;
                _newinterface.keyValues.KEY_SYSTEM = _modul.keyValues.KEY_SYSTEM;
                _newinterface.keyValues.KEY_SYSTEM_TYP = page.KEY_SYSTEM_TYP;
                _newinterface.keyValues.KEY_TYP = _modul.keyValues.KEY_TYP;
                _newinterface.keyValues.KEY_PAGE_NAME = _modul.keyValues.KEY_PAGE_NAME;
                _newinterface.keyValues.KEY_PAGE_DESCRIPTION = _modul.keyValues.KEY_PAGE_DESCRIPTION;

                _newinterface.keyValues.KEY_COMPONENT_SIGN = "";
                _newinterface.keyValues.KEY_COMPONENT_COUNT = "";
                _newinterface.keyValues.KEY_COMPONENT_FUNCTION = "";
                _newinterface.keyValues.KEY_COMPONENT_ENGRAVED = "";
                _newinterface.keyValues.KEY_COMPONENT_INSTALLATION = "";
                _newinterface.keyValues.KEY_COMPONENT_TECHNICAL = "";
                _newinterface.keyValues.KEY_COMPONENT_LEVEL = "";
                _newinterface.keyValues.KEY_COMPONENT_ROOM = "";
                _newinterface.keyValues.KEY_COMPONENT_SEGMENT = "";
                _newinterface.keyValues.KEY_COMPONENT_MARK = "";

                _newinterface.keyValues.KEY_DATAPOINT_SIGN = "";
                _newinterface.keyValues.KEY_DATAPOINT_COUNTER = "";
                _newinterface.keyValues.KEY_DATAPOINT_TYPE = "";
                _newinterface.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                _newinterface.keyValues.KEY_DATAPOINT_LVB = "";
                _newinterface.keyValues.KEY_DATAPOINT_SIGNAL = "";
                _newinterface.keyValues.KEY_DATAPOINT_FUNCTION = "";
                _newinterface.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                _newinterface.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";

                _newinterface.keyValues.KEY_WIRE_SIGN = "";
                _newinterface.keyValues.KEY_WIRE_COUNTER = "";
                _newinterface.keyValues.KEY_WIRE_FUNCTION = "";
                _newinterface.keyValues.KEY_LOCAL_SYSTEM_NAME = "";
                _newinterface.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = "";
                _newinterface.keyValues.KEY_LOCAL_SYSTEM = "";

                _newinterface.system_description = "";
                // Only key_system carries a value; system name, description and the component keys
                // stay empty for interfaces hung on a modul.
                _newinterface.key_system = _modul.key_system;
                _newinterface.system_name = "";
                _newinterface.key_component = "";
                _newinterface.key_component_label = "";

                _modul.interfaces.Add(_newinterface);
              }

              // The modul is added only after its IOs, articles, additional articles and
              // interfaces are attached, so every entry in _aspdata.moduls is complete when it
              // lands there.
              _aspdata.moduls.Add(_modul);
            }

            foreach (ExcelComponent component1 in components)
            {
              // Each component is copied into a new object; Level and Room are copied first and
              // may be replaced in the SchemaRoom step below.
              ExcelComponent _component = new ExcelComponent();
              _component.PageID = component1.PageID;
              _component.ComponentID = component1.ComponentID;
              _component.MakroID = component1.MakroID;
              _component.Key = component1.Key;
              _component.Counter = component1.Counter;
              _component.Function = component1.Function;
              _component.Installation = component1.Installation;
              _component.TechnicalSpecification = component1.TechnicalSpecification;
              _component.Engraved = component1.Engraved;
              _component.Mark = component1.Mark;
              _component.FunctionPlace = component1.FunctionPlace;
              _component.Symbol = component1.Symbol;
              _component.Local_System_Key = component1.Local_System_Key;
              _component.Local_System_Description = component1.Local_System_Description;
              _component.Local_System_Name = component1.Local_System_Name;
              _component.BusDevice = component1.BusDevice;
              _component.BusAddress = component1.BusAddress;
              _component.Level = component1.Level;
              _component.Room = component1.Room;
              _component.Segment = component1.Segment;
              // Only on pages whose system type is "SchemaRoom" are level and room taken from the
              // page, and a page value of "%" keeps the component's own value. For example, page
              // KEY_LEVEL "%" with component Level "L2" gives "L2"; page KEY_LEVEL "L1" gives "L1"
              // whatever the component holds. On other pages the component values stay as copied.
              if (page.KEY_SYSTEM_TYP == "SchemaRoom")
              {
                _component.Level = page.KEY_LEVEL == "%" ? component1.Level : page.KEY_LEVEL;
                _component.Room = page.KEY_ROOM == "%" ? component1.Room : page.KEY_ROOM;
              }

              // The component's record takes its page-level keys from page and its component keys
              // from the component. Level and Room are read from _component, not component1, so a
              // SchemaRoom replacement above reaches the keys and everything built from them.
              _component.keyValues = new KeyValues();
              _component.keyValues.KEY_ASP_NAME = page.KEY_ASP_NAME;
              _component.keyValues.KEY_ASP_DESCRIPTION = page.KEY_ASP_DESCRIPTION;
              _component.keyValues.KEY_PROPERTY = page.KEY_PROPERTY;
              _component.keyValues.KEY_BUILDING = page.KEY_BUILDING;
              _component.keyValues.KEY_ASP = page.KEY_ASP;
              _component.keyValues.KEY_CPU = page.KEY_CPU;
              _component.keyValues.KEY_INSTALLATION = page.KEY_INSTALLATION;
              _component.keyValues.KEY_ASSEMBLY = page.KEY_ASSEMBLY;
              _component.keyValues.KEY_SYSTEM_NAME = page.KEY_SYSTEM_NAME;
              _component.keyValues.KEY_SYSTEM_DESCRIPTION = page.KEY_SYSTEM_DESCRIPTION;
              _component.keyValues.KEY_SYSTEM = page.KEY_SYSTEM;
              _component.keyValues.KEY_SYSTEM_TYP = page.KEY_SYSTEM_TYP;
              _component.keyValues.KEY_TYP = page.KEY_TYP;
              _component.keyValues.KEY_PAGE_NAME = page.PAGE_NAME;
              _component.keyValues.KEY_PAGE_DESCRIPTION = page.PAGE_DESCRIPTION;

              _component.keyValues.KEY_COMPONENT_SIGN = component1.Key;
              _component.keyValues.KEY_COMPONENT_COUNT = component1.Counter;
              _component.keyValues.KEY_COMPONENT_FUNCTION = component1.Function;
              _component.keyValues.KEY_COMPONENT_ENGRAVED = component1.Engraved;
              _component.keyValues.KEY_COMPONENT_INSTALLATION = component1.Installation;
              _component.keyValues.KEY_COMPONENT_FUNCTIONPLACE = component1.FunctionPlace;
              _component.keyValues.KEY_COMPONENT_SYMBOL = component1.Symbol;
              _component.keyValues.KEY_COMPONENT_TECHNICAL = component1.TechnicalSpecification;
              _component.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
              _component.keyValues.KEY_COMPONENT_ROOM = _component.Room;
              _component.keyValues.KEY_COMPONENT_SEGMENT = component1.Segment;
              _component.keyValues.KEY_COMPONENT_MARK = component1.Mark;

              // A component has no datapoint of its own, so the datapoint keys are set to empty
              // text. The wire keys are not set on this record.
              _component.keyValues.KEY_DATAPOINT_SIGN = "";
              _component.keyValues.KEY_DATAPOINT_COUNTER = "";
              _component.keyValues.KEY_DATAPOINT_TYPE = "";
              _component.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
              _component.keyValues.KEY_DATAPOINT_LVB = "";
              _component.keyValues.KEY_DATAPOINT_SIGNAL = "";
              _component.keyValues.KEY_DATAPOINT_FUNCTION = "";
              _component.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
              _component.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";

              // The local system values are stored here so the "%" rule below can copy them into
              // the system fields.
              _component.keyValues.KEY_LOCAL_SYSTEM_NAME = component1.Local_System_Name;
              _component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = component1.Local_System_Description;
              _component.keyValues.KEY_LOCAL_SYSTEM = component1.Local_System_Key;

              // Both component keys are built before the "%" rule runs, so they see the page's
              // KEY_SYSTEM_NAME and KEY_SYSTEM_DESCRIPTION. The system key built after the rule
              // can see the local values instead, so moving these two lines below the rule would
              // change them.
              _component.key_component = if_key.Create_Component_Key(_component.keyValues);
              _component.key_component_label = if_key.Create_Component_Label_Key(_component.keyValues);

              // When the page's KEY_SYSTEM is "%", the component's local system name and
              // description are used: they become system_name and system_description and also
              // replace the values in keyValues. For example, KEY_SYSTEM "%" with a local name
              // "S7" gives system_name "S7". Otherwise the page's system name and description are
              // used as they are.
              if (_component.keyValues.KEY_SYSTEM == "%")
              {
                _component.system_name = _component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                _component.system_description = _component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                _component.keyValues.KEY_SYSTEM_NAME = _component.keyValues.KEY_LOCAL_SYSTEM_NAME;
                _component.keyValues.KEY_SYSTEM_DESCRIPTION = _component.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION;
                _component.keyValues.KEY_SYSTEM = _component.keyValues.KEY_SYSTEM;
              }
              else
              {
                _component.system_name = _component.keyValues.KEY_SYSTEM_NAME;
                _component.system_description = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
              }

              // The system key is built after the "%" rule, so on a "%" page it is formed from the
              // local system name and description. Datapoints, wires, interfaces and articles of
              // this component all inherit this key.
              _component.key_system = if_key.Create_System_Key(_component.keyValues);


              List<ExcelDatapoint> _datapoints = new List<ExcelDatapoint>();
              // Datapoints are matched by MakroID and ComponentID; no PageID test is needed
              // because the list was loaded for this page only.
              foreach (ExcelDatapoint datapoint1 in  datapoints.Where(x => x.MakroID == _component.MakroID && x.ComponentID == _component.ComponentID).ToList())
              {
                ExcelDatapoint _datapoint = new ExcelDatapoint();
                _datapoint.DatapointID = datapoint1.DatapointID;
                _datapoint.ComponentID = datapoint1.ComponentID;
                _datapoint.PageID = datapoint1.PageID;
                _datapoint.Type = datapoint1.Type;
                _datapoint.Communication = datapoint1.Communication;
                _datapoint.Key = datapoint1.Key;
                _datapoint.Counter = datapoint1.Counter;
                _datapoint.Signal = datapoint1.Signal;
                _datapoint.LVB = datapoint1.LVB;
                _datapoint.Function = datapoint1.Function;
                _datapoint.FunctionShort = datapoint1.FunctionShort;
                _datapoint.FunctionLong = datapoint1.FunctionLong;
                _datapoint.Note = datapoint1.Note;
                _datapoint.Comment = datapoint1.Comment;
                _datapoint.Function_Source = datapoint1.Function_Source;
                _datapoint.Function_Name = datapoint1.Function_Name;
                _datapoint.Function_Note = datapoint1.Function_Note;
                _datapoint.MakroID = datapoint1.MakroID;
                _datapoint.Mark = datapoint1.Mark;
                _datapoint.Hidden = datapoint1.Hidden;
                _datapoint.Option = datapoint1.Option;

                // The datapoint's keys are read from the component's record after the "%" rule has
                // run, so on a "%" page KEY_SYSTEM_NAME and KEY_SYSTEM_DESCRIPTION already hold
                // the local values. KEY_SYSTEM_TYP is taken from page.
                _datapoint.keyValues = new KeyValues();
                _datapoint.keyValues.KEY_ASP_NAME = _component.keyValues.KEY_ASP_NAME;
                _datapoint.keyValues.KEY_ASP_DESCRIPTION = _component.keyValues.KEY_ASP_DESCRIPTION;
                _datapoint.keyValues.KEY_PROPERTY = _component.keyValues.KEY_PROPERTY;
                _datapoint.keyValues.KEY_BUILDING = _component.keyValues.KEY_BUILDING;
                _datapoint.keyValues.KEY_ASP = _component.keyValues.KEY_ASP;
                _datapoint.keyValues.KEY_CPU = _component.keyValues.KEY_CPU;
                _datapoint.keyValues.KEY_INSTALLATION = _component.keyValues.KEY_INSTALLATION;
                _datapoint.keyValues.KEY_ASSEMBLY = _component.keyValues.KEY_ASSEMBLY;
                _datapoint.keyValues.KEY_SYSTEM_NAME = _component.keyValues.KEY_SYSTEM_NAME;
                _datapoint.keyValues.KEY_SYSTEM_DESCRIPTION = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
                _datapoint.keyValues.KEY_SYSTEM = _component.keyValues.KEY_SYSTEM;
                _datapoint.keyValues.KEY_SYSTEM_TYP = page.KEY_SYSTEM_TYP;
                _datapoint.keyValues.KEY_TYP = _component.keyValues.KEY_TYP;
                _datapoint.keyValues.KEY_PAGE_NAME = _component.keyValues.KEY_PAGE_NAME;
                _datapoint.keyValues.KEY_PAGE_DESCRIPTION = _component.keyValues.KEY_PAGE_DESCRIPTION;

                // The component keys are taken from the _component fields, so Level and Room hold
                // any SchemaRoom replacement made above.
                _datapoint.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                _datapoint.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                _datapoint.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                _datapoint.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                _datapoint.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                _datapoint.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                _datapoint.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                _datapoint.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                _datapoint.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                _datapoint.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                _datapoint.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                _datapoint.keyValues.KEY_COMPONENT_MARK = _component.Mark;

                // Only the datapoint level adds its own sign, counter, type, communication, LVB,
                // signal and function values, which then feed the two datapoint keys below.
                _datapoint.keyValues.KEY_DATAPOINT_SIGN = datapoint1.Key;
                _datapoint.keyValues.KEY_DATAPOINT_COUNTER = datapoint1.Counter;
                _datapoint.keyValues.KEY_DATAPOINT_TYPE = datapoint1.Type;
                _datapoint.keyValues.KEY_DATAPOINT_COMMUNICATION = datapoint1.Communication;
                _datapoint.keyValues.KEY_DATAPOINT_LVB = datapoint1.LVB;
                _datapoint.keyValues.KEY_DATAPOINT_SIGNAL = datapoint1.Signal;
                _datapoint.keyValues.KEY_DATAPOINT_FUNCTION = datapoint1.Function;
                _datapoint.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = datapoint1.FunctionShort;
                _datapoint.keyValues.KEY_DATAPOINT_FUNCTION_LONG = datapoint1.FunctionLong;

                _datapoint.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                _datapoint.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                _datapoint.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;

                // Both datapoint keys are built from the fully filled record, so every field above
                // must be set before these two calls.
                _datapoint.key_datapoint = if_key.Create_Datapoint_Key(_datapoint.keyValues);
                _datapoint.key_datapoint_label = if_key.Create_Datapoint_Label_Key(_datapoint.keyValues);

                // System name, description, system key and both component keys are inherited from
                // the component unchanged, so all datapoints of one component share them.
                _datapoint.system_name = _component.system_name;
                _datapoint.system_description = _component.system_description;
                _datapoint.key_system = _component.key_system;
                _datapoint.key_component = _component.key_component;
                _datapoint.key_component_label = _component.key_component_label;

                _component.datapoints.Add(_datapoint);
              }

              List<ExcelWire> _wires = new List<ExcelWire>();
              // Wires are matched the same way as datapoints: MakroID and ComponentID, within the
              // list already loaded for this page.
              foreach (ExcelWire wire1 in wires.Where(x => x.MakroID == _component.MakroID && x.ComponentID == _component.ComponentID).ToList())
              {
                ExcelWire _wire = new ExcelWire();
                _wire.WireID = wire1.WireID;
                _wire.Key = wire1.Key;
                _wire.Counter = wire1.Counter;
                _wire.Function = wire1.Function;
                // A startpoint of exactly "?" is replaced by the page's KEY_STARTPOINTWIRE; any
                // other value, empty text included, is kept. For example, "?" on a page whose
                // startpoint is "X1" gives "X1".
                _wire.Startpoint = wire1.Startpoint == "?" ? page.KEY_STARTPOINTWIRE : wire1.Startpoint;
                _wire.Startpoint_ID = wire1.Startpoint_ID;
                _wire.Comment = wire1.Comment;
                _wire.Note = wire1.Note;
                _wire.Consumer = wire1.Consumer;
                _wire.Type = wire1.Type;
                _wire.Gauge = wire1.Gauge;
                _wire.Voltage = wire1.Voltage;
                _wire.Current = wire1.Current;
                _wire.Power = wire1.Power;
                _wire.Mark = wire1.Mark;
                _wire.Distance = wire1.Distance;
                _wire.ConnectionPoints = wire1.ConnectionPoints;
                _wire.MakroID = wire1.MakroID;
                _wire.ComponentID = wire1.ComponentID;
                _wire.PageID = wire1.PageID;
                // key_wire is cleared here and set again from the filled key record further down.
                _wire.key_wire = "";

                // The wire's key record repeats the component's page-level and component keys,
                // sets the datapoint keys empty and adds the wire's own sign, counter and
                // function.
                _wire.keyValues = new KeyValues();
                _wire.keyValues.KEY_ASP_NAME = _component.keyValues.KEY_ASP_NAME;
                _wire.keyValues.KEY_ASP_DESCRIPTION = _component.keyValues.KEY_ASP_DESCRIPTION;
                _wire.keyValues.KEY_PROPERTY = _component.keyValues.KEY_PROPERTY;
                _wire.keyValues.KEY_BUILDING = _component.keyValues.KEY_BUILDING;
                _wire.keyValues.KEY_ASP = _component.keyValues.KEY_ASP;
                _wire.keyValues.KEY_CPU = _component.keyValues.KEY_CPU;
                _wire.keyValues.KEY_INSTALLATION = _component.keyValues.KEY_INSTALLATION;
                _wire.keyValues.KEY_ASSEMBLY = _component.keyValues.KEY_ASSEMBLY;
                _wire.keyValues.KEY_SYSTEM_NAME = _component.keyValues.KEY_SYSTEM_NAME;
                _wire.keyValues.KEY_SYSTEM_DESCRIPTION = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
                _wire.keyValues.KEY_SYSTEM = _component.keyValues.KEY_SYSTEM;
                _wire.keyValues.KEY_SYSTEM_TYP = page.KEY_SYSTEM_TYP;
                _wire.keyValues.KEY_TYP = _component.keyValues.KEY_TYP;
                _wire.keyValues.KEY_PAGE_NAME = _component.keyValues.KEY_PAGE_NAME;
                _wire.keyValues.KEY_PAGE_DESCRIPTION = _component.keyValues.KEY_PAGE_DESCRIPTION;

                _wire.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                _wire.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                _wire.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                _wire.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                _wire.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                _wire.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                _wire.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                _wire.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                _wire.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                _wire.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                _wire.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                _wire.keyValues.KEY_COMPONENT_MARK = _component.Mark;

                _wire.keyValues.KEY_DATAPOINT_SIGN = "";
                _wire.keyValues.KEY_DATAPOINT_COUNTER = "";
                _wire.keyValues.KEY_DATAPOINT_TYPE = "";
                _wire.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                _wire.keyValues.KEY_DATAPOINT_LVB = "";
                _wire.keyValues.KEY_DATAPOINT_SIGNAL = "";
                _wire.keyValues.KEY_DATAPOINT_FUNCTION = "";
                _wire.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                _wire.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";
                _wire.keyValues.KEY_WIRE_SIGN = wire1.Key;
                _wire.keyValues.KEY_WIRE_COUNTER = wire1.Counter;
                _wire.keyValues.KEY_WIRE_FUNCTION = wire1.Function;

                _wire.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                _wire.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                _wire.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;

                // The wire key is built only after all fields of the record are set, including the
                // local system values just above.
                _wire.key_wire = if_key.Create_Wire_Key(_wire.keyValues);
                _wire.system_description = _component.system_description;
                _wire.key_system = _component.key_system;
                _wire.system_name = _component.system_name;
                _wire.key_component = _component.key_component;
                _wire.key_component_label = _component.key_component_label;

                _component.wires.Add(_wire);
              }

              List<ExcelInterface> intf = new List<ExcelInterface>();
              // These interfaces are matched by ComponentID and PageID, with no MakroID test,
              // which is why an interface can also appear under a modul whose MakroID equals its
              // ComponentID.
              foreach (ExcelInterface _interface in interfaces.Where(x => x.ComponentID == _component.ComponentID && x.PageID == page.PAGE_ID ).ToList())
              {
                ExcelInterface _newinterface = new ExcelInterface();
                _newinterface.InterfaceID = _interface.InterfaceID;
                _newinterface.ComponentID = _interface.ComponentID;
                _newinterface.PageID = _interface.PageID;
                _newinterface.Key = _interface.Key;
                _newinterface.Counter = _interface.Counter;
                _newinterface.Alias = _interface.Alias;
                _newinterface.Type = _interface.Type;
                _newinterface.Protocol = _interface.Protocol;
                _newinterface.Address = _interface.Address;
                _newinterface.HardwareAddress = _interface.HardwareAddress;
                _newinterface.Gateway = _interface.Gateway;
                _newinterface.Domainnamesystem_1 = _interface.Domainnamesystem_1;
                _newinterface.Domainnamesystem_2 = _interface.Domainnamesystem_2;
                _newinterface.Subnetmask = _interface.Subnetmask;
                _newinterface.Ports = _interface.Ports;
                _newinterface.Options = _interface.Options;
                _newinterface.Tag = _interface.Tag;
                _newinterface.Login = _interface.Login;
                _newinterface.Group = _interface.Group;
                _newinterface.Comment = _interface.Comment;
                _newinterface.Note = _interface.Note;
                _newinterface.Mark = _interface.Mark;
                // As for moduls, KeyCounter is Key + Counter and no interface key is generated.
                _newinterface.KeyCounter = _interface.Key + _interface.Counter;
                _newinterface.key_interface = "";
                // The interface's record takes the component's page-level and component keys,
                // page's KEY_SYSTEM_TYP, empty datapoint and wire keys, and the component's local
                // system values.
                _newinterface.keyValues = new KeyValues();
                _newinterface.keyValues.KEY_ASP_NAME = _component.keyValues.KEY_ASP_NAME;
                _newinterface.keyValues.KEY_ASP_DESCRIPTION = _component.keyValues.KEY_ASP_DESCRIPTION;
                _newinterface.keyValues.KEY_PROPERTY = _component.keyValues.KEY_PROPERTY;
                _newinterface.keyValues.KEY_BUILDING = _component.keyValues.KEY_BUILDING;
                _newinterface.keyValues.KEY_ASP = _component.keyValues.KEY_ASP;
                _newinterface.keyValues.KEY_CPU = _component.keyValues.KEY_CPU;
                _newinterface.keyValues.KEY_INSTALLATION = _component.keyValues.KEY_INSTALLATION;
                _newinterface.keyValues.KEY_ASSEMBLY = _component.keyValues.KEY_ASSEMBLY;
                _newinterface.keyValues.KEY_SYSTEM_NAME = _component.keyValues.KEY_SYSTEM_NAME;
                _newinterface.keyValues.KEY_SYSTEM_DESCRIPTION = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
                _newinterface.keyValues.KEY_SYSTEM = _component.keyValues.KEY_SYSTEM;
                _newinterface.keyValues.KEY_SYSTEM_TYP = page.KEY_SYSTEM_TYP;
                _newinterface.keyValues.KEY_TYP = _component.keyValues.KEY_TYP;
                _newinterface.keyValues.KEY_PAGE_NAME = _component.keyValues.KEY_PAGE_NAME;
                _newinterface.keyValues.KEY_PAGE_DESCRIPTION = _component.keyValues.KEY_PAGE_DESCRIPTION;

                _newinterface.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                _newinterface.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                _newinterface.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                _newinterface.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                _newinterface.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                _newinterface.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                _newinterface.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                _newinterface.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                _newinterface.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                _newinterface.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                _newinterface.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                _newinterface.keyValues.KEY_COMPONENT_MARK = _component.Mark;

                _newinterface.keyValues.KEY_DATAPOINT_SIGN = "";
                _newinterface.keyValues.KEY_DATAPOINT_COUNTER = "";
                _newinterface.keyValues.KEY_DATAPOINT_TYPE = "";
                _newinterface.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                _newinterface.keyValues.KEY_DATAPOINT_LVB = "";
                _newinterface.keyValues.KEY_DATAPOINT_SIGNAL = "";
                _newinterface.keyValues.KEY_DATAPOINT_FUNCTION = "";
                _newinterface.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                _newinterface.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";

                _newinterface.keyValues.KEY_WIRE_SIGN = "";
                _newinterface.keyValues.KEY_WIRE_COUNTER = "";
                _newinterface.keyValues.KEY_WIRE_FUNCTION = "";
                _newinterface.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                _newinterface.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                _newinterface.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;

                // System and component fields are inherited from the component, so the interface
                // shows the same system name and keys as the component it belongs to.
                _newinterface.system_description = _component.system_description;
                _newinterface.key_system = _component.key_system;
                _newinterface.system_name = _component.system_name;
                _newinterface.key_component = _component.key_component;
                _newinterface.key_component_label = _component.key_component_label;

                _component.interfaces.Add(_newinterface);
              }

              List<ExcelArticle> _articles = new List<ExcelArticle>();
              // Component articles need all three to match: MakroID, ComponentID and PageID. An
              // article with the right MakroID but a different ComponentID is not listed under
              // this component.
              foreach (ExcelArticle article1 in articles.Where(x => x.MakroID == _component.MakroID && x.ComponentID == _component.ComponentID && x.PageID == page.PAGE_ID ).ToList())
              {
                ExcelArticle _article = new ExcelArticle();
                _article.ArticleID = article1.ArticleID;
                _article.MakroID = article1.MakroID;
                _article.ComponentID = article1.ComponentID;
                _article.PageID = article1.PageID;
                _article.LinkID = article1.LinkID;
                _article.Name = article1.Name;
                _article.Description = article1.Description;
                _article.Manufacturer_Long = article1.Manufacturer_Long;
                _article.Manufacturer_Short = article1.Manufacturer_Short;
                _article.Supplier = article1.Supplier;
                _article.Group = article1.Group;
                _article.OnSite = article1.OnSite;
                _article.EAN = article1.EAN;
                _article.OrderNumber = article1.OrderNumber;
                _article.Quantity = article1.Quantity;
                _article.Unit = article1.Unit;
                _article.Tender_Group = article1.Tender_Group;
                _article.Tender_Type = article1.Tender_Type;
                _article.Tender_Short = article1.Tender_Short;
                _article.Tender_Long = article1.Tender_Long;
                _article.Editor = article1.Editor;
                _article.EditorDate = article1.EditorDate;
                _article.Creator = article1.Creator;
                _article.CreatorDate = article1.CreatorDate;
                _article.Mark = article1.Mark;
                _article.File_Function_1 = article1.File_Function_1;
                _article.File_Path_1 = article1.File_Path_1;
                _article.File_Function_2 = article1.File_Function_2;
                _article.File_Path_2 = article1.File_Path_2;
                _article.File_Function_3 = article1.File_Function_3;
                _article.File_Path_3 = article1.File_Path_3;
                _article.File_Function_4 = article1.File_Function_4;
                _article.File_Path_4 = article1.File_Path_4;
                _article.FX1 = article1.FX1;
                _article.FX2 = article1.FX2;
                _article.FX3 = article1.FX3;
                _article.FX4 = article1.FX4;
                _article.FX5 = article1.FX5;
                _article.FX6 = article1.FX6;
                _article.FX7 = article1.FX7;
                _article.FX8 = article1.FX8;
                _article.FX9 = article1.FX9;
                _article.FX10 = article1.FX10;
                _article.FX11 = article1.FX11;
                _article.FX12 = article1.FX12;
                _article.FX13 = article1.FX13;
                _article.FX14 = article1.FX14;
                _article.FX15 = article1.FX15;
                _article.Comment = article1.Comment;
                _article.Note = article1.Note;

                // The record mirrors the component's: page-level and component keys from
                // _component, datapoint and wire keys empty, local system values from the
                // component.
                _article.keyValues = new KeyValues();
                _article.keyValues.KEY_ASP_NAME = _component.keyValues.KEY_ASP_NAME;
                _article.keyValues.KEY_ASP_DESCRIPTION = _component.keyValues.KEY_ASP_DESCRIPTION;
                _article.keyValues.KEY_PROPERTY = _component.keyValues.KEY_PROPERTY;
                _article.keyValues.KEY_BUILDING = _component.keyValues.KEY_BUILDING;
                _article.keyValues.KEY_ASP = _component.keyValues.KEY_ASP;
                _article.keyValues.KEY_CPU = _component.keyValues.KEY_CPU;
                _article.keyValues.KEY_INSTALLATION = _component.keyValues.KEY_INSTALLATION;
                _article.keyValues.KEY_ASSEMBLY = _component.keyValues.KEY_ASSEMBLY;
                _article.keyValues.KEY_SYSTEM_NAME = _component.keyValues.KEY_SYSTEM_NAME;
                _article.keyValues.KEY_SYSTEM_DESCRIPTION = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
                _article.keyValues.KEY_SYSTEM = _component.keyValues.KEY_SYSTEM;
                _article.keyValues.KEY_TYP = _component.keyValues.KEY_TYP;
                _article.keyValues.KEY_PAGE_NAME = _component.keyValues.KEY_PAGE_NAME;
                _article.keyValues.KEY_PAGE_DESCRIPTION = _component.keyValues.KEY_PAGE_DESCRIPTION;

                _article.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                _article.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                _article.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                _article.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                _article.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                _article.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                _article.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                _article.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                _article.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                _article.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                _article.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                _article.keyValues.KEY_COMPONENT_MARK = _component.Mark;

                _article.keyValues.KEY_DATAPOINT_SIGN = "";
                _article.keyValues.KEY_DATAPOINT_COUNTER = "";
                _article.keyValues.KEY_DATAPOINT_TYPE = "";
                _article.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                _article.keyValues.KEY_DATAPOINT_LVB = "";
                _article.keyValues.KEY_DATAPOINT_SIGNAL = "";
                _article.keyValues.KEY_DATAPOINT_FUNCTION = "";
                _article.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                _article.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";

                _article.keyValues.KEY_WIRE_SIGN = "";
                _article.keyValues.KEY_WIRE_COUNTER = "";
                _article.keyValues.KEY_WIRE_FUNCTION = "";
                _article.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                _article.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                _article.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;

                // The article inherits the component's system and component fields; Source
                // "Article" marks it as a normal article.
                _article.system_name = _component.system_name;
                _article.system_description = _component.system_description;
                _article.key_system = _component.key_system;
                _article.key_component = _component.key_component;
                _article.key_component_label = _component.key_component_label;
                _article.Source = "Article";

                _component.harticles.Add(_article);
              }

              List<ExcelArticle> _zarticles = new List<ExcelArticle>();
              // Additional articles of a component use the same three-part match as normal
              // component articles.
              foreach (ExcelArticle zarticle1 in zarticles.Where(x => x.MakroID == _component.MakroID && x.ComponentID == _component.ComponentID && x.PageID == page.PAGE_ID ).ToList())
              {
                ExcelArticle _zarticle = new ExcelArticle();
                _zarticle.ArticleID = zarticle1.ArticleID;
                _zarticle.MakroID = zarticle1.MakroID;
                _zarticle.ComponentID = zarticle1.ComponentID;
                _zarticle.PageID = zarticle1.PageID;
                _zarticle.LinkID = zarticle1.LinkID;
                _zarticle.Name = zarticle1.Name;
                _zarticle.Description = zarticle1.Description;
                _zarticle.Manufacturer_Long = zarticle1.Manufacturer_Long;
                _zarticle.Manufacturer_Short = zarticle1.Manufacturer_Short;
                _zarticle.Supplier = zarticle1.Supplier;
                _zarticle.Group = zarticle1.Group;
                _zarticle.OnSite = zarticle1.OnSite;
                _zarticle.EAN = zarticle1.EAN;
                _zarticle.OrderNumber = zarticle1.OrderNumber;
                _zarticle.Quantity = zarticle1.Quantity;
                _zarticle.Unit = zarticle1.Unit;
                _zarticle.Tender_Group = zarticle1.Tender_Group;
                _zarticle.Tender_Type = zarticle1.Tender_Type;
                _zarticle.Tender_Short = zarticle1.Tender_Short;
                _zarticle.Tender_Long = zarticle1.Tender_Long;
                _zarticle.Editor = zarticle1.Editor;
                _zarticle.EditorDate = zarticle1.EditorDate;
                _zarticle.Creator = zarticle1.Creator;
                _zarticle.CreatorDate = zarticle1.CreatorDate;
                _zarticle.Mark = zarticle1.Mark;
                _zarticle.File_Function_1 = zarticle1.File_Function_1;
                _zarticle.File_Path_1 = zarticle1.File_Path_1;
                _zarticle.File_Function_2 = zarticle1.File_Function_2;
                _zarticle.File_Path_2 = zarticle1.File_Path_2;
                _zarticle.File_Function_3 = zarticle1.File_Function_3;
                _zarticle.File_Path_3 = zarticle1.File_Path_3;
                _zarticle.File_Function_4 = zarticle1.File_Function_4;
                _zarticle.File_Path_4 = zarticle1.File_Path_4;
                _zarticle.FX1 = zarticle1.FX1;
                _zarticle.FX2 = zarticle1.FX2;
                _zarticle.FX3 = zarticle1.FX3;
                _zarticle.FX4 = zarticle1.FX4;
                _zarticle.FX5 = zarticle1.FX5;
                _zarticle.FX6 = zarticle1.FX6;
                _zarticle.FX7 = zarticle1.FX7;
                _zarticle.FX8 = zarticle1.FX8;
                _zarticle.FX9 = zarticle1.FX9;
                _zarticle.FX10 = zarticle1.FX10;
                _zarticle.FX11 = zarticle1.FX11;
                _zarticle.FX12 = zarticle1.FX12;
                _zarticle.FX13 = zarticle1.FX13;
                _zarticle.FX14 = zarticle1.FX14;
                _zarticle.FX15 = zarticle1.FX15;
                _zarticle.Comment = zarticle1.Comment;
                _zarticle.Note = zarticle1.Note;

                // The key record is built the same way as for a normal component article, from the
                // component's values.
                _zarticle.keyValues = new KeyValues();
                _zarticle.keyValues.KEY_ASP_NAME = _component.keyValues.KEY_ASP_NAME;
                _zarticle.keyValues.KEY_ASP_DESCRIPTION = _component.keyValues.KEY_ASP_DESCRIPTION;
                _zarticle.keyValues.KEY_PROPERTY = _component.keyValues.KEY_PROPERTY;
                _zarticle.keyValues.KEY_BUILDING = _component.keyValues.KEY_BUILDING;
                _zarticle.keyValues.KEY_ASP = _component.keyValues.KEY_ASP;
                _zarticle.keyValues.KEY_CPU = _component.keyValues.KEY_CPU;
                _zarticle.keyValues.KEY_INSTALLATION = _component.keyValues.KEY_INSTALLATION;
                _zarticle.keyValues.KEY_ASSEMBLY = _component.keyValues.KEY_ASSEMBLY;
                _zarticle.keyValues.KEY_SYSTEM_NAME = _component.keyValues.KEY_SYSTEM_NAME;
                _zarticle.keyValues.KEY_SYSTEM_DESCRIPTION = _component.keyValues.KEY_SYSTEM_DESCRIPTION;
                _zarticle.keyValues.KEY_SYSTEM = _component.keyValues.KEY_SYSTEM;
                _zarticle.keyValues.KEY_TYP = _component.keyValues.KEY_TYP;
                _zarticle.keyValues.KEY_PAGE_NAME = _component.keyValues.KEY_PAGE_NAME;
                _zarticle.keyValues.KEY_PAGE_DESCRIPTION = _component.keyValues.KEY_PAGE_DESCRIPTION;

                _zarticle.keyValues.KEY_COMPONENT_SIGN = _component.Key;
                _zarticle.keyValues.KEY_COMPONENT_COUNT = _component.Counter;
                _zarticle.keyValues.KEY_COMPONENT_FUNCTION = _component.Function;
                _zarticle.keyValues.KEY_COMPONENT_ENGRAVED = _component.Engraved;
                _zarticle.keyValues.KEY_COMPONENT_INSTALLATION = _component.Installation;
                _zarticle.keyValues.KEY_COMPONENT_FUNCTIONPLACE = _component.FunctionPlace;
                _zarticle.keyValues.KEY_COMPONENT_SYMBOL = _component.Symbol;
                _zarticle.keyValues.KEY_COMPONENT_TECHNICAL = _component.TechnicalSpecification;
                _zarticle.keyValues.KEY_COMPONENT_LEVEL = _component.Level;
                _zarticle.keyValues.KEY_COMPONENT_ROOM = _component.Room;
                _zarticle.keyValues.KEY_COMPONENT_SEGMENT = _component.Segment;
                _zarticle.keyValues.KEY_COMPONENT_MARK = _component.Mark;

                _zarticle.keyValues.KEY_DATAPOINT_SIGN = "";
                _zarticle.keyValues.KEY_DATAPOINT_COUNTER = "";
                _zarticle.keyValues.KEY_DATAPOINT_TYPE = "";
                _zarticle.keyValues.KEY_DATAPOINT_COMMUNICATION = "";
                _zarticle.keyValues.KEY_DATAPOINT_LVB = "";
                _zarticle.keyValues.KEY_DATAPOINT_SIGNAL = "";
                _zarticle.keyValues.KEY_DATAPOINT_FUNCTION = "";
                _zarticle.keyValues.KEY_DATAPOINT_FUNCTION_SHORT = "";
                _zarticle.keyValues.KEY_DATAPOINT_FUNCTION_LONG = "";

                _zarticle.keyValues.KEY_WIRE_SIGN = "";
                _zarticle.keyValues.KEY_WIRE_COUNTER = "";
                _zarticle.keyValues.KEY_WIRE_FUNCTION = "";
                _zarticle.keyValues.KEY_LOCAL_SYSTEM_NAME = _component.Local_System_Name;
                _zarticle.keyValues.KEY_LOCAL_SYSTEM_DESCRIPTION = _component.Local_System_Description;
                _zarticle.keyValues.KEY_LOCAL_SYSTEM = _component.Local_System_Key;

                // System and component fields come from the component, and Source marks the row as
                // an additional article.
                _zarticle.system_name = _component.system_name;
                _zarticle.system_description = _component.system_description;
                _zarticle.key_system = _component.key_system;
                _zarticle.key_component = _component.key_component;
                _zarticle.key_component_label = _component.key_component_label;
                _zarticle.Source = "AdditionalArticle";

                _component.zarticles.Add(_zarticle);
              }

              // The component is added only after all its children are attached, so every entry in
              // _aspdata.components is complete when it lands there.
              _aspdata.components.Add(_component);
            }
          }

        }
        catch (Exception){ Mouse.OverrideCursor = null; throw; }
      }

      // Reached on the normal path, including when the node was null; the exception path resets
      // the cursor in the catch instead.
      Mouse.OverrideCursor = null;

      // Callers get an empty object rather than null when the node is null.
      return _aspdata;
    }
  }
}
