using BELDANOR.Cache;
using BELDANOR.Enums;
using BELDANOR.Helper;
using BELDANOR.Project.Items;
using BELDANOR.Project.Items.Evaluations;
using BELDANOR.References;
using BELDANOR.References.AmevBacTwin.AmevBacTwin;
using BELDANOR.Sql;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Project
{
    /// <summary>
    /// The page's own state and machinery: the tree roots, loading the project database into the
    /// xItem tree and its resources, saving it back, the log, the page numbering and the drawing
    /// of a page in the designer.
    /// </summary>
    public partial class ProjectDatabase
    {
        public ProjectDatabase()
        {
            InitializeComponent();
            DataContext = this;
            Tree.SelectedItemChanged += Tree_SelectedItemChanged;
            Tree.PreviewMouseRightButtonDown += Tree_PreviewMouseRightButtonDown;
        }

        /// <summary>
        /// The selected item brings its context menu (the ContextMenu_* of its kind), its
        /// properties and a step of the history.
        /// </summary>
        private void Tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue is not IItem item) { Tree.ContextMenu = null; return; }
            string key = ContextMenuKey(item);
            Tree.ContextMenu = key != null ? TryFindResource(key) as ContextMenu : null;
            PropertyShow.ItemsSource = new List<IItem> { item };
            History_Add();
        }

        /// <summary>
        /// A right click selects the item under the mouse, so its menu acts on it.
        /// </summary>
        private void Tree_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject source = e.OriginalSource as DependencyObject;
            while (source != null && source is not TreeViewItem) { source = System.Windows.Media.VisualTreeHelper.GetParent(source); }
            if (source is TreeViewItem container && container.DataContext is IItem item) { item.IsSelected = true; }
        }

        private static string ContextMenuKey(IItem item)
        {
            switch (item)
            {
                case xProject: return "ContextMenu_Project";
                case xBundle: return "ContextMenu_Folder";
                case xAsp: return "ContextMenu_System";
                case xSystemFolder: return "ContextMenu_SystemFolder";
                case xRoomFolder: return "ContextMenu_Room";
                case xIndexFolder: return "ContextMenu_IndexFolder";
                case xEvaluationFolder: return "ContextMenu_EvaluationFolder";
                case xSystemPage: return "ContextMenu_Item1";
                case xRoomPage: return "ContextMenu_Item2";
                case xLoopPage: return "ContextMenu_Item3";
                case xCover: return "ContextMenu_Item4";
                case xIndexPage: return "ContextMenu_Item5";
                case xEvaluationPage: return "ContextMenu_Item6";
                case xComment: return "ContextMenu_Item7";
                case xPdfPage: return "ContextMenu_Item8";
                case xImagePage: return "ContextMenu_Item9";
                case xFunctionlistPage: return "ContextMenu_Item10";
                case xVirtualComponent: return "ContextMenu_Item11";
                case xFiles:
                case xFile: return "ContextMenu_File";
                case xResourceParameter: return "ContextMenu_Resource1";
                case xResourceKey: return "ContextMenu_Resource2";
                case xResourceColor: return "ContextMenu_Resource3";
                case xResourceMark: return "ContextMenu_Resource4";
                case xResourceDpcom: return "ContextMenu_Resource5";
                case xResourceTextOrientations: return "ContextMenu_Resource6";
                case xResourceDrop: return "ContextMenu_Resource7";
                case xResourceFastpicker: return "ContextMenu_Resource8";
                case xResourceVdi: return "ContextMenu_Resource9";
                case xResourceSheets when item.Parent is xResourceSheets: return "ContextMenu_Resource11";
                case xResourceAmev:
                case xResourceSheets: return "ContextMenu_Resource10";
                case xResourceEvaluations:
                case xResourceEvaluation: return "ContextMenu_EvaluationResource";
                case xResourceExcels:
                case xResourceExcel: return "ContextMenu_ExcelEvaluationResource";
                case xResourceLog: return "ContextMenu_Resource12";
                default: return null;
            }
        }

        #region Roots

        /// <summary>
        /// The root the tree shows: the project, the resources and (with UseXFiles) the files.
        /// </summary>
        private xDefault xItemDefault = new xDefault();
        private xProject xItemProject;
        private xResources xItemResources;
        private xFiles xItemFiles;

        /// <summary>
        /// The element the backup storyboard runs in: its targets are named elements of the page.
        /// </summary>
        private FrameworkElement AnimationBackupPath => this;

        #endregion

        #region Load

        /// <summary>
        /// Loads the project database of the project cache into the tree when the tree first
        /// shows (the tab control loads it again on every switch; the reload button reads anew).
        /// </summary>
        private void TreeInitialisieren(object sender, RoutedEventArgs e)
        {
            if (xItemProject == null) { Load(); }
        }

        private void Load()
        {
            if (G_CacheProject.G == null || string.IsNullOrEmpty(G_CacheProject.G.Database))
            { return; }
            Mouse.OverrideCursor = Cursors.Wait;
            try
            {
                if (G_CacheResources.G == null) { G_CacheResources.G = new CacheResources(); }
                xItemDefault = new xDefault();

                List<SqlItem> items = SqlService.Read(G_CacheProject.G.Database);
                List<SqlComponent> components = SqlService.SqlReadComponents(G_CacheProject.G.Database);
                List<SqlProduct> products = new List<SqlProduct>();
                List<RefLoop> loops = new List<RefLoop>();
                foreach (SqlItem loopPage in items.Where(x => x.Type == xItem.xLoopPage))
                {
                    products.AddRange(SqlService.SqlReadProducts(loopPage.Uid, G_CacheProject.G.Database));
                    loops.AddRange(GetPageLoops(loopPage.Uid));
                }

                if (items.Any(x => x.Type == xItem.xProject))
                { CreateTree(items, components, products, loops, null); }
                CreateResources();
                CreateFiles();
                // The resource and file nodes carry no stored name: they show their kind.
                List<IItem> nodes = new List<IItem>();
                foreach (IItem root in xItemDefault.Children.Where(x => x is not xProject)) { nodes.Add(root); GetFlattedItems(nodes, root); }
                foreach (IItem node in nodes.Where(x => string.IsNullOrEmpty(x.Name) && x is not xFile)) { node.Name = node.Type.ToString().Substring(1); }
                Tree.ItemsSource = xItemDefault.Children;

                if (xItemProject != null)
                {
                    xItemProject.IsExpanded = true;
                    UpdateReference(xItemProject, "Load");
                }
                Userlock_ReadSet();
            }
            catch (Exception ex)
            { Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, Windows.MessageBoxStyle.Error); }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// The loops of a loop page: its stored loop elements as the designer builds them, in
        /// their sequence.
        /// </summary>
        private List<RefLoop> GetPageLoops(Guid page)
        {
            List<RefLoop> loops = new List<RefLoop>();
            Drawing.Designer designer = new Drawing.Designer();
            foreach (SqlElement element in SqlService.SqlDrawingReadElements(page, G_CacheProject.G.Database, "elements_loop"))
            {
                if (designer.Board_Element_Create(element, 0, 0) is Drawing.ILoopReference loop)
                {
                    RefLoop reference = loop.GetRefLoop();
                    if (reference != null)
                    {
                        reference.Pid = page;
                        loops.Add(reference);
                    }
                }
            }
            return loops;
        }

        #endregion

        #region Resources

        private void Resource_Parameters_Load()
        {
            // "parameters": X00..X33 are the title block of the export (MainWindow.QuavoliaData), the
            // switches of the project follow from X34 on.
            SqlItem99 row = SqlService.Sql99Read(G_CacheProject.G.Database, "parameters").FirstOrDefault();
            if (row == null) { return; }
            xResourceParameter parameter = G_CacheResources.G.xItemResourceParameter;
            if (Enum.TryParse(row.X34, out FunctionListVersion version)) { parameter.FunctionList = version; }
            parameter.AmevMacroPicker = row.X35 == "1";
            parameter.OldKeySystem = row.X36 == "1";
            parameter.QuestionDisabled = row.X37 == "1";
            parameter.UseXFiles = row.X38 == "1";
            if (!string.IsNullOrEmpty(row.X39)) { parameter.PageFontFamily = new System.Windows.Media.FontFamily(row.X39); }
            if (double.TryParse(row.X40, NumberStyles.Any, CultureInfo.InvariantCulture, out double dock)) { parameter.PageDockSize = dock; }
            if (double.TryParse(row.X41, NumberStyles.Any, CultureInfo.InvariantCulture, out double info)) { parameter.PageInfoSize = info; }
        }

        private void Resource_Parameters_Save()
        {
            List<SqlItem99> rows = SqlService.Sql99Read(G_CacheProject.G.Database, "parameters");
            SqlItem99 row = rows.FirstOrDefault() ?? new SqlItem99();
            xResourceParameter parameter = G_CacheResources.G.xItemResourceParameter;
            row.X34 = parameter.FunctionList.ToString();
            row.X35 = parameter.AmevMacroPicker ? "1" : "0";
            row.X36 = parameter.OldKeySystem ? "1" : "0";
            row.X37 = parameter.QuestionDisabled ? "1" : "0";
            row.X38 = parameter.UseXFiles ? "1" : "0";
            row.X39 = parameter.PageFontFamily?.Source ?? "";
            row.X40 = parameter.PageDockSize.ToString(CultureInfo.InvariantCulture);
            row.X41 = parameter.PageInfoSize.ToString(CultureInfo.InvariantCulture);
            SqlService.Sql99Delete(G_CacheProject.G.Database, "parameters");
            SqlService.Sql99Insert(G_CacheProject.G.Database, new List<SqlItem99> { row }, "parameters");
        }

        /// <summary>
        /// "keys": one row per key, X00 the key (AspKey ...), X01 its parts joined by ", " (the
        /// form ResourcesKeyEdit reads and writes).
        /// </summary>
        private void Resource_Key_Load()
        {
            foreach (SqlItem10 row in SqlService.Sql10Read(G_CacheProject.G.Database, "keys"))
            {
                var property = typeof(xResourceKey).GetProperty(row.X00 ?? "");
                if (property != null && property.PropertyType == typeof(List<string>))
                {
                    property.SetValue(G_CacheResources.G.xItemResourceKey, (row.X01 ?? "").Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries).ToList());
                }
            }
        }

        private void Resource_Colors_Load()
        {
            foreach (SqlItem10 row in SqlService.Sql10Read(G_CacheProject.G.Database, "colors"))
            { G_CacheResources.G.xItemResourceColor.Colors.Add(new ColorReference(row)); }
            foreach (SqlItem10 row in SqlService.Sql10Read(G_CacheProject.G.Database, "definitions"))
            { G_CacheResources.G.xItemResourceColor.Definitions.Add(new LpDefinitionReference(row)); }
        }

        private void Resource_Marks_Load()
        {
            foreach (SqlItem10 row in SqlService.Sql10Read(G_CacheProject.G.Database, "marks"))
            { G_CacheResources.G.xItemResourceMark.Marks.Add(new MarkReference(row)); }
        }

        private void Resource_Dpcom_Load()
        {
            foreach (SqlItem10 row in SqlService.Sql10Read(G_CacheProject.G.Database, "dpcoms"))
            { G_CacheResources.G.xItemResourceDpcom.Dpcoms.Add(new DpcomReference(row)); }
        }

        /// <summary>
        /// "drops": X00 the list (the property of xResourceDrop; the older export writes the
        /// DropCache names, Component_Key for ComponentKey), the rest the entry.
        /// </summary>
        private void Resource_Drops_Load()
        {
            foreach (SqlItem20 row in SqlService.Sql20Read(G_CacheProject.G.Database, "drops"))
            {
                var property = typeof(xResourceDrop).GetProperty(row.X00 ?? "") ?? typeof(xResourceDrop).GetProperty((row.X00 ?? "").Replace("_", ""));
                if (property?.GetValue(G_CacheResources.G.xItemResourceDrop) is ObservableCollection<DropReference> list)
                { list.Add(new DropReference(row)); }
            }
        }

        /// <summary>
        /// "textorientations": X01 the kind (1 component; 4..9 the loop elements, as
        /// UpdateDatabase2 converts them), X02 the layout.
        /// </summary>
        private void Resource_TextOrientations_Load()
        {
            foreach (SqlItem10 row in SqlService.Sql10Read(G_CacheProject.G.Database, "textorientations"))
            {
                switch (row.X01)
                {
                    case "1": G_CacheResources.G.xItemResourceTextOrientations.Orientations.Add(new TorComponent(row)); break;
                    case "4": G_CacheResources.G.xItemResourceTextOrientations.Tendencies.Add(new TorLoopDefault(row)); break;
                    case "5": G_CacheResources.G.xItemResourceTextOrientations.Tendencies.Add(new TorLoopCable(row)); break;
                    case "6": G_CacheResources.G.xItemResourceTextOrientations.Tendencies.Add(new TorLoopLinking(row)); break;
                    case "7": G_CacheResources.G.xItemResourceTextOrientations.Tendencies.Add(new TorLoopDefinition(row)); break;
                    case "8": G_CacheResources.G.xItemResourceTextOrientations.Tendencies.Add(new TorLoopPin(row)); break;
                    case "9": G_CacheResources.G.xItemResourceTextOrientations.Tendencies.Add(new TorLoopPort(row)); break;
                }
            }
        }

        /// <summary>
        /// "fastpicker": component rows whose datapoints, wires and interfaces are the picks.
        /// </summary>
        private void Resource_Fastpicker_Load()
        {
            foreach (SqlComponent row in SqlService.SqlReadFastpicker(G_CacheProject.G.Database, "fastpicker"))
            {
                RefComponent component = new RefComponent(row);
                foreach (var datapoint in component.ComponentDatapoints) { G_CacheResources.G.xItemResourceFastpicker.ComponentDatapoints.Add(datapoint); }
                foreach (var wire in component.ComponentWires) { G_CacheResources.G.xItemResourceFastpicker.ComponentWires.Add(wire); }
                foreach (var xinterface in component.ComponentInterfaces) { G_CacheResources.G.xItemResourceFastpicker.ComponentInterfaces.Add(xinterface); }
            }
        }

        /// <summary>
        /// "amev": X00 the object type of the row (AmevReferences: Templates, AI, BI ...).
        /// </summary>
        private void Resource_Amev_Load()
        {
            xResourceAmev amev = G_CacheResources.G.xItemResourceAmev;
            foreach (SqlItem10 row in SqlService.Sql10Read(G_CacheProject.G.Database, "amev"))
            {
                switch (row.X00)
                {
                    case "Templates": amev.referenceAmevTemplate.Add(new AmevTemplateReference(row)); break;
                    case "AI": amev.referenceAmevAi.Add(new AmevAiReference(row)); break;
                    case "AO_AV": amev.referenceAmevAoAv.Add(new AmevAoAvReference(row)); break;
                    case "BI": amev.referenceAmevBi.Add(new AmevBiReference(row)); break;
                    case "BO_BV": amev.referenceAmevBoBv.Add(new AmevBoBvReference(row)); break;
                    case "CAL": amev.referenceAmevCal.Add(new AmevCalReference(row)); break;
                    case "DEV": amev.referenceAmevDev.Add(new AmevDevReference(row)); break;
                    case "EE": amev.referenceAmevEe.Add(new AmevEeReference(row)); break;
                    case "LP": amev.referenceAmevLp.Add(new AmevLpReference(row)); break;
                    case "MI": amev.referenceAmevMi.Add(new AmevMiReference(row)); break;
                    case "MO_MV": amev.referenceAmevMoMv.Add(new AmevMoMvReference(row)); break;
                    case "NC": amev.referenceAmevNc.Add(new AmevNcReference(row)); break;
                    case "SCH": amev.referenceAmevSch.Add(new AmevSchReference(row)); break;
                    case "SV": amev.referenceAmevSv.Add(new AmevSvReference(row)); break;
                    case "TL": amev.referenceAmevTl.Add(new AmevTlReference(row)); break;
                }
            }
        }

        private void Resource_Amev_Save()
        {
            xResourceAmev amev = G_CacheResources.G.xItemResourceAmev;
            List<SqlItem10> rows = new List<SqlItem10>();
            rows.AddRange(amev.referenceAmevTemplate.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevAi.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevAoAv.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevBi.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevBoBv.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevCal.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevDev.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevEe.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevLp.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevMi.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevMoMv.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevNc.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevSch.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevSv.Select(x => x.GetSql()));
            rows.AddRange(amev.referenceAmevTl.Select(x => x.GetSql()));
            SqlService.Sql10Delete(G_CacheProject.G.Database, "amev");
            SqlService.Sql10Insert(G_CacheProject.G.Database, rows, "amev");
        }

        /// <summary>
        /// "vdi": the function list of the version the parameters name.
        /// </summary>
        private void Resource_Vdi_Load()
        {
            xResourceVdi vdi = G_CacheResources.G.xItemResourceVdi;
            foreach (SqlItem10 row in SqlService.Sql10Read(G_CacheProject.G.Database, "vdi"))
            {
                switch (G_CacheResources.G.xItemResourceParameter.FunctionList)
                {
                    case FunctionListVersion.FL05BW: vdi.reference05BW.Add(new Functionlist05BWReference(row)); break;
                    case FunctionListVersion.FL21: vdi.reference21.Add(new Functionlist21Reference(row)); break;
                    default: vdi.reference05.Add(new Functionlist05Reference(row)); break;
                }
            }
        }

        private void Resource_Vdi_Save()
        {
            xResourceVdi vdi = G_CacheResources.G.xItemResourceVdi;
            List<SqlItem10> rows = new List<SqlItem10>();
            rows.AddRange(vdi.reference05.Select(x => x.GetSql()));
            rows.AddRange(vdi.reference05BW.Select(x => x.GetSql()));
            rows.AddRange(vdi.reference21.Select(x => x.GetSql()));
            SqlService.Sql10Delete(G_CacheProject.G.Database, "vdi");
            SqlService.Sql10Insert(G_CacheProject.G.Database, rows, "vdi");
        }

        /// <summary>
        /// "sheets": X00 the uid of the sheet (its elements stand in "elements_sheet" under it),
        /// X01 the name, X02 the description.
        /// </summary>
        private void Resource_Sheets_Load()
        {
            foreach (SqlItem10 row in SqlService.Sql10Read(G_CacheProject.G.Database, "sheets"))
            {
                xResourceSheets sheet = new xResourceSheets();
                if (IsGuid(row.X00)) { sheet.Uid = new Guid(row.X00); }
                sheet.Name = row.X01 ?? "";
                sheet.Description = row.X02 ?? "";
                sheet.Parent = G_CacheResources.G.xItemResourceSheets;
                G_CacheResources.G.xItemResourceSheets.Children.Add(sheet);
            }
        }

        /// <summary>
        /// "evaluations": X00 the uid (its layout stands in "elements_evaluation" under it), X01
        /// the name, X02 the row type, X03 the template as JSON (EvaluationItem.GetJson).
        /// </summary>
        private void Resource_Evaluations_Load()
        {
            foreach (SqlItem10 row in SqlService.Sql10Read(G_CacheProject.G.Database, "evaluations"))
            {
                xResourceEvaluation evaluation = new xResourceEvaluation();
                if (IsGuid(row.X00)) { evaluation.Uid = new Guid(row.X00); }
                evaluation.Name = row.X01 ?? "";
                Type type = Type.GetType("BELDANOR.Project.Items.Evaluations." + row.X02);
                if (type != null && !string.IsNullOrEmpty(row.X03))
                { evaluation.Evaluation = (EvaluationItem)JsonConvert.DeserializeObject(row.X03, type); }
                else if (type != null)
                { evaluation.Evaluation = (EvaluationItem)Activator.CreateInstance(type); }
                evaluation.Parent = G_CacheResources.G.xItemResourceEvaluations;
                G_CacheResources.G.xItemResourceEvaluations.Children.Add(evaluation);
            }
        }

        /// <summary>
        /// "excels": X00 the uid, X01 the name, X02 the row type, X03 the template as JSON.
        /// </summary>
        private void Resource_Excels_Load()
        {
            foreach (SqlItem10 row in SqlService.Sql10Read(G_CacheProject.G.Database, "excels"))
            {
                xResourceExcel excel = new xResourceExcel();
                if (IsGuid(row.X00)) { excel.Uid = new Guid(row.X00); }
                excel.Name = row.X01 ?? "";
                Type type = Type.GetType("BELDANOR.Project.Excel." + row.X02);
                if (type != null && !string.IsNullOrEmpty(row.X03))
                { excel.Excel = (Excel.ExcelItem)JsonConvert.DeserializeObject(row.X03, type); }
                else if (type != null)
                { excel.Excel = (Excel.ExcelItem)Activator.CreateInstance(type); }
                excel.Parent = G_CacheResources.G.xItemResourceExcels;
                G_CacheResources.G.xItemResourceExcels.Children.Add(excel);
            }
        }

        /// <summary>
        /// Writes the templates of the evaluation and Excel folders and the sheets back.
        /// </summary>
        private void Resource_Templates_Save()
        {
            List<SqlItem10> sheets = G_CacheResources.G.xItemResourceSheets.Children.Select(x => new SqlItem10 { X00 = x.Uid.ToString(), X01 = x.Name, X02 = x.Description }).ToList();
            SqlService.Sql10Delete(G_CacheProject.G.Database, "sheets");
            SqlService.Sql10Insert(G_CacheProject.G.Database, sheets, "sheets");

            List<SqlItem10> evaluations = G_CacheResources.G.xItemResourceEvaluations.Children.OfType<xResourceEvaluation>()
                .Select(x => new SqlItem10 { X00 = x.Uid.ToString(), X01 = x.Name, X02 = x.Evaluation?.GetType().Name ?? "", X03 = x.Evaluation?.GetJson() ?? "" }).ToList();
            SqlService.Sql10Delete(G_CacheProject.G.Database, "evaluations");
            SqlService.Sql10Insert(G_CacheProject.G.Database, evaluations, "evaluations");

            List<SqlItem10> excels = G_CacheResources.G.xItemResourceExcels.Children.OfType<xResourceExcel>()
                .Select(x => new SqlItem10 { X00 = x.Uid.ToString(), X01 = x.Name, X02 = x.Excel?.GetType().Name ?? "", X03 = x.Excel?.GetJson() ?? "" }).ToList();
            SqlService.Sql10Delete(G_CacheProject.G.Database, "excels");
            SqlService.Sql10Insert(G_CacheProject.G.Database, excels, "excels");
        }

        private void Resource_Logs_Load()
        {
            foreach (SqlItem10 row in SqlService.Sql10Read(G_CacheProject.G.Database, "logs"))
            { G_CacheResources.G.xItemResourceLog.Logs.Add(new LogReference(row)); }
        }

        /// <summary>
        /// Adds an entry (who, when, what) to the project log and stores the log.
        /// </summary>
        private void Resource_Logs_Insert(string description)
        {
            try
            {
                LogReference log = new LogReference();
                log.Name = G_CacheSettings.G?.Email ?? "";
                log.ContentDate = DateTime.Now.ToString();
                log.ContentDescription = description;
                G_CacheResources.G.xItemResourceLog.Logs.Add(log);
                Resource_Logs_Save();
            }
            catch (Exception ex)
            { Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, Windows.MessageBoxStyle.Error); }
        }

        private void Resource_Logs_Save()
        {
            SqlService.Sql10Delete(G_CacheProject.G.Database, "logs");
            SqlService.Sql10Insert(G_CacheProject.G.Database, G_CacheResources.G.xItemResourceLog.Logs.Select(x => x.GetSql()).ToList(), "logs");
        }

        /// <summary>
        /// Writes the list resources an editor changed in place back to their tables.
        /// </summary>
        private void Resource_Save(IItem resource)
        {
            string database = G_CacheProject.G.Database;
            switch (resource)
            {
                case xResourceParameter: Resource_Parameters_Save(); break;
                case xResourceColor color:
                    SqlService.Sql10Delete(database, "colors");
                    SqlService.Sql10Insert(database, color.Colors.Select(x => x.GetSql()).ToList(), "colors");
                    SqlService.Sql10Delete(database, "definitions");
                    SqlService.Sql10Insert(database, color.Definitions.Select(x => x.GetSql()).ToList(), "definitions");
                    break;
                case xResourceMark mark:
                    SqlService.Sql10Delete(database, "marks");
                    SqlService.Sql10Insert(database, mark.Marks.Select(x => x.GetSql()).ToList(), "marks");
                    break;
                case xResourceDpcom dpcom:
                    SqlService.Sql10Delete(database, "dpcoms");
                    SqlService.Sql10Insert(database, dpcom.Dpcoms.Select(x => x.GetSql()).ToList(), "dpcoms");
                    break;
                case xResourceDrop drop:
                    List<SqlItem20> drops = new List<SqlItem20>();
                    foreach (var property in typeof(xResourceDrop).GetProperties().Where(x => x.PropertyType == typeof(ObservableCollection<DropReference>)))
                    { drops.AddRange(((ObservableCollection<DropReference>)property.GetValue(drop)).Select(x => x.GetSql(property.Name))); }
                    SqlService.Sql20Delete(database, "drops");
                    SqlService.Sql20Insert(database, drops, "drops");
                    break;
                case xResourceTextOrientations tor:
                    SqlService.Sql10Delete(database, "textorientations");
                    SqlService.Sql10Insert(database, tor.Orientations.Concat(tor.Tendencies).Select(x => x.GetSql()).ToList(), "textorientations");
                    break;
                case xResourceFastpicker fastpicker:
                    RefComponent picks = new RefComponent();
                    picks.ComponentDatapoints = fastpicker.ComponentDatapoints;
                    picks.ComponentWires = fastpicker.ComponentWires;
                    picks.ComponentInterfaces = fastpicker.ComponentInterfaces;
                    SqlService.SqlFastpickerDelete(database, "fastpicker");
                    SqlService.SqlFastpickerInsert(database, "fastpicker", new List<SqlComponent> { picks.GetSql() });
                    break;
                case xResourceAmev: Resource_Amev_Save(); break;
                case xResourceVdi: Resource_Vdi_Save(); break;
                case xResourceLog: Resource_Logs_Save(); break;
                case xResourceSheets:
                case xResourceEvaluations:
                case xResourceExcels:
                case xResourceEvaluation:
                case xResourceExcel:
                    Resource_Templates_Save(); break;
            }
        }

        #endregion

        #region Save

        /// <summary>
        /// Stores the project tree (table "items") and the components of every page (table
        /// "components"); caller names what asked for it in the error message.
        /// </summary>
        private void Save(string caller)
        {
            if (xItemProject == null || G_CacheProject.G == null || G_CacheProject.G.Userlock == UserlockState.LockedByOther)
            { return; }
            try
            {
                SqlItem project = xItemProject.GetSql();
                List<SqlItem> items = new List<SqlItem> { project };
                GetFlattedItems(items, project);
                foreach (SqlItem item in items) { item.SubItems.Clear(); }
                SqlService.Delete(G_CacheProject.G.Database);
                SqlService.Insert(G_CacheProject.G.Database, items);

                List<IItem> pages = new List<IItem> { xItemProject };
                GetFlattedItems(pages, xItemProject);
                ClearSaveComponents(pages);
            }
            catch (Exception ex)
            { Windows.CustomMessageBox.Show(Converters.LanguageConverter.ConvertInCode("Message.Error"), caller + "\n" + ex.ToString(), MessageBoxButton.OK, Windows.MessageBoxStyle.Error); }
        }

        /// <summary>
        /// Replaces the stored components of the pages the given components belong to by them.
        /// </summary>
        private void ClearSaveComponents(ObservableCollection<RefComponent> Components)
        {
            List<Guid> uids = Components.Select(x => x.ComponentPid).Distinct().ToList();
            List<IItem> pages = new List<IItem>();
            if (xItemProject != null)
            {
                pages.Add(xItemProject);
                GetFlattedItems(pages, xItemProject);
            }
            ClearSaveComponents(pages.Where(x => uids.Contains(x.Uid)).ToList());
        }

        /// <summary>
        /// Replaces the stored components of the given pages by the pages' components. Cover,
        /// comment, index and function list pages share their components under a fixed pid (as
        /// CreateTree reads them): those are stored once under it.
        /// </summary>
        private static void ClearSaveComponents(List<IItem> items)
        {
            List<Guid> pids = new List<Guid>();
            List<SqlComponent> rows = new List<SqlComponent>();
            foreach (IItem item in items)
            {
                ObservableCollection<RefComponent> components = item is IItemPage page ? page.Components : item is xVirtualComponent virtualComponent ? virtualComponent.Components : null;
                if (components == null) { continue; }
                Guid pid = SharedComponentsPid(item) ?? item.Uid;
                if (pids.Contains(pid)) { continue; }
                pids.Add(pid);
                foreach (RefComponent component in components)
                {
                    SqlComponent row = component.GetSql();
                    row.Pid = pid;
                    rows.Add(row);
                }
            }
            SqlService.SqlDeleteComponents(G_CacheProject.G.Database, pids);
            SqlService.SqlInsertComponents(G_CacheProject.G.Database, rows);
        }

        private static Guid? SharedComponentsPid(IItem item)
        {
            switch (item)
            {
                case xCover: return new Guid("00000000-0000-0000-0000-000000000001");
                case xComment: return new Guid("00000000-0000-0000-0000-000000000002");
                case xIndexPage: return new Guid("00000000-0000-0000-0000-000000000003");
                case xFunctionlistPage: return new Guid("00000000-0000-0000-0000-000000000004");
                default: return null;
            }
        }

        #endregion

        #region References and keys

        /// <summary>
        /// Gives every page below ItemToSearch its page reference (from its place in the tree) and
        /// every component the reference and the generated keys of its page.
        /// </summary>
        private void UpdateReference(IItem ItemToSearch, string caller)
        {
            if (ItemToSearch == null) { return; }
            List<IItem> items = new List<IItem> { ItemToSearch };
            GetFlattedItems(items, ItemToSearch);
            foreach (IItemPage page in items.OfType<IItemPage>())
            {
                PageReference reference = new PageReference();
                GeneratePageReference((IItem)page, reference);
                SetKeys(reference);
                page.PageReference = reference;
                foreach (RefComponent component in page.Components)
                {
                    component.ComponentPid = page.Uid;
                    component.pageReference = reference;
                }
                SetKeys(page.Components);
            }
        }

        /// <summary>
        /// The generated keys of components from their page and their own values.
        /// </summary>
        private void SetKeys(ObservableCollection<RefComponent> Components)
        {
            foreach (RefComponent component in Components)
            {
                RefKeyIndex KeyIndex = new RefKeyIndex();
                if (component.pageReference != null) { KeyIndex.InputPage(component.pageReference); }
                KeyIndex.InputComponent(component);
                component.AspGeneratedKey = KeyGenerator.Get("AspKey", KeyIndex);
                component.AspGeneratedLabel = KeyGenerator.Get("AspLabel", KeyIndex);
                component.SystemGeneratedKey = KeyGenerator.Get("SystemKey", KeyIndex);
                component.SystemGeneratedLabel = KeyGenerator.Get("SystemLabel", KeyIndex);
                component.ComponentGeneratedKey = KeyGenerator.Get("ComponentKey", KeyIndex);
                component.ComponentGeneratedLabel = KeyGenerator.Get("ComponentLabel", KeyIndex);
            }
        }

        /// <summary>
        /// The references of the printable pages below ItemToSearch (for the jump links).
        /// </summary>
        private void GetPagesIndex(IItem ItemToSearch, List<PageReference> Pages)
        {
            List<IItem> items = new List<IItem> { ItemToSearch };
            GetFlattedItems(items, ItemToSearch);
            foreach (IItem item in items.Where(x => x is IItemPage && x.Printing))
            {
                PageReference reference = new PageReference();
                GeneratePageReference(item, reference);
                SetKeys(reference);
                if (reference.PagePrinting) { Pages.Add(reference); }
            }
        }

        #endregion

        #region Index

        /// <summary>
        /// Numbers the printable pages of the whole project, as the older Index_Logic does: Page
        /// runs through the project, Pages is their count; SystemPage/SystemPages count the
        /// pages within each folder.
        /// </summary>
        private void Index_Logic(IItem Selected)
        {
            IItem root = Selected;
            while (root.Parent != null) { root = root.Parent; }
            ProjectDatabaseNumbering.Pages(root);
            UpdateReference(root, "Index_Logic");
            Save("Index_Logic");
        }

        /// <summary>
        /// Numbers the printable pages below the selected item only.
        /// </summary>
        private void Index_Simple(IItem Selected)
        {
            ProjectDatabaseNumbering.Pages(Selected);
            UpdateReference(Selected, "Index_Simple");
            Save("Index_Simple");
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Opens a page in the designer: its reference, its components and its stored elements;
        /// print leaves the selection of the tree as it is.
        /// </summary>
        private void Drawing_Open_Executed(IItem Item, bool print)
        {
            if (Item == null || G_CacheWindows.G?.WindowDesigner == null) { return; }
            Drawing.Designer designer = G_CacheWindows.G.WindowDesigner;
            Drawing_Clear_Executed();

            string table = Drawing_Table(Item);
            if (Item is IItemPage page)
            {
                UpdateReference(Item, "Drawing_Open_Executed");
                designer.PageReference = page.PageReference;
                ObservableCollection<RefComponent> projectComponents = new ObservableCollection<RefComponent>();
                GetComponents(xItemProject, projectComponents);
                designer.ComponentProjectReference = projectComponents;
                IItem asp = Item;
                while (asp != null && asp is not xAsp) { asp = asp.Parent; }
                ObservableCollection<RefComponent> aspComponents = new ObservableCollection<RefComponent>();
                GetComponents(asp ?? xItemProject, aspComponents);
                designer.ComponentAspReference = aspComponents;
            }
            designer.Pid = Item.Uid;
            foreach (SqlElement element in SqlService.SqlDrawingReadElements(Item.Uid, G_CacheProject.G.Database, table).OrderBy(x => x.Sequence))
            {
                designer.Host_Single_Add(designer.Board_Element_Create(element, 0, 0), false);
            }
            if (Item is xLoopPage) { designer.Loops_References(true); }
            Item.IsOpened = true;
            if (!print) { Item.IsSelected = true; }
        }

        /// <summary>
        /// Empties the designer (without undo steps).
        /// </summary>
        private void Drawing_Clear_Executed()
        {
            if (G_CacheWindows.G?.WindowDesigner == null) { return; }
            Drawing.Designer designer = G_CacheWindows.G.WindowDesigner;
            designer.SelectionService.ClearSelection();
            foreach (var element in designer.Elements.ToList()) { designer.Host_Single_Delete(element, false, false); }
            designer.Pid = Guid.Empty;
        }

        /// <summary>
        /// The element table of an item: loop pages, sheets and evaluation templates have their
        /// own, every other page "elements_normal".
        /// </summary>
        private static string Drawing_Table(IItem Item)
        {
            switch (Item)
            {
                case xLoopPage: return "elements_loop";
                case xResourceEvaluation: return "elements_evaluation";
                case xResourceSheets: return "elements_sheet";
                default: return "elements_normal";
            }
        }

        #endregion

        #region Evaluation rows

        // The evaluation rows carry the same columns and switches as the Excel rows of the same
        // list: the lists are built once (the Excel form) and copied by property name.
        private static TTarget CopyRow<TTarget>(object source) where TTarget : new()
        {
            TTarget target = new TTarget();
            foreach (var property in typeof(TTarget).GetProperties().Where(x => x.CanWrite))
            {
                var from = source.GetType().GetProperty(property.Name);
                if (from != null && from.CanRead && property.PropertyType.IsAssignableFrom(from.PropertyType))
                { property.SetValue(target, from.GetValue(source)); }
            }
            return target;
        }

        private List<EvaluationTotalList> GetTotalList(IItem ItemToSearch, EvaluationTotalList Template)
        {
            return GetTotalList(ItemToSearch, CopyRow<Excel.ExcelTotalList>(Template)).Select(x => CopyRow<EvaluationTotalList>(x)).ToList();
        }

        private List<EvaluationWireList> GetWireList(IItem ItemToSearch, EvaluationWireList Template)
        {
            return GetWireList(ItemToSearch, CopyRow<Excel.ExcelWireList>(Template)).Select(x => CopyRow<EvaluationWireList>(x)).ToList();
        }

        /// <summary>
        /// The totals of the datapoints: per protocol, data type, signal type and Lvb.
        /// </summary>
        private List<EvaluationTotalList> GetTotalDatapointList(IItem ItemToSearch, EvaluationTotalList Template)
        {
            Template.AddDatapointsProtocol = true;
            Template.AddDatapointsProtocolType = true;
            Template.AddDatapointsProtocolTypeSignal = true;
            Template.AddDatapointsProtocolTypeLvb = true;
            return GetTotalList(ItemToSearch, Template);
        }

        /// <summary>
        /// The totals of the wires: distances, connections and points.
        /// </summary>
        private List<EvaluationTotalList> GetTotalWireList(IItem ItemToSearch, EvaluationTotalList Template)
        {
            Template.AddWiresDistance = true;
            Template.AddWiresConnections = true;
            Template.AddWiresPoints = true;
            return GetTotalList(ItemToSearch, Template);
        }

        #endregion

        #region Evaluation 05BW

        /// <summary>
        /// The state FillEvaluationPage pages through.
        /// </summary>
        private struct gs<T> where T : class
        {
            public bool Tree;
            public IItem EvaluationFolder;
            public T Sheet;
            public List<string> headers;
            public Dictionary<string, string> propertyMappings;
            public int templateRows;
            public List<T> Rows;
            public List<SqlElement> sqlElementsToInsert;
        }

        /// <summary>
        /// One page of a 05/05BW pair: the layout of Evaluation filled with the rows from
        /// rowIndex on.
        /// </summary>
        private static void Evaluation05BW_Generate<T>(bool Tree, IItem EvaluationFolder, xResourceEvaluation Evaluation, List<SqlElement> sqlElements, List<string> headers, Dictionary<string, string> propertyMappings, int templateRows, List<T> Rows, ref int rowIndex, T Sheet, List<SqlElement> sqlElementsToInsert) where T : class
        {
            gs<T> state = new gs<T>
            {
                Tree = Tree,
                EvaluationFolder = EvaluationFolder,
                Sheet = Sheet,
                headers = headers,
                propertyMappings = propertyMappings,
                templateRows = templateRows,
                Rows = Rows,
                sqlElementsToInsert = sqlElementsToInsert
            };
            FillEvaluationPage(Evaluation, sqlElements, ref rowIndex, ref state);
        }

        #endregion
    }
}
