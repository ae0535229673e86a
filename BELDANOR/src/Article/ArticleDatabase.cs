/*
 * Imports a component database from an Excel workbook that the user picks, and writes it through
 * SqlService. The click handler checks the lock, asks for confirmation, opens the file and reads
 * seven worksheets in a fixed order into separate lists. It then attaches each child row to every
 * component whose uid matches, converts the components to SQL objects and passes them to
 * SqlService together with their uids. The view's lists are reloaded only if at least one
 * component was read. Any exception from the lock check onward is caught, shown with its full text
 * in an error box, and the cursor is reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using BELDANOR.Converters;
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.Windows;
using Spire.Xls;
using Excel = Spire.Xls.Workbook;
using static BELDANOR.Converters.LanguageConverter;

namespace BELDANOR.Article
{
    /// <summary>
    /// ArticleDatabase.xaml 的交互逻辑
    /// </summary>
    public partial class ArticleDatabase
    {
        #region Ribbon-Database

        // Datenbank importieren
        private void Import_Component_Click(object sender, RoutedEventArgs e)
        {
            // The try block covers the lock check, the dialogs, the whole workbook read and the
            // database call. A throw at any point, for example from a malformed uid on any sheet,
            // skips everything after it. Because the database call comes after every sheet has
            // been read and linked, a failure while reading means SqlService is never called for
            // this import.
            try
            {
                // Prüfen ob es gesperrt wurde, sonst den Rest abbrechen
                if (SqlService.Locked(Database))
                    return;

                // Sicherheitsfrage
                MessageBoxResult result = CustomMessageBox.Show(ConvertInCode("Message.Warning"), ConvertInCode("Message.QuestionImportDatabase"),
                   MessageBoxButton.YesNo, MessageBoxStyle.Warning);

                // Wenn Ja gewählt, dann fortfahren
                if (result == MessageBoxResult.Yes)
                {
                    // Pfadauswahl
                    System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
                    // The filter offers only .xlsx files, so the dialog hides older .xls
                    // workbooks. The rest of the method assumes that the chosen workbook has the
                    // seven worksheets named below and the column layout read from them.
                    openFileDialog.Filter = "Microsoft Excel-Worksheet (.xlsx)|*.xlsx";
                    // The dialog title is a fixed literal. It does not go through ConvertInCode
                    // like the message box texts, so it does not follow the language converter.
                    openFileDialog.Title = "Import";
                    // FilterIndex is 1-based in WinForms dialogs, so 1 selects the first and only
                    // entry of the filter string above.
                    openFileDialog.FilterIndex = 1;
                    // DefaultExt only matters when the user types a file name without an
                    // extension; WinForms then appends .xlsx before checking for the file.
                    openFileDialog.DefaultExt = ".xlsx";
                    // The dialog opens with this file name already filled in, which matches the
                    // default name offered for the workbook.
                    openFileDialog.FileName = "ComponentDatabase";
                    // With RestoreDirectory set, the process working directory is put back after
                    // the dialog closes. Browsing to another folder therefore does not change
                    // relative paths used elsewhere in the program.
                    openFileDialog.RestoreDirectory = true;

                    // Auswahl ok, dann fortfahren
                    if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Cursor
                        Mouse.OverrideCursor = Cursors.Wait;

                        // Töpfe
                        List<RefComponent> components = new List<RefComponent>();
                        // The child lists are filled independently of the component list and are
                        // joined to components only after every sheet has been read. A child row
                        // can therefore sit anywhere in its sheet, in any order relative to the
                        // components.
                        List<RefDatapoint> datapoints = new List<RefDatapoint>();
                        // Wires are collected here from the Wires sheet. Each entry keeps the uid
                        // of its component from column A until the linking step attaches it to the
                        // matching component objects.
                        List<RefWire> wires = new List<RefWire>();
                        // Interface rows are collected here, one RefInterface per row with a valid
                        // component uid in column A.
                        List<RefInterface> interfaces = new List<RefInterface>();
                        // Port rows land here and are attached to matching components in the
                        // linking step, the same way as the other child lists.
                        List<RefPort> ports = new List<RefPort>();
                        // Rows from the Articles sheet are kept apart from the Additionals rows
                        // even though both use RefArticle. The two lists are linked into different
                        // collections on the component.
                        List<RefArticle> articles = new List<RefArticle>();
                        // This holds the Additionals sheet rows. They are built with exactly the
                        // same column mapping as the Articles sheet, but the linking step adds
                        // them to ComponentAdditionalArticles instead of ComponentArticles.
                        List<RefArticle> addidionals = new List<RefArticle>();

                        // Excel Dokument öffnen
                        Excel excel = new Excel();
                        // The workbook is loaded from the path the dialog returned. Every value
                        // below is taken from DisplayedText, which is the cell text as formatted
                        // in the sheet, not the raw cell value. Number formats therefore decide
                        // what the parsing code sees.
                        excel.LoadFromFile(openFileDialog.FileName);
                        // All formulas are recalculated before any cell is read, so formula cells
                        // report computed results through DisplayedText rather than stale or empty
                        // text.
                        excel.CalculateAllValue();

                        #region WorkSheet: Components

                        // Worksheet
                        Worksheet sheetComponent = excel.Worksheets["Components"];

                        // Create Elements, one after another
                        int currentRow = 2;
                        // The counter is reset by every row with a key, so reading stops only at
                        // two adjacent empty key cells. With data in rows 2 to 4, an empty row 5,
                        // data in rows 6 to 9 and an empty row 10, reading continues past row 10.
                        int currentEmpty = 0;
                        // For components, a row counts as valid when column C holds any
                        // non-whitespace text. Columns A and B are not part of this test. A row
                        // with a key but a blank or malformed uid in column B is still imported
                        // and receives a fresh Guid, so re-importing the same sheet gives that
                        // component a different uid each time. A component whose uid is generated
                        // here can have no child rows, because no other sheet can already name
                        // that new uid in its column A.
                        while (currentEmpty < 2)
                        {
                            // Schutz
                            string test = sheetComponent.Range["A" + currentRow.ToString()].DisplayedText;

                            // Datumgbank Uid
                            string test_database_uid = sheetComponent.Range["B" + currentRow.ToString()].DisplayedText;

                            // Wenn Key nicht leer, Component erzeugen
                            if (!string.IsNullOrWhiteSpace(sheetComponent.Range["C" + currentRow.ToString()].DisplayedText))
                            {
                                // Uid
                                Guid component_uid = IsGuid(test_database_uid) ? new Guid(test_database_uid) : Guid.NewGuid();

                                // Erzeugen
                                RefComponent add_component = new RefComponent()
                                {
                                    // UID
                                    ComponentUid = component_uid,

                                    // Grunddaten
                                    ComponentKey = sheetComponent.Range["C" + currentRow.ToString()].DisplayedText,
                                    ComponentCounter = sheetComponent.Range["D" + currentRow.ToString()].DisplayedText,
                                    ComponentUnique = sheetComponent.Range["E" + currentRow.ToString()].DisplayedText,
                                    ComponentType = sheetComponent.Range["F" + currentRow.ToString()].DisplayedText,
                                    ComponentFunction = sheetComponent.Range["G" + currentRow.ToString()].DisplayedText,

                                    // Aufstellung
                                    ComponentInstallation = sheetComponent.Range["H" + currentRow.ToString()].DisplayedText,

                                    // Technische
                                    ComponentTechnical = sheetComponent.Range["I" + currentRow.ToString()].DisplayedText,

                                    // Bezeichungsbestandteile
                                    ComponentLevel = sheetComponent.Range["J" + currentRow.ToString()].DisplayedText,
                                    ComponentRoom = sheetComponent.Range["K" + currentRow.ToString()].DisplayedText,
                                    ComponentSegment = sheetComponent.Range["L" + currentRow.ToString()].DisplayedText,

                                    // Beschriftung
                                    ComponentEngraved = sheetComponent.Range["M" + currentRow.ToString()].DisplayedText,

                                    // Geräteeigenschaften
                                    ComponentGroupKey = sheetComponent.Range["Q" + currentRow.ToString()].DisplayedText,
                                    ComponentGroupName = sheetComponent.Range["R" + currentRow.ToString()].DisplayedText,
                                    ComponentMediumKey = sheetComponent.Range["T" + currentRow.ToString()].DisplayedText,
                                    ComponentMediumName = sheetComponent.Range["U" + currentRow.ToString()].DisplayedText,
                                    ComponentSymbol = sheetComponent.Range["V" + currentRow.ToString()].DisplayedText,
                                    ComponentMark = sheetComponent.Range["W" + currentRow.ToString()].DisplayedText,

                                    // Module
                                    ComponentModul = sheetComponent.Range["X" + currentRow.ToString()].DisplayedText == "1",
                                    ComponentModulCpu = sheetComponent.Range["Y" + currentRow.ToString()].DisplayedText,
                                    ComponentModulPower = double.TryParse(sheetComponent.Range["Z" + currentRow.ToString()].DisplayedText, out double addModulPower) ? addModulPower : 0,

                                    // Komponente
                                    ComponentBusDevice = sheetComponent.Range["AA" + currentRow.ToString()].DisplayedText == "1",
                                    ComponentBusAddress = sheetComponent.Range["AB" + currentRow.ToString()].DisplayedText,
                                    ComponentBusPower = double.TryParse(sheetComponent.Range["AC" + currentRow.ToString()].DisplayedText, out double addBusPower) ? addBusPower : 0,

                                    // Kopie
                                    ComponentFx1 = sheetComponent.Range["AD" + currentRow.ToString()].DisplayedText,
                                    ComponentFx2 = sheetComponent.Range["AE" + currentRow.ToString()].DisplayedText,
                                    ComponentFx3 = sheetComponent.Range["AF" + currentRow.ToString()].DisplayedText,
                                    ComponentFx4 = sheetComponent.Range["AG" + currentRow.ToString()].DisplayedText,
                                    ComponentFx5 = sheetComponent.Range["AH" + currentRow.ToString()].DisplayedText,
                                    ComponentFaktor = int.TryParse(sheetComponent.Range["AI" + currentRow.ToString()].DisplayedText, out int faktor) ? faktor : 0,
                                    ComponentTemplate = sheetComponent.Range["AJ" + currentRow.ToString()].DisplayedText,
                                    ComponentMacro = sheetComponent.Range["AK" + currentRow.ToString()].DisplayedText,

                                    // CPU
                                    CpuKey = sheetComponent.Range["AM" + currentRow.ToString()].DisplayedText,
                                    CpuDescription = sheetComponent.Range["AN" + currentRow.ToString()].DisplayedText,

                                    // System
                                    SystemName = sheetComponent.Range["AO" + currentRow.ToString()].DisplayedText,
                                    SystemDescription = sheetComponent.Range["AP" + currentRow.ToString()].DisplayedText,
                                    SystemKey = sheetComponent.Range["AQ" + currentRow.ToString()].DisplayedText,
                                    SystemMacro = sheetComponent.Range["AR" + currentRow.ToString()].DisplayedText,

                                    // Anlagenteil
                                    InstallationKey = sheetComponent.Range["AS" + currentRow.ToString()].DisplayedText,
                                    InstallationDescription = sheetComponent.Range["AT" + currentRow.ToString()].DisplayedText,

                                    // Gewerk
                                    TradeKey = sheetComponent.Range["AU" + currentRow.ToString()].DisplayedText,
                                    TradeDescription = sheetComponent.Range["AV" + currentRow.ToString()].DisplayedText,

                                    // Typ
                                    TypeKey = sheetComponent.Range["AW" + currentRow.ToString()].DisplayedText,
                                    TypeDescription = sheetComponent.Range["AX" + currentRow.ToString()].DisplayedText,
                                };

                                // Hinzufügen
                                components.Add(add_component);
                                // Any valid row resets the empty count to 0, so a single empty row
                                // between blocks of data never ends the sheet.
                                currentEmpty = 0;
                                // Rows are visited strictly in order. Because the row test looks
                                // only at column C, a row whose other columns are filled is
                                // skipped whenever column C is blank or whitespace.
                                currentRow++;
                            }
                            else
                            {
                                // An invalid row adds 1 to the count. Starting at row 2 with rows
                                // 2 and 3 both empty, the count reaches 2 after row 3 and the loop
                                // ends with no components read. In that case nothing is written to
                                // the database and the view is not reloaded.
                                currentEmpty++;
                                // The row index advances in both branches. Without this the loop
                                // would re-read the same empty row and end after two passes, or
                                // never move past a valid one.
                                currentRow++;
                            }
                        }

                        #endregion

                        #region WorkSheet: Wires

                        // Worksheet
                        Worksheet sheetWire = excel.Worksheets["Wires"];

                        // Create Elements, one after another
                        currentRow = 2;
                        // The counters are reused from the components sheet and must be reset
                        // here. Otherwise the Wires loop would start with the count already at 2
                        // and read nothing, and currentRow would start past the last component
                        // row.
                        currentEmpty = 0;
                        // From this sheet onward, a row is valid only when column A parses as a
                        // GUID through IsGuid. Text that merely looks like a key does not count,
                        // so a sheet with keys but blank uid columns yields no entries at all.
                        while (currentEmpty < 2)
                        {
                            // UID's
                            string test_component_uid = sheetWire.Range["A" + currentRow.ToString()].DisplayedText;
                            // Column B is the wire's own uid. A blank or whitespace cell produces
                            // a new Guid. Any other text goes straight to the Guid constructor, so
                            // a cell such as "abc" throws, the catch block shows the error and the
                            // whole import stops before the database call.
                            string test_database_uid = sheetWire.Range["B" + currentRow.ToString()].DisplayedText;

                            // Wenn Key nicht leer, Component erzeugen
                            if (IsGuid(test_component_uid))
                            {
                                // Uid
                                Guid wire_uid = string.IsNullOrWhiteSpace(test_database_uid) ? Guid.NewGuid() : new Guid(test_database_uid);

                                // Erzeugen
                                RefWire add_wire = new RefWire()
                                {
                                    WireUid = wire_uid,
                                    ComponentUid = new Guid(test_component_uid),

                                    // Infos
                                    WireKey = sheetWire.Range["C" + currentRow.ToString()].DisplayedText,
                                    WireCounter = sheetWire.Range["D" + currentRow.ToString()].DisplayedText,
                                    WireFunction = sheetWire.Range["E" + currentRow.ToString()].DisplayedText,
                                    WireTrade = sheetWire.Range["F" + currentRow.ToString()].DisplayedText,
                                    WireType = sheetWire.Range["G" + currentRow.ToString()].DisplayedText,
                                    WireGauge = sheetWire.Range["H" + currentRow.ToString()].DisplayedText,
                                    WireStart = sheetWire.Range["I" + currentRow.ToString()].DisplayedText,

                                    // Leitungsdaten
                                    WireConsumer = sheetWire.Range["J" + currentRow.ToString()].DisplayedText == "1",
                                    WireVoltage = sheetWire.Range["K" + currentRow.ToString()].DisplayedText,
                                    WireCurrent = double.TryParse(sheetWire.Range["L" + currentRow.ToString()].DisplayedText, out double addWireCurrent) ? addWireCurrent : 0,
                                    WirePower = double.TryParse(sheetWire.Range["M" + currentRow.ToString()].DisplayedText, out double addWirePower) ? addWirePower : 0,

                                    WireDistance = double.TryParse(sheetWire.Range["N" + currentRow.ToString()].DisplayedText, out double addWireDistance) ? addWireDistance : 0,
                                    WireCore = int.TryParse(sheetWire.Range["O" + currentRow.ToString()].DisplayedText, out int addWireCore) ? addWireCore : 0,

                                    // Anmerkungen
                                    WireNote = sheetWire.Range["P" + currentRow.ToString()].DisplayedText,
                                    WireComment = sheetWire.Range["Q" + currentRow.ToString()].DisplayedText,

                                    // Markierung
                                    WireMark = sheetWire.Range["R" + currentRow.ToString()].DisplayedText,
                                };

                                // Hinzufügen
                                wires.Add(add_wire);
                                // The component uid from column A is copied as parsed, without
                                // checking that it matches a component read above. A wire pointing
                                // to an unknown uid stays in the wires list but is attached to no
                                // component in the linking step.
                                currentEmpty = 0;
                                // Wires use the same empty-row rule as components, so reading
                                // stops at two adjacent rows whose column A is not a GUID.
                                currentRow++;
                            }
                            else
                            {
                                // Rows whose column A is blank or not a GUID are counted here. A
                                // header row repeated mid-sheet counts as one invalid row, and two
                                // such rows in a row end the sheet.
                                currentEmpty++;
                                // The row advances on invalid rows as well, so one gap row is
                                // stepped over and the next row is tested.
                                currentRow++;
                            }
                        }

                        #endregion

                        #region WorkSheet: Datapoints

                        // Worksheet
                        Worksheet sheetDatapoint = excel.Worksheets["Datapoints"];

                        // Create Elements, one after another
                        currentRow = 2;
                        // Datapoints start at row 2, like components and wires, so row 1 is
                        // treated as a header. In the datapoint mapping, DatapointHidden is true
                        // only for the exact text "1", so a cell formatted to display "1.00" or
                        // "TRUE" becomes false.
                        currentEmpty = 0;
                        // The stop rule is the same as for the other sheets: two adjacent rows
                        // without a valid component uid.
                        while (currentEmpty < 2)
                        {
                            // UID's
                            string test_component_uid = sheetDatapoint.Range["A" + currentRow.ToString()].DisplayedText;
                            // Column B follows the same rule as on the other child sheets: blank
                            // gives a new Guid, and non-blank text must be a well-formed GUID or
                            // the Guid constructor throws and aborts the import.
                            string test_database_uid = sheetDatapoint.Range["B" + currentRow.ToString()].DisplayedText;

                            // Wenn Key nicht leer, Component erzeugen
                            if (IsGuid(test_component_uid))
                            {
                                // Uid
                                Guid datapoint_uid = string.IsNullOrWhiteSpace(test_database_uid) ? Guid.NewGuid() : new Guid(test_database_uid);

                                // Erzeugen
                                RefDatapoint add_datapoint = new RefDatapoint()
                                {
                                    DatapointUid = datapoint_uid,
                                    ComponentUid = new Guid(test_component_uid),

                                    // Identifikation
                                    DatapointKey = sheetDatapoint.Range["C" + currentRow.ToString()].DisplayedText,
                                    DatapointCounter = sheetDatapoint.Range["D" + currentRow.ToString()].DisplayedText,
                                    DatapointUnique = sheetDatapoint.Range["E" + currentRow.ToString()].DisplayedText,

                                    // Punktdefinition
                                    DatapointType = sheetDatapoint.Range["F" + currentRow.ToString()].DisplayedText,
                                    DatapointProtocol = sheetDatapoint.Range["G" + currentRow.ToString()].DisplayedText,
                                    DatapointSignal = sheetDatapoint.Range["H" + currentRow.ToString()].DisplayedText,

                                    // Techische Eigenschaften
                                    DatapointScale = sheetDatapoint.Range["I" + currentRow.ToString()].DisplayedText,
                                    DatapointUnit = sheetDatapoint.Range["J" + currentRow.ToString()].DisplayedText,

                                    // LVB
                                    DatapointLvb = sheetDatapoint.Range["K" + currentRow.ToString()].DisplayedText,
                                    DatapointExtra = sheetDatapoint.Range["L" + currentRow.ToString()].DisplayedText,

                                    // Funktionsbytes
                                    DatapointFunction = sheetDatapoint.Range["M" + currentRow.ToString()].DisplayedText,
                                    DatapointFunctionS = sheetDatapoint.Range["N" + currentRow.ToString()].DisplayedText,
                                    DatapointFunctionL = sheetDatapoint.Range["O" + currentRow.ToString()].DisplayedText,
                                    DatapointMacro = sheetDatapoint.Range["P" + currentRow.ToString()].DisplayedText,

                                    // VDI
                                    DatapointVdi = sheetDatapoint.Range["R" + currentRow.ToString()].DisplayedText,
                                    DatapointVdiComment = sheetDatapoint.Range["S" + currentRow.ToString()].DisplayedText,

                                    // Zusatzfelder
                                    DatapointFx1 = sheetDatapoint.Range["T" + currentRow.ToString()].DisplayedText,
                                    DatapointFx2 = sheetDatapoint.Range["U" + currentRow.ToString()].DisplayedText,
                                    DatapointFx3 = sheetDatapoint.Range["V" + currentRow.ToString()].DisplayedText,
                                    DatapointFx4 = sheetDatapoint.Range["W" + currentRow.ToString()].DisplayedText,
                                    DatapointFx5 = sheetDatapoint.Range["X" + currentRow.ToString()].DisplayedText,

                                    // Anmerkungen
                                    DatapointNote = sheetDatapoint.Range["Y" + currentRow.ToString()].DisplayedText,
                                    DatapointComment = sheetDatapoint.Range["Z" + currentRow.ToString()].DisplayedText,
                                    DatapointOption = sheetDatapoint.Range["AA" + currentRow.ToString()].DisplayedText,

                                    // Optione Elemente
                                    DatapointHidden = sheetDatapoint.Range["AB" + currentRow.ToString()].DisplayedText == "1",

                                    // Makierung
                                    DatapointMark = sheetDatapoint.Range["AC" + currentRow.ToString()].DisplayedText,
                                };

                                // Hinzufügen
                                datapoints.Add(add_datapoint);
                                // A valid row resets the gap count. Only the rows between two
                                // valid rows are ever counted as a run, which keeps isolated blank
                                // rows from ending the sheet.
                                currentEmpty = 0;
                                // The next datapoint row is read with the same fixed column
                                // mapping. Columns Q and anything after AC are not read into
                                // RefDatapoint.
                                currentRow++;
                            }
                            else
                            {
                                // Rows whose column A is not a GUID are skipped and counted; two
                                // such rows in a row end this sheet.
                                currentEmpty++;
                                // The row also advances after an invalid row, so the loop moves on
                                // to test the next row instead of re-reading this one.
                                currentRow++;
                            }
                        }

                        #endregion

                        #region WorkSheet: Interfaces

                        // Worksheet
                        Worksheet sheetInterfaces = excel.Worksheets["Interfaces"];

                        // Create Elements, one after another
                        currentRow = 2;
                        // The gap count is reset for the Interfaces sheet. Reading starts at row
                        // 2, and the row test is again a valid GUID in column A.
                        currentEmpty = 0;
                        // Reading stops at two adjacent rows with an invalid column A.
                        while (currentEmpty < 2)
                        {
                            // UID's
                            string test_component_uid = sheetInterfaces.Range["A" + currentRow.ToString()].DisplayedText;
                            // The interface's own uid comes from column B under the same
                            // blank-or-valid rule as the other child sheets. A non-blank value
                            // that is not a GUID throws and ends the import.
                            string test_database_uid = sheetInterfaces.Range["B" + currentRow.ToString()].DisplayedText;

                            // Wenn Key nicht leer, Component erzeugen
                            if (IsGuid(test_component_uid))
                            {
                                // Uid
                                Guid interface_uid = string.IsNullOrWhiteSpace(test_database_uid) ? Guid.NewGuid() : new Guid(test_database_uid);
                                // Every interface field is copied as plain text from
                                // DisplayedText, including the address-like columns. No format
                                // check is made here, so whatever the cell shows is stored as is.
                                RefInterface add_interface = new RefInterface()
                                {
                                    InterfaceUid = interface_uid,
                                    ComponentUid = new Guid(test_component_uid),

                                    // Identifikation
                                    InterfaceKey = sheetInterfaces.Range["C" + currentRow.ToString()].DisplayedText,
                                    InterfaceCounter = sheetInterfaces.Range["D" + currentRow.ToString()].DisplayedText,

                                    // Interface
                                    InterfaceType = sheetInterfaces.Range["E" + currentRow.ToString()].DisplayedText,
                                    InterfaceProtocol = sheetInterfaces.Range["F" + currentRow.ToString()].DisplayedText,

                                    // Ethernet
                                    InterfaceAlias = sheetInterfaces.Range["G" + currentRow.ToString()].DisplayedText,
                                    InterfaceIp = sheetInterfaces.Range["H" + currentRow.ToString()].DisplayedText,
                                    InterfaceMac = sheetInterfaces.Range["I" + currentRow.ToString()].DisplayedText,
                                    InterfaceGw = sheetInterfaces.Range["J" + currentRow.ToString()].DisplayedText,
                                    InterfaceSub = sheetInterfaces.Range["K" + currentRow.ToString()].DisplayedText,
                                    InterfaceDns1 = sheetInterfaces.Range["L" + currentRow.ToString()].DisplayedText,
                                    InterfaceDns2 = sheetInterfaces.Range["M" + currentRow.ToString()].DisplayedText,

                                    // Serial
                                    InterfaceGroup = sheetInterfaces.Range["N" + currentRow.ToString()].DisplayedText,
                                    InterfacePort = sheetInterfaces.Range["O" + currentRow.ToString()].DisplayedText,
                                    InterfaceOption = sheetInterfaces.Range["P" + currentRow.ToString()].DisplayedText,

                                    // Login
                                    InterfaceLogin = sheetInterfaces.Range["Q" + currentRow.ToString()].DisplayedText,

                                    // Anmerkungen
                                    InterfaceNote = sheetInterfaces.Range["R" + currentRow.ToString()].DisplayedText,
                                    InterfaceComment = sheetInterfaces.Range["S" + currentRow.ToString()].DisplayedText,

                                    // Markierung
                                    InterfaceMark = sheetInterfaces.Range["T" + currentRow.ToString()].DisplayedText,
                                };

                                // Hinzufügen
                                interfaces.Add(add_interface);
                                // The gap count goes back to 0 after each interface row is added.
                                // Interfaces are linked by uid later, so their position relative
                                // to components does not matter.
                                currentEmpty = 0;
                                // The row advances to the next interface row.
                                currentRow++;
                            }
                            else
                            {
                                // An interface row without a parseable component uid in column A
                                // is skipped and counted toward the two-row stop.
                                currentEmpty++;
                                // The row advances so that the next row is tested after a skipped
                                // one.
                                currentRow++;
                            }
                        }

                        #endregion

                        #region WorkSheet: Ports

                        // Worksheet
                        Worksheet sheetPorts = excel.Worksheets["Ports"];

                        // Create Elements, one after another
                        currentRow = 2;
                        // The gap count is reset for the Ports sheet, which starts at row 2 like
                        // the other child sheets before Articles.
                        currentEmpty = 0;
                        // Port rows are accepted under the same rule as the other child sheets:
                        // column A must parse as a GUID through IsGuid, and two consecutive
                        // failing rows end the sheet.
                        while (currentEmpty < 2)
                        {
                            // UID's
                            string test_component_uid = sheetPorts.Range["A" + currentRow.ToString()].DisplayedText;
                            // Column B is the port uid. A blank cell gets a new Guid, and
                            // malformed non-blank text throws into the catch block.
                            string test_database_uid = sheetPorts.Range["B" + currentRow.ToString()].DisplayedText;

                            // Wenn Key nicht leer, Component erzeugen
                            if (IsGuid(test_component_uid))
                            {
                                // Uid
                                Guid port_uid = string.IsNullOrWhiteSpace(test_database_uid) ? Guid.NewGuid() : new Guid(test_database_uid);
                                // Numeric port limits fall back to 0 when TryParse fails. A blank
                                // cell and a cell showing "n/a" both become 0, so 0 cannot be told
                                // apart from missing data after import. int.TryParse also rejects
                                // decimals, so a cell displaying "4.0" gives 0 for the maximum
                                // device and point counts. The function flags K to O are true only
                                // for the exact text "1".
                                RefPort add_port = new RefPort()
                                {
                                    PortUid = port_uid,
                                    ComponentUid = new Guid(test_component_uid),

                                    // Identifikation
                                    PortUids = sheetPorts.Range["C" + currentRow.ToString()].DisplayedText,
                                    PortName = sheetPorts.Range["D" + currentRow.ToString()].DisplayedText,
                                    PortDescription = sheetPorts.Range["E" + currentRow.ToString()].DisplayedText,

                                    // Port
                                    PortFilter = sheetPorts.Range["F" + currentRow.ToString()].DisplayedText,
                                    PortProtocol = sheetPorts.Range["G" + currentRow.ToString()].DisplayedText,

                                    // Spezifikationen
                                    PortMaxDevices = int.TryParse(sheetPorts.Range["H" + currentRow.ToString()].DisplayedText, out int portMaxDevices) ? portMaxDevices : 0,
                                    PortMaxPoints = int.TryParse(sheetPorts.Range["I" + currentRow.ToString()].DisplayedText, out int portMaxPoints) ? portMaxPoints : 0,
                                    PortMaxPower = double.TryParse(sheetPorts.Range["J" + currentRow.ToString()].DisplayedText, out double portMaxPower) ? portMaxPower : 0,

                                    // Funktion
                                    PortBi = sheetPorts.Range["K" + currentRow.ToString()].DisplayedText == "1",
                                    PortBo = sheetPorts.Range["L" + currentRow.ToString()].DisplayedText == "1",
                                    PortAi = sheetPorts.Range["M" + currentRow.ToString()].DisplayedText == "1",
                                    PortAo = sheetPorts.Range["N" + currentRow.ToString()].DisplayedText == "1",
                                    PortBus = sheetPorts.Range["O" + currentRow.ToString()].DisplayedText == "1",

                                    // Anmerkungen
                                    PortOption = sheetPorts.Range["P" + currentRow.ToString()].DisplayedText,
                                };

                                // Hinzufügen
                                ports.Add(add_port);
                                // The gap count is reset after each port row is added.
                                currentEmpty = 0;
                                // The row advances to the next port row.
                                currentRow++;
                            }
                            else
                            {
                                // A port row without a valid component uid is skipped and counted.
                                currentEmpty++;
                                // The row advances past the skipped row.
                                currentRow++;
                            }
                        }

                        #endregion

                        #region WorkSheet: Articles

                        // Worksheet
                        Worksheet sheetArticle = excel.Worksheets["Articles"];

                        // Create Elements, one after another
                        currentRow = 3;
                        // Articles start at row 3, not row 2, so row 2 is never read even if it
                        // holds a valid component uid. Data that begins in row 2 of this sheet
                        // would have its first row silently left out.
                        currentEmpty = 0;
                        // The stop rule is unchanged: two consecutive rows without a GUID in
                        // column A end the Articles sheet.
                        while (currentEmpty < 2)
                        {
                            // UID's
                            string test_component_uid = sheetArticle.Range["A" + currentRow.ToString()].DisplayedText;
                            // Column B is the article uid: blank gives a new Guid, and non-blank
                            // text must be a valid GUID or the import aborts through the catch
                            // block.
                            string test_database_uid = sheetArticle.Range["B" + currentRow.ToString()].DisplayedText;

                            // Wenn Key nicht leer, Component erzeugen
                            if (IsGuid(test_component_uid))
                            {
                                // Uid
                                Guid article_uid = string.IsNullOrWhiteSpace(test_database_uid) ? Guid.NewGuid() : new Guid(test_database_uid);
                                // ArticleLid and ArticleType are always set to empty strings
                                // rather than read from the sheet. Columns X to Z and AI to AK are
                                // not read. ArticleQuantity goes through double.TryParse with the
                                // current culture, so the same displayed text can parse
                                // differently on machines with different decimal separators. A
                                // value that fails to parse becomes 0. The editor and creator
                                // dates are kept as displayed text and are not parsed.
                                RefArticle add_article = new RefArticle()
                                {
                                    ArticleUid = article_uid,
                                    ComponentUid = new Guid(test_component_uid),

                                    // Identifikation
                                    ArticleLid = "",
                                    ArticleMacro = sheetArticle.Range["C" + currentRow.ToString()].DisplayedText,
                                    ArticleType = "",
                                    ArticleName = sheetArticle.Range["D" + currentRow.ToString()].DisplayedText,
                                    ArticleDescription = sheetArticle.Range["E" + currentRow.ToString()].DisplayedText,

                                    // Allgemein
                                    ArticleManufacturerL = sheetArticle.Range["F" + currentRow.ToString()].DisplayedText,
                                    ArticleManufacturerS = sheetArticle.Range["G" + currentRow.ToString()].DisplayedText,
                                    ArticleSupplier = sheetArticle.Range["H" + currentRow.ToString()].DisplayedText,
                                    ArticleGroup = sheetArticle.Range["I" + currentRow.ToString()].DisplayedText,

                                    // Materialwirtschaft
                                    ArticleOnSite = sheetArticle.Range["J" + currentRow.ToString()].DisplayedText == "1",
                                    ArticleEan = sheetArticle.Range["K" + currentRow.ToString()].DisplayedText,
                                    ArticleOrder = sheetArticle.Range["L" + currentRow.ToString()].DisplayedText,
                                    ArticleQuantity = double.TryParse(sheetArticle.Range["M" + currentRow.ToString()].DisplayedText, out double article_quantity) ? article_quantity : 0,
                                    ArticleUnit = sheetArticle.Range["N" + currentRow.ToString()].DisplayedText,

                                    // Ausschreibungstexte
                                    ArticleTenderGroup = sheetArticle.Range["O" + currentRow.ToString()].DisplayedText,
                                    ArticleTenderType = sheetArticle.Range["P" + currentRow.ToString()].DisplayedText,
                                    ArticleTenderShort = sheetArticle.Range["Q" + currentRow.ToString()].DisplayedText,
                                    ArticleTenderLong = sheetArticle.Range["R" + currentRow.ToString()].DisplayedText,

                                    // Bearbeitung
                                    ArticleEditor = sheetArticle.Range["S" + currentRow.ToString()].DisplayedText,
                                    ArticleEditorDate = sheetArticle.Range["T" + currentRow.ToString()].DisplayedText,
                                    ArticleCreator = sheetArticle.Range["U" + currentRow.ToString()].DisplayedText,
                                    ArticleCreatorDate = sheetArticle.Range["V" + currentRow.ToString()].DisplayedText,

                                    // Markierung
                                    ArticleMark = sheetArticle.Range["W" + currentRow.ToString()].DisplayedText,

                                    // Dateien
                                    ArticleFileFunction1 = sheetArticle.Range["AA" + currentRow.ToString()].DisplayedText,
                                    ArticleFilePath1 = sheetArticle.Range["AB" + currentRow.ToString()].DisplayedText,
                                    ArticleFileFunction2 = sheetArticle.Range["AC" + currentRow.ToString()].DisplayedText,
                                    ArticleFilePath2 = sheetArticle.Range["AD" + currentRow.ToString()].DisplayedText,
                                    ArticleFileFunction3 = sheetArticle.Range["AE" + currentRow.ToString()].DisplayedText,
                                    ArticleFilePath3 = sheetArticle.Range["AF" + currentRow.ToString()].DisplayedText,
                                    ArticleFileFunction4 = sheetArticle.Range["AG" + currentRow.ToString()].DisplayedText,
                                    ArticleFilePath4 = sheetArticle.Range["AH" + currentRow.ToString()].DisplayedText,

                                    // Behaelter 2
                                    ArticleFX1 = sheetArticle.Range["AL" + currentRow.ToString()].DisplayedText,
                                    ArticleFX2 = sheetArticle.Range["AM" + currentRow.ToString()].DisplayedText,
                                    ArticleFX3 = sheetArticle.Range["AN" + currentRow.ToString()].DisplayedText,
                                    ArticleFX4 = sheetArticle.Range["AO" + currentRow.ToString()].DisplayedText,
                                    ArticleFX5 = sheetArticle.Range["AP" + currentRow.ToString()].DisplayedText,
                                    ArticleFX6 = sheetArticle.Range["AQ" + currentRow.ToString()].DisplayedText,
                                    ArticleFX7 = sheetArticle.Range["AR" + currentRow.ToString()].DisplayedText,
                                    ArticleFX8 = sheetArticle.Range["AS" + currentRow.ToString()].DisplayedText,
                                    ArticleFX9 = sheetArticle.Range["AT" + currentRow.ToString()].DisplayedText,
                                    ArticleFX10 = sheetArticle.Range["AU" + currentRow.ToString()].DisplayedText,
                                    ArticleFX11 = sheetArticle.Range["AV" + currentRow.ToString()].DisplayedText,
                                    ArticleFX12 = sheetArticle.Range["AW" + currentRow.ToString()].DisplayedText,
                                    ArticleFX13 = sheetArticle.Range["AX" + currentRow.ToString()].DisplayedText,
                                    ArticleFX14 = sheetArticle.Range["AY" + currentRow.ToString()].DisplayedText,
                                    ArticleFX15 = sheetArticle.Range["AZ" + currentRow.ToString()].DisplayedText,

                                    // Anmerkungen
                                    ArticleComment = sheetArticle.Range["BA" + currentRow.ToString()].DisplayedText,
                                    ArticleNote = sheetArticle.Range["BB" + currentRow.ToString()].DisplayedText,
                                };

                                // Hinzufügen
                                articles.Add(add_article);
                                // The gap count is reset after each article row is added.
                                currentEmpty = 0;
                                // The row advances to the next article row.
                                currentRow++;
                            }
                            else
                            {
                                // A row with an invalid component uid is skipped and counted; two
                                // such rows in a row end the sheet.
                                currentEmpty++;
                                // The row advances past the skipped row, as on every other sheet.
                                currentRow++;
                            }
                        }

                        #endregion

                        #region WorkSheet: Additionals

                        // Worksheet
                        Worksheet sheetAdditionals = excel.Worksheets["Additionals"];

                        // Create Elements, one after another
                        currentRow = 3;
                        // Additionals also start at row 3, so their layout matches the Articles
                        // sheet. Row 2 here is never read either.
                        currentEmpty = 0;
                        // Additional rows use the same acceptance and stop rule as articles: a
                        // GUID in column A, and two failing rows in a row end the sheet.
                        while (currentEmpty < 2)
                        {
                            // UID's
                            string test_component_uid = sheetAdditionals.Range["A" + currentRow.ToString()].DisplayedText;
                            // Column B gives the additional article's uid under the same
                            // blank-or-valid rule. A malformed value throws and stops the import.
                            string test_database_uid = sheetAdditionals.Range["B" + currentRow.ToString()].DisplayedText;

                            // Wenn Key nicht leer, Component erzeugen
                            if (IsGuid(test_component_uid))
                            {
                                // Uid
                                Guid article_uid = string.IsNullOrWhiteSpace(test_database_uid) ? Guid.NewGuid() : new Guid(test_database_uid);
                                // Erzeugen
                                RefArticle add_addidional = new RefArticle()
                                {
                                    ArticleUid = article_uid,
                                    ComponentUid = new Guid(test_component_uid),

                                    // Identifikation
                                    ArticleLid = "",
                                    ArticleMacro = sheetAdditionals.Range["C" + currentRow.ToString()].DisplayedText,
                                    ArticleType = "",
                                    ArticleName = sheetAdditionals.Range["D" + currentRow.ToString()].DisplayedText,
                                    ArticleDescription = sheetAdditionals.Range["E" + currentRow.ToString()].DisplayedText,

                                    // Allgemein
                                    ArticleManufacturerL = sheetAdditionals.Range["F" + currentRow.ToString()].DisplayedText,
                                    ArticleManufacturerS = sheetAdditionals.Range["G" + currentRow.ToString()].DisplayedText,
                                    ArticleSupplier = sheetAdditionals.Range["H" + currentRow.ToString()].DisplayedText,
                                    ArticleGroup = sheetAdditionals.Range["I" + currentRow.ToString()].DisplayedText,

                                    // Materialwirtschaft
                                    ArticleOnSite = sheetAdditionals.Range["J" + currentRow.ToString()].DisplayedText == "1",
                                    ArticleEan = sheetAdditionals.Range["K" + currentRow.ToString()].DisplayedText,
                                    ArticleOrder = sheetAdditionals.Range["L" + currentRow.ToString()].DisplayedText,
                                    ArticleQuantity = double.TryParse(sheetAdditionals.Range["M" + currentRow.ToString()].DisplayedText, out double article_quantity) ? article_quantity : 0,
                                    ArticleUnit = sheetAdditionals.Range["N" + currentRow.ToString()].DisplayedText,

                                    // Ausschreibungstexte
                                    ArticleTenderGroup = sheetAdditionals.Range["O" + currentRow.ToString()].DisplayedText,
                                    ArticleTenderType = sheetAdditionals.Range["P" + currentRow.ToString()].DisplayedText,
                                    ArticleTenderShort = sheetAdditionals.Range["Q" + currentRow.ToString()].DisplayedText,
                                    ArticleTenderLong = sheetAdditionals.Range["R" + currentRow.ToString()].DisplayedText,

                                    // Bearbeitung
                                    ArticleEditor = sheetAdditionals.Range["S" + currentRow.ToString()].DisplayedText,
                                    ArticleEditorDate = sheetAdditionals.Range["T" + currentRow.ToString()].DisplayedText,
                                    ArticleCreator = sheetAdditionals.Range["U" + currentRow.ToString()].DisplayedText,
                                    ArticleCreatorDate = sheetAdditionals.Range["V" + currentRow.ToString()].DisplayedText,

                                    // Markierung
                                    ArticleMark = sheetAdditionals.Range["W" + currentRow.ToString()].DisplayedText,

                                    // Dateien
                                    ArticleFileFunction1 = sheetAdditionals.Range["AA" + currentRow.ToString()].DisplayedText,
                                    ArticleFilePath1 = sheetAdditionals.Range["AB" + currentRow.ToString()].DisplayedText,
                                    ArticleFileFunction2 = sheetAdditionals.Range["AC" + currentRow.ToString()].DisplayedText,
                                    ArticleFilePath2 = sheetAdditionals.Range["AD" + currentRow.ToString()].DisplayedText,
                                    ArticleFileFunction3 = sheetAdditionals.Range["AE" + currentRow.ToString()].DisplayedText,
                                    ArticleFilePath3 = sheetAdditionals.Range["AF" + currentRow.ToString()].DisplayedText,
                                    ArticleFileFunction4 = sheetAdditionals.Range["AG" + currentRow.ToString()].DisplayedText,
                                    ArticleFilePath4 = sheetAdditionals.Range["AH" + currentRow.ToString()].DisplayedText,

                                    // Behaelter 2
                                    ArticleFX1 = sheetAdditionals.Range["AL" + currentRow.ToString()].DisplayedText,
                                    ArticleFX2 = sheetAdditionals.Range["AM" + currentRow.ToString()].DisplayedText,
                                    ArticleFX3 = sheetAdditionals.Range["AN" + currentRow.ToString()].DisplayedText,
                                    ArticleFX4 = sheetAdditionals.Range["AO" + currentRow.ToString()].DisplayedText,
                                    ArticleFX5 = sheetAdditionals.Range["AP" + currentRow.ToString()].DisplayedText,
                                    ArticleFX6 = sheetAdditionals.Range["AQ" + currentRow.ToString()].DisplayedText,
                                    ArticleFX7 = sheetAdditionals.Range["AR" + currentRow.ToString()].DisplayedText,
                                    ArticleFX8 = sheetAdditionals.Range["AS" + currentRow.ToString()].DisplayedText,
                                    ArticleFX9 = sheetAdditionals.Range["AT" + currentRow.ToString()].DisplayedText,
                                    ArticleFX10 = sheetAdditionals.Range["AU" + currentRow.ToString()].DisplayedText,
                                    ArticleFX11 = sheetAdditionals.Range["AV" + currentRow.ToString()].DisplayedText,
                                    ArticleFX12 = sheetAdditionals.Range["AW" + currentRow.ToString()].DisplayedText,
                                    ArticleFX13 = sheetAdditionals.Range["AX" + currentRow.ToString()].DisplayedText,
                                    ArticleFX14 = sheetAdditionals.Range["AY" + currentRow.ToString()].DisplayedText,
                                    ArticleFX15 = sheetAdditionals.Range["AZ" + currentRow.ToString()].DisplayedText,

                                    // Anmerkungen
                                    ArticleComment = sheetAdditionals.Range["BA" + currentRow.ToString()].DisplayedText,
                                    ArticleNote = sheetAdditionals.Range["BB" + currentRow.ToString()].DisplayedText,
                                };

                                // Hinzufügen
                                addidionals.Add(add_addidional);
                                // The gap count is reset after each additional row is added.
                                currentEmpty = 0;
                                // The row advances to the next additional row.
                                currentRow++;
                            }
                            else
                            {
                                // Rows without a valid component uid in column A are counted
                                // toward the two-row stop.
                                currentEmpty++;
                                // The row advances so that the loop tests the following row.
                                currentRow++;
                            }
                        }

                        #endregion

                        #region Daten verknüpfen

                        // Versuchen in Objekt zu Packen
                        foreach (RefComponent component in components)
                        {
                            // Attribute hinzufügen
                            foreach (RefDatapoint datapoint in datapoints.Where(d => d.ComponentUid == component.ComponentUid))
                                component.ComponentDatapoints.Add(datapoint);

                            // Attribute hinzufügen
                            foreach (RefWire wire in wires.Where(w => w.ComponentUid == component.ComponentUid))
                                component.ComponentWires.Add(wire);

                            // Attribute hinzufügen
                            foreach (RefInterface io in interfaces.Where(i => i.ComponentUid == component.ComponentUid))
                                component.ComponentInterfaces.Add(io);

                            // Attribute hinzufügen
                            foreach (RefPort port in ports.Where(p => p.ComponentUid == component.ComponentUid))
                                component.ComponentPorts.Add(port);

                            // Attribute hinzufügen
                            foreach (RefArticle article in articles.Where(a => a.ComponentUid == component.ComponentUid))
                                component.ComponentArticles.Add(article);

                            // Attribute hinzufügen
                            foreach (RefArticle additionals in addidionals.Where(aa => aa.ComponentUid == component.ComponentUid))
                                component.ComponentAdditionalArticles.Add(additionals);
                        }

                        // The uid list keeps the order of the component rows and does not remove
                        // duplicates. If two component rows share the same uid in column B, that
                        // uid appears twice. Both component objects also received the same child
                        // rows in the linking loop above, because each one filters every list by
                        // uid on its own.
                        List<Guid> guidComponents = new List<Guid>();
                        foreach (RefComponent component in components)
                            guidComponents.Add(component.ComponentUid);

                        // Eintragen
                        if (components.Count > 0)
                        {
                            // Export
                            List<SqlComponent> add_components = new List<SqlComponent>();
                            // Each component is converted with GetSql after linking, so any
                            // children it carries are already attached when the conversion runs.
                            // The resulting list has one entry per component row, in sheet order.
                            foreach (RefComponent component in components)
                                add_components.Add(component.GetSql());

                            // Delete and insert in one transaction, so a failed insert keeps the old
                            // entries.
                            SqlService.SqlComponentDatabaseReplace(Database, guidComponents, add_components, true);

                            // The children of aItemDefault are cleared only after the database
                            // call returns without throwing. If that call throws, the catch block
                            // runs and the current children stay in place.
                            aItemDefault.Children.Clear();
                            // The three load calls run only when at least one component was
                            // imported. An import that reads no component rows writes nothing and
                            // leaves the view as it was.
                            Load_Articles();
                            // Descriptions are loaded between articles and components, and this
                            // order of the reload calls is kept on every successful import.
                            Load_Descriptions();
                            // Components are loaded last, after the articles and descriptions, as
                            // the final step of a successful import before the cursor is reset
                            // below.
                            Load_Components();
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                // Cursor
                Mouse.OverrideCursor = null;

                // Message-Box CustomControl
                CustomMessageBox.Show(ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }

            // Speicher freigeben
            GC.Collect();

            // Cursor
            Mouse.OverrideCursor = null;
        }
        #endregion
    }
}
